namespace PatientControl
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuPatients = new System.Windows.Forms.ToolStripMenuItem();
            this.mPatients = new System.Windows.Forms.ToolStripMenuItem();
            this.mReception = new System.Windows.Forms.ToolStripMenuItem();
            this.mFlatSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mbRelease = new System.Windows.Forms.ToolStripMenuItem();
            this.mHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.mDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mLoadTerms = new System.Windows.Forms.ToolStripMenuItem();
            this.mFlats = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mMatronView = new System.Windows.Forms.ToolStripMenuItem();
            this.mDoctorView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuService = new System.Windows.Forms.ToolStripMenuItem();
            this.mSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mAPISettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mUsersControl = new System.Windows.Forms.ToolStripMenuItem();
            this.mAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.bRefresh = new System.Windows.Forms.Button();
            this.bSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new PatientControl.ViewSplitContainer();
            this.splitPatient = new System.Windows.Forms.SplitContainer();
            this.treePatient = new DevExpress.XtraTreeList.TreeList();
            this.colDataString = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDeviceName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mtNewPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.mtFlatSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mSetDeviceCur = new System.Windows.Forms.ToolStripMenuItem();
            this.mParamDeviceSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mRelease = new System.Windows.Forms.ToolStripMenuItem();
            this.chartPatient = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.DevicesPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panelData = new PatientControl.DataPanel();
            this.chartTemp = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.rangeTrackBarControl1 = new DevExpress.XtraEditors.RangeTrackBarControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.bReaction = new System.Windows.Forms.Button();
            this.numTempBase = new System.Windows.Forms.NumericUpDown();
            this.bTempCorrection = new System.Windows.Forms.Button();
            this.lInfo = new System.Windows.Forms.Label();
            this.lPatient = new System.Windows.Forms.Label();
            this.imageBtn = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mSilentTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.mOffsetRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.hoverTimer = new System.Windows.Forms.Timer(this.components);
            this.leaveTimer = new System.Windows.Forms.Timer(this.components);
            this.button_timer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPatient)).BeginInit();
            this.splitPatient.Panel1.SuspendLayout();
            this.splitPatient.Panel2.SuspendLayout();
            this.splitPatient.SuspendLayout();
            this.contextMenuTree.SuspendLayout();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControl1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTempBase)).BeginInit();
            this.contextMenuButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPatients,
            this.menuDevices,
            this.mFlats,
            this.menuView,
            this.menuService});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuPatients
            // 
            this.menuPatients.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mPatients,
            this.mReception,
            this.mFlatSet,
            this.mbRelease,
            this.mHistory});
            this.menuPatients.Name = "menuPatients";
            this.menuPatients.Text = "Пациенты";
            // 
            // mPatients
            // 
            this.mPatients.Name = "mPatients";
            this.mPatients.Text = "Реестр пациентов";
            this.mPatients.Click += new System.EventHandler(this.mPatients_Click);
            // 
            // mReception
            // 
            this.mReception.Name = "mReception";
            this.mReception.Text = "Приём пациента";
            this.mReception.Click += new System.EventHandler(this.mReception_Click);
            // 
            // mFlatSet
            // 
            this.mFlatSet.Name = "mFlatSet";
            this.mFlatSet.Text = "Назначить место";
            this.mFlatSet.Click += new System.EventHandler(this.mFlatSet_Click);
            // 
            // mbRelease
            // 
            this.mbRelease.Name = "mbRelease";
            this.mbRelease.Text = "Выписка пациента";
            this.mbRelease.Click += new System.EventHandler(this.mbRelease_Click);
            // 
            // mHistory
            // 
            this.mHistory.Name = "mHistory";
            this.mHistory.Text = "История пациентов и термометров";
            this.mHistory.Click += new System.EventHandler(this.mHistory_Click);
            // 
            // menuDevices
            // 
            this.menuDevices.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDevices,
            this.mDeviceSet,
            this.mLoadTerms});
            this.menuDevices.Name = "menuDevices";
            this.menuDevices.Text = "Термометры";
            // 
            // mDevices
            // 
            this.mDevices.Name = "mDevices";
            this.mDevices.Text = "Реестр термометров";
            this.mDevices.Click += new System.EventHandler(this.mDevices_Click);
            // 
            // mDeviceSet
            // 
            this.mDeviceSet.Name = "mDeviceSet";
            this.mDeviceSet.Text = "Выдача термометра";
            this.mDeviceSet.Click += new System.EventHandler(this.mDeviceSet_Click);
            // 
            // mLoadTerms
            // 
            this.mLoadTerms.Name = "mLoadTerms";
            this.mLoadTerms.Text = "Загрузить термометры из файла";
            this.mLoadTerms.Click += new System.EventHandler(this.mLoadTerms_Click);
            // 
            // mFlats
            // 
            this.mFlats.Name = "mFlats";
            this.mFlats.Text = "Палаты";
            this.mFlats.Click += new System.EventHandler(this.mFlats_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMatronView,
            this.mDoctorView});
            this.menuView.Name = "menuView";
            this.menuView.Text = "Вид";
            // 
            // mMatronView
            // 
            this.mMatronView.CheckOnClick = true;
            this.mMatronView.Name = "mMatronView";
            this.mMatronView.Text = "Пост медсестры";
            this.mMatronView.CheckedChanged += new System.EventHandler(this.mMatronView_CheckedChanged);
            // 
            // mDoctorView
            // 
            this.mDoctorView.CheckOnClick = true;
            this.mDoctorView.Name = "mDoctorView";
            this.mDoctorView.Text = "Режим специалиста";
            this.mDoctorView.CheckedChanged += new System.EventHandler(this.mDoctorView_CheckedChanged);
            this.mDoctorView.Click += new System.EventHandler(this.mDoctorView_Click);
            // 
            // menuService
            // 
            this.menuService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSettings,
            this.mAPISettings,
            this.mUsersControl,
            this.mAbout});
            this.menuService.Name = "menuService";
            this.menuService.Text = "Сервис";
            // 
            // mSettings
            // 
            this.mSettings.Name = "mSettings";
            this.mSettings.Text = "Настройки";
            this.mSettings.Click += new System.EventHandler(this.mSettings_Click);
            // 
            // mAPISettings
            // 
            this.mAPISettings.Name = "mAPISettings";
            this.mAPISettings.Text = "Настройки API";
            this.mAPISettings.Click += new System.EventHandler(this.mAPISettings_Click);
            // 
            // mUsersControl
            // 
            this.mUsersControl.Name = "mUsersControl";
            this.mUsersControl.Text = "Управление авторизацией";
            this.mUsersControl.Click += new System.EventHandler(this.mUsersControl_Click);
            // 
            // mAbout
            // 
            this.mAbout.Name = "mAbout";
            this.mAbout.Text = "О программе";
            this.mAbout.Click += new System.EventHandler(this.mAbout_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.bSearch);
            this.panelTop.Controls.Add(this.bRefresh);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1184, 36);
            this.panelTop.TabIndex = 1;
            // 
            // bRefresh
            // 
            this.bRefresh.Location = new System.Drawing.Point(6, 5);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new System.Drawing.Size(100, 26);
            this.bRefresh.TabIndex = 0;
            this.bRefresh.Text = "Обновить";
            this.bRefresh.UseVisualStyleBackColor = true;
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // bSearch
            // 
            this.bSearch.Location = new System.Drawing.Point(112, 5);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(100, 26);
            this.bSearch.TabIndex = 1;
            this.bSearch.Text = "Поиск";
            this.bSearch.UseVisualStyleBackColor = true;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(224, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 2;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 60);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitPatient);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DevicesPanel);
            this.splitContainer1.Panel2.Controls.Add(this.panelData);
            this.splitContainer1.Size = new System.Drawing.Size(1184, 701);
            this.splitContainer1.SplitterDistance = 600;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitPatient
            // 
            this.splitPatient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPatient.Location = new System.Drawing.Point(0, 0);
            this.splitPatient.Name = "splitPatient";
            // 
            // splitPatient.Panel1
            // 
            this.splitPatient.Panel1.Controls.Add(this.treePatient);
            // 
            // splitPatient.Panel2
            // 
            this.splitPatient.Panel2.Controls.Add(this.chartPatient);
            this.splitPatient.Panel2Collapsed = true;
            this.splitPatient.Size = new System.Drawing.Size(600, 701);
            this.splitPatient.SplitterDistance = 360;
            this.splitPatient.TabIndex = 0;
            // 
            // treePatient
            // 
            this.treePatient.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colDataString,
            this.colDeviceName});
            this.treePatient.ContextMenuStrip = this.contextMenuTree;
            this.treePatient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePatient.KeyFieldName = "ID";
            this.treePatient.Location = new System.Drawing.Point(0, 0);
            this.treePatient.Name = "treePatient";
            this.treePatient.ParentFieldName = "ParentID";
            this.treePatient.Size = new System.Drawing.Size(360, 701);
            this.treePatient.TabIndex = 0;
            this.treePatient.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treePatient_FocusedNodeChanged);
            this.treePatient.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treePatient_MouseDown);
            // 
            // colDataString
            // 
            this.colDataString.Caption = "Пациент / место";
            this.colDataString.FieldName = "DataString";
            // 
            // colDeviceName
            // 
            this.colDeviceName.Caption = "Термометр";
            this.colDeviceName.FieldName = "DeviceName";
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.mtNewPatient,
            this.mtFlatSet,
            this.mSetDeviceCur,
            this.mParamDeviceSet,
            this.mRelease});
            this.contextMenuTree.Name = "contextMenuTree";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Приём пациента";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // mtNewPatient
            // 
            this.mtNewPatient.Name = "mtNewPatient";
            this.mtNewPatient.Text = "Новый пациент";
            this.mtNewPatient.Click += new System.EventHandler(this.mtNewPatient_Click);
            // 
            // mtFlatSet
            // 
            this.mtFlatSet.Name = "mtFlatSet";
            this.mtFlatSet.Text = "Назначить место";
            this.mtFlatSet.Click += new System.EventHandler(this.mtFlatSet_Click);
            // 
            // mSetDeviceCur
            // 
            this.mSetDeviceCur.Name = "mSetDeviceCur";
            this.mSetDeviceCur.Text = "Выдать термометр";
            this.mSetDeviceCur.Click += new System.EventHandler(this.mSetDeviceCur_Click);
            // 
            // mParamDeviceSet
            // 
            this.mParamDeviceSet.Name = "mParamDeviceSet";
            this.mParamDeviceSet.Text = "Параметры термометра";
            this.mParamDeviceSet.Click += new System.EventHandler(this.mParamDeviceSet_Click);
            // 
            // mRelease
            // 
            this.mRelease.Name = "mRelease";
            this.mRelease.Text = "Выписка";
            this.mRelease.Click += new System.EventHandler(this.mRelease_Click);
            // 
            // chartPatient
            // 
            chartArea1.AxisX.LabelStyle.Format = "dd.MM HH:mm";
            chartArea1.AxisY.Minimum = 34D;
            chartArea1.AxisY.Maximum = 42D;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.Name = "ChartArea1";
            this.chartPatient.ChartAreas.Add(chartArea1);
            this.chartPatient.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            this.chartPatient.Legends.Add(legend1);
            this.chartPatient.Location = new System.Drawing.Point(0, 0);
            this.chartPatient.Name = "chartPatient";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.LegendText = "Температура";
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "SeriesTemp";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Red;
            series2.Legend = "Legend1";
            series2.LegendText = "Температура тревоги";
            series2.Name = "SeriesMax";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series3.Color = System.Drawing.Color.OrangeRed;
            series3.Legend = "Legend1";
            series3.LegendText = "Вызов";
            series3.MarkerSize = 9;
            series3.Name = "SeriesBtn";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series4.Color = System.Drawing.Color.Green;
            series4.Legend = "Legend1";
            series4.LegendText = "Реагирование";
            series4.MarkerSize = 9;
            series4.Name = "SeriesReact";
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.chartPatient.Series.Add(series1);
            this.chartPatient.Series.Add(series2);
            this.chartPatient.Series.Add(series3);
            this.chartPatient.Series.Add(series4);
            this.chartPatient.Size = new System.Drawing.Size(236, 701);
            this.chartPatient.TabIndex = 0;
            this.chartPatient.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chartPatient_GetToolTipText);
            this.chartPatient.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.chartPatient_AxisViewChanged);
            // 
            // DevicesPanel
            // 
            this.DevicesPanel.AutoScroll = true;
            this.DevicesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DevicesPanel.Location = new System.Drawing.Point(0, 0);
            this.DevicesPanel.Name = "DevicesPanel";
            this.DevicesPanel.Size = new System.Drawing.Size(200, 701);
            this.DevicesPanel.TabIndex = 0;
            // 
            // panelData
            // 
            this.panelData.Action = PowerExt.Action.none;
            this.panelData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelData.Controls.Add(this.chartTemp);
            this.panelData.Controls.Add(this.rangeTrackBarControl1);
            this.panelData.Controls.Add(this.panelButtons);
            this.panelData.Controls.Add(this.lInfo);
            this.panelData.Controls.Add(this.lPatient);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelData.Location = new System.Drawing.Point(200, 0);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(380, 701);
            this.panelData.TabIndex = 1;
            this.panelData.TagChanged += new System.EventHandler<PatientControl.ValueChangedEventArgs>(this.panelData_TagChanged);
            // 
            // chartTemp
            // 
            chartArea2.AxisX.LabelStyle.Format = "dd.MM HH:mm";
            chartArea2.AxisY.Minimum = 34D;
            chartArea2.AxisY.Maximum = 42D;
            chartArea2.Name = "ChartArea1";
            this.chartTemp.ChartAreas.Add(chartArea2);
            this.chartTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTemp.Location = new System.Drawing.Point(0, 186);
            this.chartTemp.Name = "chartTemp";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series5.Name = "SeriesTemp";
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series6.Color = System.Drawing.Color.OrangeRed;
            series6.MarkerSize = 9;
            series6.Name = "SeriesBtn";
            series6.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series7.Color = System.Drawing.Color.Green;
            series7.MarkerSize = 9;
            series7.Name = "SeriesReact";
            series7.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.chartTemp.Series.Add(series5);
            this.chartTemp.Series.Add(series6);
            this.chartTemp.Series.Add(series7);
            this.chartTemp.Size = new System.Drawing.Size(378, 468);
            this.chartTemp.TabIndex = 4;
            this.chartTemp.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chartTemp_GetToolTipText);
            this.chartTemp.AxisViewChanging += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.chartTemp_AxisViewChanging);
            this.chartTemp.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.chartTemp_AxisViewChanged);
            // 
            // rangeTrackBarControl1
            // 
            this.rangeTrackBarControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rangeTrackBarControl1.Location = new System.Drawing.Point(0, 654);
            this.rangeTrackBarControl1.Maximum = 72;
            this.rangeTrackBarControl1.Minimum = 1;
            this.rangeTrackBarControl1.Name = "rangeTrackBarControl1";
            this.rangeTrackBarControl1.Size = new System.Drawing.Size(378, 45);
            this.rangeTrackBarControl1.TabIndex = 5;
            this.rangeTrackBarControl1.TickFrequency = 6;
            this.rangeTrackBarControl1.Value = new DevExpress.XtraEditors.TrackBarRange(1, 24);
            this.rangeTrackBarControl1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.rangeTrackBarControl1_EditValueChanging);
            this.rangeTrackBarControl1.ValueChanged += new System.EventHandler(this.rangeTrackBarControl1_ValueChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.bTempCorrection);
            this.panelButtons.Controls.Add(this.numTempBase);
            this.panelButtons.Controls.Add(this.bReaction);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(0, 150);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(378, 36);
            this.panelButtons.TabIndex = 3;
            // 
            // bReaction
            // 
            this.bReaction.BackColor = System.Drawing.Color.Gold;
            this.bReaction.Location = new System.Drawing.Point(4, 4);
            this.bReaction.Name = "bReaction";
            this.bReaction.Size = new System.Drawing.Size(120, 28);
            this.bReaction.TabIndex = 0;
            this.bReaction.Text = "Реагирование";
            this.bReaction.UseVisualStyleBackColor = false;
            this.bReaction.Visible = false;
            this.bReaction.Click += new System.EventHandler(this.bReaction_Click);
            // 
            // numTempBase
            // 
            this.numTempBase.DecimalPlaces = 1;
            this.numTempBase.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numTempBase.Location = new System.Drawing.Point(170, 7);
            this.numTempBase.Maximum = new decimal(new int[] { 43, 0, 0, 0 });
            this.numTempBase.Minimum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numTempBase.Name = "numTempBase";
            this.numTempBase.Size = new System.Drawing.Size(60, 20);
            this.numTempBase.TabIndex = 1;
            this.numTempBase.Value = new decimal(new int[] { 366, 0, 0, 65536 });
            // 
            // bTempCorrection
            // 
            this.bTempCorrection.Location = new System.Drawing.Point(236, 4);
            this.bTempCorrection.Name = "bTempCorrection";
            this.bTempCorrection.Size = new System.Drawing.Size(120, 28);
            this.bTempCorrection.TabIndex = 2;
            this.bTempCorrection.Text = "Калибровка";
            this.bTempCorrection.UseVisualStyleBackColor = true;
            this.bTempCorrection.Click += new System.EventHandler(this.bTempCorrection_Click);
            // 
            // lInfo
            // 
            this.lInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lInfo.Location = new System.Drawing.Point(0, 40);
            this.lInfo.Name = "lInfo";
            this.lInfo.Padding = new System.Windows.Forms.Padding(4);
            this.lInfo.Size = new System.Drawing.Size(378, 110);
            this.lInfo.TabIndex = 1;
            // 
            // lPatient
            // 
            this.lPatient.Dock = System.Windows.Forms.DockStyle.Top;
            this.lPatient.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lPatient.Location = new System.Drawing.Point(0, 0);
            this.lPatient.Name = "lPatient";
            this.lPatient.Padding = new System.Windows.Forms.Padding(4);
            this.lPatient.Size = new System.Drawing.Size(378, 40);
            this.lPatient.TabIndex = 0;
            this.lPatient.Text = "Пациент не выбран";
            // 
            // imageBtn
            // 
            this.imageBtn.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageBtn.ImageSize = new System.Drawing.Size(16, 16);
            this.imageBtn.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuButton
            // 
            this.contextMenuButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSilentTemp,
            this.mOffsetRemove});
            this.contextMenuButton.Name = "contextMenuButton";
            this.contextMenuButton.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuButton_ShowTile);
            this.contextMenuButton.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuButton_Opening);
            // 
            // mSilentTemp
            // 
            this.mSilentTemp.Name = "mSilentTemp";
            this.mSilentTemp.Text = "Отключить сигнал температуры на 4 часа";
            this.mSilentTemp.Click += new System.EventHandler(this.mSilentTemp_Click);
            // 
            // mOffsetRemove
            // 
            this.mOffsetRemove.Name = "mOffsetRemove";
            this.mOffsetRemove.Text = "Убрать поправку температуры";
            this.mOffsetRemove.Click += new System.EventHandler(this.mOffsetRemove_Click);
            // 
            // hoverTimer
            // 
            this.hoverTimer.Interval = 600;
            this.hoverTimer.Tick += new System.EventHandler(this.hoverTimer_Tick);
            // 
            // leaveTimer
            // 
            this.leaveTimer.Interval = 600;
            this.leaveTimer.Tick += new System.EventHandler(this.leaveTimer_Tick);
            // 
            // button_timer
            // 
            this.button_timer.Enabled = true;
            this.button_timer.Interval = 1000;
            this.button_timer.Tick += new System.EventHandler(this.button_timer_Tick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "JSON (*.json)|*.json|Все файлы (*.*)|*.*";
            this.openFileDialog.Title = "Список термометров";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 720);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Контроль температуры пациентов";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitPatient.Panel1.ResumeLayout(false);
            this.splitPatient.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPatient)).EndInit();
            this.splitPatient.ResumeLayout(false);
            this.contextMenuTree.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControl1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numTempBase)).EndInit();
            this.contextMenuButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuPatients;
        private System.Windows.Forms.ToolStripMenuItem mPatients;
        private System.Windows.Forms.ToolStripMenuItem mReception;
        private System.Windows.Forms.ToolStripMenuItem mFlatSet;
        private System.Windows.Forms.ToolStripMenuItem mbRelease;
        private System.Windows.Forms.ToolStripMenuItem mHistory;
        private System.Windows.Forms.ToolStripMenuItem menuDevices;
        private System.Windows.Forms.ToolStripMenuItem mDevices;
        private System.Windows.Forms.ToolStripMenuItem mDeviceSet;
        private System.Windows.Forms.ToolStripMenuItem mLoadTerms;
        private System.Windows.Forms.ToolStripMenuItem mFlats;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        internal System.Windows.Forms.ToolStripMenuItem mMatronView;
        internal System.Windows.Forms.ToolStripMenuItem mDoctorView;
        private System.Windows.Forms.ToolStripMenuItem menuService;
        internal System.Windows.Forms.ToolStripMenuItem mSettings;
        private System.Windows.Forms.ToolStripMenuItem mAPISettings;
        internal System.Windows.Forms.ToolStripMenuItem mUsersControl;
        private System.Windows.Forms.ToolStripMenuItem mAbout;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button bRefresh;
        private System.Windows.Forms.Button bSearch;
        private System.Windows.Forms.Label label1;
        internal PatientControl.ViewSplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitPatient;
        internal DevExpress.XtraTreeList.TreeList treePatient;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDataString;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDeviceName;
        private System.Windows.Forms.ContextMenuStrip contextMenuTree;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mtNewPatient;
        private System.Windows.Forms.ToolStripMenuItem mtFlatSet;
        private System.Windows.Forms.ToolStripMenuItem mSetDeviceCur;
        private System.Windows.Forms.ToolStripMenuItem mParamDeviceSet;
        private System.Windows.Forms.ToolStripMenuItem mRelease;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPatient;
        internal System.Windows.Forms.FlowLayoutPanel DevicesPanel;
        internal PatientControl.DataPanel panelData;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTemp;
        private DevExpress.XtraEditors.RangeTrackBarControl rangeTrackBarControl1;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button bReaction;
        private System.Windows.Forms.NumericUpDown numTempBase;
        private System.Windows.Forms.Button bTempCorrection;
        internal System.Windows.Forms.Label lInfo;
        internal System.Windows.Forms.Label lPatient;
        private System.Windows.Forms.ImageList imageBtn;
        private System.Windows.Forms.ContextMenuStrip contextMenuButton;
        private System.Windows.Forms.ToolStripMenuItem mSilentTemp;
        private System.Windows.Forms.ToolStripMenuItem mOffsetRemove;
        private System.Windows.Forms.Timer hoverTimer;
        private System.Windows.Forms.Timer leaveTimer;
        private System.Windows.Forms.Timer button_timer;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
