// Example host of 002_PowerCommonNet: does the metering host's part only, through the host interfaces.
// It registers the storage kinds (Mono keeps its own registry), creates the MySQL storage by the CLSID
// found there, fills its settings control, logs on (a wrong password first, to show the refusal), reads
// Connected/ActiveUser, creates and finds a user through IUsers; then drives the device model, record
// archive, fast viewer, report, jobs and group tree on data it creates (and drops again), copies a device
// to a second database through the replication interfaces (--copy-to), writes log messages in two
// sessions, lists and deletes a session and shows LogX (DropLog only with --drop-log; with --show-logx the
// LogX window stays open until it is closed).
// The database needs init.sql and the tables of 004's model (made by XPO when 004/001 first connect).
// Usage: HostExample <database> [server user] [server password] [login] [password] [--copy-to=<database 2>] [--drop-log] [--show-logx]
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PowerCommon;
using PowerCommonNet;

namespace HostExample
{
    static class Program
    {
        const string StorageKinds = "SOFTWARE\\BridaVex\\Энергоресурсы\\Power storage objects";

        [STAThread]
        static int Main(string[] options)
        {
            string[] args = options.Where(a => !a.StartsWith("--")).ToArray();
            string copyTo = options.Where(a => a.StartsWith("--copy-to=")).Select(a => a.Substring(10)).FirstOrDefault();
            string db = args.Length > 0 ? args[0] : "power";
            string srvUser = args.Length > 1 ? args[1] : "power";
            string srvPass = args.Length > 2 ? args[2] : "power";
            string login = args.Length > 3 ? args[3] : "Administrator";
            string pass = args.Length > 4 ? args[4] : "";

            // 1. Registration, as regasm would call it; then the host reads the list of storage kinds.
            Stg.RegisterFunction(typeof(MySQLStorage));
            string clsid;
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(StorageKinds))
            {
                foreach (string kind in rk.GetValueNames())
                    Console.WriteLine("Хранилище: " + kind + " " + rk.GetValue(kind));
                clsid = (string)rk.GetValue("База данных MySQL.Net");
            }

            // The host creates the storage and its settings control by CLSID.
            IPowerDataStorage stg = (IPowerDataStorage)CreateByClsid(clsid);

            // 2. Settings control.
            IPowerStorageActiveX config = (IPowerStorageActiveX)CreateByClsid(stg.ConfigActiveX);
            config.Settings = "Server=127.0.0.1;Port=3306;Database=" + db + ";User ID=" + srvUser + ";Password=" + srvPass;
            using (Form f = new Form { Text = "Настройки хранилища" })
            {
                f.Controls.Add((Control)config);
                f.Show();
                Application.DoEvents();
            }
            string settings = config.Settings;
            Console.WriteLine("Настройки: " + settings);

            // 3. Log on / log off.
            Console.WriteLine("Вход с неверным паролем: " + stg.LogON(login, pass + "-wrong", settings));
            MSSQLDrvDotNet.LogONResult res = stg.LogON(login, pass, settings);
            Console.WriteLine("Вход: " + res);
            if (res != MSSQLDrvDotNet.LogONResult.OK) return 1;
            Console.WriteLine("Connected: " + stg.Connected + ", ActiveUser: " + stg.ActiveUser.Login + " (" + stg.ActiveUser.Permission + ")");

            // 12. Users: create (once), find by login, change.
            IUsers users = stg.Users;
            IUser user = users.ByLogin("host_operator") ?? users.CreateUser("host_operator", "Оператор примера", "123", TUserPermission.upOperator);
            user.Info = "изменён " + DateTime.Now;
            ((IPowerDataObject)user).Update();
            IUser found = stg.Users.ByLogin("host_operator");
            Console.WriteLine("Пользователь: " + found.ID + " " + found.Login + " " + found.Permission + " «" + found.Info + "», всего " + stg.Users.Count);

