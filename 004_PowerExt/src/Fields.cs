/*
 * Fields that the given parts of these classes read and write but do not declare, and the
 * constructor of XPTable (built like SimpleTable's).
 */
namespace PowerExt
{
    using System;
    using DevExpress.Xpo;
    using MSSQLDrvDotNet;

    public partial class okonh { StorageNetExt _storage; }
    public partial class devices { StorageNetExt _storage; }
    public partial class Devices_Type { StorageNetExt _storage; }
    public partial class adapters { StorageNetExt _storage; }
    public partial class property { StorageNetExt _storage; }
    public partial class contracts { StorageNetExt _storage; }
    public partial class customers { StorageNetExt _storage; }
    public partial class streets { StorageNetExt _storage; }

    public partial class SimpleTable<T>
    {
        Session _session;
        StorageNetExt _storage;
    }

    public partial class XPTable<T>
    {
        Session _session;

        /// <summary>
        /// Copies the given query and keeps its session, in which AddGroup makes new groups.
        /// </summary>
        public XPTable(XPQueryBase query, StorageNetExt storage)
            : base(query.Session)
        {
            Assign(query);
            _session = query.Session;
            _storage = storage;
            TestTable(typeof(T));
        }
    }

    public partial class StorageNetExt
    {
        string _clsid;
        object _stg;
        DBInfo _dbInfo;
        dbPowerExtDataContext _StorageContext;
        string _user;
        /// <summary>
        /// Fixed class ids checked by isRegistrar; the static constructor fills it.
        /// </summary>
        private static Guid[] registrars;
    }
}
