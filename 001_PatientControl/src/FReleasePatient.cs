/*
 * Discharge dialog: it picks a patient from a combo filled by FSetPlace.FillPatients, preselecting
 * the given customer, and an end time that defaults to now. On OK, a thermometer is handled first,
 * so a failed send returns before any end_date is written. After that, each existing device, place
 * and reception row gets the end time and the session changes are submitted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Выписка: закрывает (end_date) открытые строки приёма, места и термометра пациента,
    /// термометр освобождается как в FSetDevice (поправка снята, отправлен таймер 0).
    /// </summary>
    partial class FReleasePatient : Form
    {
        readonly PatientExt _db;

        public FReleasePatient(PatientExt db, customers customer)
        {
            InitializeComponent();
            _db = db;
            FSetPlace.FillPatients(cbPatients, _db, customer);
            dtEnd.Value = DateTime.Now;
        }

        internal void bOK_Click(object sender, EventArgs e)
        {
            var cust = cbPatients.SelectedItem as customers;
            if (cust == null)
            {
                MessageBox.Show("Выберите пациента", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var patient = new Patient(cust);
            var end = dtEnd.Value;
            var real = patient.Device?.real_device;
            if (real != null)
            {
                var dev = real.OriginalDev;
                // Reload before parsing so the JSON edit starts from the latest stored
                // DEVICE_DATA.
                dev.Reload();
                var prop = JObject.Parse(dev.DEVICE_DATA);
                if (prop["def_max_temp_offset"] != null)
                {
                    // Поправка снимается сразу (как devices.Save в FSetDevice), до ответа сервера, который сам пишет DEVICE_DATA.
                    prop.Remove("def_max_temp_offset");
                    dev.DEVICE_DATA = prop.ToString(Newtonsoft.Json.Formatting.None);
                    _db.SubmitChanges();
                }
                // On failure the dialog stays open with no row ended and no log entry, while an
                // offset removed above stays submitted.
                if (!patient.SendParams(0, ActionBatton.MaxTemperature(dev)))
                {
                    MessageBox.Show(APICalling.Error ?? "Термометр не освобождён", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Null rows are skipped, so a patient without an open device, place or reception is
            // still released.
            foreach (var row in new[] { patient.Device, patient.Place, patient.Reception }.Where(r => r != null))
            {
                row.end_date = end;
                row.Save();
            }
            _db.SubmitChanges();
            MainForm.AddLog($"Выписка пациента: {patient.DataString}, термометр \"{real?.code ?? "нет"}\"");
            DialogResult = DialogResult.OK;
        }
    }
}
