// Action below is the tile state; files that import System and PowerExt both read it under this name.
global using Action = PowerExt.Action;

using System;

namespace PowerExt
{
    /// <summary>
    /// Состояние термометра (плитки). Значения совпадают с битами состояния показаний:
    /// (status &amp; 6) даёт btn_alarm/charging, запись без данных (255) — реагирование персонала.
    /// </summary>
    public enum Action
    {
        /// <summary>Обычное показание</summary>
        none = 0,
        /// <summary>Нет событий (исходное состояние плитки)</summary>
        Clear = 1,
        /// <summary>Нажата кнопка "Вызов" (eParamStatus.Call)</summary>
        btn_alarm = 2,
        /// <summary>Термометр на зарядке</summary>
        charging = 4,
        /// <summary>Превышена температура тревоги</summary>
        max_temp = 8,
        /// <summary>Реагирование персонала (запись без данных)</summary>
        btn_reaction = 255,
    }
}

namespace PatientControl
{
    /// <summary>
    /// Логические номера параметров термометра (adapter_parameters.LOGICAL_ID).
    /// </summary>
    public enum EParameter
    {
        Temperature = 1,
        Temp = Temperature,
        Voltage = 2,
        Status = 3,
    }

    /// <summary>
    /// Биты параметра "Состояние".
    /// </summary>
    [Flags]
    public enum eParamStatus : byte
    {
        Call = 2,
    }

    /// <summary>
    /// Новое состояние термометра для MainForm.ReportProgress.
    /// </summary>
    class DeviceAction
    {
        public Action Action { get; set; }
        public PowerExt.devices device { get; set; }
        public PowerExt.acc_RealDevice real_device { get; set; }
        public DateTime ActionTime { get; set; }
        public PowerExt.records ActionRecord { get; set; }
    }
}
