/*
 * Represents a node in a tree of type templates, each tied to a device type and optionally to one
 * adapter type and one parameter type. parent and type_templateCollection form the
 * self-referencing association, stored in column parent_id. class_guid is indexed for lookups by
 * that string. The logical id fields sit beside the adapter and parameter links as nullable
 * integers.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    public class type_template : DevExpress.Xpo.XPLiteObject
    {
        int fid;
        string fname;
        Devices_Type fdevice_type;
        string fclass_guid;
        type_template fparent;
        type_adapters ftype_adapter;
        int? fadapter_logical_id;
        type_parameters ftype_parameter;
        int? fparameter_logical_id;
        [Key(true)]
        public int id
        {
            get { return fid; }
            set { SetPropertyValue<int>("id", ref fid, value); }
        }
        public string name
        {
            get { return fname; }
            set { SetPropertyValue<string>("name", ref fname, value); }
        }

        /// <summary>
        /// The other end lives on Devices_Type under the same association name.
        /// </summary>
        [Association("type_templateReferencesDevices_Type")]
        public Devices_Type device_type
        {
            get { return fdevice_type; }
            set { SetPropertyValue<Devices_Type>("device_type", ref fdevice_type, value); }
        }
        /// <summary>
        /// Index named idx_class_guid; it is not declared unique, so several templates may share
        /// one value.
        /// </summary>
        [Indexed(Name = "idx_class_guid")]
        public string class_guid
        {
            get { return fclass_guid; }
            set { SetPropertyValue<string>("class_guid", ref fclass_guid, value); }
        }
        [Persistent("parent_id")]
        [Association("type_templateReferencestype_template")]
        public type_template parent
        {
            get { return fparent; }
            set { SetPropertyValue<type_template>("parent", ref fparent, value); }
        }

        [Association("type_templateReferencestype_adapters")]
        public type_adapters type_adapter
        {
            get { return ftype_adapter; }
            set { SetPropertyValue<type_adapters>("type_adapter", ref ftype_adapter, value); }
        }

        /// <summary>
        /// Nullable, so an unset value stays null instead of defaulting to 0.
        /// </summary>
        public int? adapter_logical_id
        {
            get { return fadapter_logical_id; }
            set { SetPropertyValue<int?>("adapter_logical_id", ref fadapter_logical_id, value); }
        }
        [Association("type_templateReferencestype_parameters")]
        public type_parameters type_parameter
        {
            get { return ftype_parameter; }
            set { SetPropertyValue<type_parameters>("type_parameter", ref ftype_parameter, value); }
        }
        public int? parameter_logical_id
        {
            get { return fparameter_logical_id; }
            set { SetPropertyValue<int?>("parameter_logical_id", ref fparameter_logical_id, value); }
        }

        /// <summary>
        /// Children of this node; a template joins this list when its parent is set to this node.
        /// </summary>
        [Association("type_templateReferencestype_template")]
        public XPCollection<type_template> type_templateCollection
        {
            get { return GetCollection<type_template>("type_templateCollection"); }
        }
        public type_template() : base(Session.DefaultSession) { }
        public type_template(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
