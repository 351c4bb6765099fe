/*
 * Defines a combo box cell type with no added behavior, and a column that uses it as its cell
 * template so that the column's new cells are of that type.
 */
using System.Windows.Forms;

namespace PelroNia.WinClient.Controls
{
    public class DataGridViewComboBoxCellWithButton : DataGridViewComboBoxCell
    {
        public DataGridViewComboBoxCellWithButton()
        {
        }
    }

    public class DataGridViewComboBoxCellWithButtonColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxCellWithButtonColumn()
        {
            CellTemplate = new DataGridViewComboBoxCellWithButton();
        }
    }
}
