/*
 * Represents one V_MQReback row as a CSLA business object keyed by the Guid mrid, holding ShouJi,
 * neirong, kuozhanhao, a JieShouShi time, UName, NiCheng, IsDafu and a DafuID Guid. Static New,
 * Get and Delete route through DataPortal. DataPortal_Create checks rules on the caller's side,
 * DataPortal_Fetch reads the matching row through a lite query and copies nine columns in with
 * LoadProperty, and DataPortal_DeleteSelf deletes by key inside a TransactionScope. Five strings
 * are validated, while IsDafu, JieShouShi and DafuID are not.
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
    /// (V_MQReback)业务对象类。
    /// </summary>
    /// <remarks>
    /// 以下是此类使用到的数据表：
    /// <list type="bullet">
    /// <item>
    /// <description>V_MQReback</description>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable]
    [BRARORIA.DBModule.TableAttribute("V_MQReback", "mrid")]
    [lite.TableAttribute(Name = "V_MQReback")]
    public class V_MQReback : BaseEntity
    {

        #region Business Properties

        /// <summary>
        /// Registered under "mrid", the key named in the DBModule table attribute and used by the
        /// fetch filter. The string must match the property name.
        /// </summary>
        private static PropertyInfo<Guid> mridProperty = RegisterProperty<Guid>(typeof(V_MQReback), new PropertyInfo<Guid>("mrid"));
        /// <summary>
        /// This is the key, marked by PK, Column and DataObjectField(true, true).
        /// </summary>
        [PK]
        [Column]
        [DataObjectField(true, true)]
        public Guid mrid
        {
            get { return GetProperty<Guid>(mridProperty); }
            set { SetProperty<Guid>(mridProperty, value); }
        }

        private static PropertyInfo<string> ShouJiProperty = RegisterProperty<string>(typeof(V_MQReback), new PropertyInfo<string>("ShouJi"));
        /// <summary>
        /// 发送手机
        /// </summary>
        [Column]
        public string ShouJi
        {
            get { return GetProperty<string>(ShouJiProperty); }
            set { SetProperty<string>(ShouJiProperty, value); }
        }

        private static PropertyInfo<string> neirongProperty = RegisterProperty<string>(typeof(V_MQReback), new PropertyInfo<string>("neirong"));
        /// <summary>
        /// 发送内容
        /// </summary>
        [Column]
        public string neirong
        {
            get { return GetProperty<string>(neirongProperty); }
            set { SetProperty<string>(neirongProperty, value); }
        }

        /// <summary>
        /// kuozhanhao is held as text, so leading zeros in a value survive. It is required and
        /// capped at 20 characters.
        /// </summary>
        private static PropertyInfo<string> kuozhanhaoProperty = RegisterProperty<string>(typeof(V_MQReback), new PropertyInfo<string>("kuozhanhao"));
        /// <summary>
        /// 扩展号
        /// </summary>
        [Column]
        public string kuozhanhao
        {
            get { return GetProperty<string>(kuozhanhaoProperty); }
            set { SetProperty<string>(kuozhanhaoProperty, value); }
        }

        /// <summary>
        /// JieShouShi is a DateTime with no rule, so an unset value keeps DateTime's default.
        /// </summary>
        private static PropertyInfo<DateTime> JieShouShiProperty = RegisterProperty<DateTime>(typeof(V_MQReback), new PropertyInfo<DateTime>("JieShouShi"));
        /// <summary>
        /// 客户端接收的时间
        /// </summary>
        [Column]
        public DateTime JieShouShi
        {
            get { return GetProperty<DateTime>(JieShouShiProperty); }
            set { SetProperty<DateTime>(JieShouShiProperty, value); }
        }

        private static PropertyInfo<string> UNameProperty = RegisterProperty<string>(typeof(V_MQReback), new PropertyInfo<string>("UName"));
        [Column]
        public string UName
        {
            get { return GetProperty<string>(UNameProperty); }
            set { SetProperty<string>(UNameProperty, value); }
        }

        private static PropertyInfo<string> NiChengProperty = RegisterProperty<string>(typeof(V_MQReback), new PropertyInfo<string>("NiCheng"));
        [Column]
        public string NiCheng
        {
            get { return GetProperty<string>(NiChengProperty); }
            set { SetProperty<string>(NiChengProperty, value); }
        }

        /// <summary>
        /// IsDafu is held as a string rather than a bool and has no rule, so any text, null
        /// included, is accepted.
        /// </summary>
        private static PropertyInfo<string> IsDafuProperty = RegisterProperty<string>(typeof(V_MQReback), new PropertyInfo<string>("IsDafu"));
        [Column]
        public string IsDafu
        {
            get { return GetProperty<string>(IsDafuProperty); }
            set { SetProperty<string>(IsDafuProperty, value); }
        }

        /// <summary>
        /// DafuID has no rule, so any Guid is accepted.
        /// </summary>
        private static PropertyInfo<Guid> DafuIDProperty = RegisterProperty<Guid>(typeof(V_MQReback), new PropertyInfo<Guid>("DafuID"));
        [Column]
        public Guid DafuID
        {
            get { return GetProperty<Guid>(DafuIDProperty); }
            set { SetProperty<Guid>(DafuIDProperty, value); }
        }

        #endregion //Business Properties
        #region Validation Rules

        /// <summary>
        /// Five strings must be non-empty. Phone, extension and NiCheng allow at most 20 characters
        /// each, UName 30 as in every view; content allows 200.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // ShouJi
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("ShouJi"));
            // A ShouJi of 20 characters passes and one of 21 fails.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShouJi", 20));
            // neirong
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("neirong"));
            // A neirong of 200 characters passes and one of 201 fails. An empty string fails only
            // the required rule, because the length rule skips empty values.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("neirong", 200));
            // kuozhanhao
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("kuozhanhao"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("kuozhanhao", 20));
            // UName
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("UName"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UName", 30));
            // NiCheng
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("NiCheng"));
            // Rules are bound by property-name strings, so renaming NiCheng or any other validated
            // property means updating these strings as well.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NiCheng", 20));
        }

        #endregion //Validation Rules
        #region Factory Methods

        public V_MQReback()
        {
        }

        /// <summary>
        /// 创建一个新对象。
        /// </summary>
        public static V_MQReback New()
        {
            // The portal routes creation to DataPortal_Create, which runs locally.
            return DataPortal.Create<V_MQReback>();
        }

        /// <summary>
        /// 获取一个已存在的对象。
        /// </summary>
        public static V_MQReback Get(Guid mrid)
        {
            return DataPortal.Fetch<V_MQReback>(new SingleLazyCriteria<V_MQReback, Guid>(mrid, false));
        }

        /// <summary>
        /// 删除对象。
        /// </summary>
        public static void Delete(Guid mrid)
        {
            DataPortal.Delete(new SingleCriteria<V_MQReback, Guid>(mrid));
        }
        /// <summary>
        /// Runs without data access. CheckRules breaks all five required rules on a blank object,
        /// so IsValid stays false until ShouJi, neirong, kuozhanhao, UName and NiCheng are set.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion //Factory Methods

        #region Data Access

        /// <summary>
        /// Filters on mrid and takes element 0 of the selected list. The nine LoadProperty calls
        /// then copy every column in, bypassing the public setters.
        /// </summary>
        private void DataPortal_Fetch(Guid mrid)
        {
            // Shares a connection opened under "ConnString" in the current context, and the using
            // block releases it after the copy.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                lite.IQuery query = db.Query();
                query.Constrain("mrid").Equal(mrid);
                V_MQReback entity = db.Select<V_MQReback>(query)[0];

                //用新数据刷新当前类
                LoadProperty<Guid>(mridProperty, entity.mrid);
                LoadProperty<string>(ShouJiProperty, entity.ShouJi);
                LoadProperty<string>(neirongProperty, entity.neirong);
                LoadProperty<string>(kuozhanhaoProperty, entity.kuozhanhao);
                LoadProperty<DateTime>(JieShouShiProperty, entity.JieShouShi);
                LoadProperty<string>(UNameProperty, entity.UName);
                LoadProperty<string>(NiChengProperty, entity.NiCheng);
                LoadProperty<string>(IsDafuProperty, entity.IsDafu);
                LoadProperty<Guid>(DafuIDProperty, entity.DafuID);
            }
        }

        /// <summary>
        /// Deletion is wrapped in a TransactionScope, with the key's registered property descriptor
        /// passed to the base DataPortal_Delete.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(mridProperty);
        }


        #endregion //Data Access
    }
}
