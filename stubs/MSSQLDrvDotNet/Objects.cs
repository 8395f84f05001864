// Stand-in for the driver library's storage object model: the collections and items that 002's TMS*
// classes extend (devices, parameter groups, parameters, measures, record archive, users, jobs, event
// log, log sessions, report values). Items are created by the collections' CreateItemObj factories,
// which 002 overrides so that they come back as its COM-visible classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PowerCommon;

namespace MSSQLDrvDotNet
{
    /// <summary>Список объектов хранилища: id читаются из базы, объекты создаются фабрикой по id.</summary>
    public abstract class DrvList
    {
        protected StorageNet FStorage;
        List<int> FIDs;
        readonly Dictionary<int, object> FItems = new Dictionary<int, object>();

        protected DrvList(StorageNet AStorage) { FStorage = AStorage; }

        public StorageNet Storage { get { return FStorage; } }
        protected abstract List<int> LoadIDs();
        protected abstract object CreateItemObj(int AID);
        List<int> IDs { get { return FIDs ?? (FIDs = LoadIDs()); } }

        public int Count { get { return IDs.Count; } }
        public object ByIndex(int aIndex) { return aIndex >= 0 && aIndex < Count ? Item(IDs[aIndex]) : null; }
        public object ByID(int aID) { return IDs.Contains(aID) ? Item(aID) : null; }

        protected object Item(int aID)
        {
            object o;
            if (!FItems.TryGetValue(aID, out o)) FItems[aID] = o = CreateItemObj(aID);
            return o;
        }

        /// <summary>Перечитывает список из базы при следующем обращении.</summary>
        public virtual bool Refresh()
        {
            FIDs = null;
            FItems.Clear();
            return true;
        }
    }

    /// <summary>Объект хранилища с id и именем; Refresh читает поля из базы, Update записывает, Drop удаляет.</summary>
    public abstract class DrvItem
    {
        protected StorageNet FStorage;
        protected int FID;

        protected DrvItem(StorageNet AStorage, int AID) { FStorage = AStorage; FID = AID; }

        public StorageNet Storage { get { return FStorage; } }
        public int ID { get { return FID; } }
        public string Name { get; set; }
        public abstract bool Refresh();
        public abstract bool Update();
        public abstract bool Drop();
    }

    #region Users
    public class Users : DrvList
    {
        public Users(StorageNet AStorage) : base(AStorage) { }
        protected override object CreateItemObj(int AID) { return new User(FStorage, AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select ID_USER from users order by ID_USER"); }

        public object ByLogin(string aLogin)
        {
            object id = FStorage.Scalar("select ID_USER from users where USER_LOGIN = @p0", aLogin);
            return id == null ? null : ByID(Convert.ToInt32(id));
        }

        /// <summary>Новый пользователь получает следующий свободный ID_USER.</summary>
        public object CreateUser(string aLogin, string aName, string aPassword, TUserPermission aPermission)
        {
            int id = Convert.ToInt32(FStorage.Scalar("select coalesce(max(ID_USER), 0) + 1 from users"));
            FStorage.Exec("insert into users (ID_USER, USER_LOGIN, USER_NAME, USER_PASSWORD, USER_ROLE, USER_DESCRIPTION) values (@p0, @p1, @p2, @p3, @p4, '')",
                id, aLogin, aName, aPassword ?? "", (int)aPermission);
            Refresh();
            return ByID(id);
        }
    }

    public class User : DrvItem
    {
        protected TUserPermission FPermission;

        public User(StorageNet AStorage, int AUserID) : base(AStorage, AUserID) { Refresh(); }

        public string Login { get; set; }
        public string Password { get; set; }
        public string Info { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select USER_LOGIN, USER_NAME, USER_PASSWORD, USER_DESCRIPTION, USER_ROLE from users where ID_USER = @p0", FID);
            if (r == null) return false;
            Login = r[0] as string;
            Name = r[1] as string;
            Password = r[2] as string ?? "";
            Info = r[3] as string;
            FPermission = (TUserPermission)Convert.ToInt32(r[4] ?? 0);
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update users set USER_LOGIN = @p1, USER_NAME = @p2, USER_PASSWORD = @p3, USER_DESCRIPTION = @p4, USER_ROLE = @p5 where ID_USER = @p0",
                FID, Login, Name, Password ?? "", Info, (int)FPermission) == 1;
        }

        public override bool Drop()
        {
            bool res = FStorage.Exec("delete from users where ID_USER = @p0", FID) == 1;
            FStorage.Users.Refresh();
            return res;
        }
    }
    #endregion

