/*
 * Edits the settings held in MainForm.CurrentSettings: alarm temperature, temperature offset,
 * full-battery voltage and one colour per state. The constructor copies these values into the
 * spinners and builds a ColorRow list that is bound to the grid. The grid draws each colour as the
 * cell background, and a double-click opens a picker. OK writes everything back; Cancel writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PatientControl
{
    /// <summary>
    /// Настройки программы: температура тревоги, поправка, батарея, цвета состояний.
    /// ОК переносит значения в MainForm.CurrentSettings.
    /// </summary>
    public partial class FSettings : Form
    {
        /// <summary>
        /// The keys decide which states get a grid row, and the values are the captions shown in
        /// the first column.
        /// </summary>
        static readonly Dictionary<Action, string> names = new Dictionary<Action, string>
        {
            [Action.none] = "Норма",
            [Action.Clear] = "Нет событий",
            [Action.btn_alarm] = "Вызов",
            [Action.charging] = "На зарядке",
            [Action.max_temp] = "Температура тревоги",
            [Action.btn_reaction] = "Реагирование",
        };

        /// <summary>
        /// Grid row index equals list index, and both grid handlers rely on this.
        /// </summary>
        readonly List<ColorRow> colors;

        public FSettings()
        {
            InitializeComponent();
            var s = MainForm.CurrentSettings;
            // Stored values must fit the designer ranges (35–43, −5–5, 1–5), or the Value setter
            // throws.
            numMaxTemp.Value = (decimal)s.Max_Temperature;
            numOffset.Value = (decimal)s.Def_Temp_Offset;
            numMaxBattery.Value = (decimal)s.max_battery;
            // A state with no stored colour gets null, which is drawn as white.
            colors = names.Keys.Select(a => new ColorRow(a, s.ActionColor.TryGetValue(a, out Color c) ? c : (Color?)null)).ToList();
            dgvColors.AutoGenerateColumns = false;
            dgvColors.DataSource = colors;
        }

        void dgvColors_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var row = colors[e.RowIndex];
            if (e.ColumnIndex == 0)
                e.Value = names[row.Name];
            else
            {
                e.Value = "";
                // The selection colour is set too, so a selected row still shows its colour.
                e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = row.Color ?? Color.White;
            }
            // Setting FormattingApplied stops the grid from formatting the value again.
            e.FormattingApplied = true;
        }

        void dgvColors_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click gives RowIndex −1.
            if (e.RowIndex < 0)
                return;
            var row = colors[e.RowIndex];
            colorDialog.Color = row.Color ?? Color.White;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                row.Color = colorDialog.Color;
                // The row is repainted by hand because changing row.Color does not raise a
                // notification to the grid.
                dgvColors.InvalidateRow(e.RowIndex);
            }
        }

        internal void bOK_Click(object sender, EventArgs e)
        {
            var s = MainForm.CurrentSettings;
            s.Max_Temperature = (float)numMaxTemp.Value;
            s.Def_Temp_Offset = (float)numOffset.Value;
            s.max_battery = (float)numMaxBattery.Value;
            // States never given a colour are skipped. Existing ActionColor entries are
            // overwritten, and none are removed.
            foreach (var row in colors.Where(r => r.Color.HasValue))
                s.ActionColor[row.Name] = row.Color.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
