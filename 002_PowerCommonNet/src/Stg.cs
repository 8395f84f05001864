/*
 * Wraps StorageNet in a COM-visible storage object and turns its .NET API into the COM interfaces
 * listed on Stg. Most members follow one pattern. They read a COM enumerator index by index into a
 * List of driver records, call the matching base method, and wrap the returned list in a TRepl* or
 * TMS* object. In the Enum and Get methods, the out value stays null unless the base returns
 * rsr_OK. Subclasses pick the server type by setting SType in their constructors, and
 * ConfigActiveX depends on that value. The static register and unregister functions write and
 * remove the registry values that pair the four ProgID strings with their CLSIDs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using MSSQLDrvDotNet;
using PowerCommon;

namespace PowerCommonNet
{

    /// <summary>
    /// ClassInterfaceType.None means COM clients see only the listed interfaces, with
    /// IPowerDataStorage as the default one. Stg carries no Guid or ProgId of its own; the
    /// subclasses at the end of the file carry them.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IPowerDataStorage))]
    public class Stg : StorageNet, IPowerDataStorage, IMSLogView, IReportSupport, 
        IViewerSupport, IReplicationSupport, IReplicationDestSupport,
        IReplicationDestSupport2, IReplicationDestSupport3, IQueueInfo, IGroupStorageExt
    {
        /// <summary>
        /// Each ProgID string is used twice: as a value name under the storage-objects key, and as
        /// the default value of its CLSID key. MSSQLProgID and MySQLProgID are
        /// character-for-character equal to the ProgId attributes on MSSQLStorage and MySQLStorage,
        /// so a change here must be made there too.
        /// </summary>
        internal const string MSSQLProgID = "База данных MSSQL.Net";
        internal const string MySQLProgID   = "База данных MySQL.Net";
        internal const string OracleProgID   = "База данных Oracle.Net";
        internal const string FirebirdProgID = "База данных Firebird.Net";

        /// <summary>
        /// Writes all four ProgID/CLSID pairs whatever type t is, so registering any one class
        /// registers every entry. Guid.ToString("B") gives the braced form with lowercase hex, and
        /// ToUpper turns, for example, {ab12...} into {AB12...}; that uppercase form is used both
        /// as the value data and in the CLSID key names.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // CreateSubKey opens the key when it already exists, so registering again just
            // overwrites the same values.
            using (RegistryKey rk = Registry.LocalMachine.CreateSubKey("SOFTWARE\\BridaVex\\Энергоресурсы\\Power storage objects"))
            {
                rk.SetValue(MSSQLProgID, StorageNet.guidMSSQL.ToString("B").ToUpper(), RegistryValueKind.String);
                rk.SetValue(MySQLProgID, StorageNet.guidMySQL.ToString("B").ToUpper(), RegistryValueKind.String);
                rk.SetValue(OracleProgID, StorageNet.guidOracle.ToString("B").ToUpper(), RegistryValueKind.String);
                rk.SetValue(FirebirdProgID, StorageNet.guidFirebird.ToString("B").ToUpper(), RegistryValueKind.String);
            }
            // Passing null as the value name writes the key's default value, which gives each
            // CLSID key its ProgID string as a readable name.
            using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey("CLSID\\" + StorageNet.guidMSSQL.ToString("B").ToUpper()))
            {
                rk.SetValue(null, MSSQLProgID, RegistryValueKind.String);
            }
            using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey("CLSID\\" + StorageNet.guidMySQL.ToString("B").ToUpper()))
            {
                rk.SetValue(null, MySQLProgID, RegistryValueKind.String);
            }
            using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey("CLSID\\" + StorageNet.guidOracle.ToString("B").ToUpper()))
            {
                rk.SetValue(null, OracleProgID, RegistryValueKind.String);
            }
            using (RegistryKey rk = Registry.ClassesRoot.CreateSubKey("CLSID\\" + StorageNet.guidFirebird.ToString("B").ToUpper()))
            {
                rk.SetValue(null, FirebirdProgID, RegistryValueKind.String);
            }

        }

        /// <summary>
        /// Removes only the named values; the CLSID default values written at registration are left
        /// alone. Passing false means values that are already gone do not throw. OpenSubKey returns
        /// null if the key itself is missing, and then there is nothing to remove.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BridaVex\\Энергоресурсы\\Power storage objects", true))
            {
                if (rk == null)
                    return;
                rk.DeleteValue(MSSQLProgID, false);
                rk.DeleteValue(MySQLProgID, false);
                rk.DeleteValue(OracleProgID, false);
                rk.DeleteValue(FirebirdProgID, false);
            }            
        }

        /// <summary>
        /// SType is not set here; the subclass constructors set it after this constructor has run.
        /// </summary>
        public Stg()
            : base()
        {
        }

        #region Overrided methods
        /// <summary>
        /// Each factory override returns the wrapper type for its collection and passes this
        /// storage to it, plus the device ID, parameter ID or start time where the factory takes
        /// one.
        /// </summary>
        protected override Devices _CreateDevices()
        {
            return new TMSDevices(this);
        }

        protected override Jobs _CreateJobs()
        {
            return new TMSJobs(this);
        }

        protected override Log _CreateLog(int DeviceID)
        {
            return new TMyLog(this, DeviceID);
        }

        protected override Users _CreateUsers()
        {
            return new TMSUsers(this);
        }

        protected override Measures _CreateMeasures(int AParamID)
        {
            // The third constructor argument is passed as null.
            return new TMSMeasures(this, AParamID, null);
        }

        protected override ReportValues _CreateReportValues(TReportQueryResult AList)
        {
            // The report-values wrapper gets only the query result, with no reference to this
            // storage.
            return new TMSReportValues(AList);
        }

        protected override LogSessions _CreateLogSessions(DateTime ATimeFrom)
        {
            return new TMyLogSessions(this, ATimeFrom);
        }
        #endregion

        /// <summary>
        /// Any exception from the base log-on is shown in a modal message box and reported as
        /// lrUnableOpenStorage. COM callers therefore get a result code instead of an error, but
        /// the call does not return until the box is closed.
        /// </summary>
        public TLogONResult LogON(string aUserName, string aPassword, string aSettings)
        {
            TLogONResult result = TLogONResult.lrUnableOpenStorage;
            try
            {
                result = base.LogON(aUserName, aPassword, aSettings);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                result = TLogONResult.lrUnableOpenStorage;
            }
            return result;
        }

        #region IPowerDataStorage Members

        /// <summary>
        /// The body is empty, so calling it has no effect.
        /// </summary>
        public void FlushBuffers()
        {
        }

        /// <summary>
        /// new hides the inherited property so COM sees the interface type. The as cast yields
        /// null, rather than throwing, if the base object does not implement IDevices. Jobs, Log,
        /// Users and ActiveUser below work the same way.
        /// </summary>
        public new IDevices Devices
        {
            get 
            {
                return base.Devices as IDevices;
            }
        }

        public new IJobs Jobs
        {
            get 
            {
                return base.Jobs as IJobs;
            }
        }

        public new ILog Log
        {
            get 
            {
                return base.Log as ILog;
            }
        }

        public new IUsers Users
        {
            get 
            {
                return base.Users as IUsers;
            }
        }

        public new IUser ActiveUser
        {
            get 
            {
                return base.ActiveUser as IUser;
            }
        }

        /// <summary>
        /// Returns a fixed braced class-id string chosen by SType; an SType outside the four cases
        /// gives an empty string. The MarshalAs attribute makes the getter hand COM callers a BSTR.
        /// </summary>
        public string ConfigActiveX
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get
            {
                switch (SType)
                {
                    case ServerTypes.stMSSQL:
                        return "{D7A86291-B3EC-4D65-9724-19AA9D91ED14}";
                    case ServerTypes.stMySQL:
                        return "{0B4EAAD4-3816-4317-A3F3-A8FD07873E3A}";
                    case ServerTypes.stOracle:
                        return "{CFB016BF-E21A-41C0-9B1F-0C595C59209B}";
                    case ServerTypes.stFirebird:
                        return "{D433D13C-BDCD-4185-B125-9AC98C7744A6}";
                }

                return "";
            }
        }

        public string LogActiveX
        {
            get
            {
                return "{37687CAB-C492-4A07-862C-FA32D2CFF7F2}";
            }
        }

        /// <summary>
        /// Always reports 0.
        /// </summary>
        public int DataModule
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// These explicit implementations send the interface members to the inherited members of
        /// the same name.
        /// </summary>
        bool IPowerDataStorage.LogOFF()
        {
            return this.LogOFF();
        }

        bool IPowerDataStorage.Refresh()
        {
            return this.Refresh();
        }

        bool IPowerDataStorage.Connected
        {
            get
            {
                return this.Connected;
            }
        }

        #endregion

        #region IMSLogView Members

        /// <summary>
        /// new hides the base method; the as cast returns null if the snapshot object does not
        /// implement IMSLogSessions.
        /// </summary>
        public new IMSLogSessions MakeSnapShot(DateTime ATimeFrom)
        {
            return base.MakeSnapShot(ATimeFrom) as IMSLogSessions;
        }

        bool IMSLogView.DropLog()
        {
            return base.DropLog();
        }

        #endregion

        #region IQueueInfo Members

        /// <summary>
        /// Exposes the base PendingItems count through IQueueInfo only.
        /// </summary>
        int IQueueInfo.PendingItems
        {
            get
            {
                return base.PendingItems;
            }
        }

        #endregion

        #region IReplicationDestSupport Members

        /// <summary>
        /// Commit and RollBack both return rsr_OK without doing any work here. Each Create call
        /// below goes straight to the base on its own.
        /// </summary>
        public TReplSupportResult Commit()
        {
            return TReplSupportResult.rsr_OK;
        }

        public TReplSupportResult CreateAdapter(int DeviceID, string Name, string Description, int Order, int LogicalID, int TypeID, string TypeName, out int AdapterID)
        {
            return base.CreateAdapter(DeviceID, Name, Description, Order, LogicalID, TypeID, TypeName, out AdapterID);
        }

        public TReplSupportResult CreateDevice(string Name, int Type_ID, string Type_Name, string CLSID, string Description, string Data, out int DeviceID)
        {
            return base.CreateDevice(Name, Type_ID, Type_Name, CLSID, Description, Data, out DeviceID);
        }

        /// <summary>
        /// Copies the COM enumerator into CreateMeasuresEnumerator records. An enumerator with
        /// Count 0 is passed to the base as an empty list. If the result is anything but rsr_OK,
        /// Success is null; otherwise Success holds the base's list as an int array.
        /// </summary>
        public TReplSupportResult CreateMeasures(ICreateMeasuresEnumerator MeasureEnum, [MarshalAs(UnmanagedType.LPArray)] out object Success)
        {
            List<int> FSuccess = new List<int>();
            List<CreateMeasuresEnumerator> FEnum = new List<CreateMeasuresEnumerator>();
            for (int i = 0; i < MeasureEnum.Count; i++)
            {
                CreateMeasuresEnumerator item = new CreateMeasuresEnumerator();
                item.Identifier = MeasureEnum.get_Identifier(i);
                item.IsDefault = MeasureEnum.get_IsDefault(i);
                item.IsMultiplier = MeasureEnum.get_IsMultiplier(i);
                item.Koeff = MeasureEnum.get_Koeff(i);
                item.MeasureID = MeasureEnum.get_MeasureID(i);
                item.Name = MeasureEnum.get_Name(i);
                // ParamID is read through the enumerator's default indexer, not through a named
                // getter.
                item.ParamID = MeasureEnum[i];
                FEnum.Add(item);
            }
            TReplSupportResult result = base.CreateMeasures(FEnum, out FSuccess);
            if (result != TReplSupportResult.rsr_OK)
                Success = null;
            else
                Success = FSuccess.ToArray();
            return result;
        }

        /// <summary>
        /// Success is set to a plain object first, so the out parameter has a value on the early
        /// return. Count 0 returns rsr_Failed without calling the base, unlike CreateMeasures and
        /// CreateParams, which pass an empty list through.
        /// </summary>
        public TReplSupportResult CreateParamData(int DeviceID, int AdapterID, bool RewriteData, ICreateParamDataEnum DataEnum, out object Success)
        {
            Success = new object();
            if (DataEnum.Count == 0)
                return TReplSupportResult.rsr_Failed;

            List<int> lSuccess = new List<int>();
            List<ReplRecordData> fEnum = new List<ReplRecordData>();
            for (int i = 0; i < DataEnum.Count; i++)
            {
                ReplRecordData rec = new ReplRecordData();
                rec.MValue = DataEnum.get_MeasureValue(i);
                rec.Value = DataEnum.get_Value(i);
                // RecID comes from the default indexer.
                rec.RecID = DataEnum[i];
                rec.ParamID = DataEnum.get_Param_ID(i);
                fEnum.Add(rec);
            }
            // DeviceID and AdapterID are not passed on; Success is returned as an array, as in the
            // other Create methods.
            TReplSupportResult result = base.CreateParamData(RewriteData, fEnum, out lSuccess);
            Success = lSuccess.ToArray();
            return result;
        }

        /// <summary>
        /// Name is read through the default indexer. ParamIDs is set from the base's list whatever
        /// the result code is.
        /// </summary>
        public TReplSupportResult CreateParams(int DeviceID, int AdapterID, ICreateParamsEnumerator ParamEnum, out object ParamIDs)
        {
            List<int> lParam = new List<int>();
            List<CreateParamEnumerator> fEnum = new List<CreateParamEnumerator>();
            for (int i = 0; i < ParamEnum.Count; i++)
            {
                CreateParamEnumerator rec = new CreateParamEnumerator();
                rec.LogicalID = ParamEnum.get_LogicalID(i);
                rec.MeasureID = ParamEnum.get_MeasureID(i);
                rec.Mul_Koeff = ParamEnum.get_Mul_Koeff(i);
                rec.Name = ParamEnum[i];
                rec.Order = ParamEnum.get_Order(i);
                rec.ParamType = ParamEnum.get_ParamType(i);
                rec.Status = ParamEnum.get_Status(i);
                rec.ValueType = ParamEnum.get_ValueType(i);
                fEnum.Add(rec);
            }
            
            TReplSupportResult result = base.CreateParams(DeviceID, AdapterID, fEnum, out lParam);
            ParamIDs = lParam.ToArray();
            return result;
        }

        /// <summary>
        /// The incoming enumerator is cast to ICreateRecordsEnum2, so an object without that
        /// interface throws InvalidCastException before anything is read. RecTime comes from the
        /// default indexer and ID from get_RecordIndex. DeviceID is not passed to the base; only
        /// the adapter ID and method type are.
        /// </summary>
        public TReplSupportResult CreateRecords(int DeviceID, int AdapterID, int Method_type, ICreateRecordsEnum RecEnum, out object RecordIDs)
        {
            TReplSupportResult result;
            List<int> lRecords;
            List<ReplRecord2> fRecords = new List<ReplRecord2>();
            ICreateRecordsEnum2 fRecEnums = (ICreateRecordsEnum2)RecEnum;

            for (int i = 0; i < fRecEnums.Count; i++)
            {
                ReplRecord2 rec = new ReplRecord2();
                rec.Status = fRecEnums.get_Status(i);
                rec.RecTime = fRecEnums[i];
                rec.ID = fRecEnums.get_RecordIndex(i);
                fRecords.Add(rec);
            }
            result = base.CreateRecords(AdapterID, Method_type, fRecords, out lRecords);
            RecordIDs = lRecords.ToArray();
            return result;
        }

        public TReplSupportResult RollBack()
        {
            return TReplSupportResult.rsr_OK;
        }
        #endregion

        #region IReplicationDestSupport2 Members

        /// <summary>
        /// Turns the base's bool into 0 for success and -1 for failure.
        /// </summary>
        public int ClearLog(int ADeviceID, DateTime ATimeFrom, DateTime ATimeTo)
        {
            return base.ClearLog(ADeviceID, ATimeFrom, ATimeTo) ? 0 : -1;
        }

        /// <summary>
        /// The as cast returns null if the copied object does not implement IDevice.
        /// </summary>
        public IDevice CopyDevice(int aID)
        {
            return base.CopyDevice(aID) as IDevice;
        }

        #endregion

        /// <summary>
        /// The WithID methods pass caller-chosen IDs straight to the base, unlike CreateAdapter and
        /// CreateDevice, which return new IDs through out parameters.
        /// </summary>
        public TReplSupportResult CreateActionWithID(int aID_Action, int aID_Job, int aID_Device, string aActionName, int aActionType, bool aIsEnabled, string aActionData, int aActionOrder)
        {
            return base.CreateActionWithID(aID_Action, aID_Job, aID_Device, aActionName, aActionType, aIsEnabled, aActionData, aActionOrder);
        }

        public TReplSupportResult CreateAdapterWithID(int DeviceID, string Name, string Description, int Order, int LogicalID, int TypeID, string TypeName, int AdapterID)
        {
            return base.CreateAdapterWithID(DeviceID, Name, Description, Order, LogicalID, TypeID, TypeName, AdapterID);
        }

        public TReplSupportResult CreateDeviceWithID(int DeviceID, string Name, int Type_ID, string Type_Name, string CLSID, string Description, string Data)
        {
            return base.CreateDeviceWithID(DeviceID, Name, Type_ID, Type_Name, CLSID, Description, Data);
        }

        public TReplSupportResult CreateJobWithID(int AJobID, string AJobName, bool AIsEnabled, int AStartMode, DateTime AStartTime, DateTime AOffsetTime, DateTime AMaxExecTime, string AJobOptions)
        {
            return base.CreateJobWithID(AJobID, AJobName, AIsEnabled, AStartMode, AStartTime, AOffsetTime, AMaxExecTime, AJobOptions);
        }

        /// <summary>
        /// DeviceID is accepted for the interface but not passed on; the base call takes the
        /// adapter ID only.
        /// </summary>
        public TReplSupportResult CreateParameterWithID(int ParameterID, int DeviceID, int AdapterID, string Name, int ValueType, int ParamType, int LogicalID, int ParamOrder, double Koeff, int ParamStatus, int MeasureID)
        {
            return base.CreateParameterWithID(ParameterID, AdapterID, Name, ValueType, ParamType, LogicalID, ParamOrder, Koeff, ParamStatus, MeasureID);
        }

        /// <summary>
        /// ParamEnum arrives as a raw IUnknown pointer. Marshal.GetObjectForIUnknown gets a managed
        /// object for it, and the cast to ICreateParamsEnumerator2 throws if that object lacks the
        /// interface. LogicalID is stored in the record's Identifier field, and Name comes from the
        /// default indexer.
        /// </summary>
        public TReplSupportResult CreateParametersWithID(int DeviceID, int AdapterID, IntPtr ParamEnum, out object ParamIDs)
        {
            ICreateParamsEnumerator2 fFullParamEnum = (ICreateParamsEnumerator2)Marshal.GetObjectForIUnknown(ParamEnum);
            List<TDB_ParamRecExt> fList = new List<TDB_ParamRecExt>();
            for (int i = 0; i < fFullParamEnum.Count; i++)
            {
                TDB_ParamRecExt rec = new TDB_ParamRecExt();
                rec.ID = fFullParamEnum.get_ID(i);
                rec.Identifier = fFullParamEnum.get_LogicalID(i);
                rec.MeasureID = fFullParamEnum.get_MeasureID(i);
                rec.MulKoeff = fFullParamEnum.get_Mul_Koeff(i);
                rec.Name = fFullParamEnum[i];
                rec.Order = fFullParamEnum.get_Order(i);
                rec.OverloadValue = fFullParamEnum.get_OverloadValue(i);
                rec.ParamType = fFullParamEnum.get_ParamType(i);
                rec.Status = fFullParamEnum.get_Status(i);
                rec.ValueType = fFullParamEnum.get_ValueType(i);
                fList.Add(rec);
            }
            int[] fIDs;
            // The int array from the base is handed back in ParamIDs as it is, whatever the result
            // code.
            TReplSupportResult result = base.CreateParametersWithID(AdapterID, fList, out fIDs);
            ParamIDs = fIDs;
            return result;

        }

        #region IReplicationDestSupport3 Members

        /// <summary>
        /// Only AParamID reaches the base; the device and adapter IDs are ignored.
        /// </summary>
        public IMeasures GetMeasures(int ADeviceID, int AAdapterID, int AParamID)
        {
            return base.GetMeasures(AParamID) as IMeasures;
        }

        /// <summary>
        /// AParamList must be an int[]; any other type throws InvalidCastException. The base result
        /// is not returned directly: its ReportQueryResult is rewrapped in a new TMSReportValues.
        /// </summary>
        public IReportValues GetVarValues(int ADeviceID, int AAdapterID, object AParamList, _RptVarType AVarType, DateTime ATimeStart, DateTime ATimeFinish, double ATimeInc)
        {
            List<int> fIDs = new List<int>((int[])AParamList);
            ReportValues fValues = base.GetVarValues(ADeviceID, AAdapterID, fIDs, AVarType, ATimeStart, ATimeFinish, ATimeInc);
            return new TMSReportValues(fValues.ReportQueryResult);
        }

        public IRecordEnumerator RequestRecords(int ADeviceID, int AAdapterID, int ADBType, Object AParamIDs, DateTime AStartTime, DateTime AFinishTime)
        {
            // A value that is not an int[] becomes null through the as cast, and new
            // List<int>(null) then throws ArgumentNullException.
            return new TMSRecordEnumerator(base.RequestRecords(ADeviceID, AAdapterID, ADBType, new List<int>(AParamIDs as int[]), AStartTime, AFinishTime));
        }

        /// <summary>
        /// Follows the pattern of the Enum methods that come after it. AList stays null unless the
        /// base returns rsr_OK. On rsr_OK the base list is wrapped together with the device ID, and
        /// with the adapter ID where one is given, so the enumerator can report them back.
        /// </summary>
        public TReplSupportResult EnumAdaptersFull_Unbuffered(int ADeviceID, out IReplAdaptersEnumeratorFull AList)
        {
            List<TDB_AdapterFullRec> FAList;
            AList = null;
            TReplSupportResult result = base.EnumAdaptersFull_Unbuffered(ADeviceID, out FAList);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplAdaptersFullEnumerator(ADeviceID, FAList);
            return result;
        }

        public TReplSupportResult EnumAdapters_Unbuffered(int ADeviceID, out IReplAdaptersEnumerator AList)
        {
            List<TDB_AdapterRec> FAdapters;
            AList = null;
            TReplSupportResult result = base.EnumAdapters_Unbuffered(ADeviceID, out FAdapters);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplAdaptersEnumerator(ADeviceID, FAdapters);
            return result;
        }

        public TReplSupportResult EnumDevicesFull_Unbuffered(out IReplDevicesFullEnumerator AList)
        {
            List<TDB_DeviceFullRec> FDevices;
            AList = null;
            TReplSupportResult result = base.EnumDevicesFull_Unbuffered(out FDevices);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplDevsFullEnumerator(FDevices);
            return result;
        }

        public TReplSupportResult EnumDevices_Unbuffered(out IReplDevicesEnumerator AList)
        {
            List<TDB_DeviceRec> FDevs;
            AList = null;
            TReplSupportResult result = base.EnumDevices_Unbuffered(out FDevs);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplDevsEnumerator(FDevs);
            return result;
        }

        public TReplSupportResult EnumParamsFull_Unbuffered(int ADeviceID, int AAdapterID, out IReplParamsEnumeratorFull AList)
        {
            List<TDB_ParamFullRec> FList;
            AList = null;
            TReplSupportResult result = base.EnumParamsFull_Unbuffered(ADeviceID, AAdapterID, out FList);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplParamsFullEnumerator(ADeviceID, AAdapterID, FList);
            return result;
        }

        public TReplSupportResult EnumParams_Unbuffered(int ADeviceID, int AAdapterID, out IReplParamsEnumerator AList)
        {
            List<TDB_ParamRec> FList;
            AList = null;
            TReplSupportResult result = base.EnumParams_Unbuffered(ADeviceID, AAdapterID, out FList);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplParamsEnumerator(ADeviceID, AAdapterID, FList);
            return result;
        }

        /// <summary>
        /// Recs is built only on rsr_OK; MaxRecCnt and the time range are passed through unchanged.
        /// </summary>
        public TReplSupportResult GetDataRecords(int DeviceID, int AdapterID, int MethodType, DateTime FromTime, DateTime ToTime, int MaxRecCnt, out IReplRecordsEnumerator Recs)
        {
            List<ReplRecord2> fRecords;
            Recs = null;
            TReplSupportResult result = base.GetDataRecords(DeviceID, AdapterID, MethodType, FromTime, ToTime, MaxRecCnt, out fRecords);
            if (result == TReplSupportResult.rsr_OK)
                Recs = new TReplRecordsEnumerator(fRecords);
            return result;
        }

        public TReplSupportResult GetDeviceData(int ADeviceID, out IReplDevicesFullEnumerator AList)
        {
            List<TDB_DeviceFullRec> FList;
            AList = null;
            TReplSupportResult result = base.GetDeviceData(ADeviceID, out FList);
            if (result == TReplSupportResult.rsr_OK)
                AList = new TReplDevsFullEnumerator(FList);
            return result;
        }

        public TReplSupportResult GetFirstRecTime(int ADeviceID, int AAdapterID, int AMethod, out DateTime AFirstTime)
        {
            return base.GetFirstRecTime(ADeviceID, AAdapterID, AMethod, out AFirstTime);
        }

        public TReplSupportResult GetLastRecTime(int ADeviceID, int AAdapterID, int AMethod, out DateTime ALastTime)
        {
            return base.GetLastRecTime(ADeviceID, AAdapterID, AMethod, out ALastTime);
        }

        /// <summary>
        /// ARecIDs must be an int[]; the cast throws for any other type before the base is called.
        /// </summary>
        public TReplSupportResult GetRecordsValues(Object ARecIDs, out IReplRecordsDataEnum Data)
        {
            List<ReplRecordData> fValues;
            Data = null;
            List<int> fRecIDs = new List<int>((int[])ARecIDs);
            TReplSupportResult result = base.GetRecordsValues(fRecIDs, out fValues);
            if (result == TReplSupportResult.rsr_OK)
                Data = new TReplRecordsDataEnumerator(fValues);
            return result;
        }

        #endregion

        #region IGroupStorageExt METHODS

        /// <summary>
        /// The TGrInfo built first is replaced by the base's out value. Its fields are then copied
        /// into the COM TGroupInfo whatever the result code, so on failure the caller still gets
        /// whatever the base left there.
        /// </summary>
        public short GetGroupInfo(int GroupID, out TGroupInfo groupInfo)
        {

            TGrInfo FGroupInfo = new TGrInfo();
            short result = base.GetGroupInfo(GroupID, out FGroupInfo);
            groupInfo = new TGroupInfo();
            groupInfo.Description = FGroupInfo.Description;
            groupInfo.DeviceID = FGroupInfo.DeviceID;
            groupInfo.GroupID = FGroupInfo.GroupID;
            groupInfo.GroupType = FGroupInfo.GroupType;
            groupInfo.Name = FGroupInfo.Name;
            groupInfo.Options = FGroupInfo.Options;
            groupInfo.Order = FGroupInfo.Order;
            groupInfo.OwnerID = FGroupInfo.OwnerID;

            return result;
        }

        /// <summary>
        /// Only GroupID is copied back after the base call. A GroupID set by the base therefore
        /// reaches the caller through the ref parameter, but other fields the base might change do
        /// not.
        /// </summary>
        public short SetGroupInfo(ref TGroupInfo groupInfo)
        {
            TGrInfo FGroupInfo = new TGrInfo();
            FGroupInfo.Description = groupInfo.Description;
            FGroupInfo.DeviceID = groupInfo.DeviceID;
            FGroupInfo.GroupID = groupInfo.GroupID;
            FGroupInfo.GroupType = groupInfo.GroupType;
            FGroupInfo.Name = groupInfo.Name;
            FGroupInfo.Options = groupInfo.Options;
            FGroupInfo.Order = groupInfo.Order;
            FGroupInfo.OwnerID = groupInfo.OwnerID;
            short result = base.SetGroupInfo(ref FGroupInfo);
            groupInfo.GroupID = FGroupInfo.GroupID;
            return result;
        }

        /// <summary>
        /// These explicit group members pass each call straight to the base with no conversion.
        /// </summary>
        int IGroupStorageExt.GetGroupItems(int GroupID, out byte[] items)
        {
            return base.GetGroupItems(GroupID, out items);
        }

        int IGroupStorageExt.GetGroupItemsCount(int GroupID)
        {
            return base.GetGroupItemsCount(GroupID);
        }

        int IGroupStorageExt.GetGroupDevices(int GroupID, out int[] DeviceIDs)
        {
            return base.GetGroupDevices(GroupID, out DeviceIDs);
        }

        int IGroupStorageExt.DropGroup(int GroupID)
        {
            return base.DropGroup(GroupID);
        }

        int IGroupStorageExt.CopyGroup(int srcItemID, int newParentID)
        {
            return base.CopyGroup(srcItemID, newParentID);
        }

        #endregion

        /// <summary>
        /// Both transaction methods have empty bodies, so no transaction is started or ended here.
        /// </summary>
        public void EndTransAction()
        {
        }

        public void StartTransAction()
        {
        }
    }



    /// <summary>
    /// The Guid attribute gives the COM CLSID of this class. The constructor sets SType once Stg's
    /// constructor has run, which selects the stMSSQL case in ConfigActiveX.
    /// </summary>
    [ComVisible(true)]
    [Guid("332883DE-EFB1-4E04-BBD9-CAE0C3C3484E")]
    [ProgId("База данных MSSQL.Net")]
    public class MSSQLStorage : Stg
    {
        public MSSQLStorage()
        {
            SType = ServerTypes.stMSSQL;
        }
    }


    /// <summary>
    /// Same as MSSQLStorage, but with its own CLSID and SType set to stMySQL.
    /// </summary>
    [ComVisible(true)]
    [Guid("CEE4DE54-7427-4354-BE5C-224B5CEC1AFD")]
    [ProgId("База данных MySQL.Net")]
    public class MySQLStorage : Stg
    {
        public MySQLStorage()
        {
            SType = ServerTypes.stMySQL;
        }
    }
}
