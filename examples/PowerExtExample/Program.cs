// Example caller of 004_PowerExt: logs on through StorageNetExt.Connect2DB (its dialog form) and
// opens the reference lists through XPTable<T>.Show.
using System;
using System.Windows.Forms;
using PowerExt;

namespace PowerExtExample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            string dbName;
            StorageNetExt storage = StorageNetExt.Connect2DB(out dbName);
            if (storage == null)
                return;
            Application.Run(new MainForm(storage, dbName));
        }
    }
}
