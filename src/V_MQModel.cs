/*
 * Represents one V_MQModel row as a CSLA business object with the same key, title, content, adding
 * user and add time as MQModel, plus a UName string. Its PropertyInfo fields are registered on
 * V_MQModel itself, so they hold no state in common with MQModel. New creates the object and
 * checks rules locally. DataPortal_Fetch reads the row by mqmid through a lite query and copies
 * its six columns in, and deletion passes the key inside a TransactionScope.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using BRARORIA.DBModule;
using OpenExpressApp.ORM;
using lite;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// (V_MQModel)业务对象类。
    /// </summary>
    /// <remarks>
    /// 以下是此类使用到的数据表：
    /// <list type="bullet">
    /// <item>
    /// <description>V_MQModel</description>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable]
    [lite.TableAttribute(Name = "V_MQModel")]
    [BRARORIA.DBModule.TableAttribute("V_MQModel", "mqmid")]
    public class V_MQModel : BaseEntity
    {

        #region Business Properties

        /// <summary>
        /// Registered on V_MQModel, separately from MQModel's field of the same name. The string
        /// "mqmid" must match the property name and is also the column the fetch filters on.
        /// </summary>
        private static PropertyInfo<Guid> mqmidProperty = RegisterProperty<Guid>(typeof(V_MQModel), new PropertyInfo<Guid>("mqmid"));
        /// <summary>
        /// This is the key, marked by Column, DataObjectField(true, true) and PK and named in the
        /// DBModule table attribute.
        /// </summary>
        [Column]
        [DataObjectField(true, true)]
        [PK]
        public Guid mqmid
        {
            get { return GetProperty<Guid>(mqmidProperty); }
            set { SetProperty<Guid>(mqmidProperty, value); }
        }

        private static PropertyInfo<string> MtitleProperty = RegisterProperty<string>(typeof(V_MQModel), new PropertyInfo<string>("Mtitle"));
        [Column]
        public string Mtitle
        {
            get { return GetProperty<string>(MtitleProperty); }
            set { SetProperty<string>(MtitleProperty, value); }
        }

        private static PropertyInfo<string> McontentProperty = RegisterProperty<string>(typeof(V_MQModel), new PropertyInfo<string>("Mcontent"));
        [Column]
        public string Mcontent
        {
            get { return GetProperty<string>(McontentProperty); }
            set { SetProperty<string>(McontentProperty, value); }
        }

        /// <summary>
        /// AddUser and AddTime get no validation rules, so any Guid or DateTime, unset ones
        /// included, passes.
        /// </summary>
        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(V_MQModel), new PropertyInfo<Guid>("AddUser"));
        [Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(AddUserProperty); }
            set { SetProperty<Guid>(AddUserProperty, value); }
        }

        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(V_MQModel), new PropertyInfo<DateTime>("AddTime"));
        [Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(AddTimeProperty); }
            set { SetProperty<DateTime>(AddTimeProperty, value); }
        }

        /// <summary>
        /// UName is the only member MQModel lacks. Because it is required, a new object stays
        /// invalid until it is filled.
        /// </summary>
        private static PropertyInfo<string> UNameProperty = RegisterProperty<string>(typeof(V_MQModel), new PropertyInfo<string>("UName"));
        [Column]
        public string UName
        {
            get { return GetProperty<string>(UNameProperty); }
            set { SetProperty<string>(UNameProperty, value); }
        }

        #endregion //Business Properties
        #region Validation Rules

        /// <summary>
        /// Title and content limits match MQModel (100 and 300). UName is also required, with up to
        /// 30 characters.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Mtitle
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Mtitle"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Mtitle", 100));
            // Mcontent
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Mcontent"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Mcontent", 300));
            // UName
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("UName"));
            // A 30-character UName passes and a 31-character one fails. A null or empty UName
            // fails only the required rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UName", 30));
        }

        #endregion //Validation Rules
        #region Factory Methods

        public V_MQModel()
        {
        }

        /// <summary>
        /// 创建一个新对象。
        /// </summary>
        public static V_MQModel New()
        {
            // The portal routes to DataPortal_Create, which runs on the caller's side.
            return DataPortal.Create<V_MQModel>();
        }

        /// <summary>
        /// 获取一个已存在的对象。
        /// </summary>
        public static V_MQModel Get(Guid mqmid)
        {
            return DataPortal.Fetch<V_MQModel>(new SingleLazyCriteria<V_MQModel, Guid>(mqmid, false));
        }

        /// <summary>
        /// 删除对象。
        /// </summary>
        public static void Delete(Guid mqmid)
        {
            DataPortal.Delete(new SingleCriteria<V_MQModel, Guid>(mqmid));
        }
        /// <summary>
        /// Runs locally. CheckRules flags Mtitle, Mcontent and UName as broken on a blank object,
        /// so it cannot pass validation until all three hold text.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion //Factory Methods

        #region Data Access

        /// <summary>
        /// Filters on mqmid, takes element 0 of the selected list, and copies all six columns into
        /// this instance with LoadProperty rather than through the setters.
        /// </summary>
        private void DataPortal_Fetch(Guid mqmid)
        {
            // The connection is looked up under the "ConnString" name and shared within the
            // current context, and disposal at the end of the block releases this use.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                lite.IQuery query = db.Query();
                query.Constrain("mqmid").Equal(mqmid);
                V_MQModel entity = db.Select<V_MQModel>(query)[0];

                //用新数据刷新当前类
                LoadProperty<Guid>(mqmidProperty, entity.mqmid);
                LoadProperty<string>(MtitleProperty, entity.Mtitle);
                LoadProperty<string>(McontentProperty, entity.Mcontent);
                LoadProperty<Guid>(AddUserProperty, entity.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, entity.AddTime);
                LoadProperty<string>(UNameProperty, entity.UName);
            }
        }

        /// <summary>
        /// Runs in a TransactionScope and hands the key's registered property descriptor to the
        /// base DataPortal_Delete.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(mqmidProperty);
        }


        #endregion //Data Access
    }
}
