/*
 * Represents a tree of parameter types: a record may point to a parent through
 * type_parameters_parent, and type_parametersCollection lists its children through the same
 * association. ParentID exposes the parent as a nullable key for code that works with plain ids,
 * and Name aliases type_parameters_name for display. adapter_parameters and type_template rows
 * reference these records through associations of their own.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    public class type_parameters : DevExpress.Xpo.XPLiteObject
    {
        int ftype_parameters_id;
        type_parameters ftype_parameters_parent;
        string ftype_parameters_code;
        string ftype_parameters_name;

        public type_parameters() : base(Session.DefaultSession) { }
        public type_parameters(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// The getter returns null for a root. The setter clears the parent on null; otherwise it
        /// looks the key up in this record's own session, so the parent must be reachable through
        /// that session.
        /// </summary>
        [NonPersistent]
        public int? ParentID
        {
            get { return type_parameters_parent == null ? (int?)null : type_parameters_parent.type_parameters_id; }
            set { if (!value.HasValue) type_parameters_parent = null; else type_parameters_parent = this.Session.GetObjectByKey<type_parameters>(value); }
        }
        [NonPersistent]
        public string Name
        {
            get { return type_parameters_name; }
            set { type_parameters_name = value; }
        }
        public override string ToString()
        {
            return Name;
        }
        [Key(true)]
        public int type_parameters_id
        {
            get { return ftype_parameters_id; }
            set { SetPropertyValue<int>("type_parameters_id", ref ftype_parameters_id, value); }
        }
        /// <summary>
        /// Stored in column type_parameters_parent_id. It pairs with type_parametersCollection
        /// under one association name, which forms the self-reference.
        /// </summary>
        [Persistent("type_parameters_parent_id")]
        [Association("type_parametersReferencestype_parameters")]
        public type_parameters type_parameters_parent
        {
            get { return ftype_parameters_parent; }
            set { SetPropertyValue<type_parameters>("type_parameters_parent", ref ftype_parameters_parent, value); }
        }
        [Size(25)]
        public string type_parameters_code
        {
            get { return ftype_parameters_code; }
            set { SetPropertyValue<string>("type_parameters_code", ref ftype_parameters_code, value); }
        }
        [Size(255)]
        public string type_parameters_name
        {
            get { return ftype_parameters_name; }
            set { SetPropertyValue<string>("type_parameters_name", ref ftype_parameters_name, value); }
        }

        /// <summary>
        /// Children of this record; setting a record's type_parameters_parent to this one adds it
        /// here.
        /// </summary>
        [Association("type_parametersReferencestype_parameters")]
        public XPCollection<type_parameters> type_parametersCollection
        {
            get { return GetCollection<type_parameters>("type_parametersCollection"); }
        }
        [Association("adapter_parametersReferencestype_parameters")]
        public XPCollection<adapter_parameters> adapter_parameterss
        {
            get { return GetCollection<adapter_parameters>("adapter_parameterss"); }
        }
        [Association("type_templateReferencestype_parameters")]
        public XPCollection<type_template> type_templates
        {
            get { return GetCollection<type_template>("type_templates"); }
        }
    }

}
