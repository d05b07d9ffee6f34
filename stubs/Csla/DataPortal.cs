// Stand-in for Csla's data portal (outside code that can't be had): it creates, fetches, saves
// and deletes business objects by calling their DataPortal_XYZ and Child_XYZ methods, here in the
// caller's process.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Transactions;

namespace Csla
{
    public static class DataPortal
    {
        public static T Create<T>()
        {
            var obj = New<T>();
            Call(obj, "DataPortal_Create");
            return obj;
        }

        /// <summary>
        /// Runs the DataPortal_Fetch that takes the criteria, else the one that takes its value.
        /// </summary>
        public static T Fetch<T>(object criteria)
        {
            var obj = New<T>();
            Route(obj, "DataPortal_Fetch", criteria);
            MarkOld(obj);
            return obj;
        }

        /// <summary>
        /// Deletes the object the criteria names the type of, without loading it.
        /// </summary>
        public static void Delete(object criteria)
        {
            var typed = criteria as CriteriaBase;
            // Csla also accepts a criteria class nested in the business object and takes that
            // class as the object type; this stub throws for any criteria that is not a
            // CriteriaBase.
            if (typed == null)
                throw new ArgumentException("The criteria of a delete must name its business object type, as a SingleCriteria does.");
            Route(Activator.CreateInstance(typed.ObjectType, true), "DataPortal_Delete", criteria);
        }

        public static T CreateChild<T>(params object[] parameters)
        {
            var obj = New<T>();
            // Csla's child data portal calls Child_Create here; this stub calls DataPortal_Create
            // instead, and only when an overload takes the parameters, so otherwise the child is
            // left as its constructor made it.
            if (Find(obj.GetType(), "DataPortal_Create", parameters) != null)
                Call(obj, "DataPortal_Create", parameters);
            var child = obj as Core.BusinessBase;
            if (child != null)
            {
                child.MarkAsChild();
                child.MarkNew();
            }
            return obj;
        }

        public static T FetchChild<T>(params object[] parameters)
        {
            var obj = New<T>();
            Call(obj, "Child_Fetch", parameters);
            var child = obj as Core.BusinessBase;
            if (child != null)
            {
                child.MarkAsChild();
                child.MarkOld();
            }
            return obj;
        }

        private static T New<T>()
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        private static void MarkOld(object obj)
        {
            var bo = obj as Core.BusinessBase;
            if (bo != null)
                bo.MarkOld();
        }

        private static void Route(object target, string method, object criteria)
        {
            var single = criteria as ISingleCriteria;
            var type = target.GetType();
            if (Find(type, method, p => p != typeof(object) && p.IsInstanceOfType(criteria)) != null)
                Call(target, method, criteria);
            else if (single != null && Find(type, method, p => p != typeof(object) && p.IsInstanceOfType(single.Value)) != null)
                Call(target, method, single.Value);
            else
                Call(target, method, criteria);
        }

        /// <summary>
        /// Calls the method of this name that takes the arguments, inside a TransactionScope when
        /// it is marked [Transactional(TransactionalTypes.TransactionScope)].
        /// </summary>
        internal static void Call(object target, string method, params object[] args)
        {
            var m = Find(target.GetType(), method, args);
            if (m == null)
                throw new MissingMethodException(target.GetType().FullName, method);
            var parameters = m.GetParameters();
            if (parameters.Length == 1 && parameters[0].IsDefined(typeof(ParamArrayAttribute)) && !(args.Length == 1 && args[0] is object[]))
                args = new object[] { args };
            try
            {
                if (m.IsDefined(typeof(TransactionalAttribute), true))
                {
                    using (var scope = new TransactionScope())
                    {
                        m.Invoke(target, args);
                        scope.Complete();
                    }
                }
                else
                    m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Csla wraps a failure of a data portal method in a DataPortalException; this stub
                // rethrows the method's own exception, with its stack trace kept.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static MethodInfo Find(Type type, string method, object[] args)
        {
            return Find(type, method, args.Length, (p, i) => args[i] == null ? !p.IsValueType : p.IsInstanceOfType(args[i]));
        }

        private static MethodInfo Find(Type type, string method, Func<Type, bool> accepts)
        {
            return Find(type, method, 1, (p, i) => accepts(p));
        }

        private static MethodInfo Find(Type type, string method, int count, Func<Type, int, bool> accepts)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && Accepts(m.GetParameters(), count, accepts));
                if (found != null)
                    return found;
            }
            return null;
        }

        private static bool Accepts(ParameterInfo[] parameters, int count, Func<Type, int, bool> accepts)
        {
            if (parameters.Length == 1 && parameters[0].IsDefined(typeof(ParamArrayAttribute)))
                return true;
            if (parameters.Length != count)
                return false;
            for (var i = 0; i < count; i++)
                if (!accepts(parameters[i].ParameterType, i))
                    return false;
            return true;
        }
    }
}
