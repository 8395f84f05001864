/*
 * Describes one parameter of a device type in a single row: the device type name, its class
 * identifier, an adapter index, a parameter index and the parameter name. It also references a
 * parameter type and a configuration. Both references are associations paired by name with
 * param_types.param_dictionarys and pt_config.param_dictionarys, so setting ID_PARAMTYPE or
 * ID_PT_CONFIG also changes what those collections return. The Size attributes fix the column
 * widths the strings are created with.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class param_dictionary : XPLiteObject
    {
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>("ID", ref fID, value); }
        }
        string fDEVICE_TYPE_NAME;
        /// <summary>
        /// Size(200) is the column width XPO uses when it creates the schema for this property.
        /// </summary>
        [Size(200)]
        public string DEVICE_TYPE_NAME
        {
            get { return fDEVICE_TYPE_NAME; }
            set { SetPropertyValue<string>("DEVICE_TYPE_NAME", ref fDEVICE_TYPE_NAME, value); }
        }
        string fDEVICE_CLSID;
        [Size(40)]
        public string DEVICE_CLSID
        {
            get { return fDEVICE_CLSID; }
            set { SetPropertyValue<string>("DEVICE_CLSID", ref fDEVICE_CLSID, value); }
        }
        /// <summary>
        /// Plain integers; no range is checked when either index is set.
        /// </summary>
        int fADAPTER_INDEX;
        public int ADAPTER_INDEX
        {
            get { return fADAPTER_INDEX; }
            set { SetPropertyValue<int>("ADAPTER_INDEX", ref fADAPTER_INDEX, value); }
        }
        int fPARAM_INDEX;
        public int PARAM_INDEX
        {
            get { return fPARAM_INDEX; }
            set { SetPropertyValue<int>("PARAM_INDEX", ref fPARAM_INDEX, value); }
        }
        param_types fID_PARAMTYPE;
        [Association(@"param_dictionaryReferencesparam_types")]
        public param_types ID_PARAMTYPE
        {
            get { return fID_PARAMTYPE; }
            set { SetPropertyValue<param_types>("ID_PARAMTYPE", ref fID_PARAMTYPE, value); }
        }
        string fPARAM_NAME;
        [Size(200)]
        public string PARAM_NAME
        {
            get { return fPARAM_NAME; }
            set { SetPropertyValue<string>("PARAM_NAME", ref fPARAM_NAME, value); }
        }
        pt_config fID_PT_CONFIG;
        [Association(@"param_dictionaryReferencespt_config")]
        public pt_config ID_PT_CONFIG
        {
            get { return fID_PT_CONFIG; }
            set { SetPropertyValue<pt_config>("ID_PT_CONFIG", ref fID_PT_CONFIG, value); }
        }

        public param_dictionary() : base(Session.DefaultSession) { }
        public param_dictionary(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
