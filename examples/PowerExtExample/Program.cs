// Example caller of 004_PowerExt: logs on through StorageNetExt.Connect2DB (its dialog form) and
// opens the reference lists through XPTable<T>.Show.
// With --init "<settings>" it prepares a fresh database instead: 004_PowerExt/sql/init.sql, then XPO's schema update of the model.
using System;
using System.IO;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using System.Windows.Forms;
using PowerExt;

namespace PowerExtExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--init")
            {
                ConnectionHelper.ConnectionString = "XpoProvider=MySql;" + args[1];
                var dict = new ReflectionDictionary();
                dict.GetDataStoreSchema(ConnectionHelper.GetPersistentTypes());
                var layer = new SimpleDataLayer(dict, ConnectionHelper.GetConnectionProvider(AutoCreateOption.DatabaseAndSchema));
                new Session(layer).ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "init.sql")));
                layer.UpdateSchema(false);
                Console.WriteLine("База подготовлена.");
                return;
            }
            Application.EnableVisualStyles();
            string dbName;
            StorageNetExt storage = StorageNetExt.Connect2DB(out dbName);
            if (storage == null)
                return;
            Application.Run(new MainForm(storage, dbName));
        }
    }
}
