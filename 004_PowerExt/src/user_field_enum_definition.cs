/*
 * Defines a named enumeration for user-defined fields. Its allowed values are
 * user_field_enum_values rows. Field definitions for devices, customers, modifications and address
 * descriptions each reference it through an association of their own. The parameterless
 * constructor binds to Session.DefaultSession.
 */
using DevExpress.Xpo;
namespace PowerExt
{
    public class user_field_enum_definition : DevExpress.Xpo.XPLiteObject
    {
        int fID;
        [Key(true)]
        public int ID {
            get { return fID; }
            set { SetPropertyValue<int>("ID", ref fID, value); }
        }
        string fENUM_NAME;
        /// <summary>
        /// Name limited to 200 characters.
        /// </summary>
        [Size(200)]
        public string ENUM_NAME {
            get { return fENUM_NAME; }
            set { SetPropertyValue<string>("ENUM_NAME", ref fENUM_NAME, value); }
        }
        /// <summary>
        /// Values of this enumeration; each value row points back through ID_ENUM.
        /// </summary>
        [Association("user_field_enum_valuesReferencesuser_field_enum_definition")]
        public XPCollection<user_field_enum_values> user_field_enum_valuess { get { return GetCollection<user_field_enum_values>("user_field_enum_valuess"); } }
        /// <summary>
        /// This collection and the three after it list field definitions of different owner kinds
        /// that use this enumeration. Each has its own association name, so XPO keeps the four
        /// links apart.
        /// </summary>
        [Association("device_user_field_definitionReferencesuser_field_enum_definition")]
        public XPCollection<device_user_field_definition> device_user_field_definitions { get { return GetCollection<device_user_field_definition>("device_user_field_definitions"); } }
        [Association("customer_user_field_definitionReferencesuser_field_enum_definition")]
        public XPCollection<customer_user_field_definition> customer_user_field_definitions { get { return GetCollection<customer_user_field_definition>("customer_user_field_definitions"); } }
        [Association("modification_user_field_definitionReferencesuser_field_enum_definition")]
        public XPCollection<modification_user_field_definition> modification_user_field_definitions { get { return GetCollection<modification_user_field_definition>("modification_user_field_definitions"); } }
        [Association("address_description_definitionReferencesuser_field_enum_definition")]
        public XPCollection<address_description_definition> address_description_definitions { get { return GetCollection<address_description_definition>("address_description_definitions"); } }
        public user_field_enum_definition(Session session) : base(session) { }
        public user_field_enum_definition() : base(Session.DefaultSession) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }}
    }
