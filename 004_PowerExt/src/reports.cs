/*
 * Stores a report definition: its name, the resource type it is for, the layout text, creation and
 * change times, a layout type number and a short parameter string. The resource type reference is
 * paired by association name with a collection on acc_ResursType, so setting it changes which
 * resource type lists this report.
 */
namespace PowerExt
{
    using DevExpress.Xpo;

    public class reports : XPLiteObject
    {
        int fID_REPORT;
        [Key(true)]
        public int ID_REPORT
        {
            get { return fID_REPORT; }
            set { SetPropertyValue<int>("ID_REPORT", ref fID_REPORT, value); }
        }
        string fREPORT_NAME;
        public string REPORT_NAME
        {
            get { return fREPORT_NAME; }
            set { SetPropertyValue<string>("REPORT_NAME", ref fREPORT_NAME, value); }
        }
        acc_ResursType fID_RESOURCETYPE;
        [Association(@"reportsReferencesacc_ResursType")]
        public acc_ResursType ID_RESOURCETYPE
        {
            get { return fID_RESOURCETYPE; }
            set { SetPropertyValue<acc_ResursType>("ID_RESOURCETYPE", ref fID_RESOURCETYPE, value); }
        }
        string fREPORT_LAYOUT;
        /// <summary>
        /// Unlimited size lets the layout text be stored without a length limit.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string REPORT_LAYOUT
        {
            get { return fREPORT_LAYOUT; }
            set { SetPropertyValue<string>("REPORT_LAYOUT", ref fREPORT_LAYOUT, value); }
        }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue; nothing in this class fills
        /// in either date.
        /// </summary>
        System.DateTime fDATE_CREATED;
        public System.DateTime DATE_CREATED
        {
            get { return fDATE_CREATED; }
            set { SetPropertyValue<System.DateTime>("DATE_CREATED", ref fDATE_CREATED, value); }
        }
        System.DateTime fDATE_MODIFIED;
        public System.DateTime DATE_MODIFIED
        {
            get { return fDATE_MODIFIED; }
            set { SetPropertyValue<System.DateTime>("DATE_MODIFIED", ref fDATE_MODIFIED, value); }
        }
        /// <summary>
        /// A plain integer; no values are checked when it is set.
        /// </summary>
        int fLAYOUT_TYPE;
        public int LAYOUT_TYPE
        {
            get { return fLAYOUT_TYPE; }
            set { SetPropertyValue<int>("LAYOUT_TYPE", ref fLAYOUT_TYPE, value); }
        }
        string fPARAMS;
        /// <summary>
        /// Limited to 255 characters in the created column.
        /// </summary>
        [Size(255)]
        public string PARAMS
        {
            get { return fPARAMS; }
            set { SetPropertyValue<string>("PARAMS", ref fPARAMS, value); }
        }

        public reports() : base(Session.DefaultSession) { }
        public reports(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
