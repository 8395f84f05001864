/*
 * Small topmost window for a charging thermometer. The constructor reads the latest readings once,
 * then the timer repeats the read, showing battery percent from voltage. The timer stops once the
 * status value lacks the charging bit.
 */
using System;
using System.Windows.Forms;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Термометр на зарядке: заряд батареи, обновляется таймером, пока идёт зарядка.
    /// </summary>
    partial class FDeviceOnCharge : Form
    {
        readonly acc_RealDevice real;

        /// <summary>
        /// Строка devices термометра (ключ MainForm.devsOnCharging).
        /// </summary>
        public devices Device { get; }

        public FDeviceOnCharge(acc_RealDevice real, records record)
        {
            InitializeComponent();
            this.real = real;
            Device = real.OriginalDev;
            lDevice.Text = $"{real.INVENT_NUM} - {real.Name}";
            // The first tick runs at once so a charge shows before the 10-second interval passes.
            timer_Tick(null, EventArgs.Empty);
            timer.Start();
        }

        /// <summary>
        /// Заряд по последнему напряжению; зарядка закончилась — таймер останавливается.
        /// </summary>
        internal void timer_Tick(object sender, EventArgs e)
        {
            var values = real.LastPatientParams();
            if (values == null)
                return;
            if (values.TryGetValue(EParameter.Voltage, out double voltage))
            {
                // An unknown charge (null) is shown as 0 percent.
                var charge = Device.GetChargeProcent((float)voltage) ?? 0;
                progressCharge.Value = (int)charge;
                lCharge.Text = $"Заряд: {charge} %";
            }
            // Status is cast to int and tested against bit 4 (Action.charging); status 6 gives 6 &
            // 4 = 4 and keeps polling, while status 2 gives 0 and stops the timer.
            if (values.TryGetValue(EParameter.Status, out double status) && ((int)status & (int)Action.charging) == 0)
            {
                timer.Stop();
                lCharge.Text += " (зарядка остановлена)";
            }
        }
    }
}