    #region Devices
    // Tables of 004's model: devices (a device), adapters (its parameter groups), adapter_parameters
    // (parameters), param_measures (measures; a parameter's measures are those of the MEASURE_TYPE of
    // its ID_MEASURE, which is the default one), records and data (the archive of a group).
    public class Devices : DrvList
    {
        public Devices(StorageNet AStorage) : base(AStorage) { }
        protected override object CreateItemObj(int AID) { return new Device(FStorage, this, AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select DEVICE_ID from devices order by DEVICE_ID"); }

        /// <summary>Новое устройство получает следующий свободный DEVICE_ID.</summary>
        public object CreateDevice()
        {
            int id = Convert.ToInt32(FStorage.Scalar("select coalesce(max(DEVICE_ID), 0) + 1 from devices"));
            FStorage.Exec("insert into devices (DEVICE_ID, DEVICE_NAME, DEVICE_TYPE) values (@p0, '', 0)", id);
            Refresh();
            return ByID(id);
        }
    }

    public class Device : DrvItem
    {
        protected Devices FDevices;
        object FLog, FGroups;

        public Device(StorageNet AStorage, Devices ADevices, int AID) : base(AStorage, AID) { FDevices = ADevices; Refresh(); }

        protected virtual object CreateLog() { return new Log(FStorage, FID); }
        protected virtual object CreateParameterGroups() { return new ParameterGroups(FStorage, FID); }
        public object Log { get { return FLog ?? (FLog = CreateLog()); } }
        public object ParameterGroups { get { return FGroups ?? (FGroups = CreateParameterGroups()); } }
        public string Info { get; set; }
        public string DeviceType { get; set; }
        public string CLSID { get; set; }
        public string Data { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select DEVICE_NAME, DEVICE_TYPE_NAME, DEVICE_CLSID, DEVICE_DESCRIPTION, DEVICE_DATA from devices where DEVICE_ID = @p0", FID);
            if (r == null) return false;
            Name = r[0] as string;
            DeviceType = r[1] as string;
            CLSID = r[2] as string;
            Info = r[3] as string;
            Data = r[4] is byte[] ? Encoding.UTF8.GetString((byte[])r[4]) : r[4] as string;
            FGroups = null;
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update devices set DEVICE_NAME = @p1, DEVICE_TYPE_NAME = @p2, DEVICE_CLSID = @p3, DEVICE_DESCRIPTION = @p4, DEVICE_DATA = @p5 where DEVICE_ID = @p0",
                FID, Name, DeviceType, CLSID, Info, Data == null ? null : Encoding.UTF8.GetBytes(Data)) == 1;
        }

        /// <summary>Удаляет устройство с группами, параметрами и архивом.</summary>
        public override bool Drop()
        {
            foreach (int a in FStorage.Ids("select ID_ADAPTER from adapters where ID_DEVICE = @p0", FID))
                ParameterGroup.DropAdapter(FStorage, a);
            bool res = FStorage.Exec("delete from devices where DEVICE_ID = @p0", FID) == 1;
            FDevices.Refresh();
            return res;
        }
    }

    public class ParameterGroups : DrvList
    {
        protected int FDeviceID;
        public ParameterGroups(StorageNet AStorage, int ADeviceID) : base(AStorage) { FDeviceID = ADeviceID; }
        protected override object CreateItemObj(int AID) { return new ParameterGroup(FStorage, FDeviceID, AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select ID_ADAPTER from adapters where ID_DEVICE = @p0 order by ADAPTER_ORDER, ID_ADAPTER", FDeviceID); }

        public object ByIdentifier(int aIdentifier)
        {
            object id = FStorage.Scalar("select ID_ADAPTER from adapters where ID_DEVICE = @p0 and ADAPTER_LOGICAL_ID = @p1", FDeviceID, aIdentifier);
            return id == null ? null : ByID(Convert.ToInt32(id));
        }

        public object CreateParameterGroup()
        {
            return CreateParameterGroupByID(Convert.ToInt32(FStorage.Scalar("select coalesce(max(ID_ADAPTER), 0) + 1 from adapters")));
        }

        public object CreateParameterGroupByID(int aID)
        {
            FStorage.Exec("insert into adapters (ID_ADAPTER, ID_DEVICE, ADAPTER_NAME, ADAPTER_ORDER, ADAPTER_LOGICAL_ID) values (@p0, @p1, '', @p2, 0)", aID, FDeviceID, Count);
            Refresh();
            return ByID(aID);
        }
    }

    /// <summary>Группа параметров (адаптер). IsLocked хранится только в объекте: в модели нет такого столбца.</summary>
    public class ParameterGroup : DrvItem
    {
        protected int FDeviceID;
        object FParameters;
        readonly Dictionary<int, object> FDatabases = new Dictionary<int, object>();

        public ParameterGroup(StorageNet AStorage, int ADeviceID, int AGroupID) : base(AStorage, AGroupID) { FDeviceID = ADeviceID; Refresh(); }

        /// <summary>Архив группы данного вида (aDatabaseType); в модели один архив на группу.</summary>
        protected virtual object CreateItemObj(int aDatabaseType) { return new GroupDatabase(FStorage, FDeviceID, FID, aDatabaseType); }
        protected virtual object CreateParameters() { return new Parameters(FStorage, FDeviceID, FID); }

        public object GetDatabase(int aDatabaseType)
        {
            object o;
            if (!FDatabases.TryGetValue(aDatabaseType, out o)) FDatabases[aDatabaseType] = o = CreateItemObj(aDatabaseType);
            return o;
        }
        public object Parameters { get { return FParameters ?? (FParameters = CreateParameters()); } }
        public string Info { get; set; }
        public bool IsLocked { get; set; }
        public int Order { get; set; }
        public int Identifier { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select ADAPTER_NAME, ADAPTER_DESCRIPTION, ADAPTER_ORDER, ADAPTER_LOGICAL_ID from adapters where ID_ADAPTER = @p0", FID);
            if (r == null) return false;
            Name = r[0] as string;
            Info = r[1] as string;
            Order = Convert.ToInt32(r[2] ?? 0);
            Identifier = Convert.ToInt32(r[3] ?? 0);
            FParameters = null;
            FDatabases.Clear();
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update adapters set ADAPTER_NAME = @p1, ADAPTER_DESCRIPTION = @p2, ADAPTER_ORDER = @p3, ADAPTER_LOGICAL_ID = @p4 where ID_ADAPTER = @p0",
                FID, Name, Info, Order, Identifier) == 1;
        }

        public override bool Drop() { return DropAdapter(FStorage, FID); }

        internal static bool DropAdapter(StorageNet s, int aID)
        {
            s.Exec("delete d from data d join records r on r.ID_RECORD = d.ID_RECORD where r.ID_ADAPTER = @p0", aID);
            s.Exec("delete d from data d join adapter_parameters p on p.ID_PARAMETER = d.ID_PARAMETER where p.ID_ADAPTER = @p0", aID);
            s.Exec("delete from records where ID_ADAPTER = @p0", aID);
            s.Exec("delete from adapter_parameters where ID_ADAPTER = @p0", aID);
            return s.Exec("delete from adapters where ID_ADAPTER = @p0", aID) == 1;
        }

        /// <summary>
        /// Добавляет запись архива: массив { время (DateTime или дата OLE), статус, значения параметров
        /// группы в их порядке }.
        /// </summary>
        public void AddRecord(object ARecordBlock)
        {
            object[] block = ((Array)ARecordBlock).Cast<object>().ToArray();
            DateTime time = block[0] is DateTime ? (DateTime)block[0] : DateTime.FromOADate(Convert.ToDouble(block[0]));
            GroupDatabase db = (GroupDatabase)GetDatabase(0);
            DatabaseRecord rec = (DatabaseRecord)db.CreateRecord(time, Convert.ToInt32(block[1]));
            DatabaseValues values = (DatabaseValues)rec.ParamValues;
            for (int i = 2; i < block.Length; i++)
                values.SetParamValue(db.ParamIDs[i - 2], Convert.ToDouble(block[i]), Convert.ToDouble(block[i]));
        }

        /// <summary>Удаляет записи архива группы раньше ClearToDate (дата OLE).</summary>
        public void DropRecords(double ClearToDate, int AStopEvent)
        {
            DateTime to = DateTime.FromOADate(ClearToDate);
            FStorage.Exec("delete d from data d join records r on r.ID_RECORD = d.ID_RECORD where r.ID_ADAPTER = @p0 and r.RECORD_TIME < @p1", FID, to);
            FStorage.Exec("delete from records where ID_ADAPTER = @p0 and RECORD_TIME < @p1", FID, to);
            FDatabases.Clear();
        }
    }

