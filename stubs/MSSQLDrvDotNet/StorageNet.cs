// Stand-in for the maker's driver library (MSSQLDrvDotNet): the storage base StorageNet that 002's Stg
// extends, the server kinds, the log-on results and the connection helpers. Only MySQL (MariaDB through
// MySqlConnector) can run here; the other server kinds say so with NotSupportedException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using MySqlConnector;
using PowerCommon;

namespace MSSQLDrvDotNet
{
    /// <summary>Вид сервера; разные имена одного вида встречаются у разных вызывающих.</summary>
    public enum ServerTypes
    {
        MSSQLServer = 0, MSSQL = 0, stMSSQL = 0, DRV_SQLDB = 0,
        MySQL = 1, stMySQL = 1, DRV_MYSQLDB = 1,
        Oracle = 2, stOracle = 2, DRV_ORACLE = 2,
        PostgreSQL = 3, Firebird = 3, stFirebird = 3, DRV_FBDB = 3
    }

    /// <summary>Результат входа; 0 — успех.</summary>
    public enum LogONResult { OK = 0, AccessDenied, ServerConnectionError, AvialableDBError, lrUnableOpenStorage }

    public interface IStorageNet
    {
        ServerTypes SType { get; }
        string connStr { get; }
    }

    public class StorageNet : IStorageNet
    {
        public static readonly Guid guidMSSQL = new Guid("332883DE-EFB1-4E04-BBD9-CAE0C3C3484E");
        public static readonly Guid guidMySQL = new Guid("CEE4DE54-7427-4354-BE5C-224B5CEC1AFD");
        public static readonly Guid guidOracle = new Guid("3AA7C1CA-370D-4CE6-8E17-3737A2924494");
        public static readonly Guid guidFirebird = new Guid("88CD3EC2-0042-425D-BFD7-0070D9874BD7");

        protected int FCurSessionID = -1;
        protected int FUserID = -1;
        protected string _connectString;
        Devices FDevices;
        Jobs FJobs;
        Log FLog;
        Users FUsers;

        public ServerTypes SType { get; set; }
        public string connStr { get { return _connectString; } }
        /// <summary>Открытое соединение с базой (null до входа и после выхода).</summary>
        public IDbConnection Storage { get; set; }

        public static ServerTypes DBTypeFromGUID(string aGuid)
        {
            Guid g = new Guid(aGuid);
            if (g == guidMSSQL) return ServerTypes.MSSQLServer;
            if (g == guidMySQL) return ServerTypes.MySQL;
            if (g == guidOracle) return ServerTypes.Oracle;
            if (g == guidFirebird) return ServerTypes.Firebird;
            throw new ArgumentException("Неизвестный класс хранилища: " + aGuid);
        }

        /// <summary>Базы, открываемые расширением: четыре вида хранилищ .Net.</summary>
        public static bool IsExtGuid(Guid aGuid)
        {
            return aGuid == guidMSSQL || aGuid == guidMySQL || aGuid == guidOracle || aGuid == guidFirebird;
        }

        static Exception NotRunnable(ServerTypes aType)
        {
            return new NotSupportedException("Сервер вида " + aType + " здесь недоступен: замена драйвера работает только с MySQL (MariaDB).");
        }

        /// <summary>
        /// Строка подключения ADO.NET из строки настроек хранилища (пары ключ=значение; сервер, порт,
        /// база, пользователь и пароль сервера) с таймаутом подключения в секундах.
        /// </summary>
        public static DbConnectionStringBuilder SqlStringBySettings(string aSettings, ServerTypes aType, int aTimeout)
        {
            if (aType != ServerTypes.MySQL) throw NotRunnable(aType);
            return new MySqlConnectionStringBuilder(aSettings) { ConnectionTimeout = (uint)aTimeout };
        }

        public static IDbConnection CreateConnection(ServerTypes aType, string aConnStr)
        {
            if (aType != ServerTypes.MySQL) throw NotRunnable(aType);
            return new MySqlConnection(aConnStr);
        }

        public IDbCommand NewCommand(string aSQL, CommandType aType)
        {
            IDbCommand c = Storage.CreateCommand();
            c.CommandText = aSQL;
            c.CommandType = aType;
            return c;
        }

        #region SQL helpers (parameters @p0, @p1, ...)
        internal IDbCommand Cmd(string aSQL, object[] aArgs)
        {
            IDbCommand c = NewCommand(aSQL, CommandType.Text);
            for (int i = 0; i < aArgs.Length; i++)
            {
                IDbDataParameter p = c.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = aArgs[i] ?? DBNull.Value;
                c.Parameters.Add(p);
            }
            return c;
        }

