//使用下面的语句包含文件所在的空间到当前的编程环境中，就可方便地访问这些公共类
using System;
using System.Data;
using System.ComponentModel;
using BRARORIA.DBModule;
using lite;
using OpenExpressApp.ORM;

using Csla;
using Csla.Data;
using Csla.Validation;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 对应 V_MessagePool 视图的业务对象
    /// </summary>
    [Serializable()]
    [lite.Table(Name = "V_MessagePool")]
    [BRARORIA.DBModule.Table("V_MessagePool", "MPoolID")]
    public partial class MessageItem : BaseEntity 
    {
        /// <summary>
        /// Public and parameterless, so instances can be created with new as well as through the
        /// New factory.
        /// </summary>
        public MessageItem()
        {
        }

        /// <summary>
        /// The registered name must equal the public property name, because CSLA matches managed
        /// properties to their public counterparts by this string.
        /// </summary>
        private static PropertyInfo<System.Guid> MPoolIDProperty =
      RegisterProperty<System.Guid>(typeof(MessageItem), new PropertyInfo<System.Guid>("MPoolID"));

        /// <summary>
        /// MPoolID is the key: the lite PK attribute makes it the column DataPortal_Fetch filters
        /// on, and DataObjectField flags it as the key and identity for data binding.
        /// </summary>
        [DataObjectField(true, true)]
        [Column]
        [PK]
        public System.Guid MPoolID
        {
            get { return GetProperty<System.Guid>(MPoolIDProperty); }
            set { SetProperty<System.Guid>(MPoolIDProperty, value); }
        }

         
        private static PropertyInfo<System.Guid> MsgIDProperty =
      RegisterProperty<System.Guid>(typeof(MessageItem), new PropertyInfo<System.Guid>("MsgID"));
        [Column]
        public System.Guid MsgID
        {
            get { return GetProperty<System.Guid>(MsgIDProperty); }
            set { SetProperty<System.Guid>(MsgIDProperty, value); }
        }

         
        private static PropertyInfo<String> TitleProperty =
      RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("Title"));
        [Column]
        public String Title
        {
            get { return GetProperty<String>(TitleProperty); }
            set { SetProperty<String>(TitleProperty, value); }
        }

         
        private static PropertyInfo<String> MsgTemplateProperty =
      RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("MsgTemplate"));
        [Column]
        public String MsgTemplate
        {
            get { return GetProperty<String>(MsgTemplateProperty); }
            set { SetProperty<String>(MsgTemplateProperty, value); }
        }

         
        private static PropertyInfo<String> MsgContentProperty =
      RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("MsgContent"));
        [Column]
        public String MsgContent
        {
            get { return GetProperty<String>(MsgContentProperty); }
            set { SetProperty<String>(MsgContentProperty, value); }
        }

         
        /// <summary>
        /// MessageType is a plain int with no rule limiting its range, so any integer is accepted.
        /// </summary>
        private static PropertyInfo<int> MessageTypeProperty =
      RegisterProperty<int>(typeof(MessageItem), new PropertyInfo<int>("MessageType"));
        [Column]
        public int MessageType
        {
            get { return GetProperty<int>(MessageTypeProperty); }
            set { SetProperty<int>(MessageTypeProperty, value); }
        }

         
        private static PropertyInfo<System.Guid> ReceiverIDProperty =
      RegisterProperty<System.Guid>(typeof(MessageItem), new PropertyInfo<System.Guid>("ReceiverID"));
        [Column]
        public System.Guid ReceiverID
        {
            get { return GetProperty<System.Guid>(ReceiverIDProperty); }
            set { SetProperty<System.Guid>(ReceiverIDProperty, value); }
        }

        /// <summary>
        /// The field is named UNameProperty, but it is registered as "Name" so that it matches the
        /// public Name property it backs.
        /// </summary>
        private static PropertyInfo<String> UNameProperty =
      RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("Name"));
        [Column]
        public String Name
        {
            get { return GetProperty<String>(UNameProperty); }
            set { SetProperty<String>(UNameProperty, value); }
        }
        
        private static PropertyInfo<System.Guid> QueryIDProperty =
      RegisterProperty<System.Guid>(typeof(MessageItem), new PropertyInfo<System.Guid>("QueryID"));
        [Column]
        public System.Guid QueryID
        {
            get { return GetProperty<System.Guid>(QueryIDProperty); }
            set { SetProperty<System.Guid>(QueryIDProperty, value); }
        }

        private static PropertyInfo<String> ViewNameProperty =
      RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("ViewName"));
        [Column]
        public String ViewName
        {
            get { return GetProperty<String>(ViewNameProperty); }
            set { SetProperty<String>(ViewNameProperty, value); }
        }

        private static PropertyInfo<String> AddUserNameProperty =
       RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("AddUserName"));
        [Column]
        public String AddUserName
        {
            get { return GetProperty<String>(AddUserNameProperty); }
            set { SetProperty<String>(AddUserNameProperty, value); }
        
        }

        /// <summary>
        /// SendTime is held as text rather than DateTime, so no date parsing or checking happens on
        /// this object.
        /// </summary>
        private static PropertyInfo<String> SendTimeProperty =
      RegisterProperty<String>(typeof(MessageItem), new PropertyInfo<String>("SendTime"));
        [Column]
        public String SendTime
        {
            get { return GetProperty<String>(SendTimeProperty); }
            set { SetProperty<String>(SendTimeProperty, value); }

        }


        /// <summary>
        /// No rules are registered, so CheckRules in DataPortal_Create finds nothing broken and
        /// every new instance is valid.
        /// </summary>
        protected override void AddBusinessRules()
        {

        }

        /// <summary>
        /// 创建本类的实例
        /// </summary>
        public static MessageItem New()
        {
            // Creation goes through the data portal, so DataPortal_Create runs locally before the
            // object is returned.
            return DataPortal.Create<MessageItem>();
        }

        /// <summary>
        /// 根据传入的键值来查询数据库中相应的数据，创建本类的实例
        /// </summary>
        /// <param name="MPoolID"></param>
        public static MessageItem Get(System.Guid MPoolID)
        {
            // Wraps the key in a criteria object and asks the data portal for the row whose
            // MPoolID matches.
            return DataPortal.Fetch<MessageItem>(new SingleLazyCriteria<MessageItem, System.Guid>(MPoolID, false));
        }

        /// <summary>
        /// RunLocal keeps creation in the caller's process, since creating an instance reads
        /// nothing from the database.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();

        }

        /// <summary>
        /// Opens, or reuses, the connection named "ConnString" for the length of the using block,
        /// then queries the mapped source by key.
        /// </summary>
        private void DataPortal_Fetch(System.Guid MPoolID)
        {
            using (ConnectionManager<System.Data.SqlClient.SqlConnection> dbManager = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(dbManager.Connection);
                IQuery q = db.Query();
                q.Constrain("MPoolID").Equal(MPoolID);
                // Only the first matching row is used. If no row has this MPoolID, indexing the
                // empty result throws and the fetch fails.
                MessageItem data = db.Select<MessageItem>(q)[0];
                // LoadProperty copies each value without marking the object dirty or running
                // rules, so the fetched instance starts unchanged. The load order differs from the
                // declaration order, but each value goes to its own property either way.
                LoadProperty<Guid>(MPoolIDProperty, data.MPoolID);
                LoadProperty<Guid>(MsgIDProperty, data.MsgID);
                LoadProperty<Guid>(ReceiverIDProperty, data.ReceiverID);
                LoadProperty<String>(UNameProperty, data.Name);
                LoadProperty<String>(TitleProperty, data.Title);
                LoadProperty<String>(MsgTemplateProperty, data.MsgTemplate);
                LoadProperty<String>(MsgContentProperty, data.MsgContent);
                LoadProperty<Int32>(MessageTypeProperty, data.MessageType);
                LoadProperty<Guid>(QueryIDProperty, data.QueryID);
                LoadProperty<String>(ViewNameProperty, data.ViewName);
                LoadProperty<String>(AddUserNameProperty, data.AddUserName);
                LoadProperty<String>(SendTimeProperty, data.SendTime);
            }
        }

    }
}
