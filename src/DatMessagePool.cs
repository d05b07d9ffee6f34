/*
 * Maps one row of the DatMessagePool table to a CSLA business object with five typed properties:
 * the MPoolID key, MsgID, ReceiverID, SendTime and SendState. Each property is backed by a static
 * PropertyInfo registered with the base class, so reads and writes go through CSLA's GetProperty
 * and SetProperty rather than plain fields. The static New, Get and Delete methods go through the
 * CSLA DataPortal. DataPortal_Fetch rebuilds the object from a lite query by key and loads the
 * values without marking the object changed. This class adds no validation rules, so
 * DataPortal_Create's rule check finds none of its own.
 */
using System;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Reflection;

using lite;

using OpenExpressApp.ORM;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;

using BRARORIA.DBModule;

namespace BRARORIA.SYS.Library
{
	/// <summary>
    /// DatMessagePool（消息发送日志表）。
	/// </summary>
	[Serializable]
	[BRARORIA.DBModule.Table("DatMessagePool", "MPoolID")]
	[lite.Table(Name = "DatMessagePool")]
	public class DatMessagePool : BaseEntity
	{
		#region Business Properties

		/// <summary>
		/// Maintains metadata about MPoolID property.
		/// </summary>
		private static PropertyInfo<Guid> MPoolIDProperty = RegisterProperty<Guid>(typeof(DatMessagePool), new PropertyInfo<Guid>("MPoolID"));
		
		/// <summary>
		/// 获取和设置MPoolID值。
		/// </summary>
		[Column]
		[System.ComponentModel.DataObjectField(true, true)]
		[PK]
		public Guid MPoolID
		{
			// Reads the value kept under MPoolIDProperty in CSLA's field manager, not a C# field.
			get { return GetProperty<Guid>(MPoolIDProperty); }
			// SetProperty stores the value, runs any rules tied to the property and marks the
			// object dirty.
			set { SetProperty<Guid>(MPoolIDProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about MsgID property.
		/// </summary>
		private static PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(DatMessagePool), new PropertyInfo<Guid>("MsgID"));
		
		/// <summary>
		/// 获取和设置MsgID值。
		/// </summary>
		[Column]
		public Guid MsgID
		{
			get { return GetProperty<Guid>(MsgIDProperty); }
			set { SetProperty<Guid>(MsgIDProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about ReceiverID property.
		/// </summary>
		private static PropertyInfo<Guid> ReceiverIDProperty = RegisterProperty<Guid>(typeof(DatMessagePool), new PropertyInfo<Guid>("ReceiverID"));
		
		/// <summary>
		/// 获取和设置ReceiverID值。
		/// </summary>
		[Column]
		public Guid ReceiverID
		{
			get { return GetProperty<Guid>(ReceiverIDProperty); }
			set { SetProperty<Guid>(ReceiverIDProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about SendTime property.
		/// </summary>
		private static PropertyInfo<DateTime> SendTimeProperty = RegisterProperty<DateTime>(typeof(DatMessagePool), new PropertyInfo<DateTime>("SendTime"));
		
		/// <summary>
		/// 获取和设置SendTime值。
		/// </summary>
		[Column]
		public DateTime SendTime
		{
			get { return GetProperty<DateTime>(SendTimeProperty); }
			set { SetProperty<DateTime>(SendTimeProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about SendState property.
		/// </summary>
		private static PropertyInfo<string> SendStateProperty = RegisterProperty<string>(typeof(DatMessagePool), new PropertyInfo<string>("SendState"));
		
		/// <summary>
		/// 获取和设置SendState值。
		/// </summary>
		[Column]
		public string SendState
		{
			get { return GetProperty<string>(SendStateProperty); }
			set { SetProperty<string>(SendStateProperty, value); }
		}
		      
		#endregion

		#region Business Methods

        /// <summary>
        /// 添加业务规则。
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

		#endregion

		#region Factory Methods

        /// <summary>
        /// 创建DatMessagePool类的新实例。
        /// </summary>
        public DatMessagePool()
        { /* Require use of factory methods */ }
		
		/// <summary>
        /// 创建DatMessagePool类的新实例。
		/// </summary>
		/// <returns>DatMessagePool实体对象。</returns>
		public static DatMessagePool New()
		{
			// DataPortal.Create builds the object through the data portal, which invokes
			// DataPortal_Create below.
			return DataPortal.Create<DatMessagePool>();
		}

        /// <summary>
        /// 获取指定lite.PKValue值的对象。
        /// </summary>
        /// <param name="MPoolID">lite.PKValue值。</param>
        /// <returns>DatMessagePool实体对象。</returns>
        public static DatMessagePool Get(Guid MPoolID)
        {
            // Wraps the key in a criteria object so the data portal can carry it, and returns the
            // fetched object unchanged.
            return DataPortal.Fetch<DatMessagePool>(new SingleLazyCriteria<DatMessagePool, Guid>(MPoolID, false));
        }

        /// <summary>
        /// 将对象删除。
        /// </summary>
        /// <param name="MPoolID">DatMessagePool实体对象唯一标识。</param>
        public static void Delete(Guid MPoolID)
        {
            // Removes the row by key alone, without creating or loading an instance first.
            DataPortal.Delete(new SingleCriteria<DatMessagePool, Guid>(MPoolID));
        }

        /// <summary>
        /// RunLocal keeps creation on the calling side; creating a new object here does no database
        /// work.
        /// </summary>
        [RunLocal]
		protected override void DataPortal_Create()
		{
			// Evaluates every registered rule so the broken-rule state is current from the start,
			// although this class registers none.
			ValidationRules.CheckRules();
		}

        private void DataPortal_Fetch(Guid MPoolID)
        {
            // GetManager reuses an open connection under the name ConnString within the current
            // context, and the using block releases this reference when done.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                IQuery query = db.Query();
                // Filters on the MPoolID key column, so at most one row matches.
                query.Constrain("MPoolID").Equal(MPoolID);
                // Only the first returned row is used, and its values are copied onto this
                // instance below.
                DatMessagePool entity = db.Select<DatMessagePool>(query)[0];
                // LoadProperty writes each value without running rules or marking the object
                // dirty, so a freshly fetched object starts unchanged.
                LoadProperty<Guid>(DatMessagePool.MPoolIDProperty, entity.MPoolID);
                LoadProperty<Guid>(DatMessagePool.MsgIDProperty, entity.MsgID);
                LoadProperty<Guid>(DatMessagePool.ReceiverIDProperty, entity.ReceiverID);
                LoadProperty<DateTime>(SendTimeProperty, entity.SendTime);
                // All five registered properties are loaded; a property added to the class must
                // also be loaded here, or it keeps its default after a fetch.
                LoadProperty<string>(SendStateProperty, entity.SendState);
            }
        }

        /// <summary>
        /// The delete runs inside a System.Transactions TransactionScope, so database work during
        /// it commits or rolls back as one unit.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Self-deletion hands the key property's registered metadata to DataPortal_Delete.
            DataPortal_Delete(MPoolIDProperty);
        }

		#endregion
	}
}
