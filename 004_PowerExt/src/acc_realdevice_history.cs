/*
 * Stores one event in a real device's history: the event type, an optional start and end time, the
 * device it happened to and a free-text comment. Each setter goes through SetPropertyValue, so XPO
 * tracks the change and writes it on the next save. The parameterless constructor binds the record
 * to XPO's default session, and the other constructor binds it to the given session.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;
using PowerExt.References;

namespace PowerExt
{
    public class acc_realdevice_history : XPLiteObject
    {
        int fid;
        acc_EventType fevent_type;
        DateTime? fevent_begin;
        DateTime? fevent_end;
        acc_RealDevice fdevice;
        string fcomment;

        public acc_realdevice_history()
            : base(DevExpress.Xpo.Session.DefaultSession) {
        }

        public acc_realdevice_history(Session session)
            : base(session) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        /// <summary>
        /// Key(true) makes the database generate the identifier, so a new record has no meaningful
        /// id until it is saved.
        /// </summary>
        [Key(true)]
        public int id {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        [Persistent("event_type_id"), Association("acc_realdevice_historyReferencesacc_EventType")]
        public acc_EventType event_type {
            get { return fevent_type; }
            set { SetPropertyValue<acc_EventType>("event_type", ref fevent_type, value); }
        }


        /// <summary>
        /// Both times are nullable, so an event can be stored with only a start time or with no
        /// times at all.
        /// </summary>
        public DateTime? event_begin {
            get { return fevent_begin; }
            set { SetPropertyValue<DateTime?>("event_begin", ref fevent_begin, value); }
        }

        public DateTime? event_end {
            get { return fevent_end; }
            set { SetPropertyValue<DateTime?>("event_end", ref fevent_end, value); }
        }

        [Persistent("device_id"), Association("acc_realdevice_historyReferencesacc_RealDevice")]
        public acc_RealDevice device {
            get { return fdevice; }
            set { SetPropertyValue<acc_RealDevice>("device", ref fdevice, value); }
        }


        public string comment {
            get { return fcomment; }
            set { SetPropertyValue<string>("comment", ref fcomment, value); }
        }

    }
}
