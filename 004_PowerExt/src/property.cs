/*
 * Keeps a grouped reference list of properties in which each row is either a group or an item and
 * points to its group through the nullable GroupID. The class adapts that row to the IReference
 * contract: unsigned Id and Group_ID views, a dialog edit that saves on OK, a Parent lookup and a
 * recursive IsParent. Saving goes through XPO's Save and then through the StorageContext of the
 * attached Storage, so Storage must be set before Save or Update is called.
 */
namespace PowerExt
{
    using System.Linq;
    using DevExpress.Xpo;
    using PowerExt.References;

    public partial class property : XPLiteObject, IReference
    {
        int fPropertyID;
        [Key(true)]
        [Persistent(@"PROPERTYID")]
        public int PropertyID
        {
            get { return fPropertyID; }
            set { SetPropertyValue<int>("PropertyID", ref fPropertyID, value); }
        }
        string fCode;
        [Persistent(@"CODE"), Size(10)]
        public string Code
        {
            get { return fCode; }
            set { SetPropertyValue<string>("Code", ref fCode, value); }
        }
        string fName;
        [Persistent(@"NAME"), Size(250)]
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }
        bool fisGroup;
        [Persistent(@"ISGROUP")]
        public bool isGroup
        {
            get { return fisGroup; }
            set { SetPropertyValue<bool>("isGroup", ref fisGroup, value); }
        }
        int? fGroupID;
        [Persistent(@"GROUPID")]
        public int? GroupID
        {
            get { return fGroupID; }
            set { SetPropertyValue<int?>("GroupID", ref fGroupID, value); }
        }

        [Association(@"customersReferencesproperty")]
        public XPCollection<customers> customersCollection { get { return GetCollection<customers>("customersCollection"); } }

        public property(Session session) : base(session) { }
        public property() { }
        public override void AfterConstruction() { base.AfterConstruction(); }
        [NonPersistent]
        public string TableName { get { return "property"; } }
        [NonPersistent]
        public string[] FieldNames { get { return new[] { "PropertyID", "Code", "Name", "isGroup", "Group_ID" }; } }
        /// <summary>
        /// Reading gives an empty string when Name is null, and both directions trim spaces;
        /// setting null throws, because Trim is called on the value.
        /// </summary>
        [NonPersistent]
        public string FullName { get { return Name == null ? "" : Name.Trim(); } set { Name = value.Trim(); } }
        [NonPersistent]
        public StorageNetExt Storage { get => _storage; set => _storage = value; }

        /// <summary>
        /// A null GroupID becomes 0, so a top-level row reports group 0; GroupID 7 gives 7.
        /// </summary>
        public uint Group_ID()
        {
            return (uint)GroupID.GetValueOrDefault();
        }

        public void set_GroupId(uint id)
        {
            GroupID = (int)id;
        }

        [NonPersistent]
        public uint Id
        {
            get { return (uint)PropertyID; }
        }

        [NonPersistent]
        public bool Is_Group
        {
            get { return isGroup; }
            set { isGroup = value; }
        }

        public bool Edit(System.Windows.Forms.Form Owner)
        {
            // The dialog receives this object and edits it directly; its title is cleared and it
            // is shown modally over Owner.
            System.Windows.Forms.Form frm = new PowerExt.References.Forms.FReference(this);
            frm.Owner = Owner;
            frm.Text = "";
            frm.ShowDialog();
            // DialogResult stays readable after Dispose.
            frm.Dispose();
            // An OK result returns the outcome of Save; any other result returns false and nothing
            // is saved.
            if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                if (Id >= 0) return Save(); else return true;
            else return false;
        }

        public bool IsParent(IReference parent)
        {
            // True when this row lies above parent in the group chain, as for streets. A null
            // parent, or one that names itself as its group, yields false. Otherwise the walk goes
            // on from the row whose Id equals the parent's Group_ID, found through the Storage
            // context. That row is null when none matches, and SingleOrDefault throws if several
            // match.
            if (parent == null || parent.Group_ID() == parent.Id) return false;
            return parent.Group_ID() == Id || IsParent(Storage.StorageContext.property.SingleOrDefault(s => s.Id == parent.Group_ID()));
        }

        public void Update()
        {
            // Commits every pending change of the shared storage context, not only this row.
            _storage.StorageContext.SubmitChanges();
        }

        public bool Save()
        {
            // If either step throws, Reload reads the row back from the database, dropping the
            // in-memory edits, and false is returned instead of the exception.
            try
            {
                base.Save();
                _storage.StorageContext.SubmitChanges();
            }
            catch (System.Exception)
            {
                Reload();
                return false;
            }
            return true;
        }

        public IReference Parent
        {
            get
            {
                // Casts the session to dbPowerExtDataContext and looks up a null GroupID as Id 0;
                // the result is null when no property has that Id.
                return ((dbPowerExtDataContext) Session).property.FirstOrDefault(p => p.Id == (GroupID ?? 0));
            }
        }
    }

}
