/*
 * Drives the 001 thermometer screens and API calls against one shared MySQL database and a local
 * API server, both built once by Db() and reused by every test. Each test calls Db() first,
 * because it also moves the settings file to a temp path and resets the API address, which some
 * tests switch to an unreachable port. Thermometer() builds the device, adapter and parameter rows
 * a real device needs. Reading() adds timed measurements that the open forms poll for. A test then
 * waits on them with Shared.Until, for example for a status of 3.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using PatientControl;
using PowerExt;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001 thermometer jobs on database t001_11t with the API server stand-in on loopback: Иванов wears Т-1 (code 100),
    /// Петров wears Т-3 (300), Т-2 (200) is free.
    /// </summary>
    public class ThermometerTests
    {
        const string Api = "http://127.0.0.1:18086/";
        /// <summary>
        /// Static so the database, patients and devices outlive each test instance; the null check
        /// in Db() builds them only once per run.
        /// </summary>
        static PatientExt db;
        static customers ivanov, petrov;
        static acc_RealDevice t1, t2, t3;

        static PatientExt Db()
        {
            // Settings are loaded and saved through this temp file, so
            // ApiSettings_AddressSavedWithSettings reads back what it wrote and leaves the real
            // settings file alone.
            ProgramSettings.FileName = Path.Combine(Path.GetTempPath(), "t001_11_settings.json");
            // Reset on every call because SetDevice and ApiUnreachable point the address at port
            // 1, where nothing listens, and do not restore it on every path.
            MainForm.CurrentSettings.APISetting.Url = Api;
            if (db == null)
            {
                db = Shared.PatientDb("t001_11t");
                var type = new Devices_Type(db) { TYPE_NAME = "Термометр", Type_Guid = "{0341FD43-5FB0-44AF-905A-BD736CF17F50}" };
                (t1, t2, t3) = (Thermometer(type, 1, "100"), Thermometer(type, 2, "200"), Thermometer(type, 3, "300"));
                ivanov = new customers(db) { IsPerson = true, Surname = "Иванов", Name = "Иван", Patronymic = "Иванович" };
                petrov = new customers(db) { IsPerson = true, Surname = "Петров", Name = "Пётр", Patronymic = "Петрович" };
                foreach (var (patient, real) in new[] { (ivanov, t1), (petrov, t3) })
                {
                    // Each patient gets one assignment without a device and one with its
                    // thermometer, both started a day ago; the ten-minute-old reading gives the
                    // registry a last-data time.
                    new acc_patient(db) { customer = patient, begin_date = DateTime.Now.AddDays(-1) };
                    new acc_patient(db) { customer = patient, real_device = real, begin_date = DateTime.Now.AddDays(-1) };
                    Reading(real, DateTime.Now.AddMinutes(-10), 1);
                }
                db.CommitChanges();
                // Started after CommitChanges, with its own connection string to the same
                // database, so the committed devices are already in the tables it is given.
                new ApiServer.ApiServer(Api, Shared.Server + ";Database=t001_11t").Start();
            }
            // Set on every call, because forms and helpers such as MainForm take the database from
            // this static field.
            MainForm._db = db;
            return db;
        }

        static acc_RealDevice Thermometer(Devices_Type type, ushort id, string code)
        {
            var dev = new devices(db) { DEVICE_ID = id, DEVICE_NAME = "Т-" + id, DEVICE_DATA = "{\"properties\":{\"max_temp\":38.0,\"period_def\":3600,\"min_battery\":2.5}}" };
            var adapter = new adapters(db) { devices = dev, ADAPTER_NAME = dev.DEVICE_NAME };
            // These LOGICAL_ID values index the value table in Reading; LoadTerms expects ids 1, 2
            // and 3 on loaded devices too.
            foreach (var p in new[] { EParameter.Temperature, EParameter.Voltage, EParameter.Status })
                new adapter_parameters(db) { ADAPTER = adapter, LOGICAL_ID = (short)p, PARAMETER_NAME = p.ToString() };
            return new acc_RealDevice(db) { Name = dev.DEVICE_NAME, code = code, INVENT_NUM = "000" + id, DeviceType = type, OriginalDev = dev };
        }

        /// <summary>A reading: 36.6 °C, 2.75 V, the given status (3 = Call pressed).</summary>
        static void Reading(acc_RealDevice real, DateTime time, double status)
        {
            // Thermometer creates exactly one adapter per device, so the first one carries all
            // three parameters.
            var adapter = real.OriginalDev.adapters[0];
            var record = new records(db) { adapters = adapter, RECORD_TIME = time, STATUS = 1 };
            foreach (var param in adapter.adapter_parameters)
                new data(db) { KeyIDs = new data.DataKey { records = record, adapter_parameters = param }, MEASURE_VALUE = new[] { 0, 36.6, 2.75, status }[(int)param.LOGICAL_ID] };
            // Committed per reading, so a form that polls the database sees each one as it
            // arrives.
            db.CommitChanges();
        }

        [Fact]
        public void Registry_ShowsThermometerWithPatientLastDataAndCharge()
        {
            Db();
            var f = new FDevices(db);
            f.Show();
            // Single fails when code 100 is on no row or on several.
            var row = f.dgvDevices.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["colCode"].Value == "100").Cells;
            Assert.Equal("Т-1", row["colName"].Value);
            Assert.Equal("Иванов Иван Иванович", row["colPatient"].Value);
            Assert.Equal(t1.OriginalDev.LastDateData(), row["colLastData"].Value);
            Assert.Equal(50f, row["colCharge"].Value);
            // Every real device is listed, including the free Т-2, so the grid must hold as many
            // rows as the whole table.
            Assert.Equal(db.qit_acc_RealDevice.Count(), f.dgvDevices.Rows.Count);
            f.Close();
        }

        [Fact]
        public void SetDevice_CallSelectsFreeThermometer_SaveSendsParams_SecondCallReplacesOld()
        {
            Db();
            var f = new FSetDevice(db, petrov);
            f.Show();
            // The Call reading is dated a second ahead, so the wait also needs the clock to pass
            // it, besides the new-device group being shown.
            var call = DateTime.Now.AddSeconds(1);
            Reading(t2, call, 3);
            Shared.Until(() => f.Controls.Find("groupNewDevice", true)[0].Visible && DateTime.Now > call);
            var save = (Button)f.Controls.Find("bSave", true)[0];
            // Port 1 on loopback has nothing listening, so the parameter send in Save fails.
            MainForm.CurrentSettings.APISetting.Url = "http://127.0.0.1:1/";
            // Armed before the click: the modal error box blocks PerformClick, and the timer
            // closes it and keeps its text.
            var message = Shared.Message();
            save.PerformClick();    // the send fails: said, and Save stays usable for a retry
            Assert.StartsWith("Ошибка обращения к серверу API", message());
            Assert.True(save.Enabled);
            MainForm.CurrentSettings.APISetting.Url = Api;
            save.PerformClick();
            // The first successful Save sends period 3600 and max 38.5 to Т-2 but leaves Петров's
            // current assignment open, with no end_date.
            Assert.True(t2.OriginalDev.CompareProps(3600, 38.5f));
            Assert.Null(petrov.PatientsDevice().end_date);

            // A second Call on Т-2 completes the swap and closes the form with OK; Until pumps
            // messages while it waits.
            Reading(t2, DateTime.Now.AddSeconds(1), 3);
            Shared.Until(() => f.DialogResult == DialogResult.OK);
            Assert.Same(t2, petrov.PatientsDevice().real_device);
            Assert.NotNull(t3.PatientsAllDevices().Single().end_date);
            // Т-3 is released: its only assignment now has an end_date, and CompareProps(0) holds
            // for it.
            Assert.True(t3.OriginalDev.CompareProps(0));
            Assert.Equal("Назначение нового термометра \"200\" пациенту:Петров Пётр Петрович, старый \"300\"",
                db.ExecuteScalar("SELECT MESSAGE FROM log ORDER BY ID_LOG DESC LIMIT 1"));

            f = new FSetDevice(db, petrov);    // Save with no new thermometer only releases the old one
            f.Show();
            ((Button)f.Controls.Find("bSave", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Null(petrov.PatientsDevice());
            Assert.True(t2.OriginalDev.CompareProps(0));
            Assert.Equal("Отвязка термометра \"200\"", db.ExecuteScalar("SELECT MESSAGE FROM log ORDER BY ID_LOG DESC LIMIT 1"));
        }

        [Fact]
        public void SetParams_SentAndConfirmed()
        {
            Db();
            var f = new FSetParamDevice(db, new Patient(ivanov));
            // Period 30 reaches the device as 1800 (30 × 60), going by the CompareProps check
            // below.
            f.numPeriod.Value = 30;
            f.numTemp.Value = 38.7m;
            var message = Shared.Message();
            // The handler is called directly on a form that is never shown.
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.True(t1.OriginalDev.CompareProps(1800, 38.7f));
            Assert.Equal("Термометр принял параметры", message());
        }

        [Fact]
        public void ApiUnreachable_NullWithReason_ParamsNotSent()
        {
            Db();
            // Left at port 1 when the test ends; the next Db() call restores the address.
            MainForm.CurrentSettings.APISetting.Url = "http://127.0.0.1:1/";
            Assert.Null(APICalling.GetData("api/rt", "100", "POST", "{\"timer\":60,\"max_temp\":38}"));
            Assert.StartsWith("Ошибка обращения к серверу API", APICalling.Error);
            Assert.False(new Patient(ivanov).SendParams(60, 38));
        }

        [Fact]
        public void LoadTerms_RegisteredOnce_NonArrayRefused()
        {
            Db();
            var f = new MainForm();
            // The private dialog object of MainForm; the Answer callback reaches its
            // fileNameComboBox and openSaveButton by reflection.
            var dialog = Shared.Field<object>(f, "openFileDialog");
            var terms = "[{\"code\":\"901\",\"name\":\"Т-901\",\"invent_num\":\"0901\",\"min_battery\":2.5,\"max_temp\":38.0,\"period_def\":3600}," +
                "{\"code\":\"902\",\"name\":\"Т-902\",\"invent_num\":\"0902\",\"min_battery\":2.5,\"max_temp\":38.0,\"period_def\":3600}]";
            // Select is lazy, and ToList runs the three loads in order. Each load arms its file
            // answer and message capture before the handler blocks in the modal dialogs.
            var replies = new[] { terms, terms, "{\"code\":\"900\"}" }.Select((json, i) =>
            {
                var file = Path.Combine(Path.GetTempPath(), $"t001_11_terms{i}.json");
                File.WriteAllText(file, json);
                Shared.Answer(d => d.GetType().Name == "DialogForm" && d.Visible, d => { Shared.Field<ComboBox>(dialog, "fileNameComboBox").Text = file; Shared.Field<Button>(dialog, "openSaveButton").PerformClick(); });
                var shown = Shared.Message();
                typeof(MainForm).GetMethod("mLoadTerms_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                return shown();
            }).ToList();
            Assert.Equal("Ok", replies[0]);
            // The second load of the same list refuses both codes as already registered and writes
            // the same report to a file in the working directory.
            Assert.Contains("901", replies[1]);
            Assert.Contains("902", replies[1]);
            Assert.Equal(replies[1], File.ReadAllText("ошибки при заведении термометров.txt"));
            File.Delete("ошибки при заведении термометров.txt");
            // A JSON object instead of an array is refused as a whole.
            Assert.Equal("Неподходящая структура данных", replies[2]);
            var loaded = db.qit_acc_RealDevice.Termometers().Where(r => r.code == "901" || r.code == "902").ToList();
            Assert.Equal(new[] { "Т-901", "Т-902" }, loaded.Select(r => r.Name).OrderBy(n => n));
            Assert.All(loaded, r => Assert.Equal(new short[] { 1, 2, 3 }, r.OriginalDev.adapters.Single().adapter_parameters.Select(p => p.LOGICAL_ID).OrderBy(i => i)));
            Assert.All(loaded, r => Assert.True(r.OriginalDev.CompareProps(3600, 38f)));
            f.Dispose();
        }

        [Fact]
        public void ApiSettings_AddressSavedWithSettings()
        {
            Db();
            var f = new APISettings(MainForm.CurrentSettings.APISetting);
            // Typed without a trailing slash; the saved address gains one.
            f.tbUrl.Text = "http://127.0.0.1:18087";
            f.bOK_Click(null, EventArgs.Empty);
            Assert.Equal("http://127.0.0.1:18087/", ProgramSettings.Load().APISetting.Url);
        }
    }
}
