/*
 * Maps one row of the DatHistoryMessagePool table, keyed by MPoolID, to a CSLA business object
 * with six properties. Callers use the static New, Get and Delete methods, which reach the
 * DataPortal_ methods below through the CSLA data portal. Fetching reads the row by key through
 * the lite query API over the ConnString connection and copies all six columns in with
 * LoadProperty. The property setters go through SetProperty, which tracks changes and reruns the
 * SendState rules.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using OpenExpressApp.ORM;
using lite;
using BRARORIA.DBModule;

namespace BRARORIA.SYS.Library {
	[Serializable( )]
	[global::BRARORIA.DBModule.Table("DatHistoryMessagePool", "MPoolID")]
	[global::lite.TableAttribute(Name = "DatHistoryMessagePool")]
	public class DatHistoryMessagePool : global::BRARORIA.DBModule.BaseEntity {
		#region 业务方法

		/// <summary>
		/// This static descriptor is shared by all instances, and its name string must match the
		/// property name for CSLA to link GetProperty and SetProperty to it.
		/// </summary>
		private static PropertyInfo<System.Guid> MPoolIDProperty = RegisterProperty<System.Guid>(typeof(DatHistoryMessagePool), new  PropertyInfo<System.Guid>("MPoolID"));

		/// <summary>
		/// DataObjectField(true, true) marks the key as primary key and identity for data binding,
		/// alongside lite's PK attribute.
		/// </summary>
		[global::lite.ColumnAttribute]
		[global::lite.PKAttribute]
		[DataObjectField(true, true)]
		public System.Guid MPoolID
		{
			get { return GetProperty<System.Guid>(MPoolIDProperty); }
			set { SetProperty<System.Guid>(MPoolIDProperty, value); }
		}

		private static PropertyInfo<System.Guid> MsgIDProperty = RegisterProperty<System.Guid>(typeof(DatHistoryMessagePool), new  PropertyInfo<System.Guid>("MsgID"));

		[global::lite.ColumnAttribute]
		public System.Guid MsgID
		{
			get { return GetProperty<System.Guid>(MsgIDProperty); }
			set { SetProperty<System.Guid>(MsgIDProperty, value); }
		}

		private static PropertyInfo<System.Guid> ReceiverIDProperty = RegisterProperty<System.Guid>(typeof(DatHistoryMessagePool), new  PropertyInfo<System.Guid>("ReceiverID"));

		[global::lite.ColumnAttribute]
		public System.Guid ReceiverID
		{
			get { return GetProperty<System.Guid>(ReceiverIDProperty); }
			set { SetProperty<System.Guid>(ReceiverIDProperty, value); }
		}

		private static PropertyInfo<System.DateTime> SendTimeProperty = RegisterProperty<System.DateTime>(typeof(DatHistoryMessagePool), new  PropertyInfo<System.DateTime>("SendTime"));

		[global::lite.ColumnAttribute]
		public System.DateTime SendTime
		{
			get { return GetProperty<System.DateTime>(SendTimeProperty); }
			set { SetProperty<System.DateTime>(SendTimeProperty, value); }
		}

		private static PropertyInfo<System.String> SendStateProperty = RegisterProperty<System.String>(typeof(DatHistoryMessagePool), new  PropertyInfo<System.String>("SendState"));

		[global::lite.ColumnAttribute]
		public System.String SendState
		{
			get { return GetProperty<System.String>(SendStateProperty); }
			set { SetProperty<System.String>(SendStateProperty, value); }
		}

		private static PropertyInfo<System.DateTime> AddTimeProperty = RegisterProperty<System.DateTime>(typeof(DatHistoryMessagePool), new  PropertyInfo<System.DateTime>("AddTime"));

		[global::lite.ColumnAttribute]
		public System.DateTime AddTime
		{
			get { return GetProperty<System.DateTime>(AddTimeProperty); }
			set { SetProperty<System.DateTime>(AddTimeProperty, value); }
		}


		/// <summary>
		/// 添加业务规则
		/// </summary>
		protected override void AddBusinessRules()
		{
			// An empty SendState breaks this rule, leaving the object invalid until a value is
			// set.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "SendState");
			// Caps SendState at one character: "A" passes, while "AB" breaks the rule.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SendState", 1));
 		} 
		#endregion

        #region 工厂方法

		public static DatHistoryMessagePool New()
		{
			return DataPortal.Create<DatHistoryMessagePool>();
		}

		public static DatHistoryMessagePool Get(System.Guid MPoolID)
		{
			return DataPortal.Fetch<DatHistoryMessagePool>(new SingleLazyCriteria<DatHistoryMessagePool, System.Guid>(MPoolID));
		}

		public static void Delete(System.Guid MPoolID)
		{
			DataPortal.Delete(new SingleCriteria<DatHistoryMessagePool, System.Guid>(MPoolID));
		}

        #endregion

		#region 数据层访问

		/// <summary>
		/// RunLocal keeps creation on the calling side, since this method only checks rules and
		/// touches no database.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			ValidationRules.CheckRules();
		}

		private void DataPortal_Fetch(System.Guid MPoolID)
		{
			// Disposing the manager at the end of the block releases the connection opened for the
			// ConnString setting.
			using(var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString")) {
			IDb db = DbFactory.Instance.GetDb(ctx.Connection); //获取数据库对象
			IQuery oQuery = db.Query();
                oQuery.Constrain("MPoolID").Equal(MPoolID);
                // Takes the first row, since one row is expected for the key; an empty result
                // makes this index fail instead of yielding a blank object.
                DatHistoryMessagePool entity = db.Select<BRARORIA.SYS.Library.DatHistoryMessagePool>(oQuery)[0];
                // LoadProperty sets values without marking the object changed or running rules, so
                // the fetched object starts unmodified.
                LoadProperty<System.Guid>(MPoolIDProperty,entity.MPoolID);
                LoadProperty<System.Guid>(MsgIDProperty,entity.MsgID);
                LoadProperty<System.Guid>(ReceiverIDProperty,entity.ReceiverID);
                LoadProperty<System.DateTime>(SendTimeProperty,entity.SendTime);
                LoadProperty<System.String>(SendStateProperty,entity.SendState);
                LoadProperty<System.DateTime>(AddTimeProperty,entity.AddTime);
            }
		}



		/// <summary>
		/// The attribute runs the delete inside a TransactionScope, which rolls back if the call
		/// throws.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Passes the key's registered property descriptor to the inherited DataPortal_Delete.
			DataPortal_Delete(MPoolIDProperty);
		}

		#endregion
	}
}
