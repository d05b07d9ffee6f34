/*
 * Maps one row of V_MessagePool, keyed by the Guid MPoolID, to a CSLA business object built on the
 * same pattern as V_MQ400Main: registered properties, string rules in AddBusinessRules, and static
 * New, Get and Delete that go through the data portal. The fetch queries by key with the lite
 * mapper and copies the first returned row in with LoadProperty. MsgID, ReceiverID, QueryID and
 * SendTime carry no rules, so only the text columns can make an object invalid.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;
using Csla.Validation;
using lite;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
using System.ComponentModel;

namespace BRARORIA.SYS.Library
{
   /// <summary>
   /// The second Table attribute names MPoolID as the key column, matching the PK-marked property
   /// below.
   /// </summary>
   [Serializable,  lite.Table(Name = "V_MessagePool"),  BRARORIA.DBModule.Table("V_MessagePool",  "MPoolID")]
   public class V_MessagePool : BRARORIA.DBModule.BaseEntity
   {
       

    
      /// <summary>
      /// Registered under the column name, which is the same string the lite query constraint uses
      /// in DataPortal_Fetch.
      /// </summary>
      private static  PropertyInfo<Guid> MPoolIDProperty = RegisterProperty<Guid>(typeof(V_MessagePool), new PropertyInfo<Guid>("MPoolID"));
      /// <summary>
      /// Marks the key for the lite mapper and reports it to data binding as a primary key and
      /// identity.
      /// </summary>
      [Column, PK, DataObjectField(true, true)]
      public Guid MPoolID
      {
         get { return GetProperty(MPoolIDProperty); }
         set { SetProperty(MPoolIDProperty, value); }
      }
    
      private static  PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(V_MessagePool), new PropertyInfo<Guid>("MsgID"));
      [Column]
      public Guid MsgID
      {
         get { return GetProperty(MsgIDProperty); }
         set { SetProperty(MsgIDProperty, value); }
      }
    
      private static  PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("Title"));
      [Column]
      public string Title
      {
         get { return GetProperty(TitleProperty); }
         set { SetProperty(TitleProperty, value); }
      }
    
      private static  PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("MsgTemplate"));
      [Column]
      public string MsgTemplate
      {
         get { return GetProperty(MsgTemplateProperty); }
         set { SetProperty(MsgTemplateProperty, value); }
      }
    
      private static  PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("MsgContent"));
      [Column]
      public string MsgContent
      {
         get { return GetProperty(MsgContentProperty); }
         set { SetProperty(MsgContentProperty, value); }
      }
    
      private static  PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("MessageType"));
      [Column]
      public string MessageType
      {
         get { return GetProperty(MessageTypeProperty); }
         set { SetProperty(MessageTypeProperty, value); }
      }
    
      private static  PropertyInfo<Guid> ReceiverIDProperty = RegisterProperty<Guid>(typeof(V_MessagePool), new PropertyInfo<Guid>("ReceiverID"));
      [Column]
      public Guid ReceiverID
      {
         get { return GetProperty(ReceiverIDProperty); }
         set { SetProperty(ReceiverIDProperty, value); }
      }
    
      private static  PropertyInfo<string> NameProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("Name"));
      [Column]
      public string Name
      {
         get { return GetProperty(NameProperty); }
         set { SetProperty(NameProperty, value); }
      }
    
      private static  PropertyInfo<Guid> QueryIDProperty = RegisterProperty<Guid>(typeof(V_MessagePool), new PropertyInfo<Guid>("QueryID"));
      [Column]
      public Guid QueryID
      {
         get { return GetProperty(QueryIDProperty); }
         set { SetProperty(QueryIDProperty, value); }
      }
    
      private static  PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("ViewName"));
      [Column]
      public string ViewName
      {
         get { return GetProperty(ViewNameProperty); }
         set { SetProperty(ViewNameProperty, value); }
      }
    
      private static  PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(V_MessagePool), new PropertyInfo<string>("AddUserName"));
      [Column]
      public string AddUserName
      {
         get { return GetProperty(AddUserNameProperty); }
         set { SetProperty(AddUserNameProperty, value); }
      }
    
      private static  PropertyInfo<DateTime> SendTimeProperty = RegisterProperty<DateTime>(typeof(V_MessagePool), new PropertyInfo<DateTime>("SendTime"));
      [Column]
      public DateTime SendTime
      {
         get { return GetProperty(SendTimeProperty); }
         set { SetProperty(SendTimeProperty, value); }
      }
    

      /// <summary>
      /// 验证规则定义
      /// </summary>
      protected override void AddBusinessRules()
      {
          ValidationRules.AddRule(CommonRules.StringRequired, "Title");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 30));
          ValidationRules.AddRule(CommonRules.StringRequired, "MsgTemplate");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "MsgContent");
          // MsgContent allows 1000 characters, the largest limit here, while Title and ViewName
          // allow only 30.
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgContent", 1000));
          ValidationRules.AddRule(CommonRules.StringRequired, "MessageType");
          // The limit of 1 combined with StringRequired means MessageType must be exactly one
          // character long. For example, "AB" breaks the length rule and an empty value breaks the
          // required rule.
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MessageType", 1));
          ValidationRules.AddRule(CommonRules.StringRequired, "Name");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "ViewName");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ViewName", 30));
          ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 50));
      }

    

      #region Factory Methods
      /// <summary>
      /// A public constructor, so an instance can be built with new. That path skips
      /// DataPortal_Create and its CheckRules pass.
      /// </summary>
      public V_MessagePool()
      { }
      /// <summary>
      /// 创建
      /// </summary>
      public static V_MessagePool New()
      {
        // DataPortal_Create is marked RunLocal, so this runs locally and returns an object whose
        // rules have already been checked.
        return DataPortal.Create<V_MessagePool>();
      }
      /// <summary>
      /// 加载一个V_MessagePool对象
      /// </summary>
      /// <returns></returns>
      public static V_MessagePool Get(System.Guid MPoolID)
      {
        // Hands the key to the data portal inside a SingleLazyCriteria, together with false.
        return DataPortal.Fetch<V_MessagePool>(new SingleLazyCriteria<V_MessagePool, System.Guid>(MPoolID, false));
      }
      /// <summary>
      /// 删除当前对象
      /// </summary>
      public static void Delete(System.Guid MPoolID)
      {
         // Deletes by key through the data portal without loading the object first.
         DataPortal.Delete(new SingleCriteria<V_MessagePool, System.Guid>(MPoolID));
      }
      #endregion

      #region  Data Access

      /// <summary>
      /// 当创建的时候自动执行此方法
      /// </summary>
      [RunLocal]
      protected override void DataPortal_Create()
      {
        // All rules run at once, so a new message starts with one broken required rule for each
        // empty text column.
        ValidationRules.CheckRules();
      }
      /// <summary>
      /// 从SQL数据库中加载对象的属性
      /// </summary>
      private void DataPortal_Fetch(System.Guid MPoolID)
      {
        // Uses the connection named ConnString from ConnectionManager and releases it when the
        // using block ends.
        using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
        {
            var db = DbFactory.Instance.GetDb(ctx.Connection);
            lite.IQuery query=db.Query();
            query.Constrain("MPoolID").Equal(MPoolID);
            // Only the first matching row is used. With no match there is no element at index 0,
            // so the fetch fails on this line.
            V_MessagePool data = db.Select<V_MessagePool>(query)[0];

            
      
            // LoadProperty sets values without running rules or tracking changes, so the fetched
            // message starts out unmodified. A column left out here stays at its default value.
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
      /// 删除当前对象
      /// </summary>
      [Transactional(TransactionalTypes.TransactionScope)]
      protected override void DataPortal_DeleteSelf()
      {
        // Runs inside a TransactionScope and passes this object's MPoolID on to DataPortal_Delete.
        DataPortal_Delete(MPoolID);
      }

    
    

      #endregion
  }
}
