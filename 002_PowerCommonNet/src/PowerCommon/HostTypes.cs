// Stand-in for the declarations of the metering host's type library (namespace PowerCommon) that 002
// uses and the files beside this one lack: the storage object interfaces, the replication, report and
// viewer interfaces, the enumerators the host hands in, and the structs. Only the members 002 implements
// or reads. The enums that the driver library's signatures also carry (TReplSupportResult, TValueType,
// TParamType, TJobStartMode, TUserPermission, _RptVarType) sit in the driver stand-in
// (stubs/MSSQLDrvDotNet/PowerCommonTypes.cs), which both assemblies reference.
// The host's log-on result is the driver's LogONResult (0 = success).
global using TLogONResult = MSSQLDrvDotNet.LogONResult;
using System;

namespace PowerCommon
{
    /// <summary>
    /// Devices of the storage, found either by stored id through ByID or by position through
    /// ByIndex beside Count; CreateDevice takes no arguments, and the settable members of IDevice
    /// are what remain to fill in.
    /// </summary>
    public interface IDevices
    {
        int Count { get; }
        IDevice ByID(int aID);
        IDevice ByIndex(int aIndex);
        IDevice CreateDevice();
    }

    /// <summary>
    /// Info, DeviceType, CLSID and Data are read-write text, while the parameter groups and the log
    /// are get-only, so the device hands these out and never takes a replacement.
    /// </summary>
    public interface IDevice
    {
        string Info { get; set; }
        string DeviceType { get; set; }
        string CLSID { get; set; }
        string Data { get; set; }
        IParameterGroups ParameterGroups { get; }
        ILog Log { get; }
    }

    public interface IMeasures
    {
        int Count { get; }
        IMeasure ByID(int aID);
        IMeasure ByIndex(int aIndex);
        /// <summary>
        /// CreateMeasure takes no id, while CreateMeasureByID takes the id from the caller.
        /// </summary>
        IMeasure CreateMeasure();
        IMeasure CreateMeasureByID(int aID);
    }

    public interface IMeasure
    {
        double Koeff { get; set; }
        bool IsMultiplier { get; set; }
        bool IsDefault { get; set; }
    }

    /// <summary>
    /// Navigation over one group's stored records: the first, the last, the neighbour of a given
    /// record, and a lookup by time that also takes an aEqual flag.
    /// </summary>
    public interface IGroupDatabase
    {
        int RecordCount { get; }
        IDatabaseRecord GetRecordByDate(DateTime aDateTime, bool aEqual);
        IDatabaseRecord GetFirstRecord();
        IDatabaseRecord GetLastRecord();
        IDatabaseRecord GetNextRecord(IDatabaseRecord aRecord);
        IDatabaseRecord GetPrevRecord(IDatabaseRecord aRecord);
        IDatabaseRecord CreateRecord(DateTime aDateTime, int aStatus);
    }

    /// <summary>
    /// IGroupDatabase2 and IGroupDatabase3 repeat RecordCount instead of deriving from
    /// IGroupDatabase, so a class implementing all three satisfies every RecordCount with one
    /// public property.
    /// </summary>
    public interface IGroupDatabase2
    {
        int RecordCount { get; }
        /// <summary>
        /// Differs from CreateRecord only by the extra aRecordID; IDatabaseRecord2.RecordID is the
        /// matching settable member.
        /// </summary>
        IDatabaseRecord CreateRecord2(DateTime aDateTime, int aStatus, int aRecordID);
    }

    public interface IGroupDatabase3
    {
        int RecordCount { get; }
        /// <summary>
        /// The parameter is picked by index (ParamIndex), not by id, together with a double value
        /// to match.
        /// </summary>
        IDatabaseRecord GetLastRecordByParamValue(int ParamIndex, double Value);
    }

    public interface IDatabaseRecord
    {
        int ID { get; }
        DateTime DateTime { get; set; }
        int Status { get; set; }
        IDatabaseValues ParamValues { get; }
    }

    /// <summary>
    /// Repeats ID, DateTime and Status of IDatabaseRecord with identical types, so one
    /// implementation of those members serves both interfaces, and adds the settable RecordID.
    /// </summary>
    public interface IDatabaseRecord2
    {
        int ID { get; }
        DateTime DateTime { get; set; }
        int Status { get; set; }
        int RecordID { get; set; }
    }

    public interface IDatabaseValues
    {
        int Count { get; }
        /// <summary>
        /// ByID and ByIndex return TDatabaseValue, a struct, by value, so changing its fields
        /// alters only the caller's copy; the only write member here is SetParamValue.
        /// </summary>
        TDatabaseValue ByID(int aID);
        TDatabaseValue ByIndex(int aIndex);
        /// <summary>
        /// Takes both the parameter value and the measure value, the same pair of doubles that
        /// TDatabaseValue carries, and reports the outcome as a bool.
        /// </summary>
        bool SetParamValue(int aID_PARAMETER, double aParamValue, double aMeasureValue);
    }

