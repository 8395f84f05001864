// Stand-in for the thermometer API server that 001's APICalling posts to (address: the program's setting APISetting):
// POST api/rt/<code> with {"timer":..,"max_temp":..} stores them as period_def and max_temp in DEVICE_DATA.properties of
// that thermometer's devices row (as the real server does once the device confirms) and answers empty;
// POST api/rt/load with a JSON array of thermometers answers empty. Nothing else.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public class ApiServer
    {
        readonly HttpListener listener = new HttpListener();
        readonly string connectionString;

        public ApiServer(string prefix, string connectionString)
        {
            this.connectionString = connectionString;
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
                    string reply;
                    try { reply = Answer(ctx.Request); }
                    catch (Exception ex) { ctx.Response.StatusCode = 400; reply = ex.Message; }
                    byte[] body = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        string Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath.Trim('/').Split('/');
            if (request.HttpMethod != "POST" || path.Length != 3 || path[0] != "api" || path[1] != "rt")
                throw new InvalidOperationException("unknown request");
            string text;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                text = reader.ReadToEnd();
            if (path[2] == "load")
                return JToken.Parse(text) is JArray ? "" : throw new InvalidOperationException("a JSON array is expected");
            var param = JObject.Parse(text);
            using (var c = new MySqlConnection(connectionString))
            {
                c.Open();
                var select = new MySqlCommand("SELECT d.DEVICE_ID, d.DEVICE_DATA FROM acc_RealDevice r JOIN devices d ON d.DEVICE_ID = r.device_id WHERE r.code = @code", c);
                select.Parameters.AddWithValue("@code", Uri.UnescapeDataString(path[2]));
                object id;
                JObject data;
                using (var r = select.ExecuteReader())
                {
                    if (!r.Read())
                        throw new InvalidOperationException("unknown thermometer " + path[2]);
                    id = r.GetValue(0);
                    data = r.IsDBNull(1) ? new JObject() : JObject.Parse(Encoding.UTF8.GetString((byte[])r.GetValue(1)));
                }
                if (!(data["properties"] is JObject prop))
                    data["properties"] = prop = new JObject();
                prop["period_def"] = param["timer"];
                prop["max_temp"] = param["max_temp"];
                var update = new MySqlCommand("UPDATE devices SET DEVICE_DATA = @data WHERE DEVICE_ID = @id", c);
                update.Parameters.AddWithValue("@data", Encoding.UTF8.GetBytes(data.ToString(Formatting.None)));
                update.Parameters.AddWithValue("@id", id);
                update.ExecuteNonQuery();
            }
            return "";
        }

        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("ApiServer.exe \"<connection string of the program's database>\" [address, default: APISetting of the program]");
                return;
            }
            var settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PatientControl", "settings.json");
            string prefix = args.Length > 1 ? args[1]
                : (File.Exists(settings) ? (string)JObject.Parse(File.ReadAllText(settings))["APISetting"]?["Url"] : null) ?? "http://127.0.0.1:8085/";
            new ApiServer(prefix, args[0]).Start();
            Console.WriteLine("Thermometer API server stand-in on " + prefix + " (Ctrl+C stops)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
