/*
 * Runs a shown MainForm with its monitor over a fixture of three thermometers and checks tiles,
 * alarm lists, the tile menu, charts and calibration as readings arrive. Db() builds the fixture
 * once per process into static fields, so all tests share its rows and every reading a test adds
 * stays for the tests after it. Reading() writes through its own session on the fixture's data
 * layer, so only the form's monitor can bring a reading to the tiles, and tests poll with
 * Shared.Until. Private handlers and the tile's window procedure are called by reflection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.XtraEditors;
using MSSQLDrvDotNet;
using PatientControl;
using PowerExt;
using Xunit;
using Action = PowerExt.Action;

namespace Tests
{
    /// <summary>
    /// 001 live monitoring (issue 12) on database t001_12t: a patient with thermometer Т-1 in use, Т-2 free (charging),
    /// Т-3 worn by a second patient (rules, tile menu). Readings are written by another session while the monitor of the shown MainForm runs.
    /// </summary>
    public class MonitoringTests
    {
        static PatientExt db;
        static customers patient;
        static adapters[] adapter = new adapters[3];
        /// <summary>
        /// Cursor for reading times: it starts 50 minutes back and each Reading without an explicit
        /// time moves it one minute on, so such readings get rising times, e.g. the first at 49
        /// minutes ago and the second at 48.
        /// </summary>
        static DateTime time = DateTime.Now.AddMinutes(-50);

        static MonitoringTests()
        {
            ProgramSettings.FileName = Path.Combine(Path.GetTempPath(), "t001_12_settings.json");
            MainForm.CurrentSettings.Def_Temp_Offset = 0;
            MainForm.MonitorPeriod = 50;
        }

        static PatientExt Db()
        {
            // db is assigned before the fixture is filled, so the Reading call at the end, which
            // calls Db() itself, gets this same session instead of building a second fixture.
            if (db != null)
                return db;
            db = Shared.PatientDb("t001_12t");
            var type = new Devices_Type(db) { TYPE_NAME = "Термометр", Type_Guid = "{0341FD43-5FB0-44AF-905A-BD736CF17F50}" };
            var real = new acc_RealDevice[3];
            for (int i = 0; i < 3; i++)
            {
                var dev = new devices(db) { DEVICE_ID = (ushort)(i + 1), DEVICE_NAME = $"Т-{i + 1}", DEVICE_DATA = "{\"properties\":{\"max_temp\":38.0,\"min_battery\":2.5}}" };
                adapter[i] = new adapters(db) { devices = dev, ADAPTER_NAME = dev.DEVICE_NAME };
                foreach (EParameter id in new[] { EParameter.Temperature, EParameter.Voltage, EParameter.Status })
                    new adapter_parameters(db) { ADAPTER = adapter[i], LOGICAL_ID = (short)id, PARAMETER_NAME = id.ToString() };
                real[i] = dev.CreateRealDevice(type);
            }
            patient = new customers(db) { IsPerson = true, Surname = "Петров", Name = "Пётр", Patronymic = "Петрович" };
            new acc_patient(db) { customer = patient, begin_date = time.AddDays(-1) };
            new acc_patient(db) { customer = patient, real_device = real[0], begin_date = time.AddDays(-1) };
            new acc_patient(db) { customer = new customers(db) { IsPerson = true, Surname = "Сидорова" }, real_device = real[2], begin_date = time.AddDays(-1) };
            // Committed before the first Reading, which looks the adapter and its parameters up by
            // key in another session and so needs them saved.
            db.CommitChanges();
            // Baseline reading ten hours back at 35.5; the chart tests expect it as the first
            // temperature point and expect the narrowed period to leave it out.
            Reading(0, 35.5, 1, 2.75, DateTime.Now.AddHours(-10));
            return db;
        }

        /// <summary>A record of thermometer i with its data rows, written by another session (as the server does).</summary>
        static void Reading(int i, double temp, int status, double voltage = 2.75, DateTime? at = null)
        {
            // A separate session, as another writer would use; objects of db's session are not put
            // into it but fetched again by key.
            var w = new PatientExt(Db().DataLayer);
            var rec = new records(w) { adapters = w.GetObjectByKey<adapters>(adapter[i].ID_ADAPTER), RECORD_TIME = at ?? (time = time.AddMinutes(1)), STATUS = 1 };
            foreach (var p in adapter[i].adapter_parameters)
            {
                // Picks the value by parameter: e.g. Reading(0, 36.9, 3) writes 36.9 for
                // temperature, the default 2.75 for voltage and 3 for status.
                double v = p.LOGICAL_ID == (int)EParameter.Temperature ? temp : p.LOGICAL_ID == (int)EParameter.Voltage ? voltage : status;
                new data(w) { KeyIDs = new data.DataKey { records = rec, adapter_parameters = w.GetObjectByKey<adapter_parameters>(p.ID_PARAMETER) }, PARAM_VALUE = v, MEASURE_VALUE = v };
            }
            w.CommitChanges();
        }

        static MainForm Started()
        {
            var f = new MainForm();
            f.Start(Db(), new DBInfo { lastLogin = "Administrator", lastPass = "" });
            f.Show();
            f.StartMonitor();
            return f;
        }

        /// <summary>
        /// Single throws unless exactly one tile matches: with other false the tile whose device
        /// row belongs to the test patient, with other true the second patient's. Cast throws if
        /// the panel holds a control that is not an ActionBatton.
        /// </summary>
        static ActionBatton Tile(MainForm f, bool other = false) => f.DevicesPanel.Controls.Cast<ActionBatton>().Single(t => (t.Patient.Device.customer == patient) != other);

        /// <summary>
        /// GetMethod gives null for an unknown name, so a renamed handler fails here with a
        /// NullReferenceException; the sender passed is null.
        /// </summary>
        static void Call(MainForm f, string handler, EventArgs e = null) =>
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, e ?? EventArgs.Empty });

        /// <summary>The context-menu message a right-click sends to the tile.</summary>
        static void RightClick(ActionBatton tile) =>
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { Message.Create(tile.Handle, 0x7B, tile.Handle, (IntPtr)(-1)) });

        static double[] Temps(MainForm f, string chart) => Shared.Field<Chart>(f, chart).Series["SeriesTemp"].Points.Select(p => p.YValues[0]).ToArray();

        [Fact]
        public void CallPress_TurnsTileToBlinkingAlarm_ReactionClearsIt()
        {
            var f = Started();
            var tile = Tile(f);
            // Status 3 with a temperature below the 38.0 limit, so only the status should turn the
            // tile to btn_alarm.
            Reading(0, 36.9, 3);
            Shared.Until(() => tile.Action == Action.btn_alarm);
            f.Refresh();    // the tiles are made anew
            tile = Tile(f);
            Assert.Contains(tile, MainForm.AlarmButtons);
            var color = tile.BackColor;
            // One tick of the blink timer must change the tile's colour.
            Call(f, "button_timer_Tick");
            Assert.NotEqual(color, tile.BackColor);
            tile.PerformClick();
            Assert.True(Shared.Field<Button>(f, "bReaction").Visible);
            Call(f, "bReaction_Click");
            Shared.Until(() => tile.Action == Action.btn_reaction);
            Assert.DoesNotContain(MainForm.AlarmButtons, b => b.Patient.Data == patient);
            f.Close();
        }

        [Fact]
        public void MaxTemperature_AlarmsUntilMuted_MenuActsOnItsTile()
        {
            var f = Started();
            var tile = Tile(f);
            // 38.6 is above max_temp 38.0 from the device data, so the tile should switch to
            // max_temp and show the value with one decimal in the current culture.
            Reading(0, 38.6, 1);
            Shared.Until(() => tile.Action == Action.max_temp);
            Assert.Contains($"{38.6:F1}°", tile.Text);
            Assert.Contains(tile, MainForm.MaxTermButtons);
            // Selecting the other patient's tile first makes the right-click below land on a tile
            // that is not selected, so the menu must act on the clicked tile.
            Tile(f, true).PerformClick();
            var menu = Shared.Field<ContextMenuStrip>(f, "contextMenuButton");
            var mute = Shared.Field<ToolStripMenuItem>(f, "mSilentTemp");
            RightClick(tile); // a tile that is not the selected one
            Assert.True(mute.Enabled);
            Call(f, "Btn_MouseLeave"); // the open menu takes the mouse off the tile
            var end = DateTime.Now.AddSeconds(1);
            Shared.Until(() => DateTime.Now > end);
            mute.PerformClick();
            menu.Close();
            Assert.False(Tile(f, true).Patient.Device.real_device.OriginalDev.isSilent(false));
            // Opened again on the same tile, the mute item has to be disabled, since that device
            // is now silent.
            RightClick(tile);
            Assert.False(mute.Enabled);
            menu.Close();
            Assert.Contains(tile, MainForm.MaxTermButtons);
            Assert.DoesNotContain(tile, MainForm.MaxTermButtons.Where(b => !b.Patient.Device.real_device.OriginalDev.isSilent(false)));
            tile.Patient.Device.real_device.OriginalDev.isSilent(true);
            f.Close();
        }

        [Fact]
        public void Charging_OpensWindowWithCharge_TimerStopsWhenChargingEnds()
        {
            var f = Started();
            // Т-2 is worn by no one; status 5 at 2.75 V should open FDeviceOnCharge showing 50 %
            // with its timer running.
            Reading(1, 25, 5, 2.75);
            Shared.Until(() => Application.OpenForms.OfType<FDeviceOnCharge>().Any());
            var w = Application.OpenForms.OfType<FDeviceOnCharge>().Single();
            Assert.Equal(50, w.progressCharge.Value);
            Assert.True(w.timer.Enabled);
            // A later reading at 3.0 V with status 1; calling the tick directly makes the window
            // read it at once, expecting 100 % and a stopped timer.
            Reading(1, 25, 1, 3.0);
            w.timer_Tick(null, EventArgs.Empty);
            Assert.Equal(100, w.progressCharge.Value);
            Assert.False(w.timer.Enabled);
            w.Close();
            f.Close();
        }

        [Fact]
        public void DoctorChart_ShowsReadingsAndMaximum()
        {
            // a spare thermometer worn for a minute, with no readings in that time
            new acc_patient(Db()) { customer = patient, real_device = Db().qit_acc_RealDevice.Single(r => r.OriginalDev == adapter[1].devices), begin_date = time.AddDays(-1).AddMinutes(1), end_date = time.AddDays(-1).AddMinutes(2) };
            Db().CommitChanges();
            var f = Started();
            Reading(0, 36.7, 1);
            f.splitContainer1.Panel1Collapsed = false;
            // Patient nodes are keyed by CustomerID times 10000, e.g. customer 5 gives 50000;
            // focusing the node fills chartPatient.
            f.treePatient.FocusedNode = f.treePatient.FindNodeByKeyID((uint)patient.CustomerID * 10000);
            Assert.Contains(36.7, Temps(f, "chartPatient"));
            var max = Shared.Field<Chart>(f, "chartPatient").Series["SeriesMax"];
            Assert.All(max.Points, p => Assert.Equal(38, p.YValues[0]));
            var tip = new ToolTipEventArgs(new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = Shared.Field<Chart>(f, "chartPatient").Series["SeriesTemp"], PointIndex = 0 });
            Call(f, "chartPatient_GetToolTipText", tip);
            // Commas become dots so the check holds in cultures with a decimal comma; a tab
            // separates label and value.
            Assert.Contains("температура:\t35.5", tip.Text.Replace(',', '.'));
            f.Close();
        }

        [Fact]
        public void DetailsChart_PeriodFromTrackBar()
        {
            var f = Started();
            Reading(0, 36.8, 1);
            Tile(f).PerformClick();
            Assert.Contains(35.5, Temps(f, "chartTemp"));
            Assert.Contains(36.8, Temps(f, "chartTemp"));
            // A track-bar range of (1, 1) must narrow the period so the ten-hour-old baseline
            // drops out while the fresh reading stays.
            Shared.Field<RangeTrackBarControl>(f, "rangeTrackBarControl1").Value = new TrackBarRange(1, 1);
            Assert.DoesNotContain(35.5, Temps(f, "chartTemp"));
            Assert.Contains(36.8, Temps(f, "chartTemp"));
            f.Close();
        }

        [Fact]
        public void Calibration_ChangesShownTemperature_OffsetRemovalRestoresIt()
        {
            var f = Started();
            var tile = Tile(f);
            Reading(0, 37.2, 1);
            Shared.Until(() => tile.Text.EndsWith($"{37.2:F1}°"));
            tile.PerformClick();
            // Entering 36.6 as the base while 37.2 is shown must make both the info label and the
            // tile show 36.6.
            Shared.Field<NumericUpDown>(f, "numTempBase").Value = 36.6m;
            Call(f, "bTempCorrection_Click");
            Assert.Contains($"Температура: {36.6:F1}", f.lInfo.Text);
            Assert.EndsWith($"{36.6:F1}°", tile.Text);
            Call(f, "mOffsetRemove_Click");
            f.panelData.Refresh();
            Assert.Contains($"Температура: {37.2:F1}", f.lInfo.Text);
            f.Close();
        }

        [Fact]
        public void StatusBits_GiveAction_CallHoldsUntilReaction()
        {
            var dev = Db().GetObjectByKey<devices>(3);
            Assert.Equal(Action.none, MainForm.ActionOf(dev, 36.6f, 1));
            Assert.Equal(Action.btn_reaction, MainForm.ActionOf(dev, null, null));
            var w = new PatientExt(Db().DataLayer);
            int last = w.qit_records.Max(r => r.ID_RECORD);
            Reading(2, 36.6, 3);
            Reading(2, 36.6, 1);
            var acts = MainForm.NewActions(w, ref last);
            // Both records, the status 3 one and the status 1 one after it, have to give
            // btn_alarm, since the call holds until a reaction, and both are tied to Т-3.
            Assert.Equal(new[] { Action.btn_alarm, Action.btn_alarm }, acts.Select(a => a.Action).ToArray());
            Assert.All(acts, a => Assert.Equal("Т-3", a.real_device.Name));
        }
    }
}
