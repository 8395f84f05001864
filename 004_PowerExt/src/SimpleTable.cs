/*
 * Wraps an XPO query over one persistent type and, for customers, clears dangling foreign keys
 * before the query is used. The constructor copies the source query and keeps the session and
 * storage, then calls TestTable. For customers, TestTable runs RepaireTable for the street, okonh
 * and property links. Each run finds rows whose link column is non-null but has no match in the
 * referenced table, and sets that column to NULL, or deletes the row when Remove is set. Refresh
 * re-points the query at the session's transactional view.
 */
using DevExpress.Xpo;
using PowerExt.References;
using System;

namespace PowerExt
{
	public partial class SimpleTable<T> : XPQuery<T> where T: class ,IXPObject, new()
    {
        public SimpleTable(XPQueryBase query, StorageNetExt storage)
            : base(query.Session)
        {

            Assign(query);
            _session = query.Session;
            _storage = storage;
            // This runs after _storage is assigned because RepaireTable reads its StorageContext.
            TestTable(typeof(T));
        }

        private void TestTable(Type type)
        {
            if (type == typeof(customers))
            {
                RepaireTable("customers", "CustomerID", "StreetID", "streets", "StreetID");
                RepaireTable("customers", "CustomerID", "okonhID", "okonh", "okonhID");
                RepaireTable("customers", "CustomerID", "PropertyID", "property", "PropertyID");
            }
        }
        private void RepaireTable(string tbl, string tblKey, string tblField, string tblRef, string tblRefKey, bool Remove = false)
        {
            // With no data context the repair is skipped and the rows are left as they are.
            if (_storage.StorageContext == null)
                return;

            DevExpress.Xpo.DB.SelectedData SelData = _storage.StorageContext.ExecuteQuery
                ("SELECT " + tblKey + " FROM " + tbl +
                " WHERE (" + tblField + " IS NOT NULL) " +
                        " AND (NOT EXISTS (SELECT * FROM " + tblRef +
                                " WHERE (" + tblRefKey + " = " + tbl + "." + tblField + ")))");

            // Each row carries only the key column. For example, a customer with StreetID 7 and no
            // streets row 7 yields its CustomerID here, and that customer's StreetID becomes NULL.
            foreach (DevExpress.Xpo.DB.SelectStatementResultRow R in SelData.ResultSet[0].Rows)
            {
                if(Remove)
                    _storage.StorageContext.ExecuteNonQuery("DELETE " + tbl +" WHERE (" + tblKey + " = @ID)", new string[] { "ID" }, new object[] { R.Values[0] });
                else
                    _storage.StorageContext.ExecuteNonQuery("UPDATE " + tbl +" SET " + tblField + "=NULL WHERE " + tbl + "." + tblKey + " = @ID ", new string[] { "ID" }, new object[] { R.Values[0] });
            }
        }
        internal void Refresh()
        {
            Assign(this.Session.QueryInTransaction<T>());
        }
    }
}
