using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Newtonsoft.Json;

namespace PatientControl
{
    /// <summary>
    /// Настройки программы (файл settings.json в папке пользователя).
    /// </summary>
    class ProgramSettings
    {
        /// <summary>
        /// Цвет плитки для каждого состояния термометра.
        /// </summary>
        public Dictionary<Action, Color> ActionColor { get; set; } = new Dictionary<Action, Color>
        {
            [Action.none] = Color.PaleGreen,
            [Action.Clear] = Color.PaleGreen,
            [Action.btn_alarm] = Color.Red,
            [Action.charging] = Color.LightSkyBlue,
            [Action.max_temp] = Color.Yellow,
            [Action.btn_reaction] = Color.Khaki,
        };

        /// <summary>Температура тревоги по умолчанию, °C</summary>
        public float Max_Temperature { get; set; } = 38;

        /// <summary>Поправка температуры по умолчанию, °C</summary>
        public float Def_Temp_Offset { get; set; } = 0;

        /// <summary>Напряжение полностью заряженной батареи, В</summary>
        public float max_battery { get; set; } = 3.0f;

        public APISetting APISetting { get; set; } = new APISetting();

        internal static string FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PatientControl", "settings.json");

        internal static ProgramSettings Load()
        {
            var settings = new ProgramSettings();
            if (File.Exists(FileName))
                JsonConvert.PopulateObject(File.ReadAllText(FileName), settings);
            return settings;
        }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }

    /// <summary>
    /// Адрес сервера API термометров.
    /// </summary>
    public class APISetting
    {
        public string Url { get; set; } = "http://127.0.0.1:8085/";
    }
}