    /// <summary>Значение параметра в записи; ID = -1, если значения нет.</summary>
    public struct TDatabaseValue { public int ID; public double Value; public double MeasureValue; }

    /// <summary>
    /// The get_ prefix declares indexed reads as methods, since C# interfaces cannot declare named
    /// indexed properties; the second form returns TFastViewerRecord2, which adds RecordID to the
    /// fields of TFastViewerRecord.
    /// </summary>
    public interface IRecordEnumerator2
    {
        TFastViewerRecord get_RecordHeaderByIDX(int aIndex);
        TFastViewerRecord2 get_RecordHeaderByIdx2(int aIndex);
    }

    public struct TFastViewerRecord { public int REC_ID; public DateTime DateTime; public short HasIncorrect; }
    public struct TFastViewerRecord2 { public int REC_ID; public int RecordID; public DateTime DateTime; public short HasIncorrect; }

    public interface IUsers
    {
        int Count { get; }
        IUser ByID(int aID);
        IUser ByIndex(int aIndex);
        IUser ByLogin(string aLogin);
        IUser CreateUser(string aLogin, string aName, string aPassword, TUserPermission aPermission);
    }

    public interface IUser
    {
        int ID { get; }
        string Login { get; set; }
        string Password { get; set; }
        string Info { get; set; }
        TUserPermission Permission { get; set; }
    }

    public interface IJobs
    {
        int Count { get; }
        IJob ByID(int aID);
        IJob ByIndex(int aIndex);
        IJob CreateJob();
    }

    /// <summary>
    /// Start, offset and maximum execute times are all DateTime; the start mode here is the
    /// TJobStartMode enum.
    /// </summary>
    public interface IJob
    {
        TJobStartMode StartMode { get; set; }
        bool IsEnabled { get; set; }
        DateTime StartTime { get; set; }
        DateTime OffsetTime { get; set; }
        DateTime MaxExecuteTime { get; set; }
        IJobActions Actions { get; }
    }

    /// <summary>
    /// Options sits on an interface of its own beside IJob, so code that needs a job's options must
    /// reach IJobEx separately.
    /// </summary>
    public interface IJobEx
    {
        string Options { get; set; }
    }

    public interface IJobActions
    {
        int Count { get; }
        IJobAction ByID(int aID);
        IJobAction ByIndex(int aIndex);
        IJobAction CreateAction();
    }

    public interface IJobAction
    {
        int DeviceID { get; set; }
        int ActionID { get; set; }
        bool IsEnabled { get; set; }
        string ActionData { get; set; }
        int Order { get; set; }
    }

    /// <summary>
    /// LogRecords takes a DateTime and returns ILogRecords, which is read by position through
    /// get_ByIndex against Count.
    /// </summary>
    public interface ILog
    {
        bool CreateLogMessage(string aMessage, string aInfo, DateTime aDateTime);
        ILogRecords LogRecords(DateTime aDateTime);
    }

    /// <summary>
    /// Declares the same CreateLogMessage signature as ILog, so on a class implementing both, one
    /// public method satisfies them both.
    /// </summary>
    public interface IExtendedLog
    {
        bool CreateLogMessage(string aMessage, string aInfo, DateTime aDateTime);
    }

    public interface ILogRecords
    {
        int Count { get; }
        ILogRecord get_ByIndex(int aIndex);
    }

    public interface ILogRecord
    {
        DateTime DateTime { get; }
        string Message { get; }
        string DeviceName { get; }
        string UserName { get; }
    }

    public interface IReportSupport
    {
        /// <summary>
        /// Takes a device, an adapter, a parameter list typed as object, a variable kind, a time
        /// range and a step given as a double; the answer is read through IReportValues.
        /// </summary>
        IReportValues GetVarValues(int ADeviceID, int AAdapterID, object AParamList, _RptVarType AVarType, DateTime ATimeStart, DateTime ATimeFinish, double ATimeInc);
        IMeasures GetMeasures(int ADeviceID, int AAdapterID, int AParamID);
    }

    /// <summary>
    /// Results are laid out as intervals and parameters: get_Intervals is indexed against
    /// IntervalCount and get_ParamVals against ParamCount, and each parameter's values are read
    /// through its own Count and get_Values.
    /// </summary>
    public interface IReportValues
    {
        int IntervalCount { get; }
        int ParamCount { get; }
        TTimeInterval get_Intervals(int aIndex);
        IReportParam get_ParamVals(int aIndex);
    }

    public interface IReportParam
    {
        int ParamID { get; }
        int Count { get; }
        int AllValues { get; }
        TParamEnhValue get_Values(int aIndex);
    }