        internal int Exec(string aSQL, params object[] aArgs)
        {
            using (IDbCommand c = Cmd(aSQL, aArgs)) return c.ExecuteNonQuery();
        }

        internal object Scalar(string aSQL, params object[] aArgs)
        {
            using (IDbCommand c = Cmd(aSQL, aArgs))
            {
                object o = c.ExecuteScalar();
                return o is DBNull ? null : o;
            }
        }

        internal List<object[]> Rows(string aSQL, params object[] aArgs)
        {
            List<object[]> res = new List<object[]>();
            using (IDbCommand c = Cmd(aSQL, aArgs))
            using (IDataReader r = c.ExecuteReader())
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    r.GetValues(row);
                    for (int i = 0; i < row.Length; i++) if (row[i] is DBNull) row[i] = null;
                    res.Add(row);
                }
            return res;
        }

        internal object[] Row(string aSQL, params object[] aArgs)
        {
            return Rows(aSQL, aArgs).FirstOrDefault();
        }

        internal List<int> Ids(string aSQL, params object[] aArgs)
        {
            return Rows(aSQL, aArgs).Select(r => Convert.ToInt32(r[0])).ToList();
        }
        #endregion

        #region Log on
        /// <summary>
        /// Подключается к базе по строке настроек, проверяет пользователя по таблице users и открывает
        /// строку sessions (её id — FCurSessionID).
        /// </summary>
        public LogONResult LogON(string aUserName, string aPassword, string aSettings)
        {
            _connectString = SqlStringBySettings(aSettings, SType, 15).ToString();
            Storage = CreateConnection(SType, _connectString);
            try
            {
                Storage.Open();
            }
            catch (MySqlException x)
            {
                Storage = null;
                return x.ErrorCode == MySqlErrorCode.UnableToConnectToHost ? LogONResult.ServerConnectionError : LogONResult.AvialableDBError;
            }
            object[] user;
            try
            {
                user = Row("select ID_USER, USER_PASSWORD from users where USER_LOGIN = @p0", aUserName);
            }
            catch (MySqlException)
            {
                CloseStorage();
                return LogONResult.AvialableDBError;
            }
            if (user == null || (user[1] as string ?? "") != (aPassword ?? ""))
            {
                CloseStorage();
                return LogONResult.AccessDenied;
            }
            FUserID = Convert.ToInt32(user[0]);
            FCurSessionID = Convert.ToInt32(Scalar("insert into sessions (id_user, user_name, station_name, prog_title, start_session, active, is_deleted) " +
                "values (@p0, @p1, @p2, @p3, now(), 1, 0); select last_insert_id()",
                FUserID, aUserName, Environment.MachineName, Process.GetCurrentProcess().ProcessName));
            return LogONResult.OK;
        }

        /// <summary>Закрывает строку сессии и соединение.</summary>
        public bool LogOFF()
        {
            if (Storage == null) return false;
            if (FCurSessionID != -1)
                Exec("update sessions set finish_session = now(), active = 0 where id_session = @p0", FCurSessionID);
            CloseStorage();
            return true;
        }

        void CloseStorage()
        {
            Refresh();
            FCurSessionID = -1;
            FUserID = -1;
            Storage.Close();
            Storage = null;
        }

        /// <summary>Сбрасывает загруженные объекты: при следующем обращении они читаются из базы заново.</summary>
        public bool Refresh()
        {
            FDevices = null;
            FJobs = null;
            FLog = null;
            FUsers = null;
            return Connected;
        }

        public bool Connected
        {
            get { return Storage != null && Storage.State == ConnectionState.Open; }
        }
        #endregion

        #region Objects
        protected virtual Devices _CreateDevices() { return new Devices(this); }
        protected virtual Jobs _CreateJobs() { return new Jobs(this); }
        protected virtual Log _CreateLog(int DeviceID) { return new Log(this, DeviceID); }
        protected virtual Users _CreateUsers() { return new Users(this); }
        protected virtual Measures _CreateMeasures(int AParamID) { return new Measures(this, AParamID, null); }
        protected virtual ReportValues _CreateReportValues(TReportQueryResult AList) { return new ReportValues(AList); }
        protected virtual LogSessions _CreateLogSessions(DateTime ATimeFrom) { return new LogSessions(this, ATimeFrom); }

        public Devices Devices { get { return FDevices ?? (FDevices = _CreateDevices()); } }
        public Jobs Jobs { get { return FJobs ?? (FJobs = _CreateJobs()); } }
        public Log Log { get { return FLog ?? (FLog = _CreateLog(-1)); } }
        public Users Users { get { return FUsers ?? (FUsers = _CreateUsers()); } }
        public User ActiveUser { get { return FUserID < 0 ? null : Users.ByID(FUserID) as User; } }
        #endregion

