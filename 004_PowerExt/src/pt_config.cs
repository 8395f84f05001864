/*
 * Names a configuration for one device type. Adapters, real devices and dictionary parameters
 * point to it as their parent. The device type reference is stored in the column device_type_id
 * and paired with a collection on Devices_Type through its association name.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class pt_config : XPLiteObject
    {
        int fId;
        [Key(true)]
        public int Id
        {
            get { return fId; }
            set { SetPropertyValue<int>("Id", ref fId, value); }
        }
        Devices_Type fDevice_Type;
        [Persistent(@"device_type_id")]
        [Association(@"pt_configReferencesDevices_Type")]
        public Devices_Type Device_Type
        {
            get { return fDevice_Type; }
            set { SetPropertyValue<Devices_Type>("Device_Type", ref fDevice_Type, value); }
        }
        string fName;
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }
        /// <summary>
        /// Each collection returns the rows of the other class whose reference has the same
        /// association name and points to this configuration; adding an object to one of them sets
        /// that reference.
        /// </summary>
        [Association(@"pt_adaptersReferencespt_config")]
        public XPCollection<pt_adapters> pt_adapterss { get { return GetCollection<pt_adapters>("pt_adapterss"); } }
        [Association(@"acc_RealDeviceReferencespt_config")]
        public XPCollection<acc_RealDevice> acc_RealDevices { get { return GetCollection<acc_RealDevice>("acc_RealDevices"); } }
        [Association(@"param_dictionaryReferencespt_config")]
        public XPCollection<param_dictionary> param_dictionarys { get { return GetCollection<param_dictionary>("param_dictionarys"); } }

        public pt_config() : base(Session.DefaultSession) { }
        public pt_config(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
