//使用下面的语句包含文件所在的空间到当前的编程环境中，就可方便地访问这些公共类
using System;
using System.Data;
using System.ComponentModel;
using BRARORIA.DBModule;

using Csla;
using Csla.Data;
using Csla.Validation;

/// <summary>
/// 在线帮助文档的处理
/// </summary>
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 对应 SysModuleHelp 表的业务对象
    /// </summary>
    [Serializable()]
    [BRARORIA.DBModule.Table("SysModuleHelp", "ID")]
    [lite.Table(Name = "SysModuleHelp")]
    public partial class SysModuleHelp : BaseEntity 
    {

        /// <summary>
        /// The string name "ID" must match the public property name, which the validation rules and
        /// change notifications rely on.
        /// </summary>
        private static PropertyInfo<System.Guid> IDProperty =
      RegisterProperty<System.Guid>(typeof(SysModuleHelp), new PropertyInfo<System.Guid>("ID"));
        [DataObjectField(true, true)]
        [lite.Column]
        [lite.PK]
        public System.Guid ID
        {
            get { return GetProperty<System.Guid>(IDProperty); }
            set { SetProperty<System.Guid>(IDProperty, value); }
        }

        private static PropertyInfo<System.Guid> FunctionIDProperty =
      RegisterProperty<System.Guid>(typeof(SysModuleHelp), new PropertyInfo<System.Guid>("FunctionID"));
        [lite.Column]
        public System.Guid FunctionID
        {
            get { return GetProperty<System.Guid>(FunctionIDProperty); }
            set { SetProperty<System.Guid>(FunctionIDProperty, value); }
        }

        private static PropertyInfo<System.String> TitleProperty =
      RegisterProperty<System.String>(typeof(SysModuleHelp), new PropertyInfo<System.String>("Title"));
        [lite.Column]
        public System.String Title
        {
            get { return GetProperty<System.String>(TitleProperty); }
            set { SetProperty<System.String>(TitleProperty, value); }
        }

        private static PropertyInfo<System.String> HelpContentProperty =
      RegisterProperty<System.String>(typeof(SysModuleHelp), new PropertyInfo<System.String>("HelpContent"));
        [lite.Column]
        public System.String HelpContent
        {
            get { return GetProperty<System.String>(HelpContentProperty); }
            set { SetProperty<System.String>(HelpContentProperty, value); }
        }

        private static PropertyInfo<System.Guid> AddUserProperty =
      RegisterProperty<System.Guid>(typeof(SysModuleHelp), new PropertyInfo<System.Guid>("AddUser"));
        [lite.Column]
        public System.Guid AddUser
        {
            get { return GetProperty<System.Guid>(AddUserProperty); }
            set { SetProperty<System.Guid>(AddUserProperty, value); }
        }

        /// <summary>
        /// AddTime, like AddUser and FunctionID, has no validation rule, so any value, including
        /// its default, passes.
        /// </summary>
        private static PropertyInfo<System.DateTime> AddTimeProperty =
          RegisterProperty<System.DateTime>(typeof(SysModuleHelp), new PropertyInfo<System.DateTime>("AddTime"));
          [lite.Column]
       
        public System.DateTime AddTime
        {
            get { return GetProperty<System.DateTime>(AddTimeProperty); }
            set { SetProperty<System.DateTime>(AddTimeProperty, value); }
        }

        /// <summary>
        /// Only the two text columns are checked. Title must be non-empty and at most 100
        /// characters, and HelpContent must be non-empty and at most 20000.
        /// </summary>
        protected override void AddBusinessRules()
        {

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "Title");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("Title", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "HelpContent");
            // HelpContent allows far longer text than Title. For example, a 20000-character body
            // passes, but 20001 characters breaks the rule.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("HelpContent", 20000));
        }

        /// <summary>
        /// 创建本类的实例
        /// </summary>
        public static SysModuleHelp New()
        {
            // Goes through the data portal so that DataPortal_Create runs and the rules are
            // evaluated before the object is returned.
            return DataPortal.Create<SysModuleHelp>();
        }

        /// <summary>
        /// 根据传入的键值来查询数据库中相应的数据，创建本类的实例
        /// </summary>
        /// <param name="ID"></param>
        public static SysModuleHelp Get(System.Guid ID)
        {
            // Asks the data portal for the instance whose ID matches the given key, passing the
            // key inside a criteria object.
            return DataPortal.Fetch<SysModuleHelp>(new SingleLazyCriteria<SysModuleHelp, Guid>(ID, false));
        }

        /// <summary>
        /// Removes the row by key without fetching it first.
        /// </summary>
        public static void Delete(System.Guid ID)
        {
            DataPortal.Delete(new SingleCriteria<SysModuleHelp, System.Guid>(ID));
        }

        /// <summary>
        /// RunLocal keeps creation in the caller's process. CheckRules then marks Title and
        /// HelpContent as broken until both are filled.
        /// </summary>
        [Csla.RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Queries the SysModuleHelp table through lite on the shared "ConnString" connection,
        /// filtering on the ID key column.
        /// </summary>
        private void DataPortal_Fetch(System.Guid ID)
        {
            using (ConnectionManager<System.Data.SqlClient.SqlConnection> dbManager = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                lite.IDb db = OpenExpressApp.ORM.DbFactory.Instance.GetDb(dbManager.Connection);
                lite.IQuery q = db.Query();
                q.Constrain("ID").Equal(ID);
                // The first result is used with no count check, so a key that matches no row makes
                // the fetch throw.
                SysModuleHelp data = db.Select<SysModuleHelp>(q)[0];
                // LoadProperty copies fetched values without marking the object dirty or running
                // rules, so the loaded object starts out unchanged.
                LoadProperty<System.Guid>(IDProperty, data.ID );
                LoadProperty<System.Guid>(FunctionIDProperty, data.FunctionID);
                LoadProperty<System.String>(TitleProperty, data.Title);
                LoadProperty<System.String>(HelpContentProperty, data.HelpContent);
                LoadProperty<System.Guid>(AddUserProperty, data.AddUser );
                LoadProperty<System.DateTime>(AddTimeProperty, data.AddTime);
            }
        }
       
        /// <summary>
        /// The self-delete runs inside a TransactionScope and is committed only if it finishes
        /// without an exception.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            this.DataPortal_Delete(IDProperty);
        }
    }
}
