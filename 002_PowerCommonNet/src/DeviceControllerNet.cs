/*
 * Wraps storage classes from the imported libraries so that COM-facing interfaces can reach them;
 * nearly every member forwards to the base class and casts the result with "as", which yields null
 * when the object lacks the interface. The base classes build child objects through overridden
 * factory methods, so children reached through these wrappers are wrappers too: devices yield logs
 * and parameter groups, group databases yield records, records yield value lists, jobs yield
 * actions, and logs yield message lists. The enumerator classes give indexed access to plain lists
 * of replication and query data. Some of them also serialize a whole list into a pinned byte array
 * and return its address as an int. The four ConfigX subclasses differ only in the server type
 * passed to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using PowerCommon;
using PowerCommonNet;
using PC = PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet {
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	// MS SQL Server

	//------------------------------------------------------------------------------
	// Activex обертка
	//------------------------------------------------------------------------------
	[ComVisible(true)]
	[Guid("D7A86291-B3EC-4D65-9724-19AA9D91ED14")]
	[ClassInterface(ClassInterfaceType.None)]
	public class MSSQLConfigX : ConfigX, IPowerStorageActiveX {
		/// <summary>
		/// The server type given to ConfigX is the only thing that sets this class apart from the
		/// other three configuration classes.
		/// </summary>
		public MSSQLConfigX():base(ServerTypes.DRV_SQLDB) {
		}
		/// <summary>
		/// This is an explicit interface implementation, so Settings is reachable only through an
		/// IPowerStorageActiveX reference, and it reads and writes ConfigX.Settings directly.
		/// </summary>
		string IPowerStorageActiveX.Settings {
			get { return base.Settings; }
			set { base.Settings = value; }
		}
	}

	//------------------------------------------------------------------------------
	// MySQL
	//------------------------------------------------------------------------------
	[ComVisible(true)]
	[Guid("0B4EAAD4-3816-4317-A3F3-A8FD07873E3A")]
	[ClassInterface(ClassInterfaceType.None)]
	public class MySQLConfigX : ConfigX, IPowerStorageActiveX {
		/// <summary>
		/// Same pattern as MSSQLConfigX, with the MySQL server type passed to the base.
		/// </summary>
		public MySQLConfigX():base(ServerTypes.DRV_MYSQLDB) {
		}
		string IPowerStorageActiveX.Settings {
			get { return base.Settings; }
			set { base.Settings = value; }
		}
	}

	//------------------------------------------------------------------------------
	// Oracle
	//------------------------------------------------------------------------------
	[ComVisible(true)]
	[Guid("CFB016BF-E21A-41C0-9B1F-0C595C59209B")]
	[ClassInterface(ClassInterfaceType.None)]
	public class OracleConfigX : ConfigX, IPowerStorageActiveX {
		/// <summary>
		/// Same pattern as MSSQLConfigX, with the Oracle server type passed to the base.
		/// </summary>
		public OracleConfigX()
			:
			base(ServerTypes.DRV_ORACLE) {
		}
		string IPowerStorageActiveX.Settings {
			get { return base.Settings; }
			set { base.Settings = value; }
		}
	}

	//------------------------------------------------------------------------------
	// FireBird
	//------------------------------------------------------------------------------
	[ComVisible(true)]
	[Guid("D433D13C-BDCD-4185-B125-9AC98C7744A6")]
	[ClassInterface(ClassInterfaceType.None)]
	public class FbConfigX : ConfigX, IPowerStorageActiveX {

		/// <summary>
		/// Same pattern as MSSQLConfigX, with the FireBird server type passed to the base.
		/// </summary>
		public FbConfigX()
			:
			base(ServerTypes.DRV_FBDB) {
		}
		string IPowerStorageActiveX.Settings {
			get { return base.Settings; }
			set { base.Settings = value; }
		}

	}

	/// <summary>
	/// Presents a record's parameter values through IDatabaseValues. Lookups return TDatabaseValue
	/// instead of the base's extended value type.
	/// </summary>
	class TMSDatabaseValues : DatabaseValues, IDatabaseValues, IPowerObject {
		public TMSDatabaseValues(StorageNet AStorage, int ADeviceID,
				int AAdapterID, int ARecordID, int ADBType,
				List<int> AParams) : base(AStorage, ADeviceID, AAdapterID,
				ARecordID, ADBType, AParams) {
		}
		/// <summary>
		/// Value and MeasureValue are copied whether or not the value exists, and ID becomes -1
		/// when Exists is false. A missing parameter therefore comes back with ID -1 and whatever
		/// Value the base reported, so callers must test the ID rather than the value.
		/// </summary>
		private TDatabaseValue DB_ValueExt_to_Value(TDatabaseValueExt AVal) {
			TDatabaseValue xRes = new TDatabaseValue();
			xRes.Value = AVal.Value;
			xRes.MeasureValue = AVal.MeasureValue;
			if (AVal.Exists)
				xRes.ID = AVal.ID;
			else
				xRes.ID = -1;
			return xRes;
		}
		public TDatabaseValue ByID(int aID) {
			return DB_ValueExt_to_Value(base.ByID(aID));
		}
		public TDatabaseValue ByIndex(int aIndex) {
			return DB_ValueExt_to_Value(base.ByIndex(aIndex));
		}
		/// <summary>
		/// If the base storage does not implement IPowerDataStorage, the "as" cast makes this null
		/// rather than throwing.
		/// </summary>
		public IPowerDataStorage DataStorage {
			get { return base.DataStorage as IPowerDataStorage; }
		}
		int IDatabaseValues.Count {
			get { return base.Count; }
		}

		bool IDatabaseValues.SetParamValue(int aID_PARAMETER, double aParamValue, double aMeasureValue) {
			return base.SetParamValue(aID_PARAMETER, aParamValue, aMeasureValue);
		}

		bool IPowerObject.Refresh() {
			return base.Refresh();
		}
	}
	/// <summary>
	/// Presents a database record through IDatabaseRecord and IDatabaseRecord2. Both interfaces map
	/// ID, DateTime and Status onto the same base properties, so a change through either one is
	/// seen by the other.
	/// </summary>
	class TMSDatabaseRecord : DatabaseRecord, IDatabaseRecord, IPowerDataObject, IDatabaseRecord2, IPowerObject {
		public TMSDatabaseRecord(StorageNet AStorage, int ADeviceID, int AAdapterID,
				int ARecordID, int ADBType, List<int> AParams) : base(AStorage,
				ADeviceID, AAdapterID, ARecordID, ADBType, AParams) {
		}
		/// <summary>
		/// Overriding this factory makes the base's ParamValues a TMSDatabaseValues. The
		/// ParamValues property below depends on that, because a base object without
		/// IDatabaseValues would cast to null.
		/// </summary>
		protected override object CreateDatabaseValues() {
			return new TMSDatabaseValues(Storage, FDeviceID,
						FAdapterID, FRecordID, FDBType, FParams);
		}
		/// <summary>
		/// "new" hides the base member only for callers holding this type; through a base-class
		/// reference the base's DataStorage is still the one used.
		/// </summary>
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}

		public new IDatabaseValues ParamValues {
			get { return base.ParamValues as IDatabaseValues; }
		}
		bool IPowerDataObject.Update() {
			return base.Update();
		}
		string IPowerDataObject.Name {
			get { return base.Name; }
			set { base.Name = value; }
		}

		int IPowerDataObject.ID {
			get { return base.ID; }
		}

		bool IPowerDataObject.Drop() {
			return base.Drop();
		}

		int IDatabaseRecord2.ID {
			get { return base.ID; }
		}

		DateTime IDatabaseRecord2.DateTime {
			get {
				return base.DateTime;
			}
			set {
				base.DateTime = value;
			}
		}

		int IDatabaseRecord2.Status {
			get {
				return base.Status;
			}
			set {
				base.Status = value;
			}
		}

		int IDatabaseRecord2.RecordID {
			get {
				return base.RecordID;
			}
			set {
				base.RecordID = value;
			}
		}

		/// <summary>
		/// Same base ID as IDatabaseRecord2.ID; the two interfaces get separate entries only
		/// because each declares its own member.
		/// </summary>
		int IDatabaseRecord.ID {
			get { return base.ID; }
		}

		DateTime IDatabaseRecord.DateTime {
			get {
				return base.DateTime;
			}
			set {
				base.DateTime = value;
			}
		}

		int IDatabaseRecord.Status {
			get {
				return base.Status;
			}
			set {
				base.Status = value;
			}
		}
	}
	/// <summary>
	/// Presents a record group through three interface versions. Every record lookup and creation
	/// call returns a TMSDatabaseRecord, cast to IDatabaseRecord.
	/// </summary>
	class TMSGroupDatabase : GroupDatabase, IGroupDatabase, IGroupDatabase2, IGroupDatabase3, IPowerObject {
		public TMSGroupDatabase(StorageNet AStorage, int ADeviceID,
				int AAdapterID, int ADBType) : base(AStorage,
				ADeviceID, AAdapterID, ADBType) {
		}
		/// <summary>
		/// A new record inherits this group's device, adapter, database type and parameter list;
		/// only the record ID comes from the caller.
		/// </summary>
		protected override object CreateItemObj(int AID) {
			return new TMSDatabaseRecord(Storage, FDeviceID, FAdapterID, AID,
				FDBType, FParameters);
		}
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}

		public new IDatabaseRecord GetRecordByDate(DateTime aDateTime, bool aEqual) {
			return base.GetRecordByDate(aDateTime, aEqual) as IDatabaseRecord;
		}

		public new IDatabaseRecord GetFirstRecord() {
			return base.GetFirstRecord() as IDatabaseRecord;
		}

		public new IDatabaseRecord GetLastRecord() {
			return base.GetLastRecord() as IDatabaseRecord;
		}

		public new IDatabaseRecord GetLastRecordByParamValue(int ParamIndex, double Value) {
			return base.GetLastRecordByParamValue(ParamIndex,Value) as IDatabaseRecord;
		}

		/// <summary>
		/// The incoming record is cast back to DatabaseRecord, so an IDatabaseRecord that is not
		/// one of these wrappers reaches the base as null.
		/// </summary>
		public new IDatabaseRecord GetNextRecord(IDatabaseRecord aRecord) {
			return base.GetNextRecord(aRecord as DatabaseRecord) as IDatabaseRecord;
		}

		public new IDatabaseRecord CreateRecord(DateTime aDateTime, int aStatus) {
			return base.CreateRecord(aDateTime,aStatus) as IDatabaseRecord;
		}

		/// <summary>
		/// Differs from CreateRecord only in that the caller also supplies the record ID.
		/// </summary>
		public new IDatabaseRecord CreateRecord2(DateTime aDateTime, int aStatus,
				int aRecordID) {
			return base.CreateRecord2(aDateTime, aStatus, aRecordID) as IDatabaseRecord;
		}

		public new IDatabaseRecord GetPrevRecord(IDatabaseRecord aRecord) {
			return base.GetPrevRecord(aRecord as DatabaseRecord) as IDatabaseRecord;
		}

		/// <summary>
		/// All three interface versions return the same base count.
		/// </summary>
		int IGroupDatabase3.RecordCount {
			get { return base.RecordCount; }
		}

		int IGroupDatabase2.RecordCount {
			get { return base.RecordCount; }
		}

		int IGroupDatabase.RecordCount {
			get { return base.RecordCount; }
		}
	}
	/// <summary>
	/// Read-only view over a query result. RecHeaders holds one header per record, and each entry
	/// of Values holds, for one parameter, a value per record at the same index as the header.
	/// </summary>
	class TMSRecordEnumerator : IRecordEnumerator, IRecordEnumerator2 {
		private TViewerQueryResult_2 FValues;

		public TMSRecordEnumerator(TViewerQueryResult_2 AValues) {
			FValues = AValues;
		}

		public int Count {
			get {
				return FValues.RecHeaders.Count;
			}
		}

		/// <summary>
		/// An out-of-range index yields a header with REC_ID -1, a default DateTime and
		/// HasIncorrect 1. For a valid index, HasIncorrect is 1 when Status is below 1 and 0
		/// otherwise, so Status 0 gives 1 and Status 5 gives 0.
		/// </summary>
		public TFastViewerRecord get_RecordHeaderByIDX (int aIndex) {
			TFastViewerRecord xRes = new TFastViewerRecord();
			xRes.REC_ID = -1;
			xRes.DateTime = new DateTime();
			xRes.HasIncorrect = 1;
			if (aIndex >= 0 && aIndex < Count) {
				ReplRecord2 xRec = FValues.RecHeaders[aIndex];
				xRes.REC_ID = xRec.ID;
				xRes.DateTime = xRec.RecTime;
				xRes.HasIncorrect = (short)((xRec.Status < 1) ? 1 : 0);
			}
			return xRes;
		}

		/// <summary>
		/// Returns one slot per parameter plus a final slot holding the record's Status; with three
		/// parameters the array has four elements and index 3 holds the status. Parameters flagged
		/// IsNull == 1 become DBNull.Value. An out-of-range index returns null, and every
		/// parameter's Values list must be at least Count long.
		/// </summary>
		public object get_RecordValuesByIdx (int aIndex) {
			object[] xRes = null;
			if (aIndex >= 0 && aIndex < Count) {
				int xP = FValues.Values.Count;
				xRes = new object[xP + 1];
				for (int xI = 0; xI < xP; ++ xI) {
					ParamEnhValue xPV = FValues.Values[xI].Values[aIndex];
					if (xPV.IsNull == 1)
						xRes[xI] = DBNull.Value;
					else
						xRes[xI] = xPV.Value;
				}
				xRes[xP] = FValues.RecHeaders[aIndex].Status;
			}
			return xRes;
		}

		/// <summary>
		/// Unlike get_RecordHeaderByIDX, HasIncorrect here keeps the low 15 bits of Status instead
		/// of reducing it to 0 or 1. Status 5 gives 5 and Status 32769 gives 1, and the mask keeps
		/// the short cast from overflowing. An out-of-range index yields HasIncorrect 0 and both
		/// IDs -1.
		/// </summary>
		public TFastViewerRecord2 get_RecordHeaderByIdx2 (int aIndex) {
			TFastViewerRecord2 xRes = new TFastViewerRecord2();
			if (aIndex >= 0 && aIndex < Count) {
				xRes.DateTime = FValues.RecHeaders[aIndex].RecTime;
				xRes.HasIncorrect = (short)(FValues.RecHeaders[aIndex].Status & 32767);
				xRes.REC_ID = FValues.RecHeaders[aIndex].ID;
				xRes.RecordID = FValues.RecHeaders[aIndex].RecIndex;
			} else {
				xRes.DateTime = new DateTime();
				xRes.HasIncorrect = 0;
				xRes.REC_ID = -1;
				xRes.RecordID = -1;
			}
			return xRes;
		}
	}
	/// <summary>
	/// Enumerates replication record headers by position. The indexed getters do not check bounds,
	/// so a bad index throws from the list. The buffer that AllData or AllDataPtr hands out stays
	/// pinned until the next of those calls or until this object is collected.
	/// </summary>
	class TReplRecordsEnumerator : IReplRecordsEnumerator, IReplRecordsEnum2, IReplRecordsEnum3 {
		/// <summary>
		/// The list passed in by the caller; it is kept as given, and every getter and serializer
		/// reads it.
		/// </summary>
		private List<ReplRecord2> FList;
		/// <summary>
		/// Holds the pin on the most recent serialized array, which keeps its address valid for the
		/// native caller; a default handle is unallocated.
		/// </summary>
		private GCHandle FBuffer;
		public List<ReplRecord2> List {
			get { return FList; }
		}

		public TReplRecordsEnumerator(List<ReplRecord2> AList) {
			FList = AList;
		}

		/// <summary>
		/// Frees the last pin so the byte array can be collected once this enumerator is gone.
		/// </summary>
		~TReplRecordsEnumerator() {
			if (FBuffer.IsAllocated) FBuffer.Free();
		}

		public int Count {
			get {
				return List.Count;
			}
		}

		public int get_ID(int aIndex) {
			return List[aIndex].ID;
		}

		public DateTime get_RecTime(int aIndex) {
			return List[aIndex].RecTime;
		}

		public int get_Status(int aIndex) {
			return List[aIndex].Status;
		}

		/// <summary>
		/// Writes each record as ID, then RecTime as an 8-byte OLE Automation date double, then
		/// Status, with no count or padding, so the reader must get the record count from Count.
		/// The previous pin is freed first, so an address returned earlier becomes invalid.
		/// </summary>
		public int AllData {
			get {
				MemoryStream xSS = new MemoryStream();
				BinaryWriter BS = new BinaryWriter(xSS);
				foreach(ReplRecord2 rh in List) {
					BS.Write(rh.ID);
					BS.Write(rh.RecTime.ToOADate());
					BS.Write(rh.Status);
				}
				if (FBuffer.IsAllocated) FBuffer.Free();
				FBuffer = GCHandle.Alloc(xSS.ToArray(), GCHandleType.Pinned);
				return FBuffer.AddrOfPinnedObject().ToInt32();
			}
		}

		public TReplRecord get_RR(int aIndex) {
			return new TReplRecord() { ID = List[aIndex].ID,
					RecTime = List[aIndex].RecTime,
					Status = List[aIndex].Status };
		}

		/// <summary>
		/// Same layout as AllData with RecIndex appended to each record. An empty list returns 0
		/// and leaves any earlier buffer pinned and valid.
		/// </summary>
		public int AllDataPtr {
			get {
				if (List.Count > 0) {
					MemoryStream xSS = new MemoryStream();
					BinaryWriter xBS = new BinaryWriter(xSS);
					foreach(ReplRecord2 xRR in List) {
						xBS.Write(xRR.ID);
						xBS.Write(xRR.RecTime.ToOADate());
						xBS.Write(xRR.Status);
						xBS.Write(xRR.RecIndex);
					}
					if (FBuffer.IsAllocated) FBuffer.Free();
					FBuffer = GCHandle.Alloc(xSS.ToArray(), GCHandleType.Pinned);
					return FBuffer.AddrOfPinnedObject().ToInt32();
				}
				else
					return 0;
			}
		}
	}
	/// <summary>
	/// Enumerates replication value rows, one row per record and parameter pair. The buffer that
	/// AllData hands out stays pinned until its next call or until this object is collected.
	/// </summary>
	class TReplRecordsDataEnumerator : IReplRecordsDataEnum, IReplRecordsDataEnum2 {
		/// <summary>
		/// The caller's list of rows; each row pairs a record ID with a parameter ID and carries
		/// Value and MValue.
		/// </summary>
		private List<ReplRecordData> FList;
		private GCHandle FBuffer;

		public TReplRecordsDataEnumerator(List<ReplRecordData> AList) {
			FList = AList;
		}

		~TReplRecordsDataEnumerator() {
			if (FBuffer.IsAllocated) FBuffer.Free();
		}

		/// <summary>
		/// Writes each row as RecID, ParamID, Value, MValue back to back, with no count prefix. An
		/// empty list returns 0 without touching the previous buffer; otherwise the old pin is
		/// freed before the new one is taken.
		/// </summary>
		public int AllData {
			get {
				if (FList.Count > 0) {
					System.IO.MemoryStream xSS = new System.IO.MemoryStream();
					System.IO.BinaryWriter BS = new System.IO.BinaryWriter(xSS);

					foreach(ReplRecordData Rd in FList) {
						BS.Write(Rd.RecID);
						BS.Write(Rd.ParamID);
						BS.Write(Rd.Value);
						BS.Write(Rd.MValue);
					}
					if (FBuffer.IsAllocated) FBuffer.Free();
					FBuffer = GCHandle.Alloc(xSS.ToArray(), GCHandleType.Pinned);
					return FBuffer.AddrOfPinnedObject().ToInt32();
				} else return 0;
			}
		}
		public int Count {
			get {
				return FList.Count;
			}
		}
		public double get_MValue(int aIndex) {
			return FList[aIndex].MValue;
		}

		public int get_Param_ID(int aIndex) {
			return FList[aIndex].ParamID;
		}

		public int get_REC_ID(int aIndex) {
			return FList[aIndex].RecID;
		}

		/// <summary>
		/// Copies the four fields into a new TReplRecordData, so later changes to the list entry do
		/// not reach the returned value.
		/// </summary>
		public TReplRecordData get_RRD(int aIndex) {
			ReplRecordData xC = FList[aIndex];
			return new TReplRecordData() { MValue = xC.MValue,
					ParamID = xC.ParamID,
					RecID = xC.RecID,
					Value = xC.Value
				};
		}

		public double get_Value(int aIndex) {
			return FList[aIndex].Value;
		}
	}
	/// <summary>
	/// Presents a device. Its log and parameter groups are created through the overrides below, so
	/// both are built for this device's ID.
	/// </summary>
	class TMSDevice : Device, IDevice, IPowerObject, IPowerDataObject {
		public TMSDevice(StorageNet AStorage, Devices ADevices, int AID) :
				base(AStorage, ADevices, AID) {
		}
		/// <summary>
		/// The log is bound to this device's ID, which the base passes as FID.
		/// </summary>
		protected override object CreateLog() {
			return new TMyLog(Storage, FID);
		}
		protected override object CreateParameterGroups() {
			return new TMSParameterGroups(Storage, FID);
		}
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}

		/// <summary>
		/// If the base log is not an ILog, the "as" cast makes this null.
		/// </summary>
		public new ILog Log {
			get { return base.Log as ILog; }
		}

		public new IParameterGroups ParameterGroups {
			get { return base.ParameterGroups as IParameterGroups; }
		}

		/// <summary>
		/// These explicit members exist only to satisfy IDevice and read or write the inherited
		/// properties unchanged.
		/// </summary>
		string IDevice.Info {
			get { return Info; }
			set { Info = value; }
		}

		string IDevice.DeviceType {
			get { return DeviceType; }
			set { DeviceType = value; }
		}

		string IDevice.CLSID {
			get {
				return CLSID;
			}
			set {
				CLSID = value;
			}
		}

		string IDevice.Data {
			get {
				return Data;
			}
			set {
				Data = value;
			}
		}

		int IPowerDataObject.ID {
			get { return ID; }
		}
	}
	public class TMSDevices : Devices, IDevices, IPowerObject {
		public TMSDevices(StorageNet AStorage) : base(AStorage) {
		}
		/// <summary>
		/// Passing this lets each device know which collection owns it.
		/// </summary>
		protected override object CreateItemObj(int AID) {
			return new TMSDevice(Storage, this, AID);
		}
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}

		public new IDevice ByID(int aID) {
			return base.ByID(aID) as IDevice;
		}

		public new IDevice ByIndex(int aIndex) {
			return base.ByIndex(aIndex) as IDevice;
		}

		public new IDevice CreateDevice() {
			return base.CreateDevice() as IDevice;
		}

		int IDevices.Count {
			get { return base.Count; }
		}
	}
	/// <summary>
	/// Unlike the replication record enumerators, an out-of-range index here never throws: string
	/// getters return an empty string and numeric getters return -1. That means -1 cannot be told
	/// apart from a stored value of -1.
	/// </summary>
	class TReplDevsEnumerator : IReplDevicesEnumerator {
		private List<TDB_DeviceRec> FList;

		public TReplDevsEnumerator(List<TDB_DeviceRec> AList) {
			FList = AList;
		}
		public int Count {
			get {
				return FList.Count;
			}
		}
		public string get_CLSID(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].DevCLSID;
		}
		public int get_DevType(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return -1;
			return FList[aIndex].DevType;
		}
		public string get_DevTypeName(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].DevTypeName;
		}
		public int get_ID(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return -1;
			return FList[aIndex].ID;
		}
		public string get_Name(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].Name;
		}
	}
	/// <summary>
	/// Follows the same bounds rule as TReplDevsEnumerator and adds each device's Data and
	/// Description.
	/// </summary>
	class TReplDevsFullEnumerator : IReplDevicesEnumerator, IReplDevicesFullEnumerator {
		private List<TDB_DeviceFullRec> FList;

		public TReplDevsFullEnumerator(List<TDB_DeviceFullRec> AList) {
			FList = AList;
		}
		public int Count {
			get {
				return FList.Count;
			}
		}
		public string get_CLSID(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].DevCLSID;
		}

		public string get_Data(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].DevData;
		}

		public string get_Description(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].DevDesc;
		}

		public int get_DevType(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return -1;
			return FList[aIndex].DevType;
		}
		public string get_DevTypeName(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].DevTypeName;
		}
		public int get_ID(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return -1;
			return FList[aIndex].ID;
		}
		public string get_Name(int aIndex) {
			if (aIndex < 0 || aIndex >= FList.Count)
				return "";
			return FList[aIndex].Name;
		}
	}
	class TMSJobAction : JobAction, IJobAction, IPowerObject, IPowerDataObject {
			public new IPowerDataStorage DataStorage {
				get { return base.Storage as IPowerDataStorage; }
			}

			/// <summary>
			/// AID and AActionID go to the base in the same order they are received.
			/// </summary>
			public TMSJobAction(StorageNet AStorage, int AID, int AActionID) : base(AStorage, AID, AActionID) {
			}

			int IJobAction.DeviceID {
				get {
					return DeviceID;
				}
				set {
					DeviceID = value;
				}
			}

			int IJobAction.ActionID {
				get {
					return ActionID;
				}
				set {
					ActionID = value;
				}
			}

			bool IJobAction.IsEnabled {
				get {
					return IsEnabled;
				}
				set {
					IsEnabled = value;
				}
			}

			string IJobAction.ActionData {
				get {
					return ActionData;
				}
				set {
					ActionData = value;
				}
			}

			int IJobAction.Order {
				get {
					return Order;
				}
				set {
					Order = value;
				}
			}

			int IPowerDataObject.ID {
				get { return ID; }
			}
	}
	class TMSJobActions : JobActions, IJobActions, IPowerObject {
		/// <summary>
		/// The base receives the owning job, and CreateItemObj below reads FJobID from it.
		/// </summary>
		public TMSJobActions(StorageNet AStorage, TMSJob AJob)
			: base(AStorage, AJob) {
		}
		/// <summary>
		/// The collection's job ID goes in as the constructor's AID and the item ID as AActionID.
		/// </summary>
		protected override object CreateItemObj(int AID) {
			return new TMSJobAction(Storage, FJobID, AID);
		}
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}
		public new IJobAction ByID(int aID) {
			return base.ByID(aID) as IJobAction;
		}
		public new IJobAction ByIndex(int aIndex) {
			return base.ByIndex(aIndex) as IJobAction;
		}
		public new IJobAction CreateAction() {
			return base.CreateAction() as IJobAction;
		}
		int IJobActions.Count {
			get { return base.Count; }
		}
	}
	/// <summary>
	/// Presents a job. Its action collection is built through CreateJobActions, so Actions returns
	/// TMSJobActions.
	/// </summary>
	class TMSJob : Job, IJob, IPowerObject, IPowerDataObject, IJobEx {
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}
		public TMSJob(StorageNet AStorage, int AID) : base(AStorage, AID) {
		}
		/// <summary>
		/// Passes this job so the action collection is tied to it.
		/// </summary>
		protected override object CreateJobActions() {
			return new TMSJobActions(Storage, this);
		}
		public new IJobActions Actions {
			get { return base.Actions as IJobActions; }
		}
		/// <summary>
		/// Re-exposes the base StartMode unchanged, which makes it public on this type.
		/// </summary>
		public new TJobStartMode StartMode {
			get {
				return base.StartMode;
			}
			set {
				base.StartMode = value;
			}
		}

		bool IJob.IsEnabled {
			get {
				return IsEnabled;
			}
			set {
				IsEnabled = value;
			}
		}

		DateTime IJob.StartTime {
			get {
				return StartTime;
			}
			set {
				StartTime = value;
			}
		}

		DateTime IJob.OffsetTime {
			get {
				return OffsetTime;
			}
			set {
				OffsetTime = value;
			}
		}

		DateTime IJob.MaxExecuteTime {
			get {
				return MaxExecuteTime;
			}
			set {
				MaxExecuteTime = value;
			}
		}

		int IPowerDataObject.ID {
			get { return ID; }
		}

		/// <summary>
		/// Options is reachable only through IJobEx.
		/// </summary>
		string IJobEx.Options {
			get { return Options; }
			set { Options = value; }
		}
	}
	class TMSJobs : Jobs, IJobs, IPowerObject {
		public TMSJobs(StorageNet AStorage) : base(AStorage) {
		}
		/// <summary>
		/// Each job created needs only the storage and its ID.
		/// </summary>
		protected override object CreateItemObj(int AID) {
			return new TMSJob(Storage, AID);
		}
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}
		public new IJob ByID(int aID) {
			return base.ByID(aID) as IJob;
		}
		public new IJob ByIndex(int aIndex) {
			return base.ByIndex(aIndex) as IJob;
		}
		public new IJob CreateJob() {
			return base.CreateJob() as IJob;
		}
		int IJobs.Count {
			get { return base.Count; }
		}
	}
	class TMyLog : Log, ILog, IExtendedLog, IPowerObject {
		public TMyLog(StorageNet AStorage, int ADeviceID) : base(AStorage, ADeviceID) {
		}
		/// <summary>
		/// Builds a new message list on every call, covering messages after aDateTime. It is given
		/// only the storage and the date, not the device ID this log was created with.
		/// </summary>
		public new PowerCommon.ILogRecords LogRecords(DateTime aDateTime) {
			return new TReplLogMessages(Storage, aDateTime);
		}
		public new IPowerDataStorage DataStorage {
			get { return base.Storage as IPowerDataStorage; }
		}

		/// <summary>
		/// IExtendedLog and ILog both call the same base method, so the two interfaces behave the
		/// same.
		/// </summary>
		bool IExtendedLog.CreateLogMessage(string aMessage, string aInfo, DateTime aDateTime) {
			return base.CreateLogMessage(aMessage, aInfo, aDateTime);
		}

		bool ILog.CreateLogMessage(string aMessage, string aInfo, DateTime aDateTime) {
			return base.CreateLogMessage(aMessage, aInfo, aDateTime);
		}
	}
	class TReplLogMessages : ReplLogMessages, ILogRecords {
		public TReplLogMessages(StorageNet AStorage, DateTime aDateTimeAfter) : base(AStorage, aDateTimeAfter) {
		}
		/// <summary>
		/// Each message in this list is created as a TMSLogMessage, so get_ByIndex can cast it to
		/// ILogRecord.
		/// </summary>
		protected override object CreateLogMessage(int AID) {
			return new TMSLogMessage(FStorage, AID);
		}
		public new ILogRecord get_ByIndex(int aIndex) {
			return (base.get_ByIndex(aIndex) as ILogRecord);
		}
		int ILogRecords.Count {
			get { return base.Count; }
		}
	}
}
