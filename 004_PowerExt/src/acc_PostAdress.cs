/*
 * Adds computed views to the persistent address class: a nullable parent key mapped to the parent
 * object, a comma-joined address string built by recursing up through the parents, a name prefixed
 * by its level, and removal of child addresses when an address is deleted.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace PowerExt
{
    public partial class acc_PostAdress
    {
        [NonPersistent]
        public int? ParentID
        {
            get { return Parent_Id != null ? (int?)Parent_Id.Id_PostAdress : null; }
            set
            {
                // Null clears the parent; any other value loads the address with that key from
                // this object's session.
                if (value == null)
                    Parent_Id = null;
                else
                    Parent_Id = Session.GetObjectByKey<acc_PostAdress>(value);
            }
        }

        public string ToFullString(int levs = -1)
        {
            // levs caps how many ancestors are prepended, and -1 climbs to the root; for example,
            // 3 yields at most three ancestors, each followed by a comma.
            string ParentString = Parent_Id != null && levs != 0 ? Parent_Id.ToFullString(levs > 0 ? --levs : levs) + ", " : "";
            string thisString = Name;
            string levString = " ";

            if (LevelType_Id != null)
                levString += LevelType_Id.Socr ?? "";

            return ParentString + thisString + levString;
        }

        public string FullStringAddress
        {
            get { return ToFullString( 3 ); }
        }

        public string ToNameWithLevel()
        {
            string levName = string.Empty;

            if (LevelType_Id != null)
            {
                if (LevelType_Id.Socr != null) {
                    levName = LevelType_Id.Socr;
                }
                else if (LevelType_Id.Name != null)
                {
                    levName = LevelType_Id.Name;
                }
                else
                {
                    // A level with neither an abbreviation nor a name falls back to the plain
                    // name.
                    return Name;
                }
                return String.Format("{0} {1}", levName, Name);
            }
            else 
            {
                return Name;
            }
        }

        public string NameWithLevel
        {
            get { return ToNameWithLevel(); }
        }

        protected override void OnDeleting()
        {
            base.OnDeleting();

            acc_PostAdress currRow=null;

            // Each child's Delete runs its own OnDeleting, so the whole subtree is removed.
            while (this.acc_PostAdressCollection.Count > 0)
            {
                currRow = this.acc_PostAdressCollection[0];
                currRow.Delete();
            }
        }

    }
}