            Devices(stg);
            JobsAndGroups(stg);
            if (copyTo != null)
                Replicate(stg, settings.Replace("Database=" + db, "Database=" + copyTo), login, pass);

            Console.WriteLine("Выход: " + stg.LogOFF() + ", Connected: " + stg.Connected);

            LogView(stg, login, pass, settings, options.Contains("--drop-log"), options.Contains("--show-logx"));
            return 0;
        }

        /// <summary>
        /// 4–7: a device with one group, two parameters and a measure; records with values read back
        /// through the archive, the fast viewer and a report; then the device is dropped.
        /// </summary>
        static void Devices(IPowerDataStorage stg)
        {
            IDevice dev = MakeDevice(stg);
            IParameterGroup grp = dev.ParameterGroups.ByIndex(0);
            IParameter temp = grp.Parameters.ByIndex(0);
            int tID = ((IPowerDataObject)temp).ID, cID = ((IPowerDataObject)grp.Parameters.ByIndex(1)).ID, devID = ((IPowerDataObject)dev).ID, grpID = ((IPowerDataObject)grp).ID;
            Console.WriteLine("Устройство " + devID + ": групп " + dev.ParameterGroups.Count + ", параметров " + grp.Parameters.Count +
                ", единица «" + ((IPowerDataObject)temp.Measures.ByIndex(0)).Name + "» по умолчанию " + temp.Measures.ByIndex(0).IsDefault);

            IGroupDatabase db = grp.GetDatabase(0);
            DateTime start = DateTime.Today.AddHours(8);
            IDatabaseRecord rec = db.GetFirstRecord();
            Console.Write("Архив, записей " + db.RecordCount + ":");
            for (; rec != null; rec = db.GetNextRecord(rec))
                Console.Write(" " + rec.DateTime.ToString("HH:mm") + "=" + rec.ParamValues.ByID(tID).Value + "/" + rec.ParamValues.ByIndex(1).Value);
            Console.WriteLine("; последняя с зарядом 80: " + ((IGroupDatabase3)db).GetLastRecordByParamValue(1, 80).DateTime.ToString("HH:mm"));

            IRecordEnumerator recs = ((IViewerSupport)stg).RequestRecords(devID, grpID, 0, new[] { tID, cID }, start, start.AddHours(2));
            Console.WriteLine("Просмотр 08:00–10:00: записей " + recs.Count + ", первая: " + string.Join(" ", (object[])recs.get_RecordValuesByIdx(0)));

            IReportValues rep = ((IReportSupport)stg).GetVarValues(devID, grpID, new[] { tID, cID }, _RptVarType.rvAverage, start, start.AddHours(4), 2.0 / 24);
            for (int i = 0; i < rep.IntervalCount; i++)
                Console.WriteLine("Отчёт " + rep.get_Intervals(i).Start.ToString("HH:mm") + "–" + rep.get_Intervals(i).Finish.ToString("HH:mm") +
                    ": средняя температура " + rep.get_ParamVals(0).get_Values(i).Value + ", заряд " + rep.get_ParamVals(1).get_Values(i).Value);
            Console.WriteLine("Единиц температуры: " + ((IReportSupport)stg).GetMeasures(devID, grpID, tID).Count);

            Console.WriteLine("Удаление устройства: " + ((IPowerDataObject)dev).Drop() + ", устройств " + stg.Devices.Count);
        }

