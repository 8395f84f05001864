/*
 * Draws a patient's temperature history and handles the form's menu, chart and tile commands.
 * SetPatientChart and RefreshTempChart plot the same record data as temperature points plus call
 * and reaction markers, and the two tooltip handlers label points from either chart by series
 * name. The reaction button, temperature correction, silence and offset commands change a
 * thermometer's JSON settings or its records, then write them back through the device's session.
 * The button timer runs on every tick: it beeps for open calls or high temperatures and makes the
 * alarm tiles blink.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PowerExt;
using DevExpress;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using System.IO.Ports;
using System.IO;

namespace PatientControl
{
    public partial class MainForm : Form
    {
        void SetPatientChart(Patient patient)
        {
            // The chart is rebuilt only while its panel is shown, so a collapsed panel costs no
            // queries.
            if (splitContainer1.Panel1Collapsed)
                return;
                var end = DateTime.Now;
                var start = (DateTime)patient.Reception.begin_date;
                var data = patient.Data as customers;
                // The period runs from the reception's begin_date to now. A device assignment
                // counts if it overlaps that period: it is still open, or it ended at or after the
                // start, and it began before now.
                var pl = data.PatientsDevices(null).Where(p => (p.end_date >= start || p.end_date == null) && p.begin_date < end);

                var list = new List<records>();
                // ZoomReset(0) undoes every zoom level, so the new data is not shown through an
                // old zoom window.
                chartPatient.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                foreach (var serie in chartPatient.Series)
                {
                    serie.Points.Clear();
                }
                foreach (var pat in pl)
                {
                    var adap = pat.real_device.OriginalDev?.adapters.FirstOrDefault();
                    if (adap == null)
                        continue;
                        adap.devices.Reload();
                        var o = JObject.Parse(adap.devices.DEVICE_DATA);
                        // A max_temp in the device's JSON properties takes precedence over the
                        // program-wide setting.
                        float max_temp = o["properties"]?["max_temp"]?.Value<float>() ?? CurrentSettings.Max_Temperature;
                        int st = list.Count;
                        // A record is taken only if it falls inside both this assignment's dates
                        // and the chart period. st marks where this device's records begin in the
                        // shared list.
                        list.AddRange (_db.qit_records.Where(r =>r.adapters == adap && r.RECORD_TIME > pat.begin_date && (pat.end_date == null || r.RECORD_TIME < pat.end_date) && r.RECORD_TIME >= start && r.RECORD_TIME <= end));

                    int en = list.Count - 1;
                        // With no records for this device, no max_temp line is drawn for it.
                        if (en < st)
                            continue;
                        // The max_temp line is one horizontal segment, from this device's first
                        // added record to its last.
                        chartPatient.Series["SeriesMax"].Points.AddXY(list[st].RECORD_TIME.ToOADate(), max_temp);
                        chartPatient.Series["SeriesMax"].Points.AddXY(list[en].RECORD_TIME.ToOADate(), max_temp);

                }
                // Grouping by the record itself gives one group per record, and First() takes that
                // record's temperature and status. A missing temperature becomes -1, and a missing
                // status becomes -1, which reads as byte 255.
                var recs = list.GroupBy(r => r, r => r.GetData(EParameter.Temperature, EParameter.Status)).Select(d => new {adap=d.Key.adapters.devices, date=d.Key.RECORD_TIME, temp= d.First()[0]??-1, status= (short)(d.First()[1] ?? -1)}).ToList();
                foreach (var rec in recs)
                {
                    // Same decoding as ActionOf. 255 (a record with no data) is kept whole; any
                    // other status keeps only bits 1 and 2. For example, status 7 gives 6, and
                    // status 1 gives 0 (none).
                    Action act = (Action)((byte)rec.status == 255 ? 255 : (byte)rec.status & 6);
                    if (act == Action.none)
                    {
                        chartPatient.Series["SeriesTemp"].Points.AddXY(rec.date.ToOADate(), Math.Round(rec.temp, 1));
                    }
                    else if (act == Action.btn_reaction)
                        chartPatient.Series["SeriesReact"].Points.AddXY(rec.date.ToOADate(), (38));
                    else
                        chartPatient.Series["SeriesBtn"].Points.AddXY(rec.date.ToOADate(), (38));
                }
            }

        private void chartPatient_GetToolTipText(object sender, System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs e)
        {
            switch (e.HitTestResult.ChartElementType)
            {
                // Only data points get a tooltip; the text is chosen by series name.
                case System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint:
                    var dp = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex];
                    if (e.HitTestResult.Series.Name == "SeriesTemp")
                        e.Text = string.Format("время: {0}\nтемпература:\t{1}", DateTime.FromOADate(dp.XValue), dp.YValues[0]);
                    else if (e.HitTestResult.Series.Name == "SeriesBtn")
                        e.Text = string.Format("время: {0}\n Вызов от пациента", DateTime.FromOADate(dp.XValue), dp.YValues[0]);
                    else if (e.HitTestResult.Series.Name == "SeriesReact")
                        e.Text = string.Format("время: {0}\n Реагирование персонала", DateTime.FromOADate(dp.XValue), dp.YValues[0]);
                    break;
                case System.Windows.Forms.DataVisualization.Charting.ChartElementType.PlottingArea:
                    break;
            }
        }

        private void bReaction_Click(object sender, EventArgs e)
        {
            
            var patReact = panelData.Tag as Patient;
            if (patReact == null)
                return;
                var dev = patReact.Device?.real_device;
                if (dev == null)
                    return;
                // The button is hidden before the check, so it stays hidden even when nothing is
                // written.
                bReaction.Visible = false;
                if ((panelData.Action & Action.btn_alarm) > 0)
                {

                    // A status of 0 on the last record the query returns means there is nothing to
                    // answer.
                    byte status = (byte)(_db.qit_records.Where(r => r.adapters == dev.OriginalDev.adapters[0]).LastOrDefault()?.STATUS ?? 0);
                    if (status == 0)
                        return;
                    // The reply is a new record with STATUS 0 on the device's first adapter. It is
                    // saved and submitted at once.
                    records record = new records(_db) { adapters = dev.OriginalDev.adapters[0], RECORD_TIME = DateTime.Now, STATUS = 0 };
                    record.Save();
                    _db.SubmitChanges();
                }
        }

        private void chartPatient_AxisViewChanged(object sender, System.Windows.Forms.DataVisualization.Charting.ViewEventArgs e)
        {
           
        }

        void mLoadTerms_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = Application.StartupPath;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
                JToken termList;
                using (var reader = new JsonTextReader(File.OpenText(openFileDialog.FileName)))
                    termList = JToken.ReadFrom(reader);
                // The file must hold a JSON array at the top level. It is posted compact to api/rt
                // with the "load" command.
                if (termList.Type != JTokenType.Array)
                {
                    MessageBox.Show("Неподходящая структура данных");
                    return;
                }
                Cursor = Cursors.WaitCursor;
                string ret = APICalling.GetData("api/rt", "load", "POST", termList.ToString(Formatting.None));
                Cursor = Cursors.Default;
                // A null reply means the call failed, and APICalling.Error holds the reason. An
                // empty reply means success. Any other text is the server's error list; it is
                // shown and also written to a file in the current working directory.
                if (ret == null)
                {
                    MessageBox.Show(APICalling.Error);
                    return;
            }
            else if (string.IsNullOrEmpty(ret))
                    MessageBox.Show("Ok");
                else
                {
                    MessageBox.Show(ret);
                    File.WriteAllText("ошибки при заведении термометров.txt", ret);
                
            }
        }

        private void mAbout_Click(object sender, EventArgs e)
        {
            Form f = new AboutBox();
            f.ShowDialog();
        }

        void mUsersControl_Click(object sender, EventArgs e)
        {
            FPassword fp = new FPassword("Введите пароль администратора");
            if (fp.ShowDialog() == DialogResult.OK)
            {
                string pass = fp.Password;
                // Only a user whose password matches and whose USER_ROLE is 0 may open user
                // management.
                users admin = _db.qit_users.Where(u => u.USER_PASSWORD == pass && u.USER_ROLE == 0).FirstOrDefault();
                if (admin == null)
                {
                    MessageBox.Show("Неверный пароль");
                    return;
                }
                FUsers f = new FUsers();
                f.ShowDialog();
            }
        }

        private void rangeTrackBarControl1_EditValueChanging(object sender, ChangingEventArgs e)
        {

        }

        private void rangeTrackBarControl1_ValueChanged(object sender, EventArgs e)
        {
            // RefreshTempChart accepts null and just clears the chart when no patient is on the
            // panel.
            Patient pat = panelData.Tag as Patient;
            RefreshTempChart(pat);
        }

        private void chartTemp_GetToolTipText(object sender, System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs e)
        {
            switch (e.HitTestResult.ChartElementType)
            {
                case System.Windows.Forms.DataVisualization.Charting.ChartElementType.DataPoint:
                    var dp = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex];
                    if (e.HitTestResult.Series.Name == "SeriesTemp")
                        e.Text = string.Format("время: {0}\nтемпература:\t{1}", DateTime.FromOADate(dp.XValue), dp.YValues[0]);
                    else if (e.HitTestResult.Series.Name == "SeriesBtn")
                        e.Text = string.Format("время: {0}\n Вызов от пациента", DateTime.FromOADate(dp.XValue), dp.YValues[0]);
                    else if (e.HitTestResult.Series.Name == "SeriesReact")
                        e.Text = string.Format("время: {0}\n Реагирование персонала", DateTime.FromOADate(dp.XValue), dp.YValues[0]);
                    break;
                case System.Windows.Forms.DataVisualization.Charting.ChartElementType.PlottingArea:
                    break;
            }
        }

        void mSettings_Click(object sender, EventArgs e)
        {
            FSettings f = new FSettings();
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Settings are written only when the dialog is confirmed.
                SaveSettings();
            }
        }
        void button_timer_Tick(object sender, EventArgs e)
        {
            // An open call beeps at 800 Hz on every tick. High temperatures beep only when no call
            // is open, and then only for devices that are not silenced.
            if (AlarmButtons.Any())
            {
                Console.Beep(800, 400);
            }
            else if (MaxTermButtons.Where(b => !b.Patient.Device.real_device.OriginalDev.isSilent(false)).Any())
            {
                byte prev = max_temp_pause;
                max_temp_pause--;
                // max_temp_pause counts down from 30, and only values above 28 beep. Starting at
                // 30, ticks 30 and 29 beep, the next 28 ticks are quiet, and at 0 the counter is
                // reset to 30.
                if (prev > 28)
                    Console.Beep(1800, 400);
            }
            if (max_temp_pause == 0)
                max_temp_pause = 30;

            // Alarm tiles alternate between the alarm colour and orange on each tick.
            lock (AlarmButtons)
            {
                foreach (ActionBatton b in AlarmButtons)
                {
                    if (b.BackColor == CurrentSettings.ActionColor[Action.btn_alarm])
                        b.BackColor = Color.Orange;
                    else
                        b.BackColor = CurrentSettings.ActionColor[Action.btn_alarm];
                }
            }
        }

        void mParamDeviceSet_Click(object sender, EventArgs e)
        {
            Patient p = null;
            // Works only in the doctor view with a focused tree node; address nodes are skipped.
            if (treePatient.FocusedNode != null && mDoctorView.Checked)
            {
                p = (Patient)treePatient.GetDataRecordByNode(treePatient.FocusedNode);
                if (!p.isPatient)
                    return;
                FSetParamDevice f = new FSetParamDevice(_db, p);
                f.ShowDialog();
            }
        }

        void bSearch_Click(object sender, EventArgs e)
        {
        }

        void chartTemp_AxisViewChanging(object sender, System.Windows.Forms.DataVisualization.Charting.ViewEventArgs e)
        {
        }

        private void chartTemp_AxisViewChanged(object sender, System.Windows.Forms.DataVisualization.Charting.ViewEventArgs e)
        {
        }

        private void bTempCorrection_Click(object sender, EventArgs e)
        {
            Patient pat = panelData.Tag as Patient;
            devices dev = pat.Device.real_device.OriginalDev;
            JObject o = JObject.Parse(dev.DEVICE_DATA);

            float offset = dev.OffsetTemp();
            // Subtracting the stored offset gives the reading without correction. The new offset
            // makes that reading equal numTempBase. For example, a reading of 36.2 with offset 0.5
            // gives 35.7; a base of 36.6 then gives an offset of 0.9.
            double cur_temp = pat.Device.real_device.LastPatientParams()[EParameter.Temperature] - offset; //текущая
            offset = (float)((double)numTempBase.Value - cur_temp);


            if ((o["def_max_temp_offset"]) != null)
            {
                o["def_max_temp_offset"].Replace(new JValue(offset));
            }
            else
            {
                o.Add(new JProperty("def_max_temp_offset", offset));
            }

            dev.DEVICE_DATA = o.ToString(Formatting.None);
            // The newest record by RECORD_TIME has its Call bit cleared in both PARAM_VALUE and
            // MEASURE_VALUE. The remaining bits become the panel's action.
            records res = _db.qit_records.Where(r => r.adapters == dev.adapters[0]).OrderByDescending(r => r.RECORD_TIME).Take(1).FirstOrDefault();
            var data = res.data.FirstOrDefault(r => r.KeyIDs.adapter_parameters.LOGICAL_ID == (int)EParameter.Status);
            if (data != null)
            {
                byte b = (byte)(short)data.PARAM_VALUE;
                b = (byte)(b & ~(byte)eParamStatus.Call);
                data.PARAM_VALUE = data.MEASURE_VALUE = b;
                panelData.Action = (Action)b;
            }
            dev.Session.FlushChanges();
            // The tile takes the panel's new action and leaves the blinking alarm list.
            var but = ActionElement[pat.Device.real_device];
            but.Action = panelData.Action;
            AlarmButtons.Remove(but);
            panelData.Refresh();
        }

        void mSilentTemp_Click(object sender, EventArgs e)
        {
            Patient pat = panelData.Tag as Patient;
            var dev = pat.Device.real_device.OriginalDev;
            JObject o = JObject.Parse(dev.DEVICE_DATA);
            // The current time is stored under "silent". The button timer and
            // contextMenuButton_Opening read it through isSilent.
            o["silent"] = DateTime.Now;
            dev.DEVICE_DATA = o.ToString(Formatting.None);
            dev.Session.FlushChanges();
            
        }
        void mOffsetRemove_Click(object sender, EventArgs e)
        {
            Patient pat = panelData.Tag as Patient;
            var dev = pat.Device.real_device.OriginalDev;
            JObject o = JObject.Parse(dev.DEVICE_DATA);
            if ((o["def_max_temp_offset"]) != null)
            {
                o.Remove("def_max_temp_offset");
            }
            // DEVICE_DATA is written back compact even when no offset was present.
            dev.DEVICE_DATA = o.ToString(Formatting.None);
            dev.Session.FlushChanges();
        }

        private void contextMenuButton_Opening(object sender, CancelEventArgs e)
        {
            Patient pat = panelData.Tag as Patient;
            mSilentTemp.Enabled = !pat.Device.real_device.OriginalDev.isSilent(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
