/*
 * Exercises MySQLStorage through the PowerCommon interfaces against the local MySQL database t002:
 * log-on and sessions, users, devices with parameter groups and their record archive, viewer and
 * report queries, replication out and in, the event log with its LogX control, jobs and the group
 * tree. The static constructor creates the database and has XPO build the tables for PowerExt's
 * persistent types before any test. Tests log on with LogOn, build a fresh device with known
 * records through Device, and mostly drop it again before LogOFF; Sql checks the rows over its own
 * connection.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using Microsoft.Win32;
using MSSQLDrvDotNet;
using MySqlConnector;
using PowerCommon;
using PowerCommonNet;
using Xunit;

namespace Tests
{
    /// <summary>002 jobs through MySQLStorage against the local MariaDB (database t002: init.sql, then XPO's schema update).</summary>
    public class PowerCommonNetTests
    {
        const string Settings = "Server=127.0.0.1;Port=3306;Database=t002;User ID=power;Password=power";
        /// <summary>
        /// Base day of every record Device writes; times in the tests are hours from its midnight.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 3, 1);

        static PowerCommonNetTests()
        {
            Shared.CreateDb("t002");
            // The tables 004's XPO classes map, made by XPO's schema update as 004/001 do.
            using (var c = StorageNet.CreateConnection(ServerTypes.MySQL, Settings))
            {
                c.Open();
                var dict = new ReflectionDictionary();
                // UpdateSchema with false creates the tables even when the first one is missing,
                // so an empty t002 gets the full schema of the persistent types.
                new SimpleDataLayer(dict, new CustomMySqlConnectionProvider(c, AutoCreateOption.DatabaseAndSchema))
                    .UpdateSchema(false, dict.GetDataStoreSchema(PowerExt.ConnectionHelper.GetPersistentTypes()));
            }
        }

        static object Sql(string sql)
        {
            // A new connection per call, so each check reads the database as it stands rather than
            // state held by a storage.
            using (var c = new MySqlConnection(Settings))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        static IPowerDataStorage LogOn(string login = "Administrator")
        {
            IPowerDataStorage stg = new MySQLStorage();
            Assert.Equal(LogONResult.OK, stg.LogON(login, "", Settings));
            return stg;
        }

        /// <summary>A device with group 7, parameters T (with a measure) and Q, records at 08:00..10:00 (T = 36, 37, 38; Q = 5 only at 08:00).</summary>
        static IDevice Device(IPowerDataStorage stg, out IParameterGroup grp, out int t, out int q)
        {
            IDevice dev = stg.Devices.CreateDevice();
            grp = dev.ParameterGroups.CreateParameterGroup();
            // Identifier 7 is what ByIdentifier(7) and the replication adapter's LogicalID read
            // back.
            grp.Identifier = 7;
            ((IPowerDataObject)grp).Update();
            IParameter pt = grp.Parameters.CreateParameter(), pq = grp.Parameters.CreateParameter();
            // Only T gets a measure, so GetMeasures counts 1 for it and it is the parameter's
            // default.
            var m = (IPowerDataObject)pt.Measures.CreateMeasure();
            m.Name = "°C";
            m.Update();
            t = ((IPowerDataObject)pt).ID;
            q = ((IPowerDataObject)pq).ID;
            IGroupDatabase db = grp.GetDatabase(0);
            for (int i = 0; i < 3; i++)
                db.CreateRecord(Day.AddHours(8 + i), 1).ParamValues.SetParamValue(t, 36 + i, 36 + i);
            // Q has a value only at 08:00, so later records lack it: the archive gives an ID of -1
            // and the viewer DBNull there.
            db.GetFirstRecord().ParamValues.SetParamValue(q, 5, 5);
            return dev;
        }

        [Fact]
        public void RegistrationListsTheFourStorageKinds()
        {
            const string key = "SOFTWARE\\BridaVex\\Энергоресурсы\\Power storage objects";
            // Registering one storage class is expected to write four name-to-GUID values under
            // the machine key and a named CLSID entry for another kind, so the test needs write
            // access to HKEY_LOCAL_MACHINE and HKEY_CLASSES_ROOT.
            Stg.RegisterFunction(typeof(MySQLStorage));
            using (var rk = Registry.LocalMachine.OpenSubKey(key))
            {
                Assert.Equal("{CEE4DE54-7427-4354-BE5C-224B5CEC1AFD}", rk.GetValue("База данных MySQL.Net"));
                Assert.Equal(4, rk.ValueCount);
            }
            using (var rk = Registry.ClassesRoot.OpenSubKey("CLSID\\{332883DE-EFB1-4E04-BBD9-CAE0C3C3484E}"))
                Assert.Equal("База данных MSSQL.Net", rk.GetValue(null));
            Stg.UnregisterFunction(typeof(MySQLStorage));
            using (var rk = Registry.LocalMachine.OpenSubKey(key))
                Assert.Equal(0, rk.ValueCount);
        }

        [Fact]
        public void SettingsControlOfTheStorageEditsItsSettings()
        {
            var stg = new MySQLStorage();
            // ConfigActiveX holds the GUID of MySQLConfigX as a string; the control gives back the
            // settings it was given, and those log User on.
            Assert.Equal(typeof(MySQLConfigX).GUID, new Guid(stg.ConfigActiveX));
            IPowerStorageActiveX x = new MySQLConfigX();
            x.Settings = Settings;
            Assert.Equal(Settings, x.Settings);
            Assert.Equal(LogONResult.OK, ((IPowerDataStorage)stg).LogON("User", "", x.Settings));
            stg.LogOFF();
        }

        [Fact]
        public void LogOnOpensAndLogOffClosesTheSession()
        {
            IPowerDataStorage stg = new MySQLStorage();
            // Each failure has its own result: a wrong password, a database that does not exist
            // and port 1 instead of 3306; none leaves the storage connected.
            Assert.Equal(LogONResult.AccessDenied, stg.LogON("Administrator", "wrong", Settings));
            Assert.Equal(LogONResult.AvialableDBError, stg.LogON("Administrator", "", Settings.Replace("t002", "t002_none")));
            Assert.Equal(LogONResult.ServerConnectionError, stg.LogON("Administrator", "", Settings.Replace("3306", "1")));
            Assert.False(stg.Connected);

            Assert.Equal(LogONResult.OK, stg.LogON("Administrator", "", Settings));
            Assert.True(stg.Connected && stg.Refresh());
            Assert.Equal(TUserPermission.upAdministrator, stg.ActiveUser.Permission);
            // Joins the latest session's user, active flag and whether finish_session is empty:
            // Administrator11 while open, Administrator00 once LogOFF sets active to 0 and fills
            // finish_session.
            const string last = "select concat(user_name, active, finish_session is null) from sessions order by id_session desc limit 1";
            Assert.Equal("Administrator11", Sql(last));
            Assert.True(stg.LogOFF());
            Assert.False(stg.Connected);
            Assert.Equal("Administrator00", Sql(last));
        }

        [Fact]
        public void UsersAreFoundCreatedAndChanged()
        {
            IPowerDataStorage stg = LogOn();
            Assert.Equal(TUserPermission.upUser, stg.Users.ByLogin("User").Permission);
            Assert.Null(stg.Users.ByLogin("nurse"));
            int count = stg.Users.Count;
            IUser u = stg.Users.CreateUser("nurse", "Медсестра", "1", TUserPermission.upOperator);
            // Changed to 2 and saved with Update; the next log-on must refuse 1 and accept 2.
            u.Password = "2";
            Assert.True(((IPowerDataObject)u).Update());
            stg.LogOFF();

            Assert.Equal(LogONResult.AccessDenied, stg.LogON("nurse", "1", Settings));
            Assert.Equal(LogONResult.OK, stg.LogON("nurse", "2", Settings));
            Assert.Equal("Медсестра", ((IPowerDataObject)stg.ActiveUser).Name);
            Assert.Equal(TUserPermission.upOperator, stg.ActiveUser.Permission);
            Assert.Equal(count + 1, stg.Users.Count);
            stg.LogOFF();
        }

        [Fact]
        public void DeviceModelIsCreatedChangedAndDropped()
        {
            var stg = LogOn();
            int devices = stg.Devices.Count;
            IDevice dev = Device(stg, out IParameterGroup grp, out int t, out int q);
            ((IPowerDataObject)dev).Name = "Термометр";
            dev.Data = "данные";
            Assert.True(((IPowerDataObject)dev).Update());
            stg.Refresh();
            IDevice read = stg.Devices.ByID(((IPowerDataObject)dev).ID);
            Assert.Equal("данные", read.Data);
            Assert.Equal(2, read.ParameterGroups.ByIdentifier(7).Parameters.Count);
            IMeasure m = read.ParameterGroups.ByIndex(0).Parameters.ByID(t).Measures.ByIndex(0);
            Assert.True(m.IsDefault);
            Assert.Equal("°C", ((IPowerDataObject)m).Name);
            Assert.True(((IPowerDataObject)read).Drop());
            Assert.Equal(devices, stg.Devices.Count);
            // The left join finds records whose adapter row is gone; after Drop there must be
            // none, so dropping a device removes its records too.
            Assert.Equal(0L, Convert.ToInt64(Sql("select count(*) from records r left join adapters a on a.ID_ADAPTER = r.ID_ADAPTER where a.ID_ADAPTER is null")));
            stg.LogOFF();
        }

        [Fact]
        public void ArchiveGivesTheRecordsByDateAndValue()
        {
            var stg = LogOn();
            IDevice dev = Device(stg, out IParameterGroup grp, out int t, out int q);
            IGroupDatabase db = grp.GetDatabase(0);
            Assert.Equal(3, db.RecordCount);
            // The record after the one found for 07:00 is the 09:00 one, so the lookup with false
            // lands on the 08:00 record; T at 09:00 is 37.
            IDatabaseRecord r = db.GetNextRecord(db.GetRecordByDate(Day.AddHours(7), false));
            Assert.Equal(37, r.ParamValues.ByID(t).Value);
            Assert.Equal(-1, r.ParamValues.ByID(q).ID);
            Assert.Equal(Day.AddHours(9), db.GetPrevRecord(db.GetLastRecord()).DateTime);
            // Index 0 is T; the last record with T equal to 36 is the 08:00 one.
            Assert.Equal(Day.AddHours(8), ((IGroupDatabase3)db).GetLastRecordByParamValue(0, 36).DateTime);
            // The array is the time, 0, then one value per parameter in order: T 39 and Q 6 at
            // 11:00, so the last record's index 1 reads 6.
            grp.AddRecord(new object[] { Day.AddHours(11), 0, 39.0, 6.0 });
            Assert.Equal(6, grp.GetDatabase(0).GetLastRecord().ParamValues.ByIndex(1).Value);
            // Drops from 10:00 on, given as an OLE date: of 08:00, 09:00, 10:00 and 11:00 only the
            // first two remain.
            grp.DropRecords(Day.AddHours(10).ToOADate(), 0);
            Assert.Equal(2, grp.GetDatabase(0).RecordCount);
            ((IPowerDataObject)dev).Drop();
            stg.LogOFF();
        }

        [Fact]
        public void ViewerGivesTheRecordsOfThePeriod()
        {
            var stg = LogOn();
            IDevice dev = Device(stg, out IParameterGroup grp, out int t, out int q);
            // Archive 0 of T and Q from Day to 09:00 gives the 08:00 and 09:00 records, so the end
            // time is included.
            IRecordEnumerator recs = ((IViewerSupport)stg).RequestRecords(((IPowerDataObject)dev).ID, ((IPowerDataObject)grp).ID, 0, new[] { t, q }, Day, Day.AddHours(9));
            Assert.Equal(2, recs.Count);
            // Row 1 is 09:00: T 37.0, DBNull for the missing Q, then the status 1.
            Assert.Equal(new object[] { 37.0, DBNull.Value, 1 }, (object[])recs.get_RecordValuesByIdx(1));
            // On the group the device and group IDs are passed as 0, and the whole day gives all 3
            // records.
            Assert.Equal(3, ((IViewerSupport)grp).RequestRecords(0, 0, 0, new[] { t }, Day, Day.AddDays(1)).Count);
            ((IPowerDataObject)dev).Drop();
            stg.LogOFF();
        }

        [Fact]
        public void ReportGivesTheValueOfEachInterval()
        {
            var stg = LogOn();
            IDevice dev = Device(stg, out IParameterGroup grp, out int t, out int q);
            int devID = ((IPowerDataObject)dev).ID, grpID = ((IPowerDataObject)grp).ID;
            // Intervals of 2/24 of a day, i.e. two hours, from 08:00 to 12:00 give two:
            // 08:00-10:00 and 10:00-12:00.
            IReportValues rep = ((IReportSupport)stg).GetVarValues(devID, grpID, new[] { t, q }, _RptVarType.rvAverage, Day.AddHours(8), Day.AddHours(12), 2.0 / 24);
            Assert.Equal(2, rep.IntervalCount);
            Assert.Equal(Day.AddHours(10), rep.get_Intervals(1).Start);
            // T's average in the first interval is (36 + 37) / 2 = 36.5, so the 10:00 record
            // belongs to the second interval.
            Assert.Equal(36.5, rep.get_ParamVals(0).get_Values(0).Value);
            // Q has no value between 10:00 and 12:00, so that average is flagged null.
            Assert.Equal(1, rep.get_ParamVals(1).get_Values(1).IsNull);
            // One whole-day interval from midnight to 09:30 takes 36 and 37, so the maximum is 37.
            Assert.Equal(37, ((IReportSupport)stg).GetVarValues(devID, grpID, new[] { t }, _RptVarType.rvMax, Day, Day.AddHours(9.5), 1).get_ParamVals(0).get_Values(0).Value);
            Assert.Equal(1, ((IReportSupport)stg).GetMeasures(devID, grpID, t).Count);
            ((IPowerDataObject)dev).Drop();
            stg.LogOFF();
        }

        [Fact]
        public void ReplicationSourceEnumeratesADevice()
        {
            var stg = LogOn();
            var src = (IReplicationSupport)stg;
            IDevice dev = Device(stg, out IParameterGroup grp, out int t, out int q);
            int devID = ((IPowerDataObject)dev).ID, grpID = ((IPowerDataObject)grp).ID;
            IReplDevicesFullEnumerator d;
            Assert.Equal(TReplSupportResult.rsr_OK, src.EnumDevicesFull_Unbuffered(out d));
            Assert.Equal(stg.Devices.Count, d.Count);
            IReplAdaptersEnumeratorFull a;
            src.EnumAdaptersFull_Unbuffered(devID, out a);
            Assert.Equal(7, a.get_LogicalID(0));
            IReplParamsEnumeratorFull ps;
            src.EnumParamsFull_Unbuffered(devID, grpID, out ps);
            Assert.Equal("°C", ps.get_Measures(0).get_Name(0));
            DateTime last;
            src.GetLastRecTime(devID, grpID, 0, out last);
            Assert.Equal(Day.AddHours(10), last);
            IReplRecordsEnumerator r;
            // Three records lie between Day and 10:00, but only 2 come back, the number passed
            // before the out argument.
            src.GetDataRecords(devID, grpID, 0, Day, last, 2, out r);
            Assert.Equal(2, r.Count);
            IReplRecordsDataEnum v;
            src.GetRecordsValues(new[] { ((IReplRecordsEnum2)r).get_RR(0).ID }, out v);
            Assert.Equal(new[] { 36.0, 5.0 }, Enumerable.Range(0, v.Count).Select(i => v.get_Value(i)));
            ((IPowerDataObject)dev).Drop();
            Assert.Equal(TReplSupportResult.rsr_Failed, src.GetDeviceData(devID, out d));
            stg.LogOFF();
        }

        /// <summary>
        /// Fixed source for CreateRecords and CreateParamData: one entry per element of Values,
        /// every record at Day with status 3 and index 9, every value tied to record Rec and
        /// parameter Param and given as both value and measured value.
        /// </summary>
        class Records : ICreateRecordsEnum2, ICreateParamDataEnum
        {
            public int Count { get { return Values.Length; } }
            public DateTime this[int i] { get { return Day; } }
            int ICreateParamDataEnum.this[int i] { get { return Rec; } }
            public int get_Status(int i) { return 3; }
            public int get_RecordIndex(int i) { return 9; }
            /// <summary>
            /// Rec must name an existing record before the object feeds CreateParamData; Param
            /// names the parameter.
            /// </summary>
            public int Rec, Param;
            public double[] Values = { 42 };
            public int get_Param_ID(int i) { return Param; }
            public double get_Value(int i) { return Values[i]; }
            public double get_MeasureValue(int i) { return Values[i]; }
        }

        [Fact]
        public void ReplicationDestinationCreatesADeviceWithItsRecords()
        {
            var stg = LogOn();
            var dst = (IReplicationDestSupport)stg;
            int dev, adapter;
            object ids, ok;
            Assert.Equal(TReplSupportResult.rsr_OK, dst.CreateDevice("Копия", 3, "Термометр", "{CLSID}", "описание", "данные", out dev));
            dst.CreateAdapter(dev, "Группа", "", 0, 1, 0, "", out adapter);
            var withID = (IReplicationDestSupport3)stg;
            Assert.Equal(TReplSupportResult.rsr_OK, withID.CreateParameterWithID(9001, dev, adapter, "T", 0, 0, 1, 0, 1, 0, 0));
            // Creating with an ID already in use fails for the device, the adapter and parameter
            // 9001 alike.
            Assert.Equal(TReplSupportResult.rsr_Failed, withID.CreateDeviceWithID(dev, "Другое", 0, "", "", "", ""));
            Assert.Equal(TReplSupportResult.rsr_Failed, withID.CreateAdapterWithID(dev, "Другая", "", 0, 1, 0, "", adapter));
            Assert.Equal(TReplSupportResult.rsr_Failed, withID.CreateParameterWithID(9001, dev, adapter, "Другой", 0, 0, 1, 0, 1, 0, 0));
            var recs = new Records { Param = 9001 };
            // CreateRecords returns the new record IDs as an int array; the first becomes Rec so
            // the value 42 goes into that record.
            dst.CreateRecords(dev, adapter, 0, recs, out ids);
            recs.Rec = ((int[])ids)[0];
            dst.CreateParamData(dev, adapter, false, recs, out ok);

            IParameterGroup grp = stg.Devices.ByID(dev).ParameterGroups.ByID(adapter);
            IDatabaseRecord r = grp.GetDatabase(0).GetFirstRecord();
            Assert.Equal(Day, r.DateTime);
            Assert.Equal(42, r.ParamValues.ByID(9001).Value);
            Assert.Equal("T", ((IPowerDataObject)grp.Parameters.ByIndex(0)).Name);
            // CopyDevice keeps the name and the single parameter; both the copy and the source are
            // dropped at the end.
            IDevice copy = ((IReplicationDestSupport2)stg).CopyDevice(dev);
            Assert.Equal("Копия", ((IPowerDataObject)copy).Name);
            Assert.Equal(1, copy.ParameterGroups.ByIndex(0).Parameters.Count);
            ((IPowerDataObject)copy).Drop();
            ((IPowerDataObject)stg.Devices.ByID(dev)).Drop();
            stg.LogOFF();
        }

        [Fact]
        public void ParamDataIsRewrittenOnlyWhenAsked()
        {
            var stg = LogOn();
            var dst = (IReplicationDestSupport)stg;
            IDevice dev = Device(stg, out IParameterGroup grp, out int t, out int q);
            var recs = new Records { Rec = grp.GetDatabase(0).GetFirstRecord().ID, Param = t };
            object ok;
            Assert.Equal(TReplSupportResult.rsr_Failed, dst.CreateParamData(0, 0, true, new Records { Values = new double[0] }, out ok));
            // Without overwrite the existing T value 36 of the 08:00 record stays.
            dst.CreateParamData(0, 0, false, recs, out ok);
            Assert.Equal(36, grp.GetDatabase(0).GetFirstRecord().ParamValues.ByID(t).Value);
            dst.CreateParamData(0, 0, true, recs, out ok);
            // With overwrite the result per entry is 1, and after the group's Refresh the record
            // reads 42.
            Assert.Equal(new[] { 1 }, (int[])ok);
            ((IPowerObject)grp).Refresh();
            Assert.Equal(42, grp.GetDatabase(0).GetFirstRecord().ParamValues.ByID(t).Value);
            ((IPowerDataObject)dev).Drop();
            stg.LogOFF();
        }

        [Fact]
        public void EventLogKeepsTheMessages()
        {
            var stg = LogOn();
            DateTime before = DateTime.Now.AddSeconds(-1);
            stg.Log.CreateLogMessage("Проверка", "журнала", DateTime.Now);
            IDevice dev = stg.Devices.CreateDevice();
            ((IExtendedLog)dev.Log).CreateLogMessage("Устройство", "", DateTime.Now);
            ILogRecords recs = stg.Log.LogRecords(before);
            // Storage messages join their two parts with a dash, as the first shows; the device
            // message has an empty second part and comes as its first part alone.
            Assert.Equal(new[] { "Проверка — журнала", "Устройство" }, Enumerable.Range(0, recs.Count).Select(i => recs.get_ByIndex(i).Message));
            Assert.Equal("Administrator", recs.get_ByIndex(0).UserName);
            // Clearing the device's log over the span returns 0 and leaves only the storage
            // message.
            Assert.Equal(0, ((IReplicationDestSupport2)stg).ClearLog(((IPowerDataObject)dev).ID, before, DateTime.Now.AddSeconds(1)));
            Assert.Equal(1, stg.Log.LogRecords(before).Count);
            ((IPowerDataObject)dev).Drop();
            stg.LogOFF();
        }

        /// <summary>LogX on a storage, used through its controls: the day's sessions, the messages of the selected one, a day back and forward.</summary>
        static void WithLogX(IPowerDataStorage stg, Action<ListView, ListView, ToolStrip> use)
        {
            // The LogX class is the one in LogX's assembly whose GUID equals stg.LogActiveX;
            // interfaces are passed over since only a class can be instantiated, and First throws
            // if none matches.
            var logX = (Control)Activator.CreateInstance(typeof(LogX).Assembly.GetTypes().First(x => x.GUID == new Guid(stg.LogActiveX) && !x.IsInterface));
            ((IStorageActiveX)logX).Storage = stg;
            using (var f = new Form())
            {
                f.Controls.Add(logX);
                f.Show();
                Application.DoEvents();
                use((ListView)logX.Controls.Find("listLogs", true)[0], (ListView)logX.Controls.Find("LogMessages", true)[0], (ToolStrip)logX.Controls.Find("toolStrip1", true)[0]);
            }
        }

        [Fact]
        public void SessionsViewAndLogXShowTheDaysSessions()
        {
            // Two sessions of Administrator: the first writes a message and logs off, the second
            // stays open.
            IPowerDataStorage first = LogOn(), stg = LogOn();
            first.Log.CreateLogMessage("Первый сеанс", "", DateTime.Now);
            first.LogOFF();
            stg.Log.CreateLogMessage("Второй сеанс", "", DateTime.Now);
            IMSLogSessions day = ((IMSLogView)stg).MakeSnapShot(DateTime.Today);
            IMSLogSession s = day.ByIndex(day.Count - 1);
            Assert.True(s.Active && !day.ByIndex(day.Count - 2).Active);
            Assert.Equal("Администратор", s.UserName);
            Assert.Equal("Второй сеанс", s.Messages.ByIndex(0).Msg);
            WithLogX(stg, (list, messages, bar) =>
            {
                Assert.Equal(day.Count, list.Items.Count);
                // The last list row is the open session; selecting the one before shows its
                // message in column 2.
                Assert.Contains("Активный сеанс", list.Items[day.Count - 1].Text);
                list.Items[day.Count - 2].Selected = true;
                Application.DoEvents();
                Assert.Equal("Первый сеанс", messages.Items[0].SubItems[2].Text);
                Assert.True(bar.Items["bDelete"].Enabled);
                // Back shows the previous day, where no sessions are expected, and Forward returns
                // to today.
                bar.Items["bBack"].PerformClick();
                Assert.Equal(0, list.Items.Count);
                bar.Items["bForward"].PerformClick();
                Assert.Equal(day.Count, list.Items.Count);
            });
            int count = day.Count;
            day.DeleteSession(count - 2);
            Assert.Equal(count - 1, ((IMSLogView)stg).MakeSnapShot(DateTime.Today).Count);
            // DropLog has to empty the log and leave only active sessions.
            Assert.True(((IMSLogView)stg).DropLog());
            Assert.Equal(0, stg.Log.LogRecords(DateTime.MinValue).Count);
            day = ((IMSLogView)stg).MakeSnapShot(DateTime.Today);
            Assert.True(Enumerable.Range(0, day.Count).All(i => day.ByIndex(i).Active));
            stg.LogOFF();
        }

        [Fact]
        public void LogXDeleteButtonIsOnlyForTheAdministrator()
        {
            var stg = LogOn("User");
            WithLogX(stg, (list, messages, bar) => Assert.False(bar.Items["bDelete"].Enabled));
            stg.LogOFF();
        }

        [Fact]
        public void JobsKeepTheirActions()
        {
            var stg = LogOn();
            IJob job = stg.Jobs.CreateJob();
            ((IPowerDataObject)job).Name = "Опрос";
            job.StartTime = Day.AddHours(7);
            ((IJobEx)job).Options = "период=60";
            ((IPowerDataObject)job).Update();
            for (int n = 1; n <= 2; n++)
            {
                IJobAction a = job.Actions.CreateAction();
                a.ActionData = "шаг " + n;
                ((IPowerDataObject)a).Update();
            }
            stg.Refresh();
            IJob read = stg.Jobs.ByID(((IPowerDataObject)job).ID);
            Assert.Equal("Опрос", ((IPowerDataObject)read).Name);
            Assert.Equal(Day.AddHours(7), read.StartTime);
            Assert.Equal("период=60", ((IJobEx)read).Options);
            Assert.Equal("шаг 2", read.Actions.ByIndex(1).ActionData);
            ((IPowerDataObject)read).Drop();
            Assert.Null(stg.Jobs.ByID(((IPowerDataObject)job).ID));
            stg.LogOFF();
        }

        [Fact]
        public void GroupTreeIsBuiltCopiedAndDropped()
        {
            var stg = LogOn();
            var g = (IGroupStorageExt)stg;
            int dev = ((IPowerDataObject)stg.Devices.CreateDevice()).ID;
            var root = new TGroupInfo { Name = "Отделение" };
            // SetGroupInfo fills GroupID of the ref struct, which the child groups then use as
            // OwnerID.
            g.SetGroupInfo(ref root);
            var ward = new TGroupInfo { Name = "Палата", OwnerID = root.GroupID };
            g.SetGroupInfo(ref ward);
            var bed = new TGroupInfo { Name = "Койка", OwnerID = ward.GroupID, DeviceID = dev };
            g.SetGroupInfo(ref bed);
            // Copies the ward subtree under the root, bed included, and returns the copy's ID.
            int copy = g.CopyGroup(ward.GroupID, root.GroupID);
            TGroupInfo info;
            // GetGroupInfo returns 0 while the group exists and -1 once it is dropped.
            Assert.Equal(0, g.GetGroupInfo(copy, out info));
            Assert.Equal("Палата", info.Name);
            byte[] items;
            // The root has two items, the ward and its copy; items holds them as 4-byte integers,
            // so the copy's ID is at offset 4.
            Assert.Equal(2, g.GetGroupItems(root.GroupID, out items));
            Assert.Equal(copy, BitConverter.ToInt32(items, 4));
            int[] devices;
            Assert.Equal(1, g.GetGroupDevices(copy, out devices));
            Assert.Equal(dev, devices[0]);
            // Dropping the root removes its subtree and returns 5: root, ward, bed, the copied
            // ward and the copied bed.
            Assert.Equal(5, g.DropGroup(root.GroupID));
            Assert.Equal(-1, g.GetGroupInfo(copy, out info));
            ((IPowerDataObject)stg.Devices.ByID(dev)).Drop();
            stg.LogOFF();
        }
    }
}
