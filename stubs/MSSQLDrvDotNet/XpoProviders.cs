// Stands in for the driver library's XPO connection providers. All four build on the XPO stand-in's
// MySQL provider over the connection they are given; only MySQL/MariaDB connections can be made here.
using System.Data;
using DevExpress.Xpo.DB;

namespace MSSQLDrvDotNet
{
    public class CustomMySqlConnectionProvider : MySqlConnectionProvider
    {
        public CustomMySqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }
    }

    public class CustomMsSqlConnectionProvider : MySqlConnectionProvider
    {
        public CustomMsSqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }
    }

    public class OracleProvider : MySqlConnectionProvider
    {
        public OracleProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }
    }

    public class CustomFirebirdProvider : MySqlConnectionProvider
    {
        public CustomFirebirdProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }
    }
}
