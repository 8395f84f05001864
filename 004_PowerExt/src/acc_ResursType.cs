/*
 * Resource types arranged as a tree: each type may point to a parent, and the same association
 * yields the collection of its children. ParentID exposes the parent's key as a persistent alias,
 * so it can be read and used in criteria. The Name column has a unique index, so two types cannot
 * share a name. The remaining collections list the acc_AP_Resurs, reports and acc_ref_parameter
 * records tied to a type.
 */
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using PowerCommonNet;
using PowerExt.References;

namespace PowerExt
{
    public class acc_ResursType : XPLiteObject
    {
        int fId_Resurs;
        string fName;
        acc_ResursType fParent;

        public acc_ResursType()
            : base(DevExpress.Xpo.Session.DefaultSession) {
        }

        public acc_ResursType(Session session)
            : base(session) {
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }

        [Key(true)]
        public int Id_Resurs {
            get { return fId_Resurs; }
            set { SetPropertyValue<int>("Id_Resurs", ref fId_Resurs, value); }
        }

        [Indexed(Name = "acc_ResursType_uq", Unique = true)]
        public string Name {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }

        [DevExpress.Xpo.Persistent("parent_id"), Association("acc_ResursTypeReferencesacc_ResursType")]
        public acc_ResursType Parent {
            get { return fParent; }
            set { SetPropertyValue<acc_ResursType>("Parent", ref fParent, value); }
        }

        /// <summary>
        /// Evaluates to null for a root type and to the parent's Id_Resurs otherwise; for a type
        /// whose parent has key 7 it reads 7.
        /// </summary>
        [PersistentAlias("Iif([Parent] = null, null, [Parent.Id_Resurs])")]
        public int? ParentID
        {
            get { return ((int?)(EvaluateAlias("ParentID")));}
        }

        [Association("acc_AP_ResursReferencesacc_ResursType")]
        public XPCollection<acc_AP_Resurs> acc_AP_Resurss
        {
            get { return GetCollection<acc_AP_Resurs>("acc_AP_Resurss"); }
        }

        [Association("reportsReferencesacc_ResursType")]
        public XPCollection<reports> reportsCollection
        {
            get { return GetCollection<reports>("reportsCollection"); }
        }

        /// <summary>
        /// Shares its association name with Parent, so this is the inverse side: the types whose
        /// Parent is this one.
        /// </summary>
        [Association("acc_ResursTypeReferencesacc_ResursType")]
        public XPCollection<acc_ResursType> acc_ResursTypeCollection
        {
            get { return GetCollection<acc_ResursType>("acc_ResursTypeCollection"); }
        }

        [Association("acc_ref_parameterReferencesacc_ResursType")]
        public XPCollection<acc_ref_parameter> acc_ref_parameters
        {
            get { return GetCollection<acc_ref_parameter>("acc_ref_parameters"); }
        }
    }

}
