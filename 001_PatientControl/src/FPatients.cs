/*
 * Editable grid of person customers, each wrapped in a Patient and sorted by DataString. Columns
 * bind by property name, so AutoGenerateColumns is turned off. After a cell edit, that row's
 * Patient is saved; on failure the customer is reloaded and the row repainted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Реестр пациентов: ФИО и код правятся в таблице и сохраняются через Patient.Save.
    /// </summary>
    partial class FPatients : Form
    {
        readonly PatientExt _db;
        /// <summary>
        /// Grid rows index this list directly, so it must stay the DataSource; FillPatients
        /// replaces both together.
        /// </summary>
        internal List<Patient> list;

        public FPatients(PatientExt db)
        {
            InitializeComponent();
            _db = db;
            dgvPatients.AutoGenerateColumns = false;
            FillPatients();
        }

        internal void FillPatients()
        {
            // ToList loads the customers before wrapping, so Patient construction and sorting run
            // in memory.
            list = _db.QueryInTransaction<customers>().Where(c => c.IsPerson == true).ToList()
                .Select(c => new Patient(c)).OrderBy(p => p.DataString).ToList();
            dgvPatients.DataSource = list;
        }

        /// <summary>
        /// Сохраняет изменённого пациента; ошибка показывается, прежние данные возвращаются.
        /// </summary>
        internal void dgvPatients_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var patient = list[e.RowIndex];
            if (!patient.Save(out string error))
            {
                MessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                (patient.Data as customers).Reload();
                dgvPatients.InvalidateRow(e.RowIndex);
            }
        }

        void bRefresh_Click(object sender, System.EventArgs e) => FillPatients();
    }
}
