using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using OpenExpressApp.ORM;

namespace BRARORIA.DBModule
{
    /// <summary>
    /// An entity of one table: its [Column] properties are written to the table through lite on
    /// the connection string "ConnString".
    /// </summary>
    [Serializable]
    public abstract class BaseEntity : BusinessBase<BaseEntity>
    {
        /// <summary>
        /// The entity's new flag: false marks it stored.
        /// </summary>
        public bool iSun_IsNew
        {
            get { return IsNew; }
            set
            {
                if (value)
                    MarkNew();
                else
                    MarkOld();
            }
        }

        public ConnectionManager<SqlConnection> GetConnectionManager()
        {
            return ConnectionManager<SqlConnection>.GetManager("ConnString");
        }

        protected override void DataPortal_Insert()
        {
            using (var ctx = GetConnectionManager())
                DbFactory.Instance.GetDb(ctx).Insert(this);
            iSun_IsNew = false;
        }

        protected override void DataPortal_Update()
        {
            using (var ctx = GetConnectionManager())
                DbFactory.Instance.GetDb(ctx).Update(this);
        }

        /// <summary>
        /// Deletes the row whose key column equals the value of the given property, the
        /// criteria's value, or the given value itself.
        /// </summary>
        protected override void DataPortal_Delete(object criteria)
        {
            var table = (TableAttribute)Attribute.GetCustomAttribute(GetType(), typeof(TableAttribute));
            var property = criteria as IPropertyInfo;
            var single = criteria as ISingleCriteria;
            var key = property != null ? GetType().GetProperty(property.Name).GetValue(this, null)
                : single != null ? single.Value : criteria;
            using (var ctx = GetConnectionManager())
            {
                var db = DbFactory.Instance.GetDb(ctx);
                db.Delete(GetType(), db.Query().Constrain(table.KeyFieldName).Equal(key));
            }
        }

        /// <summary>
        /// Saves the entity: an insert when it is new, else an update.
        /// </summary>
        public virtual void DataPortal_BatchSave()
        {
            if (iSun_IsNew)
                DataPortal_Insert();
            else
                DataPortal_Update();
        }
    }
}
