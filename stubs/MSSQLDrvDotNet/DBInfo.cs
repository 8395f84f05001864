// Stand-in for the driver library's list of known databases: read from a plain ini file at
// DBInfo.ini_file_path, one section per database:
//   [Имя базы]
//   id={guid of this entry}
//   clsid={CLSID of the storage class, e.g. CEE4DE54-7427-4354-BE5C-224B5CEC1AFD for MySQL}
//   settings=Server=127.0.0.1;Port=3306;Database=power;User ID=power;Password=power
//   lastLogin=Administrator
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MSSQLDrvDotNet
{
    public class DBInfo
    {
        /// <summary>Файл списка баз; по умолчанию DBInfo.ini рядом с программой.</summary>
        public static string ini_file_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBInfo.ini");

        public string Name;
        public string id;
        public string clsid;
        public string settings;
        public string lastLogin;
        /// <summary>Пароль последнего входа; только в памяти, в файл не пишется.</summary>
        public string lastPass;

        /// <summary>Базы из файла списка; null, если файла нет или в нём нет ни одной базы.</summary>
        public static DBInfo[] enumAvalDBs()
        {
            if (!File.Exists(ini_file_path)) return null;
            List<DBInfo> res = new List<DBInfo>();
            DBInfo cur = null;
            foreach (string raw in File.ReadAllLines(ini_file_path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    res.Add(cur = new DBInfo { Name = line.Substring(1, line.Length - 2) });
                else if (cur != null && line.Contains("=") && !line.StartsWith(";"))
                {
                    string value = line.Substring(line.IndexOf('=') + 1).Trim();
                    switch (line.Substring(0, line.IndexOf('=')).Trim())
                    {
                        case "id": cur.id = value; break;
                        case "clsid": cur.clsid = value; break;
                        case "settings": cur.settings = value; break;
                        case "lastLogin": cur.lastLogin = value; break;
                    }
                }
            }
            return res.Count == 0 ? null : res.ToArray();
        }

        /// <summary>Записывает key=value в секцию section файла path (заменяя прежнее значение).</summary>
        internal static void WriteValue(string path, string section, string key, string value)
        {
            List<string> lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : new string[0]);
            int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }
            int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
            if (end < 0) end = lines.Count;
            int at = lines.FindIndex(start + 1, end - start - 1, l => l.Contains("=") && l.Substring(0, l.IndexOf('=')).Trim() == key);
            if (at >= 0) lines[at] = key + "=" + value;
            else lines.Insert(end, key + "=" + value);
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }
}
