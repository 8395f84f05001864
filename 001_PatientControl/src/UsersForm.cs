/*
 * Shows the users table in an editable grid, keeps it in sync with the shared MainForm._db
 * session, and logs each action through MainForm.AddLog. On load all users are queried into a list
 * that a BindingSource feeds to the grid. The add, delete and refresh buttons change that same
 * list and then reset the bindings. USER_ROLE is stored as a number but shown as the matching text
 * in Role.Items. Cell edits are submitted when the form closes. ColorRow pairs an Action with an
 * optional Color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PowerExt;
using DevExpress.Xpo;

// ReSharper disable once CheckNamespace
namespace PatientControl
{
    /// <summary>
    /// Пользователи
    /// </summary>
    public class FUsers : Form
    {

        /// <summary>
        /// The refresh, add and delete handlers change this one instance in place, so
        /// bindingSource1 never needs a new DataSource.
        /// </summary>
        private List<users> list;

        /// <summary>
        /// Set in CellBeginEdit and read in CellValueChanged to log the value before the edit.
        /// </summary>
        private string old_value;

        private DataGridView dgwUsers;
        private BindingSource bindingSource1;
        private DataGridViewTextBoxColumn Login;
        private DataGridViewTextBoxColumn Password;
        private DataGridViewComboBoxColumn Role;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton bRefresh;
        private ToolStripButton bAdd;
        private IContainer components = null;

        #region Конструктор

        /// <summary>
        ///  Пользователи
        /// </summary>
        public FUsers()
        {
            InitializeComponent();
            // Only the three designer columns appear, each bound by its DataPropertyName.
            dgwUsers.AutoGenerateColumns = false;
        }

        #endregion
        #region Работа с формой

        private void FUsers_Load(object sender, EventArgs e)
        {
            list = MainForm._db.QueryInTransaction<users>().ToList();
            bindingSource1.DataSource = list;
            dgwUsers.DataSource = bindingSource1;
            MainForm.AddLog("Вошли в Управление авторизацией.");
        }

        private void dgwUsers_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are swallowed instead of being thrown.
            e.ThrowException = false;
        }

        private void dgwUsers_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Column 2 is Role: the chosen text is replaced by its index in Role.Items, so
            // "Специалист" becomes 1 and USER_ROLE stays numeric. Text that is not in the list
            // gives -1.
            if (e.ColumnIndex == 2)
            {
                dgwUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Role.Items.IndexOf(e.FormattedValue);
            }
        }

        private void dgwUsers_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (bindingSource1.DataSource == null)
                return;

            if (dgwUsers.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            if (e.ColumnIndex == 2)
            {
                e.FormattingApplied = true;
                // This is the reverse mapping: USER_ROLE 2 shows "Пользователь". A role outside
                // 0–2 makes the Items indexer throw.
                e.Value = Role.Items[((users)dgwUsers.Rows[e.RowIndex].DataBoundItem).USER_ROLE];
            }
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            // Pending session changes are dropped first, then the list is cleared and refilled in
            // place, so the bound list reflects the database.
            MainForm._db.DropChanges();
            list.Clear();
            MainForm.AddLog("Изменения в Управление авторизацией отменены.");
            list.AddRange(MainForm._db.QueryInTransaction<users>().ToList());
            bindingSource1.ResetBindings(false);
            dgwUsers.Refresh();
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            // The new ID is one more than the larger of the list maximum and the table's
            // MAX(ID_USER). For example, 5 and 7 give 8. The role defaults to 1. list.Max throws
            // when the list is empty.
            var new_user = new users(MainForm._db) { ID_USER = (short)(Math.Max(list.Max(u => u.ID_USER), Convert.ToInt32(MainForm._db.ExecuteScalar("SELECT MAX(ID_USER) FROM users"))) + 1), USER_ROLE = 1 };
            new_user.Save();
            list.Add(new_user);
            bindingSource1.ResetBindings(false);
            // The new user was appended, so the last row is the one selected.
            dgwUsers.CurrentCell = dgwUsers.Rows[list.Count-1].Cells[0];
            MainForm.AddLog("Добавлен новый пользователь.");
        }

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            if (dgwUsers.CurrentRow?.DataBoundItem == null)
                return;

            var u = dgwUsers.CurrentRow.DataBoundItem as users;
            // The three built-in logins are silently kept from deletion.
            if (u.USER_LOGIN == @"User" || u.USER_LOGIN == @"Operator" || u.USER_LOGIN == @"Administrator")
                return;

            // Compares by reference with the user logged in as specialist.
            if (u == MainForm.CurrentDBUser)
            {
                MessageBox.Show(@"Удаление невозможно. Под этим логином вошли в режим специалиста.");
                return;
            }

            u.Delete();
            list.Remove(u);
            bindingSource1.ResetBindings(false);
            MainForm.AddLog(@"Удален логин: " + u.USER_LOGIN);
        }

        private void FUsers_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits a cell still in edit so that its value is included in SubmitChanges.
            dgwUsers.EndEdit();
            MainForm._db.SubmitChanges();
            MainForm.AddLog(@"Изменеия в Управление авторизацией - приняты.");
        }

        private void dgwUsers_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var u = dgwUsers.Rows[e.RowIndex].DataBoundItem as users;
            if (u == null)
                return;

            // The "User" row is read-only. Role 2 rows cannot edit the password. "Administrator"
            // can edit only the password. Otherwise the old value is kept, using the formatted
            // text for Role so the log shows the name and not the number.
            if (u.USER_LOGIN == @"User")
            {
                e.Cancel = true;
            }
            else if (u.USER_ROLE == 2 && e.ColumnIndex == 1)
            {
                e.Cancel = true;
            }
            else if (u.USER_LOGIN == @"Administrator" && e.ColumnIndex != 1)
            {
                e.Cancel = true;
            }
            else
                old_value = (string)(e.ColumnIndex == 2 ? dgwUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue : dgwUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        private void dgwUsers_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var u = dgwUsers.Rows[e.RowIndex]?.DataBoundItem as users;
            if (u == null)
                return;

            // Maps the column index 0/1/2 to a name for the log text.
            var column = e.ColumnIndex == 0 ? "Login" : e.ColumnIndex == 1 ? "Password" : "Role";

            // Password changes are logged without their old or new value.
            if (e.ColumnIndex == 1)
            {
                MainForm.AddLog(@"Изменено поле """ + column + @""" у пользователя " + u.USER_LOGIN + @".");
                return;
            }

            var new_value = (string)(e.ColumnIndex == 2 ? dgwUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue : dgwUsers.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

            MainForm.AddLog(@"Изменено поле """ + column + @""" у пользователя " + u.USER_LOGIN + @". Было: " + old_value + @" - стало: " + new_value);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adding rows is disabled on both the grid and the binding source, so new users come only
        /// from bAdd. The navigator's built-in items are nulled so only the three custom buttons
        /// act.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FUsers));
            dgwUsers = new DataGridView();
            Login = new DataGridViewTextBoxColumn();
            Password = new DataGridViewTextBoxColumn();
            Role = new DataGridViewComboBoxColumn();
            Role.CellTemplate = new RoleComboBoxCell();
            bindingSource1 = new BindingSource(components);
            bindingNavigator1 = new BindingNavigator(components);
            bindingNavigatorDeleteItem = new ToolStripButton();
            bRefresh = new ToolStripButton();
            bAdd = new ToolStripButton();
            ((ISupportInitialize)dgwUsers).BeginInit();
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)bindingNavigator1).BeginInit();
            bindingNavigator1.SuspendLayout();
            SuspendLayout();
            // 
            // dgwUsers
            // 
            dgwUsers.AllowUserToAddRows = false;
            dgwUsers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgwUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgwUsers.Columns.AddRange(new DataGridViewColumn[] { Login, Password, Role });
            dgwUsers.Location = new Point(0, 28);
            dgwUsers.MultiSelect = false;
            dgwUsers.Name = "dgwUsers";
            dgwUsers.RowHeadersVisible = false;
            dgwUsers.Size = new Size(622, 301);
            dgwUsers.TabIndex = 0;
            dgwUsers.CellBeginEdit += dgwUsers_CellBeginEdit;
            dgwUsers.CellFormatting += dgwUsers_CellFormatting;
            dgwUsers.CellValidating += dgwUsers_CellValidating;
            dgwUsers.CellValueChanged += dgwUsers_CellValueChanged;
            dgwUsers.DataError += dgwUsers_DataError;
            // 
            // Login
            // 
            Login.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Login.DataPropertyName = "USER_LOGIN";
            Login.HeaderText = "Логин";
            Login.Name = "Login";
            // 
            // Password
            // 
            Password.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Password.DataPropertyName = "USER_PASSWORD";
            Password.HeaderText = "Пароль";
            Password.Name = "Password";
            Password.Width = 70;
            // 
            // Role
            // 
            Role.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Role.DataPropertyName = "USER_ROLE";
            Role.HeaderText = "Роль";
            Role.Items.AddRange(new object[] { "Администратор", "Специалист", "Пользователь" });
            Role.Name = "Role";
            Role.Resizable = DataGridViewTriState.True;
            Role.SortMode = DataGridViewColumnSortMode.Automatic;
            Role.Width = 57;
            // 
            // bindingSource1
            // 
            bindingSource1.AllowNew = false;
            // 
            // bindingNavigator1
            // 
            bindingNavigator1.AddNewItem = null;
            bindingNavigator1.BindingSource = bindingSource1;
            bindingNavigator1.CountItem = null;
            bindingNavigator1.DeleteItem = null;
            bindingNavigator1.GripStyle = ToolStripGripStyle.Hidden;
            bindingNavigator1.Items.AddRange(new ToolStripItem[] { bAdd, bindingNavigatorDeleteItem, bRefresh });
            bindingNavigator1.Location = new Point(0, 0);
            bindingNavigator1.MoveFirstItem = null;
            bindingNavigator1.MoveLastItem = null;
            bindingNavigator1.MoveNextItem = null;
            bindingNavigator1.MovePreviousItem = null;
            bindingNavigator1.Name = "bindingNavigator1";
            bindingNavigator1.PositionItem = null;
            bindingNavigator1.Size = new Size(622, 25);
            bindingNavigator1.Stretch = true;
            bindingNavigator1.TabIndex = 1;
            bindingNavigator1.Text = "bindingNavigator1";
            // 
            // bindingNavigatorDeleteItem
            // 
            bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorDeleteItem.Image = (Image)resources.GetObject("bindingNavigatorDeleteItem.Image");
            bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorDeleteItem.Size = new Size(23, 22);
            bindingNavigatorDeleteItem.Text = "Удалить";
            bindingNavigatorDeleteItem.Click += bindingNavigatorDeleteItem_Click;
            // 
            // bRefresh
            // 
            bRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bRefresh.Image = Properties.Resources.Refresh_32x32;
            bRefresh.ImageTransparentColor = Color.Magenta;
            bRefresh.Name = "bRefresh";
            bRefresh.Size = new Size(23, 22);
            bRefresh.Text = "toolStripButton1";
            bRefresh.ToolTipText = "Перечитать базу / отменить изменения";
            bRefresh.Click += bRefresh_Click;
            // 
            // bAdd
            // 
            bAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bAdd.Image = Properties.Resources.Add_32x32;
            bAdd.ImageTransparentColor = Color.Magenta;
            bAdd.Name = "bAdd";
            bAdd.Size = new Size(23, 22);
            bAdd.Click += bAdd_Click;
            // 
            // FUsers
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(622, 327);
            Controls.Add(bindingNavigator1);
            Controls.Add(dgwUsers);
            Name = "FUsers";
            Text = "Управление авторизацией";
            FormClosing += FUsers_FormClosing;
            Load += FUsers_Load;
            ((ISupportInitialize)dgwUsers).EndInit();
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)bindingNavigator1).EndInit();
            bindingNavigator1.ResumeLayout(false);
            bindingNavigator1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Holds an Action and an optional Color, both settable after construction.
    /// </summary>
    public class ColorRow
    {
        public Action Name { get; set; }

        public Color? Color { get; set; }

        public ColorRow(Action name, Color? color)
        {
            Name = name;
            Color = color;
        }
    }
}
