using System.Windows.Forms;
using PelroNia.WinClient.Services.Report;

namespace PelroNia.WinClient.Controls
{
    /// <summary>
    /// Lists the report output formats; the items are the ReportOutput.Items objects themselves.
    /// </summary>
    public class ReportOutputComboBox : ComboBox
    {
        public ReportOutputComboBox()
        {
            DisplayMember = nameof(ReportOutput.Name);
            Items.AddRange(ReportOutput.Items);
        }

        public ReportOutput Selected => SelectedItem as ReportOutput;
    }
}
