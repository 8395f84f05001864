/*
 * Shows thermometers in a grid, one anonymous row per device with the first linked patient, last
 * data time and charge. The constructor and the refresh button both rebuild the rows from a new
 * query.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Реестр термометров: название, инвентарный номер, код, пациент, последние данные, заряд.
    /// </summary>
    partial class FDevices : Form
    {
        readonly PatientExt _db;

        public FDevices(PatientExt db)
        {
            InitializeComponent();
            _db = db;
            FillDevices();
        }

        internal void FillDevices()
        {
            // Charge is null when there are no last params or no Voltage entry; otherwise the
            // voltage is cast to float to get the percent.
            dgvDevices.DataSource = _db.QueryInTransaction<acc_RealDevice>().Termometers().ToList().Select(r => new
            {
                r.Name,
                r.INVENT_NUM,
                r.code,
                Patient = r.PatientsDevices().FirstOrDefault()?.customer.FullName,
                LastData = r.OriginalDev.LastDateData(),
                Charge = r.LastPatientParams() is var v && v != null && v.TryGetValue(EParameter.Voltage, out double volt) ? r.OriginalDev.GetChargeProcent((float)volt) : null,
            }).ToList();
        }

        void bRefresh_Click(object sender, System.EventArgs e) => FillDevices();
    }
}
