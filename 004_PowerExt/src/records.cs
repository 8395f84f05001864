/*
 * Stores one readings record taken from an adapter at a given time, with a status and an index,
 * and owns the data rows that point back to it. ID_ADAPTER offers the adapter as an unsigned
 * number. That number is not saved itself; it is read from and written to the adapters reference.
 */
namespace PowerExt
{
    using System;
    using DevExpress.Xpo;

    public class records : XPLiteObject
    {
        int fID_RECORD;
        [Key(true)]
        public int ID_RECORD
        {
            get { return fID_RECORD; }
            set { SetPropertyValue<int>("ID_RECORD", ref fID_RECORD, value); }
        }
        adapters fadapters;
        [NonPersistent]
        public uint ID_ADAPTER
        {
            get
            {
                // With no adapter the number is 0, so 0 stands both for no adapter and for an
                // adapter whose key is 0.
                return (uint)((adapters == null) ? 0 : adapters.ID_ADAPTER);
            }
            set
            {
                // Looks the adapter up by key in this record's own session and replaces the
                // reference with the result, which is null when no adapter has that key.
                adapters = Session.GetObjectByKey<adapters>(value);
            }
        }
        /// <summary>
        /// This reference, not ID_ADAPTER, is what is written to the ID_ADAPTER column.
        /// </summary>
        [Persistent(@"ID_ADAPTER"), Association(@"recordsReferencesadapters")]
        public adapters adapters
        {
            get { return fadapters; }
            set { SetPropertyValue<adapters>("adapters", ref fadapters, value); }
        }
        DateTime fRECORD_TIME;
        public DateTime RECORD_TIME
        {
            get { return fRECORD_TIME; }
            set { SetPropertyValue<DateTime>("RECORD_TIME", ref fRECORD_TIME, value); }
        }
        int fSTATUS;
        public int STATUS
        {
            get { return fSTATUS; }
            set { SetPropertyValue<int>("STATUS", ref fSTATUS, value); }
        }
        int fRECORD_INDEX;
        public int RECORD_INDEX
        {
            get { return fRECORD_INDEX; }
            set { SetPropertyValue<int>("RECORD_INDEX", ref fRECORD_INDEX, value); }
        }

        [Association(@"dataReferencesrecords")]
        public XPCollection<data> data { get { return GetCollection<data>("data"); } }

        /// <summary>
        /// Only a session constructor exists, so records are always created in a session the caller
        /// supplies.
        /// </summary>
        public records(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
