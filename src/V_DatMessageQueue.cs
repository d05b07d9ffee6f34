/*
 * Maps one V_DatMessageQueue row, keyed by MsgID, to a CSLA business object with thirteen managed
 * properties: seven strings, three DateTimes and three Guids. Validation covers only the seven
 * strings, each required and capped in length; the Guid and DateTime fields carry no rules. New
 * builds the object locally and checks the rules at once. Get loads one row through a named SQL
 * connection using LoadProperty, and deletion goes by key inside a transaction scope. A field
 * added here must be registered, exposed and copied in DataPortal_Fetch, or a fetched object
 * leaves it at its default.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 数据对象，与 V_DatMessageQueue 表对应
    /// </summary>
    [Serializable]
    [lite.Table(Name = "V_DatMessageQueue")]
    [BRARORIA.DBModule.Table("V_DatMessageQueue", "MsgID")]
    public class V_DatMessageQueue : DBModule.BaseEntity
    {
        #region 公共属性


        /// <summary>
        /// Key of the row: Get and DataPortal_Fetch look up by it. DataObjectField marks it to
        /// data-binding tools as both primary key and identity.
        /// </summary>
        private static PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(V_DatMessageQueue), new PropertyInfo<Guid>("MsgID"));
        /// <summary>
        /// 维护标识
        /// </summary>
        [lite.Column]
        [System.ComponentModel.DataObjectField(true, true)]
        [lite.PK()]
        public Guid MsgID
        {
            get { return GetProperty<Guid>(MsgIDProperty); }
            // Setting the key through SetProperty marks the object dirty, just like any other
            // field.
            set { SetProperty<Guid>(MsgIDProperty, value); }
        }
 

        private static PropertyInfo<String> TitleProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("Title"));
        /// <summary>
        /// 消息标题
        /// </summary>
        [lite.Column]
        public string Title
        {
            get { return GetProperty<String>(TitleProperty); }
            set { SetProperty<String>(TitleProperty, value); }
        }

        /// <summary>
        /// MsgTemplate and ViewName hold names only. They are required and capped at 50 and 30
        /// characters respectively.
        /// </summary>
        private static PropertyInfo<String> MsgTemplateProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("MsgTemplate"));
        /// <summary>
        /// 消息模板名称
        /// </summary>
        [lite.Column]
        public string MsgTemplate
        {
            get { return GetProperty<String>(MsgTemplateProperty); }
            set { SetProperty<String>(MsgTemplateProperty, value); }
        }

        private static PropertyInfo<String> ViewNameProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("ViewName"));
        /// <summary>
        /// 视图名称
        /// </summary>
        [lite.Column]
        public string ViewName
        {
            get { return GetProperty<String>(ViewNameProperty); }
            set { SetProperty<String>(ViewNameProperty, value); }
        }

        /// <summary>
        /// MsgContent allows up to 1000 characters, the largest cap in this class.
        /// </summary>
        private static PropertyInfo<String> MsgContentProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("MsgContent"));
        /// <summary>
        /// 消息内容
        /// </summary>
        [lite.Column]
        public string MsgContent
        {
            get { return GetProperty<String>(MsgContentProperty); }
            set { SetProperty<String>(MsgContentProperty, value); }
        }

        private static PropertyInfo<String> MessageTypeNameProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("MessageTypeName"));
        /// <summary>
        /// 消息类型
        /// </summary>
        [lite.Column]
        public string MessageTypeName
        {
            get { return GetProperty<String>(MessageTypeNameProperty); }
            set { SetProperty<String>(MessageTypeNameProperty, value); }
        }

        /// <summary>
        /// ExpectTime and PushTime are non-nullable DateTimes, so an unset value stays at
        /// DateTime's default. No rule checks their order.
        /// </summary>
        private static PropertyInfo<DateTime> ExpectTimeProperty = RegisterProperty<DateTime>(typeof(V_DatMessageQueue), new PropertyInfo<DateTime>("ExpectTime"));
        /// <summary>
        /// 该消息生效时间
        /// </summary>
        [lite.Column]
        public DateTime ExpectTime
        {
            get { return GetProperty<DateTime>(ExpectTimeProperty); }
            set { SetProperty<DateTime>(ExpectTimeProperty, value); }
        }

        private static PropertyInfo<DateTime> PushTimeProperty = RegisterProperty<DateTime>(typeof(V_DatMessageQueue), new PropertyInfo<DateTime>("PushTime"));
        /// <summary>
        /// 该消息抽空发送时间
        /// </summary>
        [lite.Column]
        public DateTime PushTime
        {
            get { return GetProperty<DateTime>(PushTimeProperty); }
            set { SetProperty<DateTime>(PushTimeProperty, value); }
        }

        /// <summary>
        /// Capped at one character by the rules, so the state must be a single-character code; any
        /// longer text fails validation.
        /// </summary>
        private static PropertyInfo<String> PushStateProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("PushState"));
        /// <summary>
        /// 发送状态
        /// </summary>
        [lite.Column]
        public string PushState
        {
            get { return GetProperty<String>(PushStateProperty); }
            set { SetProperty<String>(PushStateProperty, value); }
        }

        /// <summary>
        /// A Guid, so an absent value reads as Guid.Empty rather than null; no rule requires it.
        /// </summary>
        private static PropertyInfo<Guid> QueryIDProperty = RegisterProperty<Guid>(typeof(V_DatMessageQueue), new PropertyInfo<Guid>("QueryID"));
        /// <summary>
        /// 预约在线实时查询条件.当系统作为在线消息时才使用该字段，做为登录后取回消息内容条件
        /// </summary>
        [lite.Column]
        public Guid QueryID
        {
            get { return GetProperty<Guid>(QueryIDProperty); }
            set { SetProperty<Guid>(QueryIDProperty, value); }
        }

        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(V_DatMessageQueue), new PropertyInfo<Guid>("AddUser"));
        /// <summary>
        /// 创建人
        /// </summary>
        [lite.Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(AddUserProperty); }
            set { SetProperty<Guid>(AddUserProperty, value); }
        }

        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(V_DatMessageQueue), new PropertyInfo<DateTime>("AddTime"));
        /// <summary>
        /// 创建时间
        /// </summary>
        [lite.Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(AddTimeProperty); }
            set { SetProperty<DateTime>(AddTimeProperty, value); }
        }
        /// <summary>
        /// UName is required and at most 30 characters. It is the last field copied in the fetch.
        /// </summary>
        private static PropertyInfo<String> UNameProperty = RegisterProperty<String>(typeof(V_DatMessageQueue), new PropertyInfo<String>("UName"));
        /// <summary>
        /// 名称
        /// </summary>
        [lite.Column]
        public string UName
        {
            get { return GetProperty<String>(UNameProperty); }
            set { SetProperty<String>(UNameProperty, value); }
        }
        #endregion
 

        #region 构造函数，工厂方法

        public V_DatMessageQueue()
        {

        }

        /// <summary>
        /// 建立新对象。
        /// </summary>
        public static V_DatMessageQueue New()
        {
            // Routes to the RunLocal DataPortal_Create, so creating a new object opens no
            // connection.
            return DataPortal.Create<V_DatMessageQueue>();
        }

        /// <summary>
        /// 根据传入参数查找数据。
        /// </summary>
        public static V_DatMessageQueue Get(Guid MsgID)
        {
            // Wraps MsgID in a criteria object; the fetch below resolves it to a single row by
            // that key.
            return DataPortal.Fetch<V_DatMessageQueue>(new SingleLazyCriteria<V_DatMessageQueue, Guid>(MsgID, false));
        }

        /// <summary>
        /// 根据传入参数删除数据。
        /// </summary>
        public static void Delete(Guid MsgID)
        {
            // Deletes by the key only.
            DataPortal.Delete(new SingleCriteria<V_DatMessageQueue, Guid>(MsgID));
        }

        #endregion

        #region 规则

        /// <summary>
        /// 业务和验证规则
        /// </summary>
        protected override void AddBusinessRules()
        {
           

            // Each required rule rejects blank input, and each max length is inclusive: a
            // 30-character Title passes, a 31-character one fails. The rules find properties by
            // these name strings.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Title");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Title", 30));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgTemplate");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ViewName");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("ViewName", 30));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgContent");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgContent", 1000));

            // MessageTypeName allows at most 8 characters, so a 9-character type name breaks the
            // next rule even though it passes this one.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MessageTypeName");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("MessageTypeName", 8));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PushState");

            // With a maximum length of 1, "1" passes and "10" fails. An empty value has already
            // failed the required rule above.
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("PushState", 1));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "UName");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("UName", 30));
        }

        #endregion



        #region 数据访问方法


        /// <summary>
        /// 当新建对象时，进行设置。
        /// 远程调用后台代码。
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {

            // Checking all rules at creation marks the seven required strings as broken, so
            // IsValid stays false until each one is filled.
            ValidationRules.CheckRules();
        }


        /// <summary>
        /// 当获取对象时，进行设置。
        /// 远程调用后台代码。
        /// </summary>
        private void DataPortal_Fetch(Guid  MsgID)
        {
            // The named connection manager is shared within one data portal call and released by
            // the using block. The ORM database object is built on its connection.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = OpenExpressApp.ORM.DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                // The column name is a plain string and must match the key column of the mapped
                // source.
                q.Constrain("MsgID").Equal(MsgID);
                // Only the first match is used. With no row, indexing element 0 throws, so an
                // unknown MsgID surfaces as an exception from Get.
                var data = db.Select<V_DatMessageQueue>(q)[0];
                // LoadProperty copies each column without marking the object dirty or running
                // rules. Every registered field must appear here, or it keeps its default after
                // Get.
                LoadProperty<Guid>(MsgIDProperty, data.MsgID);
                LoadProperty<String>(TitleProperty, data.Title);
                LoadProperty<String>(MsgTemplateProperty, data.MsgTemplate);
                LoadProperty<String>(ViewNameProperty, data.ViewName);
                LoadProperty<String>(MsgContentProperty, data.MsgContent);
                LoadProperty<String>(MessageTypeNameProperty, data.MessageTypeName);
                LoadProperty<DateTime>(ExpectTimeProperty, data.ExpectTime);
                LoadProperty<DateTime>(PushTimeProperty, data.PushTime);
                LoadProperty<String>(PushStateProperty, data.PushState);
                LoadProperty<Guid>(QueryIDProperty, data.QueryID);
                LoadProperty<Guid>(AddUserProperty, data.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, data.AddTime);
                LoadProperty<String>(UNameProperty, data.UName); 

            }
        }


        /// <summary>
        /// 当删除对象时，进行设置。
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // The Transactional attribute runs this inside a TransactionScope. The call hands the
            // key's registered property to DataPortal_Delete.
            this.DataPortal_Delete(MsgIDProperty);
        }
        #endregion

    }



}
