/*
 * Represents an adapter type record with a code and a name, linked to the adapters of that type
 * and to type_template rows that reference it. Name is a non-persistent alias over
 * type_adapters_name, and ToString returns it, so lists and combo boxes show the name.
 */
using System.Data.Linq;


using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
namespace PowerExt
{
    public class type_adapters : DevExpress.Xpo.XPLiteObject
    {
        int ftype_adapters_id;
        [Key(true)]
        public int type_adapters_id
        {
            get { return ftype_adapters_id; }
            set { SetPropertyValue<int>("type_adapters_id", ref ftype_adapters_id, value); }
        }
        string ftype_adapters_code;
        /// <summary>
        /// Code column limited to 25 characters.
        /// </summary>
        [Size(25)]
        public string type_adapters_code
        {
            get { return ftype_adapters_code; }
            set { SetPropertyValue<string>("type_adapters_code", ref ftype_adapters_code, value); }
        }
        string ftype_adapters_name;
        public string type_adapters_name
        {
            get { return ftype_adapters_name; }
            set { SetPropertyValue<string>("type_adapters_name", ref ftype_adapters_name, value); }
        }
        /// <summary>
        /// Reads and writes through type_adapters_name, so change tracking and storage go through
        /// that property.
        /// </summary>
        [NonPersistent]
        public string Name
        {
            get { return type_adapters_name; }
            set { type_adapters_name = value; }
}

        [Association("adaptersReferencestype_adapters")]
        public XPCollection<adapters> adaptersCollection
        {
            get { return GetCollection<adapters>("adaptersCollection"); }
        }
        [Association("type_templateReferencestype_adapters")]
        public XPCollection<type_template> type_templates
        {
            get { return GetCollection<type_template>("type_templates"); }
        }
        /// <summary>
        /// Returns null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        public type_adapters() : base(Session.DefaultSession) { }
        public type_adapters(Session session) : base(session) { }
        public override void AfterConstruction()
        {
            base.AfterConstruction();

    }
}
}
