// Stand-in for the CSLA framework, written for this project from the library's own calls: only the
// types and members that the library uses, doing their work in-process (local data portal, object
// state, validation rules, broken rules). It is not the CSLA framework.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Threading;

namespace Csla
{
    /// <summary>The caller's principal and the values shared with the data portal.</summary>
    public static class ApplicationContext
    {
        private static readonly HybridDictionary _globalContext = new HybridDictionary();

        /// <summary>The thread's principal; an unauthenticated one when the thread has none.</summary>
        public static IPrincipal User
        {
            get
            {
                IPrincipal user = Thread.CurrentPrincipal;
                if (user == null)
                {
                    user = new GenericPrincipal(new GenericIdentity(string.Empty), new string[0]);
                    Thread.CurrentPrincipal = user;
                }
                return user;
            }
            set { Thread.CurrentPrincipal = value; }
        }

        public static HybridDictionary GlobalContext
        {
            get { return _globalContext; }
        }
    }

    /// <summary>Marks a field that is left out of undo snapshots; there are none here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute
    {
    }

    /// <summary>Marks a data portal method that runs on the client. Every call runs locally here.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
    }

    public enum TransactionalTypes
    {
        TransactionScope,
        Manual
    }

    /// <summary>Asks the data portal to run the method inside a transaction of the given kind.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TransactionalAttribute : Attribute
    {
        public TransactionalAttribute(TransactionalTypes transactionType)
        {
            TransactionType = transactionType;
        }

        internal TransactionalTypes TransactionType { get; private set; }
    }

    /// <summary>Wraps an exception thrown by a DataPortal_XYZ method.</summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception businessException)
            : base(message, businessException)
        {
            BusinessException = businessException;
        }

        protected DataPortalException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Exception BusinessException { get; private set; }
    }

    /// <summary>An editable root or child object.</summary>
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase where T : BusinessBase<T>
    {
        public virtual T Clone()
        {
            return Core.ObjectCloner.Clone((T)this);
        }

        /// <summary>
        /// Inserts, updates or deletes the object through the data portal by its state. A child is
        /// saved by its parent, an invalid object is refused, and a clean one is returned as it is.
        /// </summary>
        public virtual T Save()
        {
            if (IsChild)
                throw new NotSupportedException("A child object is saved through its parent");
            if (!IsDeleted && !IsValid)
                throw new Validation.ValidationException("Object is not valid and can not be saved");
            if (!IsDirty)
                return (T)this;
            return DataPortal.Update<T>((T)this);
        }
    }

    /// <summary>A command run through the data portal.</summary>
    [Serializable]
    public abstract class CommandBase
    {
        protected virtual void DataPortal_Execute()
        {
            throw new NotSupportedException(GetType().Name + " has no DataPortal_Execute");
        }
    }
}

namespace Csla.Core
{
    public interface IBusinessObject { }
    public interface IUndoableObject { }
    public interface ISupportUndo { }
    public interface INotifyBusy { }
    public interface INotifyUnhandledAsyncException { }
    public interface IEditableBusinessObject : IBusinessObject { }
    public interface IParent { }

    public interface ITrackStatus
    {
        bool IsDirty { get; }
        bool IsValid { get; }
    }

    internal static class ObjectCloner
    {
        internal static T Clone<T>(T obj)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream buffer = new MemoryStream())
            {
                formatter.Serialize(buffer, obj);
                buffer.Position = 0;
                return (T)formatter.Deserialize(buffer);
            }
        }
    }

    /// <summary>
    /// State (new, dirty, deleted, child), validation rules and property change notification of an
    /// editable object.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase : IEditableBusinessObject, ITrackStatus, INotifyPropertyChanged
    {
        private bool _isNew = true;
        private bool _isDirty = true;
        private bool _isDeleted;
        private bool _isChild;
        private IParent _parent;
        private Validation.ValidationRules _validationRules;
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        protected BusinessBase()
        {
            _validationRules = new Validation.ValidationRules(this);
            AddRules();
            AddAuthorizationRules();
        }

        private void AddRules()
        {
            AddBusinessRules();
            AddInstanceBusinessRules();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        #region State

        public virtual bool IsNew
        {
            get { return _isNew; }
        }

        public virtual bool IsDirty
        {
            get { return _isDirty; }
        }

        public virtual bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public virtual bool IsValid
        {
            get { return _validationRules.IsValid; }
        }

        internal bool IsChild
        {
            get { return _isChild; }
        }

        protected IParent Parent
        {
            get { return _parent; }
        }

        internal void SetParent(IParent parent)
        {
            _parent = parent;
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        protected virtual void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected virtual void MarkOld()
        {
            _isNew = false;
            _isDirty = false;
        }

        protected void MarkDirty()
        {
            _isDirty = true;
        }

        /// <summary>Called by the parent list when the child is removed from it.</summary>
        internal void DeleteChild()
        {
            _isDeleted = true;
            MarkDirty();
        }

        internal void PortalMarkNew()
        {
            MarkNew();
        }

        internal void PortalMarkOld()
        {
            MarkOld();
        }

        /// <summary>No edit level is ever opened in this library, so there is nothing to commit.</summary>
        public void ApplyEdit()
        {
        }

        #endregion

        #region Rules and authorization

        protected Validation.ValidationRules ValidationRules
        {
            get { return _validationRules; }
        }

        public virtual Validation.BrokenRulesCollection BrokenRulesCollection
        {
            get { return _validationRules.BrokenRules; }
        }

        protected virtual void AddBusinessRules()
        {
        }

        protected virtual void AddInstanceBusinessRules()
        {
        }

        /// <summary>No authorization rule is ever added, so every property may be read and written.</summary>
        protected virtual void AddAuthorizationRules()
        {
        }

        public bool CanReadProperty(bool throwOnFalse)
        {
            return true;
        }

        public bool CanReadProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }

        public bool CanWriteProperty(bool throwOnFalse)
        {
            return true;
        }

        public bool CanWriteProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }

        /// <summary>Rechecks the property's rules, marks the object dirty and raises PropertyChanged.</summary>
        protected virtual void PropertyHasChanged(string propertyName)
        {
            _validationRules.CheckRules(propertyName);
            MarkDirty();
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Same as PropertyHasChanged(name) for the property whose setter calls it.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PropertyHasChanged()
        {
            string name = new System.Diagnostics.StackFrame(1).GetMethod().Name;
            PropertyHasChanged(name.StartsWith("set_") ? name.Substring(4) : name);
        }

        #endregion

        protected virtual object GetIdValue()
        {
            return null;
        }

        public override string ToString()
        {
            object id = GetIdValue();
            return id == null ? base.ToString() : id.ToString();
        }

        #region Data portal methods

        /// <summary>A new object starts with its rules checked.</summary>
        protected virtual void DataPortal_Create()
        {
            _validationRules.CheckRules();
        }

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException(GetType().Name + " has no DataPortal_Insert");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " has no DataPortal_Update");
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException(GetType().Name + " has no DataPortal_DeleteSelf");
        }

        #endregion

        #region Serialization

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            OnDeserialized(context);
        }

        /// <summary>Rule methods are not serialized; they are added again after a copy is made.</summary>
        protected virtual void OnDeserialized(StreamingContext context)
        {
            _validationRules.ClearRuleMethods();
            AddRules();
        }

        #endregion
    }
}
