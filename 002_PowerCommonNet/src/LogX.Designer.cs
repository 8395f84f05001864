namespace PowerCommonNet
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), Guid("37687CAB-C492-4A07-862C-FA32D2CFF7F2")]
    public class LogX : UserControl, PowerCommon.IStorageActiveX
    {
        private DateTimePicker DTPicker;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private ToolStripButton bRefresh;
        private ToolStripButton bDelete;
        private SplitContainer splitContainer1;
        private ListView listLogs;
        private ListView LogMessages;
        private ColumnHeader columnNum;
        private ColumnHeader columnDate;
        private ColumnHeader columnDes;
        private ColumnHeader columnHeader1;
        private IContainer components = null;
        private PowerCommon.IPowerDataStorage _storage = null;
        private ImageList imageList1;
        private ToolStripButton bBack;
        private ToolStripButton bForward;
        private IMSLogView LV = null;
        private IMSLogSessions Sessions = null;

        private struct NodeRec
        {
            public bool Loaded;
            public int Index;
            public object Intf;
        }

        public LogX()
        {
            this.InitializeComponent();
            ToolStripControlHost host = new ToolStripControlHost(new DateTimePicker());
            host.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ((DateTimePicker)host.Control).Width = 100;
            ((DateTimePicker)host.Control).Format = DateTimePickerFormat.Short;
            this.toolStrip1.Items.Insert(2, host);
            this.DTPicker = (DateTimePicker)host.Control;
            this.DTPicker.ValueChanged += new EventHandler(this.DTPicker_ValueChanged);
        }

        private void DTPicker_ValueChanged(object sender, EventArgs e)
        {
        }

        private static string TrimClassesRoot(string key)
        {
            return key.Replace(@"HKEY_CLASSES_ROOT\", "");
        }

        [ComRegisterFunction]
        public static void RegisterClass(string key)
        {
            using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(TrimClassesRoot(key), true))
            {
                Microsoft.Win32.RegistryKey sk = regkey.CreateSubKey("Control");
                sk.Close();
            }
        }

        [ComUnregisterFunction]
        public static void UnregisterClass(string key)
        {
            using( Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(TrimClassesRoot(key), true))
            {
                regkey.DeleteSubKey("Control", false);
            }
        }
#region Interface
        PowerCommon.IPowerDataStorage PowerCommon.IStorageActiveX.Storage
        {
            get
            {
                return _storage;
            }
            set
            {
                _storage = value;
            }
        }
        #endregion
        private void LogX_Load(object sender, EventArgs e)
        {
            //Список событий
            UpdateView();
        }
        /// <summary>
        /// Обновление списка сеансов
        /// </summary>
        private void UpdateView()
        {
            LV = null;
            Sessions = null;
            listLogs.Items.Clear();
            if (_storage != null)
            {
                bDelete.Enabled = _storage.ActiveUser.Permission == PowerCommon.TUserPermission.upAdministrator;
                bRefresh.Enabled = true;
                LV = (IMSLogView)_storage;
                Sessions = LV.MakeSnapShot(DTPicker.Value.Date);
                if (Sessions != null)
                {
                    listLogs.BeginUpdate();
                    for (int i = 0; i < Sessions.Count; i++)
                    {
                        IMSLogSession Session = Sessions.ByIndex(i);
                        NodeRec ND;
                        ND.Index = i;
                        ND.Intf = Session;
                        ND.Loaded = true;
                        string finT = "";
                        int ind = -1;
                        if (Session.Active == false)
                        {
                            if (Session.FinishTime < Session.StartTime)
                            {
                                finT = "Незавершенный сеанс";
                                ind = 1;
                            }
                            else
                            {
                                TimeSpan dt = Session.FinishTime - Session.StartTime;
                                finT = Session.FinishTime.ToString() + " " +
                                   "(" ;
                                if (dt.TotalHours >= 1) finT += ((int)dt.TotalHours).ToString() + " ч. " ;
                                finT += dt.Minutes.ToString() + " мин." + dt.Seconds.ToString() + " сек.)";
                            }
                        }
                        else
                        {
                            finT = "Активный сеанс";
                            ind = 0;
                        }
                        
                        string s = Session.ID.ToString() + ". " + Session.StartTime.ToString() + " -> " + finT + " Компьютер: " + Session.StationName +
                           " Пользователь: " + Session.UserLogin + "(" + Session.UserName + ")" + " " + Session.ProgTitle;
                        ListViewItem Item = listLogs.Items.Add(s);
                        Item.StateImageIndex = ind;
                        Item.Tag = Session;
                    }
                    listLogs.EndUpdate();
                }
            }
            else
            {
                bRefresh.Enabled = false;
                bDelete.Enabled = false;
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            DTPicker.Value = DTPicker.Value.AddDays(-1);
            UpdateView();
        }

        private void bForward_Click(object sender, EventArgs e)
        {
            DTPicker.Value = DTPicker.Value.AddDays(1);
            UpdateView();
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void listLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMessage();
        }
        /// <summary>
        /// Обновление списка сообщений
        /// </summary>
        private void UpdateMessage()
        {
            LogMessages.Items.Clear();
            if (listLogs.SelectedItems.Count == 0) return;
            ListViewItem sessitem = listLogs.SelectedItems[0];
            IMSLogSession Session = (IMSLogSession)sessitem.Tag;
            LogMessages.BeginUpdate();
            for (int i = 0; i < Session.Messages.Count; i++)
            {
                IMSLogMessage E = Session.Messages.ByIndex(i);
                ListViewItem Item = LogMessages.Items.Add(E.ID.ToString());
                Item.SubItems.Add(E.MsgTime.ToString());
                Item.SubItems.Add(E.Msg);
            }
            LogMessages.EndUpdate();
        }

        private void listLogs_DrawItem(object sender, DrawListViewItemEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogX));
            this.toolStripContainer1 = new ToolStripContainer();
            this.splitContainer1 = new SplitContainer();
            this.listLogs = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.LogMessages = new ListView();
            this.columnNum = new ColumnHeader();
            this.columnDate = new ColumnHeader();
            this.columnDes = new ColumnHeader();
            this.toolStrip1 = new ToolStrip();
            this.bRefresh = new ToolStripButton();
            this.bDelete = new ToolStripButton();
            this.bBack = new ToolStripButton();
            this.bForward = new ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new Size(531, 285);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new Size(531, 310);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.listLogs);
            this.splitContainer1.Panel2.Controls.Add(this.LogMessages);
            this.splitContainer1.Size = new Size(531, 285);
            this.splitContainer1.SplitterDistance = 171;
            this.splitContainer1.TabIndex = 0;
            // 
            // listLogs
            // 
            this.listLogs.AutoArrange = false;
            this.listLogs.BorderStyle = BorderStyle.None;
            this.listLogs.CausesValidation = false;
            this.listLogs.CheckBoxes = true;
            this.listLogs.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.listLogs.Dock = DockStyle.Fill;
            this.listLogs.GridLines = true;
            this.listLogs.HeaderStyle = ColumnHeaderStyle.None;
            this.listLogs.HideSelection = false;
            this.listLogs.Location = new Point(0, 0);
            this.listLogs.MultiSelect = false;
            this.listLogs.Name = "listLogs";
            this.listLogs.ShowGroups = false;
            this.listLogs.ShowItemToolTips = true;
            this.listLogs.Size = new Size(527, 167);
            this.listLogs.StateImageList = this.imageList1;
            this.listLogs.TabIndex = 0;
            this.listLogs.UseCompatibleStateImageBehavior = false;
            this.listLogs.View = View.Details;
            this.listLogs.DrawItem += new DrawListViewItemEventHandler(this.listLogs_DrawItem);
            this.listLogs.SelectedIndexChanged += new EventHandler(this.listLogs_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 500;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "ii1.bmp");
            this.imageList1.Images.SetKeyName(1, "ii2.bmp");
            // 
            // LogMessages
            // 
            this.LogMessages.Columns.AddRange(new ColumnHeader[] { this.columnNum, this.columnDate, this.columnDes });
            this.LogMessages.Dock = DockStyle.Fill;
            this.LogMessages.GridLines = true;
            this.LogMessages.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.LogMessages.Location = new Point(0, 0);
            this.LogMessages.MultiSelect = false;
            this.LogMessages.Name = "LogMessages";
            this.LogMessages.ShowGroups = false;
            this.LogMessages.Size = new Size(527, 106);
            this.LogMessages.TabIndex = 0;
            this.LogMessages.UseCompatibleStateImageBehavior = false;
            this.LogMessages.View = View.Details;
            // 
            // columnNum
            // 
            this.columnNum.Text = "№";
            this.columnNum.Width = 50;
            // 
            // columnDate
            // 
            this.columnDate.Text = "Дата/Время";
            this.columnDate.TextAlign = HorizontalAlignment.Center;
            this.columnDate.Width = 100;
            // 
            // columnDes
            // 
            this.columnDes.Text = "Сообщение";
            this.columnDes.Width = 350;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.bRefresh, this.bDelete, this.bBack, this.bForward });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(531, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // bRefresh
            // 
            this.bRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bRefresh.Image = Properties.Resources.ii4;
            this.bRefresh.ImageTransparentColor = Color.Magenta;
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new Size(23, 22);
            this.bRefresh.Text = "Refresh";
            this.bRefresh.Click += new EventHandler(this.bRefresh_Click);
            // 
            // bDelete
            // 
            this.bDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.bDelete.Image = Properties.Resources.ii3;
            this.bDelete.ImageTransparentColor = Color.Magenta;
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new Size(23, 22);
            this.bDelete.Text = "toolStripButton1";
            // 
            // bBack
            // 
            this.bBack.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.bBack.Image = (Image)resources.GetObject("bBack.Image");
            this.bBack.ImageTransparentColor = Color.Magenta;
            this.bBack.Name = "bBack";
            this.bBack.Size = new Size(23, 22);
            this.bBack.Text = "<";
            this.bBack.ToolTipText = "Назад";
            this.bBack.Click += new EventHandler(this.bBack_Click);
            // 
            // bForward
            // 
            this.bForward.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.bForward.Image = (Image)resources.GetObject("bForward.Image");
            this.bForward.ImageTransparentColor = Color.Magenta;
            this.bForward.Name = "bForward";
            this.bForward.Size = new Size(23, 22);
            this.bForward.Text = ">";
            this.bForward.ToolTipText = "Вперед";
            this.bForward.Click += new EventHandler(this.bForward_Click);
            // 
            // LogX
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "LogX";
            this.Size = new Size(531, 310);
            this.Load += new EventHandler(this.LogX_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