        #region Log view
        public LogSessions MakeSnapShot(DateTime ATimeFrom) { return _CreateLogSessions(ATimeFrom); }
        /// <summary>Очищает журнал: все сообщения и завершённые сеансы.</summary>
        public bool DropLog()
        {
            Exec("delete from log");
            Exec("delete from sessions where active = 0");
            return true;
        }
        /// <summary>Записи не буферизуются: очередь всегда пуста.</summary>
        public int PendingItems { get { return 0; } }
        /// <summary>Удаляет сообщения устройства за [ATimeFrom, ATimeTo].</summary>
        public bool ClearLog(int ADeviceID, DateTime ATimeFrom, DateTime ATimeTo)
        {
            Exec("delete from log where ID_DEVICE = @p0 and DATE_TIME between @p1 and @p2", ADeviceID, ATimeFrom, ATimeTo);
            return true;
        }
        internal int SessionID { get { return FCurSessionID; } }
        #endregion

        #region Reports and viewer
        public Measures GetMeasures(int AParamID) { return _CreateMeasures(AParamID); }
        /// <summary>
        /// Значения параметров по интервалам: от ATimeStart шагом ATimeInc (сутки, как даты OLE) до
        /// ATimeFinish; в интервале [начало, конец) берётся значение вида AVarType из архива группы.
        /// </summary>
        public ReportValues GetVarValues(int ADeviceID, int AAdapterID, List<int> AParamIDs, _RptVarType AVarType, DateTime ATimeStart, DateTime ATimeFinish, double ATimeInc)
        {
            TReportQueryResult res = new TReportQueryResult();
            for (DateTime t = ATimeStart; t < ATimeFinish; t = DateTime.FromOADate(t.ToOADate() + ATimeInc))
                res.Intervals.Add(new TimeInterval { Start = t, Finish = DateTime.FromOADate(Math.Min(t.ToOADate() + ATimeInc, ATimeFinish.ToOADate())) });
            List<object[]> rows = Rows("select d.ID_PARAMETER, r.RECORD_TIME, d.PARAM_VALUE from data d join records r on r.ID_RECORD = d.ID_RECORD " +
                "where r.ID_ADAPTER = @p0 and r.RECORD_TIME >= @p1 and r.RECORD_TIME < @p2 order by r.RECORD_TIME, r.ID_RECORD", AAdapterID, ATimeStart, ATimeFinish);
            foreach (int id in AParamIDs)
            {
                TParameterRec p = new TParameterRec { ParamID = id };
                foreach (TimeInterval i in res.Intervals)
                {
                    List<double> v = rows.Where(r => Convert.ToInt32(r[0]) == id && (DateTime)r[1] >= i.Start && (DateTime)r[1] < i.Finish).Select(r => Convert.ToDouble(r[2])).ToList();
                    p.AllValues += v.Count;
                    p.Values.Add(v.Count == 0 ? new ParamEnhValue { IsNull = 1 } : new ParamEnhValue { Value =
                        AVarType == _RptVarType.rvFirst ? v.First() : AVarType == _RptVarType.rvMin ? v.Min() : AVarType == _RptVarType.rvMax ? v.Max() :
                        AVarType == _RptVarType.rvAverage ? v.Average() : AVarType == _RptVarType.rvSum ? v.Sum() : v.Last() });
                }
                res.Values.Add(p);
            }
            return _CreateReportValues(res);
        }

        /// <summary>Записи группы в [AStartTime, AFinishTime] и значения заданных параметров по каждой (IsNull = 1, если нет).</summary>
        public TViewerQueryResult_2 RequestRecords(int ADeviceID, int AAdapterID, int ADBType, List<int> AParamIDs, DateTime AStartTime, DateTime AFinishTime)
        {
            TViewerQueryResult_2 res = new TViewerQueryResult_2();
            foreach (object[] r in Rows("select ID_RECORD, RECORD_TIME, STATUS, RECORD_INDEX from records where ID_ADAPTER = @p0 and RECORD_TIME between @p1 and @p2 order by RECORD_TIME, ID_RECORD",
                AAdapterID, AStartTime, AFinishTime))
                res.RecHeaders.Add(new ReplRecord2 { ID = Convert.ToInt32(r[0]), RecTime = (DateTime)r[1], Status = Convert.ToInt32(r[2] ?? 0), RecIndex = Convert.ToInt32(r[3] ?? 0) });
            Dictionary<string, double> values = Rows("select d.ID_RECORD, d.ID_PARAMETER, d.PARAM_VALUE from data d join records r on r.ID_RECORD = d.ID_RECORD " +
                "where r.ID_ADAPTER = @p0 and r.RECORD_TIME between @p1 and @p2", AAdapterID, AStartTime, AFinishTime)
                .ToDictionary(r => r[0] + ":" + r[1], r => Convert.ToDouble(r[2] ?? 0.0));
            foreach (int id in AParamIDs)
            {
                TParameterRec p = new TParameterRec { ParamID = id };
                foreach (ReplRecord2 h in res.RecHeaders)
                {
                    double v;
                    p.Values.Add(values.TryGetValue(h.ID + ":" + id, out v) ? new ParamEnhValue { Value = v } : new ParamEnhValue { IsNull = 1 });
                }
                p.AllValues = p.Values.Count(v => v.IsNull == 0);
                res.Values.Add(p);
            }
            return res;
        }
        #endregion

