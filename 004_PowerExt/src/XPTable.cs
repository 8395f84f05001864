/*
 * Serves as the generic reference-book list over an XPO query, for any type that is both a
 * persistent object and an IReference. New items and groups are created in the query's session,
 * given this list's storage and a parent group, then opened in an editor. Cancelling the edit
 * deletes the new object. GetGroup filters the loaded rows by parent id and sorts them with the
 * data context's comparer. Show opens an FRefList dialog over this list and records what the user
 * picked, and Remove deletes an object and submits at once.
 */
using DevExpress.Xpo;
using PowerExt.References;
using PowerExt.References.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerExt
{
    public partial class XPTable<T> : XPQuery<T>, IReferenceList where T : class, IXPObject, IReference, new()
    {
        private CompareType sortMode = CompareType.byCode;
        private StorageNetExt _storage = null;
        private IReference selectedItem = null;
        /// <summary>
        /// Null until Show has run, so an Add or AddGroup called before any Show passes a null
        /// owner to Edit.
        /// </summary>
        private FRefList frmEdit;
        private void TestTable(Type type)
        {
            if (type == typeof(customers))
            {
            }
        }
        /// <summary>
        /// Works like SimpleTable's repair, except that a missing StorageContext is filled from
        /// this query's Session cast to dbPowerExtDataContext instead of skipping; a session of
        /// another type throws InvalidCastException.
        /// </summary>
        private void RepaireTable(string tbl, string tblKey, string tblField, string tblRef, string tblRefKey, bool Remove = false)
        {
            if (_storage.StorageContext == null)
                _storage.StorageContext = (dbPowerExtDataContext)this.Session;

            DevExpress.Xpo.DB.SelectedData SelData = _storage.StorageContext.ExecuteQuery
                ("SELECT " + tblKey + " FROM " + tbl +
                " WHERE (" + tblField + " IS NOT NULL) " +
                        " AND (NOT EXISTS (SELECT * FROM " + tblRef +
                                " WHERE (" + tblRefKey + " = " + tbl + "." + tblField + ")))");

            foreach (DevExpress.Xpo.DB.SelectStatementResultRow R in SelData.ResultSet[0].Rows)
            {
                if (Remove)
                    _storage.StorageContext.ExecuteNonQuery("DELETE " + tbl + " WHERE (" + tblKey + " = @ID)", new string[] { "ID" }, new object[] { R.Values[0] });
                else
                    _storage.StorageContext.ExecuteNonQuery("UPDATE " + tbl + " SET " + tblField + "=NULL WHERE " + tbl + "." + tblKey + " = @ID ", new string[] { "ID" }, new object[] { R.Values[0] });
            }
        }

        /// <summary>
        /// The short id is converted to the CLR type of T's key property, because GetObjectByKey
        /// needs a key of the exact storage type. For example, 5 becomes an int 5 for an int key.
        /// </summary>
        public T ById(short id)
        {
            return this.Session.GetObjectByKey<T>(Convert.ChangeType(id, this.Session.GetClassInfo<T>().KeyProperty.StorageType));
        }

        #region IReferenceList Members

        public CompareType SortMode
        {
            get
            {
                return sortMode;
            }
            set
            {
                sortMode = value;
            }
        }

        public StorageNetExt Storage
        {
            get
            {
                return _storage;
            }
            set
            {
                _storage = value;
            }
        }
        public IReference SelectedItem
        {
            get
            {
                return selectedItem;
            }
        }

        public IReference Add(uint groupId)
        {
            IReference ret = null;
            // Created through XPO class info so the object belongs to this session. Storage and
            // group are set before Edit, and a false result from Edit deletes the unsaved object
            // and returns null.
            var T_Info = this.Session.GetClassInfo<T>();
            ret = T_Info.CreateNewObject(this.Session) as IReference;
                
            ret.Storage = this._storage;
            ret.set_GroupId(groupId);
            if (ret.Edit(frmEdit)) return ret;
            else
            { this.Session.Delete(ret); return null; }
        }

        public IReference AddGroup(uint groupId)
        {
            IReference ret = null;
            // new T() only probes the concrete type; for the five known types the object is
            // rebuilt with its session constructor, and any other T gives null.
            ret = new T();
            if (ret is Devices_Type) ret = new Devices_Type(_session);
            else if (ret is customers) ret = new customers(_session);
            else if (ret is okonh) ret = new okonh(_session);
            else if (ret is property) ret = new property(_session);
            else if (ret is streets) ret = new streets(_session);
            else return null;
            ret.Storage = this._storage;
            ret.set_GroupId(groupId);
            // Unlike Add, the new object is flagged as a group before editing.
            ret.Is_Group = true;
            if (ret.Edit(frmEdit)) return ret;
            else
            { _session.Delete(ret); return null; }
        }

        public void Remove(IReference value)
        {
            // value must be an XPLiteObject whose session is a dbPowerExtDataContext; the deletion
            // is submitted at once rather than left pending.
            XPLiteObject obj = value as XPLiteObject;
            obj.Delete();
            ((dbPowerExtDataContext)obj.Session).SubmitChanges();
        }

        public IReference GetReference(uint? ID)
        {
            if (!ID.HasValue)
                return null;
            // SingleOrDefault throws when more than one item has this Id and gives null when none
            // does.
            return this.SingleOrDefault(e => e.Id == ID.Value);
        }

        public List<IReference> GetGroup(IReference Group)
        {
            List<IReference> ret = new List<IReference>();
            // A null group stands for the top level and matches parent id 0.
            uint parentId = (Group != null) ? Group.Id : 0;
            // Enumerating the query loads the rows and filters them in memory; each kept item
            // receives this list's storage.
            foreach (T E in this)
            {
                if (E.Group_ID() != parentId) continue;
                E.Storage = _storage;
                ret.Add(E);
            }
            // The context's Compare method serves as the Comparison for ordering the group.
            ret.Sort((System.Comparison<IReference>)((dbPowerExtDataContext)Session).Compare);
            return ret;
        }

        public DialogResult Show(Form Owner = null, bool Select = false, uint Beginning = 0)
        {
            // A new form is built on every call and kept in frmEdit, which Add and AddGroup then
            // pass as the editor's owner; the previous call's form is disposed first.
            frmEdit?.Dispose();
            frmEdit = new FRefList(this, null, Select, Beginning, false);
            if (Owner != null) frmEdit.Owner = Owner; else frmEdit.StartPosition = FormStartPosition.CenterScreen;
            frmEdit.Text = "";
            Application.EnableVisualStyles();
            DialogResult ret = frmEdit.ShowDialog();
            // SelectedItem is copied from the form whatever the dialog result, so a cancelled
            // dialog still overwrites it.
            selectedItem = frmEdit.SelectedItem;
            return ret;
        }
        #endregion


        /// <summary>
        /// Rebinds this query to QueryInTransaction, so objects changed in the session's open
        /// transaction are included in results.
        /// </summary>
        public void Refresh()
        {
            Assign(this.Session.QueryInTransaction<T>());
        }


        public Type GetListType
        {
            get
            {
                return typeof(T);
            }
        }
    }
}
