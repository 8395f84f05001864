/*
 * Serves a list of full parameter records to COM replication callers by index, together with the
 * device and adapter IDs it was built for. The list is kept by reference, not copied, so later
 * changes to it show through Count and the getters. Each getter checks the index against the list
 * and returns a fixed fallback instead of throwing when the index is out of range.
 */
using System;
using System.Collections.Generic;
using PowerCommon;
using MSSQLDrvDotNet;

namespace PowerCommonNet
{
    class TReplParamsFullEnumerator : IReplParamsEnumerator, IReplParamsEnumeratorFull, IReplParamsEnumeratorFull2
    {
        private List<TDB_ParamFullRec> FList;
        private int FDeviceID;
        private int FAdapterID;

        public TReplParamsFullEnumerator(int ADeviceID,
            int AAdapterID,
            List<TDB_ParamFullRec> AList)
        {
            FDeviceID = ADeviceID;
            FAdapterID = AAdapterID;
            FList = AList;
        }

        #region IReplParamsEnumeratorFull Members

        /// <summary>
        /// An index out of range, for example aIndex 3 on a list of 3, gives -1. get_Identifier,
        /// get_MeasureID and get_Order use the same -1 fallback.
        /// </summary>
        public int get_ID(int aIndex)
        {
            if (( aIndex < 0 ) || (aIndex >= FList.Count))
                return -1;
            else
                return FList[aIndex].ID;
        }

        public int get_Identifier(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return -1;
            else
                return FList[aIndex].Identifier;
        }

        public int get_MeasureID(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return -1;
            else
                return FList[aIndex].MeasureID;
        }

        /// <summary>
        /// Builds a new TReplMeasuresEnumerator over the record's Measures on each call, and
        /// returns null for a bad index.
        /// </summary>
        public IReplMeasureEnumerator get_Measures(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return null;
            else
                return new TReplMeasuresEnumerator(FList[aIndex].Measures);
        }

        /// <summary>
        /// The fallback here is 1, which leaves a value unchanged when multiplied, rather than 0.
        /// </summary>
        public double get_Mul_Koeff(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return 1;
            else
                return FList[aIndex].MulKoeff;
        }

        public string get_Name(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return "";
            else
                return FList[aIndex].Name;
        }

        public int get_Order(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return -1;
            else
                return FList[aIndex].Order;
        }

        /// <summary>
        /// Fallbacks for a bad index, here and below: ptAbstract, then 0 for status, vtNone for
        /// value type, and 0 for the overload value.
        /// </summary>
        public TParamType get_ParamType(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return TParamType.ptAbstract;
            else
                return FList[aIndex].ParamType;
        }

        public int get_Status(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return 0;
            else
                return FList[aIndex].Status;
        }

        public TValueType get_ValueType(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return TValueType.vtNone;
            else
                return FList[aIndex].ValueType;
        }

        public double get_OverloadValue(int aIndex)
        {
            if ((aIndex < 0) || (aIndex >= FList.Count))
                return 0;
            else
                return FList[aIndex].OverloadValue;
        }

        public int AdapterID
        {
            get
            {
                return FAdapterID;
            }
        }

        /// <summary>
        /// Read straight from the list, so valid indexes run from 0 to Count - 1.
        /// </summary>
        public int Count
        {
            get
            {
                return FList.Count;
            }
        }

        public int DeviceID
        {
            get
            {
                return FDeviceID;
            }
        }

        #endregion
    }
}
