/*
 * Defines a CSLA business object mapped to V_AllMessage, keyed by MPoolID, which pairs a message's
 * ID, title, template, content and type with a receiver's ID and name, the adding user's name, a
 * view name and a send time. Properties read and write through static PropertyInfo fields
 * registered at the end of the class. The static New, Get and Delete factories route through the
 * CSLA data portal; fetching queries V_AllMessage on MPoolID over the shared "ConnString"
 * connection and copies the first row's values into this object. Validation rules require six text
 * fields and cap their lengths, so an instance counts as valid only once these are filled within
 * limits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Csla.Serialization;
using lite;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// V_AllMessage (editable root object).
    /// </summary>
    [Serializable]
    [BRARORIA.DBModule.TableAttribute("V_AllMessage", "MPoolID")]
    [lite.Table(Name = "V_AllMessage")]
    public class V_AllMessage : BaseEntity
    {
        /// <summary>
        /// 序号
        /// </summary>	
        [PK]
        [Column]
        [DataObjectField(true,true)]
        public Guid MPoolID
        {
            // GetProperty and SetProperty go through MPoolIDProperty; SetProperty marks the object
            // dirty and reruns rules for this property.
            get { return GetProperty(MPoolIDProperty); }
            set { SetProperty(MPoolIDProperty, value); }
        }
        /// <summary>
        /// 消息id
        /// </summary>	
        [Column]
        public Guid MsgID
        {
            // MsgID is an ordinary column here, not the key; MPoolID is the key this object is
            // fetched and deleted by.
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
        /// 接收人
        /// </summary>	
        [Column]
        public Guid ReceiverID
        {
            // ReceiverID has no rule, while the receiver's Name is required below.
            get { return GetProperty(ReceiverIDProperty); }
            set { SetProperty(ReceiverIDProperty, value); }
        }
        /// <summary>
        /// 接收人名称
        /// </summary>	
        [Column]
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }
        
        /// <summary>
        /// 查询id
        /// </summary>	
        [Column]
        public Guid QueryID
        {
            get { return GetProperty(QueryIDProperty); }
            set { SetProperty(QueryIDProperty, value); }
        }

        [Column]
        public string ViewName 
        {
            get { return GetProperty(ViewNameProperty); }
            set { SetProperty(ViewNameProperty, value); }
        }

        [Column]
        public string AddUserName
        {
            get { return GetProperty(AddUserNameProperty); }
            set { SetProperty(AddUserNameProperty, value); }
        }
            
        /// <summary>
        /// SendTime has no rule, so the default DateTime value passes validation.
        /// </summary>
        [Column]
        public DateTime SendTime
        {
            get { return GetProperty(SendTimeProperty); }
            set { SetProperty(SendTimeProperty, value); }
        }



        #region 业务规则

        /// <summary>
        /// 添加业务规则。
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Title
            ValidationRules.AddRule(CommonRules.StringRequired, "Title");
            // Title is required and capped at 30 characters; a 31-character title breaks the
            // length rule and makes IsValid false, so a save is refused.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 30));
            // MsgTemplate
            ValidationRules.AddRule(CommonRules.StringRequired, "MsgTemplate");
            // MsgTemplate allows at most 50 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));
	    ValidationRules.AddRule(CommonRules.StringRequired, "MsgContent");
            // MsgContent allows at most 1000 characters; a 1001-character body fails.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgContent", 1000));
	    ValidationRules.AddRule(CommonRules.StringRequired, "MessageType");
            // MessageType is capped at one character: "A" passes, while a two-character value such
            // as "AB" breaks the rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MessageType", 1));
	    // Name is required and capped at 50 characters, so an instance without a receiver name
	    // fails validation even though ReceiverID itself is unchecked.
	    ValidationRules.AddRule(CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "ViewName");
            // ViewName is required here and capped at 30 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ViewName", 30));
            ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
            // AddUserName is required and capped at 50 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 50));
        }

        #endregion

        #region 工厂方法

        /// <summary>
        /// 创建一个新对象
        /// </summary>
        /// <returns>A reference to the created <see cref="V_AllMessage"/> object.</returns>
        public static V_AllMessage New()
        {
            // DataPortal.Create runs DataPortal_Create below on the client because of RunLocal,
            // and that method checks rules at once, so the required-field rules are evaluated on a
            // blank object before any edits.
            return DataPortal.Create<V_AllMessage>();
        }

        /// <summary>
        /// 根据指点的<see cref="MPoolID"/>返回一个对象。
        /// </summary>
        /// <returns>从数据库载入的 <see cref="V_AllMessage"/> 对象。</returns>
        public static V_AllMessage Get(Guid MPoolID)
        {
            // Wraps the MPoolID key in a criteria object for the data portal, which performs the
            // load and returns the populated object.
            return DataPortal.Fetch<V_AllMessage>(new SingleLazyCriteria<V_AllMessage, Guid>(MPoolID, false));
        }

        /// <summary>
        /// 删除指的<see cref="MPoolID"/>的对象。
        /// </summary>
        public static void Delete(Guid MPoolID)
        {
            // This goes through the data portal with the Guid in the criteria, without loading
            // the object first.
            DataPortal.Delete(new SingleCriteria<V_AllMessage, Guid>(MPoolID));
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
        /// 从数据库加载指定<see cref="MPoolID"/>的对象。
        /// </summary>
        /// <param name="MPoolID"></param>
        private void DataPortal_Fetch(Guid MPoolID)
        {
           
            // ConnectionManager reuses a connection already open under "ConnString" in the current
            // context and releases its reference when the using block ends.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var dbase = DbFactory.Instance.GetDb(ctx.Connection);
                lite.IQuery query = dbase.Query();
                // Filters V_AllMessage by equality on MPoolID, the key named in the
                // TableAttribute.
                query.Constrain("MPoolID").Equal(MPoolID);
                // Indexing [0] assumes the select returned at least one row for this MPoolID.
                V_AllMessage data = dbase.Select<V_AllMessage>(query)[0];
                // Values are copied from the selected row with LoadProperty, which sets fields
                // without running validation or marking this object dirty, so a fetched object
                // starts unchanged.
                LoadProperty(MPoolIDProperty, data.MPoolID);
                LoadProperty(MsgIDProperty, data.MsgID);
                LoadProperty(TitleProperty, data.Title);
                LoadProperty(MsgTemplateProperty, data.MsgTemplate);
                LoadProperty(MsgContentProperty, data.MsgContent);
                LoadProperty(MessageTypeProperty, data.MessageType);
                LoadProperty(ReceiverIDProperty, data.ReceiverID);
                LoadProperty(NameProperty, data.Name);
                LoadProperty(QueryIDProperty, data.QueryID);
                LoadProperty(ViewNameProperty, data.ViewName);
                LoadProperty(AddUserNameProperty, data.AddUserName);
                LoadProperty(SendTimeProperty, data.SendTime);

            }

        }

        /// <summary>
        /// Runs the self-delete inside a System.Transactions TransactionScope, so database work
        /// done during the delete commits or rolls back as one unit.
        /// </summary>
        [TransactionalAttribute(TransactionalTypes.TransactionScope)]

        protected override void DataPortal_DeleteSelf()
        {

            DataPortal_Delete(MPoolIDProperty);
		
        }



        #endregion

        #region 属性注册

        /// <summary>
        /// Each registered name must match its public property name, since the AddRule calls above
        /// refer to properties by these strings.
        /// </summary>
        private static PropertyInfo<Guid> MPoolIDProperty = RegisterProperty<Guid>(typeof(V_AllMessage), new PropertyInfo<Guid>("MPoolID"));
        private static PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(V_AllMessage), new PropertyInfo<Guid>("MsgID"));
        private static PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("Title"));
        private static PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("MsgTemplate"));
        private static PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("MsgContent"));
        private static PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("MessageType"));
        private static PropertyInfo<Guid> ReceiverIDProperty = RegisterProperty<Guid>(typeof(V_AllMessage), new PropertyInfo<Guid>("ReceiverID"));
        private static PropertyInfo<string> NameProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("Name"));
        private static PropertyInfo<Guid> QueryIDProperty = RegisterProperty<Guid>(typeof(V_AllMessage), new PropertyInfo<Guid>("QueryID"));
        private static PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("ViewName"));
        private static PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(V_AllMessage), new PropertyInfo<string>("AddUserName"));
        private static PropertyInfo<DateTime> SendTimeProperty = RegisterProperty<DateTime>(typeof(V_AllMessage), new PropertyInfo<DateTime>("SendTime"));

        #endregion


    }
}
