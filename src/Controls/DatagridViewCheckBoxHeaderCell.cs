using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PelroNia.WinClient.Controls
{
    /// <summary>
    /// Column header that draws a centred checkbox which ticks or clears every row's cell in its
    /// column and tracks their combined state.
    /// </summary>
    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        private Rectangle boxBounds;
        private Point cellLocation;
        private bool headerCheckBoxClicked;
        private bool inited;

        public DatagridViewCheckBoxHeaderCell()
        {
            CheckBoxState = CheckBoxState.UncheckedNormal;
        }

        public DatagridViewCheckBoxHeaderCell(bool initial)
        {
            if (initial)
                CheckBoxState = CheckBoxState.CheckedNormal;
            else
                CheckBoxState = CheckBoxState.UncheckedNormal;
        }

        public CheckBoxState CheckBoxState { get; set; }

        public event Action<bool> CheckBoxClicked;

        public void OnCheckBoxClicked(bool value)
        {
            CheckBoxClicked?.Invoke(value);
        }

        public bool Checked
        {
            // Mixed reads as not checked, so a click on a mixed header checks all rows.
            get => CheckBoxState.IsExactChecked();
            set => CheckBoxState = CheckBoxState.SetChecked(value);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // This replaces the text of the cell with an empty string
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, null, null, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            // Adding grid events
            if (DataGridView != null && !inited)
                InitializeGridEvents();

            // Assign `cellLocation` field that is used to detect checkbox click
            cellLocation = cellBounds.Location;

            // Calculate size of checkbox
            Size checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);

            // Create checkbox bounds
            boxBounds = new Rectangle(new Point
            {
                X = cellBounds.Location.X + (cellBounds.Width / 2) - (checkBoxSize.Width / 2),
                Y = (cellBounds.Location.Y + (cellBounds.Height / 2) - (checkBoxSize.Height / 2))
            }, checkBoxSize);

            // Draw checkbox
            CheckBoxRenderer.DrawCheckBox(graphics, boxBounds.Location, CheckBoxState);
        }

        /// <summary>
        /// Click and double click both toggle, so a double click on the box toggles twice and ends
        /// where it started.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // If click is in the checkbox, toggle it
            if (IsBoxContains(e.X, e.Y))
                ToggleChecked();

            // Keep base
            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            // If click is in the checkbox, toggle it
            if (IsBoxContains(e.X, e.Y))
                ToggleChecked();

            // Keep base
            base.OnMouseDoubleClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            // Keyboard: toggle checkbox if key up is `space bar`
            if (e.KeyCode == Keys.Space)
                ToggleChecked();

            // Keep base
            base.OnKeyUp(e, rowIndex);
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            // Mark as hot checkbox if mouse is in it
            MarkHot(IsBoxContains(e.X, e.Y));

            // Keep base
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            // Unmark checkbox for hot checkbox if mouse is out of it
            MarkHot(false);

            // Keep base
            base.OnMouseLeave(rowIndex);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // Mark as press checkbox if mouse is down over it
            MarkPressed(IsBoxContains(e.X, e.Y));

            // Keep base
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            // Unmark checkbox for press checkbox if mouse is down out of it
            MarkPressed(false);

            // Keep base
            base.OnMouseUp(e);
        }

        #region Private methods

        /// <summary>
        /// Attached lazily from Paint because DataGridView is not set when the cell is constructed;
        /// the flag keeps handlers from being added again.
        /// </summary>
        private void InitializeGridEvents()
        {
            // Inited
            inited = true;

            // Toggle header checkbox if all related grid checkboxes checked
            DataGridView.CellValueChanged += GridCellValueChanged;

            // Checkbox cell update event
            DataGridView.CurrentCellDirtyStateChanged += GridCurrentCellDirtyStateChanged;
        }

        private void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Suppresses recounting for every row while ToggleChecked sets them all.
            if (headerCheckBoxClicked)
                return;

            RowCheckboxClick(DataGridView[e.ColumnIndex, e.RowIndex]);
        }

        private void GridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // If checkbox cell then commit it
            if (DataGridView.CurrentCell is DataGridViewCheckBoxCell)
                DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void RowCheckboxClick(DataGridViewCell checkBox)
        {
            if (checkBox == null)
                return;

            // Toggle header check box; a cell with no value yet counts as unticked
            int rowsCount = DataGridView.Rows.Cast<DataGridViewRow>().Count(row => Equals(row.Cells[ColumnIndex].Value, true));

            // Set header checkbox value
            if (rowsCount == 0)
            {
                CheckBoxState = CheckBoxState.SetUnchecked(true);
            }
            else if (rowsCount < DataGridView.RowCount)
            {
                CheckBoxState = CheckBoxState.SetMixed(true);
            }
            else
            {
                CheckBoxState = CheckBoxState.SetChecked(true);
            }

            // Re-draw header cell
            DataGridView.InvalidateCell(this);
        }

        private bool IsBoxContains(int x, int y)
        {
            // Check if box contains coordinates
            return boxBounds.Contains(new Point(x + cellLocation.X, y + cellLocation.Y));
        }

        private void ToggleChecked()
        {
            // Set header checkbox clicked flag
            headerCheckBoxClicked = true;

            bool value = !Checked;

            // Set all checkboxes checked (or unchecked) for all rows
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                // Sets all rows including a new-row placeholder if the grid has one.
                row.Cells[ColumnIndex].Value = value;
            }

            // Active refresh for grid edit values
            DataGridView.RefreshEdit();

            // Set header checkbox and also Re-draw
            OnCheckBoxClicked(Checked = value);
            DataGridView.InvalidateCell(this);

            // Unset header checkbox clicked flag
            headerCheckBoxClicked = false;
        }

        private void MarkHot(bool value)
        {
            // Set if check box state for hot or normal
            CheckBoxState = CheckBoxState.SetHot(value);
            DataGridView.InvalidateCell(this);
        }

        private void MarkPressed(bool value)
        {
            // Set if check box state for pressed or normal
            CheckBoxState = CheckBoxState.SetPressed(value);
            DataGridView.InvalidateCell(this);
        }

        #endregion Private methods
    }
}
