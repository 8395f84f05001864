/*
 * User fields for customers, built like the device ones: a definition (name, type string, optional
 * enum) and value rows tying one definition to one customer.
 */
namespace PowerExt
{
    using System;
    using DevExpress.Xpo;

    public class customer_user_field_definition : XPLiteObject
    {
        public customer_user_field_definition(Session session) : base(session) { }
        public customer_user_field_definition() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        int fID;
        [Key(true)]
        public int ID { get { return fID; } set { SetPropertyValue<int>("ID", ref fID, value); } }
        string fFIELD_NAME;
        [Size(200)]
        public string FIELD_NAME { get { return fFIELD_NAME; } set { SetPropertyValue<string>("FIELD_NAME", ref fFIELD_NAME, value); } }
        string fFIELD_TYPE;
        [Size(45)]
        public string FIELD_TYPE { get { return fFIELD_TYPE; } set { SetPropertyValue<string>("FIELD_TYPE", ref fFIELD_TYPE, value); } }
        user_field_enum_definition fID_ENUM;
        [Association("customer_user_field_definitionReferencesuser_field_enum_definition")]
        public user_field_enum_definition ID_ENUM { get { return fID_ENUM; } set { SetPropertyValue<user_field_enum_definition>("ID_ENUM", ref fID_ENUM, value); } }
        [Association("customer_user_field_valuesReferencescustomer_user_field_definition")]
        public XPCollection<customer_user_field_values> customer_user_field_valuess { get { return GetCollection<customer_user_field_values>("customer_user_field_valuess"); } }
    }

    public class customer_user_field_values : XPLiteObject
    {
        public customer_user_field_values(Session session) : base(session) { }
        public customer_user_field_values() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        int fID;
        [Key(true)]
        public int ID { get { return fID; } set { SetPropertyValue<int>("ID", ref fID, value); } }
        customer_user_field_definition fCUSTOMER_USER_FIELD_ID;
        [Association("customer_user_field_valuesReferencescustomer_user_field_definition")]
        public customer_user_field_definition CUSTOMER_USER_FIELD_ID { get { return fCUSTOMER_USER_FIELD_ID; } set { SetPropertyValue<customer_user_field_definition>("CUSTOMER_USER_FIELD_ID", ref fCUSTOMER_USER_FIELD_ID, value); } }
        customers fCUSTOMER_ID;
        [Association("customer_user_field_valuesReferencescustomers")]
        public customers CUSTOMER_ID { get { return fCUSTOMER_ID; } set { SetPropertyValue<customers>("CUSTOMER_ID", ref fCUSTOMER_ID, value); } }
        string fVALUE_TEXT;
        [Size(-1)]
        public string VALUE_TEXT { get { return fVALUE_TEXT; } set { SetPropertyValue<string>("VALUE_TEXT", ref fVALUE_TEXT, value); } }
        int? fVALUE_INT;
        public int? VALUE_INT { get { return fVALUE_INT; } set { SetPropertyValue<int?>("VALUE_INT", ref fVALUE_INT, value); } }
        double? fVALUE_DOUBLE;
        public double? VALUE_DOUBLE { get { return fVALUE_DOUBLE; } set { SetPropertyValue<double?>("VALUE_DOUBLE", ref fVALUE_DOUBLE, value); } }
        DateTime? fVALUE_DATETIME;
        public DateTime? VALUE_DATETIME { get { return fVALUE_DATETIME; } set { SetPropertyValue<DateTime?>("VALUE_DATETIME", ref fVALUE_DATETIME, value); } }
        user_field_enum_values fVALUE_ENUM_ID;
        [Association("customer_user_field_valuesReferencesuser_field_enum_values")]
        public user_field_enum_values VALUE_ENUM_ID { get { return fVALUE_ENUM_ID; } set { SetPropertyValue<user_field_enum_values>("VALUE_ENUM_ID", ref fVALUE_ENUM_ID, value); } }
    }
}
