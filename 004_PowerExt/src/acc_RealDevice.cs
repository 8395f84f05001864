/*
 * A real (installed) device: a named copy of a driver device record (OriginalDev) with its type,
 * place, owner and group, and the adapter and parameter links made from it by
 * devices.CreateRealDevice. Parent is the device it hangs under; Utils.Devices asks it first.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    /// <summary>
    /// Persistent row mapped by XPO. Each setter goes through SetPropertyValue, which raises the
    /// change notification and marks the object modified in its session.
    /// </summary>
    public class acc_RealDevice : XPLiteObject
    {
        public acc_RealDevice(Session session) : base(session) { }
        /// <summary>
        /// Objects made with this constructor belong to Session.DefaultSession, not to a caller's
        /// unit of work; pass the session to keep them together.
        /// </summary>
        public acc_RealDevice() : base(Session.DefaultSession) { }
        /// <summary>
        /// AfterConstruction runs for objects created in code, not for ones loaded from the
        /// database, so defaults for new rows belong here.
        /// </summary>
        public override void AfterConstruction() { base.AfterConstruction(); }

        int fid;
        /// <summary>
        /// Key(true) has the database generate the key when the object is first saved.
        /// </summary>
        [Key(true)]
        public int id { get { return fid; } set { SetPropertyValue<int>("id", ref fid, value); } }
        string fName;
        /// <summary>
        /// Size(200) gives the column a length of 200 characters.
        /// </summary>
        [Size(200)]
        public string Name { get { return fName; } set { SetPropertyValue<string>("Name", ref fName, value); } }
        string fcode;
        [Size(100)]
        public string code { get { return fcode; } set { SetPropertyValue<string>("code", ref fcode, value); } }
        string fINVENT_NUM;
        [Size(100)]
        public string INVENT_NUM { get { return fINVENT_NUM; } set { SetPropertyValue<string>("INVENT_NUM", ref fINVENT_NUM, value); } }
        Devices_Type fDeviceType;
        /// <summary>
        /// Persistent names the foreign key column. The Association name must equal the one on the
        /// matching collection in Devices_Type for XPO to pair the two ends.
        /// </summary>
        [Persistent("device_type_id"), Association("acc_RealDeviceReferencesDevices_Type")]
        public Devices_Type DeviceType { get { return fDeviceType; } set { SetPropertyValue<Devices_Type>("DeviceType", ref fDeviceType, value); } }
        devices fOriginalDev;
        [Persistent("device_id"), Association("acc_RealDeviceReferencesdevices")]
        public devices OriginalDev { get { return fOriginalDev; } set { SetPropertyValue<devices>("OriginalDev", ref fOriginalDev, value); } }
        acc_RealDevice fParent;
        /// <summary>
        /// Parent has a column but no Association, so it is a plain self-reference with no
        /// collection of children on this class.
        /// </summary>
        [Persistent("parent_id")]
        public acc_RealDevice Parent { get { return fParent; } set { SetPropertyValue<acc_RealDevice>("Parent", ref fParent, value); } }
        acc_PostAdress faddress;
        [Persistent("post_address_id"), Association("acc_RealDeviceReferencesacc_PostAdress")]
        public acc_PostAdress address { get { return faddress; } set { SetPropertyValue<acc_PostAdress>("address", ref faddress, value); } }
        customers fcustomer;
        [Persistent("customer_id"), Association("acc_RealDeviceReferencescustomers")]
        public customers customer { get { return fcustomer; } set { SetPropertyValue<customers>("customer", ref fcustomer, value); } }
        acc_groups fgroup;
        [Persistent("group_id"), Association("acc_RealDeviceReferencesacc_groups")]
        public acc_groups group { get { return fgroup; } set { SetPropertyValue<acc_groups>("group", ref fgroup, value); } }
        acc_groups fgroup_old;
        /// <summary>
        /// group and group_old both point at acc_groups. Their distinct association names let
        /// acc_groups hold a separate collection for each.
        /// </summary>
        [Persistent("group_old_id"), Association("acc_RealDeviceReferencesacc_groups1")]
        public acc_groups group_old { get { return fgroup_old; } set { SetPropertyValue<acc_groups>("group_old", ref fgroup_old, value); } }
        modifications fmodification;
        [Persistent("modification_id"), Association("acc_RealDeviceReferencesmodifications")]
        public modifications modification { get { return fmodification; } set { SetPropertyValue<modifications>("modification", ref fmodification, value); } }
        param_measures fmeasure;
        [Persistent("measure_id"), Association("acc_RealDeviceReferencesparam_measures")]
        public param_measures measure { get { return fmeasure; } set { SetPropertyValue<param_measures>("measure", ref fmeasure, value); } }
        pt_config fconfig;
        [Persistent("config_id"), Association("acc_RealDeviceReferencespt_config")]
        public pt_config config { get { return fconfig; } set { SetPropertyValue<pt_config>("config", ref fconfig, value); } }

        /// <summary>
        /// Each collection is loaded on first access from the other side of its association. It is
        /// kept in step when the reference on a child object is set.
        /// </summary>
        [Association("acc_ref_adaptersReferencesacc_RealDevice")]
        public XPCollection<acc_ref_adapters> acc_ref_adapterss { get { return GetCollection<acc_ref_adapters>("acc_ref_adapterss"); } }
        [Association("acc_DevicesReferencesacc_RealDevice")]
        public XPCollection<acc_Devices> acc_Devicess { get { return GetCollection<acc_Devices>("acc_Devicess"); } }
        [Association("acc_realdevice_historyReferencesacc_RealDevice")]
        public XPCollection<acc_realdevice_history> acc_realdevice_historys { get { return GetCollection<acc_realdevice_history>("acc_realdevice_historys"); } }
        [Association("device_user_field_valuesReferencesacc_RealDevice")]
        public XPCollection<device_user_field_values> device_user_field_valuess { get { return GetCollection<device_user_field_values>("device_user_field_valuess"); } }
    }
}
