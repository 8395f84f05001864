/*
 * Edits a Devices_Type in a dialog, showing null values as empty text and writing the controls
 * back to the type only when both numbers parse.
 */
using System;
using System.Windows.Forms;

namespace PowerExt.References.Forms
{
    /// <summary>
    /// Диалог редактирования типа устройства. По кнопке ОК значения переносятся в тип;
    /// пустое числовое поле означает отсутствие значения.
    /// </summary>
    public partial class FDeviceType : Form
    {
        private Devices_Type type;

        public FDeviceType(ref Devices_Type Type)
        {
            InitializeComponent();
            type = Type;
            tbName.Text = type.TYPE_NAME ?? "";
            tbGuid.Text = type.Type_Guid ?? "";
            tbMaxMeasure.Text = type.MAX_MEASURE_VAL?.ToString() ?? "";
            tbMaxVal.Text = type.MAX_VAL?.ToString() ?? "";
            cbRegistrar.Checked = type.IS_REGISTRAR ?? false;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            short maxMeasure = 0;
            int maxVal = 0;
            // Both numbers are checked before any field is assigned, so a bad value changes
            // nothing. For example, 40000 in the first box exceeds the short maximum of 32767 and
            // fails, while " 12 " parses because TryParse accepts surrounding spaces.
            if ((tbMaxMeasure.Text.Trim() != "" && !short.TryParse(tbMaxMeasure.Text, out maxMeasure)) ||
                (tbMaxVal.Text.Trim() != "" && !int.TryParse(tbMaxVal.Text, out maxVal)))
            {
                MessageBox.Show("Неверное числовое значение.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            type.TYPE_NAME = tbName.Text.Trim();
            // A blank GUID is stored as null, unlike the name, which keeps an empty string.
            type.Type_Guid = tbGuid.Text.Trim() == "" ? null : tbGuid.Text.Trim();
            type.MAX_MEASURE_VAL = tbMaxMeasure.Text.Trim() == "" ? (short?)null : maxMeasure;
            type.MAX_VAL = tbMaxVal.Text.Trim() == "" ? (int?)null : maxVal;
            type.IS_REGISTRAR = cbRegistrar.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
