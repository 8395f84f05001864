/*
 * Starts MainForm on a fixture database and checks the session and log rows, the patient tree, the
 * tile of the worn thermometer, view switching behind a password, settings that survive a reload
 * and the about box. Db() builds the fixture once, keeping the patient and bed in static fields
 * for the asserts; Started() logs on as Administrator with the password the setup SQL gives that
 * user. Scalar reads rows back with raw SQL through the fixture session.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using MSSQLDrvDotNet;
using PatientControl;
using PowerExt;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001 start-up jobs on database t001: init.sql, then XPO creates the rest; a ward with a bed, a patient placed
    /// there with a thermometer that has one reading.
    /// </summary>
    public class PatientControlTests
    {
        static PatientExt db;
        static customers patient;
        static acc_PostAdress bed;

        static PatientControlTests()
        {
            ProgramSettings.FileName = Path.Combine(Path.GetTempPath(), "t001_settings.json");
            // Deleting the settings file before any test here makes the settings start from their
            // defaults.
            File.Delete(ProgramSettings.FileName);
        }

        static PatientExt Db()
        {
            if (db != null)
                return db;
            // The extra SQL gives each user the lowercased login followed by 1 as password, e.g.
            // Administrator gets administrator1 and User gets user1, and adds a user NoPassword
            // with role 1 and no password.
            db = Shared.PatientDb("t001", "UPDATE users SET USER_PASSWORD = CONCAT(LOWER(USER_LOGIN), '1'); INSERT INTO users (ID_USER, USER_LOGIN, USER_ROLE) VALUES (4, 'NoPassword', 1);");
            var ward = new acc_PostAdress(db) { Name = "Палата 1" };
            bed = new acc_PostAdress(db) { Name = "Койка 1", Parent_Id = ward };
            patient = new customers(db) { IsPerson = true, Surname = "Иванов", Name = "Иван", Patronymic = "Иванович" };
            var type = new Devices_Type(db) { TYPE_NAME = "Термометр", Type_Guid = "{0341FD43-5FB0-44AF-905A-BD736CF17F50}" };
            var dev = new devices(db) { DEVICE_ID = 1, DEVICE_NAME = "Т-1", DEVICE_DATA = "{\"properties\":{\"max_temp\":38.0,\"period_def\":3600,\"min_battery\":2.5}}" };
            var adapter = new adapters(db) { devices = dev, ADAPTER_NAME = "Т-1" };
            var real = new acc_RealDevice(db) { Name = "Т-1", code = "100", INVENT_NUM = "0001", DeviceType = type, OriginalDev = dev };
            var now = DateTime.Now;
            // One reading ten minutes back at 36.6, 2.75 V and status 1; the tile test expects
            // this temperature and a charge of 50 %.
            var record = new records(db) { adapters = adapter, RECORD_TIME = now.AddMinutes(-10), STATUS = 1 };
            foreach (var (id, value) in new[] { (EParameter.Temperature, 36.6), (EParameter.Voltage, 2.75), (EParameter.Status, 1) })
            {
                var param = new adapter_parameters(db) { ADAPTER = adapter, LOGICAL_ID = (short)id, PARAMETER_NAME = id.ToString() };
                new data(db) { KeyIDs = new data.DataKey { records = record, adapter_parameters = param }, PARAM_VALUE = value, MEASURE_VALUE = value };
            }
            // Three rows for the patient from the same begin date: one with only the customer, one
            // placing the patient in the bed, one giving the thermometer.
            new acc_patient(db) { customer = patient, begin_date = now.AddDays(-1) };
            new acc_patient(db) { customer = patient, address = bed, begin_date = now.AddDays(-1) };
            new acc_patient(db) { customer = patient, real_device = real, begin_date = now.AddDays(-1) };
            db.CommitChanges();
            return db;
        }

        static MainForm Started()
        {
            var f = new MainForm();
            f.Start(Db(), new DBInfo { lastLogin = "Administrator", lastPass = "administrator1" });
            return f;
        }

        static object Scalar(string sql) => Db().ExecuteScalar(sql);

        [Fact]
        public void Start_OpensSessionLogsAndClosesItOnExit()
        {
            var f = Started();
            int id = MainForm.session_id;
            // Start must leave an active session row and a start-up log message under
            // MainForm.session_id, with Panel1, the doctor part, collapsed.
            Assert.Equal(1, Convert.ToInt32(Scalar($"SELECT active FROM sessions WHERE id_session = {id}")));
            Assert.Equal("Запуск программы", Scalar($"SELECT MESSAGE FROM log WHERE ID_SESSION = {id}"));
            Assert.True(f.splitContainer1.Panel1Collapsed);
            f.Show();
            f.Close();
            // Closing the shown form must set active to 0 and fill finish_session.
            Assert.Equal(0, Convert.ToInt32(Scalar($"SELECT active FROM sessions WHERE id_session = {id}")));
            Assert.NotNull(Scalar($"SELECT finish_session FROM sessions WHERE id_session = {id}"));
        }

        [Fact]
        public void FillData_TreeHasPatientUnderBedUnderWard()
        {
            var f = Started();
            // The node's parent carries a Patient wrapping the bed, and the grandparent is the
            // ward.
            var node = f.treePatient.FindNodeByKeyID((uint)patient.CustomerID * 10000);
            Assert.Same(bed, ((Patient)f.treePatient.GetDataRecordByNode((DevExpress.XtraTreeList.Nodes.TreeListNode)node.Parent)).Data);
            Assert.Equal("Палата 1", node.Parent.Parent.Text);
            Assert.StartsWith("Иванов Иван Иванович — 0001 - Т-1", node.Text);
            f.Dispose();
        }

        [Fact]
        public void Tiles_OnePerThermometerInUse_ClickShowsPatientOnPanel()
        {
            var f = Started();
            f.Show();
            // Exactly one control in the panel, and it is a tile, because only one thermometer is
            // in use.
            var tile = Assert.IsType<ActionBatton>(Assert.Single(f.DevicesPanel.Controls.Cast<Control>()));
            Assert.Same(patient, tile.Patient.Data);
            Assert.Contains($"{36.6:F1}", tile.Text);
            tile.PerformClick();
            Assert.True(tile.Checked);
            Assert.Equal("Иванов Иван Иванович", f.lPatient.Text);
            Assert.Contains("Койка 1", f.lInfo.Text);
            Assert.Contains("Заряд: 50 %", f.lInfo.Text);
            f.Close();
        }

        [Fact]
        public void Settings_ChangedInFormSurviveReload()
        {
            var f = new FSettings();
            f.numMaxTemp.Value = 37.2m;
            f.bOK_Click(null, EventArgs.Empty);
            MainForm.SaveSettings();
            var loaded = ProgramSettings.Load();
            Assert.Equal(37.2f, loaded.Max_Temperature);
            // Colours are compared by ToArgb because Color equality also compares names, which a
            // reload need not keep.
            Assert.Equal(MainForm.CurrentSettings.ActionColor[PowerExt.Action.btn_alarm].ToArgb(), loaded.ActionColor[PowerExt.Action.btn_alarm].ToArgb());
        }

        [Fact]
        public void Views_DoctorViewNeedsPasswordOfRoleBelow2()
        {
            var f = Started();
            foreach (var (password, doctor) in new[] { ("wrong", false), ("user1", false), ("administrator1", true) })
            {
                // Each pass answers the expected FPassword dialog with one password: a wrong one
                // and User's are to be refused, Administrator's opens the doctor view and swaps
                // the collapsed panels.
                Shared.Answer(p => p is FPassword, p => { ((FPassword)p).tbPassword.Text = password; p.DialogResult = DialogResult.OK; });
                f.mDoctorView.Checked = true;
                Assert.Equal(doctor, f.mDoctorView.Checked);
                Assert.Equal(!doctor, f.mMatronView.Checked);
                Assert.Equal(doctor, f.splitContainer1.Panel2Collapsed);
                Assert.Equal(!doctor, f.splitContainer1.Panel1Collapsed);
            }
            // Trying the passwords leaves MainForm.CurrentDBUser as Administrator.
            Assert.Equal("Administrator", MainForm.CurrentDBUser.USER_LOGIN);
            f.mMatronView.Checked = true;
            Assert.True(f.splitContainer1.Panel1Collapsed);
            f.Dispose();
        }

        [Fact]
        public void About_ShowsVersion()
        {
            Assert.Equal("Версия 1.0.0.0", new AboutBox().labelVersion.Text);
        }
    }
}
