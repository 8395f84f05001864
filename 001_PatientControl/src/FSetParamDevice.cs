/*
 * Loads and sends a patient's thermometer settings: the transmission period, shown in minutes, and
 * the alarm temperature. The constructor reloads the issued device and reads the "properties"
 * object of its DEVICE_DATA JSON to fill both spinners. The OK handler turns minutes back into
 * seconds and sends the values through patient.SendParams. After a successful send it logs the
 * values and uses CompareProps to report whether the device already shows them.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Период передачи и температура тревоги термометра пациента (Patient.SendParams).
    /// </summary>
    partial class FSetParamDevice : Form
    {
        readonly Patient patient;

        public FSetParamDevice(PatientExt db, Patient patient)
        {
            InitializeComponent();
            this.patient = patient;
            lDevice.Text = patient.DataString + "\n" + (patient.Device == null ? "Термометр не выдан" : patient.DeviceName);
            var dev = patient.Device?.real_device?.OriginalDev;
            dev?.Reload();
            // With no device or empty DEVICE_DATA, prop is null and both spinners keep their
            // designer defaults.
            var prop = string.IsNullOrEmpty(dev?.DEVICE_DATA) ? null : JObject.Parse(dev.DEVICE_DATA)["properties"];
            if (prop?["period_def"] != null)
                numPeriod.Value = Math.Min(numPeriod.Maximum, Math.Max(numPeriod.Minimum, prop["period_def"].Value<int>() / 60));
            if (prop?["max_temp"] != null)
                numTemp.Value = Math.Min(numTemp.Maximum, Math.Max(numTemp.Minimum, prop["max_temp"].Value<decimal>()));
        }

        /// <summary>
        /// Отправляет параметры и сообщает, принял ли их термометр.
        /// </summary>
        internal void bOK_Click(object sender, EventArgs e)
        {
            // Minutes go back to seconds, so 5 becomes 300.
            int timer = (int)numPeriod.Value * 60;
            float temp = (float)numTemp.Value;
            if (!patient.SendParams(timer, temp))
            {
                // On failure the dialog stays open with no DialogResult, so the user can retry.
                MessageBox.Show(APICalling.Error ?? "Не удалось отправить параметры", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var dev = patient.Device.real_device.OriginalDev;
            MainForm.AddLog($"Параметры термометра \"{patient.Device.real_device.code}\": период {timer} с, температура {temp}");
            // Both outcomes close with OK. A false from CompareProps only means the device does
            // not yet report the new values.
            MessageBox.Show(dev.CompareProps(timer, temp) ? "Термометр принял параметры" : "Параметры отправлены, термометр их ещё не подтвердил", Text);
            DialogResult = DialogResult.OK;
        }
    }
}
