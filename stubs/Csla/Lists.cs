// Stand-in for the CSLA framework (see Core.cs): the list base classes the library derives from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Csla.Core
{
    /// <summary>A binding list that refuses changes while IsReadOnly is set.</summary>
    [Serializable]
    public abstract class ReadOnlyBindingList<C> : BindingList<C>
    {
        private bool _isReadOnly = true;

        protected ReadOnlyBindingList()
        {
            AllowNew = false;
            AllowEdit = false;
            AllowRemove = false;
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            protected set { _isReadOnly = value; }
        }

        private void CheckWritable()
        {
            if (_isReadOnly)
                throw new NotSupportedException("The list is read only");
        }

        protected override void InsertItem(int index, C item)
        {
            CheckWritable();
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckWritable();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, C item)
        {
            CheckWritable();
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            CheckWritable();
            base.ClearItems();
        }
    }
}

namespace Csla
{
    /// <summary>
    /// An editable list of child objects. Removed children are kept in DeletedList until the list
    /// is saved; the list is dirty or invalid when any child is.
    /// </summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : BindingList<C>, Core.IParent, Core.ITrackStatus
        where T : BusinessListBase<T, C>
        where C : Core.IEditableBusinessObject
    {
        private List<C> _deletedList = new List<C>();
        private bool _isChild;

        protected List<C> DeletedList
        {
            get { return _deletedList; }
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        protected override void InsertItem(int index, C item)
        {
            Core.BusinessBase child = item as Core.BusinessBase;
            if (child != null)
                child.SetParent(this);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            C item = this[index];
            base.RemoveItem(index);
            Core.BusinessBase child = item as Core.BusinessBase;
            if (child != null)
                child.DeleteChild();
            _deletedList.Add(item);
        }

        public virtual bool IsDirty
        {
            get
            {
                if (_deletedList.Count > 0)
                    return true;
                foreach (C item in this)
                {
                    Core.ITrackStatus status = item as Core.ITrackStatus;
                    if (status != null && status.IsDirty)
                        return true;
                }
                return false;
            }
        }

        public virtual bool IsValid
        {
            get
            {
                foreach (C item in this)
                {
                    Core.ITrackStatus status = item as Core.ITrackStatus;
                    if (status != null && !status.IsValid)
                        return false;
                }
                return true;
            }
        }

        public virtual T Clone()
        {
            return Core.ObjectCloner.Clone((T)this);
        }

        public virtual T Save()
        {
            if (_isChild)
                throw new NotSupportedException("A child list is saved through its parent");
            if (!IsValid)
                throw new Validation.ValidationException("Object is not valid and can not be saved");
            if (!IsDirty)
                return (T)this;
            return DataPortal.Update<T>((T)this);
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " has no DataPortal_Update");
        }
    }

    /// <summary>A read-only list of read-only objects.</summary>
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : Core.ReadOnlyBindingList<C>
        where T : ReadOnlyListBase<T, C>
    {
    }

    /// <summary>A read-only object.</summary>
    [Serializable]
    public abstract class ReadOnlyBase<T> where T : ReadOnlyBase<T>
    {
        protected ReadOnlyBase()
        {
            AddAuthorizationRules();
        }

