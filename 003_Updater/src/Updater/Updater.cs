/*
 * A Windows Forms tool that asks a configured server for a product's update description, downloads
 * the zip it names, unpacks it into an "Update" folder under the target path and moves the
 * contents over the installed files. Main chooses between two modes. With no arguments the user
 * picks a product, and bVersion_Click queries the server and enables bUpdate. With -url: and -pid:
 * the form starts with its controls disabled, and Updater_Shown runs the update at once. SetUpdate
 * stops the process given by pid before copying files and restarts it afterwards. It then posts
 * its log through SendFeedback, which first fetches a key via GetFeedback to sign the post.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using MSSQLDrvDotNet;

namespace Updater
{
    /// <summary>
    /// The member order must follow the order of ProgUpdate's items, because bVersion_Click casts
    /// SelectedIndex to Prog. The member name, with '_' replaced by '-', is the product id sent to
    /// the server.
    /// </summary>
    internal enum Prog
    {
        poweradmin2,
        devices_config,
        api_server,
        express_alarm
    }
    public partial class Updater : Form
    {
        public const SslProtocols SslProtocolsWithTls12 =  SslProtocols.Tls12 | SslProtocols.Default;
        public const SecurityProtocolType SecurityProtocolsWithTls12 = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
        /// <summary>
        /// Top-level files with these exact, case-sensitive names are not copied out of the Update
        /// folder and stay there.
        /// </summary>
        private string[] ignoreFiles = new string[] { "ICSharpCode.SharpZipLib.dll", "MSSQLDrvDotNet.dll", "Updater.exe" };
        /// <summary>
        /// Both URLs are read once, in the static constructor, from the application settings.
        /// </summary>
        private static readonly string feedback_url;
        private static readonly string update_url;
        /// <summary>
        /// Filled by the command-line constructor or by bVersion_Click and passed to SetUpdate. A
        /// non-empty _url when the form is shown starts an automatic update.
        /// </summary>
        public string _url = null;
        public int _pid = 0;
        public static string ErrorResponse { get; set; }
        /// <summary>
        /// Hex key string fetched by GetFeedback. SendFeedback reads it to build the signature.
        /// </summary>
        private static string hashkey = null;

        public Updater()
        {
            InitializeComponent();
            // A "..." button docked inside the ProgPath text box opens the folder dialog.
            Button b = new Button()
            {
                Text = "...",
                Width = 22,
                Height = 22,
                Dock = DockStyle.Right,
                FlatStyle = FlatStyle.System,
                Cursor = Cursors.Arrow
            };
            b.Click += B_Click;
            ProgPath.Controls.Add(b);
        }

        private void B_Click(object sender, EventArgs e)
        {
            DialogResult d = folderBrowserDialog.ShowDialog();
            // Cancelling the dialog leaves the current path unchanged.
            if (d != DialogResult.OK)
                return;
            ProgPath.Text = folderBrowserDialog.SelectedPath;
        }

        public Updater(string url, int pid) : this()
        {
            ProgPath.Text = Application.StartupPath;
            _url = url;
            _pid = pid;
            // TrimEnd removes any trailing '.', 'z', 'i' or 'p' characters. For example,
            // ".../poweradminnet.zip" gives "poweradminnet", which selects item 0. Names with no
            // matching case leave the product unselected.
            string p = url.Substring(url.LastIndexOf('/')+1).TrimEnd(".zip".ToCharArray());
            switch (p.ToLower())
            {
                case "poweradminnet":
                    ProgUpdate.SelectedIndex = 0;
                    break;
                case "devicesconfig":
                    ProgUpdate.SelectedIndex = 1;
                    break;
                default:
                    break;
            }
            // All inputs are disabled so the automatic run cannot be changed. Updater_Shown starts
            // it.
            ProgUpdate.Enabled = ProgPath.Enabled= bVersion.Enabled= bUpdate.Enabled = false;
        }

        static Updater()
        {
            feedback_url = Properties.Settings.Default.feedback_url;
            update_url = Properties.Settings.Default.update_url;
        }

        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts the server certificate only when no SSL policy errors are reported.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        public static string GetUpdateVersion(string product)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // ServicePointManager settings are process-wide, so each request method sets
                    // them again before its call. The |= keeps any protocols that are already
                    // enabled.
                    ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                    ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    // .Result blocks the calling thread, here the UI thread, until the response
                    // arrives.
                    HttpResponseMessage resp = client.GetAsync(update_url + product).Result;
                    if (!resp.IsSuccessStatusCode)
                    {
                        ErrorResponse = resp.StatusCode.ToString() + "\n" + resp.Content.ReadAsStringAsync().Result;
                        return null;
                    }
                    // The body is returned with trailing CR/LF removed. Any exception yields null,
                    // and only a non-success status also fills ErrorResponse.
                    return resp.Content.ReadAsStringAsync().Result.TrimEnd(new char[] { '\r', '\n' });
                }
            }
            catch { }
            return null;
        }

        public void SetUpdate(string url, int pid)
        {
            // All of this work runs on the UI thread, so DoEvents is called between blocking steps
            // to repaint the log.
            Application.DoEvents();
            PowerDistributeInfo dist = new PowerDistributeInfo();
            // Returns silently, before any download, when NotifyIntf is null.
            if (dist.NotifyIntf == null)
                return;
            using (HttpClient client = new HttpClient())
            {
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                logBox.AppendText($"Запрашиваем обновление\r\n ");
                Application.DoEvents();
                HttpResponseMessage response = null;
                try
                {
                    // An AggregateException thrown by .Result leaves response null, and that is
                    // reported below as a failed download.
                    response = client.GetAsync(url).Result;
                }
                catch (AggregateException) { }
                // The last segment of the URL names the archive saved inside the Update folder.
                string filename = url.Substring(url.LastIndexOf('/') + 1);
                if (response == null || !response.IsSuccessStatusCode)
                {
                    logBox.AppendText($"Ошибка при получении обновления\r\n ");
                    Application.DoEvents();
                    return;
                }
                string path = ProgPath.Text;
                string preDownload = Path.Combine(path, "Update");
                Stream stream = response.Content.ReadAsStreamAsync().Result;
                logBox.AppendText($"Получено обновление\r\n ");
                Application.DoEvents();
                // Creates the Update folder if it is missing. Each failure shows a message and
                // aborts before anything is written.
                if (!Directory.Exists(path + "\\Update"))
                {
                    try
                    {
                        Directory.CreateDirectory(path + "\\Update\\");
                    }
                    catch (PathTooLongException)
                    {
                        MessageBox.Show("Путь для сохранения обновления слишком длинный. Обновление не выполнено.");
                        return;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        MessageBox.Show("Не хватает разрешений для обнвления.  Обновление не выполнено.");
                        return;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                        return;
                    }
                }
                FileStream output;
                try
                {
                    output = File.Create(path + "\\Update\\" + filename);
                }
                catch (PathTooLongException)
                {
                    MessageBox.Show("Путь для сохранения обновления слишком длинный. Обновление не выполнено.");
                    return;
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show("Не хватает разрешений для обнвления.  Обновление не выполнено.");
                    return;
                }
                catch (IOException)
                {
                    MessageBox.Show("Произошла ошибка при сохранении обновления.  Обновление не выполнено.");
                    return;
                }
                try
                {
                    // Copies one byte at a time. An exception while reading ends the copy the same
                    // way end of stream does, and whatever was written is then extracted.
                    while (true)
                    {
                        byte b;
                        try
                        {
                            int i = stream.ReadByte();
                            if (i == -1)
                                break;
                            b = (byte)i;
                        }
                        catch (Exception)
                        {
                            break;
                        }
                        output.WriteByte(b);
                    }
                }
                finally
                {
                    // Closes the file and the response stream even if a write throws.
                    output.Close();
                    stream.Dispose();
                }
                FastZip fz = new FastZip();
                try
                {
                    // Extracts every entry, since the filter is empty, into the Update folder
                    // itself. The archive is deleted only after extraction succeeds.
                    fz.ExtractZip(path + "\\Update\\" + filename, path + "\\Update\\", "");
                    logBox.AppendText($"Разархивировано\r\n ");
                    Application.DoEvents();
                }
                catch (Exception)
                {
                    MessageBox.Show("Произошла ошибка при распаковке обновления.  Обновление не выполнено.");
                    return;
                }
                File.Delete(path + "\\Update\\" + filename);
                // A positive pid means a running program is stopped before the copy and restarted
                // after it.
                bool start = pid > 0;
                ProcessStartInfo info = null;
                if (start)
                {
                    Process p = Process.GetProcessById(pid);
                    // Reuses the process's StartInfo but points FileName at its main module's full
                    // path and WorkingDirectory at the target folder. This lets the restart work
                    // even if no .exe below replaces FileName.
                    info = p.StartInfo;
                    info.FileName = p.MainModule.FileName;
                    info.WorkingDirectory = ProgPath.Text;
                    // Waits in 1-second steps until the process exits, then sleeps 2 more seconds
                    // before any installed file is overwritten.
                    p.Kill();
                    while (!p.WaitForExit(1000)) { }
                    p.Dispose();
                    logBox.AppendText($"Процесс убит\r\n ");
                    Application.DoEvents();
                    Thread.Sleep(2000);
                }
                // Subfolders at every depth are handled before top-level files. For example, with
                // preDownload "C:\App\Update", the folder "C:\App\Update\lib" gives dirname "lib",
                // which is copied into "C:\App\lib".
                foreach (string dir in Directory.GetDirectories(preDownload, "*", SearchOption.AllDirectories))
                {
                    string dirname = dir.Substring(preDownload.Length + 1);
                    if (!Directory.Exists(Path.Combine(path, dirname)))
                        Directory.CreateDirectory(Path.Combine(path, dirname));
                    foreach (string s in Directory.GetFiles(dir))
                    {
                        string file = s.Substring(dir.Length + 1);
                        try
                        {
                            File.Copy(Path.Combine(dir, file), Path.Combine(path, dirname, file), true);
                            // The source is deleted only after a successful copy. A failed file is
                            // logged and left in the Update folder.
                            File.Delete(s);
                        }
                        catch (Exception e)
                        {
                            logBox.AppendText($"Не перенесен файл {dirname}\\{file}\r\n{e.Message} \r\n ");
                            Application.DoEvents();
                            continue;
                        }
                        logBox.AppendText($"Перенесен файл {dirname}\\{file} \r\n ");
                        Application.DoEvents();
                    }
                }
                foreach (string s in Directory.GetFiles(preDownload))
                {
                    string file = s.Substring(preDownload.Length + 1);
                    if (ignoreFiles.Contains(file))
                        continue;
                    try
                    {
                        File.Copy(Path.Combine(preDownload, file), Path.Combine(path, file), true);
                        // A copied top-level .exe whose name does not start with "Update" becomes
                        // the restart target as a bare file name. If several match, the last one
                        // copied wins. info is touched only when start is true.
                        if (file.EndsWith(".exe") & start & !file.StartsWith("Update"))
                            info.FileName = file;
                    }
                    catch (Exception e)
                    {
                        logBox.AppendText($"Не перенесен файл {file}\r\n{e.Message} \r\n ");
                        Application.DoEvents();
                        continue;
                    }
                    File.Delete(s);
                    logBox.AppendText($"Перенесен файл {file} \r\n ");
                    Application.DoEvents();
                }
                logBox.AppendText($"Обновление выполнено\r\n ");
                Application.DoEvents();
                if (start)
                {
                    Process.Start(info);
                    logBox.AppendText($"Программа перезапущена\r\n ");
                    Application.DoEvents();
                }

            }
            // Runs only when the using block finishes normally, so every early return skips it.
            // The message is the serial number followed by the whole log text.
            SendFeedback("Updater", $"{dist.SerialNumber}\r\n{logBox.Text}");
        }

        /// <summary>
        /// Fetches the signing key from feedback_url into hashkey. Returns false on a non-success
        /// status (also filling ErrorResponse) or on any exception.
        /// </summary>
        public static bool GetFeedback()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                    ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    HttpResponseMessage resp = client.GetAsync(feedback_url).Result;
                    if (!resp.IsSuccessStatusCode)
                    {
                        ErrorResponse = resp.StatusCode.ToString() + "\n" + resp.Content.ReadAsStringAsync().Result;
                        return false;
                    }
                    hashkey = resp.Content.ReadAsStringAsync().Result.TrimEnd(new char[] { '\r', '\n' });
                }
            }
            catch {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Base64-encodes the text, signs it, and posts filename, text and sign as form fields to
        /// feedback_url. It returns false if the key cannot be fetched or the post fails.
        /// Exceptions from the post itself are not caught here.
        /// </summary>
        public static bool SendFeedback(string filename, string text)
        {
            if (!GetFeedback())
                return false;
            using (HttpClient client = new HttpClient())
            {
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ToBase64Transform transform = new ToBase64Transform();
                byte[] b = Encoding.Default.GetBytes(text);
                int offset = 0;
                byte[] output = new byte[transform.OutputBlockSize];
                List<byte> newbytes = new List<byte>();
                // Each step advances offset by InputBlockSize and appends one OutputBlockSize
                // block. TransformFinalBlock then encodes the remainder, with padding.
                while (b.Length - offset > transform.InputBlockSize)
                {
                    transform.TransformBlock(b, offset, b.Length - offset, output, 0);
                    offset += transform.InputBlockSize;
                    newbytes.AddRange(output);
                }
                output = transform.TransformFinalBlock(b, offset, b.Length - offset);
                newbytes.AddRange(output);
                MD5 md5 = MD5.Create();
                // The signature is MD5(filename bytes) XOR MD5(Base64 text bytes) XOR the first 16
                // bytes parsed from hashkey. For this loop, hashkey must yield at least 16 bytes.
                byte[] first = md5.ComputeHash(Encoding.Default.GetBytes(filename));
                byte[] second = md5.ComputeHash(newbytes.ToArray());
                byte[] third = hashkey.ToByteArray();
                byte[] result = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    result[i] = (byte)(first[i] ^ second[i] ^ third[i]);
                }
                Dictionary<string, string> o = new Dictionary<string, string>();
                o["filename"] = filename;
                o["text"] = Encoding.Default.GetString(newbytes.ToArray());
                // Sent as 32 uppercase hex characters.
                o["sign"] = result.ToByteString(0);
                FormUrlEncodedContent content = new FormUrlEncodedContent(o);
                HttpResponseMessage response = client.PostAsync(feedback_url, content).Result;
                string res = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    // On failure, ErrorResponse holds only the body here, without the status code
                    // the other methods include.
                    ErrorResponse = response.Content.ReadAsStringAsync().Result;
                    return false;
                }
                return true;
            }
        }

        private void bVersion_Click(object sender, EventArgs e)
        {
            // Resets the state first, so a failed query leaves bUpdate disabled and no stale URL
            // behind.
            bUpdate.Enabled = false;
            _url = string.Empty;
            _pid = 0;
            if (ProgUpdate.SelectedIndex < 0 || string.IsNullOrEmpty(ProgPath.Text))
                return;
            string ver = GetUpdateVersion(((Prog)ProgUpdate.SelectedIndex).ToString().Replace('_','-'));
            if (string.IsNullOrEmpty(ver))
            {
                logBox.AppendText($"Не смог получить версию\r\n");
            }
            else
            {
                // The reply is split into "timestamp|version|url". RemoveEmptyEntries drops empty
                // fields, which would shift the later indices.
                string[] parts = ver.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // The first field's characters are read as year (0–3), month (4–5), day (6–7),
                // hour (8–9) and minute (10–11). Seconds are set to 0.
                DateTime d = new DateTime(int.Parse(parts[0].Substring(0, 4)), int.Parse(parts[0].Substring(4, 2)), int.Parse(parts[0].Substring(6, 2)),
                        int.Parse(parts[0].Substring(8, 2)), int.Parse(parts[0].Substring(10, 2)), 0);
                int[] iVer = parts[1].Split('.').Select(p => int.Parse(p)).ToArray();
                _pid = 0;
                // parts[2] is the download URL. _pid stays 0, so a manual update neither stops nor
                // restarts any process.
                _url = parts[2];
                logBox.AppendText($"Текущая версия для обновления:{parts[1]} от {d.ToShortDateString()}\r\n");
                bUpdate.Enabled = true;
            }
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            SetUpdate(_url, _pid);
        }

        private void Updater_Load(object sender, EventArgs e)
        {
        }

        private void Updater_Shown(object sender, EventArgs e)
        {
            // Running from Shown rather than the constructor lets the form appear first. DoEvents
            // lets it finish painting before the blocking update.
            if (!string.IsNullOrEmpty(_url))
            {
                Application.DoEvents();
                SetUpdate(_url, _pid);
            }
        }
    }
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // With no arguments the form opens in interactive mode. Exactly two arguments select
            // automatic mode, and any other count exits without a window.
            if (args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Updater());
            }
            else if (args.Length == 2)
            {
                string url = null;
                int pid = 0;
                foreach (string s in args)
                {
                    // Each argument is matched by its prefix, in either order. Unknown arguments
                    // are ignored.
                    if (s.StartsWith("-url:"))
                        url = s.Substring(5);
                    else if (s.StartsWith("-pid:"))
                        int.TryParse(s.Substring(5), out pid);
                }
                // Exits when the URL is missing or the pid is absent, zero or unparsable.
                if (string.IsNullOrEmpty(url) || pid == 0)
                    return;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Updater(url, pid));
            }
        }
    }
    static class Util
    {
        /// <summary>
        /// Converts bytes to uppercase hex from index onward. A len of -1 means up to the end, and
        /// the loop also stops at the array's end. For example, {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string ToByteString(this byte[] data, int index, int len = -1)
        {
            string s = "";
            if (len == -1)
                len = data.Length - index;
            for (int i = index; i < index + len && i < data.Length; i++)
            {
                byte b = data[i];
                s += b.ToString("X2");
            }
            return s;
        }

        /// <summary>
        /// Parses hex pairs into bytes, ignoring case. An empty input gives an empty array. An odd
        /// length is padded with "0", so "abc" becomes "abc0", giving 0xAB and 0xC0. Parsing stops
        /// at the first pair holding a non-hex character and keeps the bytes read so far.
        /// </summary>
        public static byte[] ToByteArray(this string data)
        {
            char[] abc = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };
            List<byte> p = new List<byte>();
            if (string.IsNullOrEmpty(data))
                return p.ToArray();
            if (data.Length % 2 > 0)
                data += "0";
            for (int i = 0; i < data.Length; i += 2)
            {
                string t = data.Substring(i, 2);
                if (!abc.Contains(t.ToLower()[0]) || !abc.Contains(t.ToLower()[1]))
                    break;
                byte b = byte.Parse(t, System.Globalization.NumberStyles.HexNumber);
                p.Add(b);
            }
            return p.ToArray();
        }
    }
}
