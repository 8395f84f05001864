using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using MSSQLDrvDotNet;
using PowerExt;

namespace PatientControl
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Настройки программы: читаются при запуске, записываются SaveSettings.
        /// </summary>
        internal static ProgramSettings CurrentSettings = ProgramSettings.Load();

        /// <summary>
        /// Пользователь, под которым работает текущий режим (пост медсестры / специалист).
        /// </summary>
        internal static users CurrentDBUser
        {
            get { return currentDBUser; }
            set { currentDBUser = value; }
        }

        /// <summary>
        /// Строка таблицы sessions этого запуска; -1 пока сессия не открыта.
        /// </summary>
        internal static int session_id = -1;

        internal DBInfo currentDBInfo;
        ActionBatton selectedBtnAction = null;
        int FZoomLevel = 0;
        int CZoomScale = 2;
        byte max_temp_pause = 30;
        Dictionary<devices, FDeviceOnCharge> devsOnCharging = new Dictionary<devices, FDeviceOnCharge>();
        FPatients frmPatients = null;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Выбор базы и вход (LoginF), подключение, открытие сессии, заполнение дерева и плиток,
        /// режим поста медсестры. false — вход отменён.
        /// </summary>
        internal bool Start()
        {
            StorageNetExt storage;
            string dbName;
            // При ошибке входа окно входа показывается снова; отмена (dbName пуст) — выход.
            do
                storage = StorageNetExt.Connect2DB(out dbName);
            while (storage == null && !string.IsNullOrEmpty(dbName));
            if (storage == null)
                return false;

            storage.DBInfo.lastLogin = storage.User;
            Start(ConnectToDB(storage.DBInfo), storage.DBInfo);
            StartMonitor();
            storage.LogOFF();
            label1.Text = $"База: {dbName}   Пользователь: {storage.User}";
            return true;
        }

        internal void Start(PatientExt db, DBInfo dbInfo)
        {
            currentDBInfo = dbInfo;
            _db = db;
            session_id = OpenSession(dbInfo.lastLogin);
            AddLog("Запуск программы");
            FillData();
            mMatronView.Checked = true;
        }

        /// <summary>
        /// Добавляет строку сессии и возвращает её id.
        /// </summary>
        static int OpenSession(string user)
        {
            var id_user = _db.QueryInTransaction<users>().FirstOrDefault(u => u.USER_LOGIN == user)?.ID_USER ?? 0;
            return Convert.ToInt32(_db.ExecuteScalar(
                "INSERT INTO sessions (id_user, user_name, station_name, prog_title, start_session, active, is_deleted) VALUES (@user_id, @user, @station, @title, NOW(), 1, 0); SELECT LAST_INSERT_ID()",
                new[] { "user_id", "user", "station", "title" }, new object[] { id_user, user, Environment.MachineName, Application.ProductName }));
        }

        /// <summary>
        /// Запись в журнал (таблица log) с номером текущей сессии.
        /// </summary>
        internal static void AddLog(string message)
        {
            // Своя сессия: строка пишется сразу, несохранённые изменения _db не затрагиваются.
            if (_db != null)
                new log(new Session(_db.DataLayer)) { ID_SESSION = session_id, DATE_TIME = DateTime.Now, MESSAGE = message }.Save();
        }

        internal static void SaveSettings()
        {
            CurrentSettings.Save();
        }

        void hoverTimer_Tick(object sender, EventArgs e)
        {
            // Предпросмотр: панель показывает пациента плитки, над которой задержалась мышь.
            hoverTimer.Stop();
            if (hoverTimer.Tag is ActionBatton btn)
                ShowOnPanel(btn);
        }

        void leaveTimer_Tick(object sender, EventArgs e)
        {
            // После ухода мыши панель возвращается к выбранной плитке, но не пока открыто меню плитки.
            if (contextMenuButton.Visible)
                return;
            leaveTimer.Stop();
            if (selectedBtnAction != null)
                ShowOnPanel(selectedBtnAction);
        }

        void contextMenuButton_ShowTile(object sender, CancelEventArgs e)
        {
            // Меню плитки действует на пациента на панели: панель показывает плитку, по которой щёлкнули.
            if (contextMenuButton.SourceControl is ActionBatton btn)
                ShowOnPanel(btn);
        }

        void ShowOnPanel(ActionBatton btn)
        {
            panelData.ActionTime = btn.ActionTime;
            panelData.Action = btn.Action;
            panelData.Tag = btn.Patient;
        }

        /// <summary>
        /// Справка по пациенту: место, термометр, последние показания, график за период.
        /// </summary>
        void panelData_TagChanged(object sender, ValueChangedEventArgs e)
        {
            var pat = e.NewValue as Patient;
            bReaction.Visible = pat != null && e.Action != Action.btn_reaction && (e.Action & Action.btn_alarm) > 0;
            if (pat == null)
            {
                lPatient.Text = "Пациент не выбран";
                lInfo.Text = "";
                RefreshTempChart(null);
                return;
            }
            lPatient.Text = pat.DataString;
            var info = $"Место: {pat.PlaceName}\nТермометр: {pat.DeviceName}";
            var real = pat.Device?.real_device;
            var values = real?.LastPatientParams();
            if (values != null)
            {
                var dev = real.OriginalDev;
                info += $"\nПоследние данные: {dev.LastDateData():g}";
                if (values.TryGetValue(EParameter.Temperature, out double temp))
                {
                    info += $"\nТемпература: {temp:F1} °C";
                    numTempBase.Value = Math.Min(numTempBase.Maximum, Math.Max(numTempBase.Minimum, (decimal)Math.Round(temp, 1)));
                }
                if (values.TryGetValue(EParameter.Voltage, out double voltage))
                    info += $"\nЗаряд: {dev.GetChargeProcent((float)voltage)} %";
            }
            lInfo.Text = info;
            RefreshTempChart(pat);
        }

        /// <summary>
        /// График панели справки за последние часы, выбранные на rangeTrackBarControl1.
        /// </summary>
        void RefreshTempChart(Patient pat)
        {
            foreach (var serie in chartTemp.Series)
                serie.Points.Clear();
            var cust = pat?.Data as customers;
            if (cust == null)
                return;
            int hours = rangeTrackBarControl1.Value.Maximum;
            foreach (var p in cust.LastPeriodTemperature(hours).OrderBy(p => p.Key))
                chartTemp.Series["SeriesTemp"].Points.AddXY(p.Key.ToOADate(), Math.Round(p.Value, 1));
            foreach (var p in cust.LastPeriodButton(hours))
                chartTemp.Series["SeriesBtn"].Points.AddXY(p.Key.ToOADate(), p.Value);
            foreach (var p in cust.LastPeriodReaction(hours))
                chartTemp.Series["SeriesReact"].Points.AddXY(p.Key.ToOADate(), p.Value);
        }
    }
}