    public struct TTimeInterval { public DateTime Start; public DateTime Finish; }
    public struct TParamEnhValue { public int IsNull; public double Value; }

    public interface IViewerSupport
    {
        IRecordEnumerator RequestRecords(int ADeviceID, int AAdapterID, int ADBType, object AParamIDs, DateTime AStartTime, DateTime AFinishTime);
    }

    /// <summary>
    /// Each method returns TReplSupportResult and hands its data back through an out parameter.
    /// </summary>
    public interface IReplicationSupport
    {
        TReplSupportResult EnumDevices_Unbuffered(out IReplDevicesEnumerator AList);
        TReplSupportResult EnumDevicesFull_Unbuffered(out IReplDevicesFullEnumerator AList);
        TReplSupportResult GetDeviceData(int ADeviceID, out IReplDevicesFullEnumerator AList);
        TReplSupportResult EnumAdapters_Unbuffered(int ADeviceID, out IReplAdaptersEnumerator AList);
        TReplSupportResult EnumAdaptersFull_Unbuffered(int ADeviceID, out IReplAdaptersEnumeratorFull AList);
        TReplSupportResult EnumParams_Unbuffered(int ADeviceID, int AAdapterID, out IReplParamsEnumerator AList);
        TReplSupportResult EnumParamsFull_Unbuffered(int ADeviceID, int AAdapterID, out IReplParamsEnumeratorFull AList);
        /// <summary>
        /// GetFirstRecTime and GetLastRecTime take the same device, adapter and method arguments
        /// and give the time through an out DateTime.
        /// </summary>
        TReplSupportResult GetFirstRecTime(int ADeviceID, int AAdapterID, int AMethod, out DateTime AFirstTime);
        TReplSupportResult GetLastRecTime(int ADeviceID, int AAdapterID, int AMethod, out DateTime ALastTime);
        /// <summary>
        /// Takes the same device, adapter and method triple as the time queries, plus a time window
        /// and MaxRecCnt; the record ids, passed as object, go to GetRecordsValues.
        /// </summary>
        TReplSupportResult GetDataRecords(int DeviceID, int AdapterID, int MethodType, DateTime FromTime, DateTime ToTime, int MaxRecCnt, out IReplRecordsEnumerator Recs);
        TReplSupportResult GetRecordsValues(object ARecIDs, out IReplRecordsDataEnum Data);
    }

    public struct TReplRecord { public int ID; public DateTime RecTime; public int Status; }
    /// <summary>
    /// TReplRecordData refers to a TReplRecord through RecID and carries both Value and MValue for
    /// each parameter.
    /// </summary>
    public struct TReplRecordData { public int RecID; public int ParamID; public double Value; public double MValue; }

    /// <summary>
    /// Creation methods give new ids back through out parameters (DeviceID, AdapterID, ParamIDs,
    /// RecordIDs), and the list outputs arrive typed as object.
    /// </summary>
    public interface IReplicationDestSupport
    {
        TReplSupportResult Commit();
        TReplSupportResult RollBack();
        TReplSupportResult CreateDevice(string Name, int Type_ID, string Type_Name, string CLSID, string Description, string Data, out int DeviceID);
        TReplSupportResult CreateAdapter(int DeviceID, string Name, string Description, int Order, int LogicalID, int TypeID, string TypeName, out int AdapterID);
        TReplSupportResult CreateParams(int DeviceID, int AdapterID, ICreateParamsEnumerator ParamEnum, out object ParamIDs);
        TReplSupportResult CreateMeasures(ICreateMeasuresEnumerator MeasureEnum, out object Success);
        TReplSupportResult CreateRecords(int DeviceID, int AdapterID, int Method_type, ICreateRecordsEnum RecEnum, out object RecordIDs);
        TReplSupportResult CreateParamData(int DeviceID, int AdapterID, bool RewriteData, ICreateParamDataEnum DataEnum, out object Success);
    }

    public interface IReplicationDestSupport2
    {
        int ClearLog(int ADeviceID, DateTime ATimeFrom, DateTime ATimeTo);
        IDevice CopyDevice(int aID);
        void StartTransAction();
        void EndTransAction();
    }

