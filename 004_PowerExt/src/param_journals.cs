/*
 * Names a journal and lists the parameter types that point at it.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class param_journals : XPLiteObject
    {
        int fID_JOURNAL;
        [Key(true)]
        public int ID_JOURNAL
        {
            get { return fID_JOURNAL; }
            set { SetPropertyValue<int>("ID_JOURNAL", ref fID_JOURNAL, value); }
        }
        string fJOURNAL_NAME;
        /// <summary>
        /// Unlimited size maps the name to a text column with no fixed width.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string JOURNAL_NAME
        {
            get { return fJOURNAL_NAME; }
            set { SetPropertyValue<string>("JOURNAL_NAME", ref fJOURNAL_NAME, value); }
        }
        /// <summary>
        /// Filled by XPO from every param_types whose ID_JOURNAL is this journal; the association
        /// name must stay identical to the one on that property.
        /// </summary>
        [Association(@"param_typesReferencesparam_journals")]
        public XPCollection<param_types> param_typess { get { return GetCollection<param_types>("param_typess"); } }

        public param_journals() : base(Session.DefaultSession) { }
        public param_journals(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
