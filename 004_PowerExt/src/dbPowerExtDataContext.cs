/*
 * The unit of work over the PowerExt model. Built from a logged-on StorageNetExt it opens its own
 * connection with the same settings and lays the model's data layer over it, as PatientExt does;
 * the parameterless form connects nothing, so a derived context (PatientExt) connects its own
 * layer. The reference lists (XPTable) are made once per context and keep their state (sort mode,
 * selected item). The qit_* queries run in transaction, so they also see changes not yet
 * committed in this unit of work.
 */
namespace PowerExt
{
    using System;
    using System.Data;
    using DevExpress.Xpo;
    using DevExpress.Xpo.DB;
    using DevExpress.Xpo.Metadata;
    using MSSQLDrvDotNet;
    using PowerExt.References;

    public class dbPowerExtDataContext : UnitOfWork
    {
        StorageNetExt _storage;
        XPTable<streets> _streets;
        XPTable<okonh> _okonh;
        XPTable<property> _property;
        XPTable<customers> _customers;
        XPTable<Devices_Type> _Devices_Type;

        public dbPowerExtDataContext() { }

        public dbPowerExtDataContext(StorageNetExt storage)
        {
            _storage = storage;
            IDbConnection db = StorageNet.CreateConnection(storage.SType, storage.connStr);
            db.Open();
            // Only a MySQL connection can be made (CreateConnection refuses the other kinds).
            IDataStore provider = new CustomMySqlConnectionProvider(db, AutoCreateOption.DatabaseAndSchema);
            ReflectionDictionary dict = new ReflectionDictionary();
            dict.GetDataStoreSchema(ConnectionHelper.GetPersistentTypes());
            var dl = new SimpleDataLayer(dict, provider);
            dl.UpdateSchema(false);
            Connect(dl);
        }

        public StorageNetExt Storage { get { return _storage; } }

        /// <summary>
        /// Commits every pending change of this unit of work.
        /// </summary>
        public void SubmitChanges()
        {
            CommitChanges();
        }

        /// <summary>
        /// The order of GetGroup: groups before entries, then by code, then by name, ignoring case.
        /// </summary>
        public int Compare(IReference x, IReference y)
        {
            if (x.Is_Group != y.Is_Group) return x.Is_Group ? -1 : 1;
            int res = string.Compare((x.Code ?? "").Trim(), (y.Code ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase);
            return res != 0 ? res : string.Compare((x.Name ?? "").Trim(), (y.Name ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        #region Reference lists
        public XPTable<streets> streets { get { return _streets ?? (_streets = new XPTable<streets>(new XPQuery<streets>(this), _storage)); } }
        public XPTable<okonh> okonh { get { return _okonh ?? (_okonh = new XPTable<okonh>(new XPQuery<okonh>(this), _storage)); } }
        public XPTable<property> property { get { return _property ?? (_property = new XPTable<property>(new XPQuery<property>(this), _storage)); } }
        public XPTable<customers> customers { get { return _customers ?? (_customers = new XPTable<customers>(new XPQuery<customers>(this), _storage)); } }
        public XPTable<Devices_Type> Devices_Type { get { return _Devices_Type ?? (_Devices_Type = new XPTable<Devices_Type>(new XPQuery<Devices_Type>(this), _storage)); } }
        #endregion

        #region Queryable data access
        public XPQuery<records> qit_records { get { return XPQueryExtensions.QueryInTransaction<records>(this); } }
        public XPQuery<users> qit_users { get { return XPQueryExtensions.QueryInTransaction<users>(this); } }
        public XPQuery<acc_RealDevice> qit_acc_RealDevice { get { return XPQueryExtensions.QueryInTransaction<acc_RealDevice>(this); } }
        public XPQuery<acc_ref_adapters> qit_acc_ref_adapters { get { return XPQueryExtensions.QueryInTransaction<acc_ref_adapters>(this); } }
        public XPQuery<acc_ResursType> qit_acc_ResursType { get { return XPQueryExtensions.QueryInTransaction<acc_ResursType>(this); } }
        #endregion
    }
}