    public class Parameters : DrvList
    {
        protected int FDeviceID, FAdapterID;
        public Parameters(StorageNet AStorage, int ADeviceID, int AAdapterID) : base(AStorage) { FDeviceID = ADeviceID; FAdapterID = AAdapterID; }
        protected override object CreateItemObj(int AID) { return new Parameter(FStorage, AID); }
        protected override List<int> LoadIDs() { return Load(FStorage, FAdapterID); }

        internal static List<int> Load(StorageNet s, int aAdapterID)
        {
            return s.Ids("select ID_PARAMETER from adapter_parameters where ID_ADAPTER = @p0 order by PARAMETER_ORDER, ID_PARAMETER", aAdapterID);
        }

        public object ByIdentifier(int aIdentifier)
        {
            object id = FStorage.Scalar("select ID_PARAMETER from adapter_parameters where ID_ADAPTER = @p0 and LOGICAL_ID = @p1", FAdapterID, aIdentifier);
            return id == null ? null : ByID(Convert.ToInt32(id));
        }

        public object CreateParameter()
        {
            int id = Convert.ToInt32(FStorage.Scalar("insert into adapter_parameters (ID_ADAPTER, PARAMETER_NAME, VALUE_TYPE, PARAM_TYPE, LOGICAL_ID, PARAMETER_ORDER, MUL_KOEFF, STATUS_PARAM, OVERLOAD_VALUE) " +
                "values (@p0, '', 0, 0, 0, @p1, 1, 0, 0); select last_insert_id()", FAdapterID, Count));
            Refresh();
            return ByID(id);
        }
    }

