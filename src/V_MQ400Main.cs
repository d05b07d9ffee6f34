/*
 * Maps one row of V_MQ400Main, keyed by the Guid mq4id, to a CSLA business object. Every column is
 * a registered property that is read and written through GetProperty and SetProperty, and
 * AddBusinessRules puts required and length limits on the string columns. Callers use the static
 * New, Get and Delete, and each of them goes through the data portal. DataPortal_Fetch queries by
 * key with the lite mapper, takes the first row it returns as a separate instance, and copies each
 * of that row's values into this object with LoadProperty.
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
   /// The lite Table attribute names the source that the lite query in DataPortal_Fetch reads from.
   /// The BRARORIA.DBModule Table attribute repeats that name and also names mq4id as the key
   /// column, which is the property marked PK below.
   /// </summary>
   [Serializable,  lite.Table(Name = "V_MQ400Main"),  BRARORIA.DBModule.Table("V_MQ400Main",  "mq4id")]
   public class V_MQ400Main : BRARORIA.DBModule.BaseEntity
   {
       

    
      /// <summary>
      /// Every column follows the same pattern: a static PropertyInfo registered once per type
      /// under the column name, plus a property whose get and set go through it. AddBusinessRules
      /// and the fetch constraint refer to that same string, so renaming a column means changing
      /// all of them.
      /// </summary>
      private static  PropertyInfo<Guid> mq4idProperty = RegisterProperty<Guid>(typeof(V_MQ400Main), new PropertyInfo<Guid>("mq4id"));
      /// <summary>
      /// Column and PK mark this as the key column for the lite mapper, and DataObjectField(true,
      /// true) tells data binding it is a primary key and an identity.
      /// </summary>
      [Column, PK, DataObjectField(true, true)]
      public Guid mq4id
      {
         get { return GetProperty(mq4idProperty); }
         // SetProperty, unlike the LoadProperty used in the fetch, goes through CSLA's change
         // handling. Assigning here can therefore re-run the rules for this property and mark the
         // object as changed.
         set { SetProperty(mq4idProperty, value); }
      }
    
      /// <summary>
      /// comeintime and addtime are DateTime values, so they start at DateTime's default value and
      /// have no required rule in AddBusinessRules.
      /// </summary>
      private static  PropertyInfo<DateTime> comeintimeProperty = RegisterProperty<DateTime>(typeof(V_MQ400Main), new PropertyInfo<DateTime>("comeintime"));
      [Column]
      public DateTime comeintime
      {
         get { return GetProperty(comeintimeProperty); }
         set { SetProperty(comeintimeProperty, value); }
      }
    
      private static  PropertyInfo<string> comenameProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("comename"));
      [Column]
      public string comename
      {
         get { return GetProperty(comenameProperty); }
         set { SetProperty(comenameProperty, value); }
      }
    
      private static  PropertyInfo<string> comeroleProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("comerole"));
      [Column]
      public string comerole
      {
         get { return GetProperty(comeroleProperty); }
         set { SetProperty(comeroleProperty, value); }
      }
    
      private static  PropertyInfo<string> companyProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("company"));
      [Column]
      public string company
      {
         get { return GetProperty(companyProperty); }
         set { SetProperty(companyProperty, value); }
      }
    
      private static  PropertyInfo<string> cphoneProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("cphone"));
      [Column]
      public string cphone
      {
         get { return GetProperty(cphoneProperty); }
         set { SetProperty(cphoneProperty, value); }
      }
    
      private static  PropertyInfo<string> cfromProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("cfrom"));
      [Column]
      public string cfrom
      {
         get { return GetProperty(cfromProperty); }
         set { SetProperty(cfromProperty, value); }
      }
    
      private static  PropertyInfo<string> crequeryProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("crequery"));
      [Column]
      public string crequery
      {
         get { return GetProperty(crequeryProperty); }
         set { SetProperty(crequeryProperty, value); }
      }
    
      private static  PropertyInfo<string> recnameProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("recname"));
      [Column]
      public string recname
      {
         get { return GetProperty(recnameProperty); }
         set { SetProperty(recnameProperty, value); }
      }
    
      private static  PropertyInfo<DateTime> addtimeProperty = RegisterProperty<DateTime>(typeof(V_MQ400Main), new PropertyInfo<DateTime>("addtime"));
      [Column]
      public DateTime addtime
      {
         get { return GetProperty(addtimeProperty); }
         set { SetProperty(addtimeProperty, value); }
      }
    
      /// <summary>
      /// None of the Guid columns (adduser, procdeptid, procid) has a rule, so an empty Guid passes
      /// validation.
      /// </summary>
      private static  PropertyInfo<Guid> adduserProperty = RegisterProperty<Guid>(typeof(V_MQ400Main), new PropertyInfo<Guid>("adduser"));
      [Column]
      public Guid adduser
      {
         get { return GetProperty(adduserProperty); }
         set { SetProperty(adduserProperty, value); }
      }
    
      private static  PropertyInfo<Guid> procdeptidProperty = RegisterProperty<Guid>(typeof(V_MQ400Main), new PropertyInfo<Guid>("procdeptid"));
      [Column]
      public Guid procdeptid
      {
         get { return GetProperty(procdeptidProperty); }
         set { SetProperty(procdeptidProperty, value); }
      }
    
      private static  PropertyInfo<string> procdeptProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("procdept"));
      [Column]
      public string procdept
      {
         get { return GetProperty(procdeptProperty); }
         set { SetProperty(procdeptProperty, value); }
      }
    
      private static  PropertyInfo<Guid> procidProperty = RegisterProperty<Guid>(typeof(V_MQ400Main), new PropertyInfo<Guid>("procid"));
      [Column]
      public Guid procid
      {
         get { return GetProperty(procidProperty); }
         set { SetProperty(procidProperty, value); }
      }
    
      private static  PropertyInfo<string> procnameProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("procname"));
      [Column]
      public string procname
      {
         get { return GetProperty(procnameProperty); }
         set { SetProperty(procnameProperty, value); }
      }
    
      /// <summary>
      /// procdate is held as a string, not a DateTime, so it is only checked as required text of up
      /// to 100 characters and its format is never checked.
      /// </summary>
      private static  PropertyInfo<string> procdateProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("procdate"));
      [Column]
      public string procdate
      {
         get { return GetProperty(procdateProperty); }
         set { SetProperty(procdateProperty, value); }
      }
    
      private static  PropertyInfo<string> stepresultProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("stepresult"));
      [Column]
      public string stepresult
      {
         get { return GetProperty(stepresultProperty); }
         set { SetProperty(stepresultProperty, value); }
      }
    
      private static  PropertyInfo<string> overresultProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("overresult"));
      [Column]
      public string overresult
      {
         get { return GetProperty(overresultProperty); }
         set { SetProperty(overresultProperty, value); }
      }
    
      private static  PropertyInfo<string> typeidProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("typeid"));
      [Column]
      public string typeid
      {
         get { return GetProperty(typeidProperty); }
         set { SetProperty(typeidProperty, value); }
      }
    
      private static  PropertyInfo<string> typenameProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("typename"));
      [Column]
      public string typename
      {
         get { return GetProperty(typenameProperty); }
         set { SetProperty(typenameProperty, value); }
      }
    
      private static  PropertyInfo<string> procphoneProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("procphone"));
      [Column]
      public string procphone
      {
         get { return GetProperty(procphoneProperty); }
         set { SetProperty(procphoneProperty, value); }
      }
    
      private static  PropertyInfo<string> creqtypeProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("creqtype"));
      [Column]
      public string creqtype
      {
         get { return GetProperty(creqtypeProperty); }
         set { SetProperty(creqtypeProperty, value); }
      }
    
      /// <summary>
      /// UName has the tightest limit of any string column here: 30 characters.
      /// </summary>
      private static  PropertyInfo<string> UNameProperty = RegisterProperty<string>(typeof(V_MQ400Main), new PropertyInfo<string>("UName"));
      [Column]
      public string UName
      {
         get { return GetProperty(UNameProperty); }
         set { SetProperty(UNameProperty, value); }
      }
    

      /// <summary>
      /// 验证规则定义
      /// </summary>
      protected override void AddBusinessRules()
      {
          // Each string column gets a pair of rules: StringRequired fails on an empty value and
          // StringMaxLength fails on one longer than its limit. For example, a 100-character
          // comename passes, and a 101-character one breaks the length rule.
          ValidationRules.AddRule(CommonRules.StringRequired, "comename");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("comename", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "comerole");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("comerole", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "company");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("company", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "cphone");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("cphone", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "cfrom");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("cfrom", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "crequery");
          // crequery and stepresult allow 1000 characters, and most other text columns allow 100.
          // A 1001-character crequery breaks its rule.
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("crequery", 1000));
          ValidationRules.AddRule(CommonRules.StringRequired, "recname");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("recname", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "procdept");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("procdept", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "procname");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("procname", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "procdate");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("procdate", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "stepresult");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("stepresult", 1000));
          ValidationRules.AddRule(CommonRules.StringRequired, "overresult");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("overresult", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "typeid");
          // typeid and typename are capped at 50 characters.
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("typeid", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "typename");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("typename", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "procphone");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("procphone", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "creqtype");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("creqtype", 100));
          ValidationRules.AddRule(CommonRules.StringRequired, "UName");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UName", 30));
      }

    

      #region Factory Methods
      /// <summary>
      /// The constructor is public, so an instance can also be built with new. One built that way
      /// skips DataPortal_Create and so starts without the CheckRules pass.
      /// </summary>
      public V_MQ400Main()
      { }
      /// <summary>
      /// 创建
      /// </summary>
      public static V_MQ400Main New()
      {
        // RunLocal on DataPortal_Create lets the portal build the object locally, so the returned
        // object has already had every rule checked.
        return DataPortal.Create<V_MQ400Main>();
      }
      /// <summary>
      /// 加载一个V_MQ400Main对象
      /// </summary>
      /// <returns></returns>
      public static V_MQ400Main Get(System.Guid mq4id)
      {
        // Wraps the key in a SingleLazyCriteria, together with false, for the data portal. The
        // caller gets back a new instance, not this one.
        return DataPortal.Fetch<V_MQ400Main>(new SingleLazyCriteria<V_MQ400Main, System.Guid>(mq4id, false));
      }
      /// <summary>
      /// 删除当前对象
      /// </summary>
      public static void Delete(System.Guid mq4id)
      {
         // Goes through the data portal with the key in a criteria that names this type. No
         // object is loaded first.
         DataPortal.Delete(new SingleCriteria<V_MQ400Main, System.Guid>(mq4id));
      }
      #endregion

      #region  Data Access

      /// <summary>
      /// 当创建的时候自动执行此方法
      /// </summary>
      [RunLocal]
      protected override void DataPortal_Create()
      {
        // Checking every rule at creation means a new object with empty text starts invalid. It
        // carries one broken StringRequired rule per empty required column until each column is
        // filled in.
        ValidationRules.CheckRules();
      }
      /// <summary>
      /// 从SQL数据库中加载对象的属性
      /// </summary>
      private void DataPortal_Fetch(System.Guid mq4id)
      {
        // The connection is obtained by the configured name ConnString and shared per name by
        // ConnectionManager. The using block gives it back when loading ends.
        using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
        {
            // Builds the lite database over the managed connection so that the query below runs on
            // it.
            var db = DbFactory.Instance.GetDb(ctx.Connection);
            lite.IQuery query=db.Query();
            // Restricts the query to rows whose mq4id equals the requested key.
            query.Constrain("mq4id").Equal(mq4id);
            // Select builds separate V_MQ400Main instances from the matching rows, and only the
            // first is used. If no row matches, there is no element at index 0 and the fetch fails
            // here instead of returning an empty object.
            V_MQ400Main data = db.Select<V_MQ400Main>(query)[0];

            
      
            // LoadProperty copies a value without running rules or marking the object changed, so
            // a freshly fetched object reads as unmodified. Any column not copied here keeps its
            // default value.
            LoadProperty(mq4idProperty, data.mq4id);
            LoadProperty(comeintimeProperty, data.comeintime);
            LoadProperty(comenameProperty, data.comename);
            LoadProperty(comeroleProperty, data.comerole);
            LoadProperty(companyProperty, data.company);
            LoadProperty(cphoneProperty, data.cphone);
            LoadProperty(cfromProperty, data.cfrom);
            LoadProperty(crequeryProperty, data.crequery);
            LoadProperty(recnameProperty, data.recname);
            LoadProperty(addtimeProperty, data.addtime);
            LoadProperty(adduserProperty, data.adduser);
            LoadProperty(procdeptidProperty, data.procdeptid);
            LoadProperty(procdeptProperty, data.procdept);
            LoadProperty(procidProperty, data.procid);
            LoadProperty(procnameProperty, data.procname);
            LoadProperty(procdateProperty, data.procdate);
            LoadProperty(stepresultProperty, data.stepresult);
            LoadProperty(overresultProperty, data.overresult);
            LoadProperty(typeidProperty, data.typeid);
            LoadProperty(typenameProperty, data.typename);
            LoadProperty(procphoneProperty, data.procphone);
            LoadProperty(creqtypeProperty, data.creqtype);
            LoadProperty(UNameProperty, data.UName);

      }
      }

     

      /// <summary>
      /// 删除当前对象
      /// </summary>
      [Transactional(TransactionalTypes.TransactionScope)]
      protected override void DataPortal_DeleteSelf()
      {
        // The Transactional attribute runs this inside a TransactionScope. The work is handed to
        // DataPortal_Delete with this object's own key, the same kind of value the static Delete
        // receives.
        DataPortal_Delete(mq4id);
      }

    
    

      #endregion
  }
}
