// Stand-in for the maker's update server: answers the Updater's version request
// (api.php?cmd=update&cat=<product>) on loopback with "yyyyMMddHHmm|version|url" read from versions.txt,
// and an error status for a product the file doesn't know.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public class UpdateServer
    {
        readonly HttpListener listener = new HttpListener();
        readonly string dataFile;

        public UpdateServer(string prefix, string dataFile)
        {
            this.dataFile = dataFile;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    string line = ctx.Request.QueryString["cmd"] == "update" ? Find(ctx.Request.QueryString["cat"]) : null;
                    ctx.Response.StatusCode = line == null ? 404 : 200;
                    byte[] body = Encoding.UTF8.GetBytes(line ?? "unknown product");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Close(); }

        string Find(string product)
        {
            return File.ReadAllLines(dataFile).Select(l => l.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2 && p[0] == product).Select(p => p[1] + "\r\n").FirstOrDefault();
        }

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/";
            var server = new UpdateServer(prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "versions.txt"));
            server.Start();
            Console.WriteLine("Update server stand-in on " + prefix + " (Ctrl+C stops)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
