/*
 * Extends the base storage with a typed data context and a login flow. Connect2DB lists the
 * available databases and picks one by clsid, either through the login form or directly when
 * settings are passed. It rejects databases whose clsid is not an extension GUID, then logs on,
 * and on success attaches a new dbPowerExtDataContext. The table properties such as Streets and
 * Customers read from that context. The copy constructor instead opens a fresh connection from an
 * existing storage, and _CurrentVersion reads the schema version with SQL chosen per server type.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System;
using System.Windows.Forms;
using MSSQLDrvDotNet;
using PowerCommonNet;
using PowerExt;

namespace PowerExt
{
    public partial class StorageNetExt : Stg
    {
        internal int CurSessionID
        {
            get { return FCurSessionID; }
            set { FCurSessionID = value; }
        }

        /// <summary>
        /// Setting CLSID also recomputes SType from the GUID, so the two stay in step; the setter
        /// is private and is used by the copy constructor and Connect2DB.
        /// </summary>
        public string CLSID
        {
            get { return _clsid; }
            private set
            {
                _clsid = value;
                SType = StorageNet.DBTypeFromGUID(_clsid);
            }
        }

        /// <summary>
        /// Connect2DB sets this to the storage itself after a LogON call that did not throw, and
        /// resets it to null when the log-on fails.
        /// </summary>
        public object Stg
        {
            get { return _stg; }
            protected set 
            {
                _stg = value;
            }
        }

        public DBInfo DBInfo
        {
            get { return _dbInfo; }
            protected set { _dbInfo = value; }
        }

        /// <summary>
        /// Only the server type is preset here; Connect2DB later assigns CLSID, which derives SType
        /// again from the GUID.
        /// </summary>
        public StorageNetExt()
        {
            SType = ServerTypes.MSSQLServer;
        }

        /// <summary>
        /// Opens a new connection built from the old storage's server type and connection string.
        /// When the source is also a StorageNetExt, its CLSID and DBInfo are copied. Otherwise
        /// CLSID comes from a fixed GUID per server type, or is empty for any other type, and the
        /// connection string is kept.
        /// </summary>
        public StorageNetExt(IStorageNet oldConnect)
        {
            SType = oldConnect.SType;
            Storage = StorageNet.CreateConnection(SType, oldConnect.connStr);
            if (oldConnect is StorageNetExt)
            {
                StorageNetExt oldConnectExt = oldConnect as StorageNetExt;
                this.CLSID = oldConnectExt.CLSID;
                this.DBInfo = oldConnectExt.DBInfo;
            }
            else
            {
                // Assigning CLSID here re-derives SType through DBTypeFromGUID.
                this.CLSID = SType == ServerTypes.MSSQLServer ? "332883DE-EFB1-4E04-BBD9-CAE0C3C3484E"
                           : SType == ServerTypes.MySQL ? "CEE4DE54-7427-4354-BE5C-224B5CEC1AFD"
                           : SType == ServerTypes.Oracle ? "3AA7C1CA-370D-4CE6-8E17-3737A2924494"
                           : SType == ServerTypes.PostgreSQL ? "88CD3EC2-0042-425D-BFD7-0070D9874BD7"
                           : "";
                this._connectString = oldConnect.connStr;
            }

            // This check comes before Open, so a connection that could not be created is reported
            // as ArgumentNullException with the failing line quoted in the message.
            if (Storage == null) throw new ArgumentNullException("StorageNetExt.Storage", "Строка : Storage = StorageNet.CreateConnection(SType, oldConnect.connStr); \r\nвыдала значение null.");

            Storage.Open();
        }

        /// <summary>
        /// Compares the guid with the seven GUIDs that the static constructor stores in registrars.
        /// </summary>
        public static bool isRegistrar(Guid guid)
        {
            return registrars.Contains(guid);
        }

        static StorageNetExt()
        {
            registrars = new Guid[]{new Guid("{5146AC11-5AA0-489F-9D33-EB94922E08A5}"),
                                    new Guid("{FE5DF6CE-1CD0-46CD-A0B0-F728E8C68EAD}"), 
                                    new Guid("{8F87B487-0582-4FC5-B38A-92A8523A90FE}"), 
                                    new Guid("{C80C8AC8-91FD-47AF-AC53-E654A263962E}"), 
                                    new Guid("{DB8B677B-BA34-4F6F-B05D-56FA25FB5EFF}"), 
                                    new Guid("{16AEF0D1-13B7-4C30-AC9E-7F35FEC8DEEA}"), 
                                    new Guid("{6A28F709-A003-4C52-A3D0-BBBDC0807B8F}")};
        }

        #region Tables

        /// <summary>
        /// Stays null until Connect2DB logs on successfully, so the table properties below can only
        /// be used after that; SimpleTable skips its repair while this is null.
        /// </summary>
        public dbPowerExtDataContext StorageContext
        {
            get { return _StorageContext; }
            internal set { _StorageContext = value; }
        }

        public XPTable<streets> Streets
        {
            get
            {
                return this.StorageContext.streets;
            }

        }

        public XPTable<okonh> okonh
        {
            get
            {
                return this.StorageContext.okonh;
            }

        }

        public XPTable<property> Properties
        {
            get
            {
                return this.StorageContext.property;
            }
        }

        public XPTable<customers> Customers
        {
            get
            {
                return this.StorageContext.customers;
            }
        }
        /// <summary>
        /// Holds the name passed to the most recent LogON call, including a call whose result was
        /// not OK.
        /// </summary>
        public string User
        {
            get { return _user; }
        }
        public XPTable<Devices_Type> DeviceTypes
        {
            get
            {
                return this.StorageContext.Devices_Type;
            }
        }

        #endregion
        #region LogOn
        /// <summary>
        /// Calls the base log-on first and records the user name afterwards, so if the base call
        /// throws, _user keeps its previous value.
        /// </summary>
        public LogONResult LogON(string aUserName, string aPassword, string aSettings)
        {
            LogONResult res = base.LogON(aUserName, aPassword, aSettings);
            _user = aUserName;
            return res;
        }

        /// <summary>
        /// Returns the connected storage or null. For the failures it reports, the message goes
        /// into DBName when silence is true and into a message box otherwise. On success DBName
        /// holds the chosen database's name. With setting empty, the form supplies the user,
        /// password, settings and database; otherwise user, pass and setting are used as passed.
        /// </summary>
        public static StorageNetExt Connect2DB(out string DBName, string clsid = "", string user = "", bool exact = false, string pass = "", string setting = "", string guidcls = "", bool silence = false)
        {
            //exact - для парметра clsid использовать точное сравнение = true или частичное заполнение clsid - exact = false
            DBName = "";
            // A null list from enumAvalDBs is reported and ends the call.
            DBInfo[] DBs = MSSQLDrvDotNet.DBInfo.enumAvalDBs();
            if (DBs == null)
            {
                if (silence) DBName = "Не получено ни одной записи о базах данных!"; else MessageBox.Show("Не получено ни одной записи о базах данных!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            {
                int curIndex = 0;
                // Exact mode keeps only entries whose id equals clsid as a string. For example,
                // three databases where only the second matches leave a one-element list, with
                // curIndex still 0. When nothing matches, null is returned without any message.
                if (exact)
                {
                   List<int> indexes = new List<int>();
                    for (int i = 0; i < DBs.Length; i++)
                    {
                        if (DBs[i].id == clsid)
                        {
                            indexes.Add(i);
                        }
                    }
                    if (indexes.Count > 0)
                    {
                        DBInfo[] tmp = new DBInfo[indexes.Count];
                        for (int i = 0; i < indexes.Count;i++)
                        {
                            tmp[i] = DBs[indexes[i]];
                        }
                        DBs = tmp;
                    }
                    else
                        return null;
                }
                else
                    if (clsid != "")
                    { curIndex = DBs.ToList<DBInfo>().FindIndex(p => new Guid(p.id) == new Guid(clsid)); }


                // The form is built even when settings are passed and it is never shown, because
                // save_last_login is called on it after a successful log-on.
                LoginF frm = new LoginF(DBs, curIndex, user, ServerTypes.MSSQLServer);
                string _user, _pass, _setting;
                Guid new_clsid;
                DBInfo selectedDB;
                // Values come from the entry picked in the form. The GUID used afterwards is that
                // entry's clsid field, not the id field matched above.
                if (string.IsNullOrEmpty(setting))
                {
                    if (frm.ShowDialog() != DialogResult.OK) return null;
                    _user = frm.GetUser();
                    _pass = frm.GetPass();
                    _setting = DBs[frm.GetDBIndex()].settings;
                    new_clsid = new Guid(DBs[frm.GetDBIndex()].clsid);
                    DBName = DBs[frm.GetDBIndex()].Name;
                    selectedDB = DBs[frm.GetDBIndex()];
                }
                else
                {
                    // Like exact mode, a clsid that names no listed database gives null.
                    if (curIndex < 0) return null;
                    new_clsid = new Guid(DBs[curIndex].clsid);
                    DBName = DBs[curIndex].Name;
                    selectedDB = DBs[curIndex];
                    _user = user;
                    _pass = pass;
                    _setting = setting;
                }
                {
                    // Only databases whose clsid passes StorageNet.IsExtGuid are accepted.
                    if (!StorageNet.IsExtGuid(new_clsid))
                    {
                        if (silence) DBName = "Выбранная база не поддерживает расширение."; else MessageBox.Show("Выбранная база не поддерживает расширение.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                }

                // CLSID is assigned before LogON, which also sets SType from the chosen database's
                // GUID.
                StorageNetExt Storage = new StorageNetExt();
                Storage.CLSID = new_clsid.ToString();
                LogONResult result = LogONResult.OK;
                // Any exception from LogON is treated as a connection failure; the catch clears
                // Storage, StorageContext and Stg and returns null.
                try
                {
                    result = Storage.LogON(_user, _pass, _setting);
                    Storage.Stg = Storage;
                }
                catch
                {
                    if (silence) DBName = "Ошибка при подключении к базе данных! Проверьте настройки, запущен ли сервер базы."; else MessageBox.Show("Ошибка при подключении к базе данных! \n Проверьте настройки, запущен ли сервер базы.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Storage.Storage = null;
                    Storage.StorageContext = null;
                    Storage.Stg = null;
                    return null;
                }
                // On success the user name is saved through the form, and the chosen DBInfo
                // receives the password before it is attached to the storage.
                if (result == LogONResult.OK)
                {
                    frm.save_last_login(DBInfo.ini_file_path, _user);
                    selectedDB.lastPass = _pass;
                    Storage.DBInfo = selectedDB;
                }
                else
                {
                    // A refused log-on clears the same three references as the catch and blanks
                    // the credentials, then maps the result to a message before returning null.
                    Storage.Storage = null;
                    Storage.StorageContext = null;
                    Storage.Stg = null;
                    _user = "";
                    _pass = "";
                    _setting = "";

                    switch (result)
                    {
                        case LogONResult.ServerConnectionError:
                            if (silence) DBName = "Ошибка при подключении к базе данных! \n Не найден сервер."; else MessageBox.Show("Ошибка при подключении к базе данных! \n Не найден сервер.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case LogONResult.AvialableDBError:
                            if (silence) DBName = "Ошибка при подключении к базе данных! Проверьте настройки, запущен ли сервер базы."; else MessageBox.Show("Ошибка при подключении к базе данных! \n Проверьте настройки, запущен ли сервер базы.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case LogONResult.AccessDenied:
                            if (silence) DBName = "Ошибка при подключении к базе данных! Некорректное имя пользователя или пароль."; else MessageBox.Show("Ошибка при подключении к базе данных! \n Некорректное имя пользователя или пароль.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        default:
                            if (silence) DBName = "Ошибка при подключении к базе данных! Описание ошибки: " + result.ToString(); else MessageBox.Show("Ошибка при подключении к базе данных! \n Описание ошибки: " + result.ToString(), "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                    return null;
                }
                // The typed context is created only after a successful log-on, from the storage
                // itself; every table property reads from it.
                Storage.StorageContext = new dbPowerExtDataContext(Storage);
                return Storage;
            }
        }


        /// <summary>
        /// Gives the first customer whose CustomerID equals id, or null when none matches;
        /// StorageContext must already be set.
        /// </summary>
        public customers GetCustomerByID(int id)
        {
            var q = from cust in this.StorageContext.customers where cust.CustomerID == id select cust;
            return q.FirstOrDefault();
        }
        #endregion
        /// <summary>
        /// Reads VER of the newest row of the versions table by VER_DATE. Returns 0 for unknown
        /// server types or an empty table.
        /// </summary>
        internal float _CurrentVersion()
        {
            float result = 0.0F;
            IDbCommand C;
            // Each server type uses its own way of keeping only the newest row: TOP 1, LIMIT 1, a
            // ROWNUM filter or ROWS 1.
            switch (SType)
            {
                case ServerTypes.MSSQLServer:
                    {
                        C = this.NewCommand("select TOP 1 VER from versions order by VER_DATE desc", CommandType.Text);
                        break;
                    }
                case ServerTypes.MySQL:
                    {
                        C = this.NewCommand("select VER from versions order by VER_DATE desc limit 1", CommandType.Text);
                        break;
                    }
                case ServerTypes.Oracle:
                    {
                        // The ordering sits in a subquery because Oracle assigns ROWNUM before
                        // ORDER BY at the same query level.
                        C = this.NewCommand("select * from (select VER from versions order by VER_DATE desc) where ROWNUM = 1", CommandType.Text);
                        break;
                    }
                case ServerTypes.PostgreSQL:
                    {
                        C = this.NewCommand("select VER from versions order by VER_DATE desc rows 1", CommandType.Text);
                        break;
                    }
                default:
                    {
                        return 0;
                    }
            }
            IDataReader R = null;
            try
            {
                R = C.ExecuteReader();
                if (R.Read()) result = R.GetFloat(0);
            }
            finally
            {
                // Closing in finally frees the reader even when Read or GetFloat throws.
                if (R != null) R.Close();
            }
            return result;
        }
    }
}
