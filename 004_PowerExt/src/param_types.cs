/*
 * Defines a parameter type with a name, an integer code, the journal it belongs to and a
 * main-parameter flag. It is the side that param_association, param_dictionary and
 * acc_ref_parameter rows point at. Each collection here is paired with one reference on the other
 * class through the association name, and ID_JOURNAL is paired the same way with
 * param_journals.param_typess.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class param_types : XPLiteObject
    {
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>("ID", ref fID, value); }
        }
        string fTYPE_NAME;
        [Size(255)]
        public string TYPE_NAME
        {
            get { return fTYPE_NAME; }
            set { SetPropertyValue<string>("TYPE_NAME", ref fTYPE_NAME, value); }
        }
        int fCODE;
        public int CODE
        {
            get { return fCODE; }
            set { SetPropertyValue<int>("CODE", ref fCODE, value); }
        }
        param_journals fID_JOURNAL;
        /// <summary>
        /// Setting this reference also removes the type from the old journal's param_typess and
        /// adds it to the new one's.
        /// </summary>
        [Association(@"param_typesReferencesparam_journals")]
        public param_journals ID_JOURNAL
        {
            get { return fID_JOURNAL; }
            set { SetPropertyValue<param_journals>("ID_JOURNAL", ref fID_JOURNAL, value); }
        }
        bool fMain_Param;
        /// <summary>
        /// Maps the property to the column Main_param, whose spelling differs from the property
        /// name; changing the string makes XPO look for a different column.
        /// </summary>
        [Persistent(@"Main_param")]
        public bool Main_Param
        {
            get { return fMain_Param; }
            set { SetPropertyValue<bool>("Main_Param", ref fMain_Param, value); }
        }
        /// <summary>
        /// Each collection is loaded on first access from the rows whose association property
        /// refers to this type.
        /// </summary>
        [Association(@"param_associationReferencesparam_types")]
        public XPCollection<param_association> param_associations { get { return GetCollection<param_association>("param_associations"); } }
        [Association(@"param_dictionaryReferencesparam_types")]
        public XPCollection<param_dictionary> param_dictionarys { get { return GetCollection<param_dictionary>("param_dictionarys"); } }
        [Association(@"acc_ref_parameterReferencesparam_types")]
        public XPCollection<acc_ref_parameter> acc_ref_parameters { get { return GetCollection<acc_ref_parameter>("acc_ref_parameters"); } }

        public param_types() : base(Session.DefaultSession) { }
        public param_types(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
