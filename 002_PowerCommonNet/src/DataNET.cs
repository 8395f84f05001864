/*
 * Gives read-only, index-based views over lists of driver records for adapters, parameters and
 * measures through the PowerCommon enumerator interfaces. Each enumerator keeps the list it
 * receives by reference and does not copy it, so Count and the getters show any later change to
 * that list. Any device or adapter IDs it stores are only reported back. Every getter checks the
 * index first and, when it is out of range, returns a fixed default instead of throwing. A caller
 * that loops from 0 to Count - 1 never sees those defaults; an index outside that range always
 * gets one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerCommon;

namespace PowerCommonNet
{
    /// <summary>
    /// Basic adapter enumerator: only the ID, LogicalID and Name of each record can be read.
    /// </summary>
    class TReplAdaptersEnumerator : IReplAdaptersEnumerator
    {
        /// <summary>
        /// This is the caller's list, held by reference. It must not be null, because Count and
        /// every getter dereference it.
        /// </summary>
        private List<MSSQLDrvDotNet.TDB_AdapterRec> FList;

        /// <summary>
        /// This value is only reported through DeviceID; it does not filter the list.
        /// </summary>
        private int FDeviceID;
        
        public TReplAdaptersEnumerator(int ADeviceID, List<MSSQLDrvDotNet.TDB_AdapterRec> AList)
        {
            FList = AList;
            FDeviceID = ADeviceID;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public int DeviceID
        {
            get { return FDeviceID; }
        }

        public int get_ID(int aIndex)
        {
            // All getters share this guard. With 3 records, indexes 0 to 2 read the list, while 3
            // or -1 return -1 here, or "" in the string getters.
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].ID;
        }

        public int get_LogicalID(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].LogicalID;
        }

        public string get_Name(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return "";
            return FList[aIndex].Name;
        }
    }
    
    /// <summary>
    /// Works like TReplAdaptersEnumerator but over full records and adds Desc, Order, TypeID and
    /// TypeName. Because it implements both interfaces, it can be passed wherever the basic adapter
    /// enumerator is expected.
    /// </summary>
    class TReplAdaptersFullEnumerator : IReplAdaptersEnumerator, IReplAdaptersEnumeratorFull
    {
        private List<MSSQLDrvDotNet.TDB_AdapterFullRec> FList;

        private int FDeviceID;
        
        public TReplAdaptersFullEnumerator(int ADeviceID, List<MSSQLDrvDotNet.TDB_AdapterFullRec> AList)
        {
            FList = AList;
            FDeviceID = ADeviceID;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public int DeviceID
        {
            get { return FDeviceID; }
        }

        public string get_Desc(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return "";
            return FList[aIndex].Desc;
            
        }

        public int get_ID(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1; 
            return FList[aIndex].ID;
        }

        public int get_LogicalID(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1; 
            return FList[aIndex].LogicalID;
        }

        public string get_Name(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return "";
            return FList[aIndex].Name;
        }

        public int get_Order(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1; 
            return FList[aIndex].Order;
        }

        public int get_TypeID(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1; 
            return FList[aIndex].TypeID;
        }

        public string get_TypeName(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return "";
            return FList[aIndex].TypeName;
        }
    }

    /// <summary>
    /// Parameter enumerator that carries the device and adapter IDs it was created with. Neither ID
    /// is used to select entries from the list.
    /// </summary>
    class TReplParamsEnumerator : IReplParamsEnumerator
    {
        private List<MSSQLDrvDotNet.TDB_ParamRec> FList;
        private int FDeviceID;
        private int FAdapterID;
        
        public TReplParamsEnumerator(int ADeviceID, int AAdapterID, List<MSSQLDrvDotNet.TDB_ParamRec> AList)
        {
            FList = AList;
            FDeviceID = ADeviceID;
            FAdapterID = AAdapterID;
        }

        public int AdapterID
        {
            get { return FAdapterID; }
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public int DeviceID
        {
            get { return FDeviceID; }
        }

        public int get_ID(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].ID;
        }

        public int get_Identifier(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].Identifier;
        }

        public string get_Name(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return "";
            return FList[aIndex].Name;
        }

        public int get_Order(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].Order;
        }
    }

    /// <summary>
    /// Measure enumerator with no owner IDs. Its out-of-range defaults depend on the type each
    /// getter returns.
    /// </summary>
    class TReplMeasuresEnumerator : IReplMeasureEnumerator
    {
        private List<MSSQLDrvDotNet.TDB_MeasureRec> FList;

        public TReplMeasuresEnumerator(List<MSSQLDrvDotNet.TDB_MeasureRec> AList)
        {
            FList = AList;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public int get_ID(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].ID;
        }

        public int get_Identifier(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return -1;
            return FList[aIndex].Identifier;
        }

        public bool get_IsDefault(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return false;
            return FList[aIndex].IsDefault;
        }

        public bool get_IsMultiplier(int aIndex)
        {
            // An out-of-range index gives true here, unlike the false returned by get_IsDefault.
            if (aIndex < 0 || aIndex >= FList.Count) return true;
            return FList[aIndex].IsMultiplier;
        }

        public double get_Koeff(int aIndex)
        {
            // An out-of-range index gives 1.0 for the coefficient, not -1 or 0.
            if (aIndex < 0 || aIndex >= FList.Count) return 1.0;
            return FList[aIndex].Koeff;
        }

        public string get_Name(int aIndex)
        {
            if (aIndex < 0 || aIndex >= FList.Count) return "";
            return FList[aIndex].Name;
        }
    }
}
