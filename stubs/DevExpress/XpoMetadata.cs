// Stands in for DevExpress XPO: class and member metadata read from the persistent classes' attributes
// (table per class, columns of members, struct members flattened, references stored as the referenced key).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        public abstract Type StorageType { get; }
        public abstract object ConvertToStorageType(object value);
        public abstract object ConvertFromStorageType(object value);
    }

    public class ReflectionDictionary
    {
        readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();
        internal readonly List<XPClassInfo> Ordered = new List<XPClassInfo>();

        public XPClassInfo[] GetDataStoreSchema(params Type[] types) { return types.Select(GetClassInfo).ToArray(); }

        internal XPClassInfo GetClassInfo(Type type)
        {
            lock (classes)
            {
                XPClassInfo ci;
                if (classes.TryGetValue(type, out ci)) return ci;
                if (!typeof(XPBaseObject).IsAssignableFrom(type)) throw new ArgumentException(type.FullName + " is not a persistent class");
                classes[type] = ci = new XPClassInfo(this, type);
                Ordered.Add(ci);
                ci.Init();
                return ci;
            }
        }
    }

    /// <summary>One column of a table: a member, or a field of a struct member.</summary>
    internal class Column
    {
        public string Name; public XPMemberInfo Member, Sub; public bool Key, Auto;
        public XPMemberInfo Leaf { get { return Sub ?? Member; } }
        public object Get(object obj)
        {
            var v = Member.GetValue(obj);
            return Sub == null || v == null ? v : Sub.GetValue(v);
        }
    }

    internal class IndexInfo { public string Name; public bool Unique; public Column[] Columns; }

    public class XPClassInfo
    {
        internal readonly List<XPMemberInfo> members = new List<XPMemberInfo>();
        List<Column> columns;
        List<IndexInfo> indexes;

        internal XPClassInfo(ReflectionDictionary dictionary, Type type)
        {
            Dictionary = dictionary;
            ClassType = type;
            var p = type.GetCustomAttribute<PersistentAttribute>(false);
            TableName = p != null && p.MapTo != null ? p.MapTo : type.Name;
        }

        internal void Init()
        {
            // Every public non-indexed property, inherited ones included, is mapped into this
            // class's single table, except those declared in this assembly; XPO by default gives a
            // derived class its own table holding only its own members, joined to the base table
            // by key.
            foreach (var pi in ClassType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (pi.DeclaringType.Assembly != typeof(XPClassInfo).Assembly && pi.GetIndexParameters().Length == 0)
                    XPMemberInfo.TryCreate(this, pi, pi.PropertyType, false);
        }

        internal ReflectionDictionary Dictionary { get; private set; }
        internal Type ClassType { get; private set; }
        internal string TableName { get; private set; }
        public XPMemberInfo KeyProperty { get { return members.FirstOrDefault(m => m.IsKey); } }

        /// <summary>
        /// A member made here has no property or field behind it, so GetValue and SetValue on it
        /// throw NullReferenceException; XPO keeps the values of such created members inside each
        /// object.
        /// </summary>
        public XPMemberInfo CreateMember(string propertyName, Type propertyType, bool isCollection, params Attribute[] attributes)
        {
            var m = new XPMemberInfo(this, propertyName, propertyType, null, attributes, isCollection);
            lock (this) { members.Add(m); columns = null; indexes = null; }
            return m;
        }

        public object CreateNewObject(Session session) { return Activator.CreateInstance(ClassType, session); }

        internal XPMemberInfo FindMember(string name) { return members.FirstOrDefault(m => m.Name == name); }

        internal List<Column> Columns
        {
            get
            {
                lock (this)
                {
                    if (columns != null) return columns;
                    var list = new List<Column>();
                    foreach (var m in members.Where(m => m.IsPersistent))
                        if (m.SubMembers == null) list.Add(new Column { Name = m.MappingField, Member = m, Key = m.IsKey, Auto = m.IsAutoGenerate });
                        else
                            foreach (var s in m.SubMembers)
                                list.Add(new Column { Name = s.MappingFieldOwn ?? m.MappingField + "_" + s.Name, Member = m, Sub = s, Key = m.IsKey });
                    return columns = list;
                }
            }
        }

        internal Column[] KeyColumns { get { return Columns.Where(c => c.Key).ToArray(); } }
        internal bool SimpleKey { get { return KeyColumns.Length == 1; } }

        internal List<IndexInfo> Indexes
        {
            get
            {
                lock (this)
                {
                    if (indexes != null) return indexes;
                    var list = new List<IndexInfo>();
                    Func<IEnumerable<string>, Column[]> cols = names => names.Select(n => n.Trim()).Where(n => n != "")
                        .SelectMany(n => Columns.Where(c => c.Member.Name == n)).ToArray();
                    Func<Column[], string> autoName = cs => "i" + string.Join("_", cs.Select(c => c.Name)) + "_" + TableName;
                    foreach (var m in members.Where(m => m.IsPersistent && m.Indexed != null))
                    {
                        var cs = cols(new[] { m.Name }.Concat((m.Indexed.GroupNames ?? "").Split(';')));
                        list.Add(new IndexInfo { Name = m.Indexed.Name ?? autoName(cs), Unique = m.Indexed.Unique, Columns = cs });
                    }
                    foreach (IndicesAttribute a in ClassType.GetCustomAttributes(typeof(IndicesAttribute), true))
                        foreach (var s in a.Indices)
                        {
                            var cs = cols(s.Split(';'));
                            list.Add(new IndexInfo { Name = autoName(cs), Columns = cs });
                        }
                    foreach (var c in Columns.Where(c => !c.Key && c.Leaf.ReferenceType != null))
                        if (!list.Any(i => i.Columns.Length == 1 && i.Columns[0] == c))
                            list.Add(new IndexInfo { Name = autoName(new[] { c }), Columns = new[] { c } });
                    foreach (var i in list) if (i.Name.Length > 64) i.Name = i.Name.Substring(0, 64);
                    return indexes = list;
                }
            }
        }

        public override string ToString() { return ClassType.Name; }
    }

    public class XPMemberInfo
    {
        readonly PropertyInfo property;
        readonly FieldInfo field;
        readonly Attribute[] attributes;

        internal XPMemberInfo(XPClassInfo owner, string name, Type type, MemberInfo mi, Attribute[] attrs, bool isCollection)
        {
            Owner = owner; Name = name; MemberType = type; attributes = attrs;
            property = mi as PropertyInfo; field = mi as FieldInfo;
            IsCollection = isCollection;
            var assoc = Attr<AssociationAttribute>();
            AssociationName = assoc?.Name;
            var persistent = Attr<PersistentAttribute>();
            MappingFieldOwn = persistent?.MapTo;
            MappingField = MappingFieldOwn ?? name;
            var key = Attr<KeyAttribute>();
            IsKey = key != null; IsAutoGenerate = key != null && key.AutoGenerate;
            Size = Attr<SizeAttribute>()?.Size ?? SizeAttribute.DefaultStringMappingFieldSize;
            Indexed = Attr<IndexedAttribute>();
            var conv = Attr<ValueConverterAttribute>();
            if (conv != null) Converter = (ValueConverter)Activator.CreateInstance(conv.ConverterType);
            if (isCollection)
            {
                var et = type.IsGenericType ? type.GetGenericArguments()[0] : assoc?.ElementType;
                if (et != null) CollectionElementType = owner.Dictionary.GetClassInfo(et);
                return;
            }
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (Converter == null && typeof(XPBaseObject).IsAssignableFrom(t)) ReferenceType = owner.Dictionary.GetClassInfo(t);
            else if (Converter == null && t.IsValueType && !t.IsPrimitive && !t.IsEnum && !IsSimple(t))
                SubMembers = t.GetFields(BindingFlags.Public | BindingFlags.Instance)
                    .Select(f => TryCreate(owner, f, f.FieldType, true)).Where(s => s != null).ToArray();
        }

        static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(byte[]);
        }

        /// <summary>Makes the member info of a property (or of a struct's field) when XPO would map it.</summary>
        internal static XPMemberInfo TryCreate(XPClassInfo owner, MemberInfo mi, Type type, bool sub)
        {
            var attrs = Attribute.GetCustomAttributes(mi, true);
            if (attrs.Any(a => a is NonPersistentAttribute || a is PersistentAliasAttribute)) return null;
            bool persistent = attrs.Any(a => a is PersistentAttribute);
            var pi = mi as PropertyInfo;
            bool collection = typeof(XPCollection).IsAssignableFrom(type);
            if (collection && !attrs.Any(a => a is AssociationAttribute)) return null;
            if (!collection && !persistent && pi != null && !(pi.CanRead && pi.CanWrite && pi.GetSetMethod() != null)) return null;
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (!collection && !IsSimple(t) && !typeof(XPBaseObject).IsAssignableFrom(t) && !attrs.Any(a => a is ValueConverterAttribute)
                && !(persistent && t.IsValueType)) return null;
            var m = new XPMemberInfo(owner, mi.Name, type, mi, attrs, collection);
            if (!sub) owner.members.Add(m);
            return m;
        }

        internal T Attr<T>() where T : Attribute { return attributes.OfType<T>().FirstOrDefault(); }

        internal XPClassInfo Owner { get; private set; }
        internal string Name { get; private set; }
        internal Type MemberType { get; private set; }
        internal string MappingField { get; private set; }
        internal string MappingFieldOwn { get; private set; }
        internal bool IsKey { get; private set; }
        internal bool IsAutoGenerate { get; private set; }
        internal bool IsCollection { get; private set; }
        internal bool IsPersistent { get { return !IsCollection; } }
        internal XPClassInfo ReferenceType { get; private set; }
        internal XPClassInfo CollectionElementType { get; private set; }
        internal string AssociationName { get; private set; }
        internal int Size { get; private set; }
        internal IndexedAttribute Indexed { get; private set; }
        internal ValueConverter Converter { get; private set; }
        internal XPMemberInfo[] SubMembers { get; private set; }

        /// <summary>The .NET type of the stored value: the converter's type, the referenced key's type, int for enums.</summary>
        public Type StorageType
        {
            get
            {
                if (Converter != null) return Converter.StorageType;
                if (ReferenceType != null) return ReferenceType.KeyProperty.StorageType;
                var t = Nullable.GetUnderlyingType(MemberType) ?? MemberType;
                return t.IsEnum ? typeof(int) : t;
            }
        }

        internal object GetValue(object obj)
        {
            return property != null ? property.GetValue(obj, null) : field.GetValue(obj);
        }

        internal void SetValue(object obj, object value)
        {
            if (value == null && MemberType.IsValueType && Nullable.GetUnderlyingType(MemberType) == null) value = Activator.CreateInstance(MemberType);
            if (property != null) { if (property.CanWrite) property.SetValue(obj, value, null); }
            else field.SetValue(obj, value);
        }

        public override string ToString() { return Owner + "." + Name; }
    }
}
