/*
 * Holds one MmsMessage row as a CSLA business object with five managed properties, validates its
 * two text fields, and creates, loads and deletes it through the data portal. Each public property
 * reads and writes through a static PropertyInfo, so setting a value tracks the change and reruns
 * that property's rules. The fetch fills the same fields with LoadProperty instead. New runs the
 * rules locally, so a fresh object starts out invalid. Get opens a named SQL connection, queries
 * by mmid and copies the first match field by field.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 数据对象，与 MmsMessage 表对应
    /// </summary>
    [Serializable]
    [lite.Table(Name = "MmsMessage")]
    [BRARORIA.DBModule.Table("MmsMessage", "mmid")]
    public class MmsMessage : DBModule.BaseEntity
    {
        #region 公共属性


        /// <summary>
        /// Each property is registered once per type. Its string name must equal the property name,
        /// because the rules and LoadProperty find the field by that name.
        /// </summary>
        private static PropertyInfo<Guid> mmidProperty = RegisterProperty<Guid>(typeof(MmsMessage), new PropertyInfo<Guid>("mmid"));
        /// <summary>
        /// 维护标识
        /// </summary>
        [lite.Column]
        [System.ComponentModel.DataObjectField(true, true)]
        [lite.PK()]
        public Guid mmid
        {
            get { return GetProperty<Guid>(mmidProperty); }
            // SetProperty, unlike the LoadProperty calls in the fetch, reruns the rules bound to
            // this property and marks the object dirty.
            set { SetProperty<Guid>(mmidProperty, value); }
        }

        private static PropertyInfo<String> mtitleProperty = RegisterProperty<String>(typeof(MmsMessage), new PropertyInfo<String>("mtitle"));
        /// <summary>
        /// 维护标题
        /// </summary>
        [lite.Column]
        public string mtitle
        {
            get { return GetProperty<String>(mtitleProperty); }
            set { SetProperty<String>(mtitleProperty, value); }
        }

        /// <summary>
        /// Stored as a string, so only the required rule and the 500-character rule below constrain
        /// it; no numeric check applies.
        /// </summary>
        private static PropertyInfo<String> purtimesProperty = RegisterProperty<String>(typeof(MmsMessage), new PropertyInfo<String>("purtimes"));
        /// <summary>
        /// 推送次数
        /// </summary>
        [lite.Column]
        public string purtimes
        {
            get { return GetProperty<String>(purtimesProperty); }
            set { SetProperty<String>(purtimesProperty, value); }
        }



        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(MmsMessage), new PropertyInfo<Guid>("AddUser"));
        /// <summary>
        /// 创建人
        /// </summary>
        [lite.Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(AddUserProperty); }
            set { SetProperty<Guid>(AddUserProperty, value); }
        }

        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(MmsMessage), new PropertyInfo<DateTime>("AddTime"));
        /// <summary>
        /// 创建时间
        /// </summary>
        [lite.Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(AddTimeProperty); }
            set { SetProperty<DateTime>(AddTimeProperty, value); }
        }
        #endregion
 

        #region 构造函数，工厂方法

        public MmsMessage()
        {

        }

        /// <summary>
        /// 建立新对象。
        /// </summary>
        public static MmsMessage New()
        {
            // Routes to DataPortal_Create, which is marked RunLocal, so it runs on the calling
            // side without touching the database.
            return DataPortal.Create<MmsMessage>();
        }

        /// <summary>
        /// 根据传入参数查找数据。
        /// </summary>
        public static MmsMessage Get(Guid mmid)
        {
            // Wraps the key in a criteria object for the data portal; the fetch below then queries
            // by that key.
            return DataPortal.Fetch<MmsMessage>(new SingleLazyCriteria<MmsMessage, Guid>(mmid, false));
        }

        /// <summary>
        /// 根据传入参数删除数据。
        /// </summary>
        public static void Delete(Guid mmid)
        {
            // Only the key is passed, in the delete criteria. No instance is loaded first.
            DataPortal.Delete(new SingleCriteria<MmsMessage, Guid>(mmid));
        }

        #endregion

        #region 规则

        /// <summary>
        /// 业务和验证规则
        /// </summary>
        protected override void AddBusinessRules()
        {
           

            // Rules bind to properties by name string, so renaming a property without editing
            // these strings detaches its rules. A blank title breaks this rule. A 101-character
            // title passes it but breaks the 100-character limit that follows.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "mtitle");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("mtitle", 100));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "purtimes");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("purtimes", 500));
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

            // Runs every rule at once, so a new object reports its blank required fields
            // immediately. IsValid stays false until both mtitle and purtimes are set.
            ValidationRules.CheckRules();
        }


        /// <summary>
        /// 当获取对象时，进行设置。
        /// 远程调用后台代码。
        /// </summary>
        private void DataPortal_Fetch(Guid  mmid)
        {
            // Managers are shared per connection name within one data portal call. Disposing at
            // the end of the using releases this caller's hold on the connection.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = OpenExpressApp.ORM.DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                q.Constrain("mmid").Equal(mmid);
                // Takes the first matching row. With no match there is no element 0, so the fetch
                // throws rather than returning an empty object.
                var data = db.Select<MmsMessage>(q)[0];
                // LoadProperty sets values without marking the object dirty or running rules, so a
                // freshly loaded object does not count as changed.
                LoadProperty<Guid>(mmidProperty, data.mmid);
                LoadProperty<String>(mtitleProperty, data.mtitle);
                LoadProperty<String>(purtimesProperty, data.purtimes);
                LoadProperty<Guid>(AddUserProperty, data.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, data.AddTime); 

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
            this.DataPortal_Delete(mmidProperty);
        }
        #endregion

    }



}
