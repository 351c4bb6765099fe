using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelroNia.WinClient.Properties;
using PelroNia.WinClient.Services.OpticalForm;

namespace PelroNia.WinClient.Forms.Scan
{
    /// <summary>
    /// Asks which of an exam type's form types the sheets to scan are printed on. The first one is
    /// chosen until the user picks another, so the dialog always answers a form type.
    /// </summary>
    public partial class OpticalFormSelectionForm : Form
    {
        public OpticalFormSelectionForm(List<OpticalFormTypeModel> opticalFormTypes)
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.icon.GetHicon());

            // Id 0 is the "Seciniz" placeholder the exam form puts into the cached list.
            cmbFormTypes.Items.AddRange(opticalFormTypes.Where(o => o.Id != 0).ToArray<object>());
            cmbFormTypes.SelectedIndex = 0;
        }

        public OpticalFormTypeModel OpticalFormTypeModel => (OpticalFormTypeModel)cmbFormTypes.SelectedItem;
    }
}
