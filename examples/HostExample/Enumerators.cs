// The small ICreate* enumerators a host hands to the replication destination, built over what the
// replication source of the other storage gave.
using System;
using System.Linq;
using PowerCommon;

namespace HostExample
{
    /// <summary>
    /// Every member forwards the same index to the source enumerator; get_LogicalID returns the
    /// source's get_Identifier, and the value type and parameter type are cast to int.
    /// </summary>
    class ParamsEnum : ICreateParamsEnumerator
    {
        readonly IReplParamsEnumeratorFull P;
        public ParamsEnum(IReplParamsEnumeratorFull p) { P = p; }
        public int Count { get { return P.Count; } }
        public string this[int i] { get { return P.get_Name(i); } }
        public int get_Order(int i) { return P.get_Order(i); }
        public int get_LogicalID(int i) { return P.get_Identifier(i); }
        public int get_ValueType(int i) { return (int)P.get_ValueType(i); }
        public int get_ParamType(int i) { return (int)P.get_ParamType(i); }
        public double get_Mul_Koeff(int i) { return P.get_Mul_Koeff(i); }
        public int get_Status(int i) { return P.get_Status(i); }
        /// <summary>Единицы создаются отдельно (CreateMeasures).</summary>
        public int get_MeasureID(int i) { return 0; }
    }

    /// <summary>Все единицы всех параметров; новые id (0) в базе копии, параметр — его новый id.</summary>
    class MeasuresEnum : ICreateMeasuresEnumerator
    {
        /// <summary>
        /// Each tuple holds the owning parameter's new id in the copy, that parameter's measure
        /// enumerator and the measure's index in it, so one flat index runs over the measures of
        /// all parameters.
        /// </summary>
        readonly Tuple<int, IReplMeasureEnumerator, int>[] M;
        public MeasuresEnum(IReplParamsEnumeratorFull p, int[] newParams)
        {
            // newParams must be parallel to p. For example, parameters with 2 and 0 measures and
            // new ids [57, 58] give the tuples (57, m0, 0) and (57, m0, 1), and the second
            // parameter adds nothing.
            M = Enumerable.Range(0, p.Count).SelectMany(i => Enumerable.Range(0, p.get_Measures(i).Count)
                .Select(j => Tuple.Create(newParams[i], p.get_Measures(i), j))).ToArray();
        }
        public int Count { get { return M.Length; } }
        /// <summary>
        /// The indexer returns the parameter's new id, not a measure id.
        /// </summary>
        public int this[int i] { get { return M[i].Item1; } }
        public int get_MeasureID(int i) { return 0; }
        public int get_Identifier(int i) { return M[i].Item2.get_Identifier(M[i].Item3); }
        public string get_Name(int i) { return M[i].Item2.get_Name(M[i].Item3); }
        public double get_Koeff(int i) { return M[i].Item2.get_Koeff(M[i].Item3); }
        public bool get_IsMultiplier(int i) { return M[i].Item2.get_IsMultiplier(M[i].Item3); }
        public bool get_IsDefault(int i) { return M[i].Item2.get_IsDefault(M[i].Item3); }
    }

    class RecordsEnum : ICreateRecordsEnum2
    {
        readonly IReplRecordsEnumerator R;
        public RecordsEnum(IReplRecordsEnumerator r) { R = r; }
        public int Count { get { return R.Count; } }
        public DateTime this[int i] { get { return R.get_RecTime(i); } }
        public int get_Status(int i) { return R.get_Status(i); }
        /// <summary>
        /// Record indexes are the 1-based positions in the source enumerator.
        /// </summary>
        public int get_RecordIndex(int i) { return i + 1; }
    }

    /// <summary>Значения записей с id записей и параметров, заменёнными на id в базе копии.</summary>
    class DataEnum : ICreateParamDataEnum
    {
        /// <summary>
        /// Filled once in the constructor, so later reads do not call the source again.
        /// </summary>
        readonly TReplRecordData[] D;
        public DataEnum(IReplRecordsDataEnum2 d, int[] oldRecs, int[] newRecs, int[] oldParams, int[] newParams)
        {
            // Array.IndexOf finds an old id's position, and the new array at that position holds
            // its new id, so both pairs of arrays must be parallel. With oldRecs [10, 11] and
            // newRecs [200, 201], RecID 11 gives position 1 and then 201; an id that is missing
            // gives -1, and the lookup throws.
            D = Enumerable.Range(0, d.Count).Select(i => d.get_RRD(i)).Select(v => new TReplRecordData
            {
                RecID = newRecs[Array.IndexOf(oldRecs, v.RecID)],
                ParamID = newParams[Array.IndexOf(oldParams, v.ParamID)],
                Value = v.Value, MValue = v.MValue
            }).ToArray();
        }
        public int Count { get { return D.Length; } }
        public int this[int i] { get { return D[i].RecID; } }
        public int get_Param_ID(int i) { return D[i].ParamID; }
        public double get_Value(int i) { return D[i].Value; }
        public double get_MeasureValue(int i) { return D[i].MValue; }
    }
}
