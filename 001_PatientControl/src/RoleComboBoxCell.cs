using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// Ячейка столбца "Роль" FUsers: в списке названия ролей, в USER_ROLE — номер роли (индекс названия).
    /// Mono разбирает выбранное название в тип столбца (int) ещё до CellValidating и затем записывает его в ячейку,
    /// поэтому название передаётся в CellValidating как есть, а при записи заменяется своим индексом.
    /// Роль не из списка ячейка не принимает (как ячейка-список .NET): ошибка уходит в DataError.
    /// </summary>
    internal class RoleComboBoxCell : DataGridViewComboBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            if (value is string)
                value = Items.IndexOf(value);
            if (value is int && ((int)value < 0 || (int)value >= Items.Count))
                throw new ArgumentException("DataGridViewComboBoxCell value is not valid.");
            return !Equals(GetValue(rowIndex), value) && base.SetValue(rowIndex, value);
        }
    }
}
