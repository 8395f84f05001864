// Stand-in for the driver library's settings control behind 002's MSSQLConfigX/MySQLConfigX/...: edits
// the settings string that StorageNet.LogON receives (server, port, database, server user and password).
using System.Data.Common;
using System.Windows.Forms;

namespace MSSQLDrvDotNet
{
    public partial class ConfigX : UserControl
    {
        public ConfigX(ServerTypes aType)
        {
            InitializeComponent();
            tbPort.Text = aType == ServerTypes.MySQL ? "3306" : aType == ServerTypes.MSSQLServer ? "1433" : aType == ServerTypes.Oracle ? "1521" : "3050";
        }

        /// <summary>Строка настроек: Server=...;Port=...;Database=...;User ID=...;Password=...</summary>
        public string Settings
        {
            get
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b["Server"] = tbServer.Text;
                b["Port"] = tbPort.Text;
                b["Database"] = tbDatabase.Text;
                b["User ID"] = tbUser.Text;
                b["Password"] = tbPass.Text;
                return b.ConnectionString;
            }
            set
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = value ?? "" };
                tbServer.Text = Get(b, "Server");
                tbPort.Text = Get(b, "Port");
                tbDatabase.Text = Get(b, "Database");
                tbUser.Text = Get(b, "User ID");
                tbPass.Text = Get(b, "Password");
            }
        }

        static string Get(DbConnectionStringBuilder b, string key)
        {
            object v;
            return b.TryGetValue(key, out v) ? v.ToString() : "";
        }
    }
}
