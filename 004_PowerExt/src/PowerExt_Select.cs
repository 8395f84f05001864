/*
 * Wraps DevExpress XPO queries for the reference tables and supplies the connection object that
 * creates them. SimpleTable and XPTable derive from XPQuery<T>. They reach the database through a
 * StorageNetExt, whose StorageContext (a dbPowerExtDataContext) also exposes the typed reference
 * tables. StorageNetExt.Connect2DB picks a database from the enumerated list, either by dialog or
 * by clsid, and logs on. Only after a successful logon does it create and update StorageContext;
 * on failure it returns null and reports through a message box or, in silent mode, through the
 * DBName out parameter. XPTable.Show stores the list form in frmEdit, which Add and AddGroup later
 * pass to Edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;

using PowerBaseInterfaceNS.Storage;


using PowerExt.References;

namespace PowerExt
{

    /// <summary>
    /// Класс репрезентация таблицы.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class SimpleTable<T> : XPQuery<T> where T : class, IXPObject, new()
    {   
        /// <summary>
        /// Assign copies the given query's state into this object, so the new table runs that
        /// query. The session and storage are kept in fields for RepaireTable. TestTable runs on
        /// every construction, so creating a SimpleTable&lt;customers&gt; issues database updates
        /// before the table is used.
        /// </summary>
        public SimpleTable(XPQueryBase query, StorageNetExt storage)
            : base(query.Session)
        {
            this.Assign(query);
            _session = query.Session;
            _storage = storage;
            TestTable(typeof(T));
        }

        /// <summary>
        /// Only customers has repairs. The three calls clear StreetID, okonhID and PropertyID where
        /// they point at rows that are missing from streets, okonh and property; every other type
        /// does nothing.
        /// </summary>
        private void TestTable(Type type)
        {
            if (type == typeof(customers))
            {
                // Each call leaves Remove at its default false, so dangling references are set to
                // NULL and the customer rows themselves are kept.
                RepaireTable("customers", "CustomerID", "StreetID", "streets", "StreetID");
                RepaireTable("customers", "CustomerID", "okonhID", "okonh", "okonhID");
                RepaireTable("customers", "CustomerID", "PropertyID", "property", "PropertyID");
            }
        }

        private void RepaireTable(string tbl, string tblKey, string tblField, string tblRef, string tblRefKey, bool Remove = false)
        {
           // If the storage has no context yet, for example before Connect2DB has created one, the
           // repair is skipped without any error.
           if (_storage.StorageContext == null) return;

           

                // The subquery is correlated: tbl.tblField is qualified with the table name so
                // that it refers to the outer row being tested.
                SelectedData sd = _storage.StorageContext.ExecuteQuery(
                   "SELECT " + tblKey + " FROM " + tbl + " WHERE (" + tblField + " IS NOT NULL) AND (NOT EXISTS (SELECT * FROM " + tblRef + " WHERE (" + tblRefKey + " = " + tbl +"."+ tblField + ")))"
                  );

                // Only the first column of the first result set is read, and it holds tblKey. Each
                // selected row is fixed by a separate statement.
                foreach (SelectStatementResultRow row in sd.ResultSet[0].Rows)
                {
                    if(Remove)
                        _storage.StorageContext.ExecuteNonQuery("DELETE " + tbl + " WHERE (" + tblKey + " = @ID)", new string[] { "ID" }, new object[] { row.Values[0] });
                    else
                        _storage.StorageContext.ExecuteNonQuery("UPDATE " + tbl + " SET " + tblField + "=NULL WHERE " + tbl + "." + tblKey + " = @ID ", new string[] { "ID" }, new object[] { row.Values[0] });
                }
        }

        #region Подчиненные

        /// <summary>
        /// Replaces this query's state with a query built by Session.QueryInTransaction&lt;T&gt;,
        /// so enumerating this object afterwards runs that new query.
        /// </summary>
        internal void Refresh()
        {
            Assign( this.Session.QueryInTransaction<T>());
        }
        #endregion
    }


    /// <summary>
    /// Класс представление таблицы со ссылками (справочника)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class XPTable<T> : XPQuery<T>, PowerExt.References.IReferenceList
                            where T : class, IXPObject, PowerExt.References.IReference, new()
    {
        #region Закрытые члены

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// The customers branch is empty, so no repair runs for any type.
        /// </summary>
        private void TestTable(Type type)
        {
            if (type == typeof(customers))
            {
            }
        }

        /// <summary>
        /// Works like SimpleTable.RepaireTable, except that a missing StorageContext is filled by
        /// casting this table's Session to dbPowerExtDataContext. The cast throws
        /// InvalidCastException if the session is of another type.
        /// </summary>
        private void RepaireTable(string tbl, string tblKey, string tblField, string tblRef, string tblRefKey, bool Remove = false)
        {
            if (_storage.StorageContext == null) _storage.StorageContext = (dbPowerExtDataContext)Session;
            SelectedData sd = _storage.StorageContext.ExecuteQuery(
               "SELECT " + tblKey + " FROM " + tbl + " WHERE (" + tblField + " IS NOT NULL) AND (NOT EXISTS (SELECT * FROM " + tblRef + " WHERE (" + tblRefKey + " = " + tbl + "." + tblField + ")))"
              );
            foreach (SelectStatementResultRow row in sd.ResultSet[0].Rows)
            {
                if (Remove)
                    _storage.StorageContext.ExecuteNonQuery("DELETE " + tbl + " WHERE (" + tblKey + " = @ID)", new string[] { "ID" }, new object[] { row.Values[0] });
                else
                    _storage.StorageContext.ExecuteNonQuery("UPDATE " + tbl + " SET " + tblField + "=NULL WHERE " + tbl + "." + tblKey + " = @ID ", new string[] { "ID" }, new object[] { row.Values[0] });
            }
        }

        /// <summary>
        /// GetObjectByKey is given a key value converted to the storage type of T's key property,
        /// so the short id matches the key column's type. Example: id 5 with an Int32 key is passed
        /// as an int 5.
        /// </summary>
        public T ById(short id)
        {
            return Session.GetObjectByKey<T>(Convert.ChangeType(id, Session.GetClassInfo<T>().KeyProperty.StorageType));
        }

        #endregion

        #region Методы

        #endregion

        #region Реализация интерфейса IReferenceList

      

        public PowerExt.References.CompareType SortMode { get { return sortMode; } set { sortMode = value; } }

        public StorageNetExt Storage 
        {
            get { return _storage; } 
            set { _storage = value; }
        }

        /// <summary>
        /// Show is the only shown code that sets selectedItem, after its dialog closes.
        /// </summary>
        public PowerExt.References.IReference SelectedItem
        {
            get { return selectedItem; }
        }



        /// <summary>
        /// Creates a new T through the session's class info so that the object is bound to Session,
        /// sets its storage and group, and opens it for editing in frmEdit. The object is returned
        /// only when Edit returns true; otherwise the method returns null.
        /// </summary>
        public PowerExt.References.IReference Add(uint groupId)
        {
            PowerExt.References.IReference re = null;
            var t = ((dbPowerExtDataContext)Session).GetClassInfo<T>();
            re = t.CreateNewObject(Session) as PowerExt.References.IReference;
            re.Storage = _storage;
            re.GroupId = groupId;
            if (re.Edit(frmEdit)) return re; else return null;
        }


        /// <summary>
        /// new T() serves only to test the type. Each of the five known types is then recreated
        /// with the session constructor so that it belongs to _session; any other T returns null
        /// before any editing happens. The new item is marked as a group before Edit is called.
        /// </summary>
        public PowerExt.References.IReference AddGroup(uint groupId)
        {
            PowerExt.References.IReference re = null;
            re = (PowerExt.References.IReference)new T();
            if (re is Devices_Type) { re = new Devices_Type(_session); } else
                if (re is customers) { re = new customers(_session); } else
                    if (re is okonh) { re = new okonh(_session); } else
                        if (re is property) { re = new property(_session); } else
                            if (re is streets) { re = new streets(_session); }
                            else return null;

            re.Storage = _storage;
            re.GroupId = groupId;
            re.Is_Group = true;
            if (re.Edit(frmEdit)) return re; else return null;
        }

        /// <summary>
        /// Deletes the object and commits at once by calling SubmitChanges on the object's own
        /// session, cast to dbPowerExtDataContext.
        /// </summary>
        public void Remove(PowerExt.References.IReference value)
        {
            XPLiteObject o = value as XPLiteObject;
            o.Delete();
            ((dbPowerExtDataContext)o.Session).SubmitChanges();
        }

       

        /// <summary>
        /// A null ID returns null. Otherwise SingleOrDefault runs over this query: it returns null
        /// when no item has that Id and throws InvalidOperationException when more than one does.
        /// </summary>
        public PowerExt.References.IReference GetReference(uint? ID)
        {
            uint? id = ID;
            if (!id.HasValue) return null;

            return (PowerExt.References.IReference)SingleOrDefault(e => e.Id == id.Value);
        }

        /// <summary>
        /// A null Group means the root level, group id 0. Every item of the query is enumerated,
        /// and those whose Group_ID() equals the id are kept and given this table's storage.
        /// Example: a Group with Id 3 yields only the items whose Group_ID() is 3.
        /// </summary>
        public List<PowerExt.References.IReference> GetGroup(PowerExt.References.IReference Group)
        {
            List<PowerExt.References.IReference> reslist = new List<PowerExt.References.IReference>();
            uint groupid = (uint)(Group != null ? Group.Id : 0);
            reslist = new List<PowerExt.References.IReference>();
            foreach (T item in this)
            {
                if (item.Group_ID() != groupid)
                    continue;
                item.Storage = _storage;
                reslist.Add(item);
            }
            // The order comes from the data context's Compare method; SortMode is not consulted
            // here.
            reslist.Sort(((dbPowerExtDataContext)Session).Compare);
            return reslist;
        }

        

        /// <summary>
        /// Builds an FRefList over this list and keeps it in frmEdit, the form that Add and
        /// AddGroup later pass to Edit. Select and Beginning are handed to the form. Without an
        /// owner the form is centred on screen. After the modal dialog closes, the form's
        /// SelectedItem is copied into selectedItem whatever the dialog result.
        /// </summary>
        public DialogResult Show(Form Owner = null, bool Select = false, uint Beginning = 0)
        {
            frmEdit = new References.Forms.FRefList(this, null, Select, Beginning, false);
            if (Owner != null)
                frmEdit.Owner = Owner;
            else
                frmEdit.StartPosition = FormStartPosition.CenterScreen;
            frmEdit.Text = "";
            Application.EnableVisualStyles();
            DialogResult result = frmEdit.ShowDialog();
            selectedItem = frmEdit.SelectedItem;
            return result;
        }

        /// <summary>
        /// Same as SimpleTable.Refresh: this query is replaced by a QueryInTransaction query for
        /// the same session.
        /// </summary>
        public void Refresh()
        {
            this.Assign(this.Session.QueryInTransaction<T>());
        }

        /// <summary>
        /// Lets callers that hold only an IReferenceList learn the element type T.
        /// </summary>
        public Type GetListType { get { return typeof(T); } }
        
        
        
        #endregion
    }

    /// <summary>
    /// Класс инкапсулирующий систему расширения
    /// </summary>
    public partial class StorageNetExt : PowerCommonNet.Stg
    {
        #region Открытые члены
          
        internal int CurSessionID { get { return FCurSessionID; } set { FCurSessionID = value; } }

        /// <summary>
        /// The setter also recomputes SType from the class id through DBTypeFromGUID. Assigning
        /// CLSID therefore changes the server type, which in turn picks the SQL dialect in
        /// _CurrentVersion.
        /// </summary>
        public string CLSID
        {
            get { return _clsid; }
            private set
            {
                _clsid = value;
                SType = MSSQLDrvDotNet.StorageNet.DBTypeFromGUID(_clsid);
            }
        }

        /// <summary>
        /// Connect2DB sets this to the instance itself after logon and to null when logon fails.
        /// </summary>
        public object Stg { get { return _stg; } protected set { _stg = value; } }

        public MSSQLDrvDotNet.DBInfo DBInfo { get { return _dbInfo; } protected set { _dbInfo = value; } }
        #endregion

        //Конструкторы и деструкторы
        public StorageNetExt() : base()
        {
            // Starts as DB810PowerExt; Connect2DB overrides this by assigning CLSID.
            this.SType = MSSQLDrvDotNet.ServerTypes.DB810PowerExt;
        }

        /// <summary>
        /// Opens a new connection of the same server type with the same connection string. CLSID
        /// and DBInfo are copied only when the source is a StorageNetExt. StorageContext is not
        /// created here.
        /// </summary>
        public StorageNetExt(MSSQLDrvDotNet.IStorageNet oldConnect)
            : base()
        {
            this.SType = oldConnect.SType;
            this.Storage = MSSQLDrvDotNet.StorageNet.CreateConnection(SType, oldConnect.connStr);
            if (oldConnect is StorageNetExt)
            {
                StorageNetExt old = oldConnect as StorageNetExt;
                // Assigning CLSID recomputes SType, after the connection has already been created
                // with the source's SType.
                this.CLSID = old.CLSID;
                this.DBInfo = old.DBInfo;
            }
            // CreateConnection returning null raises ArgumentNullException; otherwise the
            // connection is opened at once.
            if (this.Storage == null) throw new ArgumentNullException("StorageNetExt.Storage","Строка : Storage = StorageNet.CreateConnection(SType, oldConnect.connStr); \r\nвыдала значение null.");
            this.Storage.Open();
        }

        /// <summary>
        /// Returns true only when the guid is in the fixed registrars array.
        /// </summary>
        public static bool isRegistrar(Guid guid)
        {
            return registrars.Contains(guid);
        }
        #region Публичные методы

        #region Методы доступа к объектам хранения

        /// <summary>
        /// StorageContext stays null until Connect2DB succeeds. The typed table properties below
        /// dereference it, so they throw NullReferenceException before then.
        /// </summary>
        public dbPowerExtDataContext StorageContext { get { return _StorageContext; } internal set { _StorageContext = value; } }

        public XPTable<streets> Streets { get { return StorageContext.streets; } }
        public XPTable<okonh> okonh { get { return StorageContext.okonh; } }
        public XPTable<property> Properties { get { return StorageContext.property; } }
        public XPTable<customers> Customers { get { return StorageContext.customers; } }

        /// <summary>
        /// Set only by LogON.
        /// </summary>
        public string User { get { return (_user); } }

        public XPTable<Devices_Type> DeviceTypes { get { return StorageContext.Devices_Type; } }
        #endregion

        /// <summary>
        /// Производит вход в базу данных указанного пользователя.
        /// </summary>
        /// <param name="aUserName"> Имя пользователя.</param>
        /// <param name="aPassword">Пароль.</param>
        /// <param name="aSettings">Строка настройки подключения.</param>
        /// <returns></returns>
        public new MSSQLDrvDotNet.LogONResult LogON(string aUserName, string aPassword, string aSettings)
        {
            // The user name is recorded whatever result the base logon returns.
            MSSQLDrvDotNet.LogONResult r = base.LogON(aUserName, aPassword, aSettings);
            _user = aUserName;
            return r;
        }


        /// <summary>
        /// Получение на клиенте нового подключения.
        /// </summary>
        /// <param name="DBName">Имя базы</param>
        /// <param name="clsid">Идентификатор базы. Если Exact=true тогда не может равнятся string.Empty.</param>
        /// <param name="user">Имя пользователя под которым производится подключение.</param>
        /// <param name="exact">Если истина тогда указывает на то что выполняется поиск и использование базы с явно выраженным значение clsid.</param>
        /// <param name="pass"> Пароль для входа.</param>
        /// <param name="setting"> строка подключения базы</param>
        /// <param name="guidcls">ид класса</param>
        /// <param name="silence">нужно ли спрашивать у пользователя данные для входа, если он когда-то входил - берем значения по умочанию</param>
        /// <returns></returns>
        public static StorageNetExt Connect2DB(out string DBName,
            string clsid = "", string user = "", bool exact = false,
            string pass = "", string setting = "", string guidcls = "", bool silence = false)
        {
            // DBName carries the chosen database name on success and the error text on failure in
            // silent mode.
            DBName = "";
            #region Выбор и подключение на клиенте
            // If no database list can be read, the method reports this and returns null.
            MSSQLDrvDotNet.DBInfo[] avaldbs = MSSQLDrvDotNet.DBInfo.enumAvalDBs();
            if (avaldbs == null)
            {
                if (!silence)    
                    MessageBox.Show("Не получено ни одной записи о базах данных!", 
                        "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    DBName = "Не получено ни одной записи о базах данных!";
                return null;
                


            }
            // current is the index preselected in the login form and defaults to the first entry.
            int current = 0;
            // Exact mode keeps only entries whose id string equals clsid, an ordinal string
            // comparison unlike the Guid comparison below. With no match it returns null without
            // any message. Example: if entries 1 and 3 of five match, avaldbs becomes a two-entry
            // array and current stays 0, so the first match is preselected.
            if (exact)
            {
                List<int> id = new List<int>();
                for (int i = 0; i < avaldbs.Length; i++)
                {
                    if (avaldbs[i].id == clsid)
                    {
                        id.Add(i);
                    }
                }
                if (id.Count > 0)
                {
                    MSSQLDrvDotNet.DBInfo[] tmpdbs = new MSSQLDrvDotNet.DBInfo[id.Count];
                    for (int i = 0; i < id.Count; i++)
                    {
                        tmpdbs[i] = avaldbs[id[i]];
                    }
                    avaldbs = tmpdbs.Clone() as MSSQLDrvDotNet.DBInfo[];
                }
                else
                {
                   
                    return null;
                }
            }
            else
                if (clsid != string.Empty)
            {
                // Ids are compared as Guids, so case and brace format do not matter. If nothing
                // matches, current becomes -1, and the branch that skips the dialog returns null.
                current = avaldbs.ToList().FindIndex(p => new System.Guid(p.id) == new System.Guid(clsid));

            }
            // The form is built even when no dialog will be shown, because save_last_login is
            // called on it after a successful logon.
            MSSQLDrvDotNet.LoginF f = new MSSQLDrvDotNet.LoginF(avaldbs, current, user, MSSQLDrvDotNet.ServerTypes.DB810PowerExt);

            string username;
            string userpass;
            string userset;
            Guid ClsID;
            MSSQLDrvDotNet.DBInfo dbinfo;

            // An empty setting string means the user picks a database and credentials in the
            // dialog. Otherwise avaldbs[current] is used with the credentials passed in.
            if (String.IsNullOrEmpty(setting))
            {
                DialogResult dialogres = f.ShowDialog();

                if (dialogres != DialogResult.OK)
                {
                    return null;
                }

                username = f.GetUser();
                userpass = f.GetPass();
                // The settings, class id, name and DBInfo are all taken from the index chosen in
                // the dialog.
                userset = avaldbs[f.GetDBIndex()].settings;
                ClsID = new Guid(avaldbs[f.GetDBIndex()].clsid);
                DBName = avaldbs[f.GetDBIndex()].Name;
                dbinfo = avaldbs[f.GetDBIndex()];



            }
            else
            {
                // current is -1 when a non-exact clsid matched no entry.
                if (current < 0) return null;
                ClsID = new Guid(avaldbs[current].clsid);
                DBName = avaldbs[current].Name;
                dbinfo = avaldbs[current];
                username = user;
                userpass = pass;
                userset = setting;
            }

            // Databases whose class id is not an extension guid are rejected before any logon is
            // tried.
            if (!MSSQLDrvDotNet.StorageNet.IsExtGuid(ClsID))
            {
                if (!silence)
                MessageBox.Show("Выбранная база не поддерживает расширение.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    DBName = "Выбранная база не поддерживает расширение.";
                return null;
            }

            StorageNetExt st = new StorageNetExt();
            // This sets SType before LogON, so the logon uses the chosen database's server type.
            st.CLSID = ClsID.ToString();

            // A result of zero means success; any other value is treated below as an error code.
            MSSQLDrvDotNet.LogONResult lr = (0);
            try
            {
                lr = st.LogON(username, userpass, userset);
                st.Stg = st;



            }
            catch
            {
                if (!silence)
                MessageBox.Show("Ошибка при подключении к базе данных! \n Проверьте настройки, запущен ли сервер базы.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                    DBName = "Ошибка при подключении к базе данных! Проверьте настройки, запущен ли сервер базы.";
                // An exception during logon clears the storage fields and returns null.
                st.Storage = null;
                st.StorageContext = null;
                st.Stg = null;

                return null;
            }
            // On success the user name is saved to the ini file, and the password is stored in
            // dbinfo.lastPass before DBInfo is set.
            if (lr == (0))
            {
                f.save_last_login(MSSQLDrvDotNet.DBInfo.ini_file_path, username);
                dbinfo.lastPass = userpass;
                st.DBInfo = dbinfo;
            }
            else
            {
                st.Storage = null;
                st.StorageContext = null;
                st.Stg = null;

                username = "";
                userpass = "";
                userset = "";
                // Known error codes get specific messages; any other code is reported by its enum
                // name.
                switch (lr)
                {

                    case MSSQLDrvDotNet.LogONResult.er_NotExistsServer:
                        if (!silence)
                        MessageBox.Show("Ошибка при подключении к базе данных! \n Не найден сервер.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            DBName = "Ошибка при подключении к базе данных! \n Не найден сервер.";
                        break;
                    case MSSQLDrvDotNet.LogONResult.er_NotExistsDB:
                        if (!silence)
                        MessageBox.Show("Ошибка при подключении к базе данных! \n Проверьте настройки, запущен ли сервер базы.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            DBName = "Ошибка при подключении к базе данных! Проверьте настройки, запущен ли сервер базы.";
                        break;
                    case MSSQLDrvDotNet.LogONResult.er_UserOrPass:
                        if (!silence)
                        MessageBox.Show("Ошибка при подключении к базе данных! \n Некорректное имя пользователя или пароль.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            DBName = "Ошибка при подключении к базе данных! Некорректное имя пользователя или пароль.";
                        break;
                    default:
                        if (!silence)
                        MessageBox.Show("Ошибка при подключении к базе данных! \n Описание ошибки: " + lr.ToString(), "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            DBName = "Ошибка при подключении к базе данных! Описание ошибки: " + lr.ToString();
                        break;
                }
                return null;
            }

            // The data context is created only after a successful logon and then updated. This is
            // the only place where StorageContext becomes non-null.
            st.StorageContext = new dbPowerExtDataContext(st);
            st.StorageContext.Update();

            #endregion

            return st;
        }

        /// <summary>
        /// Returns the first customer with that CustomerID, or null when there is none.
        /// </summary>
        public customers GetCustomerByID(int id)
        {
            return StorageContext.customers.Where(cust => cust.CustomerID == id).FirstOrDefault();
        }

        #endregion

        #region Внутренние (Internal) методы

        /// <summary>
        /// Picks a single-row query for the server type. An unknown type returns 0 without a query,
        /// and an empty versions table also yields 0. The reader is closed in finally even when
        /// reading throws.
        /// </summary>
        internal float _CurrentVersion()
        {
            float version = 0;
            IDbCommand com;
            switch (this.SType)
            {
                // Rows are sorted by VER_DATE descending, so the first row is the one with the
                // latest date.
                case MSSQLDrvDotNet.ServerTypes.DB810PowerExt: com = NewCommand("select TOP 1 VER from versions order by VER_DATE desc", System.Data.CommandType.Text); break;
                // The same latest-version query, with LIMIT, ROWNUM and ROWS for the other server
                // types. For ROWNUM the sort is inside a subquery, so rows are ordered before the
                // first one is taken.
                case MSSQLDrvDotNet.ServerTypes.DB820PowerExt: com = NewCommand("select VER from versions order by VER_DATE desc limit 1", System.Data.CommandType.Text); break;
                case MSSQLDrvDotNet.ServerTypes.DB830PowerExt: com = NewCommand("select * from (select VER from versions order by VER_DATE desc) where ROWNUM = 1", System.Data.CommandType.Text); break;
                case MSSQLDrvDotNet.ServerTypes.DB840PowerExt: com = NewCommand("select VER from versions order by VER_DATE desc rows 1", System.Data.CommandType.Text); break;
                default: return 0;
            }
            IDataReader dr = null;
            try
            {
                dr = com.ExecuteReader();
                if (dr.Read()) version = dr.GetFloat(0);
            }
            finally { if (dr != null) dr.Close(); }
            return version;
        }

        #endregion
        /// <summary>
        /// The fixed list of guids that isRegistrar checks against.
        /// </summary>
        private static Guid[] registrars = {
                                            new Guid("{5146AC11-5AA0-489F-9D33-EB94922E08A5}"),
                                            new Guid("{FE5DF6CE-1CD0-46CD-A0B0-F728E8C68EAD}"),
                                            new Guid("{8F87B487-0582-4FC5-B38A-92A8523A90FE}"),
                                            new Guid("{C80C8AC8-91FD-47AF-AC53-E654A263962E}"),
                                            new Guid("{DB8B677B-BA34-4F6F-B05D-56FA25FB5EFF}"),
                                            new Guid("{16AEF0D1-13B7-4C30-AC9E-7F35FEC8DEEA}"),
                                            new Guid("{6A28F709-A003-4C52-A3D0-BBBDC0807B8F}")
                                           };


    }
}
