/*
 * Represents one node of a street and region hierarchy as an XPO record, where GroupID points at
 * the enclosing node and null or 0 means top level. Other code works with it through IReference:
 * Id, Group_ID and set_GroupId turn the nullable int column into unsigned ids. FullName and
 * IsParent walk the GroupID chain with one session lookup per level. Edit opens a dialog and then
 * calls Save. Every lookup and save casts Session to dbPowerExtDataContext, so instances must be
 * loaded through that context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Linq.Expressions;
using PowerExt.References;
namespace PowerExt
{
    /// <summary>
    /// Улицы и тд
    /// </summary>
    public partial class streets : DevExpress.Xpo.XPLiteObject, PowerExt.References.IReference
    {
        int fStreetID;
        string fCode;
        string fName;
        bool fisGroup;
        int? fGroupID;
        short? fType;

        /// <summary>
        /// Типы группы/реквизита (область, район, город, нп, улица)
        /// </summary>
        public enum EStreetType
        {
            /// <summary>
            /// Numbered from the widest area down, so Регион is 4 and Улица is 0.
            /// </summary>
            Регион = 4,
            Район = 3,
            Город = 2,
            НаселенныйПункт = 1,
            Улица = 0,
        }
        #region Конструкции
        public streets(DevExpress.Xpo.Session session)
            : base(session)
        {
            
        }

        public streets()
        {
            
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        [DevExpress.Xpo.NonPersistent]
        public string TableName { get { return "streets"; } }

        [DevExpress.Xpo.NonPersistent]
        public string[] FieldNames { get { return new string[] { "StreetID", "Code", "Name", "isGroup", "Group_ID" }; } }

        [DevExpress.Xpo.NonPersistent]
        public StorageNetExt Storage
        {
            get { return _storage; }
            set { _storage = value; }
        }

        /// <summary>
        /// Maps a null GroupID to 0, which FullName treats as the top of the chain.
        /// </summary>
        public uint Group_ID()
        {
            return (uint)(GroupID.HasValue ? GroupID.Value : 0);
        }

        /// <summary>
        /// Passing 0 stores 0, not null; Group_ID reads both the same way.
        /// </summary>
        public void set_GroupId(uint id) { GroupID = (int?)id; }

        [DevExpress.Xpo.NonPersistent]
        public uint Id
        {
            get
            {
                return (uint)StreetID;
            }
        }

        [DevExpress.Xpo.NonPersistent]
        public string FullName
        {
            // Builds a comma-separated path from the top ancestor down to this record. Example:
            // street Lenina under city X under region Y gives "Y, X, Lenina". The walk stops at a
            // GroupID of 0, at a record that names itself as its group, or at an id the table cannot
            // resolve.
            get
            {
                if (Name == null)
                    return "";
                StringBuilder sb = new StringBuilder();
                streets curReq = this;
                List<streets> rStreet = new List<streets>();
                while (curReq.Group_ID() != 0 && curReq.Group_ID() != curReq.Id)
                {
                    curReq = (this.Session as dbPowerExtDataContext).streets.GetReference(curReq.Group_ID()) as streets;
                    if (curReq == null) break;
                    rStreet.Add(curReq);
                }
                // Ancestors are collected nearest first, so the list is reversed to print the
                // widest area first.
                rStreet.Reverse();
                foreach (streets CurStreet in rStreet)
                {
                    if (sb.Length > 0) sb.Append(", ");
                    sb.Append(CurStreet.Name);
                }
                if (sb.Length > 0) sb.Append(", ");
                sb.Append(Name);
                return sb.ToString();
            }
            set
            {
                // The assigned text becomes Name after trimming surrounding spaces; no path prefix
                // is stripped.
                Name = value.Trim();
            }
        }

        [DevExpress.Xpo.NonPersistent]
        public bool Is_Group
        {
            get { return isGroup; }
            set { isGroup = value; }
        }

        /// <summary>
        /// Shows the FReference dialog modally for this record. A dialog result of OK leads on to
        /// Save; any other result returns false without saving.
        /// </summary>
        public bool Edit(Form Owner)
        {
            Form f = new PowerExt.References.Forms.FReference(this);
            f.Owner = Owner; f.Text = "";
            f.ShowDialog();
            // DialogResult stays readable after Dispose.
            f.Dispose();
            if (f.DialogResult == DialogResult.OK)
                if (Id >= 0)
                    return Save();
                else
                    return true;
            else
                return false;
        }
        #endregion


        /// <summary>
        /// Returns true when this record lies above parent in the GroupID chain, walking up from
        /// parent one query at a time. Example: region 1 holds city 2, which holds street 3; asked
        /// about street 3, region 1 reaches city 2, whose group is 1, and returns true. A record
        /// that names itself as its group ends the walk, and so does an id with no matching row.
        /// </summary>
        public bool IsParent(PowerExt.References.IReference parent)
        {
            if (parent == null) return false;
            if (parent is streets)
            {
                streets s = (streets)parent;
                while (s != null)
                {
                    if (s.Id == s.Group_ID())
                        break;
                    if (s.Group_ID() == Id)
                        return true;
                    s = (s.Session as dbPowerExtDataContext).streets.SingleOrDefault(m => m.StreetID == s.Group_ID());
                }
                return false;
            }
            return false;
        }

        public void Update()
        {
            (this.Session as dbPowerExtDataContext).SubmitChanges();
        }

        /// <summary>
        /// Saves into the session, then commits the context. If either step throws, Reload restores
        /// the stored values so the failed edits do not stay in memory, and the method returns
        /// false.
        /// </summary>
        public bool Save()
        {
            try
            {
                base.Save();
                (this.Session as dbPowerExtDataContext).SubmitChanges();
            }
            catch (Exception)
            {
                Reload();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up the enclosing record by GroupID, using 0 when GroupID is null; a top-level
        /// record gets null unless a row with StreetID 0 exists.
        /// </summary>
        public PowerExt.References.IReference Parent
        {
            get {
                return ((dbPowerExtDataContext)Session).streets.FirstOrDefault(s => s.StreetID == (GroupID ?? 0));
            }
        }

        [DevExpress.Xpo.Key(true)]
        [DevExpress.Xpo.Persistent("STREETID")]
        public int StreetID
        {
            get { return fStreetID; }
            set { SetPropertyValue<int>("StreetID", ref fStreetID, value); }
        }

        [DevExpress.Xpo.Size(10)]
        [DevExpress.Xpo.Persistent("CODE")]
        public string Code
        {
            get { return fCode; }
            set { SetPropertyValue<string>("Code", ref fCode, value); }
        }

        [DevExpress.Xpo.Size(255)]
        [DevExpress.Xpo.Persistent("NAME")]
        public string Name
        {
            get { return fName; }
            set { SetPropertyValue<string>("Name", ref fName, value); }
        }

        [DevExpress.Xpo.Persistent("ISGROUP")]
        public bool isGroup
        {
            get { return fisGroup; }
            set { SetPropertyValue<bool>("isGroup", ref fisGroup, value); }
        }

        /// <summary>
        /// A plain column rather than an XPO association, so parents are found only by explicit
        /// queries such as those above.
        /// </summary>
        [DevExpress.Xpo.Persistent("GROUPID")]
        public int? GroupID
        {
            get { return fGroupID; }
            set { SetPropertyValue<int?>("GroupID", ref fGroupID, value); }
        }

        [DevExpress.Xpo.Persistent("TYPE")]
        public short? Type
        {
            get { return fType; }
            set { SetPropertyValue<short?>("Type", ref fType, value); }
        }
    }
}
