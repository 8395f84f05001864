/*
 * Describes one parameter of a pt_adapters row with a name, a logical number and a resource type.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class pt_parameters : XPLiteObject
    {
        int fId;
        [Key(true)]
        public int Id
        {
            get { return fId; }
            set { SetPropertyValue<int>("Id", ref fId, value); }
        }
        pt_adapters fadapter_id;
        /// <summary>
        /// Stored in the column pt_adapter_id; the property is named adapter_id but holds the
        /// adapter object, and it is paired with pt_adapters.pt_parameters.
        /// </summary>
        [Persistent(@"pt_adapter_id")]
        [Association(@"pt_parametersReferencespt_adapters")]
        public pt_adapters adapter_id
        {
            get { return fadapter_id; }
            set { SetPropertyValue<pt_adapters>("adapter_id", ref fadapter_id, value); }
        }
        string fName;
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }
        int fLogical_id;
        public int Logical_id
        {
            get { return fLogical_id; }
            set { SetPropertyValue<int>("Logical_id", ref fLogical_id, value); }
        }

        acc_ResursType fParamType;
        /// <summary>
        /// Stored in type_id as a plain reference without an association name, so XPO keeps no
        /// paired collection for it.
        /// </summary>
        [Persistent(@"type_id")]
        public acc_ResursType ParamType
        {
            get { return fParamType; }
            set { SetPropertyValue<acc_ResursType>("ParamType", ref fParamType, value); }
        }

        /// <summary>
        /// The parameterless form uses Session.DefaultSession; the other binds the parameter to the
        /// caller's session.
        /// </summary>
        public pt_parameters() : base(Session.DefaultSession) { }
        public pt_parameters(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
