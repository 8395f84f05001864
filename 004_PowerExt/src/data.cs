/*
 * One value of one parameter in one readings record. The row is keyed by the pair (record,
 * parameter), held in the KeyIDs struct; PARAM_VALUE is the raw value and MEASURE_VALUE the value
 * in measure units.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class data : XPLiteObject
    {
        public struct DataKey
        {
            [Persistent("ID_RECORD"), Association("dataReferencesrecords")]
            public records records;
            [Persistent("ID_PARAMETER"), Association("dataReferencesadapter_parameters")]
            public adapter_parameters adapter_parameters;
        }
        public data(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        DataKey fKeyIDs;
        [Key, Persistent]
        public DataKey KeyIDs { get { return fKeyIDs; } set { SetPropertyValue<DataKey>("KeyIDs", ref fKeyIDs, value); } }
        double fPARAM_VALUE;
        public double PARAM_VALUE { get { return fPARAM_VALUE; } set { SetPropertyValue<double>("PARAM_VALUE", ref fPARAM_VALUE, value); } }
        double fMEASURE_VALUE;
        public double MEASURE_VALUE { get { return fMEASURE_VALUE; } set { SetPropertyValue<double>("MEASURE_VALUE", ref fMEASURE_VALUE, value); } }
    }

    /// <summary>
    /// Schema version history; StorageNetExt._CurrentVersion reads VER of the row last by VER_DATE.
    /// </summary>
    public class versions : XPLiteObject
    {
        public versions(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        int fID;
        [Key(true)]
        public int ID { get { return fID; } set { SetPropertyValue<int>("ID", ref fID, value); } }
        float fVER;
        public float VER { get { return fVER; } set { SetPropertyValue<float>("VER", ref fVER, value); } }
        System.DateTime fVER_DATE;
        public System.DateTime VER_DATE { get { return fVER_DATE; } set { SetPropertyValue<System.DateTime>("VER_DATE", ref fVER_DATE, value); } }
    }
}
