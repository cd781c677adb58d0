// Stand-in for the CSLA framework (see Core.cs): the data portal, local only. Each call creates or
// takes the business object and runs its DataPortal_XYZ method in this process; there is no remote
// portal, so CslaDataPortalUrl and [RunLocal] change nothing.
using System;
using System.Reflection;
using System.Transactions;

namespace Csla
{
    public static class DataPortal
    {
        public static T Create<T>()
        {
            return (T)Create(typeof(T), null, false);
        }

        public static T Create<T>(object criteria)
        {
            return (T)Create(typeof(T), criteria, true);
        }

        public static T Fetch<T>(object criteria)
        {
            return (T)Fetch(typeof(T), criteria);
        }

        /// <summary>Fetches the object that the criteria's declaring class (or named type) stands for.</summary>
        public static object Fetch(object criteria)
        {
            return Fetch(ObjectType(criteria), criteria);
        }

        public static void Delete(object criteria)
        {
            object obj = NewObject(ObjectType(criteria));
            Invoke(obj, "DataPortal_Delete", criteria, true, "Delete");
        }

        public static T Execute<T>(T obj) where T : CommandBase
        {
            Invoke(obj, "DataPortal_Execute", null, false, "Execute");
            return obj;
        }

        /// <summary>
        /// An editable object is deleted, inserted or updated by its state and then marked new or
        /// old; a list or command runs its own update.
        /// </summary>
        public static T Update<T>(T obj)
        {
            Core.BusinessBase business = obj as Core.BusinessBase;
            if (business != null)
            {
                if (business.IsDeleted)
                {
                    if (!business.IsNew)
                        Invoke(obj, "DataPortal_DeleteSelf", null, false, "Update");
                    business.PortalMarkNew();
                }
                else if (business.IsNew)
                {
                    Invoke(obj, "DataPortal_Insert", null, false, "Update");
                    business.PortalMarkOld();
                }
                else
                {
                    Invoke(obj, "DataPortal_Update", null, false, "Update");
                    business.PortalMarkOld();
                }
            }
            else if (obj is CommandBase)
                Invoke(obj, "DataPortal_Execute", null, false, "Update");
            else
                Invoke(obj, "DataPortal_Update", null, false, "Update");
            return obj;
        }

        private static object Create(Type type, object criteria, bool hasCriteria)
        {
            object obj = NewObject(type);
            Invoke(obj, "DataPortal_Create", criteria, hasCriteria, "Create");
            Core.BusinessBase business = obj as Core.BusinessBase;
            if (business != null)
                business.PortalMarkNew();
            return obj;
        }

        private static object Fetch(Type type, object criteria)
        {
            object obj = NewObject(type);
            Invoke(obj, "DataPortal_Fetch", criteria, true, "Fetch");
            Core.BusinessBase business = obj as Core.BusinessBase;
            if (business != null)
                business.PortalMarkOld();
            return obj;
        }

        private static Type ObjectType(object criteria)
        {
            ICriteriaType named = criteria as ICriteriaType;
            if (named != null)
                return named.ObjectType;
            Type type = criteria.GetType().DeclaringType;
            if (type == null)
                throw new ArgumentException("The criteria class " + criteria.GetType().Name + " is not nested in a business class");
            return type;
        }

        private static object NewObject(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Runs the named method, the one taking the criteria where there are any (the overload
        /// whose parameter type fits it most closely), inside a TransactionScope when the method is
        /// marked so. Its exception comes back wrapped in a DataPortalException.
        /// </summary>
        private static void Invoke(object obj, string name, object criteria, bool hasCriteria, string operation)
        {
            object[] args = hasCriteria ? new object[] { criteria } : null;
            try
            {
                MethodInfo method = FindMethod(obj.GetType(), name, criteria, hasCriteria);
                TransactionalAttribute transactional = (TransactionalAttribute)Attribute.GetCustomAttribute(method, typeof(TransactionalAttribute));
                if (transactional != null && transactional.TransactionType == TransactionalTypes.TransactionScope)
                {
                    TransactionScope scope = new TransactionScope();
                    try
                    {
                        method.Invoke(obj, args);
                        scope.Complete();
                    }
                    catch
                    {
                        DisposeAfterFailure(scope);
                        throw;
                    }
                    DisposeAfterCommit(scope);
                }
                else
                    method.Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                Exception inner = ex.InnerException ?? ex;
                throw new DataPortalException("DataPortal." + operation + " failed (" + inner.Message + ")", inner);
            }
            catch (Exception ex) when (ex is TransactionException || ex is MissingMethodException)
            {
                throw new DataPortalException("DataPortal." + operation + " failed (" + ex.Message + ")", ex);
            }
        }

        // Mono's SqlClient disposes its part of the transaction while committing or rolling back, and
        // the scope's own Dispose then fails on it: after a commit that went through with a
        // TransactionAbortedException, after a rollback with an ObjectDisposedException that would
        // hide the method's own exception. The outcome the database already has stands.
        private static void DisposeAfterCommit(TransactionScope scope)
        {
            try
            {
                scope.Dispose();
            }
            catch (TransactionAbortedException ex) when (ex.InnerException is ObjectDisposedException)
            {
            }
        }

        private static void DisposeAfterFailure(TransactionScope scope)
        {
            try
            {
                scope.Dispose();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static MethodInfo FindMethod(Type type, string name, object criteria, bool hasCriteria)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo best = null;
                Type bestType = null;
                foreach (MethodInfo method in t.GetMethods(flags))
                {
                    if (method.Name != name)
                        continue;
                    ParameterInfo[] parameters = method.GetParameters();
                    if (!hasCriteria)
                    {
                        if (parameters.Length == 0)
                            return method;
                        continue;
                    }
                    if (parameters.Length != 1)
                        continue;
                    Type parameterType = parameters[0].ParameterType;
                    bool fits = criteria == null ? !parameterType.IsValueType : parameterType.IsInstanceOfType(criteria);
                    if (fits && (bestType == null || bestType.IsAssignableFrom(parameterType)))
                    {
                        best = method;
                        bestType = parameterType;
                    }
                }
                if (best != null)
                    return best;
            }
            throw new MissingMethodException(type.FullName, name);
        }
    }
}
