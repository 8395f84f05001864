/*
 * Links one adapter parameter to one parameter type and one reference parameter, and adds a free
 * comment and a three-state assigned flag. Each object is stored as one row with a
 * database-generated integer key. Each of the three references is an XPO association. Its name
 * must match the name on the collection property of the other class, for example
 * param_types.param_associations, so that XPO keeps both sides in step.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class param_association : XPLiteObject
    {
        int fID;
        /// <summary>
        /// Key(true) lets the database generate the value on the first save, so a new object holds
        /// 0 until then.
        /// </summary>
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>("ID", ref fID, value); }
        }
        adapter_parameters fID_ADAPTER_PARAMETER;
        [Association(@"param_associationReferencesadapter_parameters")]
        public adapter_parameters ID_ADAPTER_PARAMETER
        {
            get { return fID_ADAPTER_PARAMETER; }
            set { SetPropertyValue<adapter_parameters>("ID_ADAPTER_PARAMETER", ref fID_ADAPTER_PARAMETER, value); }
        }
        param_types fID_PARAM_TYPE;
        [Association(@"param_associationReferencesparam_types")]
        public param_types ID_PARAM_TYPE
        {
            get { return fID_PARAM_TYPE; }
            set { SetPropertyValue<param_types>("ID_PARAM_TYPE", ref fID_PARAM_TYPE, value); }
        }
        string fComment;
        public string Comment
        {
            get { return fComment; }
            set { SetPropertyValue<string>("Comment", ref fComment, value); }
        }
        /// <summary>
        /// Nullable, so a row can hold true, false or no value at all.
        /// </summary>
        bool? fAssignedInd;
        public bool? AssignedInd
        {
            get { return fAssignedInd; }
            set { SetPropertyValue<bool?>("AssignedInd", ref fAssignedInd, value); }
        }
        acc_ref_parameter fID_REF_PARAMETER;
        [Association(@"param_associationReferencesacc_ref_parameter")]
        public acc_ref_parameter ID_REF_PARAMETER
        {
            get { return fID_REF_PARAMETER; }
            set { SetPropertyValue<acc_ref_parameter>("ID_REF_PARAMETER", ref fID_REF_PARAMETER, value); }
        }

        /// <summary>
        /// Without an argument the object is bound to Session.DefaultSession; the second
        /// constructor binds it to the caller's session.
        /// </summary>
        public param_association() : base(Session.DefaultSession) { }
        public param_association(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