    /// <summary>Параметр группы. IsLocked хранится только в объекте: в модели нет такого столбца.</summary>
    public class Parameter : DrvItem
    {
        object FMeasures;
        public Parameter(StorageNet AStorage, int AID) : base(AStorage, AID) { Refresh(); }
        protected virtual object CreateMeasures() { return new Measures(FStorage, FID, this); }
        public object Measures { get { return FMeasures ?? (FMeasures = CreateMeasures()); } }
        public TValueType ValueType { get; set; }
        public TParamType ParamType { get; set; }
        public int Order { get; set; }
        public int Status { get; set; }
        public bool IsLocked { get; set; }
        public double MulKoeff { get; set; }
        public int Identifier { get; set; }
        public double OverloadValue { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select PARAMETER_NAME, VALUE_TYPE, PARAM_TYPE, LOGICAL_ID, PARAMETER_ORDER, MUL_KOEFF, STATUS_PARAM, OVERLOAD_VALUE from adapter_parameters where ID_PARAMETER = @p0", FID);
            if (r == null) return false;
            Name = r[0] as string;
            ValueType = (TValueType)Convert.ToInt32(r[1] ?? 0);
            ParamType = (TParamType)Convert.ToInt32(r[2] ?? 0);
            Identifier = Convert.ToInt32(r[3] ?? 0);
            Order = Convert.ToInt32(r[4] ?? 0);
            MulKoeff = Convert.ToDouble(r[5] ?? 1.0);
            Status = Convert.ToInt32(r[6] ?? 0);
            OverloadValue = Convert.ToDouble(r[7] ?? 0.0);
            FMeasures = null;
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update adapter_parameters set PARAMETER_NAME = @p1, VALUE_TYPE = @p2, PARAM_TYPE = @p3, LOGICAL_ID = @p4, PARAMETER_ORDER = @p5, MUL_KOEFF = @p6, STATUS_PARAM = @p7, OVERLOAD_VALUE = @p8 where ID_PARAMETER = @p0",
                FID, Name, (int)ValueType, (int)ParamType, Identifier, Order, MulKoeff, Status, OverloadValue) == 1;
        }

        public override bool Drop()
        {
            FStorage.Exec("delete from data where ID_PARAMETER = @p0", FID);
            return FStorage.Exec("delete from adapter_parameters where ID_PARAMETER = @p0", FID) == 1;
        }
    }

    /// <summary>Единицы измерения параметра: строки param_measures того же MEASURE_TYPE, что у его ID_MEASURE.</summary>
    public class Measures : DrvList
    {
        protected int FParamID;
        public Measures(StorageNet AStorage, int AParamID, Parameter aParam) : base(AStorage) { FParamID = AParamID; }
        protected override object CreateItemObj(int AID) { return new Measure(FStorage, FParamID, AID, this); }
        protected override List<int> LoadIDs()
        {
            return FStorage.Ids("select m.ID_MEASURE from param_measures m join param_measures d on d.MEASURE_TYPE = m.MEASURE_TYPE " +
                "join adapter_parameters p on p.ID_MEASURE = d.ID_MEASURE where p.ID_PARAMETER = @p0 order by m.MEASURE_NUM, m.ID_MEASURE", FParamID);
        }

        internal object DefaultID { get { return FStorage.Scalar("select ID_MEASURE from adapter_parameters where ID_PARAMETER = @p0", FParamID); } }

        public object CreateMeasure()
        {
            return CreateMeasureByID(Convert.ToInt32(FStorage.Scalar("select coalesce(max(ID_MEASURE), 0) + 1 from param_measures")));
        }

        /// <summary>
        /// Новая единица того же типа, что у параметра; первая единица параметра получает новый тип и
        /// становится единицей по умолчанию.
        /// </summary>
        public object CreateMeasureByID(int aID)
        {
            object type = DefaultID == null ? null : FStorage.Scalar("select MEASURE_TYPE from param_measures where ID_MEASURE = @p0", DefaultID);
            if (type == null) type = FStorage.Scalar("select coalesce(max(MEASURE_TYPE), 0) + 1 from param_measures");
            FStorage.Exec("insert into param_measures (ID_MEASURE, MEASURE_TYPE, MEASURE_NUM, MEASURE_NAME, KOEFF, IS_MULTIPLIER) values (@p0, @p1, @p2, '', 1, '1')", aID, type, Count);
            if (DefaultID == null) FStorage.Exec("update adapter_parameters set ID_MEASURE = @p1 where ID_PARAMETER = @p0", FParamID, aID);
            Refresh();
            return ByID(aID);
        }
    }

    public class Measure : DrvItem
    {
        protected int FParamID;
        protected Measures FMeasures;
        public Measure(StorageNet AStorage, int AParamID, int AMeasureID, Measures AMeasures) : base(AStorage, AMeasureID) { FParamID = AParamID; FMeasures = AMeasures; Refresh(); }
        public double Koeff { get; set; }
        public bool IsMultiplier { get; set; }
        public bool IsDefault { get; set; }
        public int Identifier { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select MEASURE_NAME, KOEFF, IS_MULTIPLIER, MEASURE_NUM from param_measures where ID_MEASURE = @p0", FID);
            if (r == null) return false;
            Name = r[0] as string;
            Koeff = Convert.ToDouble(r[1] ?? 1.0);
            IsMultiplier = Convert.ToString(r[2]) != "0";
            Identifier = Convert.ToInt32(r[3] ?? 0);
            IsDefault = Convert.ToInt32(FMeasures.DefaultID ?? -1) == FID;
            return true;
        }

        /// <summary>Записывает единицу; IsDefault делает её единицей параметра.</summary>
        public override bool Update()
        {
            if (IsDefault) FStorage.Exec("update adapter_parameters set ID_MEASURE = @p1 where ID_PARAMETER = @p0", FParamID, FID);
            return FStorage.Exec("update param_measures set MEASURE_NAME = @p1, KOEFF = @p2, IS_MULTIPLIER = @p3, MEASURE_NUM = @p4 where ID_MEASURE = @p0",
                FID, Name, Koeff, IsMultiplier ? "1" : "0", Identifier) == 1;
        }

        public override bool Drop()
        {
            bool res = FStorage.Exec("delete from param_measures where ID_MEASURE = @p0", FID) == 1;
            FMeasures.Refresh();
            return res;
        }
    }
    #endregion

