/*
 * Runs the Updater form against a local update server whose address the static constructor writes
 * into the form's settings before any test. Click invokes the form's private handlers directly,
 * with no window shown. One test serves a one-line data file and checks both a list entry that
 * gets a version and one that does not. The other calls SetUpdate with no server running and
 * checks that nothing is logged or written.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        /// <summary>
        /// Settings is not public, so Default is reached by reflection; being shared, the changed
        /// urls hold for every Updater in this run.
        /// </summary>
        static UpdaterTests()
        {
            // A run points the Updater at a server through its settings; here: the local update-server stand-in.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(Updater.Updater).Assembly
                .GetType("Updater.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["update_url"] = "http://127.0.0.1:18765/api.php?cmd=update&cat=";
            settings["feedback_url"] = "http://127.0.0.1:18765/feedback.php";
        }

        static void Click(object o, string handler) =>
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, System.EventArgs.Empty });

        [Fact]
        public void VersionAsksTheUpdateServer()
        {
            string data = Path.GetTempFileName();
            // The line gives a version and a package url; the form reports the version and keeps
            // the url in _url.
            File.WriteAllText(data, "poweradmin2=202611301200|2.7.14.3|http://127.0.0.1:18765/p.zip\n");
            var server = new UpdateServer.UpdateServer("http://127.0.0.1:18765/", data);
            // Stopped in the finally block, so a failed assertion does not leave the listener
            // running.
            server.Start();
            try
            {
                using (var f = new Updater.Updater())
                {
                    var log = Shared.Field<RichTextBox>(f, "logBox");
                    Shared.Field<TextBox>(f, "ProgPath").Text = Path.GetTempPath();
                    Shared.Field<ComboBox>(f, "ProgUpdate").SelectedIndex = 0;
                    Click(f, "bVersion_Click");
                    Assert.Contains("Текущая версия для обновления:2.7.14.3 от", log.Text);
                    Assert.True(Shared.Field<Button>(f, "bUpdate").Enabled);
                    Assert.Equal("http://127.0.0.1:18765/p.zip", f._url);

                    // Entry 2 gets no version from the server, so the log ends with the failure
                    // and bUpdate turns off again.
                    Shared.Field<ComboBox>(f, "ProgUpdate").SelectedIndex = 2;
                    Click(f, "bVersion_Click");
                    Assert.EndsWith("Не смог получить версию", log.Text.TrimEnd());
                    Assert.False(Shared.Field<Button>(f, "bUpdate").Enabled);
                }
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void UpdateStopsAtTheRegistrationCheck()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            using (var f = new Updater.Updater())
            {
                Shared.Field<TextBox>(f, "ProgPath").Text = dir;
                // No server runs in this test; SetUpdate leaves the log empty and the fresh
                // directory without entries.
                f.SetUpdate("http://127.0.0.1:18765/p.zip", 0);
                Assert.Equal("", Shared.Field<RichTextBox>(f, "logBox").Text);
                Assert.Empty(Directory.GetFileSystemEntries(dir));
            }
        }
    }
}