        #region Replication source
        // The archive kind (AMethod/MethodType/Method_type) is not kept by 004's model: one archive per group.
        static TReplSupportResult OK(bool aOK) { return aOK ? TReplSupportResult.rsr_OK : TReplSupportResult.rsr_Failed; }

        List<TDB_DeviceFullRec> DeviceRows(string aWhere, params object[] aArgs)
        {
            return Rows("select DEVICE_ID, DEVICE_NAME, DEVICE_TYPE, DEVICE_TYPE_NAME, DEVICE_CLSID, DEVICE_DESCRIPTION, DEVICE_DATA from devices" + aWhere + " order by DEVICE_ID", aArgs)
                .Select(r => new TDB_DeviceFullRec
                {
                    ID = Convert.ToInt32(r[0]), Name = r[1] as string, DevType = Convert.ToInt32(r[2] ?? 0), DevTypeName = r[3] as string, DevCLSID = r[4] as string,
                    DevDesc = r[5] as string, DevData = r[6] is byte[] ? System.Text.Encoding.UTF8.GetString((byte[])r[6]) : r[6] as string
                }).ToList();
        }

        public TReplSupportResult EnumDevices_Unbuffered(out List<TDB_DeviceRec> AList) { AList = DeviceRows("").Cast<TDB_DeviceRec>().ToList(); return TReplSupportResult.rsr_OK; }
        public TReplSupportResult EnumDevicesFull_Unbuffered(out List<TDB_DeviceFullRec> AList) { AList = DeviceRows(""); return TReplSupportResult.rsr_OK; }
        public TReplSupportResult GetDeviceData(int ADeviceID, out List<TDB_DeviceFullRec> AList) { AList = DeviceRows(" where DEVICE_ID = @p0", ADeviceID); return OK(AList.Count > 0); }

        List<TDB_AdapterFullRec> AdapterRows(int ADeviceID)
        {
            return Rows("select ID_ADAPTER, ADAPTER_LOGICAL_ID, ADAPTER_NAME, ADAPTER_DESCRIPTION, ADAPTER_ORDER, ADAPTER_TYPE_ID, ADAPTER_TYPE_NAME from adapters where ID_DEVICE = @p0 order by ADAPTER_ORDER, ID_ADAPTER", ADeviceID)
                .Select(r => new TDB_AdapterFullRec
                {
                    ID = Convert.ToInt32(r[0]), LogicalID = Convert.ToInt32(r[1] ?? 0), Name = r[2] as string, Desc = r[3] as string,
                    Order = Convert.ToInt32(r[4] ?? 0), TypeID = Convert.ToInt32(r[5] ?? 0), TypeName = r[6] as string
                }).ToList();
        }

        public TReplSupportResult EnumAdapters_Unbuffered(int ADeviceID, out List<TDB_AdapterRec> AList) { AList = AdapterRows(ADeviceID).Cast<TDB_AdapterRec>().ToList(); return TReplSupportResult.rsr_OK; }
        public TReplSupportResult EnumAdaptersFull_Unbuffered(int ADeviceID, out List<TDB_AdapterFullRec> AList) { AList = AdapterRows(ADeviceID); return TReplSupportResult.rsr_OK; }

