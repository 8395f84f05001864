// Stands in for DevExpress XPO: the mapping attributes the persistent classes carry.
using System;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
        public string MapTo { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NonPersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute() { }
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
        public bool AutoGenerate { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public const int Unlimited = -1;
        internal const int DefaultStringMappingFieldSize = 100;
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; private set; }
    }

    /// <summary>Pairs a reference with the collection of the other class that carries the same name.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }
        public AssociationAttribute(string name, Type elementType) { Name = name; ElementType = elementType; }
        public string Name { get; private set; }
        public Type ElementType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IndexedAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Unique { get; set; }
        /// <summary>More members of the same index, separated by ';'.</summary>
        public string GroupNames { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IndicesAttribute : Attribute
    {
        public IndicesAttribute(params string[] indices) { Indices = indices; }
        public string[] Indices { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type converterType) { ConverterType = converterType; }
        public Type ConverterType { get; private set; }
    }

    /// <summary>A member computed from a criteria expression (XPBaseObject.EvaluateAlias); it has no column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PersistentAliasAttribute : Attribute
    {
        public PersistentAliasAttribute(string aliasExpression) { AliasExpression = aliasExpression; }
        public string AliasExpression { get; private set; }
    }

    // Carried by the classes; the column types here come from the .NET types, no foreign keys are made,
    // rows are deleted at once and no lock field is kept, so these change nothing.
    public sealed class DbTypeAttribute : Attribute { public DbTypeAttribute(string dbColumnTypeName) { } }
    public sealed class NoForeignKeyAttribute : Attribute { }
    public sealed class AggregatedAttribute : Attribute { }
    public sealed class MemberDesignTimeVisibilityAttribute : Attribute { public MemberDesignTimeVisibilityAttribute(bool isVisible) { } }
    public sealed class OptimisticLockingAttribute : Attribute { public OptimisticLockingAttribute(bool enabled) { } }
    public sealed class DeferredDeletionAttribute : Attribute { public DeferredDeletionAttribute(bool enabled) { } }
    public enum OptimisticLockingReadMergeBehavior { Ignore }
    public sealed class MergeCollisionBehaviorAttribute : Attribute { public MergeCollisionBehaviorAttribute(OptimisticLockingReadMergeBehavior behavior) { } }
}
