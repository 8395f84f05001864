/*
 * Holds one adapter of a device configuration: a logical number, a name, the owning pt_config and
 * an adapter type stored as a nullable integer. AdapterType converts that integer to and from
 * EAdapterType. The pt_parameters collection holds the parameters that reference this adapter.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class pt_adapters : XPLiteObject
    {
        int fId;
        [Key(true)]
        public int Id
        {
            get { return fId; }
            set { SetPropertyValue<int>("Id", ref fId, value); }
        }
        short fLogical_Id;
        public short Logical_Id
        {
            get { return fLogical_Id; }
            set { SetPropertyValue<short>("Logical_Id", ref fLogical_Id, value); }
        }
        pt_config fConfig;
        /// <summary>
        /// Stored in the column config_id and paired with pt_config.pt_adapterss by the association
        /// name.
        /// </summary>
        [Persistent(@"config_id"), Association(@"pt_adaptersReferencespt_config")]
        public pt_config Config
        {
            get { return fConfig; }
            set { SetPropertyValue<pt_config>("Config", ref fConfig, value); }
        }
        int? fadapter_type_int;
        [Persistent(@"adapter_type")]
        public int? adapter_type_int
        {
            get { return fadapter_type_int; }
            set { SetPropertyValue<int?>("adapter_type_int", ref fadapter_type_int, value); }
        }
        public EAdapterType? AdapterType {
            // Returns null when the column is null, or when the value is not below the number of
            // EAdapterType members. With three members, a stored 2 becomes a member and a stored 3
            // gives null. A negative value passes the check and is cast unchanged.
            get { if(!(fadapter_type_int is int))return null; int type = fadapter_type_int.Value; if (type >= System.Enum.GetValues(typeof(EAdapterType)).Length) return null; return (EAdapterType)type; }
            // Writing null clears the column; a member is stored as its integer through
            // adapter_type_int, so the change notification is raised for that property, not for
            // AdapterType.
            set { if (!(value is EAdapterType))adapter_type_int=null; else adapter_type_int = (int)(value.Value); }

        }
        string fName;
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }
        [Association(@"pt_parametersReferencespt_adapters")]
        public XPCollection<pt_parameters> pt_parameters { get { return GetCollection<pt_parameters>("pt_parameters"); } }

        public pt_adapters() : base(Session.DefaultSession) { }
        public pt_adapters(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }

}
