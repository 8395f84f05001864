// Stand-in for the driver library's log-on dialog: the database list, the user and the password.
using System;
using System.Windows.Forms;

namespace MSSQLDrvDotNet
{
    public partial class LoginF : Form
    {
        readonly DBInfo[] FDBs;
        readonly string FUser;

        /// <summary>
        /// Список баз DBs, выбранная база curIndex; пользователь user (пустой — последний вход выбранной базы).
        /// </summary>
        public LoginF(DBInfo[] DBs, int curIndex, string user, ServerTypes type)
        {
            InitializeComponent();
            FDBs = DBs;
            FUser = user;
            foreach (DBInfo db in DBs) cbDB.Items.Add(db.Name);
            cbDB.SelectedIndex = Math.Max(0, curIndex);
            if (!string.IsNullOrEmpty(user)) tbUser.Text = user;
        }

        void cbDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FUser)) tbUser.Text = FDBs[cbDB.SelectedIndex].lastLogin;
        }

        public string GetUser() { return tbUser.Text; }
        public string GetPass() { return tbPass.Text; }
        public int GetDBIndex() { return cbDB.SelectedIndex; }

        /// <summary>Запоминает пользователя как последний вход выбранной базы в файле списка баз.</summary>
        public void save_last_login(string path, string user)
        {
            FDBs[GetDBIndex()].lastLogin = user;
            DBInfo.WriteValue(path, FDBs[GetDBIndex()].Name, "lastLogin", user);
        }
    }
}
