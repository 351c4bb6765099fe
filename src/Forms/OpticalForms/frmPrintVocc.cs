using System.Collections.Generic;
using PelroNia.WinClient.Services.Classroom;

namespace PelroNia.WinClient.Forms.OpticalForms
{
    /// <summary>
    /// Prints the "Vocc" forms. It works as frmPrint does; what the Vocc sheets print, and where,
    /// comes from their definitions' text locations.
    /// </summary>
    public partial class frmPrintVocc : frmPrint
    {
        public frmPrintVocc(
            List<ClassroomModel> classList,
            IEnumerable<string> formNames)
            : base(classList, formNames)
        {
            InitializeComponent();
        }
    }
}
