using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MSSQLDrvDotNet;
using MySqlConnector;
using PatientControl;
using Xunit;

namespace Tests
{
    /// <summary>What the test classes share: a fresh database, answering the next dialog, waiting, private fields.</summary>
    static class Shared
    {
        internal const string Server = "Server=127.0.0.1;Port=3306;User ID=power;Password=power";

        /// <summary>Makes the database afresh with 004's init.sql, then the extra SQL; XPO makes the rest on connecting.</summary>
        internal static void CreateDb(string name, string extra = "")
        {
            using (var c = new MySqlConnection(Server))
            {
                c.Open();
                new MySqlCommand($"DROP DATABASE IF EXISTS {name}; CREATE DATABASE {name} CHARACTER SET utf8mb4; USE {name};\n" +
                    File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../004_PowerExt/sql/init.sql")) + extra, c).ExecuteNonQuery();
            }
        }

        /// <summary>A fresh database opened as 001 opens it.</summary>
        internal static PatientExt PatientDb(string name, string extra = "")
        {
            CreateDb(name, extra);
            return new PatientExt(new DBInfo { clsid = StorageNet.guidMySQL.ToString(), settings = Server + ";Database=" + name });
        }

        /// <summary>Acts on the next open form that <paramref name="which"/> picks as soon as it shows.</summary>
        internal static void Answer(Func<Form, bool> which, Action<Form> act)
        {
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(which);
                if (f == null)
                    return;
                t.Stop();
                act(f);
            };
            t.Start();
        }

        /// <summary>Closes the next message box (Mono's MessageBoxForm); the result gives its text.</summary>
        internal static Func<string> Message()
        {
            string text = null;
            Answer(f => f.GetType().Name == "MessageBoxForm" && f.Visible, m => { text = Field<string>(m, "msgbox_text"); m.Close(); });
            return () => text;
        }

        internal static void Until(Func<bool> done)
        {
            for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        internal static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) is FieldInfo f)
                    return (T)f.GetValue(o);
        }
    }
}