        List<TDB_ParamFullRec> ParamRows(int AAdapterID)
        {
            List<TDB_ParamFullRec> res = Rows("select ID_PARAMETER, LOGICAL_ID, PARAMETER_NAME, PARAMETER_ORDER, VALUE_TYPE, PARAM_TYPE, MUL_KOEFF, STATUS_PARAM, ID_MEASURE, OVERLOAD_VALUE " +
                "from adapter_parameters where ID_ADAPTER = @p0 order by PARAMETER_ORDER, ID_PARAMETER", AAdapterID)
                .Select(r => new TDB_ParamFullRec
                {
                    ID = Convert.ToInt32(r[0]), Identifier = Convert.ToInt32(r[1] ?? 0), Name = r[2] as string, Order = Convert.ToInt32(r[3] ?? 0),
                    ValueType = (TValueType)Convert.ToInt32(r[4] ?? 0), ParamType = (TParamType)Convert.ToInt32(r[5] ?? 0), MulKoeff = Convert.ToDouble(r[6] ?? 1.0),
                    Status = Convert.ToInt32(r[7] ?? 0), MeasureID = Convert.ToInt32(r[8] ?? -1), OverloadValue = Convert.ToDouble(r[9] ?? 0.0)
                }).ToList();
            foreach (TDB_ParamFullRec p in res)
                p.Measures = Rows("select m.ID_MEASURE, m.MEASURE_NUM, m.MEASURE_NAME, m.KOEFF, m.IS_MULTIPLIER from param_measures m join param_measures d on d.MEASURE_TYPE = m.MEASURE_TYPE " +
                    "where d.ID_MEASURE = @p0 order by m.MEASURE_NUM, m.ID_MEASURE", p.MeasureID)
                    .Select(r => new TDB_MeasureRec
                    {
                        ID = Convert.ToInt32(r[0]), Identifier = Convert.ToInt32(r[1] ?? 0), Name = r[2] as string, Koeff = Convert.ToDouble(r[3] ?? 1.0),
                        IsMultiplier = Convert.ToString(r[4]) != "0", IsDefault = Convert.ToInt32(r[0]) == p.MeasureID
                    }).ToList();
            return res;
        }

        public TReplSupportResult EnumParams_Unbuffered(int ADeviceID, int AAdapterID, out List<TDB_ParamRec> AList) { AList = ParamRows(AAdapterID).Cast<TDB_ParamRec>().ToList(); return TReplSupportResult.rsr_OK; }
        public TReplSupportResult EnumParamsFull_Unbuffered(int ADeviceID, int AAdapterID, out List<TDB_ParamFullRec> AList) { AList = ParamRows(AAdapterID); return TReplSupportResult.rsr_OK; }

        TReplSupportResult RecTime(string aFunc, int AAdapterID, out DateTime ATime)
        {
            object t = Scalar("select " + aFunc + "(RECORD_TIME) from records where ID_ADAPTER = @p0", AAdapterID);
            ATime = t == null ? DateTime.MinValue : (DateTime)t;
            return OK(t != null);
        }
        public TReplSupportResult GetFirstRecTime(int ADeviceID, int AAdapterID, int AMethod, out DateTime AFirstTime) { return RecTime("min", AAdapterID, out AFirstTime); }
        public TReplSupportResult GetLastRecTime(int ADeviceID, int AAdapterID, int AMethod, out DateTime ALastTime) { return RecTime("max", AAdapterID, out ALastTime); }

        /// <summary>Записи группы в [FromTime, ToTime] по времени, не больше MaxRecCnt (0 — все).</summary>
        public TReplSupportResult GetDataRecords(int DeviceID, int AdapterID, int MethodType, DateTime FromTime, DateTime ToTime, int MaxRecCnt, out List<ReplRecord2> ARecords)
        {
            ARecords = Rows("select ID_RECORD, RECORD_TIME, STATUS, RECORD_INDEX from records where ID_ADAPTER = @p0 and RECORD_TIME between @p1 and @p2 order by RECORD_TIME, ID_RECORD limit @p3",
                AdapterID, FromTime, ToTime, MaxRecCnt > 0 ? MaxRecCnt : int.MaxValue)
                .Select(r => new ReplRecord2 { ID = Convert.ToInt32(r[0]), RecTime = (DateTime)r[1], Status = Convert.ToInt32(r[2] ?? 0), RecIndex = Convert.ToInt32(r[3] ?? 0) }).ToList();
            return TReplSupportResult.rsr_OK;
        }

        public TReplSupportResult GetRecordsValues(List<int> ARecIDs, out List<ReplRecordData> AValues)
        {
            AValues = new List<ReplRecordData>();
            foreach (int id in ARecIDs)
                AValues.AddRange(Rows("select ID_RECORD, ID_PARAMETER, PARAM_VALUE, MEASURE_VALUE from data where ID_RECORD = @p0 order by ID_PARAMETER", id)
                    .Select(r => new ReplRecordData { RecID = id, ParamID = Convert.ToInt32(r[1]), Value = Convert.ToDouble(r[2] ?? 0.0), MValue = Convert.ToDouble(r[3] ?? 0.0) }));
            return TReplSupportResult.rsr_OK;
        }
        #endregion

        #region Replication destination
        int NextID(string aKey, string aTable) { return Convert.ToInt32(Scalar("select coalesce(max(" + aKey + "), 0) + 1 from " + aTable)); }

