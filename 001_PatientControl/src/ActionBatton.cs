using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PowerExt;

namespace PatientControl
{
    /// <summary>
    /// Плитка термометра на посту медсестры: место и последняя температура пациента, цвет по состоянию.
    /// Tag — строка acc_patient выдачи термометра.
    /// </summary>
    class ActionBatton : Button
    {
        Action action = Action.Clear;
        bool isChecked;

        internal Patient Patient { get; set; }

        public DateTime ActionTime { get; set; }

        /// <summary>
        /// Состояние: задаёт цвет плитки, ведёт списки MainForm.AlarmButtons / MaxTermButtons, обновляет надпись.
        /// </summary>
        public Action Action
        {
            get { return action; }
            set
            {
                action = value;
                bool alarm = value != Action.btn_reaction && (value & Action.btn_alarm) > 0;
                lock (MainForm.AlarmButtons)
                {
                    MainForm.AlarmButtons.Remove(this);
                    if (alarm)
                        MainForm.AlarmButtons.Add(this);
                }
                MainForm.MaxTermButtons.Remove(this);
                if (value == Action.max_temp)
                    MainForm.MaxTermButtons.Add(this);
                if (MainForm.CurrentSettings.ActionColor.TryGetValue(alarm ? Action.btn_alarm : value, out Color color))
                    BackColor = color;
                ShowValues();
            }
        }

        /// <summary>
        /// Выбранная плитка обводится толстой рамкой.
        /// </summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                FlatAppearance.BorderSize = value ? 4 : 1;
            }
        }

        /// <summary>
        /// Первое чтение состояния по последним показаниям термометра.
        /// </summary>
        public void FirstScan()
        {
            var real = Patient?.Device?.real_device;
            var values = real?.LastPatientParams();
            if (values == null)
            {
                Action = Action.Clear;
                return;
            }
            ActionTime = real.OriginalDev.LastDateData() ?? DateTime.MinValue;
            if (real.OriginalDev.AlarmPressed())
                Action = Action.btn_alarm;
            else if (values.TryGetValue(EParameter.Temperature, out double temp) && temp >= MaxTemperature(real.OriginalDev))
                Action = Action.max_temp;
            else
                Action = Action.Clear;
        }

        /// <summary>
        /// Надпись плитки: место, фамилия и последняя температура.
        /// </summary>
        void ShowValues()
        {
            var values = Patient?.Device?.real_device?.LastPatientParams();
            Text = (Patient?.Place?.address.Name ?? "") + "\n" + Patient?.Surname;
            if (values != null && values.TryGetValue(EParameter.Temperature, out double temp))
                Text += $"\n{temp:F1}°";
        }

        /// <summary>
        /// Температура тревоги термометра (properties.max_temp) или из настроек.
        /// </summary>
        internal static float MaxTemperature(devices dev)
        {
            var prop = string.IsNullOrEmpty(dev.DEVICE_DATA) ? null : JObject.Parse(dev.DEVICE_DATA);
            return prop?["properties"]?["max_temp"]?.Value<float>() ?? MainForm.CurrentSettings.Max_Temperature;
        }
    }
}
