// Stands in for DevExpress XPO: persistent objects, sessions with an identity map, units of work, association
// collections, LINQ queries answered in memory over the rows of a table, data layers and XpoDefault.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Persistent objects go through a Session that keeps one object per table row in an identity
    /// map keyed by the normalized key, so loading a row whose key is already mapped returns the
    /// existing object. The session builds objects for rows itself by setting the thread-static
    /// loadingInto before calling the (Session) constructor, which then skips new-object
    /// registration and AfterConstruction. SetPropertyValue reports to the session: in a
    /// transaction it records a member's first old value for rollback, and it marks a saved object
    /// changed. Writes and rollbacks bump the session's stamp, which makes association collections
    /// reload their rows on their next read. Writes run in one database transaction through the
    /// layer's MySqlConnectionProvider, and in-memory state set while writing, such as new keys, is
    /// undone if that fails.
    /// </summary>
    public interface IXPObject { }

    public class XPBaseObject : IXPObject
    {
        internal bool isNew, isDeleted, loading, saving;
        internal object key;
        Dictionary<XPMemberInfo, XPCollection> collections;
        static readonly Dictionary<string, CriteriaOperator> aliases = new Dictionary<string, CriteriaOperator>();

        public XPBaseObject() : this(DevExpress.Xpo.Session.DefaultSession) { }

        /// <summary>A session that is loading a row builds the object itself; any other construction makes a new object.</summary>
        public XPBaseObject(Session session)
        {
            Session = session;
            if (session != null && DevExpress.Xpo.Session.loadingInto == session) { loading = true; DevExpress.Xpo.Session.loadingInto = null; }
            else
            {
                isNew = true;
                if (session != null) session.RegisterNew(this);
                AfterConstruction();
            }
        }

        public Session Session { get; private set; }
        public XPClassInfo ClassInfo { get { return (Session != null ? Session.Dictionary : XpoDefault.Dictionary).GetClassInfo(GetType()); } }
        public bool IsSaving { get { return saving; } }

        public virtual void AfterConstruction() { }
        protected virtual void OnDeleting() { }
        internal void CallOnDeleting() { OnDeleting(); }

        public void Save() { Session.Save(this); }
        public void Delete() { Session.Delete(this); }
        public void Reload() { Session.Reload(this); }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue)) return false;
            bool track = !loading && Session != null;
            if (track) Session.BeforeChange(this, propertyName, propertyValueHolder);
            propertyValueHolder = newValue;
            if (track) Session.Changed(this);
            return true;
        }

        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            return (XPCollection<T>)GetCollectionCore(ClassInfo.FindMember(propertyName));
        }

        internal XPCollection GetCollectionCore(XPMemberInfo member)
        {
            lock (this)
            {
                if (collections == null) collections = new Dictionary<XPMemberInfo, XPCollection>();
                XPCollection c;
                if (!collections.TryGetValue(member, out c))
                {
                    c = member.MemberType.IsGenericType ? (XPCollection)Activator.CreateInstance(member.MemberType, true) : new XPCollection();
                    c.Init(this, member);
                    collections[member] = c;
                }
                return c;
            }
        }

        internal void ResetCollections() { lock (this) collections = null; }

        /// <summary>Evaluates the [PersistentAlias] expression of the member on this object.</summary>
        protected object EvaluateAlias(string memberName)
        {
            CriteriaOperator op;
            var id = GetType().FullName + "." + memberName;
            lock (aliases)
                if (!aliases.TryGetValue(id, out op))
                {
                    var attr = (PersistentAliasAttribute)Attribute.GetCustomAttribute(GetType().GetProperty(memberName), typeof(PersistentAliasAttribute));
                    aliases[id] = op = CriteriaOperator.Parse(attr.AliasExpression);
                }
            return op.Evaluate(this);
        }
    }

    public class XPLiteObject : XPBaseObject
    {
        public XPLiteObject() { }
        public XPLiteObject(Session session) : base(session) { }
    }

    /// <summary>
    /// The objects of one association end: the rows whose reference column holds the owner's key, with this
    /// session's unsaved changes applied (new objects pointing at the owner, changed references, deletions).
    /// </summary>
    public class XPCollection : IEnumerable
    {
        /// <summary>
        /// Unlike XPO's collections this one has no Add or Remove: an object enters or leaves it
        /// only when its reference is set to the owner or away from it, and each read filters the
        /// cached rows together with the session's pending objects.
        /// </summary>
        XPBaseObject owner;
        XPClassInfo elementClass;
        Column otherEnd;
        List<XPBaseObject> loaded;
        int stamp;

        internal XPCollection() { }

        internal void Init(XPBaseObject owner, XPMemberInfo member)
        {
            this.owner = owner;
            elementClass = member.CollectionElementType;
            otherEnd = elementClass == null ? null : elementClass.Columns.FirstOrDefault(c => c.Leaf.AssociationName == member.AssociationName
                && c.Leaf.ReferenceType != null && c.Leaf.ReferenceType.ClassType.IsInstanceOfType(owner));
            if (otherEnd == null) throw new InvalidOperationException("No reference pairs with association " + member.AssociationName + " of " + member);
        }

        internal Column OtherEnd { get { return otherEnd; } }

        internal List<XPBaseObject> Objects()
        {
            var session = owner.Session;
            lock (session.sync)
            {
                if (loaded == null || stamp != session.stamp)
                {
                    stamp = session.stamp;
                    loaded = owner.isNew ? new List<XPBaseObject>() : session.LoadWhere(elementClass,
                        " WHERE " + MySqlConnectionProvider.Q(otherEnd.Name) + " = @k", new[] { "k" }, new[] { Session.KeyParts(owner)[0] });
                }
                return loaded.Concat(session.Pending(elementClass)).Distinct()
                    .Where(o => !o.isDeleted && ReferenceEquals(otherEnd.Get(o), owner)).ToList();
            }
        }

        public int Count { get { return Objects().Count; } }
        IEnumerator IEnumerable.GetEnumerator() { return Objects().GetEnumerator(); }
    }

    public class XPCollection<T> : XPCollection, IEnumerable<T> where T : class
    {
        internal XPCollection() { }
        public T this[int index] { get { return (T)(object)Objects()[index]; } }
        public IEnumerator<T> GetEnumerator() { return Objects().Cast<T>().GetEnumerator(); }
    }

    /// <summary>Key of a row whose key is a struct: the column values in order.</summary>
    sealed class CompositeKey
    {
        public readonly object[] Parts;
        public CompositeKey(object[] parts) { Parts = parts; }
        public override bool Equals(object obj) { var o = obj as CompositeKey; return o != null && Parts.SequenceEqual(o.Parts); }
        public override int GetHashCode() { return Parts.Aggregate(17, (h, p) => h * 31 + (p == null ? 0 : p.GetHashCode())); }
    }

    /// <summary>
    /// Loads and saves persistent objects through its data layer, one object per row (identity map). Outside a
    /// transaction Save and Delete write at once; inside one (BeginTransaction, or always in a UnitOfWork) the
    /// new, changed and deleted objects are written by FlushChanges/CommitChanges and undone by DropChanges.
    /// </summary>
    public class Session
    {
        [ThreadStatic] internal static Session loadingInto;
        internal readonly object sync = new object();
        internal int stamp;
        IDataLayer dataLayer;
        bool explicitTransaction;
        readonly Dictionary<XPClassInfo, Dictionary<object, XPBaseObject>> map = new Dictionary<XPClassInfo, Dictionary<object, XPBaseObject>>();
        readonly List<XPBaseObject> created = new List<XPBaseObject>();
        readonly HashSet<XPBaseObject> changed = new HashSet<XPBaseObject>();
        readonly List<XPBaseObject> deleting = new List<XPBaseObject>();
        readonly Dictionary<XPBaseObject, Dictionary<string, object>> snapshots = new Dictionary<XPBaseObject, Dictionary<string, object>>();

        public Session() : this(XpoDefault.DataLayer) { }
        public Session(IDataLayer layer) { dataLayer = layer; }

        public static Session DefaultSession { get { return XpoDefault.Session; } }
        internal ReflectionDictionary Dictionary { get { return dataLayer != null ? dataLayer.Dictionary : XpoDefault.Dictionary; } }
        public virtual bool InTransaction { get { return explicitTransaction; } }

        public IDataLayer DataLayer { get { return dataLayer; } }
        public void Connect(IDataLayer layer) { dataLayer = layer; }
        public void Disconnect() { dataLayer = null; }

        SimpleDataLayer Layer
        {
            get
            {
                var layer = dataLayer as SimpleDataLayer;
                if (layer == null) throw new InvalidOperationException("The session is not connected to a data layer.");
                return layer;
            }
        }
        MySqlConnectionProvider Provider { get { return Layer.Provider; } }

        public XPClassInfo GetClassInfo(Type classType) { return Dictionary.GetClassInfo(classType); }
        public XPClassInfo GetClassInfo<T>() { return GetClassInfo(typeof(T)); }
        public XPClassInfo GetClassInfo(object theObject) { return GetClassInfo(theObject.GetType()); }

        #region object state
        Dictionary<object, XPBaseObject> Map(XPClassInfo ci)
        {
            Dictionary<object, XPBaseObject> m;
            if (!map.TryGetValue(ci, out m)) map[ci] = m = new Dictionary<object, XPBaseObject>();
            return m;
        }

        internal void RegisterNew(XPBaseObject o) { lock (sync) created.Add(o); }

        /// <summary>Keeps the first old value of each member changed in a transaction, for a rollback.</summary>
        internal void BeforeChange(XPBaseObject o, string member, object oldValue)
        {
            if (o.isNew || !InTransaction) return;
            lock (sync)
            {
                Dictionary<string, object> old;
                if (!snapshots.TryGetValue(o, out old)) snapshots[o] = old = new Dictionary<string, object>();
                if (!old.ContainsKey(member)) old[member] = oldValue;
            }
        }

        internal void Changed(XPBaseObject o) { if (!o.isNew) lock (sync) changed.Add(o); }

        /// <summary>This session's new and changed objects of a class (not yet written).</summary>
        internal IEnumerable<XPBaseObject> Pending(XPClassInfo ci)
        {
            return created.Concat(changed).Where(o => ci.ClassType.IsInstanceOfType(o)).ToList();
        }
        #endregion

        #region values
        internal static object ChangeType(object raw, Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t.IsInstanceOfType(raw)) return raw;
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(raw));
            if (t == typeof(string)) return raw is byte[] ? Encoding.UTF8.GetString((byte[])raw) : Convert.ToString(raw, CultureInfo.InvariantCulture);
            if (t == typeof(char)) { var s = raw.ToString(); return s.Length > 0 ? s[0] : '\0'; }
            if (t == typeof(byte[])) return raw is string ? Encoding.UTF8.GetBytes((string)raw) : raw;
            return Convert.ChangeType(raw, t, CultureInfo.InvariantCulture);
        }

        /// <summary>The value written to the column: the referenced key, the converted value, enums as int, MinValue dates as NULL.</summary>
        internal static object StoreValue(Column c, object v)
        {
            var m = c.Leaf;
            if (v == null) return DBNull.Value;
            if (m.ReferenceType != null)
            {
                var kc = m.ReferenceType.KeyColumns[0];
                return StoreValue(kc, kc.Get(v));
            }
            if (m.Converter != null && (v = m.Converter.ConvertToStorageType(v)) == null) return DBNull.Value;
            if (v is Enum) return Convert.ToInt32(v);
            if (v is char) return v.ToString();
            if (v is DateTime && (DateTime)v == DateTime.MinValue) return DBNull.Value;
            return v;
        }

        static object LoadValue(XPMemberInfo m, object raw)
        {
            if (raw == null || raw is DBNull) return m.Converter != null ? m.Converter.ConvertFromStorageType(null) : null;
            if (m.Converter != null) return m.Converter.ConvertFromStorageType(ChangeType(raw, m.Converter.StorageType));
            return ChangeType(raw, m.MemberType);
        }

        static object NormKey(Column c, object raw) { return raw == null || raw is DBNull ? null : ChangeType(raw, c.Leaf.StorageType); }

        static object KeyOf(XPClassInfo ci, object o)
        {
            var parts = ci.KeyColumns.Select(c => NormKey(c, StoreValue(c, c.Get(o)))).ToArray();
            return parts.Length == 1 ? parts[0] : new CompositeKey(parts);
        }

        internal static object[] KeyParts(XPBaseObject o)
        {
            var key = o.key ?? KeyOf(o.ClassInfo, o);
            var ck = key as CompositeKey;
            return ck != null ? ck.Parts : new[] { key };
        }

        string KeyWhere(XPClassInfo ci, XPBaseObject o, List<string> names, List<object> values)
        {
            var parts = KeyParts(o);
            var kc = ci.KeyColumns;
            var sql = new List<string>();
            for (int i = 0; i < kc.Length; i++)
            {
                names.Add("k" + i); values.Add(parts[i]);
                sql.Add(MySqlConnectionProvider.Q(kc[i].Name) + " = @k" + i);
            }
            return " WHERE " + string.Join(" AND ", sql);
        }
        #endregion

        #region loading
        XPBaseObject CreateForLoad(XPClassInfo ci)
        {
            var previous = loadingInto;
            loadingInto = this;
            try { return (XPBaseObject)Activator.CreateInstance(ci.ClassType, this); }
            finally { loadingInto = previous; }
        }

        /// <summary>Turns rows into objects: known keys give the object already in the session; references are
        /// loaded in batches first. With <paramref name="into"/> the first row is read into that object.</summary>
        List<XPBaseObject> Materialize(XPClassInfo ci, List<object[]> rows, string[] names, XPBaseObject into = null)
        {
            var cols = ci.Columns;
            var pos = cols.Select(c => Array.FindIndex(names, n => string.Equals(n, c.Name, StringComparison.OrdinalIgnoreCase))).ToArray();
            var keyIdx = Enumerable.Range(0, cols.Count).Where(i => cols[i].Key).ToArray();
            var ids = Map(ci);
            var result = new List<XPBaseObject>();
            var fresh = new List<KeyValuePair<XPBaseObject, object[]>>();
            foreach (var row in rows)
            {
                var parts = keyIdx.Select(i => NormKey(cols[i], row[pos[i]])).ToArray();
                object key = parts.Length == 1 ? parts[0] : new CompositeKey(parts);
                XPBaseObject o;
                if (into != null) { o = into; o.loading = true; ids.Remove(o.key); }
                else if (ids.TryGetValue(key, out o)) { result.Add(o); continue; }
                else o = CreateForLoad(ci);
                into = null;
                o.key = key;
                ids[key] = o;
                fresh.Add(new KeyValuePair<XPBaseObject, object[]>(o, row));
                result.Add(o);
            }
            var refCols = Enumerable.Range(0, cols.Count).Where(i => pos[i] >= 0 && cols[i].Leaf.ReferenceType != null).ToArray();
            foreach (var g in refCols.GroupBy(i => cols[i].Leaf.ReferenceType))
            {
                var rc = g.Key; var known = Map(rc);
                var missing = fresh.SelectMany(f => g.Select(i => NormKey(cols[i], f.Value[pos[i]]))).Where(k => k != null && !known.ContainsKey(k)).Distinct().ToList();
                if (missing.Count > 0) LoadByKeys(rc, missing);
            }
            foreach (var f in fresh)
            {
                var o = f.Key;
                Dictionary<XPMemberInfo, object> boxes = null;
                for (int i = 0; i < cols.Count; i++)
                {
                    if (pos[i] < 0) continue;
                    var c = cols[i];
                    object v, raw = f.Value[pos[i]];
                    if (c.Leaf.ReferenceType != null)
                    {
                        var k = NormKey(c, raw);
                        XPBaseObject r = null;
                        if (k != null) Map(c.Leaf.ReferenceType).TryGetValue(k, out r);
                        v = r;
                    }
                    else v = LoadValue(c.Leaf, raw);
                    if (c.Sub == null) { c.Member.SetValue(o, v); continue; }
                    if (boxes == null) boxes = new Dictionary<XPMemberInfo, object>();
                    object box;
                    if (!boxes.TryGetValue(c.Member, out box))
                        boxes[c.Member] = box = Activator.CreateInstance(Nullable.GetUnderlyingType(c.Member.MemberType) ?? c.Member.MemberType);
                    c.Sub.SetValue(box, v);
                }
                if (boxes != null) foreach (var b in boxes) b.Key.SetValue(o, b.Value);
                o.loading = false;
            }
            return result;
        }

        void LoadByKeys(XPClassInfo ci, List<object> keys)
        {
            Layer.EnsureSchema(ci);
            var kc = ci.KeyColumns[0];
            for (int start = 0; start < keys.Count; start += 500)
            {
                var chunk = keys.Skip(start).Take(500).ToArray();
                var names = chunk.Select((k, i) => "p" + i).ToArray();
                string[] cols;
                var rows = Provider.Query("SELECT * FROM " + MySqlConnectionProvider.Q(ci.TableName) + " WHERE " + MySqlConnectionProvider.Q(kc.Name) +
                    " IN (" + string.Join(", ", names.Select(n => "@" + n)) + ")", names, chunk, out cols);
                Materialize(ci, rows, cols);
            }
        }

        /// <summary>The objects of the rows that match <paramref name="where"/> (SQL text with parameters), in row order.</summary>
        internal List<XPBaseObject> LoadWhere(XPClassInfo ci, string where, string[] names, object[] values)
        {
            lock (sync)
            {
                Layer.EnsureSchema(ci);
                var table = MySqlConnectionProvider.Q(ci.TableName);
                string[] cols;
                if (!ci.SimpleKey) return Materialize(ci, Provider.Query("SELECT * FROM " + table + where, names, values, out cols), cols);
                var kc = ci.KeyColumns[0];
                var ids = Map(ci);
                var keys = Provider.Query("SELECT " + MySqlConnectionProvider.Q(kc.Name) + " FROM " + table + where, names, values).Select(r => NormKey(kc, r[0])).ToList();
                var missing = keys.Where(k => !ids.ContainsKey(k)).Distinct().ToList();
                if (missing.Count > 0) LoadByKeys(ci, missing);
                XPBaseObject o;
                return keys.Select(k => ids.TryGetValue(k, out o) ? o : null).Where(x => x != null).ToList();
            }
        }

        /// <summary>All objects of the class's table; in a transaction also this session's new ones.</summary>
        internal List<XPBaseObject> GetObjects(XPClassInfo ci, bool inTransaction)
        {
            lock (sync)
            {
                var list = LoadWhere(ci, "", null, null).Where(o => !o.isDeleted).ToList();
                if (inTransaction) list.AddRange(created.Where(o => o.isNew && !o.isDeleted && ci.ClassType.IsInstanceOfType(o)));
                return list;
            }
        }

        public T GetObjectByKey<T>(object id) where T : class
        {
            if (id == null) return null;
            var classInfo = GetClassInfo(typeof(T));
            var key = NormKey(classInfo.KeyColumns[0], id);
            lock (sync)
            {
                XPBaseObject o;
                if (!Map(classInfo).TryGetValue(key, out o)) LoadByKeys(classInfo, new List<object> { key });
                Map(classInfo).TryGetValue(key, out o);
                return (T)(object)o;
            }
        }

        /// <summary>Reads the object's row again, dropping its unsaved changes.</summary>
        public void Reload(object theObject)
        {
            var o = (XPBaseObject)theObject;
            if (o.isNew) return;
            lock (sync)
            {
                var ci = GetClassInfo(o);
                var names = new List<string>(); var values = new List<object>();
                var where = KeyWhere(ci, o, names, values);
                string[] cols;
                var rows = Provider.Query("SELECT * FROM " + MySqlConnectionProvider.Q(ci.TableName) + where, names.ToArray(), values.ToArray(), out cols);
                changed.Remove(o); snapshots.Remove(o);
                o.ResetCollections();
                if (rows.Count > 0) Materialize(ci, rows, cols, o);
            }
        }
        #endregion

        #region saving
        public void Save(object theObject)
        {
            var o = (XPBaseObject)theObject;
            lock (sync)
            {
                if (o.isDeleted) return;
                if (InTransaction) { if (!o.isNew) changed.Add(o); return; }
                Persist(new List<XPBaseObject> { o }, new List<XPBaseObject>());
                created.RemoveAll(x => !x.isNew); changed.Remove(o);
                stamp++;
            }
        }

        /// <summary>Calls OnDeleting, clears the references that point at the object from its association collections
        /// and deletes it (at once outside a transaction).</summary>
        public void Delete(object theObject)
        {
            var o = (XPBaseObject)theObject;
            lock (sync)
            {
                if (o.isDeleted) return;
                o.CallOnDeleting();
                var cleared = new List<XPBaseObject>();
                foreach (var m in GetClassInfo(o).members.Where(m => m.IsCollection).ToList())
                {
                    var coll = o.GetCollectionCore(m);
                    if (coll.OtherEnd.Sub != null) continue;
                    foreach (var child in coll.Objects())
                    {
                        coll.OtherEnd.Member.SetValue(child, null);
                        cleared.Add(child);
                    }
                }
                o.isDeleted = true;
                changed.Remove(o);
                if (o.isNew) { created.Remove(o); return; }
                if (InTransaction) { deleting.Add(o); return; }
                Persist(cleared, new List<XPBaseObject> { o });
                foreach (var c in cleared) changed.Remove(c);
                stamp++;
            }
        }

        void Persist(List<XPBaseObject> save, List<XPBaseObject> delete)
        {
            var undo = new List<Action>();
            try
            {
                Provider.InTransaction(() =>
                {
                    var done = new HashSet<XPBaseObject>();
                    foreach (var o in save) SaveObject(o, done, undo);
                    foreach (var o in delete) DeleteRow(o, undo);
                });
            }
            catch
            {
                for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
                throw;
            }
        }

        void SaveObject(XPBaseObject o, HashSet<XPBaseObject> done, List<Action> undo)
        {
            if (!done.Add(o)) return;
            o.saving = true;
            try { SaveRow(o, done, undo); }
            finally { o.saving = false; }
        }

        void SaveRow(XPBaseObject o, HashSet<XPBaseObject> done, List<Action> undo)
        {
            var ci = GetClassInfo(o);
            Layer.EnsureSchema(ci);
            foreach (var c in ci.Columns.Where(c => c.Leaf.ReferenceType != null))
            {
                var r = c.Get(o) as XPBaseObject;
                if (r != null && r.isNew && !r.isDeleted && r.Session == this) SaveObject(r, done, undo);
            }
            var table = MySqlConnectionProvider.Q(ci.TableName);
            if (o.isNew)
            {
                var cols = ci.Columns.Where(c => !c.Auto).ToList();
                var names = cols.Select((c, i) => "p" + i).ToArray();
                Provider.Execute("INSERT INTO " + table + " (" + string.Join(", ", cols.Select(c => MySqlConnectionProvider.Q(c.Name))) + ") VALUES (" +
                    string.Join(", ", names.Select(n => "@" + n)) + ")", names, cols.Select(c => StoreValue(c, c.Get(o))).ToArray());
                var auto = ci.Columns.FirstOrDefault(c => c.Auto);
                if (auto != null)
                {
                    var old = auto.Member.GetValue(o);
                    o.loading = true; auto.Member.SetValue(o, LoadValue(auto.Member, Provider.Scalar("SELECT LAST_INSERT_ID()"))); o.loading = false;
                    undo.Add(() => { o.loading = true; auto.Member.SetValue(o, old); o.loading = false; });
                }
                o.isNew = false;
                o.key = KeyOf(ci, o);
                Map(ci)[o.key] = o;
                undo.Add(() => { o.isNew = true; Map(ci).Remove(o.key); o.key = null; });
            }
            else
            {
                var cols = ci.Columns.Where(c => !c.Key).ToList();
                if (cols.Count == 0) return;
                var names = cols.Select((c, i) => "p" + i).ToList();
                var values = cols.Select(c => StoreValue(c, c.Get(o))).ToList();
                var where = KeyWhere(ci, o, names, values);
                Provider.Execute("UPDATE " + table + " SET " + string.Join(", ", cols.Select((c, i) => MySqlConnectionProvider.Q(c.Name) + " = @p" + i)) + where,
                    names.ToArray(), values.ToArray());
            }
        }

        void DeleteRow(XPBaseObject o, List<Action> undo)
        {
            if (o.isNew) return;
            var ci = GetClassInfo(o);
            var names = new List<string>(); var values = new List<object>();
            Provider.Execute("DELETE FROM " + MySqlConnectionProvider.Q(ci.TableName) + KeyWhere(ci, o, names, values), names.ToArray(), values.ToArray());
            Map(ci).Remove(o.key);
            undo.Add(() => Map(ci)[o.key] = o);
        }

        /// <summary>Writes the pending new, changed and deleted objects in one database transaction.</summary>
        public void FlushChanges()
        {
            lock (sync)
            {
                Persist(created.Concat(changed).Where(o => !o.isDeleted).ToList(), deleting.ToList());
                created.Clear(); changed.Clear(); deleting.Clear(); snapshots.Clear();
                stamp++;
            }
        }

        public void BeginTransaction() { explicitTransaction = true; }

        /// <summary>Puts back the values of changed objects, forgets new ones and undeletes deleted ones.</summary>
        internal void Rollback()
        {
            lock (sync)
            {
                foreach (var s in snapshots)
                {
                    s.Key.loading = true;
                    foreach (var kv in s.Value)
                    {
                        var pi = s.Key.GetType().GetProperty(kv.Key);
                        if (pi != null && pi.CanWrite) pi.SetValue(s.Key, kv.Value, null);
                    }
                    s.Key.loading = false;
                }
                foreach (var o in created) o.isDeleted = true;
                foreach (var o in deleting) o.isDeleted = false;
                created.Clear(); changed.Clear(); deleting.Clear(); snapshots.Clear();
                explicitTransaction = false;
                stamp++;
            }
        }
        #endregion

        #region SQL
        public SelectedData ExecuteQuery(string sql)
        {
            var rows = Provider.Query(sql)
                .Select(r => new SelectStatementResultRow(r.Select(v => v is DBNull ? null : v).ToArray())).ToArray();
            return new SelectedData(new SelectStatementResult(rows));
        }

        public int ExecuteNonQuery(string sql) { return ExecuteNonQuery(sql, null, null); }
        public int ExecuteNonQuery(string sql, string[] parameterNames, object[] parameterValues) { return Provider.Execute(sql, parameterNames, parameterValues); }

        public object ExecuteScalar(string sql) { return ExecuteScalar(sql, null, null); }
        public object ExecuteScalar(string sql, string[] parameterNames, object[] parameterValues)
        {
            var v = Provider.Scalar(sql, parameterNames, parameterValues);
            return v is DBNull ? null : v;
        }
        #endregion
    }

    /// <summary>A session that is always in a transaction: CommitChanges writes everything, DropChanges undoes it.</summary>
    public class UnitOfWork : Session
    {
        public override bool InTransaction { get { return true; } }
        public void CommitChanges() { FlushChanges(); }
        public void DropChanges() { Rollback(); }
    }

    public abstract class XPQueryBase
    {
        internal bool inTransaction;
        protected XPQueryBase(Session session) { Session = session; }
        public Session Session { get; private set; }
        protected void Assign(XPQueryBase source) { Session = source.Session; inTransaction = source.inTransaction; }
        internal abstract IQueryable AsEnumerableQuery();
    }

    /// <summary>
    /// The objects of a table, queried with LINQ in memory: each enumeration reads the table's rows (through the
    /// session's identity map); the in-transaction form adds the session's new objects and leaves out deleted ones.
    /// </summary>
    public class XPQuery<T> : XPQueryBase, IOrderedQueryable<T>, IQueryProvider
    {
        public XPQuery(Session session) : base(session) { }
        internal XPQuery(Session session, bool inTransaction) : base(session) { this.inTransaction = inTransaction; }

        public IEnumerator<T> GetEnumerator() { return Session.GetObjects(Session.GetClassInfo(typeof(T)), inTransaction).Cast<T>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        Type IQueryable.ElementType { get { return typeof(T); } }
        Expression IQueryable.Expression { get { return Expression.Constant(this); } }
        IQueryProvider IQueryable.Provider { get { return this; } }

        sealed class Source : IEnumerable<T>
        {
            public XPQuery<T> Query;
            public IEnumerator<T> GetEnumerator() { return Query.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
        internal override IQueryable AsEnumerableQuery() { return new EnumerableQuery<T>(new Source { Query = this }); }

        sealed class Rewriter : ExpressionVisitor
        {
            protected override Expression VisitConstant(ConstantExpression node)
            {
                var q = node.Value as XPQueryBase;
                if (q == null) return node;
                var e = q.AsEnumerableQuery();
                return Expression.Constant(e, typeof(IQueryable<>).MakeGenericType(e.ElementType));
            }
            // As XPO's criteria: a member call on a null gives the default (false in a condition), not an exception.
            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                var call = (MethodCallExpression)base.VisitMethodCall(node);
                if (call.Object == null || call.Object.Type.IsValueType) return call;
                return Expression.Condition(Expression.Equal(call.Object, Expression.Constant(null, call.Object.Type)), Expression.Default(call.Type), call);
            }
        }
        static Expression Rewrite(Expression e) { return new Rewriter().Visit(e); }
        static IQueryProvider Linq { get { return (IQueryProvider)new EnumerableQuery<T>(Enumerable.Empty<T>()); } }

        IQueryable<TElement> IQueryProvider.CreateQuery<TElement>(Expression expression) { return new EnumerableQuery<TElement>(Rewrite(expression)); }
        IQueryable IQueryProvider.CreateQuery(Expression expression) { return Linq.CreateQuery(Rewrite(expression)); }
        TResult IQueryProvider.Execute<TResult>(Expression expression) { return Linq.Execute<TResult>(Rewrite(expression)); }
        object IQueryProvider.Execute(Expression expression) { return Linq.Execute(Rewrite(expression)); }
    }

    public static class XPQueryExtensions
    {
        public static XPQuery<T> QueryInTransaction<T>(this Session session) { return new XPQuery<T>(session, true); }
    }

    public interface IDataLayer
    {
        ReflectionDictionary Dictionary { get; }
    }

    /// <summary>Classes of a dictionary over a provider. With AutoCreateOption DatabaseAndSchema or SchemaOnly a class's
    /// table and columns are created when it is first used; UpdateSchema does it for all classes at once.</summary>
    public class SimpleDataLayer : IDataLayer
    {
        readonly IDataStore provider;

        public SimpleDataLayer(ReflectionDictionary dictionary, IDataStore provider)
        {
            Dictionary = dictionary;
            this.provider = provider;
        }

        public ReflectionDictionary Dictionary { get; private set; }

        internal MySqlConnectionProvider Provider
        {
            get
            {
                var p = provider as MySqlConnectionProvider;
                if (p == null) throw new InvalidOperationException("The data layer has no connection provider.");
                return p;
            }
        }

        internal void EnsureSchema(XPClassInfo ci)
        {
            var p = Provider;
            if (!p.CanCreateSchema) return;
            lock (p.Ensured) if (p.Ensured.Contains(ci)) return;
            p.UpdateSchema(new[] { ci });
            lock (p.Ensured) p.Ensured.Add(ci);
        }

        /// <summary>No types: all classes of the dictionary. With <paramref name="dontCreateIfFirstTableNotExist"/> nothing is
        /// created while the first class's table is missing.</summary>
        public void UpdateSchema(bool dontCreateIfFirstTableNotExist, params XPClassInfo[] types)
        {
            var classes = types.Length > 0 ? types : Dictionary.Ordered.ToArray();
            var p = Provider;
            if (classes.Length == 0) return;
            if (dontCreateIfFirstTableNotExist && !p.TableExists(classes[0].TableName)) return;
            if (!p.CanCreateSchema) return;
            p.UpdateSchema(classes);
            lock (p.Ensured) foreach (var ci in classes) p.Ensured.Add(ci);
        }
    }

    /// <summary>The provider serializes all commands, so this layer is the simple one shared between threads.</summary>
    public class ThreadSafeDataLayer : SimpleDataLayer
    {
        public ThreadSafeDataLayer(ReflectionDictionary dictionary, IDataStore provider) : base(dictionary, provider) { }
    }

    public static class XpoDefault
    {
        internal static readonly ReflectionDictionary Dictionary = new ReflectionDictionary();
        static Session session;

        public static IDataLayer DataLayer { get; set; }

        /// <summary>The default session, made on DataLayer when first asked for after being set to null.</summary>
        public static Session Session
        {
            get { return session ?? (session = new Session(DataLayer)); }
            set { session = value; }
        }

        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption)
        {
            IDisposable[] objectsToDispose;
            return GetConnectionProvider(connectionString, autoCreateOption, out objectsToDispose);
        }

        /// <summary>Reads XpoProvider from the connection string; only MySql connections can be made.</summary>
        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption, out IDisposable[] objectsToDisposeOnDisconnect)
        {
            var parts = connectionString.Split(';').Where(s => s.Trim() != "").ToList();
            var kind = parts.FirstOrDefault(s => s.Trim().StartsWith("XpoProvider=", StringComparison.OrdinalIgnoreCase));
            if (kind != null) parts.Remove(kind);
            kind = kind == null ? null : kind.Split('=')[1].Trim();
            if (!string.Equals(kind, "MySql", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("XpoProvider=" + kind + ": only MySql connections can be made.");
            var connection = new MySqlConnector.MySqlConnection(string.Join(";", parts));
            objectsToDisposeOnDisconnect = new IDisposable[] { connection };
            return new MySqlConnectionProvider(connection, autoCreateOption);
        }

        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            return new SimpleDataLayer(Dictionary, GetConnectionProvider(connectionString, autoCreateOption));
        }
    }
}