        public TReplSupportResult CreateDevice(string Name, int Type_ID, string Type_Name, string CLSID, string Description, string Data, out int DeviceID)
        {
            DeviceID = NextID("DEVICE_ID", "devices");
            return CreateDeviceWithID(DeviceID, Name, Type_ID, Type_Name, CLSID, Description, Data);
        }

        public TReplSupportResult CreateDeviceWithID(int DeviceID, string Name, int Type_ID, string Type_Name, string CLSID, string Description, string Data)
        {
            FDevices = null;
            return OK(Exec("insert ignore into devices (DEVICE_ID, DEVICE_NAME, DEVICE_TYPE, DEVICE_TYPE_NAME, DEVICE_CLSID, DEVICE_DESCRIPTION, DEVICE_DATA) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                DeviceID, Name, Type_ID, Type_Name, CLSID, Description, Data == null ? null : System.Text.Encoding.UTF8.GetBytes(Data)) == 1);
        }

        public TReplSupportResult CreateAdapter(int DeviceID, string Name, string Description, int Order, int LogicalID, int TypeID, string TypeName, out int AdapterID)
        {
            AdapterID = NextID("ID_ADAPTER", "adapters");
            return CreateAdapterWithID(DeviceID, Name, Description, Order, LogicalID, TypeID, TypeName, AdapterID);
        }

        /// <summary>TypeID 0 или меньше — без типа (ADAPTER_TYPE_ID ссылается на type_adapters).</summary>
        public TReplSupportResult CreateAdapterWithID(int DeviceID, string Name, string Description, int Order, int LogicalID, int TypeID, string TypeName, int AdapterID)
        {
            return OK(Exec("insert ignore into adapters (ID_ADAPTER, ID_DEVICE, ADAPTER_NAME, ADAPTER_DESCRIPTION, ADAPTER_ORDER, ADAPTER_LOGICAL_ID, ADAPTER_TYPE_ID, ADAPTER_TYPE_NAME) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                AdapterID, DeviceID, Name, Description, Order, LogicalID, TypeID > 0 ? (object)TypeID : null, TypeName) == 1);
        }

        public TReplSupportResult CreateParams(int DeviceID, int AdapterID, List<CreateParamEnumerator> AParams, out List<int> AIDs)
        {
            AIDs = new List<int>();
            foreach (CreateParamEnumerator p in AParams)
            {
                int id = NextID("ID_PARAMETER", "adapter_parameters");
                CreateParameterWithID(id, AdapterID, p.Name, p.ValueType, p.ParamType, p.LogicalID, p.Order, p.Mul_Koeff, p.Status, p.MeasureID);
                AIDs.Add(id);
            }
            return TReplSupportResult.rsr_OK;
        }

        /// <summary>MeasureID 0 или меньше — без единицы измерения.</summary>
        public TReplSupportResult CreateParameterWithID(int ParameterID, int AdapterID, string Name, int ValueType, int ParamType, int LogicalID, int ParamOrder, double Koeff, int ParamStatus, int MeasureID)
        {
            return OK(Exec("insert ignore into adapter_parameters (ID_PARAMETER, ID_ADAPTER, PARAMETER_NAME, VALUE_TYPE, PARAM_TYPE, LOGICAL_ID, PARAMETER_ORDER, MUL_KOEFF, STATUS_PARAM, ID_MEASURE, OVERLOAD_VALUE) " +
                "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 0)", ParameterID, AdapterID, Name, ValueType, ParamType, LogicalID, ParamOrder, Koeff, ParamStatus, MeasureID > 0 ? (object)MeasureID : null) == 1);
        }

        public TReplSupportResult CreateParametersWithID(int AdapterID, List<TDB_ParamRecExt> AParams, out int[] AIDs)
        {
            TReplSupportResult result = TReplSupportResult.rsr_OK;
            foreach (TDB_ParamRecExt p in AParams)
                if (CreateParameterWithID(p.ID, AdapterID, p.Name, p.ValueType, p.ParamType, p.Identifier, p.Order, p.MulKoeff, p.Status, p.MeasureID) == TReplSupportResult.rsr_OK)
                    Exec("update adapter_parameters set OVERLOAD_VALUE = @p1 where ID_PARAMETER = @p0", p.ID, p.OverloadValue);
                else
                    result = TReplSupportResult.rsr_Failed;
            AIDs = AParams.Select(p => p.ID).ToArray();
            return result;
        }

        /// <summary>
        /// Единицы параметров: с заданным id (есть — обновляется, нет — создаётся в типе единиц параметра; 0 — новый id);
        /// IsDefault делает её единицей параметра. Success — 1 по каждой записанной единице.
        /// </summary>
        public TReplSupportResult CreateMeasures(List<CreateMeasuresEnumerator> AMeasures, out List<int> ASuccess)
        {
            ASuccess = new List<int>();
            foreach (CreateMeasuresEnumerator e in AMeasures)
            {
                Measures list = _CreateMeasures(e.ParamID);
                Measure m = (Measure)(e.MeasureID <= 0 ? list.CreateMeasure()
                    : Scalar("select ID_MEASURE from param_measures where ID_MEASURE = @p0", e.MeasureID) == null ? list.CreateMeasureByID(e.MeasureID) : new Measure(this, e.ParamID, e.MeasureID, list));
                m.Name = e.Name;
                m.Identifier = e.Identifier;
                m.Koeff = e.Koeff;
                m.IsMultiplier = e.IsMultiplier;
                m.IsDefault = e.IsDefault;
                ASuccess.Add(m.Update() ? 1 : 0);
            }
            return TReplSupportResult.rsr_OK;
        }

        /// <summary>Записи архива группы; ReplRecord2.ID здесь — номер записи прибора.</summary>
        public TReplSupportResult CreateRecords(int AdapterID, int Method_type, List<ReplRecord2> ARecords, out List<int> AIDs)
        {
            AIDs = ARecords.Select(r => Convert.ToInt32(Scalar("insert into records (ID_ADAPTER, RECORD_TIME, STATUS, RECORD_INDEX) values (@p0, @p1, @p2, @p3); select last_insert_id()",
                AdapterID, r.RecTime, r.Status, r.ID))).ToList();
            return TReplSupportResult.rsr_OK;
        }

        /// <summary>Значения записей; имеющееся значение переписывается только при RewriteData. Success — 1 по записанному.</summary>
        public TReplSupportResult CreateParamData(bool RewriteData, List<ReplRecordData> AData, out List<int> ASuccess)
        {
            ASuccess = new List<int>();
            foreach (ReplRecordData d in AData)
            {
                bool exists = Scalar("select 1 from data where ID_RECORD = @p0 and ID_PARAMETER = @p1", d.RecID, d.ParamID) != null;
                if (exists && RewriteData) Exec("delete from data where ID_RECORD = @p0 and ID_PARAMETER = @p1", d.RecID, d.ParamID);
                ASuccess.Add(!exists || RewriteData
                    ? Exec("insert into data (ID_RECORD, ID_PARAMETER, PARAM_VALUE, MEASURE_VALUE) values (@p0, @p1, @p2, @p3)", d.RecID, d.ParamID, d.Value, d.MValue) : 0);
            }
            return TReplSupportResult.rsr_OK;
        }

        public TReplSupportResult CreateJobWithID(int AJobID, string AJobName, bool AIsEnabled, int AStartMode, DateTime AStartTime, DateTime AOffsetTime, DateTime AMaxExecTime, string AJobOptions)
        {
            FJobs = null;
            return OK(Exec("insert ignore into jobs (ID_JOB, JOB_NAME, IS_ENABLED, START_MODE, START_TIME, OFFSET_TIME, MAX_EXEC_TIME, JOB_OPTION) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                AJobID, AJobName, AIsEnabled ? "1" : "0", AStartMode, AStartTime, AOffsetTime, AMaxExecTime, AJobOptions == null ? null : System.Text.Encoding.UTF8.GetBytes(AJobOptions)) == 1);
        }

        public TReplSupportResult CreateActionWithID(int aID_Action, int aID_Job, int aID_Device, string aActionName, int aActionType, bool aIsEnabled, string aActionData, int aActionOrder)
        {
            return OK(Exec("insert ignore into job_actions (id_action, id_job, id_device, action_name, action_type, is_enabled, action_data, action_order) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                aID_Action, aID_Job, aID_Device, aActionName, aActionType, aIsEnabled, aActionData, aActionOrder) == 1);
        }

        /// <summary>Новое устройство с теми же данными, группами и параметрами (без архива).</summary>
        public Device CopyDevice(int aID)
        {
            List<TDB_DeviceFullRec> dev;
            if (GetDeviceData(aID, out dev) != TReplSupportResult.rsr_OK) return null;
            int newID;
            CreateDevice(dev[0].Name, dev[0].DevType, dev[0].DevTypeName, dev[0].DevCLSID, dev[0].DevDesc, dev[0].DevData, out newID);
            foreach (TDB_AdapterFullRec a in AdapterRows(aID))
            {
                int adapter;
                CreateAdapter(newID, a.Name, a.Desc, a.Order, a.LogicalID, a.TypeID, a.TypeName, out adapter);
                foreach (TDB_ParamFullRec p in ParamRows(a.ID))
                {
                    int id = NextID("ID_PARAMETER", "adapter_parameters");
                    CreateParameterWithID(id, adapter, p.Name, (int)p.ValueType, (int)p.ParamType, p.Identifier, p.Order, p.MulKoeff, p.Status, p.MeasureID);
                    Exec("update adapter_parameters set OVERLOAD_VALUE = @p1 where ID_PARAMETER = @p0", id, p.OverloadValue);
                }
            }
            return Devices.ByID(newID) as Device;
        }
        #endregion

        #region Group tree (table groups: ID_GROUP, ID_OWNER, GROUP_NAME, GROUP_TYPE, GROUP_ORDER, DEVICE_ID, GROUP_OPTIONS, GROUP_DESCRIPTION)
        /// <summary>0 — группа найдена, -1 — нет такой группы.</summary>
        public short GetGroupInfo(int GroupID, out TGrInfo AInfo)
        {
            object[] r = Row("select ID_GROUP, ID_OWNER, GROUP_NAME, GROUP_TYPE, GROUP_ORDER, DEVICE_ID, GROUP_OPTIONS, GROUP_DESCRIPTION from groups where ID_GROUP = @p0", GroupID);
            AInfo = r == null ? new TGrInfo() : new TGrInfo
            {
                GroupID = Convert.ToInt32(r[0]), OwnerID = Convert.ToInt32(r[1] ?? 0), Name = r[2] as string, GroupType = Convert.ToInt32(r[3] ?? 0),
                Order = Convert.ToInt32(r[4] ?? 0), DeviceID = Convert.ToInt32(r[5] ?? 0), Options = r[6] as string, Description = r[7] as string
            };
            return (short)(r == null ? -1 : 0);
        }

        /// <summary>Записывает группу; GroupID 0 или меньше — новая группа, её id возвращается в AInfo.GroupID. DeviceID 0 — без устройства.</summary>
        public short SetGroupInfo(ref TGrInfo AInfo)
        {
            if (AInfo.GroupID <= 0)
            {
                AInfo.GroupID = NextID("ID_GROUP", "groups");
                Exec("insert into groups (ID_GROUP, ID_OWNER, GROUP_TYPE, GROUP_ORDER) values (@p0, 0, 0, 0)", AInfo.GroupID);
            }
            return (short)(Exec("update groups set ID_OWNER = @p1, GROUP_NAME = @p2, GROUP_TYPE = @p3, GROUP_ORDER = @p4, DEVICE_ID = @p5, GROUP_OPTIONS = @p6, GROUP_DESCRIPTION = @p7 where ID_GROUP = @p0",
                AInfo.GroupID, AInfo.OwnerID, AInfo.Name, AInfo.GroupType, AInfo.Order, AInfo.DeviceID > 0 ? (object)AInfo.DeviceID : null, AInfo.Options, AInfo.Description) == 1 ? 0 : -1);
        }

        List<int> Children(int GroupID) { return Ids("select ID_GROUP from groups where ID_OWNER = @p0 and ID_GROUP <> @p0 order by GROUP_ORDER, ID_GROUP", GroupID); }

        List<int> Subtree(int GroupID)
        {
            List<int> res = new List<int> { GroupID };
            for (int i = 0; i < res.Count; i++) res.AddRange(Children(res[i]));
            return res;
        }

        /// <summary>Дочерние группы: их id по 4 байта (Int32); результат — их число.</summary>
        public int GetGroupItems(int GroupID, out byte[] AItems)
        {
            List<int> ids = Children(GroupID);
            AItems = ids.SelectMany(BitConverter.GetBytes).ToArray();
            return ids.Count;
        }

        public int GetGroupItemsCount(int GroupID) { return Children(GroupID).Count; }

        /// <summary>Устройства группы и всех вложенных; результат — их число.</summary>
        public int GetGroupDevices(int GroupID, out int[] ADeviceIDs)
        {
            ADeviceIDs = Subtree(GroupID).Select(g => Scalar("select DEVICE_ID from groups where ID_GROUP = @p0", g)).Where(d => d != null).Select(Convert.ToInt32).Distinct().ToArray();
            return ADeviceIDs.Length;
        }

        /// <summary>Удаляет группу со всеми вложенными; результат — число удалённых.</summary>
        public int DropGroup(int GroupID)
        {
            List<int> ids = Subtree(GroupID);
            foreach (int g in ids) Exec("delete from groups where ID_GROUP = @p0", g);
            return ids.Count;
        }

        /// <summary>Копирует группу со вложенными в группу newParentID; результат — id копии.</summary>
        public int CopyGroup(int srcItemID, int newParentID)
        {
            TGrInfo info;
            GetGroupInfo(srcItemID, out info);
            info.GroupID = 0;
            info.OwnerID = newParentID;
            SetGroupInfo(ref info);
            foreach (int child in Children(srcItemID)) CopyGroup(child, info.GroupID);
            return info.GroupID;
        }
        #endregion
    }
}