    #region Record archive
    /// <summary>Архив группы: записи records адаптера по времени, значения data по параметрам группы.</summary>
    public class GroupDatabase : DrvList
    {
        protected int FDeviceID, FAdapterID, FDBType;
        protected List<int> FParameters;

        public GroupDatabase(StorageNet AStorage, int ADeviceID, int AAdapterID, int ADBType) : base(AStorage)
        {
            FDeviceID = ADeviceID; FAdapterID = AAdapterID; FDBType = ADBType;
            FParameters = Parameters.Load(AStorage, AAdapterID);
        }
        internal List<int> ParamIDs { get { return FParameters; } }
        protected override object CreateItemObj(int AID) { return new DatabaseRecord(FStorage, FDeviceID, FAdapterID, AID, FDBType, FParameters); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select ID_RECORD from records where ID_ADAPTER = @p0 order by RECORD_TIME, ID_RECORD", FAdapterID); }
        public int RecordCount { get { return Count; } }

        object First(string where, string order, params object[] args)
        {
            object[] all = new object[] { FAdapterID }.Concat(args).ToArray();
            object id = FStorage.Scalar("select r.ID_RECORD from records r where r.ID_ADAPTER = @p0" + where + " order by " + order + " limit 1", all);
            return id == null ? null : ByID(Convert.ToInt32(id));
        }

        /// <summary>Запись точно на aDateTime (aEqual) или первая не раньше него.</summary>
        public object GetRecordByDate(DateTime aDateTime, bool aEqual)
        {
            return First(aEqual ? " and r.RECORD_TIME = @p1" : " and r.RECORD_TIME >= @p1", "r.RECORD_TIME, r.ID_RECORD", aDateTime);
        }
        public object GetFirstRecord() { return First("", "r.RECORD_TIME, r.ID_RECORD"); }
        public object GetLastRecord() { return First("", "r.RECORD_TIME desc, r.ID_RECORD desc"); }

        /// <summary>Последняя запись, где параметр номер ParamIndex группы имеет значение Value.</summary>
        public object GetLastRecordByParamValue(int ParamIndex, double Value)
        {
            return First(" and exists (select 1 from data d where d.ID_RECORD = r.ID_RECORD and d.ID_PARAMETER = @p1 and d.PARAM_VALUE = @p2)",
                "r.RECORD_TIME desc, r.ID_RECORD desc", FParameters[ParamIndex], Value);
        }
        public object GetNextRecord(DatabaseRecord aRecord)
        {
            return First(" and (r.RECORD_TIME > @p1 or (r.RECORD_TIME = @p1 and r.ID_RECORD > @p2))", "r.RECORD_TIME, r.ID_RECORD", aRecord.DateTime, aRecord.ID);
        }
        public object GetPrevRecord(DatabaseRecord aRecord)
        {
            return First(" and (r.RECORD_TIME < @p1 or (r.RECORD_TIME = @p1 and r.ID_RECORD < @p2))", "r.RECORD_TIME desc, r.ID_RECORD desc", aRecord.DateTime, aRecord.ID);
        }
        public object CreateRecord(DateTime aDateTime, int aStatus) { return CreateRecord2(aDateTime, aStatus, 0); }

        /// <summary>Новая запись; aRecordID — номер записи в приборе (RECORD_INDEX).</summary>
        public object CreateRecord2(DateTime aDateTime, int aStatus, int aRecordID)
        {
            int id = Convert.ToInt32(FStorage.Scalar("insert into records (ID_ADAPTER, RECORD_TIME, STATUS, RECORD_INDEX) values (@p0, @p1, @p2, @p3); select last_insert_id()",
                FAdapterID, aDateTime, aStatus, aRecordID));
            Refresh();
            return ByID(id);
        }
    }

    public class DatabaseRecord : DrvItem
    {
        protected int FDeviceID, FAdapterID, FRecordID, FDBType;
        protected List<int> FParams;
        object FValues;

        public DatabaseRecord(StorageNet AStorage, int ADeviceID, int AAdapterID, int ARecordID, int ADBType, List<int> AParams) : base(AStorage, ARecordID)
        {
            FDeviceID = ADeviceID; FAdapterID = AAdapterID; FRecordID = ARecordID; FDBType = ADBType; FParams = AParams;
            Refresh();
        }
        protected virtual object CreateDatabaseValues() { return new DatabaseValues(FStorage, FDeviceID, FAdapterID, FRecordID, FDBType, FParams); }
        public object ParamValues { get { return FValues ?? (FValues = CreateDatabaseValues()); } }
        public DateTime DateTime { get; set; }
        public int Status { get; set; }
        public int RecordID { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select RECORD_TIME, STATUS, RECORD_INDEX from records where ID_RECORD = @p0", FID);
            if (r == null) return false;
            DateTime = Convert.ToDateTime(r[0]);
            Status = Convert.ToInt32(r[1] ?? 0);
            RecordID = Convert.ToInt32(r[2] ?? 0);
            FValues = null;
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update records set RECORD_TIME = @p1, STATUS = @p2, RECORD_INDEX = @p3 where ID_RECORD = @p0", FID, DateTime, Status, RecordID) == 1;
        }