        protected virtual object GetIdValue()
        {
            return null;
        }

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        /// <summary>No authorization rule is ever added, so every property may be read.</summary>
        protected virtual void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// This stub returns true without looking at its arguments. CSLA consults the object's
        /// authorization rules instead, and when throwOnFalse is set and the read is denied, it
        /// throws a SecurityException.
        /// </summary>
        public bool CanReadProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }
    }

    /// <summary>A read-only list of key/value pairs, filled by DataPortal_Fetch.</summary>
    [Serializable]
    public abstract class NameValueListBase<K, V> : Core.ReadOnlyBindingList<NameValueListBase<K, V>.NameValuePair>
    {
        protected virtual void DataPortal_Fetch(object criteria)
        {
            throw new NotSupportedException(GetType().Name + " has no DataPortal_Fetch");
        }

        [Serializable]
        public class NameValuePair
        {
            private readonly K _key;
            private readonly V _value;

            public NameValuePair(K key, V value)
            {
                _key = key;
                _value = value;
            }

            public V Value
            {
                get { return _value; }
            }

            /// <summary>
            /// This stub gives "key=value". CSLA's NameValuePair returns only the value's text, and
            /// it also exposes a Key property, which this stub lacks.
            /// </summary>
            public override string ToString()
            {
                return _key + "=" + _value;
            }
        }

        /// <summary>Criteria naming the list type to fetch.</summary>
        [Serializable]
        public class Criteria : ICriteriaType
        {
            private readonly Type _collectionType;

            public Criteria(Type collectionType)
            {
                _collectionType = collectionType;
            }

            Type ICriteriaType.ObjectType
            {
                get { return _collectionType; }
            }
        }
    }

    /// <summary>Criteria that name the type of object they fetch.</summary>
    internal interface ICriteriaType
    {
        Type ObjectType { get; }
    }

    public delegate bool FilterProvider(object item, object filter);

    /// <summary>
    /// A view of a list holding the items whose property (or, with no property name, the item
    /// itself) passes the filter: by default, the value's text equals the filter's text.
    /// </summary>
    public class FilteredBindingList<T> : System.Collections.ObjectModel.Collection<T>
    {
        private readonly IList<T> _source;

        /// <summary>
        /// CSLA's FilteredBindingList is a live IBindingList view whose adds and removes reach the
        /// source list. This stub copies the source into its own collection, so changes made
        /// through it stay local, and later source changes appear only after the next ApplyFilter.
        /// </summary>
        public FilteredBindingList(IList<T> list)
            : base(new List<T>(list))
        {
            _source = list;
        }

        public FilterProvider FilterProvider { get; set; }

        public void ApplyFilter(string propertyName, object filter)
        {
            PropertyDescriptor property = string.IsNullOrEmpty(propertyName) ? null : TypeDescriptor.GetProperties(typeof(T))[propertyName];
            FilterProvider provider = FilterProvider ?? DefaultFilter;
            Items.Clear();
            foreach (T item in _source)
            {
                object value = property == null ? item : property.GetValue(item);
                if (provider(value, filter))
                    Items.Add(item);
            }
        }

        private static bool DefaultFilter(object item, object filter)
        {
            if (item == null || filter == null)
                return item == null && filter == null;
            return item.ToString() == filter.ToString();
        }
    }

    /// <summary>A view of a list in the order of one property's values.</summary>
    public class SortedBindingList<T> : IEnumerable<T>
    {
        private readonly IList<T> _source;
        private List<T> _items;

        /// <summary>
        /// Items are copied here and again by ApplySort, so source changes made in between are not
        /// seen. CSLA's SortedBindingList reads through to the source instead.
        /// </summary>
        public SortedBindingList(IList<T> list)
        {
            _source = list;
            _items = new List<T>(list);
        }

        public T this[int index]
        {
            get { return _items[index]; }
            set { _source[_source.IndexOf(_items[index])] = value; _items[index] = value; }
        }

        public void ApplySort(string propertyName, ListSortDirection direction)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(T))[propertyName];
            List<T> sorted = new List<T>(_source);
            // A stable sort, so equal values keep the source order.
            List<KeyValuePair<int, T>> indexed = new List<KeyValuePair<int, T>>();
            for (int i = 0; i < sorted.Count; i++)
                indexed.Add(new KeyValuePair<int, T>(i, sorted[i]));
            indexed.Sort(delegate (KeyValuePair<int, T> a, KeyValuePair<int, T> b)
            {
                int result = Comparer.Default.Compare(property.GetValue(a.Value), property.GetValue(b.Value));
                if (direction == ListSortDirection.Descending)
                    result = -result;
                return result != 0 ? result : a.Key.CompareTo(b.Key);
            });
            _items = indexed.ConvertAll(pair => pair.Value);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
