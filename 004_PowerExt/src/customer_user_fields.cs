/*
 * User fields for customers, built like the device ones: a definition and value rows tying one
 * definition to one customer; only the key and the associations that the other ends name.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    /// <summary>
    /// A customer user field definition. ID_ENUM links it to an enumeration definition, and its
    /// values collection pairs by name with CUSTOMER_USER_FIELD_ID on customer_user_field_values.
    /// </summary>
    public class customer_user_field_definition : XPLiteObject
    {
        public customer_user_field_definition(Session session) : base(session) { }
        public customer_user_field_definition() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        int fID;
        /// <summary>
        /// Key(true) leaves the ID to the database, generated on first save.
        /// </summary>
        [Key(true)]
        public int ID { get { return fID; } set { SetPropertyValue<int>("ID", ref fID, value); } }
        user_field_enum_definition fID_ENUM;
        [Association("customer_user_field_definitionReferencesuser_field_enum_definition")]
        public user_field_enum_definition ID_ENUM { get { return fID_ENUM; } set { SetPropertyValue<user_field_enum_definition>("ID_ENUM", ref fID_ENUM, value); } }
        /// <summary>
        /// Filled from value rows whose CUSTOMER_USER_FIELD_ID is this definition; setting that
        /// reference on a row adds the row here.
        /// </summary>
        [Association("customer_user_field_valuesReferencescustomer_user_field_definition")]
        public XPCollection<customer_user_field_values> customer_user_field_valuess { get { return GetCollection<customer_user_field_values>("customer_user_field_valuess"); } }
    }

    /// <summary>
    /// One value row ties one definition to one customer. The value itself is held only as
    /// VALUE_ENUM_ID, a reference to a user_field_enum_values row.
    /// </summary>
    public class customer_user_field_values : XPLiteObject
    {
        public customer_user_field_values(Session session) : base(session) { }
        public customer_user_field_values() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        int fID;
        [Key(true)]
        public int ID { get { return fID; } set { SetPropertyValue<int>("ID", ref fID, value); } }
        customer_user_field_definition fCUSTOMER_USER_FIELD_ID;
        /// <summary>
        /// With no Persistent attribute, the foreign key column takes the property name
        /// CUSTOMER_USER_FIELD_ID.
        /// </summary>
        [Association("customer_user_field_valuesReferencescustomer_user_field_definition")]
        public customer_user_field_definition CUSTOMER_USER_FIELD_ID { get { return fCUSTOMER_USER_FIELD_ID; } set { SetPropertyValue<customer_user_field_definition>("CUSTOMER_USER_FIELD_ID", ref fCUSTOMER_USER_FIELD_ID, value); } }
        customers fCUSTOMER_ID;
        /// <summary>
        /// The association name must match a collection of the same name on customers for XPO to
        /// pair the ends.
        /// </summary>
        [Association("customer_user_field_valuesReferencescustomers")]
        public customers CUSTOMER_ID { get { return fCUSTOMER_ID; } set { SetPropertyValue<customers>("CUSTOMER_ID", ref fCUSTOMER_ID, value); } }
        user_field_enum_values fVALUE_ENUM_ID;
        [Association("customer_user_field_valuesReferencesuser_field_enum_values")]
        public user_field_enum_values VALUE_ENUM_ID { get { return fVALUE_ENUM_ID; } set { SetPropertyValue<user_field_enum_values>("VALUE_ENUM_ID", ref fVALUE_ENUM_ID, value); } }
    }
}
