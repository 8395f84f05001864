/*
 * Describes a device model: a name, the device type it belongs to and a photo held as text. It
 * also lists the user field values and real devices that refer to it through association
 * collections.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class modifications : XPLiteObject
    {
        int fid;
        [Key(true)]
        [Persistent(@"id_model")]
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
        Devices_Type fdevice_type;
        /// <summary>
        /// Stored in id_device_type and paired with a collection on Devices_Type, so changing
        /// device_type moves this model from one type's collection to another's.
        /// </summary>
        [Persistent(@"id_device_type")]
        [Association(@"modificationsReferencesDevices_Type")]
        public Devices_Type device_type
        {
            get { return fdevice_type; }
            set { SetPropertyValue<Devices_Type>("device_type", ref fdevice_type, value); }
        }
        string fphoto;
        /// <summary>
        /// Unlimited size keeps the photo text in a column with no fixed width; this class does not
        /// encode or decode it.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string photo
        {
            get { return fphoto; }
            set { SetPropertyValue<string>("photo", ref fphoto, value); }
        }
        [Association(@"modification_user_field_valuesReferencesmodifications")]
        public XPCollection<modification_user_field_values> modification_user_field_valuess { get { return GetCollection<modification_user_field_values>("modification_user_field_valuess"); } }
        [Association(@"acc_RealDeviceReferencesmodifications")]
        public XPCollection<acc_RealDevice> acc_RealDevices { get { return GetCollection<acc_RealDevice>("acc_RealDevices"); } }

        public modifications() : base(Session.DefaultSession) { }
        public modifications(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
