/*
 * Stores a schedule with a name, the group it belongs to, its contents as a byte array, and a crc,
 * an event count, a date and a zipped flag. The group reference is kept in the column group_id and
 * paired with a collection on acc_groups. The class only holds these values; it neither fills nor
 * checks them.
 */
namespace PowerExt
{
    using System;
    using DevExpress.Xpo;

    public class schedules : XPLiteObject
    {
        int fid;
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }
        string fname;
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }
        acc_groups fgroup;
        [Persistent(@"group_id")]
        [Association(@"schedulesReferencesacc_groups")]
        public acc_groups group
        {
            get { return fgroup; }
            set { SetPropertyValue<acc_groups>("group", ref fgroup, value); }
        }
        byte[] ffile;
        /// <summary>
        /// Shows the byte array at design time; the bytes are stored exactly as set.
        /// </summary>
        [MemberDesignTimeVisibility(true)]
        public byte[] file
        {
            get { return ffile; }
            set { SetPropertyValue<byte[]>("file", ref ffile, value); }
        }
        int? fcrc;
        /// <summary>
        /// The nullable crc, event_count, date and zipped values are set separately from file, and
        /// nothing here recomputes them when file changes.
        /// </summary>
        public int? crc
        {
            get { return fcrc; }
            set { SetPropertyValue<int?>("crc", ref fcrc, value); }
        }
        int? fevent_count;
        public int? event_count
        {
            get { return fevent_count; }
            set { SetPropertyValue<int?>("event_count", ref fevent_count, value); }
        }
        DateTime? fdate;
        public DateTime? date
        {
            get { return fdate; }
            set { SetPropertyValue<DateTime?>("date", ref fdate, value); }
        }
        bool? fzipped;
        public bool? zipped
        {
            get { return fzipped; }
            set { SetPropertyValue<bool?>("zipped", ref fzipped, value); }
        }

        public schedules() : base(Session.DefaultSession) { }
        public schedules(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