        /// <summary>A device with one group "Показания", parameters "Температура" (unit °C) and "Заряд", four hourly records from 08:00.</summary>
        static IDevice MakeDevice(IPowerDataStorage stg)
        {
            IDevice dev = stg.Devices.CreateDevice();
            ((IPowerDataObject)dev).Name = "Пример: термометр";
            dev.DeviceType = "Термометр";
            ((IPowerDataObject)dev).Update();
            IParameterGroup grp = dev.ParameterGroups.CreateParameterGroup();
            ((IPowerDataObject)grp).Name = "Показания";
            grp.Identifier = 1;
            ((IPowerDataObject)grp).Update();
            IParameter temp = grp.Parameters.CreateParameter(), charge = grp.Parameters.CreateParameter();
            ((IPowerDataObject)temp).Name = "Температура";
            ((IPowerDataObject)charge).Name = "Заряд";
            charge.Identifier = 2;
            ((IPowerDataObject)temp).Update();
            ((IPowerDataObject)charge).Update();
            IMeasure unit = temp.Measures.CreateMeasure();
            ((IPowerDataObject)unit).Name = "°C";
            ((IPowerDataObject)unit).Update();
            int tID = ((IPowerDataObject)temp).ID, cID = ((IPowerDataObject)charge).ID;
            IGroupDatabase db = grp.GetDatabase(0);
            DateTime start = DateTime.Today.AddHours(8);
            for (int i = 0; i < 4; i++)
            {
                IDatabaseValues v = db.CreateRecord(start.AddHours(i), 1).ParamValues;
                v.SetParamValue(tID, 36.6 + i * 0.5, 36.6 + i * 0.5);
                v.SetParamValue(cID, 100 - i * 10, 100 - i * 10);
            }
            return dev;
        }

        /// <summary>13–14: a job with two actions; a small group tree with a device, a copied group, dropped again.</summary>
        static void JobsAndGroups(IPowerDataStorage stg)
        {
            IJob job = stg.Jobs.CreateJob();
            ((IPowerDataObject)job).Name = "Пример: опрос термометров";
            job.IsEnabled = true;
            job.StartTime = DateTime.Today.AddHours(7);
            ((IJobEx)job).Options = "period=60";
            ((IPowerDataObject)job).Update();
            for (int n = 1; n <= 2; n++)
            {
                IJobAction a = job.Actions.CreateAction();
                ((IPowerDataObject)a).Name = "Действие " + n;
                a.ActionID = n;
                a.IsEnabled = true;
                a.ActionData = "шаг " + n;
                ((IPowerDataObject)a).Update();
            }
            stg.Refresh();
            IJob read = stg.Jobs.ByID(((IPowerDataObject)job).ID);
            Console.WriteLine("Задание «" + ((IPowerDataObject)read).Name + "» " + read.StartTime.ToString("HH:mm") + " " + ((IJobEx)read).Options +
                ", действий " + read.Actions.Count + ": " + ((IPowerDataObject)read.Actions.ByIndex(1)).Name + " (" + read.Actions.ByIndex(1).ActionData + ")");
            ((IPowerDataObject)read).Drop();

            IGroupStorageExt groups = (IGroupStorageExt)stg;
            IDevice dev = stg.Devices.CreateDevice();
            TGroupInfo root = new TGroupInfo { Name = "Пример: отделение" };
            groups.SetGroupInfo(ref root);
            TGroupInfo ward = new TGroupInfo { Name = "Палата 1", OwnerID = root.GroupID };
            groups.SetGroupInfo(ref ward);
            TGroupInfo bed = new TGroupInfo { Name = "Койка 1", OwnerID = ward.GroupID, DeviceID = ((IPowerDataObject)dev).ID };
            groups.SetGroupInfo(ref bed);
            int copy = groups.CopyGroup(ward.GroupID, root.GroupID);
            int[] devices;
            groups.GetGroupDevices(root.GroupID, out devices);
            TGroupInfo info;
            groups.GetGroupInfo(copy, out info);
            Console.WriteLine("Группы: в отделении " + groups.GetGroupItemsCount(root.GroupID) + " палаты, копия «" + info.Name + "» (" + copy + "), устройства " +
                string.Join(",", devices) + "; удалено групп " + groups.DropGroup(root.GroupID));
            ((IPowerDataObject)dev).Drop();
        }

