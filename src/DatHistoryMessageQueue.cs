/*
 * Represents one row of the DatHistoryMessageQueue table as a CSLA business object, so callers can
 * create, load or delete a stored message record through the data portal. Each column is a
 * registered managed property, and its getter and setter go through CSLA's field manager.
 * AddBusinessRules makes the text columns required and caps their length. New runs
 * DataPortal_Create locally to check those rules. Get reads one row by MsgID through a lite query
 * and copies every column in with LoadProperty. Delete and DataPortal_DeleteSelf send removal
 * through the data portal.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using OpenExpressApp;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
using lite;

using System.Linq;

using System.ComponentModel;

namespace BRARORIA.SYS.Library
{
	/// <summary>
	/// Both Table attributes map the class to the same table: one for the lite mapper and one for
	/// BRARORIA.DBModule, and the second also names MsgID as the key column. The lite.PK attribute
	/// on the MsgID property marks the same key for lite.
	/// </summary>
	[Serializable]
	[lite.Table(Name = "DatHistoryMessageQueue")]
	[BRARORIA.DBModule.Table("DatHistoryMessageQueue", "MsgID")]
	public class DatHistoryMessageQueue : BaseEntity
	{
		#region 业务对象属性

		#region MsgID
		private static Csla.PropertyInfo<System.Guid> MsgIDProperty = RegisterProperty<System.Guid>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<System.Guid>("MsgID"));
		/// <summary>
		/// DataObjectField(true, true) flags MsgID as primary key and identity for components that
		/// read System.ComponentModel metadata.
		/// </summary>
		[DataObjectField(true, true)]
		[lite.Column()]
		[lite.PK()]
		public System.Guid MsgID
		{
			get { return GetProperty<System.Guid>(MsgIDProperty); }
			// SetProperty, unlike the LoadProperty calls in DataPortal_Fetch, marks the object
			// dirty and reruns any rules registered for the property.
			set { SetProperty<System.Guid>(MsgIDProperty, value); }
		}
		#endregion

		#region Title
		/// <summary>
		/// The rules in AddBusinessRules refer to this property by the string "Title", so renaming
		/// it means changing the registered name and the rule arguments together.
		/// </summary>
		private static Csla.PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("Title"));
		[lite.Column()]
		public string	Title
		{
			get { return GetProperty<string>(TitleProperty); }
			set { SetProperty<string>(TitleProperty, value); }
		}
		#endregion

		#region ViewName
		private static Csla.PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("ViewName"));
		[lite.Column()]
		public string	ViewName
		{
			get { return GetProperty<string>(ViewNameProperty); }
			set { SetProperty<string>(ViewNameProperty, value); }
		}
		#endregion

		#region MsgTemplate
		private static Csla.PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("MsgTemplate"));
		[lite.Column()]
		public string	MsgTemplate
		{
			get { return GetProperty<string>(MsgTemplateProperty); }
			set { SetProperty<string>(MsgTemplateProperty, value); }
		}
		#endregion

		#region MsgContent
		private static Csla.PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("MsgContent"));
		[lite.Column()]
		public string	MsgContent
		{
			get { return GetProperty<string>(MsgContentProperty); }
			set { SetProperty<string>(MsgContentProperty, value); }
		}
		#endregion

		#region MessageType
		/// <summary>
		/// Holds a single-character code: the rules require it to be non-empty and at most 1
		/// character long, so "A" passes while "" or "AB" breaks a rule.
		/// </summary>
		private static Csla.PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("MessageType"));
		[lite.Column()]
		public string	MessageType
		{
			get { return GetProperty<string>(MessageTypeProperty); }
			set { SetProperty<string>(MessageTypeProperty, value); }
		}
		#endregion

		#region ExpectTime
		private static Csla.PropertyInfo<System.DateTime> ExpectTimeProperty = RegisterProperty<System.DateTime>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<System.DateTime>("ExpectTime"));
		[lite.Column()]
		public System.DateTime  ExpectTime
		{
			get { return GetProperty<System.DateTime>(ExpectTimeProperty); }
			set { SetProperty<System.DateTime>(ExpectTimeProperty, value); }
		}
		#endregion

		#region PushTime
		private static Csla.PropertyInfo<System.DateTime> PushTimeProperty = RegisterProperty<System.DateTime>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<System.DateTime>("PushTime"));
		[lite.Column()]
		public System.DateTime  PushTime
		{
			get { return GetProperty<System.DateTime>(PushTimeProperty); }
			set { SetProperty<System.DateTime>(PushTimeProperty, value); }
		}
		#endregion

		#region PushState
		/// <summary>
		/// Same one-character limit as MessageType, with the value required.
		/// </summary>
		private static Csla.PropertyInfo<string> PushStateProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("PushState"));
		[lite.Column()]
		public string	PushState
		{
			get { return GetProperty<string>(PushStateProperty); }
			set { SetProperty<string>(PushStateProperty, value); }
		}
		#endregion

		#region QueryID
		/// <summary>
		/// QueryID, AddUser, AddTime, the times, Priority and IsEmphasis have no rules, so any
		/// value of their type is accepted.
		/// </summary>
		private static Csla.PropertyInfo<System.Guid> QueryIDProperty = RegisterProperty<System.Guid>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<System.Guid>("QueryID"));
		[lite.Column()]
		public System.Guid  QueryID
		{
			get { return GetProperty<System.Guid>(QueryIDProperty); }
			set { SetProperty<System.Guid>(QueryIDProperty, value); }
		}
		#endregion

		#region AddUser
		private static Csla.PropertyInfo<System.Guid> AddUserProperty = RegisterProperty<System.Guid>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<System.Guid>("AddUser"));
		[lite.Column()]
		public System.Guid  AddUser
		{
			get { return GetProperty<System.Guid>(AddUserProperty); }
			set { SetProperty<System.Guid>(AddUserProperty, value); }
		}
		#endregion

		#region AddTime
		private static Csla.PropertyInfo<System.DateTime> AddTimeProperty = RegisterProperty<System.DateTime>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<System.DateTime>("AddTime"));
		[lite.Column()]
		public System.DateTime  AddTime
		{
			get { return GetProperty<System.DateTime>(AddTimeProperty); }
			set { SetProperty<System.DateTime>(AddTimeProperty, value); }
		}
		#endregion

		#region Priority
		private static Csla.PropertyInfo<int> PriorityProperty = RegisterProperty<int>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<int>("Priority"));
		[lite.Column()]
		public int  Priority
		{
			get { return GetProperty<int>(PriorityProperty); }
			set { SetProperty<int>(PriorityProperty, value); }
		}
		#endregion

		#region IsEmphasis
		private static Csla.PropertyInfo<bool> IsEmphasisProperty = RegisterProperty<bool>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<bool>("IsEmphasis"));
		[lite.Column()]
		public bool  IsEmphasis
		{
			get { return GetProperty<bool>(IsEmphasisProperty); }
			set { SetProperty<bool>(IsEmphasisProperty, value); }
		}
		#endregion

		#region SysType
		private static Csla.PropertyInfo<string> SysTypeProperty = RegisterProperty<string>(typeof(DatHistoryMessageQueue), new Csla.PropertyInfo<string>("SysType"));
		[lite.Column()]
		public string	SysType
		{
			get { return GetProperty<string>(SysTypeProperty); }
			set { SetProperty<string>(SysTypeProperty, value); }
		}
		#endregion

		#endregion

		#region 验证规则

		/// <summary>
		/// CSLA builds the rule list for the type from this method, and each text column gets
		/// StringRequired plus a StringMaxLength cap. The rules for a property run when its setter
		/// is used, and all of them run at CheckRules in DataPortal_Create.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// 标题
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Title"); 
			// Example: a 31-character Title breaks this rule and leaves IsValid false, so a save
			// is refused until the Title is shortened to 30 characters.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Title", 30));

			// 视图名称
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ViewName"); 
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ViewName", 30));

			// 消息模板
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgTemplate"); 
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));

			// 消息内容
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgContent"); 
			// MsgContent has the widest cap, 1000 characters.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgContent", 1000));

			// （推送）消息类型
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MessageType"); 
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MessageType", 1));

			// 推送状态
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PushState"); 
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PushState", 1));

		}
	
		#endregion

		#region 构造实例

        /// <summary>
        /// The data portal creates instances through this parameterless constructor; callers are
        /// expected to use New, Get or Delete instead.
        /// </summary>
        public DatHistoryMessageQueue()
		{
			/* require use of factory methods */ 
		}

        public static DatHistoryMessageQueue New()
		{
            // DataPortal.Create ends in DataPortal_Create below, which runs on the calling side
            // because of RunLocal.
            return DataPortal.Create<DatHistoryMessageQueue>();
		}

        public static DatHistoryMessageQueue Get(System.Guid MsgID)
		{
            // Wraps MsgID in a SingleLazyCriteria with its lazy flag false and hands it to the
            // data portal's fetch.
            return DataPortal.Fetch<DatHistoryMessageQueue>(new Csla.SingleLazyCriteria<DatHistoryMessageQueue, System.Guid>(MsgID, false));
		}

        public static void Delete(System.Guid MsgID)
		{
			// Deletes by key without loading the object first.
			DataPortal.Delete(new SingleCriteria<DatHistoryMessageQueue, System.Guid>(MsgID));
		}
    
		#endregion

		#region 数据访问

		#region DataPortal_Create

		/// <summary>
		/// 初始化对象默认值
		/// </summary>
		[RunLocal()]
		protected override void DataPortal_Create()
		{
			// Runs every registered rule against the fresh object, so the required text columns
			// are reported as broken until a caller fills them.
			ValidationRules.CheckRules();
		}
		#endregion

		#region DataPortal_Fetch

		/// <summary>
		/// 根据主键获取信息参数
		///</summary>
		/// <param name="MsgID">消息ID</param>
		private void DataPortal_Fetch(System.Guid MsgID)
		{

            // ConnectionManager reuses an open connection registered under "ConnString" in the
            // current context and closes it when the last using block ends, so nested data-access
            // calls share one connection.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
			{
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var query = db.Query();
                // Filters on the MsgID column equal to the requested key, and at most one row can
                // match because MsgID is the key.
                query.Constrain("MsgID").Equal(MsgID);
                // Only element 0 of the result is used, and a missing key leaves no element 0. The
                // fetch then throws instead of returning an empty object.
                var _dbDatHistoryMessageQueue = db.Select<DatHistoryMessageQueue>(query)[0];

             // LoadProperty copies each column of the loaded row into this instance without
             // marking it dirty or running rules, so a freshly fetched object is not dirty.
             LoadProperty<System.Guid>(MsgIDProperty, _dbDatHistoryMessageQueue.MsgID);
             LoadProperty<string>(TitleProperty, _dbDatHistoryMessageQueue.Title);
             LoadProperty<string>(ViewNameProperty, _dbDatHistoryMessageQueue.ViewName);
             LoadProperty<string>(MsgTemplateProperty, _dbDatHistoryMessageQueue.MsgTemplate);
             LoadProperty<string>(MsgContentProperty, _dbDatHistoryMessageQueue.MsgContent);
             LoadProperty<string>(MessageTypeProperty, _dbDatHistoryMessageQueue.MessageType);
             LoadProperty<System.DateTime>(ExpectTimeProperty, _dbDatHistoryMessageQueue.ExpectTime);
             LoadProperty<System.DateTime>(PushTimeProperty, _dbDatHistoryMessageQueue.PushTime);
             LoadProperty<string>(PushStateProperty, _dbDatHistoryMessageQueue.PushState);
             LoadProperty<System.Guid>(QueryIDProperty, _dbDatHistoryMessageQueue.QueryID);
             LoadProperty<System.Guid>(AddUserProperty, _dbDatHistoryMessageQueue.AddUser);
             LoadProperty<System.DateTime>(AddTimeProperty, _dbDatHistoryMessageQueue.AddTime);
             LoadProperty<int>(PriorityProperty, _dbDatHistoryMessageQueue.Priority);
             LoadProperty<bool>(IsEmphasisProperty, _dbDatHistoryMessageQueue.IsEmphasis);
             LoadProperty<string>(SysTypeProperty, _dbDatHistoryMessageQueue.SysType);
			}
		}

		#endregion

		#region DataPortal_Delete

		/// <summary>
		/// 根据主键删除信息
		///</summary>
		[Transactional(TransactionalTypes.TransactionScope)]
	    protected override void DataPortal_DeleteSelf()
		{
			// Hands the MsgIDProperty descriptor to DataPortal_Delete, inside the TransactionScope
			// requested by the attribute above.
			DataPortal_Delete(MsgIDProperty);
		}
		
		#endregion
		
		#endregion 

    }
}
