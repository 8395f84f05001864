using System;
using System.IO;
using System.Net;
using System.Text;

namespace PatientControl
{
    /// <summary>
    /// Обращения к серверу API термометров (адрес в MainForm.CurrentSettings.APISetting).
    /// </summary>
    static class APICalling
    {
        /// <summary>
        /// Причина последней неудачи.
        /// </summary>
        internal static string Error { get; private set; }

        /// <summary>
        /// Запрос method к path/id с телом body (JSON). null — неудача (причина в Error), иначе текст ответа; пустой — OK.
        /// </summary>
        internal static string GetData(string path, string id, string method, string body)
        {
            Error = null;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(MainForm.CurrentSettings.APISetting.Url), path + "/" + id));
                request.Method = method;
                request.Timeout = 15000;
                if (body != null)
                {
                    var bytes = Encoding.UTF8.GetBytes(body);
                    request.ContentType = "application/json";
                    using (var stream = request.GetRequestStream())
                        stream.Write(bytes, 0, bytes.Length);
                }
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // Ответ сервера с кодом ошибки дописывается к причине.
                var reply = (ex as WebException)?.Response;
                Error = "Ошибка обращения к серверу API: " + ex.Message + (reply == null ? "" : " " + new StreamReader(reply.GetResponseStream(), Encoding.UTF8).ReadToEnd());
                return null;
            }
        }
    }
}
