/*
 * Builds the XPO data context for patient tracking on top of the PowerExt model and defines the
 * acc_patient link table. The PatientExt constructor picks a database provider from the
 * connection's class ID and registers the shared persistent types plus acc_patient. It then adds
 * reverse Patients collections to customers, devices and addresses, updates the schema, and
 * reconnects through a thread-safe data layer. Each acc_patient row ties a customer to a real
 * device and a postal address over an optional date range. Its association names must match the
 * ones that UpdateSchema creates.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using MSSQLDrvDotNet;
using PowerExt;
using System;
using System.Data;
using System.Linq;
using System.Windows;

namespace PatientControl
{
    class PatientExt : dbPowerExtDataContext
    {
        #region Queryable data access

        /// <summary>
        /// Queries acc_patient rows inside this session's transaction, so results include changes
        /// this session has not yet committed.
        /// </summary>
        public XPQuery<acc_patient> qit_patient {
            get { return DevExpress.Xpo.XPQueryExtensions.QueryInTransaction<acc_patient>(this); }
        }

        #endregion

        public IDbConnection db = null;

        /// <summary>
        /// Attaches to an existing data layer without running UpdateSchema, so the Patients members
        /// are not added on this path.
        /// </summary>
        public PatientExt(IDataLayer lay) { Connect(lay); }

        public PatientExt(DBInfo selectDb)
        {
            // Clears the global default session, so XPO objects created without an explicit
            // session do not attach to a previously configured one.
            XpoDefault.Session = null;

            var entitys = ConnectionHelper.GetPersistentTypes().ToList();

            // acc_patient is declared in this file rather than in PowerExt, so it must be added to
            // the type list that the schema dictionary is built from.
            entitys.Add(typeof(acc_patient));

            DevExpress.Xpo.DB.IDataStore provider = null;
            DevExpress.Xpo.DB.IDataStore providerSchema = null;

            // The class ID stored with the connection selects the provider. Of the four branches,
            // only the MySQL one opens the connection here and builds its connection string from
            // the settings.
            if (Guid.Parse(selectDb.clsid).Equals(StorageNet.guidMySQL))
            {
                db = StorageNet.CreateConnection(ServerTypes.MySQL, StorageNet.SqlStringBySettings(selectDb.settings, ServerTypes.MySQL, 15).ToString());
                db.Open();
                // With SchemaOnly, the provider may create missing tables and columns but not the
                // database itself.
                provider = new CustomMySqlConnectionProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaOnly);
                providerSchema = new CustomMySqlConnectionProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaAlreadyExists);
            }
            else if (Guid.Parse(selectDb.clsid).Equals(StorageNet.guidMSSQL))
            {
                db = StorageNet.CreateConnection(ServerTypes.MSSQL, selectDb.settings);
                provider = new CustomMsSqlConnectionProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaOnly);
                providerSchema = new CustomMsSqlConnectionProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaAlreadyExists);
            }
            else if (Guid.Parse(selectDb.clsid).Equals(StorageNet.guidOracle))
            {
                db = StorageNet.CreateConnection(ServerTypes.Oracle, selectDb.settings);
                provider = new OracleProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaOnly);
                providerSchema = new OracleProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaAlreadyExists);
            }
            else if (Guid.Parse(selectDb.clsid).Equals(StorageNet.guidFirebird))
            {
                db = StorageNet.CreateConnection(ServerTypes.Firebird, selectDb.settings);
                provider = new CustomFirebirdProvider(db, DevExpress.Xpo.DB.AutoCreateOption.SchemaOnly);
            }

            // The dictionary is built from the full type list. Both data layers below share it, so
            // the members that UpdateSchema adds carry over to the final layer.
            ReflectionDictionary dict = new ReflectionDictionary();
            dict.GetDataStoreSchema(entitys.ToArray());
            var dl = new SimpleDataLayer(dict, provider);


            // Connect binds this session to the dictionary, and UpdateSchema needs that binding
            // before it can fetch class infos through GetClassInfo.
            Connect(dl);

            UpdateSchema();//patient table

            // Runs after the Patients members exist, so both ends of each acc_patient association
            // are known when the tables are checked.
            dl.UpdateSchema(true);
            Disconnect();

            // The working connection is a ThreadSafeDataLayer over the same dictionary and
            // provider, which keeps the added members and lets the layer be shared across threads.
            Connect(new ThreadSafeDataLayer(dict, provider));
        }

        /// <summary>
        /// Adds a Patients collection member to customers, acc_RealDevice and acc_PostAdress. Each
        /// member carries the association name used by the matching acc_patient property, which is
        /// how XPO pairs the two ends.
        /// </summary>
        public void UpdateSchema()
        {
            XPClassInfo class_cust = GetClassInfo(typeof(customers));
            XPMemberInfo mem = class_cust.CreateMember("Patients", typeof(XPCollection), true,
                    new AssociationAttribute("acc_patientReferencescustomers", typeof(acc_patient)));

            XPClassInfo class_dev = GetClassInfo(typeof(acc_RealDevice));
            mem = class_dev.CreateMember("Patients", typeof(XPCollection), true,
                    new AssociationAttribute("acc_patientReferencesacc_RealDevice", typeof(acc_patient)));

            XPClassInfo class_adress = GetClassInfo(typeof(acc_PostAdress));
            mem = class_adress.CreateMember("Patients", typeof(XPCollection), true,
                    new AssociationAttribute("acc_patientReferencesacc_PostAdress", typeof(acc_patient)));
        }
    }


    /// <summary>
    /// Declares a composite, non-unique index over customer, device and date range.
    /// </summary>
    [Indices("customer;real_device;begin_date;end_date")]
    public class acc_patient : XPLiteObject
    {
        int fid;
        /// <summary>
        /// Key(true) lets the database generate id on insert.
        /// </summary>
        [Key(true)]
        public int id
        {
            get { return fid; }
            // SetPropertyValue records the change in the session and raises the change
            // notification, so the new value is saved on the next commit.
            set { SetPropertyValue<int>("id", ref fid, value); }
        }

        PowerExt.customers fcustomer;
        /// <summary>
        /// Stored as customer_id. The Indexed attribute adds a non-unique index named
        /// cust_real_address over customer, real_device and address.
        /// </summary>
        [Persistent("customer_id"), Association("acc_patientReferencescustomers"), Indexed(Name = "cust_real_address", Unique = false, GroupNames = "real_device;address")]
        public PowerExt.customers customer
        {
            get { return fcustomer; }
            set { SetPropertyValue<PowerExt.customers>("customer", ref fcustomer, value); }
        }

        PowerExt.acc_RealDevice freal_device;
        [Persistent("real_device_id"), Association("acc_patientReferencesacc_RealDevice")]
        public PowerExt.acc_RealDevice real_device
        {
            get { return freal_device; }
            set { SetPropertyValue<PowerExt.acc_RealDevice>("real_device", ref freal_device, value); }
        }

        PowerExt.acc_PostAdress faddress;
        [Persistent("post_address_id"), Association("acc_patientReferencesacc_PostAdress")]
        public PowerExt.acc_PostAdress address
        {
            get { return faddress; }
            set { SetPropertyValue<PowerExt.acc_PostAdress>("address", ref faddress, value); }
        }

        /// <summary>
        /// Both dates are nullable, so a link may be stored without a start or an end.
        /// </summary>
        DateTime? fbegin_date;
        public DateTime? begin_date
        {
            get { return fbegin_date; }
            set { SetPropertyValue<DateTime?>("begin_date", ref fbegin_date, value); }
        }

        DateTime? fend_date;
        public DateTime? end_date
        {
            get { return fend_date; }
            set { SetPropertyValue<DateTime?>("end_date", ref fend_date, value); }
        }

        string fdescription;
        /// <summary>
        /// Unlimited size maps to the provider's large text column type instead of a fixed-length
        /// string.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string description
        {
            get { return fdescription; }
            set { SetPropertyValue<string>("description", ref fdescription, value); }
        }

        public acc_patient() : base() { }
        public acc_patient(Session session) : base(session) {  }
        public override void AfterConstruction() { base.AfterConstruction(); }
    }

}
