/*
 * Holds one row of V_MyMessage, keyed by MPoolID, as a CSLA business object carrying a message's
 * title, template, content, type, sender, timing, push state and display flags. Every column
 * follows the same pattern: a static registered PropertyInfo, a public property backed by CSLA's
 * field manager, a Column attribute for the lite ORM, and a line in the field-by-field copy in
 * DataPortal_Fetch. New creates and validates a blank instance locally, Get loads one row by key
 * over the ConnString SQL connection, and Delete or DeleteSelf remove it by key. Adding a column
 * means touching all four places.
 */
using System;
using lite;
using Csla;
using Csla.Data;
using OpenExpressApp.ORM;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;
using BRARORIA.DBModule;
using System.ComponentModel;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// <para>表名:V_MyMessage</para>
    /// </summary>
    [Serializable]
	[lite.Table(Name = "V_MyMessage")]
	[BRARORIA.DBModule.Table("V_MyMessage", "MPoolID")]
    public class V_MyMessage : BaseEntity
    {
		#region 实体属性
        /// <summary>
        /// PK and Column mark MPoolID as the key for the lite ORM, matching the key named in the
        /// DBModule Table attribute. DataObjectField(true, true) reports it to data-binding tools
        /// as primary key and identity.
        /// </summary>
        private static PropertyInfo<Guid> MPoolIDProperty = RegisterProperty<Guid>(typeof(V_MyMessage), new PropertyInfo<Guid>("MPoolID"));
        /// <summary>
        /// 消息池ID
        /// </summary>
        [PK,Column]
        [System.ComponentModel.DataObjectField(true, true)]
		public  Guid MPoolID {

			get {
				return GetProperty<Guid>(MPoolIDProperty);
			}
            set {
				// As with every property here, SetProperty marks the object dirty and reruns the
				// rules on that property, which is how edits to Title and the other validated
				// strings get rechecked.
				SetProperty<Guid>(MPoolIDProperty, value);
			}
		}

        private static PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(V_MyMessage), new PropertyInfo<Guid>("MsgID"));
        /// <summary>
        /// 消息模板ID
        /// </summary>
        [Column]
		public  Guid MsgID {

			get {
				return GetProperty<Guid>(MsgIDProperty);
			}
            set {
				SetProperty<Guid>(MsgIDProperty, value);
			}
		}

        private static PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("Title"));
        /// <summary>
        /// 消息标题
        /// </summary>
        [Column]
		public  string Title {

			get {
				return GetProperty<string>(TitleProperty);
			}
            set {
				SetProperty<string>(TitleProperty, value);
			}
		}

        private static PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("MsgTemplate"));
        /// <summary>
        /// 消息模板名称
        /// </summary>
        [Column]
		public  string MsgTemplate {

			get {
				return GetProperty<string>(MsgTemplateProperty);
			}
            set {
				SetProperty<string>(MsgTemplateProperty, value);
			}
		}

        private static PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("MsgContent"));
        /// <summary>
        /// 消息模板的内容(包括提交数据、参数等)
        /// </summary>
        [Column]
		public  string MsgContent {

			get {
				return GetProperty<string>(MsgContentProperty);
			}
            set {
				SetProperty<string>(MsgContentProperty, value);
			}
		}

        private static PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("MessageType"));
        /// <summary>
        /// 消息提示方式（消息类型）
        /// </summary>
        [Column]
		public  string MessageType {

			get {
				return GetProperty<string>(MessageTypeProperty);
			}
            set {
				SetProperty<string>(MessageTypeProperty, value);
			}
		}

        private static PropertyInfo<string> NameProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("Name"));
        /// <summary>
        /// 消息命名
        /// </summary>
        [Column]
		public  string Name {

			get {
				return GetProperty<string>(NameProperty);
			}
            set {
				SetProperty<string>(NameProperty, value);
			}
		}

        private static PropertyInfo<Guid> QueryIDProperty = RegisterProperty<Guid>(typeof(V_MyMessage), new PropertyInfo<Guid>("QueryID"));
        /// <summary>
        /// 消息源的ID(多为SUM_Query的ID)
        /// </summary>
        [Column]
		public  Guid QueryID {

			get {
				return GetProperty<Guid>(QueryIDProperty);
			}
            set {
				SetProperty<Guid>(QueryIDProperty, value);
			}
		}

        private static PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("ViewName"));
        /// <summary>
        /// 默认界面
        /// </summary>
        [Column]
		public  string ViewName {

			get {
				return GetProperty<string>(ViewNameProperty);
			}
            set {
				SetProperty<string>(ViewNameProperty, value);
			}
		}

        private static PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("AddUserName"));
        /// <summary>
        /// 发送人名称
        /// </summary>
        [Column]
		public  string AddUserName {

			get {
				return GetProperty<string>(AddUserNameProperty);
			}
            set {
				SetProperty<string>(AddUserNameProperty, value);
			}
		}

        /// <summary>
        /// No rule checks SendTime or AddTime, so they keep whatever value was set or fetched.
        /// </summary>
        private static PropertyInfo<DateTime> SendTimeProperty = RegisterProperty<DateTime>(typeof(V_MyMessage), new PropertyInfo<DateTime>("SendTime"));
        /// <summary>
        /// 发送时间
        /// </summary>
        [Column]
		public  DateTime SendTime {

			get {
				return GetProperty<DateTime>(SendTimeProperty);
			}
            set {
				SetProperty<DateTime>(SendTimeProperty, value);
			}
		}

        /// <summary>
        /// Its rules require text and cap it at one character, so a valid PushState is exactly one
        /// character long.
        /// </summary>
        private static PropertyInfo<string> PushStateProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("PushState"));
        /// <summary>
        /// 推送状态
        /// </summary>
        [Column]
		public  string PushState {

			get {
				return GetProperty<string>(PushStateProperty);
			}
            set {
				SetProperty<string>(PushStateProperty, value);
			}
		}

        private static PropertyInfo<bool> IsEmphasisProperty = RegisterProperty<bool>(typeof(V_MyMessage), new PropertyInfo<bool>("IsEmphasis"));
        /// <summary>
        /// 普通/显著
        /// </summary>
        [Column]
		public  bool IsEmphasis {

			get {
				return GetProperty<bool>(IsEmphasisProperty);
			}
            set {
				SetProperty<bool>(IsEmphasisProperty, value);
			}
		}

        /// <summary>
        /// Required and capped at three characters, so a four-character SysType breaks its rule.
        /// </summary>
        private static PropertyInfo<string> SysTypeProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("SysType"));
        /// <summary>
        /// 平台类型
        /// </summary>
        [Column]
		public  string SysType {

			get {
				return GetProperty<string>(SysTypeProperty);
			}
            set {
				SetProperty<string>(SysTypeProperty, value);
			}
		}

        /// <summary>
        /// Stored as a string, not a number, and validated only as required text of at most 100
        /// characters, so no numeric range is enforced.
        /// </summary>
        private static PropertyInfo<string> priorityProperty = RegisterProperty<string>(typeof(V_MyMessage), new PropertyInfo<string>("priority"));
        /// <summary>
        /// 有几个小红点
        /// </summary>
        [Column]
		public  string priority {

			get {
				return GetProperty<string>(priorityProperty);
			}
            set {
				SetProperty<string>(priorityProperty, value);
			}
		}

        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(V_MyMessage), new PropertyInfo<Guid>("AddUser"));
        /// <summary>
        /// 操作员编号
        /// </summary>
        [Column]
		public  Guid AddUser {

			get {
				return GetProperty<Guid>(AddUserProperty);
			}
            set {
				SetProperty<Guid>(AddUserProperty, value);
			}
		}

        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(V_MyMessage), new PropertyInfo<DateTime>("AddTime"));
        /// <summary>
        /// 添加时间
        /// </summary>
        [Column]
		public  DateTime AddTime {

			get {
				return GetProperty<DateTime>(AddTimeProperty);
			}
            set {
				SetProperty<DateTime>(AddTimeProperty, value);
			}
		}
		#endregion

		#region 设置实体属性关联规则
		/// <summary>
		/// Ten string columns each get a StringRequired rule, which breaks on null or empty text,
		/// and a StringMaxLength rule. The limits range from 1 for PushState to 1000 for
		/// MsgContent; for example, a 31-character Title breaks its limit of 30. The Guid, DateTime
		/// and bool columns, including QueryID, have no rules.
		/// </summary>
		protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Title");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Title", 30));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgTemplate");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgContent");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgContent", 1000));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MessageType");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MessageType", 8));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Name", 20));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ViewName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ViewName", 30));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "AddUserName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AddUserName", 20));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PushState");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PushState", 1));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "SysType");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SysType", 3));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "priority");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("priority", 100));

		}
		#endregion

		#region 工厂方法
		/// <summary>
		/// 创建新实体
		/// </summary>
		public static V_MyMessage New()
        {
            // Goes through DataPortal_Create below, so the returned object already has its rules
            // evaluated.
            return DataPortal.Create<V_MyMessage>();
        }

		/// <summary>
		/// 根据Id,获取实体
		/// </summary>
        /// <param name="MPoolID">消息池ID</param>
		public static V_MyMessage Get(Guid MPoolID)
        {
            // Wraps the key in a lazy criteria object with its flag set to false and returns the
            // instance the data portal fetches.
            return DataPortal.Fetch<V_MyMessage>(new Csla.SingleLazyCriteria<V_MyMessage, Guid>(MPoolID, false));
        }


        /// <summary>
        /// 根据Id,删除实体
        /// </summary>
        /// <param name="MPoolID">消息池ID</param>
        public static void Delete(Guid MPoolID)
        {
            // Deletes by key without fetching the row first; SingleCriteria carries only the
            // MPoolID.
            DataPortal.Delete(new SingleCriteria<V_MyMessage, Guid>(MPoolID));
        }
		#endregion

		#region 数据层存取
		/// <summary>
		/// Runs on the calling side. CheckRules evaluates every rule at once, so a new message
		/// reports all ten required strings as broken until they are filled.
		/// </summary>
		[RunLocal]
        protected override void DataPortal_Create()
        {
			ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid MPoolID)
        {
			// The manager is released at the end of the using block, and nested data access under
			// the same ConnString name reuses the open connection.
			using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
			{
                IDb db = DbFactory.Instance.GetDb(ctx.Connection);
                IQuery q = db.Query();
                // The constraint's column name is taken from the registered property name, so
                // changing that string would change the query.
                q.Constrain(MPoolIDProperty.Name).Equal(MPoolID);
                // Only the first row of the result is taken. With an equality filter on the key
                // column, that is the row for MPoolID.
                var entity = (db.Select<V_MyMessage>(q))[0];
				// Each column is copied with LoadProperty, which skips dirty marking and rule
				// checks so the fetched object starts clean. A column left out of this list keeps
				// its default value after a fetch.
				LoadProperty(MPoolIDProperty, entity.MPoolID);//载入 消息池ID
				LoadProperty(MsgIDProperty, entity.MsgID);//载入 消息模板ID
				LoadProperty(TitleProperty, entity.Title);//载入 消息标题
				LoadProperty(MsgTemplateProperty, entity.MsgTemplate);//载入 消息模板名称
				LoadProperty(MsgContentProperty, entity.MsgContent);//载入 消息模板的内容(包括提交数据、参数等)
				LoadProperty(MessageTypeProperty, entity.MessageType);//载入 消息提示方式（消息类型）
				LoadProperty(NameProperty, entity.Name);//载入 消息命名
				LoadProperty(QueryIDProperty, entity.QueryID);//载入 消息源的ID(多为SUM_Query的ID)
				LoadProperty(ViewNameProperty, entity.ViewName);//载入 默认界面
				LoadProperty(AddUserNameProperty, entity.AddUserName);//载入 发送人名称
				LoadProperty(SendTimeProperty, entity.SendTime);//载入 发送时间
				LoadProperty(PushStateProperty, entity.PushState);//载入 推送状态
				LoadProperty(IsEmphasisProperty, entity.IsEmphasis);//载入 普通/显著
				LoadProperty(SysTypeProperty, entity.SysType);//载入 平台类型
				LoadProperty(priorityProperty, entity.priority);//载入 有几个小红点
				LoadProperty(AddUserProperty, entity.AddUser);//载入 操作员编号
				LoadProperty(AddTimeProperty, entity.AddTime);//载入 添加时间
			}
		}

		/// <summary>
		/// Runs in a TransactionScope so the delete commits or rolls back as a whole. The key is
		/// passed as its registered property rather than as its value.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(MPoolIDProperty);
        }
		#endregion
	}
}
