// Stand-in for the thermometer API server that 001's APICalling posts to (address: the program's setting APISetting):
// POST api/rt/<code> with {"timer":..,"max_temp":..} stores them as period_def and max_temp in DEVICE_DATA.properties of
// that thermometer's devices row (as the real server does once the device confirms) and answers empty;
// POST api/rt/load with a JSON array of thermometers registers each one (devices row, adapter with the Temperature, Voltage and
// Status parameters, acc_RealDevice of the thermometer type) and answers a line for each one it could not register. Nothing else.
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
        // The device type whose GUID 001 looks for (Extantion.Termometers).
        const string TermometerType = "{0341FD43-5FB0-44AF-905A-BD736CF17F50}";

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
                return JToken.Parse(text) is JArray terms ? Load(terms) : throw new InvalidOperationException("a JSON array is expected");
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
                Scalar(c, "UPDATE devices SET DEVICE_DATA = @p0 WHERE DEVICE_ID = @p1", Encoding.UTF8.GetBytes(data.ToString(Formatting.None)), id);
            }
            return "";
        }

        /// <summary>Registers the thermometers {code, name, invent_num, min_battery, max_temp, period_def}; an empty answer means all were.</summary>
        string Load(JArray terms)
        {
            var errors = new StringBuilder();
            object type = null;
            using (var c = new MySqlConnection(connectionString))
            {
                c.Open();
                foreach (var term in terms)
                {
                    string code = (string)term["code"], name = (string)term["name"];
                    if (string.IsNullOrEmpty(code) || Scalar(c, "SELECT id FROM acc_RealDevice WHERE code = @p0", code) != null)
                    {
                        errors.AppendLine(string.IsNullOrEmpty(code) ? "Термометр без кода не заведён" : "Термометр " + code + " уже заведён");
                        continue;
                    }
                    type = type ?? Scalar(c, "SELECT ID FROM devices_type WHERE type_guid = @p0", TermometerType)
                        ?? Scalar(c, "INSERT INTO devices_type (TYPE_NAME, type_guid) VALUES ('Термометр', @p0); SELECT LAST_INSERT_ID()", TermometerType);
                    var device = Scalar(c, "SELECT COALESCE(MAX(DEVICE_ID), 0) + 1 FROM devices");
                    var data = new JObject { ["properties"] = new JObject { ["min_battery"] = term["min_battery"], ["max_temp"] = term["max_temp"], ["period_def"] = term["period_def"] } };
                    Scalar(c, "INSERT INTO devices (DEVICE_ID, DEVICE_NAME, DEVICE_DATA) VALUES (@p0, @p1, @p2)", device, name, Encoding.UTF8.GetBytes(data.ToString(Formatting.None)));
                    var adapter = Scalar(c, "INSERT INTO adapters (ID_DEVICE, ADAPTER_NAME) VALUES (@p0, @p1); SELECT LAST_INSERT_ID()", device, name);
                    var parameters = new[] { "Temperature", "Voltage", "Status" }; // LOGICAL_ID 1, 2, 3 as 001's EParameter
                    for (int i = 0; i < parameters.Length; i++)
                        Scalar(c, "INSERT INTO adapter_parameters (ID_ADAPTER, LOGICAL_ID, PARAMETER_NAME) VALUES (@p0, @p1, @p2)", adapter, i + 1, parameters[i]);
                    Scalar(c, "INSERT INTO acc_RealDevice (Name, code, INVENT_NUM, device_type_id, device_id) VALUES (@p0, @p1, @p2, @p3, @p4)", name, code, (string)term["invent_num"], type, device);
                }
            }
            return errors.ToString();
        }

        static object Scalar(MySqlConnection c, string sql, params object[] values)
        {
            var command = new MySqlCommand(sql, c);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command.ExecuteScalar();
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