        public override bool Drop()
        {
            FStorage.Exec("delete from data where ID_RECORD = @p0", FID);
            return FStorage.Exec("delete from records where ID_RECORD = @p0", FID) == 1;
        }
    }

    /// <summary>Значения параметров группы в одной записи (таблица data).</summary>
    public class DatabaseValues
    {
        protected StorageNet FStorage;
        protected int FRecordID;
        protected List<int> FParams;
        Dictionary<int, TDatabaseValueExt> FValues;

        public DatabaseValues(StorageNet AStorage, int ADeviceID, int AAdapterID, int ARecordID, int ADBType, List<int> AParams)
        {
            FStorage = AStorage; FRecordID = ARecordID; FParams = AParams;
            Refresh();
        }
        public StorageNet DataStorage { get { return FStorage; } }
        public int Count { get { return FParams.Count; } }

        /// <summary>Значение параметра aID; Exists = false, если его нет в записи.</summary>
        public TDatabaseValueExt ByID(int aID)
        {
            TDatabaseValueExt v;
            return FValues.TryGetValue(aID, out v) ? v : new TDatabaseValueExt { ID = aID };
        }
        public TDatabaseValueExt ByIndex(int aIndex) { return ByID(FParams[aIndex]); }

        public bool SetParamValue(int aID_PARAMETER, double aParamValue, double aMeasureValue)
        {
            FStorage.Exec("delete from data where ID_RECORD = @p0 and ID_PARAMETER = @p1", FRecordID, aID_PARAMETER);
            FStorage.Exec("insert into data (ID_RECORD, ID_PARAMETER, PARAM_VALUE, MEASURE_VALUE) values (@p0, @p1, @p2, @p3)", FRecordID, aID_PARAMETER, aParamValue, aMeasureValue);
            return Refresh();
        }

        public bool Refresh()
        {
            FValues = FStorage.Rows("select ID_PARAMETER, PARAM_VALUE, MEASURE_VALUE from data where ID_RECORD = @p0", FRecordID).ToDictionary(r => Convert.ToInt32(r[0]),
                r => new TDatabaseValueExt { ID = Convert.ToInt32(r[0]), Value = Convert.ToDouble(r[1] ?? 0.0), MeasureValue = Convert.ToDouble(r[2] ?? 0.0), Exists = true });
            return true;
        }
    }
    #endregion

