/*
 * Stores one allowed value of a user-defined enumeration: the text, an integer VALUE_INDEX and a
 * description. Each value is owned by a user_field_enum_definition through ID_ENUM. Stored field
 * values of devices, customers, modifications and address descriptions reference it through four
 * separate associations, reachable from the collections on this class.
 */
using DevExpress.Xpo;
namespace PowerExt
{
    public class user_field_enum_values : DevExpress.Xpo.XPLiteObject
    {
        int fID;
        [Key(true)]
        public int ID {
            get { return fID; }
            set { SetPropertyValue<int>("ID", ref fID, value); }
        }
        user_field_enum_definition fID_ENUM;
        /// <summary>
        /// Setting ID_ENUM puts the value into that definition's user_field_enum_valuess
        /// collection, because both sides share the association name.
        /// </summary>
        [Association("user_field_enum_valuesReferencesuser_field_enum_definition")]
        public user_field_enum_definition ID_ENUM {
            get { return fID_ENUM; }
            set { SetPropertyValue<user_field_enum_definition>("ID_ENUM", ref fID_ENUM, value); }
        }
        string fVALUE;
        [Size(200)]
        public string VALUE {
            get { return fVALUE; }
            set { SetPropertyValue<string>("VALUE", ref fVALUE, value); }
        }
        /// <summary>
        /// A plain int stored apart from ID; nothing in this class checks that it is unique within
        /// a definition.
        /// </summary>
        int fVALUE_INDEX;
        public int VALUE_INDEX {
            get { return fVALUE_INDEX; }
            set { SetPropertyValue<int>("VALUE_INDEX", ref fVALUE_INDEX, value); }
        }
        string fDESCRIPTION;
        [Size(200)]
        public string DESCRIPTION {
            get { return fDESCRIPTION; }
            set { SetPropertyValue<string>("DESCRIPTION", ref fDESCRIPTION, value); }
        }
        /// <summary>
        /// Each of these collections lists stored field values that chose this enum value; the
        /// associations are named per owner kind.
        /// </summary>
        [Association("device_user_field_valuesReferencesuser_field_enum_values")]
        public XPCollection<device_user_field_values> device_user_field_valuess { get { return GetCollection<device_user_field_values>("device_user_field_valuess"); } }
        [Association("customer_user_field_valuesReferencesuser_field_enum_values")]
        public XPCollection<customer_user_field_values> customer_user_field_valuess { get { return GetCollection<customer_user_field_values>("customer_user_field_valuess"); } }
        [Association("modification_user_field_valuesReferencesuser_field_enum_values")]
        public XPCollection<modification_user_field_values> modification_user_field_valuess { get { return GetCollection<modification_user_field_values>("modification_user_field_valuess"); } }
        [Association("address_description_valuesReferencesuser_field_enum_values")]
        public XPCollection<address_description_values> address_description_valuess { get { return GetCollection<address_description_values>("address_description_valuess"); } }
        public user_field_enum_values(Session session) : base(session) { }
        public user_field_enum_values() : base(Session.DefaultSession) { }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }}
    }