    /// <summary>
    /// The WithID forms take each id from the caller, where the creation methods of
    /// IReplicationDestSupport return a new one through out.
    /// </summary>
    public interface IReplicationDestSupport3
    {
        TReplSupportResult CreateDeviceWithID(int DeviceID, string Name, int Type_ID, string Type_Name, string CLSID, string Description, string Data);
        TReplSupportResult CreateAdapterWithID(int DeviceID, string Name, string Description, int Order, int LogicalID, int TypeID, string TypeName, int AdapterID);
        TReplSupportResult CreateParameterWithID(int ParameterID, int DeviceID, int AdapterID, string Name, int ValueType, int ParamType, int LogicalID, int ParamOrder, double Koeff, int ParamStatus, int MeasureID);
        /// <summary>
        /// Unlike CreateParams, this takes its parameter enumerator as an IntPtr rather than as
        /// ICreateParamsEnumerator.
        /// </summary>
        TReplSupportResult CreateParametersWithID(int DeviceID, int AdapterID, IntPtr ParamEnum, out object ParamIDs);
        /// <summary>
        /// AStartMode is an int here, while IJob.StartMode is TJobStartMode.
        /// </summary>
        TReplSupportResult CreateJobWithID(int AJobID, string AJobName, bool AIsEnabled, int AStartMode, DateTime AStartTime, DateTime AOffsetTime, DateTime AMaxExecTime, string AJobOptions);
        TReplSupportResult CreateActionWithID(int aID_Action, int aID_Job, int aID_Device, string aActionName, int aActionType, bool aIsEnabled, string aActionData, int aActionOrder);
    }

    /// <summary>Измерения, которые хост передаёт для создания; индексатор — id параметра.</summary>
    public interface ICreateMeasuresEnumerator
    {
        int Count { get; }
        int this[int aIndex] { get; }
        /// <summary>
        /// get_MeasureID and get_Identifier are separate ints per entry, beside the name, the
        /// coefficient and the two flags that IMeasure also carries.
        /// </summary>
        int get_MeasureID(int aIndex);
        int get_Identifier(int aIndex);
        string get_Name(int aIndex);
        double get_Koeff(int aIndex);
        bool get_IsMultiplier(int aIndex);
        bool get_IsDefault(int aIndex);
    }

    /// <summary>Параметры для создания; индексатор — имя параметра.</summary>
    public interface ICreateParamsEnumerator
    {
        int Count { get; }
        string this[int aIndex] { get; }
        int get_Order(int aIndex);
        int get_LogicalID(int aIndex);
        int get_ValueType(int aIndex);
        int get_ParamType(int aIndex);
        double get_Mul_Koeff(int aIndex);
        int get_Status(int aIndex);
        int get_MeasureID(int aIndex);
    }

    /// <summary>
    /// Derives from ICreateParamsEnumerator, so an instance can be passed wherever the base is
    /// taken, such as CreateParams, and adds an id and an overload value per entry.
    /// </summary>
    public interface ICreateParamsEnumerator2 : ICreateParamsEnumerator
    {
        int get_ID(int aIndex);
        double get_OverloadValue(int aIndex);
    }

    /// <summary>
    /// Declares only Count; the time, status and record index of each entry are reachable only
    /// through ICreateRecordsEnum2.
    /// </summary>
    public interface ICreateRecordsEnum
    {
        int Count { get; }
    }

    /// <summary>Записи для создания; индексатор — время записи.</summary>
    public interface ICreateRecordsEnum2 : ICreateRecordsEnum
    {
        DateTime this[int aIndex] { get; }
        int get_Status(int aIndex);
        int get_RecordIndex(int aIndex);
    }

    /// <summary>Значения для создания; индексатор — id записи.</summary>
    public interface ICreateParamDataEnum
    {
        int Count { get; }
        int this[int aIndex] { get; }
        /// <summary>
        /// Each entry pairs the record id from the indexer with a parameter id, a value and a
        /// measure value, the same shape as TReplRecordData.
        /// </summary>
        int get_Param_ID(int aIndex);
        double get_Value(int aIndex);
        double get_MeasureValue(int aIndex);
    }

    public interface IGroupStorageExt
    {
        /// <summary>
        /// GetGroupInfo and SetGroupInfo return short while the other methods return int;
        /// SetGroupInfo takes the struct by ref, so the implementation can write back into the
        /// caller's copy.
        /// </summary>
        short GetGroupInfo(int GroupID, out TGroupInfo groupInfo);
        short SetGroupInfo(ref TGroupInfo groupInfo);
        /// <summary>
        /// Items come back as raw bytes and device ids as an int array, each through out;
        /// GetGroupItemsCount gives the number of items without fetching them.
        /// </summary>
        int GetGroupItems(int GroupID, out byte[] items);
        int GetGroupItemsCount(int GroupID);
        int GetGroupDevices(int GroupID, out int[] DeviceIDs);
        int DropGroup(int GroupID);
        int CopyGroup(int srcItemID, int newParentID);
    }

    public struct TGroupInfo
    {
        public int GroupID; public int OwnerID; public string Name; public int GroupType; public int Order;
        public int DeviceID; public string Options; public string Description;
    }

    /// <summary>Элемент управления хоста, показывающий хранилище (LogX).</summary>
    public interface IStorageActiveX
    {
        /// <summary>
        /// Storage is settable, so the storage shown can be replaced on an existing control.
        /// </summary>
        IPowerDataStorage Storage { get; set; }
    }
}
