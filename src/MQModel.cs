/*
 * Represents one MQModel row as a CSLA business object: a Guid key, a title, a content string, the
 * adding user's Guid and an add time, each backed by a property registered on the type. The static
 * factories go through DataPortal. New runs DataPortal_Create on the caller's side, which
 * evaluates every validation rule at once. Get hands the key to the portal, and DataPortal_Fetch
 * queries the table through the lite layer and copies the found row into this instance. Delete and
 * DataPortal_DeleteSelf remove the row by key.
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
    /// 消息模板(MQModel)业务对象类。
    /// </summary>
    /// <remarks>
    /// 以下是此类使用到的数据表：
    /// <list type="bullet">
    /// <item>
    /// <description>MQModel</description>
    /// <description>消息模板</description>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable]
    [lite.TableAttribute(Name = "MQModel")]
    [BRARORIA.DBModule.TableAttribute("MQModel", "mqmid")]
    public class MQModel : BaseEntity
    {

        #region Business Properties

        /// <summary>
        /// The registered name "mqmid" is the key that GetProperty, SetProperty and LoadProperty
        /// share, so it must stay equal to the public property's name.
        /// </summary>
        private static PropertyInfo<Guid> mqmidProperty = RegisterProperty<Guid>(typeof(MQModel), new PropertyInfo<Guid>("mqmid"));
        /// <summary>
        /// This is the key. PK, the DBModule table attribute and DataObjectField(true, true) all
        /// mark it, and the last one tells data-binding tools it is a primary key and an identity.
        /// </summary>
        [PK]
        [DataObjectField(true, true)]
        [Column]
        public Guid mqmid
        {
            get { return GetProperty<Guid>(mqmidProperty); }
            set { SetProperty<Guid>(mqmidProperty, value); }
        }

        private static PropertyInfo<string> MtitleProperty = RegisterProperty<string>(typeof(MQModel), new PropertyInfo<string>("Mtitle"));
        [Column]
        public string Mtitle
        {
            get { return GetProperty<string>(MtitleProperty); }
            set { SetProperty<string>(MtitleProperty, value); }
        }

        private static PropertyInfo<string> McontentProperty = RegisterProperty<string>(typeof(MQModel), new PropertyInfo<string>("Mcontent"));
        [Column]
        public string Mcontent
        {
            get { return GetProperty<string>(McontentProperty); }
            set { SetProperty<string>(McontentProperty, value); }
        }

        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(MQModel), new PropertyInfo<Guid>("AddUser"));
        /// <summary>
        /// 添加用户ID
        /// </summary>
        [Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(AddUserProperty); }
            set { SetProperty<Guid>(AddUserProperty, value); }
        }

        /// <summary>
        /// The field is spelled addtime, but it registers "AddTime", which is the name the property
        /// below is looked up under.
        /// </summary>
        private static PropertyInfo<DateTime> addtimeProperty = RegisterProperty<DateTime>(typeof(MQModel), new PropertyInfo<DateTime>("AddTime"));
        /// <summary>
        /// 添加时间
        /// </summary>
        [Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(addtimeProperty); }
            set { SetProperty<DateTime>(addtimeProperty, value); }
        }

        #endregion //Business Properties
        #region Validation Rules

        /// <summary>
        /// Rules are bound by property-name strings, so renaming Mtitle or Mcontent means changing
        /// these strings too. A null or empty value breaks the required rule, a 100-character title
        /// passes and a 101-character one fails, and content caps at 300. AddUser and AddTime have
        /// no rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Mtitle
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Mtitle"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Mtitle", 100));
            // Mcontent
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Mcontent"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Mcontent", 300));
        }

        #endregion //Validation Rules
        #region Factory Methods

        public MQModel()
        { 
        }

        /// <summary>
        /// 创建一个新对象。
        /// </summary>
        public static MQModel New()
        {
            return DataPortal.Create<MQModel>();
        }

        /// <summary>
        /// 获取一个已存在的对象。
        /// </summary>
        public static MQModel Get(Guid mqmid)
        {
            return DataPortal.Fetch<MQModel>(new SingleLazyCriteria<MQModel,Guid >(mqmid, false));
        }

        /// <summary>
        /// 删除对象。
        /// </summary>
        public static void Delete(Guid mqmid)
        {
            DataPortal.Delete(new SingleCriteria<MQModel, Guid>(mqmid));
        }
        /// <summary>
        /// RunLocal keeps creation on the calling side with no data access. CheckRules evaluates
        /// all four rules now, so a new object stays invalid until both Mtitle and Mcontent are
        /// filled.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion //Factory Methods

        #region Data Access

        /// <summary>
        /// Filters on the mqmid column and takes element 0 of the result. It then copies all five
        /// columns into this instance with LoadProperty instead of calling the public setters.
        /// </summary>
        private void DataPortal_Fetch(Guid mqmid)
        {
            // GetManager keyed by the "ConnString" name shares a connection already open in the
            // same context, and leaving the using block releases this reference.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                lite.IQuery query = db.Query();
                query.Constrain("mqmid").Equal(mqmid);
                MQModel entity = db.Select<MQModel>(query)[0];

                //用新数据刷新当前类
                LoadProperty<Guid>(mqmidProperty, entity.mqmid);
                LoadProperty<string>(MtitleProperty, entity.Mtitle);
                LoadProperty<string>(McontentProperty, entity.Mcontent);
                LoadProperty<Guid>(AddUserProperty, entity.AddUser);
                LoadProperty<DateTime>(addtimeProperty, entity.AddTime);
            }
        }

        /// <summary>
        /// Deletion runs inside a System.Transactions TransactionScope and passes the key's
        /// registered property descriptor to the base DataPortal_Delete.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(mqmidProperty);
        }


        #endregion //Data Access
    }
}
