using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.Odbc;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections.Concurrent;


namespace PowerCommon
{
    /// <summary>
    /// Because the interface is IUnknown-only, calls are bound by vtable slot and the DispId values
    /// are not used for dispatch. The declaration order of every member below is the contract and
    /// must match the native interface exactly.
    /// </summary>
    [ComImport]
    [GuidAttribute("49001653-AF7F-4F53-90FB-93CDB138F8C9")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplAdaptersEnumeratorFull : IReplAdaptersEnumerator
    {
        /// <summary>
        /// Количество адаптеров.
        /// </summary>
        [DispId(201)]
        int Count { get; }
        /// <summary>
        /// Возвращает имя адаптера для соответствующего порядкового номера.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        string get_Name(int aIndex);
        /// <summary>
        /// The index runs from 0 to Count - 1, as for get_Name. This member sits between get_Name
        /// and DeviceID in slot order, so it has to stay here even though it has no comment of its
        /// own.
        /// </summary>
        int get_LogicalID(int aIndex);
        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        [DispId(101)]
        int DeviceID { get; }
        /// <summary>
        /// Возвращает относительный порядок адаптеров
        /// </summary>
        int get_Order(int aIndex);
        /// <summary>
        /// Возвращает тип адаптера.
        /// </summary>
        int get_TypeID(int aIndex);
        /// <summary>
        /// Возвращает текст типа адаптера.
        /// </summary>
        string get_TypeName(int aIndex);
        /// <summary>
        /// Возвращает описание адаптера
        /// </summary>
        string get_Desc(int aIndex);
    }

    /// <summary>
    /// The base device list is repeated slot for slot by IReplDevicesFullEnumerator, so its member
    /// order is fixed by that interface as well.
    /// </summary>
    [ComImport]
    [GuidAttribute("FCDC77F8-9A77-459B-9460-279BEB94CE1E")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplDevicesEnumerator
    {
        /// <summary>
        /// Количество устройств.
        /// </summary>
        [DispId(201)]
        int Count { get; }
        /// <summary>
        /// Возвращает имя устройства для соответствующего порядкового номера.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        string get_Name(int aIndex);
        /// <summary>
        /// Возвращает тип устройства. (IDiscretIOModel - модел прибора)
        /// </summary>
        int get_DevType(int aIndex);
        /// <summary>
        /// Возвращает текст типа устройства. (IDiscretIOModel - модел прибора)
        /// </summary>
        string get_DevTypeName(int aIndex);
        /// <summary>
        /// CLSID COM-объекта для соответствующего устройства.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        string get_CLSID(int aIndex);
    }

    /// <summary>
    /// The members of IReplDevicesEnumerator are repeated in the same order so they fill the first
    /// slots. get_Description and get_Data follow as slots six and seven.
    /// </summary>
    [ComImport]
    [GuidAttribute("69F9425D-5407-480A-A26E-6E8798853655")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplDevicesFullEnumerator : IReplDevicesEnumerator
    {
        /// <summary>
        /// Количество устройств.
        /// </summary>
        [DispId(201)]
        int Count { get; }
        /// <summary>
        /// Возвращает имя устройства для соответствующего порядкового номера.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        string get_Name(int aIndex);
        /// <summary>
        /// Возвращает тип устройства. (IDiscretIOModel - модел прибора)
        /// </summary>
        int get_DevType(int aIndex);
        /// <summary>
        /// Возвращает текст типа устройства. (IDiscretIOModel - модел прибора)
        /// </summary>
        string get_DevTypeName(int aIndex);
        /// <summary>
        /// CLSID COM-объекта для соответствующего устройства.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        string get_CLSID(int aIndex);
        /// <summary>
        /// The index runs from 0 to Count - 1, like the other per-device getters.
        /// </summary>
        string get_Description(int aIndex);
        string get_Data(int aIndex);
    }

    /// <summary>
    /// get_Koeff is applied by multiplication when get_IsMultiplier is true and by division when it
    /// is false. For example, a raw 5000 with a coefficient of 1000 gives 5000000 or 5.
    /// </summary>
    [ComImport]
    [GuidAttribute("989F35E3-AD12-40FE-BAD6-C046C68FA7F0")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplMeasureEnumerator
    {
        /// <summary>
        /// Количество измерений.
        /// </summary>
        [DispId(201)]
        int Count { get; }
        /// <summary>
        /// Возвращает имя измерения для соответствующего порядкового номера.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        string get_Name(int aIndex);
        /// <summary>
        /// Возвращает коэффициент пересчета для соответствующего порядкового номера.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        double get_Koeff(int aIndex);
        /// <summary>
        /// Признак коэффициента пересчета для соответствующего порядкового номера.
        /// True - умножение,  False - деление
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        bool get_IsMultiplier(int aIndex);
        /// <summary>
        /// Возвращает признак перерасчета в текущую систему.
        /// True - пересчитывать, False - нет.
        /// Порядковый номер берется от 0 до Count - 1
        /// </summary>
        bool get_IsDefault(int aIndex);
        /// <summary>
        /// Возвращает идентификатор измерения для соответствующего порядкового номера.
        /// Порядковый номер берется от 0 до Count - 1.
        /// </summary>
        int get_Identifier(int aIndex);
    }

    /// <summary>
    /// The parameters here belong to one device and adapter, given by DeviceID and AdapterID. The
    /// index runs from 0 to Count - 1.
    /// </summary>
    [ComImport]
    [GuidAttribute("A28F436D-DB56-43AB-83D4-550A35CA159B")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplParamsEnumerator
    {
        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        [DispId(101)]
        int DeviceID { get; }
        /// <summary>
        /// Идентификатор адаптера
        /// </summary>
        [DispId(102)]
        int AdapterID { get; }
        /// <summary>
        /// Количество параметров
        /// </summary>
        [DispId(103)]
        int Count { get; }
        /// <summary>
        /// Возвращает относительный порядок параметра
        /// </summary>
        int get_Order(int aIndex);
        /// <summary>
        /// Возвращает идентификатор параметра
        /// </summary>
        int get_Identifier(int aIndex);
        /// <summary>
        /// Имя параметра
        /// </summary>
        string get_Name(int aIndex);
    }

    /// <summary>
    /// The base members are repeated in base order, and the extra members follow them. The index
    /// range for every get_ method is 0 to Count - 1.
    /// </summary>
    [ComImport]
    [GuidAttribute("CEA9EF02-1567-4540-9F46-E96AA6BC4C59")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplParamsEnumeratorFull : IReplParamsEnumerator
    {
        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        [DispId(101)]
        int DeviceID { get; }
        /// <summary>
        /// Идентификатор адаптера
        /// </summary>
        [DispId(102)]
        int AdapterID { get; }
        /// <summary>
        /// Количество параметров
        /// </summary>
        [DispId(103)]
        int Count { get; }
        /// <summary>
        /// Возвращает относительный порядок параметра
        /// </summary>
        int get_Order(int aIndex);
        /// <summary>
        /// Возвращает идентификатор параметра
        /// </summary>
        int get_Identifier(int aIndex);
        /// <summary>
        /// Имя параметра
        /// </summary>
        string get_Name(int aIndex);
        /// <summary>
        /// Возвращает тип параметра (Analog, Digital, String)
        /// </summary>
        TValueType get_ValueType(int aIndex);
        /// <summary>
        /// Возвращает тип значения параметра (Telesignal, Telemeasure)
        /// </summary>
        TParamType get_ParamType(int aIndex);
        /// <summary>
        /// Коэффициент числа, которые операция будет выполняться в соответствии из 1/1000
        /// </summary>
        double get_Mul_Koeff(int aIndex);
        /// <summary>
        /// Статус состояния параметра
        /// </summary>
        int get_Status(int aIndex);
        /// <summary>
        /// Идентификатор измерения параметра
        /// </summary>
        int get_MeasureID(int aIndex);
        /// <summary>
        /// Возвращает интерфейс списка измерений
        /// </summary>
        IReplMeasureEnumerator get_Measures(int aIndex);
    }

    /// <summary>
    /// This interface redeclares the whole IReplParamsEnumeratorFull layout with new, then adds
    /// get_OverloadValue as the last slot. The DispId values record the grouping but do not affect
    /// vtable calls.
    /// </summary>
    [ComImport]
    [GuidAttribute("2F832296-FDD1-4B53-9B13-13FAF0389B44")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplParamsEnumeratorFull2 : IReplParamsEnumeratorFull
    {
        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        [DispId(101)]
        new int DeviceID { get; }
        /// <summary>
        /// Идентификатор адаптера
        /// </summary>
        [DispId(102)]
        new int AdapterID { get; }
        /// <summary>
        /// Количество параметров
        /// </summary>
        [DispId(103)]
        new int Count { get; }
        /// <summary>
        /// Возвращает относительный порядок параметра
        /// </summary>
        [DispId(105)]
        new int get_Order(int aIndex);
        /// <summary>
        /// Возвращает идентификатор параметра
        /// </summary>
        [DispId(106)]
        new int get_Identifier(int aIndex);
        /// <summary>
        /// Имя параметра
        /// </summary>
        [DispId(107)]
        new string get_Name(int aIndex);
        /// <summary>
        /// Возвращает тип параметра (Analog, Digital, String)
        /// </summary>
        [DispId(201)]
        new TValueType get_ValueType(int aIndex);
        /// <summary>
        /// Возвращает тип значения параметра (Telesignal, Telemeasure)
        /// </summary>
        [DispId(202)]
        new TParamType get_ParamType(int aIndex);
        /// <summary>
        /// Коэффициент числа, которые операция будет выполняться в соответствии из 1/1000
        /// </summary>
        [DispId(203)]
        new double get_Mul_Koeff(int aIndex);
        /// <summary>
        /// Статус состояния параметра
        /// </summary>
        [DispId(204)]
        new int get_Status(int aIndex);
        /// <summary>
        /// Идентификатор измерения параметра
        /// </summary>
        [DispId(205)]
        new int get_MeasureID(int aIndex);
        /// <summary>
        /// Возвращает интерфейс списка измерений
        /// </summary>
        [DispId(206)]
        new IReplMeasureEnumerator get_Measures(int aIndex);
        /// <summary>
        /// Выхода на перегрузку
        /// </summary>
        [DispId(301)]
        double get_OverloadValue(int aIndex);
    }

    /// <summary>
    /// This is a per-parameter list of recorded values. The index runs from 0 to Count - 1.
    /// </summary>
    [ComImport]
    [Guid("62F97D76-B72F-493E-9838-D1FD8FF0C0C1")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplRecordsDataEnum
    {
        /// <summary>
        /// Here Count uses DispId 101, while the parameter enumerators use 103. Only the
        /// declaration order matters for IUnknown binding.
        /// </summary>
        [DispId(101)]
        int Count { get; }
        int get_Param_ID(int aIndex);
        /// <summary>
        /// get_Value and get_MValue are separate slots, and both take the same index as
        /// get_Param_ID.
        /// </summary>
        double get_Value(int aIndex);
        double get_MValue(int aIndex);
    }
    /// <summary>
    /// The three base members are repeated first so get_RRD and AllData land in slots five and six.
    /// </summary>
    [ComImport]
    [Guid("0FBCEEE2-71E8-41DF-A66F-60AD3CFE43D6")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplRecordsDataEnum2 : IReplRecordsDataEnum
    {
        [DispId(101)]
        new int Count { get; }
        [DispId(103)]
        new int get_Param_ID(int aIndex);
        [DispId(104)]
        new double get_Value(int aIndex);
        [DispId(105)]
        new double get_MValue(int aIndex);
        /// <summary>
        /// TReplRecordData is returned by value, so its field layout must match the native struct.
        /// </summary>
        [DispId(201)]
        TReplRecordData get_RRD(int aIndex);
        /// <summary>
        /// AllData is a 32-bit integer in this contract.
        /// </summary>
        [DispId(202)]
        int AllData { get; }
    }

    /// <summary>
    /// Each member occupies a vtable slot in declaration order after the IUnknown methods. The base
    /// members are declared again first so this interface's slots line up with the native layout:
    /// Count, get_RecTime, get_Status, get_RR, AllData. Moving or inserting a member shifts every
    /// later slot.
    /// </summary>
    [ComImport]
    [Guid("E761025E-8464-43E6-B742-CECDE4F3F175")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplRecordsEnum2 : IReplRecordsEnumerator
    {
        /// <summary>
        /// These members are declared without new, yet they still fill the first three slots in
        /// this order.
        /// </summary>
        [DispId(101)]
        int Count { get; }
        /// <summary>
        /// DateTime crosses COM as an OLE Automation DATE value.
        /// </summary>
        DateTime get_RecTime(int aIndex);
        int get_Status(int aIndex);
        /// <summary>
        /// TReplRecord is returned by value, so its layout must match the native struct.
        /// </summary>
        TReplRecord get_RR(int aIndex);
        [DispId(202)]
        int AllData { get; }
    }

    /// <summary>
    /// This has the same slot rule as IReplRecordsEnum2, but there is no get_RR here. AllDataPtr
    /// therefore sits in the fourth slot, so the two interfaces cannot be used in place of each
    /// other even though both start with the same three members.
    /// </summary>
    [ComImport]
    [Guid("36CF4580-D88C-49D6-8CC4-24332D615037")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplRecordsEnum3 : IReplRecordsEnumerator
    {
        [DispId(101)]
        new int Count { get; }
        [DispId(103)]
        new DateTime get_RecTime(int aIndex);
        [DispId(104)]
        new int get_Status(int aIndex);
        /// <summary>
        /// AllDataPtr is marshalled as a 32-bit integer.
        /// </summary>
        [DispId(202)]
        int AllDataPtr { get; }
    }

    /// <summary>
    /// This is the base record list. Its three slots are repeated at the start of IReplRecordsEnum2
    /// and IReplRecordsEnum3, so changing their order here or there breaks both derived interfaces.
    /// </summary>
    [ComImport]
    [GuidAttribute("97E2EFE0-0D80-43CA-92CD-0309081F03D5")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReplRecordsEnumerator
    {
        /// <summary>
        /// Количество записей.
        /// </summary>
        [DispId(101)]
        int Count { get; }
        /// <summary>
        /// Возвращает время записи.
        /// </summary>
        DateTime get_RecTime(int aIndex);
        /// <summary>
        /// Возвращает статус записи.
        /// </summary>
        int get_Status(int aIndex);
    }
}
