// Stand-in for the Csla framework (outside code that can't be had): property metadata, criteria
// and the data portal's attributes, with only the members the library calls.
using System;

namespace Csla
{
    /// <summary>
    /// Names a property of a business object; its values are kept under this name.
    /// </summary>
    public interface IPropertyInfo
    {
        string Name { get; }
    }

    public class PropertyInfo<T> : IPropertyInfo
    {
        public PropertyInfo(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A criteria that names the business object type it is meant for.
    /// </summary>
    [Serializable]
    public abstract class CriteriaBase
    {
        protected CriteriaBase(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; private set; }
    }

    /// <summary>
    /// A criteria that carries one value, such as a key.
    /// </summary>
    public interface ISingleCriteria
    {
        object Value { get; }
    }

    [Serializable]
    public class SingleCriteria<B, C> : CriteriaBase, ISingleCriteria
    {
        public SingleCriteria(C value)
            : base(typeof(B))
        {
            Value = value;
        }

        public C Value { get; private set; }

        object ISingleCriteria.Value
        {
            get { return Value; }
        }
    }

    /// <summary>
    /// A single criteria that also says whether the object's children are left unloaded.
    /// </summary>
    [Serializable]
    public class SingleLazyCriteria<B, C> : SingleCriteria<B, C>
    {
        public SingleLazyCriteria(C value)
            : this(value, false)
        {
        }

        public SingleLazyCriteria(C value, bool isObjectLazy)
            : base(value)
        {
            IsObjectLazy = isObjectLazy;
        }

        public bool IsObjectLazy { get; private set; }
    }

    public enum TransactionalTypes
    {
        TransactionScope
    }

    /// <summary>
    /// A data portal method marked with this runs inside a transaction of the given kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TransactionalAttribute : Attribute
    {
        public TransactionalAttribute(TransactionalTypes transactionType)
        {
            TransactionType = transactionType;
        }

        public TransactionalTypes TransactionType { get; private set; }
    }

    /// <summary>
    /// Marks a data portal method that runs on the caller's side; this data portal always does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a field left out of undo snapshots; this stand-in takes no snapshots.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute
    {
    }
}

// Namespaces the library imports and uses nothing from; each holds one internal marker so that
// the namespace exists for the importing files.
namespace Csla.Serialization { internal static class NamespaceMarker { } }
namespace Csla.Serialization.Mobile { internal static class NamespaceMarker { } }
namespace Csla.DataPortalClient { internal static class NamespaceMarker { } }
