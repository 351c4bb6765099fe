using System.Linq;
using System.Windows.Forms;

namespace PelroNia.WinClient.Extensions
{
    public static class DataGridViewRowExtensions
    {
        /// <summary>
        /// The header of the row's checked option column, or ' ' when no option is checked.
        /// </summary>
        public static char GetAnswer(this DataGridViewRow row)
        {
            var cell = row.Cells.OfType<DataGridViewCheckBoxCell>().FirstOrDefault(c => c.Value is bool isChecked && isChecked);
            return cell?.OwningColumn.HeaderText[0] ?? ' ';
        }
    }
}
