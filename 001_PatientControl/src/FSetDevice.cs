/*
 * Runs a dialog that gives a patient a free thermometer, replacing or releasing the patient's
 * current one. Picking a patient shows the current device and starts a one-second poll over
 * records from free thermometers. A record with the Call status bit puts that device forward as
 * the candidate. Save sends the chosen period and alarm temperature to the candidate and keeps it
 * in set_device. The next Call from that same device runs the parameterless bSave_Click, which
 * ends the old assignment, resets the old device and creates the new acc_patient. Closing with any
 * result other than OK drops pending session changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Newtonsoft.Json.Linq;
using PowerExt;

namespace PatientControl
{
    internal class FSetDevice : Form
    {
        private PatientExt _db;
        private customers _customer;
        /// <summary>
        /// Wrapper built from the selected customer; its Device is the patient's active assignment,
        /// or null when there is none.
        /// </summary>
        private Patient _current;
        /// <summary>
        /// Polling cutoff: only records later than this are read, and it advances to each processed
        /// record's time, so no record is handled twice.
        /// </summary>
        private DateTime now;
        /// <summary>
        /// Device that has been sent parameters and is waiting for its confirming Call; null at
        /// that point means release without replacement.
        /// </summary>
        private devices set_device;

        private DevExpress.XtraEditors.LookUpEdit lookCustomers;
        private Button bCancel;
        private Label label2;
        private Label label1;
        private DataGroupPanel groupDevice;
        private Label label11;
        private Label label10;
        private Label label8;
        private TextBox tbmax_temp;
        private Label label3;
        private TextBox tbPeriod;
        private Label label5;
        private TextBox tbCharge;
        private Label label7;
        private DataGroupPanel groupNewDevice;
        private Label label4;
        private Label label12;
        private Label label14;
        private TextBox tbnew_max_temp;
        private Label label15;
        private TextBox tbNewPeriod;
        private Label label16;
        private TextBox tbNewCharge;
        private Label label17;
        private Label lInfo;
        private Panel panelDeviceProp;
        private Label label20;
        private NumericUpDown numPeriod;
        private NumericUpDown numTemp;
        private Label label21;
        private Label label22;
        private Timer timer;
        private DevExpress.XtraEditors.DateEdit DeviceDate;
        private Button bSave;
        private IContainer components = null;

        /// <summary>
        /// The lookup lists the customer of each patient in reception; a customer passed in here is
        /// locked in the lookup during Load.
        /// </summary>
        public FSetDevice(PatientExt db, customers customer = null)
        {
            InitializeComponent();
            _db = db;
            _customer = customer;
            lookCustomers.Properties.DataSource = _db.customers.PatientsReception().Select(p => p.customer).ToList();
        }

        private void FSetDevice_Load(object sender, EventArgs e)
        {
            if (_customer != null)
            {
                // Setting EditValue raises EditValueChanged, so the device display and polling
                // also start from this path.
                lookCustomers.EditValue = _customer;
                lookCustomers.ReadOnly = true;
                _current = new Patient(_customer);
            }
            else
                lookCustomers.ReadOnly = false;
        }

        private void FSetDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK is set only after SubmitChanges, so any other close, including Cancel, discards
            // uncommitted changes.
            if (DialogResult == DialogResult.OK)
                return;
            _db.DropChanges();
        }

        private void lookCustomers_EditValueChanged(object sender, EventArgs e)
        {
            if (lookCustomers.EditValue == null)
                return;
            _customer = (customers)lookCustomers.EditValue;
            _current = new Patient(_customer);
            if (_current.Device != null)
            {
                groupDevice.Visible = true;
                groupDevice.Tag = _current.Device;
            }
            else
                groupDevice.Visible = false;
            now = DateTime.Now;
            // The editor shows the time cut to whole minutes, for example 10:15:42.123 becomes
            // 10:15:00.000, while now keeps the full time as the polling cutoff.
            DeviceDate.DateTime = now.AddSeconds(-now.Second).AddMilliseconds(-now.Millisecond);
            timer.Start();
        }

        /// <summary>
        /// Fills the current-device group from the properties object in DEVICE_DATA; without that
        /// object the fields stay unchanged.
        /// </summary>
        private void groupDevice_TagChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.NewValue == null)
                return;
            var param = ((acc_patient)e.NewValue).real_device.LastPatientParams();
            var dev = ((acc_patient)e.NewValue).real_device.OriginalDev;
            var prop = JObject.Parse(dev.DEVICE_DATA);
            if (prop["properties"] == null)
                return;
            var min_v = (float)prop["properties"]["min_battery"];
            var max_v = MainForm.CurrentSettings.max_battery;
            // Kept on the group because the release path sends Max_Temperature back to the old
            // device.
            groupDevice.Max_Temperature = (float)prop["properties"]["max_temp"];
            groupDevice.Timer_Period = (int)prop["properties"]["period_def"];

            tbmax_temp.Text = ((float)prop["properties"]["max_temp"]).ToString("F1");
            // period_def is stored in seconds and shown in whole minutes by integer division, for
            // example 3600 becomes 60.
            tbPeriod.Text = ((int)prop["properties"]["period_def"] / 60).ToString("F0");
            if (param[EParameter.Voltage] > 0)
            {
                // Battery percent is linear between the device's min_battery and the settings'
                // max_battery, then clamped to 0..100; for example min 2.7, max 3.0 and voltage
                // 2.9 give 66.67, which rounds to 67.
                var vol = Math.Round((((float)param[EParameter.Voltage] - min_v) / (max_v - min_v)) * 100, 0);
                if (vol < 0) vol = 0;
                if (vol > 100) vol = 100;
                tbCharge.Text = vol.ToString("F0");
            }
            else
                tbCharge.Text = "Не определено";
        }

        /// <summary>
        /// Runs whenever a new candidate is set; it also resets the editors to 60 minutes and 38.5
        /// degrees, so any earlier user edits are lost.
        /// </summary>
        private void groupNewDevice_TagChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.NewValue == null)
                return;
            var value = e.NewValue as devices;
            if (value == null)
                return;
            var param = value.LastPatientParams();
            var prop = JObject.Parse(value.DEVICE_DATA);
            if (prop["properties"] == null)
                return;
            var min_v = (float)prop["properties"]["min_battery"];
            var max_v = MainForm.CurrentSettings.max_battery;
            tbnew_max_temp.Text = ((float)prop["properties"]["max_temp"]).ToString("F1");
            tbNewPeriod.Text = ((int)prop["properties"]["period_def"] / 60).ToString("F0");
            numPeriod.Value = 60;
            numTemp.Value = (decimal)38.5;
            panelDeviceProp.Visible = true;
            groupNewDevice.Visible = true;
            bSave.Enabled = true;
            if (param[EParameter.Voltage] > 0)
            {
                var vol = Math.Round((((float)param[EParameter.Voltage] - min_v) / (max_v - min_v)) * 100, 0);
                if (vol < 0) vol = 0;
                if (vol > 100) vol = 100;
                tbNewCharge.Text = vol.ToString("F0");
            }
            else
                tbNewCharge.Text = "Не определено";
        }

        /// <summary>
        /// Each tick re-reads the free thermometers and walks their records after now in time
        /// order.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            var term_list = _db.QueryInTransaction<acc_RealDevice>().FreeTermometers().ToList();
            var list_dev = term_list.Select(r => r.OriginalDev).ToList();

            var recs = _db.QueryInTransaction<records>().Where(r => r.RECORD_TIME > now && list_dev.Contains(r.adapters.devices)).OrderBy(r => r.RECORD_TIME);
            foreach (var rec in recs)
            {
                var d = rec.GetData(EParameter.Status, EParameter.Voltage);
                now = rec.RECORD_TIME;
                // Only the low byte of the status value is tested for the Call flag.
                if (((byte)d[0].GetValueOrDefault() & (byte)eParamStatus.Call) == (byte)eParamStatus.Call)
                {
                    var dev = rec.adapters.devices;
                    // Reloads the device before it is shown or compared, so the displayed
                    // properties match what is stored.
                    dev.Reload();
                    // A Call from the device that already received parameters confirms the
                    // assignment; return stops processing the rest of this batch.
                    if (set_device == dev)
                    {
                        bSave_Click();
                        return;
                    }
                    else
                        groupNewDevice.Tag = dev;
                }
            }
        }

        /// <summary>
        /// With no candidate, Save releases the current thermometer at once through the finishing
        /// step.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            if (groupNewDevice.Tag == null)
            {
                set_device = null;
                bSave_Click();
                return;
            }
            var newdev = groupNewDevice.Tag as devices;
            // Returns silently when the device has no real-device record.
            var real = _db.qit_acc_RealDevice.Where(r => r.OriginalDev == newdev).Take(1).FirstOrDefault();
            if (real == null)
                return;
            // Only Calls made after this moment count as confirmation.
            now = DateTime.Now;
            // Disabled to block repeat sends; it is re-enabled only when sending fails.
            bSave.Enabled = false;
            var prop = JObject.Parse(newdev.DEVICE_DATA);
            if (prop["waiting"] == null)
            {
                // Adds a false waiting flag when the key is absent and commits it in a transaction
                // of its own.
                prop.Add("waiting", false);
                _db.BeginTransaction();
                newdev.DEVICE_DATA = prop.ToString(Newtonsoft.Json.Formatting.None);
                _db.CommitChanges();
            }

            // The editor value is in minutes and the device expects seconds, so 60 becomes 3600.
            if (SendParams(real, (int)numPeriod.Value * 60, (float)numTemp.Value))
            {
                lInfo.Text = "Выбран новый термометр, для закрепления его и отвязки старого, нажмите \"Вызов\"";
                lInfo.ForeColor = Color.Black;
                lInfo.BackColor = Color.Red;
                lInfo.Font = new Font(lInfo.Font, FontStyle.Bold);
                // Stored only after a successful send, so the next Call from this device completes
                // the assignment.
                set_device = newdev;
            }
            else
            {
                MessageBox.Show(APICalling.Error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bSave.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing unless a customer, a lookup value and a date are all present.
        /// </summary>
        private void bSave_Click()
        {
            if (_customer != null && lookCustomers.EditValue != null && DeviceDate.EditValue != null)
            {
                acc_RealDevice old_dev = null;
                if (_current.Device?.real_device != null)
                {
                    old_dev = _current.Device.real_device;
                    // The old assignment ends at the same date the new one begins.
                    _current.Device.end_date = DeviceDate.DateTime;
                    _current.Device.Save();
                    var olddev = old_dev.OriginalDev;
                    var prop = JObject.Parse(olddev.DEVICE_DATA);
                    if (prop["def_max_temp_offset"] != null)
                    {
                        // Drops def_max_temp_offset from the old device's JSON when the key is
                        // present.
                        prop["def_max_temp_offset"].Remove();
                        olddev.DEVICE_DATA = prop.ToString(Newtonsoft.Json.Formatting.None);
                        olddev.Save();
                    }

                    // Sends timer 0 to the old device with its shown alarm temperature, or the
                    // settings default; if sending fails, the method returns without submitting or
                    // closing.
                    if (!SendParams(_current.Device.real_device, 0, groupDevice.Max_Temperature ?? MainForm.CurrentSettings.Max_Temperature))
                    {
                        return;
                    }
                }

                if (set_device == null)
                {
                    _db.SubmitChanges();
                    MainForm.AddLog($"Отвязка термометра \"{old_dev?.code ?? "нет"}\"");
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                var real = _db.qit_acc_RealDevice.Where(r => r.OriginalDev == set_device).Take(1).FirstOrDefault();
                if (real == null)
                    return;
                // Stopped before the new record is created so that no further tick can run this
                // step again.
                timer.Stop();
                var post = new acc_patient(_db)
                {
                    customer = _customer,
                    real_device = real,
                    begin_date = DeviceDate.DateTime,
                };
                post.Save();
                _db.SubmitChanges();
                MainForm.AddLog($"Назначение нового термометра \"{real.code}\" пациенту:{_current.DataString}, старый \"{old_dev?.code ?? "нет"}\"");
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Posts the JSON object holding timer and max_temp to api/rt for the device code; any
        /// non-null response counts as success, and callers read APICalling.Error on failure.
        /// </summary>
        private bool SendParams(acc_RealDevice real, int timer, float temp)
        {
            var jdata = new JObject
            {
                {"timer", timer},
                {"max_temp", temp}
            };
            var term = real.code;
            var data = APICalling.GetData("api/rt", term, "POST", jdata.ToString(Newtonsoft.Json.Formatting.None));
            if (data == null)
                return false;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The period editor runs from 0 to 360 minutes in steps of 30, the alarm editor from 38 to
        /// 40 degrees in steps of 0.1, and the poll timer ticks every 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lookCustomers = new DevExpress.XtraEditors.LookUpEdit();
            bCancel = new Button();
            label2 = new Label();
            label1 = new Label();
            lInfo = new Label();
            panelDeviceProp = new Panel();
            label20 = new Label();
            numPeriod = new NumericUpDown();
            numTemp = new NumericUpDown();
            label21 = new Label();
            label22 = new Label();
            timer = new Timer(components);
            DeviceDate = new DevExpress.XtraEditors.DateEdit();
            bSave = new Button();
            groupNewDevice = new DataGroupPanel();
            label4 = new Label();
            label12 = new Label();
            label14 = new Label();
            tbnew_max_temp = new TextBox();
            label15 = new Label();
            tbNewPeriod = new TextBox();
            label16 = new Label();
            tbNewCharge = new TextBox();
            label17 = new Label();
            groupDevice = new DataGroupPanel();
            label11 = new Label();
            label10 = new Label();
            label8 = new Label();
            tbmax_temp = new TextBox();
            label3 = new Label();
            tbPeriod = new TextBox();
            label5 = new Label();
            tbCharge = new TextBox();
            label7 = new Label();
            ((ISupportInitialize)lookCustomers.Properties).BeginInit();
            panelDeviceProp.SuspendLayout();
            ((ISupportInitialize)numPeriod).BeginInit();
            ((ISupportInitialize)numTemp).BeginInit();
            ((ISupportInitialize)DeviceDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)DeviceDate.Properties).BeginInit();
            groupNewDevice.SuspendLayout();
            groupDevice.SuspendLayout();
            SuspendLayout();
            // 
            // lookCustomers
            // 
            lookCustomers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lookCustomers.Location = new Point(142, 9);
            lookCustomers.Name = "lookCustomers";
            lookCustomers.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            lookCustomers.Properties.Appearance.Font = new Font("Calibri", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            lookCustomers.Properties.Appearance.Options.UseFont = true;
            lookCustomers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            lookCustomers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
            {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FullName", "ФИО", 200, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.True)
            });
            lookCustomers.Properties.DisplayMember = "FullName";
            lookCustomers.Size = new Size(403, 30);
            lookCustomers.TabIndex = 19;
            lookCustomers.EditValueChanged += new EventHandler(lookCustomers_EditValueChanged);
            // 
            // bCancel
            // 
            bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(449, 302);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(98, 31);
            bCancel.TabIndex = 23;
            bCancel.Text = "Отменить";
            bCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(8, 48);
            label2.Name = "label2";
            label2.Size = new Size(162, 19);
            label2.TabIndex = 25;
            label2.Text = "Дата передачи нового";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Calibri", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            label1.Location = new Point(8, 15);
            label1.Margin = new Padding(5, 0, 5, 0);
            label1.Name = "label1";
            label1.Size = new Size(110, 19);
            label1.TabIndex = 24;
            label1.Text = "ФИО пациента";
            // 
            // lInfo
            // 
            lInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lInfo.AutoEllipsis = true;
            lInfo.ForeColor = Color.FromArgb(255, 128, 128);
            lInfo.Location = new Point(8, 75);
            lInfo.MinimumSize = new Size(535, 40);
            lInfo.Name = "lInfo";
            lInfo.Size = new Size(535, 40);
            lInfo.TabIndex = 28;
            lInfo.Text = "Выберите свободный термометр и нажмите на нем кнопку \"Вызов\".";
            // 
            // panelDeviceProp
            // 
            panelDeviceProp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panelDeviceProp.Controls.Add(label20);
            panelDeviceProp.Controls.Add(numPeriod);
            panelDeviceProp.Controls.Add(numTemp);
            panelDeviceProp.Controls.Add(label21);
            panelDeviceProp.Controls.Add(label22);
            panelDeviceProp.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            panelDeviceProp.Location = new Point(273, 234);
            panelDeviceProp.Name = "panelDeviceProp";
            panelDeviceProp.Size = new Size(274, 56);
            panelDeviceProp.TabIndex = 29;
            panelDeviceProp.Visible = false;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.ForeColor = Color.FromArgb(255, 128, 128);
            label20.Location = new Point(238, 32);
            label20.Name = "label20";
            label20.Size = new Size(33, 15);
            label20.TabIndex = 4;
            label20.Text = "мин.";
            // 
            // numPeriod
            // 
            numPeriod.Increment = new decimal(new int[] { 30, 0, 0, 0 });
            numPeriod.Location = new Point(166, 30);
            numPeriod.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            numPeriod.Name = "numPeriod";
            numPeriod.Size = new Size(69, 23);
            numPeriod.TabIndex = 3;
            numPeriod.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // numTemp
            // 
            numTemp.DecimalPlaces = 1;
            numTemp.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            numTemp.Location = new Point(166, 7);
            numTemp.Maximum = new decimal(new int[] { 40, 0, 0, 0 });
            numTemp.Minimum = new decimal(new int[] { 38, 0, 0, 0 });
            numTemp.Name = "numTemp";
            numTemp.Size = new Size(69, 23);
            numTemp.TabIndex = 2;
            numTemp.Value = new decimal(new int[] { 38, 0, 0, 0 });
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.ForeColor = Color.FromArgb(255, 128, 128);
            label21.Location = new Point(3, 32);
            label21.Name = "label21";
            label21.Size = new Size(151, 15);
            label21.TabIndex = 1;
            label21.Text = "Период передачи данных";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.ForeColor = Color.FromArgb(255, 128, 128);
            label22.Location = new Point(3, 9);
            label22.Name = "label22";
            label22.Size = new Size(142, 15);
            label22.TabIndex = 0;
            label22.Text = "Тревожная температура";
            // 
            // timer
            // 
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            // 
            // DeviceDate
            // 
            DeviceDate.EditValue = null;
            DeviceDate.Location = new Point(321, 42);
            DeviceDate.Name = "DeviceDate";
            DeviceDate.Properties.Appearance.Font = new Font("Calibri", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            DeviceDate.Properties.Appearance.Options.UseFont = true;
            DeviceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            DeviceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            DeviceDate.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            DeviceDate.Properties.DisplayFormat.FormatString = "g";
            DeviceDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            DeviceDate.Properties.EditFormat.FormatString = "g";
            DeviceDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            DeviceDate.Properties.Mask.EditMask = "g";
            DeviceDate.Properties.NullText = "Не выбрана";
            DeviceDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            DeviceDate.Size = new Size(224, 30);
            DeviceDate.TabIndex = 21;
            // 
            // bSave
            // 
            bSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bSave.Location = new Point(329, 302);
            bSave.Name = "bSave";
            bSave.Size = new Size(98, 31);
            bSave.TabIndex = 30;
            bSave.Text = "Сохранить";
            bSave.UseVisualStyleBackColor = true;
            bSave.Click += new EventHandler(bSave_Click);
            // 
            // groupNewDevice
            // 
            groupNewDevice.Action = Action.none;
            groupNewDevice.ActionTime = new DateTime(0L);
            groupNewDevice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupNewDevice.Controls.Add(label4);
            groupNewDevice.Controls.Add(label12);
            groupNewDevice.Controls.Add(label14);
            groupNewDevice.Controls.Add(tbnew_max_temp);
            groupNewDevice.Controls.Add(label15);
            groupNewDevice.Controls.Add(tbNewPeriod);
            groupNewDevice.Controls.Add(label16);
            groupNewDevice.Controls.Add(tbNewCharge);
            groupNewDevice.Controls.Add(label17);
            groupNewDevice.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            groupNewDevice.Location = new Point(288, 114);
            groupNewDevice.Max_Temperature = null;
            groupNewDevice.Name = "groupNewDevice";
            groupNewDevice.Size = new Size(257, 112);
            groupNewDevice.TabIndex = 27;
            groupNewDevice.TabStop = false;
            groupNewDevice.Text = "Новый термометр ";
            groupNewDevice.Timer_Period = null;
            groupNewDevice.Visible = false;
            groupNewDevice.TagChanged += new EventHandler<ValueChangedEventArgs>(groupNewDevice_TagChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(231, 83);
            label4.Name = "label4";
            label4.Size = new Size(21, 16);
            label4.TabIndex = 15;
            label4.Text = "°C";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(230, 55);
            label12.Name = "label12";
            label12.Size = new Size(29, 16);
            label12.TabIndex = 14;
            label12.Text = "мин";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(230, 24);
            label14.Name = "label14";
            label14.Size = new Size(19, 16);
            label14.TabIndex = 12;
            label14.Text = "%";
            // 
            // tbnew_max_temp
            // 
            tbnew_max_temp.CharacterCasing = CharacterCasing.Upper;
            tbnew_max_temp.Location = new Point(147, 80);
            tbnew_max_temp.Name = "tbnew_max_temp";
            tbnew_max_temp.ReadOnly = true;
            tbnew_max_temp.Size = new Size(78, 23);
            tbnew_max_temp.TabIndex = 11;
            tbnew_max_temp.WordWrap = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(6, 83);
            label15.Name = "label15";
            label15.Size = new Size(133, 16);
            label15.TabIndex = 10;
            label15.Text = "Темпуратура тревоги";
            // 
            // tbNewPeriod
            // 
            tbNewPeriod.CharacterCasing = CharacterCasing.Upper;
            tbNewPeriod.Location = new Point(147, 50);
            tbNewPeriod.Name = "tbNewPeriod";
            tbNewPeriod.ReadOnly = true;
            tbNewPeriod.Size = new Size(78, 23);
            tbNewPeriod.TabIndex = 9;
            tbNewPeriod.WordWrap = false;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(6, 45);
            label16.Name = "label16";
            label16.Size = new Size(110, 32);
            label16.TabIndex = 8;
            label16.Text = "Период передачи\r\nданных";
            // 
            // tbNewCharge
            // 
            tbNewCharge.CharacterCasing = CharacterCasing.Upper;
            tbNewCharge.Location = new Point(147, 21);
            tbNewCharge.Name = "tbNewCharge";
            tbNewCharge.ReadOnly = true;
            tbNewCharge.Size = new Size(78, 23);
            tbNewCharge.TabIndex = 7;
            tbNewCharge.TextAlign = HorizontalAlignment.Right;
            tbNewCharge.WordWrap = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(6, 24);
            label17.Name = "label17";
            label17.Size = new Size(94, 16);
            label17.TabIndex = 6;
            label17.Text = "Заряд батареи";
            // 
            // groupDevice
            // 
            groupDevice.Action = Action.none;
            groupDevice.ActionTime = new DateTime(0L);
            groupDevice.Controls.Add(label11);
            groupDevice.Controls.Add(label10);
            groupDevice.Controls.Add(label8);
            groupDevice.Controls.Add(tbmax_temp);
            groupDevice.Controls.Add(label3);
            groupDevice.Controls.Add(tbPeriod);
            groupDevice.Controls.Add(label5);
            groupDevice.Controls.Add(tbCharge);
            groupDevice.Controls.Add(label7);
            groupDevice.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            groupDevice.Location = new Point(12, 114);
            groupDevice.Max_Temperature = null;
            groupDevice.Name = "groupDevice";
            groupDevice.Size = new Size(257, 112);
            groupDevice.TabIndex = 26;
            groupDevice.TabStop = false;
            groupDevice.Text = "Текущий термометр";
            groupDevice.Timer_Period = null;
            groupDevice.Visible = false;
            groupDevice.TagChanged += new EventHandler<ValueChangedEventArgs>(groupDevice_TagChanged);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(230, 83);
            label11.Name = "label11";
            label11.Size = new Size(21, 16);
            label11.TabIndex = 15;
            label11.Text = "°C";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(229, 55);
            label10.Name = "label10";
            label10.Size = new Size(29, 16);
            label10.TabIndex = 14;
            label10.Text = "мин";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(229, 24);
            label8.Name = "label8";
            label8.Size = new Size(19, 16);
            label8.TabIndex = 12;
            label8.Text = "%";
            // 
            // tbmax_temp
            // 
            tbmax_temp.CharacterCasing = CharacterCasing.Upper;
            tbmax_temp.Location = new Point(146, 80);
            tbmax_temp.Name = "tbmax_temp";
            tbmax_temp.ReadOnly = true;
            tbmax_temp.Size = new Size(78, 23);
            tbmax_temp.TabIndex = 11;
            tbmax_temp.WordWrap = false;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(5, 83);
            label3.Name = "label3";
            label3.Size = new Size(133, 16);
            label3.TabIndex = 10;
            label3.Text = "Темпуратура тревоги";
            // 
            // tbPeriod
            // 
            tbPeriod.CharacterCasing = CharacterCasing.Upper;
            tbPeriod.Location = new Point(146, 50);
            tbPeriod.Name = "tbPeriod";
            tbPeriod.ReadOnly = true;
            tbPeriod.Size = new Size(78, 23);
            tbPeriod.TabIndex = 9;
            tbPeriod.WordWrap = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(5, 45);
            label5.Name = "label5";
            label5.Size = new Size(110, 32);
            label5.TabIndex = 8;
            label5.Text = "Период передачи\r\nданных";
            // 
            // tbCharge
            // 
            tbCharge.CharacterCasing = CharacterCasing.Upper;
            tbCharge.Location = new Point(146, 21);
            tbCharge.Name = "tbCharge";
            tbCharge.ReadOnly = true;
            tbCharge.Size = new Size(78, 23);
            tbCharge.TabIndex = 7;
            tbCharge.TextAlign = HorizontalAlignment.Right;
            tbCharge.WordWrap = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(5, 24);
            label7.Name = "label7";
            label7.Size = new Size(94, 16);
            label7.TabIndex = 6;
            label7.Text = "Заряд батареи";
            // 
            // FSetDevice
            // 
            AutoScaleDimensions = new SizeF(8f, 19f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bCancel;
            ClientSize = new Size(557, 345);
            Controls.Add(bSave);
            Controls.Add(panelDeviceProp);
            Controls.Add(lInfo);
            Controls.Add(groupNewDevice);
            Controls.Add(groupDevice);
            Controls.Add(lookCustomers);
            Controls.Add(bCancel);
            Controls.Add(DeviceDate);
            Controls.Add(label2);
            Controls.Add(label1);
            Font = new Font("Calibri", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            Margin = new Padding(4);
            MinimumSize = new Size(570, 205);
            Name = "FSetDevice";
            Text = "Выдача термометра";
            FormClosing += new FormClosingEventHandler(FSetDevice_FormClosing);
            Load += new EventHandler(FSetDevice_Load);
            ((ISupportInitialize)lookCustomers.Properties).EndInit();
            panelDeviceProp.ResumeLayout(false);
            panelDeviceProp.PerformLayout();
            ((ISupportInitialize)numPeriod).EndInit();
            ((ISupportInitialize)numTemp).EndInit();
            ((ISupportInitialize)DeviceDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)DeviceDate.Properties).EndInit();
            groupNewDevice.ResumeLayout(false);
            groupNewDevice.PerformLayout();
            groupDevice.ResumeLayout(false);
            groupDevice.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
