/*
 * Defines a CSLA editable business object for one row of the DatMessageQueue table, keyed by
 * MsgID, holding a queued message's title, template, content, type, expected and actual push
 * times, push state, priority and who added it. Each public property reads and writes through a
 * static PropertyInfo registered at the end of the class, so the field store, the validation rules
 * and data binding all refer to the registered names. Callers create, load and delete instances
 * through the static New, Get and Delete factories, which route through the CSLA data portal.
 * Fetching opens a shared SQL connection, runs a lite query filtered on MsgID and copies the first
 * matching row into this object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using BRARORIA.DBModule;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Serialization;
using lite;
using OpenExpressApp.ORM;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// DatMessageQueue (editable root object).
    /// </summary>
    [Serializable]
    [BRARORIA.DBModule.TableAttribute("DatMessageQueue", "MsgID")]
    [lite.Table(Name = "DatMessageQueue")]
    public class DatMessageQueue : BaseEntity
    {
        /// <summary>
        /// 消息ID
        /// </summary>	
        [PK]
        [Column]
        [DataObjectField(true, true)]
        public Guid MsgID
        {
            // GetProperty and SetProperty go through the registered MsgIDProperty; SetProperty
            // marks the object dirty and reruns any rules attached to this property name.
            get { return GetProperty(MsgIDProperty); }
            set { SetProperty(MsgIDProperty, value); }
        }
        /// <summary>
        /// 消息标题
        /// </summary>	
        [Column]
        public string Title
        {
            get { return GetProperty(TitleProperty); }
            set { SetProperty(TitleProperty, value); }
        }
        /// <summary>
        /// 消息模版
        /// </summary>	
        [Column]
        public string MsgTemplate
        {
            get { return GetProperty(MsgTemplateProperty); }
            set { SetProperty(MsgTemplateProperty, value); }
        }
        /// <summary>
        /// ViewName has no validation rule, unlike Title, MsgTemplate and MsgContent, so any value,
        /// including an unset one, passes.
        /// </summary>
        [Column]
        public string ViewName
        {
            get { return GetProperty(ViewNameProperty); }
            set { SetProperty(ViewNameProperty, value); }
        }
        /// <summary>
        /// 显示的消息内容
        /// </summary>	
        [Column]
        public string MsgContent
        {
            get { return GetProperty(MsgContentProperty); }
            set { SetProperty(MsgContentProperty, value); }
        }
        /// <summary>
        /// 消息类型
        /// </summary>	
        [Column]
        public string MessageType
        {
            get { return GetProperty(MessageTypeProperty); }
            set { SetProperty(MessageTypeProperty, value); }
        }
        /// <summary>
        /// 期待发布的时间
        /// </summary>	
        [Column]
        public DateTime ExpectTime
        {
            // ExpectTime and PushTime carry no rules, so the default DateTime value passes
            // validation unchanged.
            get { return GetProperty(ExpectTimeProperty); }
            set { SetProperty(ExpectTimeProperty, value); }
        }
        /// <summary>
        /// 实际发布的时间
        /// </summary>	
        [Column]
        public DateTime PushTime
        {
            get { return GetProperty(PushTimeProperty); }
            set { SetProperty(PushTimeProperty, value); }
        }
        /// <summary>
        /// 发送状态
        /// </summary>	
        [Column]
        public string PushState
        {
            // The getter and setter use SendStateProperty, whose registered name is "PushState",
            // so the value is stored and bound under this property's own name despite the
            // differing field name.
            get { return GetProperty(SendStateProperty); }
            set { SetProperty(SendStateProperty, value); }
        }
        /// <summary>
        /// 查询id
        /// </summary>	
        [Column]
        [DataObjectField(true, true)]
        public Guid QueryID
        {
            get { return GetProperty(QueryIDProperty); }
            set { SetProperty(QueryIDProperty, value); }
        }

        [Column]
        public Guid AddUser
        {
            get { return GetProperty(AddUserProperty); }
            set { SetProperty(AddUserProperty, value); }
        }
        

        [Column]
        public DateTime AddTime
        {
            get { return GetProperty(AddTimeProperty); }
            set { SetProperty(AddTimeProperty, value); }
        }
        /// <summary>
        /// Priority is an unchecked int; no rule limits its range.
        /// </summary>
        [Column]
        public int Priority
        {
            get { return GetProperty(PriorityProperty); }
            set { SetProperty(PriorityProperty, value); }
        }

        [Column]
        public Boolean IsEmphasis
        {
            get { return GetProperty(IsEmphasisProperty); }
            set { SetProperty(IsEmphasisProperty, value); }
        }

        [Column]
        public string SysType
        {
            get { return GetProperty(SysTypeProperty); }
            set { SetProperty(SysTypeProperty, value); }
        }

        #region 业务规则

        /// <summary>
        /// 添加业务规则。
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Title
            ValidationRules.AddRule(CommonRules.StringRequired, "Title");
            // StringMaxLength counts characters: a 30-character title passes, a 31-character one
            // adds a broken rule, making IsValid false so that a save is refused.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 30));
            // MsgTemplate
            ValidationRules.AddRule(CommonRules.StringRequired, "MsgTemplate");
            // MsgTemplate is required and capped at 50 characters; a 51-character template breaks
            // the length rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "MsgContent");
            // MsgContent allows up to 1000 characters; a 1001-character body fails this rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgContent", 1000));
    
        }

        #endregion

        #region 工厂方法

        /// <summary>
        /// 创建一个新对象
        /// </summary>
        /// <returns>A reference to the created <see cref="DatMessageQueue"/> object.</returns>
        public static DatMessageQueue New()
        {
            // DataPortal.Create runs DataPortal_Create below; its RunLocal attribute keeps that
            // call on the client, so no server round trip is made for a blank object.
            return DataPortal.Create<DatMessageQueue>();
        }

        /// <summary>
        /// 根据指点的<see cref="MsgID"/>返回一个对象。
        /// </summary>
        /// <returns>从数据库载入的 <see cref="DatMessageQueue"/> 对象。</returns>
        public static DatMessageQueue Get(Guid MsgID)
        {
            // Wraps the key in a criteria object for the data portal, which performs the load and
            // returns the populated object.
            return DataPortal.Fetch<DatMessageQueue>(new SingleLazyCriteria<DatMessageQueue, Guid>(MsgID, false));
        }

        /// <summary>
        /// 删除指的<see cref="MsgID"/>的对象。
        /// </summary>
        public static void Delete(Guid MsgID)
        {
            // This deletes by key through the data portal, without fetching the row first.
            DataPortal.Delete(new SingleCriteria<DatMessageQueue, Guid>(MsgID));
        }

        #endregion

        #region 数据访问

        /// <summary>
        /// 初始化一个新业务对象的数据。
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // 如果存在属性默认值可以在这里初始化

            ValidationRules.CheckRules();
        }

        /// <summary>
        /// 从数据库加载指定<see cref="MsgID"/>的对象。
        /// </summary>
        /// <param name="MsgID"></param>
        private void DataPortal_Fetch(Guid MsgID)
        {

            // ConnectionManager keys the connection by the configuration name "ConnString" and
            // reuses one already open under that name in the current context; disposing the
            // manager at the end of the using block releases that reference.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                // DbFactory wraps the open SqlConnection in a lite database object so the query
                // below runs on the same connection.
                var dbase = DbFactory.Instance.GetDb(ctx.Connection);
                lite.IQuery query = dbase.Query();
                // Filters on the MsgID column by equality; since MsgID is the table key, at most
                // one row is expected.
                query.Constrain("MsgID").Equal(MsgID);
                // Indexing [0] assumes the select returned at least one row for this MsgID.
                DatMessageQueue data = dbase.Select<DatMessageQueue>(query)[0];
                // The selected row is a separate DatMessageQueue instance; its values are copied
                // in with LoadProperty, which sets fields without running validation rules or
                // marking this object dirty, so a freshly fetched object starts unchanged.
                LoadProperty(MsgIDProperty, data.MsgID);
                LoadProperty(ViewNameProperty, data.ViewName);
                LoadProperty(QueryIDProperty, data.QueryID);
                LoadProperty(TitleProperty, data.Title);
                LoadProperty(MsgTemplateProperty, data.MsgTemplate);
                LoadProperty(MsgContentProperty, data.MsgContent);
                LoadProperty(MessageTypeProperty, data.MessageType);
                LoadProperty(ExpectTimeProperty, data.ExpectTime);
                LoadProperty(PushTimeProperty, data.PushTime);
                // Reads the row's PushState into SendStateProperty, the field behind the PushState
                // property.
                LoadProperty(SendStateProperty, data.PushState);
                LoadProperty(AddUserProperty, data.AddUser);
                LoadProperty(AddTimeProperty, data.AddTime);
                LoadProperty(PriorityProperty, data.Priority);
                LoadProperty(IsEmphasisProperty, data.IsEmphasis);
                LoadProperty(SysTypeProperty, data.SysType);
            }

        }

        /// <summary>
        /// Runs the self-delete inside a System.Transactions TransactionScope, so database work
        /// done during the delete commits or rolls back as one unit.
        /// </summary>
        [TransactionalAttribute(TransactionalTypes.TransactionScope)]

        protected override void DataPortal_DeleteSelf()
        {

            DataPortal_Delete(MsgIDProperty);
		
        }



        #endregion

        #region 属性注册

        /// <summary>
        /// Each registration binds a name to this type; the name must match the public property
        /// name, because the AddRule calls and data binding refer to properties by these strings.
        /// </summary>
        private static PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(DatMessageQueue), new PropertyInfo<Guid>("MsgID"));
        private static PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("Title"));
        private static PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("MsgTemplate"));
        private static PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("ViewName"));
        private static PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("MsgContent"));
        private static PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("MessageType"));
        private static PropertyInfo<DateTime> ExpectTimeProperty = RegisterProperty<DateTime>(typeof(DatMessageQueue), new PropertyInfo<DateTime>("ExpectTime"));
        private static PropertyInfo<DateTime> PushTimeProperty = RegisterProperty<DateTime>(typeof(DatMessageQueue), new PropertyInfo<DateTime>("PushTime"));
        /// <summary>
        /// Registered as "PushState" although the field is called SendStateProperty, matching the
        /// public PushState property.
        /// </summary>
        private static PropertyInfo<string> SendStateProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("PushState"));
        private static PropertyInfo<Guid> QueryIDProperty = RegisterProperty<Guid>(typeof(DatMessageQueue), new PropertyInfo<Guid>("QueryID"));
        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(DatMessageQueue), new PropertyInfo<Guid>("AddUser"));
        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(DatMessageQueue), new PropertyInfo<DateTime>("AddTime"));
        private static PropertyInfo<int> PriorityProperty = RegisterProperty<int>(typeof(DatMessageQueue), new PropertyInfo<int>("Priority"));
        private static PropertyInfo<bool> IsEmphasisProperty = RegisterProperty<bool>(typeof(DatMessageQueue), new PropertyInfo<bool>("IsEmphasis"));
        private static PropertyInfo<string> SysTypeProperty = RegisterProperty<string>(typeof(DatMessageQueue), new PropertyInfo<string>("SysType"));

        #endregion


    }
}
