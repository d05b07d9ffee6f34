// Stand-in for Csla's editable business objects (outside code that can't be had): property values
// kept by name, rules, the new/dirty/deleted/child state and Save through the data portal.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla.Validation;

namespace Csla.Core
{
    /// <summary>
    /// An object or a list of them, as its parent sees it.
    /// </summary>
    internal interface IEditableState
    {
        bool IsDirty { get; }
    }

    [Serializable]
    public abstract class BusinessBase : IEditableState
    {
        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();
        private bool _isNew = true;
        private bool _isDirty = true;
        private bool _isDeleted;
        private bool _isChild;

        protected BusinessBase()
        {
            ValidationRules = new ValidationRules(this);
            FieldManager = new FieldDataManager(_fields);
            AddBusinessRules();
        }

        protected static PropertyInfo<P> RegisterProperty<P>(Type objectType, PropertyInfo<P> info)
        {
            return info;
        }

        protected ValidationRules ValidationRules { get; private set; }

        protected FieldDataManager FieldManager { get; private set; }

        public bool IsValid
        {
            get { return ValidationRules.BrokenRules.Count == 0; }
        }

        public BrokenRulesCollection BrokenRulesCollection
        {
            get { return ValidationRules.BrokenRules; }
        }

        public bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDirty
        {
            get { return _isDirty || FieldManager.Children.Any(c => c.IsDirty); }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        protected virtual void AddBusinessRules()
        {
        }

        protected P GetProperty<P>(PropertyInfo<P> property)
        {
            return ReadProperty(property);
        }

        protected P ReadProperty<P>(PropertyInfo<P> property)
        {
            object value;
            return _fields.TryGetValue(property.Name, out value) ? (P)value : default(P);
        }

        /// <summary>
        /// Sets a value as an edit: the object turns dirty and the property's rules are checked.
        /// </summary>
        protected void SetProperty<P>(PropertyInfo<P> property, P value)
        {
            if (_fields.ContainsKey(property.Name) && Equals(ReadProperty(property), value))
                return;
            _fields[property.Name] = value;
            _isDirty = true;
            ValidationRules.CheckRules(property.Name);
        }

        /// <summary>
        /// Sets a value as loaded: neither dirty nor checked.
        /// </summary>
        protected void LoadProperty<P>(PropertyInfo<P> property, P value)
        {
            _fields[property.Name] = value;
        }

        /// <summary>
        /// Marks the object for deletion on its next save (a child: by its parent's save).
        /// </summary>
        public void Delete()
        {
            if (_isChild)
                throw new NotSupportedException("A child object is deleted by removing it from its list.");
            MarkDeleted();
        }

        protected internal void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            _isDirty = true;
        }

        protected internal void MarkOld()
        {
            _isNew = false;
            _isDirty = false;
        }

        internal void MarkDeleted()
        {
            _isDeleted = true;
            _isDirty = true;
        }

        internal void MarkAsChild()
        {
            _isChild = true;
        }

        protected virtual void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException("DataPortal_Insert is not implemented by " + GetType().Name + ".");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException("DataPortal_Update is not implemented by " + GetType().Name + ".");
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException("DataPortal_DeleteSelf is not implemented by " + GetType().Name + ".");
        }

        protected virtual void DataPortal_Delete(object criteria)
        {
            throw new NotSupportedException("DataPortal_Delete is not implemented by " + GetType().Name + ".");
        }

        /// <summary>
        /// Writes the object through the data portal as its state asks, and leaves it saved.
        /// </summary>
        internal void SaveSelf()
        {
            if (_isChild)
                throw new NotSupportedException("A child object is saved by its parent.");
            if (!IsValid && !_isDeleted)
                throw new ValidationException("Object is not valid and can not be saved: " + BrokenRulesCollection);
            if (_isDeleted)
            {
                if (!_isNew)
                    DataPortal.Call(this, "DataPortal_DeleteSelf");
                MarkNew();
            }
            else if (_isNew)
            {
                DataPortal.Call(this, "DataPortal_Insert");
                MarkOld();
            }
            else if (IsDirty)
            {
                DataPortal.Call(this, "DataPortal_Update");
                MarkOld();
            }
        }
    }

    /// <summary>
    /// The property values of one business object, as its children and field checks see them.
    /// </summary>
    [Serializable]
    public class FieldDataManager
    {
        private readonly Dictionary<string, object> _fields;

        internal FieldDataManager(Dictionary<string, object> fields)
        {
            _fields = fields;
        }

        internal IEnumerable<IEditableState> Children
        {
            get { return _fields.Values.OfType<IEditableState>(); }
        }

        public bool FieldExists(IPropertyInfo property)
        {
            return _fields.ContainsKey(property.Name);
        }

        /// <summary>
        /// Saves each child object or list, handing it the given parameters.
        /// </summary>
        public void UpdateChildren(params object[] parameters)
        {
            foreach (var child in Children.ToList())
                DataPortal.Call(child, "Child_Update", parameters);
        }
    }
}

namespace Csla
{
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase where T : BusinessBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info)
        {
            return RegisterProperty(typeof(T), info);
        }

        public T Save()
        {
            SaveSelf();
            return (T)this;
        }
    }

    /// <summary>
    /// A list of child objects: a removed item that is stored waits in a deleted list until the
    /// parent's save deletes it.
    /// </summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : BindingList<C>, Core.IEditableState
        where T : BusinessListBase<T, C>
        where C : Core.BusinessBase
    {
        private readonly List<C> _deletedList = new List<C>();

        public bool IsDirty
        {
            get { return _deletedList.Count > 0 || this.Any(c => c.IsDirty); }
        }

        public void AddRange(IEnumerable<C> range)
        {
            foreach (var item in range.ToList())
                Add(item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            if (!item.IsNew)
            {
                item.MarkDeleted();
                _deletedList.Add(item);
            }
            base.RemoveItem(index);
        }

        /// <summary>
        /// Deletes the removed items, inserts the new ones and updates the changed ones.
        /// </summary>
        protected virtual void Child_Update(params object[] parameters)
        {
            foreach (var item in _deletedList)
                DataPortal.Call(item, "Child_DeleteSelf", parameters);
            _deletedList.Clear();
            foreach (var item in this)
            {
                if (item.IsNew)
                    DataPortal.Call(item, "Child_Insert", parameters);
                else if (item.IsDirty)
                    DataPortal.Call(item, "Child_Update", parameters);
                item.MarkOld();
            }
        }
    }
}