    #region Jobs
    // Tables: jobs (004's model; JOB_OPTION keeps Options as UTF-8 bytes) and job_actions (init.sql).
    public class Jobs : DrvList
    {
        public Jobs(StorageNet AStorage) : base(AStorage) { }
        protected override object CreateItemObj(int AID) { return new Job(FStorage, AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select ID_JOB from jobs order by ID_JOB"); }

        public object CreateJob()
        {
            int id = Convert.ToInt32(FStorage.Scalar("select coalesce(max(ID_JOB), 0) + 1 from jobs"));
            DateTime now = DateTime.Now;
            FStorage.CreateJobWithID(id, "", false, 0, now, now.Date, now.Date, "");
            Refresh();
            return ByID(id);
        }
    }

    public class Job : DrvItem
    {
        object FActions;
        public Job(StorageNet AStorage, int AID) : base(AStorage, AID) { Refresh(); }
        protected virtual object CreateJobActions() { return new JobActions(FStorage, this); }
        public object Actions { get { return FActions ?? (FActions = CreateJobActions()); } }
        public TJobStartMode StartMode { get; set; }
        public bool IsEnabled { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime OffsetTime { get; set; }
        public DateTime MaxExecuteTime { get; set; }
        public string Options { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select JOB_NAME, IS_ENABLED, START_MODE, START_TIME, OFFSET_TIME, MAX_EXEC_TIME, JOB_OPTION from jobs where ID_JOB = @p0", FID);
            if (r == null) return false;
            Name = r[0] as string;
            IsEnabled = Convert.ToString(r[1]) == "1";
            StartMode = (TJobStartMode)Convert.ToInt32(r[2] ?? 0);
            StartTime = Convert.ToDateTime(r[3]);
            OffsetTime = Convert.ToDateTime(r[4]);
            MaxExecuteTime = Convert.ToDateTime(r[5]);
            Options = r[6] is byte[] ? Encoding.UTF8.GetString((byte[])r[6]) : r[6] as string;
            FActions = null;
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update jobs set JOB_NAME = @p1, IS_ENABLED = @p2, START_MODE = @p3, START_TIME = @p4, OFFSET_TIME = @p5, MAX_EXEC_TIME = @p6, JOB_OPTION = @p7 where ID_JOB = @p0",
                FID, Name, IsEnabled ? "1" : "0", (int)StartMode, StartTime, OffsetTime, MaxExecuteTime, Options == null ? null : Encoding.UTF8.GetBytes(Options)) == 1;
        }

        public override bool Drop()
        {
            FStorage.Exec("delete from job_actions where id_job = @p0", FID);
            bool res = FStorage.Exec("delete from jobs where ID_JOB = @p0", FID) == 1;
            FStorage.Jobs.Refresh();
            return res;
        }
    }

    public class JobActions : DrvList
    {
        protected int FJobID;
        public JobActions(StorageNet AStorage, Job AJob) : base(AStorage) { FJobID = AJob.ID; }
        protected override object CreateItemObj(int AID) { return new JobAction(FStorage, FJobID, AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select id_action from job_actions where id_job = @p0 order by action_order, id_action", FJobID); }

        public object CreateAction()
        {
            int id = Convert.ToInt32(FStorage.Scalar("select coalesce(max(id_action), 0) + 1 from job_actions"));
            FStorage.CreateActionWithID(id, FJobID, 0, "", 0, false, "", Count);
            Refresh();
            return ByID(id);
        }
    }

    /// <summary>Действие задания: AID — id задания, AActionID — id действия; ActionID — вид действия (action_type).</summary>
    public class JobAction : DrvItem
    {
        public JobAction(StorageNet AStorage, int AID, int AActionID) : base(AStorage, AActionID) { Refresh(); }
        public int DeviceID { get; set; }
        public int ActionID { get; set; }
        public bool IsEnabled { get; set; }
        public string ActionData { get; set; }
        public int Order { get; set; }

        public override bool Refresh()
        {
            object[] r = FStorage.Row("select action_name, id_device, action_type, is_enabled, action_data, action_order from job_actions where id_action = @p0", FID);
            if (r == null) return false;
            Name = r[0] as string;
            DeviceID = Convert.ToInt32(r[1] ?? 0);
            ActionID = Convert.ToInt32(r[2] ?? 0);
            IsEnabled = Convert.ToBoolean(r[3] ?? false);
            ActionData = r[4] as string;
            Order = Convert.ToInt32(r[5] ?? 0);
            return true;
        }

        public override bool Update()
        {
            return FStorage.Exec("update job_actions set action_name = @p1, id_device = @p2, action_type = @p3, is_enabled = @p4, action_data = @p5, action_order = @p6 where id_action = @p0",
                FID, Name, DeviceID, ActionID, IsEnabled, ActionData, Order) == 1;
        }

        public override bool Drop() { return FStorage.Exec("delete from job_actions where id_action = @p0", FID) == 1; }
    }
    #endregion

    #region Event log and sessions
    // Tables: log (004's model: ID_LOG, ID_SESSION, DATE_TIME, ID_DEVICE, STATUS, MESSAGE) and sessions
    // (init.sql). A message's user is the login of its session.
    public class Log
    {
        protected StorageNet FStorage;
        protected int FDeviceID;
        public Log(StorageNet AStorage, int ADeviceID) { FStorage = AStorage; FDeviceID = ADeviceID; }
        public StorageNet Storage { get { return FStorage; } }

        /// <summary>Сообщение в журнал текущей сессии (устройства этого журнала); aInfo дописывается к тексту.</summary>
        public bool CreateLogMessage(string aMessage, string aInfo, DateTime aDateTime)
        {
            string text = string.IsNullOrEmpty(aInfo) ? aMessage : aMessage + " — " + aInfo;
            return FStorage.Exec("insert into log (ID_SESSION, DATE_TIME, ID_DEVICE, STATUS, MESSAGE) values (@p0, @p1, @p2, 0, @p3)",
                FStorage.SessionID, aDateTime, FDeviceID < 0 ? null : (object)FDeviceID, text.Length > 300 ? text.Substring(0, 300) : text) == 1;
        }
        public bool Refresh() { return true; }
    }

    /// <summary>Сообщения журнала после заданного времени.</summary>
    public class ReplLogMessages : DrvList
    {
        protected DateTime FAfter;
        public ReplLogMessages(StorageNet AStorage, DateTime aDateTimeAfter) : base(AStorage) { FAfter = aDateTimeAfter; }
        protected virtual object CreateLogMessage(int AID) { return new LogMessage(FStorage, AID); }
        protected override object CreateItemObj(int AID) { return CreateLogMessage(AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select ID_LOG from log where DATE_TIME > @p0 order by DATE_TIME, ID_LOG", FAfter); }
        public object get_ByIndex(int aIndex) { return ByIndex(aIndex); }
    }

    /// <summary>Сеансы, начатые в сутки ATimeFrom.</summary>
    public class LogSessions : DrvList
    {
        protected DateTime FTimeFrom;
        public LogSessions(StorageNet AStorage, DateTime ATimeFrom) : base(AStorage) { FTimeFrom = ATimeFrom; }
        protected virtual object CreateLogSession(int AID) { return new LogSession(FStorage, AID); }
        protected override object CreateItemObj(int AID) { return CreateLogSession(AID); }
        protected override List<int> LoadIDs()
        {
            return FStorage.Ids("select id_session from sessions where start_session >= @p0 and start_session < @p1 order by start_session, id_session", FTimeFrom, FTimeFrom.AddDays(1));
        }

        /// <summary>Удаляет сеанс номер aIndex этого списка вместе с его сообщениями.</summary>
        public void DeleteSession(int aIndex)
        {
            int id = ((LogSession)ByIndex(aIndex)).ID;
            FStorage.Exec("delete from log where ID_SESSION = @p0", id);
            FStorage.Exec("delete from sessions where id_session = @p0", id);
            Refresh();
        }
    }

    public class SessionRec
    {
        public int ID, CompID, UserID;
        public string StationName, UserName, UserLogin, ProgTitle;
        public DateTime StartTime, FinishTime;
        public bool IsDeleted, Active;
    }

    /// <summary>Сеанс; у незавершённого FinishTime = DateTime.MinValue. Номера компьютеров модель не хранит (CompID = 0).</summary>
    public class LogSession
    {
        protected StorageNet FStorage;
        protected SessionRec FRec;
        object FMessages;
        public LogSession(StorageNet AStorage, int AID)
        {
            FStorage = AStorage;
            object[] r = AStorage.Row("select s.id_session, coalesce(s.id_user, u.ID_USER), s.station_name, u.USER_NAME, s.user_name, s.prog_title, s.start_session, s.finish_session, s.is_deleted, s.active " +
                "from sessions s left join users u on u.USER_LOGIN = s.user_name where s.id_session = @p0", AID);
            FRec = new SessionRec
            {
                ID = AID, UserID = Convert.ToInt32(r[1] ?? -1), StationName = r[2] as string, UserName = r[3] as string, UserLogin = r[4] as string,
                ProgTitle = r[5] as string, StartTime = (DateTime)r[6], FinishTime = r[7] as DateTime? ?? DateTime.MinValue,
                IsDeleted = Convert.ToBoolean(r[8]), Active = Convert.ToBoolean(r[9])
            };
        }
        protected virtual object CreateLogSessionMessages() { return new LogSessionMessages(FStorage, FRec.ID); }
        public object Messages { get { return FMessages ?? (FMessages = CreateLogSessionMessages()); } }
        public int ID { get { return FRec.ID; } }
        public int CompID { get { return FRec.CompID; } }
        public int UserID { get { return FRec.UserID; } }
        public string StationName { get { return FRec.StationName; } }
        public string UserName { get { return FRec.UserName; } }
        public string UserLogin { get { return FRec.UserLogin; } }
        public DateTime StartTime { get { return FRec.StartTime; } }
        public DateTime FinishTime { get { return FRec.FinishTime; } }
        public bool IsSessionFinished { get { return FRec.FinishTime >= FRec.StartTime; } }
        public string ProgTitle { get { return FRec.ProgTitle; } }
        public bool IsDeleted { get { return FRec.IsDeleted; } }
        public bool Active { get { return FRec.Active; } }
    }

    public class LogSessionMessages : DrvList
    {
        protected int FSessionID;
        public LogSessionMessages(StorageNet AStorage, int AID) : base(AStorage) { FSessionID = AID; }
        protected virtual object CreateLogMessage(int AID) { return new LogMessage(FStorage, AID); }
        protected override object CreateItemObj(int AID) { return CreateLogMessage(AID); }
        protected override List<int> LoadIDs() { return FStorage.Ids("select ID_LOG from log where ID_SESSION = @p0 order by DATE_TIME, ID_LOG", FSessionID); }
    }

    public class LogMessage
    {
        public LogMessage(StorageNet AStorage, int AID)
        {
            ID = AID;
            object[] r = AStorage.Row("select l.ID_DEVICE, l.DATE_TIME, d.DEVICE_NAME, l.STATUS, l.MESSAGE, s.user_name, s.is_deleted from log l " +
                "left join devices d on d.DEVICE_ID = l.ID_DEVICE left join sessions s on s.id_session = l.ID_SESSION where l.ID_LOG = @p0", AID);
            ID_Device = Convert.ToInt32(r[0] ?? -1);
            MsgTime = Convert.ToDateTime(r[1]);
            DeviceName = r[2] as string ?? "";
            Status = Convert.ToInt32(r[3] ?? 0);
            Msg = r[4] as string;
            UserName = r[5] as string ?? "";
            IsDeleted = Convert.ToBoolean(r[6] ?? false);
        }
        public int ID { get; private set; }
        public int ID_Device { get; protected set; }
        public DateTime MsgTime { get; protected set; }
        public string DeviceName { get; protected set; }
        public int Status { get; protected set; }
        public string Msg { get; protected set; }
        public bool IsDeleted { get; protected set; }
        public string UserName { get; protected set; }
        public DateTime DateTime { get { return MsgTime; } }
        public string Message { get { return Msg; } }
    }
    #endregion

    #region Report values
    public class ReportValues
    {
        protected List<TParameterRec> FValues;
        readonly TReportQueryResult FResult;
        readonly Dictionary<int, object> FParams = new Dictionary<int, object>();

        public ReportValues(TReportQueryResult AList) { FResult = AList; FValues = AList.Values; }
        protected virtual object CreateReportParam(int aIndex) { return new ReportParam(FValues[aIndex]); }
        public TReportQueryResult ReportQueryResult { get { return FResult; } }
        public List<TimeInterval> Intervals { get { return FResult.Intervals; } }
        public int IntervalCount { get { return FResult.Intervals.Count; } }
        public int ParamCount { get { return FValues.Count; } }
        public object this[int aIndex]
        {
            get
            {
                object o;
                if (!FParams.TryGetValue(aIndex, out o)) FParams[aIndex] = o = CreateReportParam(aIndex);
                return o;
            }
        }
    }

    public class ReportParam
    {
        readonly TParameterRec FRec;
        public ReportParam(TParameterRec ARec) { FRec = ARec; }
        public List<ParamEnhValue> Values { get { return FRec.Values; } }
        public int ParamID { get { return FRec.ParamID; } }
        public int Count { get { return FRec.Values.Count; } }
        public int AllValues { get { return FRec.AllValues; } }
    }
    #endregion
}
