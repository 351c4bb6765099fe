using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PelroNia.WinClient.Controls
{
    /// <summary>
    /// A combo box column whose cells turn the chosen item's DisplayMember text into its ValueMember
    /// value and back. Mono's DataGridViewComboBoxCell leaves both to the value type's converter, so
    /// a chosen "Anne" could not become the Id bound to the row.
    /// </summary>
    public class DataGridViewValueComboBoxColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewValueComboBoxColumn()
        {
            CellTemplate = new ValueComboBoxCell();
        }

        private class ValueComboBoxCell : DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                var item = Find(DisplayMember, formattedValue);
                return item == null
                    ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter)
                    : Property(item, ValueMember);
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                var item = Find(ValueMember, value);
                return item == null
                    ? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context)
                    : Property(item, DisplayMember);
            }

            private object Find(string member, object value)
            {
                return (DataSource as IEnumerable)?.Cast<object>().FirstOrDefault(i => Equals(Property(i, member), value));
            }

            private static object Property(object item, string name)
            {
                return TypeDescriptor.GetProperties(item)[name].GetValue(item);
            }
        }
    }
}