        /// <summary>
        /// 8–9: copies a new device with its records from this storage to the database copyTo through the
        /// replication source and destination interfaces, compares the values, and drops both copies.
        /// </summary>
        static void Replicate(IPowerDataStorage src, string settings2, string login, string pass)
        {
            IPowerDataStorage dst = (IPowerDataStorage)Activator.CreateInstance(src.GetType());
            Console.WriteLine("Вход в базу копии: " + dst.LogON(login, pass, settings2));
            IReplicationSupport rs = (IReplicationSupport)src;
            IReplicationDestSupport rd = (IReplicationDestSupport)dst;
            int devID = ((IPowerDataObject)MakeDevice(src)).ID, newDev, values = 0, same = 0;
            IReplDevicesFullEnumerator d;
            rs.GetDeviceData(devID, out d);
            rd.CreateDevice(d.get_Name(0), d.get_DevType(0), d.get_DevTypeName(0), d.get_CLSID(0), d.get_Description(0), d.get_Data(0), out newDev);
            IReplAdaptersEnumeratorFull ads;
            rs.EnumAdaptersFull_Unbuffered(devID, out ads);
            for (int a = 0; a < ads.Count; a++)
            {
                IParameterGroup grp = src.Devices.ByID(devID).ParameterGroups.ByIdentifier(ads.get_LogicalID(a));
                int oldA = ((IPowerDataObject)grp).ID, newA;
                rd.CreateAdapter(newDev, ads.get_Name(a), ads.get_Desc(a), ads.get_Order(a), ads.get_LogicalID(a), ads.get_TypeID(a), ads.get_TypeName(a), out newA);
                IReplParamsEnumeratorFull ps;
                rs.EnumParamsFull_Unbuffered(devID, oldA, out ps);
                object ids, ok;
                rd.CreateParams(newDev, newA, new ParamsEnum(ps), out ids);
                int[] newP = (int[])ids;
                rd.CreateMeasures(new MeasuresEnum(ps, newP), out ok);
                DateTime first, last;
                rs.GetFirstRecTime(devID, oldA, 0, out first);
                rs.GetLastRecTime(devID, oldA, 0, out last);
                IReplRecordsEnumerator recs;
                rs.GetDataRecords(devID, oldA, 0, first, last, 0, out recs);
                rd.CreateRecords(newDev, newA, 0, new RecordsEnum(recs), out ids);
                int[] oldR = Enumerable.Range(0, recs.Count).Select(i => ((IReplRecordsEnum2)recs).get_RR(i).ID).ToArray(), newR = (int[])ids;
                IReplRecordsDataEnum data;
                rs.GetRecordsValues(oldR, out data);
                rd.CreateParamData(newDev, newA, false, new DataEnum((IReplRecordsDataEnum2)data, oldR, newR, Enumerable.Range(0, ps.Count).Select(j => ((IPowerDataObject)grp.Parameters.ByIndex(j)).ID).ToArray(), newP), out ok);

                IGroupDatabase copy = dst.Devices.ByID(newDev).ParameterGroups.ByID(newA).GetDatabase(0);
                for (IDatabaseRecord r = copy.GetFirstRecord(); r != null; r = copy.GetNextRecord(r))
                    for (int i = 0; i < r.ParamValues.Count; i++, values++)
                        if (r.ParamValues.ByIndex(i).Value == grp.GetDatabase(0).GetRecordByDate(r.DateTime, true).ParamValues.ByIndex(i).Value)
                            same++;
                Console.WriteLine("Копия группы «" + ads.get_Name(a) + "»: записей " + copy.RecordCount + ", значений совпало " + same + " из " + values +
                    ", единица «" + ((IPowerDataObject)dst.Devices.ByID(newDev).ParameterGroups.ByID(newA).Parameters.ByIndex(0).Measures.ByIndex(0)).Name + "»");
            }
            ((IPowerDataObject)src.Devices.ByID(devID)).Drop();
            ((IPowerDataObject)dst.Devices.ByID(newDev)).Drop();
            dst.LogOFF();
        }

