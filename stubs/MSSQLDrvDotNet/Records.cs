// Stand-in for the driver library's plain records: replication rows (TDB_*, Repl*, Create*), group info,
// record values and the report/viewer query results that 002 copies into the host's COM structs.
using System;
using System.Collections.Generic;
using PowerCommon;

namespace MSSQLDrvDotNet
{
    public class TDB_DeviceRec { public int ID; public string Name; public int DevType; public string DevTypeName; public string DevCLSID; }
    public class TDB_DeviceFullRec : TDB_DeviceRec { public string DevDesc; public string DevData; }
    public class TDB_AdapterRec { public int ID; public int LogicalID; public string Name; }
    public class TDB_AdapterFullRec : TDB_AdapterRec { public string Desc; public int Order; public int TypeID; public string TypeName; }
    public class TDB_ParamRec { public int ID; public int Identifier; public string Name; public int Order; }
    public class TDB_ParamFullRec : TDB_ParamRec
    {
        public TValueType ValueType; public TParamType ParamType; public double MulKoeff; public int Status;
        public int MeasureID; public double OverloadValue; public List<TDB_MeasureRec> Measures;
    }
    public class TDB_ParamRecExt
    {
        public int ID; public int Identifier; public string Name; public int Order; public int ValueType; public int ParamType;
        public double MulKoeff; public int Status; public int MeasureID; public double OverloadValue;
    }
    public class TDB_MeasureRec { public int ID; public int Identifier; public string Name; public double Koeff; public bool IsMultiplier; public bool IsDefault; }

    public class CreateParamEnumerator
    {
        public string Name; public int Order; public int LogicalID; public int ValueType; public int ParamType;
        public double Mul_Koeff; public int Status; public int MeasureID;
    }
    public class CreateMeasuresEnumerator { public int ParamID; public int MeasureID; public int Identifier; public string Name; public double Koeff; public bool IsMultiplier; public bool IsDefault; }

    /// <summary>Заголовок записи архива: id, время, статус и номер записи прибора.</summary>
    public class ReplRecord2 { public int ID; public DateTime RecTime; public int Status; public int RecIndex; }
    public class ReplRecordData { public int RecID; public int ParamID; public double Value; public double MValue; }

    public struct TGrInfo
    {
        public int GroupID; public int OwnerID; public string Name; public int GroupType; public int Order;
        public int DeviceID; public string Options; public string Description;
    }

    public struct TDatabaseValueExt { public int ID; public double Value; public double MeasureValue; public bool Exists; }

    public struct ParamEnhValue { public int IsNull; public double Value; }
    public struct TimeInterval { public DateTime Start; public DateTime Finish; }

    /// <summary>Значения одного параметра по интервалам (отчёт) или по записям (просмотр).</summary>
    public class TParameterRec { public int ParamID; public int AllValues; public List<ParamEnhValue> Values = new List<ParamEnhValue>(); }

    public class TReportQueryResult { public List<TimeInterval> Intervals = new List<TimeInterval>(); public List<TParameterRec> Values = new List<TParameterRec>(); }

    public class TViewerQueryResult_2 { public List<ReplRecord2> RecHeaders = new List<ReplRecord2>(); public List<TParameterRec> Values = new List<TParameterRec>(); }
}
