using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PowerExt;

namespace PatientControl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Наблюдение за новыми показаниями термометров: своя сессия над потокобезопасным слоем данных,
        /// новые состояния передаются в ReportProgress в потоке окна.
        /// </summary>
        BackgroundWorker monitor;

        /// <summary>Пауза между опросами таблицы records, мс</summary>
        internal static int MonitorPeriod = 2000;

        /// <summary>
        /// Запускает наблюдение; ProgressChanged приходит через контекст потока окна (создан вместе с формой).
        /// </summary>
        internal void StartMonitor()
        {
            monitor = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            monitor.DoWork += Monitor_DoWork;
            monitor.ProgressChanged += Monitor_ProgressChanged;
            FormClosing += (s, e) => monitor.CancelAsync();
            var db = new PatientExt(_db.DataLayer);
            // Отслеживаются записи, появившиеся после запуска.
            monitor.RunWorkerAsync(Tuple.Create(db, db.qit_records.Select(r => r.ID_RECORD).DefaultIfEmpty().Max()));
        }

        static void Monitor_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            var (db, last) = (Tuple<PatientExt, int>)e.Argument;
            while (!worker.CancellationPending)
            {
                Thread.Sleep(MonitorPeriod);
                foreach (var act in NewActions(db, ref last))
                    if (!worker.CancellationPending)
                        worker.ReportProgress(0, act);
            }
        }

        void Monitor_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var act = (DeviceAction)e.UserState;
            // Объекты рабочей сессии заменяются объектами сессии окна (ключи ActionElement, devsOnCharging).
            act = new DeviceAction
            {
                Action = act.Action,
                device = _db.GetObjectByKey<devices>(act.device.DEVICE_ID),
                real_device = _db.GetObjectByKey<acc_RealDevice>(act.real_device.id),
                ActionTime = act.ActionTime,
                ActionRecord = _db.GetObjectByKey<records>(act.ActionRecord.ID_RECORD),
            };
            ReportProgress(act);
        }

        /// <summary>
        /// Состояния термометров по записям с ID_RECORD больше last (last сдвигается на последнюю).
        /// </summary>
        internal static List<DeviceAction> NewActions(PatientExt db, ref int last)
        {
            int after = last;
            var result = new List<DeviceAction>();
            var recs = db.qit_records.Where(r => r.ID_RECORD > after).OrderBy(r => r.ID_RECORD).ToList();
            // Термометры читаются один раз на опрос, а не на каждую запись.
            var terms = recs.Count == 0 ? null : db.qit_acc_RealDevice.Termometers().ToList();
            foreach (var rec in recs)
            {
                last = rec.ID_RECORD;
                var dev = rec.adapters?.devices;
                var real = dev == null ? null : terms.FirstOrDefault(r => r.OriginalDev == dev);
                if (real == null)
                    continue;
                // Параметры термометра (max_temp) могли смениться через сервер API.
                dev.Reload();
                var values = rec.GetData(EParameter.Temperature, EParameter.Status);
                result.Add(new DeviceAction { Action = ActionOf(dev, values[0], values[1]), device = dev, real_device = real, ActionTime = rec.RECORD_TIME, ActionRecord = rec });
            }
            return result;
        }

        /// <summary>
        /// Состояние по записи: биты состояния (status &amp; 6), запись без данных (255) — реагирование персонала;
        /// вызов держится до реагирования; иначе температура от максимальной — max_temp.
        /// </summary>
        internal static Action ActionOf(devices dev, float? temp, float? status)
        {
            byte st = (byte)(short)(status ?? -1);
            Action act = (Action)(st == 255 ? 255 : st & 6);
            if (act == Action.none && dev.AlarmPressed())
                return Action.btn_alarm;
            if (act == Action.none && temp >= ActionBatton.MaxTemperature(dev))
                return Action.max_temp;
            return act;
        }
    }
}