        /// <summary>
        /// 10–11: messages in two sessions, the day's sessions with their messages, deleting the first of
        /// the two, the LogX control on the storage; DropLog only with --drop-log (it empties the log).
        /// </summary>
        static void LogView(IPowerDataStorage stg, string login, string pass, string settings, bool dropLog, bool showLogX)
        {
            int first = -1;
            for (int n = 1; n <= 2; n++)
            {
                stg.LogON(login, pass, settings);
                ((IExtendedLog)stg.Log).CreateLogMessage("Пример: сеанс " + n, "сообщение 1", DateTime.Now);
                stg.Log.CreateLogMessage("Пример: сеанс " + n, "сообщение 2", DateTime.Now);
                IMSLogSessions day = ((IMSLogView)stg).MakeSnapShot(DateTime.Today);
                if (n == 1) first = day.ByIndex(day.Count - 1).ID;
                stg.LogOFF();
            }
            stg.LogON(login, pass, settings);
            Console.WriteLine("Журнал за сегодня: " + stg.Log.LogRecords(DateTime.Today).Count + " сообщений");
            IMSLogSessions sessions = ((IMSLogView)stg).MakeSnapShot(DateTime.Today);
            for (int i = 0; i < sessions.Count; i++)
            {
                IMSLogSession s = sessions.ByIndex(i);
                Console.WriteLine("Сеанс " + s.ID + " " + s.UserLogin + " (" + s.UserName + ") " + s.StartTime + (s.Active ? " активный" : s.IsSessionFinished ? " завершён" : " не завершён") +
                    ", сообщений " + s.Messages.Count + (s.Messages.Count > 0 ? ": " + s.Messages.ByIndex(0).Msg : ""));
            }
            for (int i = 0; i < sessions.Count; i++)
                if (sessions.ByIndex(i).ID == first) sessions.DeleteSession(i);
            Console.WriteLine("После удаления сеанса " + first + ": сеансов за день " + ((IMSLogView)stg).MakeSnapShot(DateTime.Today).Count);

            // LogX on this storage, used through its own controls as a user would: the day's sessions, the
            // messages of the last one that has any, a day back and forward again.
            Control logX = (Control)CreateByClsid(stg.LogActiveX);
            ((IStorageActiveX)logX).Storage = stg;
            using (Form f = new Form { Text = "Журнал", Width = 900, Height = 500 })
            {
                logX.Dock = DockStyle.Fill;
                f.Controls.Add(logX);
                f.Show();
                Application.DoEvents();
                ListView list = (ListView)logX.Controls.Find("listLogs", true)[0], messages = (ListView)logX.Controls.Find("LogMessages", true)[0];
                ToolStrip bar = logX.Controls.Find("toolStrip1", true).OfType<ToolStrip>().First();
                foreach (ListViewItem s in list.Items) Console.WriteLine("LogX: " + s.Text);
                ListViewItem withMessages = list.Items.Cast<ListViewItem>().LastOrDefault(s => ((IMSLogSession)s.Tag).Messages.Count > 0);
                if (withMessages != null) withMessages.Selected = true;
                Application.DoEvents();
                foreach (ListViewItem m in messages.Items) Console.WriteLine("LogX, сообщение: " + m.Text + " " + m.SubItems[1].Text + " " + m.SubItems[2].Text);
                bar.Items["bBack"].PerformClick();
                Console.Write("LogX, день назад: сеансов " + list.Items.Count);
                bar.Items["bForward"].PerformClick();
                Console.WriteLine(", день вперёд: сеансов " + list.Items.Count);
                if (showLogX) Application.Run(f);
            }
            if (dropLog)
                Console.WriteLine("DropLog: " + ((IMSLogView)stg).DropLog() + ", сообщений " + stg.Log.LogRecords(DateTime.MinValue).Count);
            stg.LogOFF();
        }

        static object CreateByClsid(string clsid)
        {
            Type t = typeof(Stg).Assembly.GetTypes().First(x => x.GUID == new Guid(clsid) && !x.IsInterface);
            return Activator.CreateInstance(t);
        }
    }
}
