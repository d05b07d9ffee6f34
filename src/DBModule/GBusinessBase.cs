using System;
using Csla;

namespace BRARORIA.DBModule
{
    /// <summary>
    /// A business object that may be loaded without its children (lazy).
    /// </summary>
    [Serializable]
    public abstract class GBusinessBase<T> : BusinessBase<T> where T : GBusinessBase<T>
    {
        public bool IsObjectLazy { get; set; }

        /// <summary>
        /// Takes over an older copy of the object; a class copies its own values and returns the
        /// base's result, this object.
        /// </summary>
        public virtual Csla.Core.BusinessBase MergeOldObject(Csla.Core.BusinessBase oldObject)
        {
            return this;
        }
    }

    /// <summary>
    /// A list of child business objects.
    /// </summary>
    [Serializable]
    public abstract class GBusinessListBase<T, C> : BusinessListBase<T, C>
        where T : GBusinessListBase<T, C>
        where C : Csla.Core.BusinessBase
    {
    }
}
