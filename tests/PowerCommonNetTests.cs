using System;
using System.IO;
using System.Linq;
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

        static PowerCommonNetTests()
        {
            using (var c = new MySqlConnection("Server=127.0.0.1;User ID=power;Password=power"))
            {
                c.Open();
                new MySqlCommand("drop database if exists t002; create database t002 character set utf8mb4; use t002;\n" +
                    File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../004_PowerExt/sql/init.sql")), c).ExecuteNonQuery();
            }
            // The tables 004's XPO classes map, made by XPO's schema update as 004/001 do.
            using (var c = StorageNet.CreateConnection(ServerTypes.MySQL, Settings))
            {
                c.Open();
                var dict = new ReflectionDictionary();
                new SimpleDataLayer(dict, new CustomMySqlConnectionProvider(c, AutoCreateOption.DatabaseAndSchema))
                    .UpdateSchema(false, dict.GetDataStoreSchema(PowerExt.ConnectionHelper.GetPersistentTypes()));
            }
        }

        static object Sql(string sql)
        {
            using (var c = new MySqlConnection(Settings))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        [Fact]
        public void RegistrationListsTheFourStorageKinds()
        {
            const string key = "SOFTWARE\\BridaVex\\Энергоресурсы\\Power storage objects";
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
            Assert.Equal(typeof(MySQLConfigX).GUID, new Guid(stg.ConfigActiveX));
            IPowerStorageActiveX x = new MySQLConfigX();
            x.Settings = Settings;
            Assert.Equal("Server=127.0.0.1;Port=3306;Database=t002;User ID=power;Password=power", x.Settings);
            Assert.Equal(LogONResult.OK, ((IPowerDataStorage)stg).LogON("User", "", x.Settings));
            stg.LogOFF();
        }

        [Fact]
        public void LogOnOpensAndLogOffClosesTheSession()
        {
            IPowerDataStorage stg = new MySQLStorage();
            Assert.Equal(LogONResult.AccessDenied, stg.LogON("Administrator", "wrong", Settings));
            Assert.Equal(LogONResult.AccessDenied, stg.LogON("nobody", "", Settings));
            Assert.Equal(LogONResult.AvialableDBError, stg.LogON("Administrator", "", Settings.Replace("t002", "t002_none")));
            Assert.Equal(LogONResult.ServerConnectionError, stg.LogON("Administrator", "", Settings.Replace("3306", "1")));
            Assert.False(stg.Connected);

            Assert.Equal(LogONResult.OK, stg.LogON("Administrator", "", Settings));
            Assert.True(stg.Connected && stg.Refresh());
            Assert.Equal(TUserPermission.upAdministrator, stg.ActiveUser.Permission);
            Assert.Equal("Administrator", Sql("select user_name from sessions where active = 1 order by id_session desc limit 1"));
            Assert.True(stg.LogOFF());
            Assert.False(stg.Connected);
            Assert.Equal(0L, Convert.ToInt64(Sql("select count(*) from sessions where active = 1 or finish_session is null")));
        }

        [Fact]
        public void UsersAreFoundCreatedAndChanged()
        {
            IPowerDataStorage stg = new MySQLStorage();
            stg.LogON("Administrator", "", Settings);
            Assert.Equal(TUserPermission.upUser, stg.Users.ByLogin("User").Permission);
            Assert.Null(stg.Users.ByLogin("nurse"));
            IUser u = stg.Users.CreateUser("nurse", "Медсестра", "1", TUserPermission.upOperator);
            Assert.Equal(4, u.ID);
            u.Password = "2";
            Assert.True(((IPowerDataObject)u).Update());
            stg.LogOFF();

            Assert.Equal(LogONResult.AccessDenied, stg.LogON("nurse", "1", Settings));
            Assert.Equal(LogONResult.OK, stg.LogON("nurse", "2", Settings));
            Assert.Equal("Медсестра", ((IPowerDataObject)stg.ActiveUser).Name);
            Assert.Equal(4, stg.Users.Count);
            stg.LogOFF();
        }

        /// <summary>A device with one group, parameters "T" and "Q", a measure of T and records at 08:00..10:00 (T = 36, 37, 38; Q only at 08:00).</summary>
        static IDevice Device(IPowerDataStorage stg, out IParameterGroup grp, out int t, out int q)
        {
            IDevice dev = stg.Devices.CreateDevice();
            grp = dev.ParameterGroups.CreateParameterGroup();
            grp.Identifier = 7;
            ((IPowerDataObject)grp).Update();
            IParameter pt = grp.Parameters.CreateParameter(), pq = grp.Parameters.CreateParameter();
            ((IPowerDataObject)pt.Measures.CreateMeasure()).Name = "°C";
            t = ((IPowerDataObject)pt).ID;
            q = ((IPowerDataObject)pq).ID;
            IGroupDatabase db = grp.GetDatabase(0);
            for (int i = 0; i < 3; i++)
                db.CreateRecord(Day.AddHours(8 + i), 1).ParamValues.SetParamValue(t, 36 + i, 36 + i);
            db.GetFirstRecord().ParamValues.SetParamValue(q, 5, 5);
            return dev;
        }

        static readonly DateTime Day = new DateTime(2024, 3, 1);

        static IPowerDataStorage LogOn()
        {
            IPowerDataStorage stg = new MySQLStorage();
            Assert.Equal(LogONResult.OK, stg.LogON("Administrator", "", Settings));
            return stg;
        }

        [Fact]
        public void DeviceModelIsCreatedChangedAndDropped()
        {
            var stg = LogOn();
            int devices = stg.Devices.Count, t, q;
            IParameterGroup grp;
            IDevice dev = Device(stg, out grp, out t, out q);
            ((IPowerDataObject)dev).Name = "Термометр";
            dev.Data = "данные";
            Assert.True(((IPowerDataObject)dev).Update());
            stg.Refresh();
            IDevice read = stg.Devices.ByID(((IPowerDataObject)dev).ID);
            Assert.Equal("данные", read.Data);
            Assert.Equal(2, read.ParameterGroups.ByIdentifier(7).Parameters.Count);
            Assert.True(read.ParameterGroups.ByIndex(0).Parameters.ByID(t).Measures.ByIndex(0).IsDefault);
            Assert.True(((IPowerDataObject)read).Drop());
            Assert.Equal(devices, stg.Devices.Count);
            stg.LogOFF();
        }

        [Fact]
        public void ArchiveViewerAndReportGiveTheRecordedValues()
        {
            var stg = LogOn();
            int t, q;
            IParameterGroup grp;
            IDevice dev = Device(stg, out grp, out t, out q);
            IGroupDatabase db = grp.GetDatabase(0);
            Assert.Equal(3, db.RecordCount);
            IDatabaseRecord r = db.GetNextRecord(db.GetRecordByDate(Day.AddHours(7), false));
            Assert.Equal(37, r.ParamValues.ByID(t).Value);
            Assert.Equal(-1, r.ParamValues.ByID(q).ID);
            Assert.Equal(Day.AddHours(10), db.GetLastRecord().DateTime);

            int devID = ((IPowerDataObject)dev).ID, grpID = ((IPowerDataObject)grp).ID;
            IRecordEnumerator recs = ((IViewerSupport)stg).RequestRecords(devID, grpID, 0, new[] { t, q }, Day, Day.AddHours(9));
            Assert.Equal(2, recs.Count);
            Assert.Equal(new object[] { 37.0, DBNull.Value, 1 }, (object[])recs.get_RecordValuesByIdx(1));

            IReportValues rep = ((IReportSupport)stg).GetVarValues(devID, grpID, new[] { t, q }, _RptVarType.rvAverage, Day.AddHours(8), Day.AddHours(12), 2.0 / 24);
            Assert.Equal(2, rep.IntervalCount);
            Assert.Equal(36.5, rep.get_ParamVals(0).get_Values(0).Value);
            Assert.Equal(1, rep.get_ParamVals(1).get_Values(1).IsNull);
            Assert.Equal(1, ((IReportSupport)stg).GetMeasures(devID, grpID, t).Count);
            ((IPowerDataObject)dev).Drop();
            stg.LogOFF();
        }

        class Records : ICreateRecordsEnum2, ICreateParamDataEnum
        {
            public int Count { get { return 1; } }
            public DateTime this[int i] { get { return Day; } }
            int ICreateParamDataEnum.this[int i] { get { return Rec; } }
            public int get_Status(int i) { return 3; }
            public int get_RecordIndex(int i) { return 9; }
            public int Rec, Param;
            public int get_Param_ID(int i) { return Param; }
            public double get_Value(int i) { return 42; }
            public double get_MeasureValue(int i) { return 42; }
        }

        [Fact]
        public void ReplicationWritesAndReadsADevice()
        {
            var stg = LogOn();
            var dst = (IReplicationDestSupport)stg;
            var src = (IReplicationSupport)stg;
            int dev, adapter;
            object ids, ok;
            Assert.Equal(TReplSupportResult.rsr_OK, dst.CreateDevice("Копия", 3, "Термометр", "{CLSID}", "описание", "данные", out dev));
            dst.CreateAdapter(dev, "Группа", "", 0, 1, 0, "", out adapter);
            ((IReplicationDestSupport3)stg).CreateParameterWithID(9001, dev, adapter, "T", 0, 0, 1, 0, 1, 0, 0);
            var recs = new Records { Param = 9001 };
            dst.CreateRecords(dev, adapter, 0, recs, out ids);
            recs.Rec = ((int[])ids)[0];
            dst.CreateParamData(dev, adapter, false, recs, out ok);

            IReplDevicesFullEnumerator d;
            Assert.Equal(TReplSupportResult.rsr_OK, src.GetDeviceData(dev, out d));
            Assert.Equal("данные", d.get_Data(0));
            IReplParamsEnumeratorFull ps;
            src.EnumParamsFull_Unbuffered(dev, adapter, out ps);
            Assert.Equal("T", ps.get_Name(0));
            IReplRecordsEnumerator r;
            src.GetDataRecords(dev, adapter, 0, Day, Day, 0, out r);
            Assert.Equal(3, r.get_Status(0));
            IReplRecordsDataEnum v;
            src.GetRecordsValues(new[] { recs.Rec }, out v);
            Assert.Equal(42, v.get_Value(0));
            IDevice copy = ((IReplicationDestSupport2)stg).CopyDevice(dev);
            Assert.Equal(1, copy.ParameterGroups.ByIndex(0).Parameters.Count);
            ((IPowerDataObject)copy).Drop();
            ((IPowerDataObject)stg.Devices.ByID(dev)).Drop();
            stg.LogOFF();
        }

        [Fact]
        public void LogMessagesAndSessionsAreListedAndDeleted()
        {
            var stg = LogOn();
            stg.Log.CreateLogMessage("Проверка", "журнала", DateTime.Now);
            Assert.Contains("Проверка — журнала", Enumerable.Range(0, stg.Log.LogRecords(DateTime.Today).Count).Select(i => stg.Log.LogRecords(DateTime.Today).get_ByIndex(i).Message));
            IMSLogSessions day = ((IMSLogView)stg).MakeSnapShot(DateTime.Today);
            IMSLogSession s = day.ByIndex(day.Count - 1);
            Assert.True(s.Active);
            Assert.Equal("Администратор", s.UserName);
            Assert.Equal("Проверка — журнала", s.Messages.ByIndex(0).Msg);
            day.DeleteSession(day.Count - 1);
            Assert.Equal(day.Count, ((IMSLogView)stg).MakeSnapShot(DateTime.Today).Count);
            Assert.True(((IMSLogView)stg).DropLog());
            Assert.Equal(0, stg.Log.LogRecords(DateTime.MinValue).Count);
            stg.LogOFF();
        }

        [Fact]
        public void JobsAndGroupTreeAreKept()
        {
            var stg = LogOn();
            IJob job = stg.Jobs.CreateJob();
            ((IJobEx)job).Options = "период=60";
            ((IPowerDataObject)job).Update();
            job.Actions.CreateAction().ActionData = "шаг";
            stg.Refresh();
            IJob read = stg.Jobs.ByID(((IPowerDataObject)job).ID);
            Assert.Equal("период=60", ((IJobEx)read).Options);
            Assert.Equal(1, read.Actions.Count);
            ((IPowerDataObject)read).Drop();

            var g = (IGroupStorageExt)stg;
            var root = new TGroupInfo { Name = "Отделение" };
            g.SetGroupInfo(ref root);
            var ward = new TGroupInfo { Name = "Палата", OwnerID = root.GroupID };
            g.SetGroupInfo(ref ward);
            int copy = g.CopyGroup(ward.GroupID, root.GroupID);
            TGroupInfo info;
            Assert.Equal(0, g.GetGroupInfo(copy, out info));
            Assert.Equal("Палата", info.Name);
            Assert.Equal(2, g.GetGroupItemsCount(root.GroupID));
            Assert.Equal(3, g.DropGroup(root.GroupID));
            Assert.Equal(-1, g.GetGroupInfo(copy, out info));
            stg.LogOFF();
        }
    }
}
