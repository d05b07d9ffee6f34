/*
 * Maps one V_UserMq400 row, keyed by UserID, to a CSLA business object with nineteen managed
 * properties covering account fields, validity dates, flags, department data and phone numbers.
 * Validation applies only to the nine string properties, each required and length-capped; the
 * Guid, DateTime and Boolean fields go unchecked. New creates the object locally and checks all
 * rules. Get opens the named SQL connection and copies the first row matching UserID with
 * LoadProperty, and deletion works by key inside a transaction scope. Setters go through
 * SetProperty, so an edit marks the object dirty and reruns that property's rules.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 数据对象，与 V_UserMq400 表对应
    /// </summary>
    [Serializable]
    [lite.Table(Name = "V_UserMq400")]
    [BRARORIA.DBModule.Table("V_UserMq400", "UserID")]
    public class V_UserMq400 : DBModule.BaseEntity
    {
        #region 公共属性


        /// <summary>
        /// UserID is the lookup key for Get and for the fetch query. DataObjectField flags it as
        /// primary key and identity for data-binding tools.
        /// </summary>
        private static PropertyInfo<Guid> UserIDProperty = RegisterProperty<Guid>(typeof(V_UserMq400), new PropertyInfo<Guid>("UserID"));
        /// <summary>
        /// 维护标识
        /// </summary>
        [lite.Column]
        [System.ComponentModel.DataObjectField(true, true)]
        [lite.PK()]
        public Guid UserID
        {
            get { return GetProperty<Guid>(UserIDProperty); }
            set { SetProperty<Guid>(UserIDProperty, value); }
        }

        /// <summary>
        /// EmpID, CustomerID and DeptID are Guids with no rules, so an unset link reads as
        /// Guid.Empty rather than null.
        /// </summary>
        private static PropertyInfo<Guid> EmpIDProperty = RegisterProperty<Guid>(typeof(V_UserMq400), new PropertyInfo<Guid>("EmpID"));
        /// <summary>
        /// 员工标识
        /// </summary>
        [lite.Column]
        public Guid EmpID
        {
            get { return GetProperty<Guid>(EmpIDProperty); }
            set { SetProperty<Guid>(EmpIDProperty, value); }
        }

        private static PropertyInfo<Guid> CustomerIDProperty = RegisterProperty<Guid>(typeof(V_UserMq400), new PropertyInfo<Guid>("CustomerID"));
        /// <summary>
        /// 客户（客户端）标识
        /// </summary>
        [lite.Column]
        public Guid CustomerID
        {
            get { return GetProperty<Guid>(CustomerIDProperty); }
            set { SetProperty<Guid>(CustomerIDProperty, value); }
        }

        /// <summary>
        /// LoginName is separate from the key: the fetch looks users up only by UserID, never by
        /// this name.
        /// </summary>
        private static PropertyInfo<String> LoginNameProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("LoginName"));
        /// <summary>
        /// 登录名
        /// </summary>
        [lite.Column]
        public string LoginName
        {
            get { return GetProperty<String>(LoginNameProperty); }
            set { SetProperty<String>(LoginNameProperty, value); }
        }

        private static PropertyInfo<Guid> DeptIDProperty = RegisterProperty<Guid>(typeof(V_UserMq400), new PropertyInfo<Guid>("DeptID"));
        /// <summary>
        /// 用户主所属机构ID
        /// </summary>
        [lite.Column]
        public Guid DeptID
        {
            get { return GetProperty<Guid>(DeptIDProperty); }
            set { SetProperty<Guid>(DeptIDProperty, value); }
        }

        private static PropertyInfo<String> NameProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("Name"));
        /// <summary>
        /// 中文姓名
        /// </summary>
        [lite.Column]
        public string Name
        {
            get { return GetProperty<String>(NameProperty); }
            set { SetProperty<String>(NameProperty, value); }
        }

        private static PropertyInfo<String> EmailProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("Email"));
        /// <summary>
        /// 电邮地址
        /// </summary>
        [lite.Column]
        public string Email
        {
            get { return GetProperty<String>(EmailProperty); }
            set { SetProperty<String>(EmailProperty, value); }
        }

        /// <summary>
        /// Held exactly as loaded from the row. It is required and at most 50 characters, and this
        /// class applies no transformation.
        /// </summary>
        private static PropertyInfo<String> PasswordProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("Password"));
        /// <summary>
        /// 预订登录密码（加密返回）
        /// </summary>
        [lite.Column]
        public string Password
        {
            get { return GetProperty<String>(PasswordProperty); }
            set { SetProperty<String>(PasswordProperty, value); }
        }

        /// <summary>
        /// CreateDate carries no rule and is loaded as stored; New does not set it.
        /// </summary>
        private static PropertyInfo<DateTime> CreateDateProperty = RegisterProperty<DateTime>(typeof(V_UserMq400), new PropertyInfo<DateTime>("CreateDate"));
        /// <summary>
        /// 该用户创建日期
        /// </summary>
        [lite.Column]
        public DateTime CreateDate
        {
            get { return GetProperty<DateTime>(CreateDateProperty); }
            set { SetProperty<DateTime>(CreateDateProperty, value); }
        }

        /// <summary>
        /// IsOutsite, IsExpire and IsOnKey are plain Booleans with no rules, and they read false
        /// when unset.
        /// </summary>
        private static PropertyInfo<Boolean> IsOutsiteProperty = RegisterProperty<Boolean>(typeof(V_UserMq400), new PropertyInfo<Boolean>("IsOutsite"));
        /// <summary>
        /// 是否需要通过CTS验证才能访问（用于CTS分离化部署的WEB框架）
        /// </summary>
        [lite.Column]
        public bool IsOutsite
        {
            get { return GetProperty<Boolean>(IsOutsiteProperty); }
            // Boolean setters also go through SetProperty, so toggling a flag marks the object
            // dirty.
            set { SetProperty<Boolean>(IsOutsiteProperty, value); }
        }

        /// <summary>
        /// EffectDate and ExpireDate are independent: no rule ties them to each other or to
        /// IsExpire, and nothing in this class keeps them consistent.
        /// </summary>
        private static PropertyInfo<DateTime> EffectDateProperty = RegisterProperty<DateTime>(typeof(V_UserMq400), new PropertyInfo<DateTime>("EffectDate"));
        /// <summary>
        /// 用户生效日期（指登录系统有效）
        /// </summary>
        [lite.Column]
        public DateTime EffectDate
        {
            get { return GetProperty<DateTime>(EffectDateProperty); }
            set { SetProperty<DateTime>(EffectDateProperty, value); }
        }

        private static PropertyInfo<DateTime> ExpireDateProperty = RegisterProperty<DateTime>(typeof(V_UserMq400), new PropertyInfo<DateTime>("ExpireDate"));
        /// <summary>
        /// 用户到期日期（指系统登录有效截止日期）
        /// </summary>
        [lite.Column]
        public DateTime ExpireDate
        {
            get { return GetProperty<DateTime>(ExpireDateProperty); }
            set { SetProperty<DateTime>(ExpireDateProperty, value); }
        }

        private static PropertyInfo<Boolean> IsExpireProperty = RegisterProperty<Boolean>(typeof(V_UserMq400), new PropertyInfo<Boolean>("IsExpire"));
        /// <summary>
        /// 是否失效
        /// </summary>
        [lite.Column]
        public bool IsExpire
        {
            get { return GetProperty<Boolean>(IsExpireProperty); }
            set { SetProperty<Boolean>(IsExpireProperty, value); }
        }

        /// <summary>
        /// IkeySN is required, so a user without a value here fails validation even when IsOnKey is
        /// false.
        /// </summary>
        private static PropertyInfo<String> IkeySNProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("IkeySN"));
        /// <summary>
        /// 身份key唯一号（身份key绑定人员后，身份key才有权限操作系统）
        /// </summary>
        [lite.Column]
        public string IkeySN
        {
            get { return GetProperty<String>(IkeySNProperty); }
            set { SetProperty<String>(IkeySNProperty, value); }
        }

        private static PropertyInfo<Boolean> IsOnKeyProperty = RegisterProperty<Boolean>(typeof(V_UserMq400), new PropertyInfo<Boolean>("IsOnKey"));
        /// <summary>
        /// 是否需要CTS key验证登录
        /// </summary>
        [lite.Column]
        public bool IsOnKey
        {
            get { return GetProperty<Boolean>(IsOnKeyProperty); }
            set { SetProperty<Boolean>(IsOnKeyProperty, value); }
        }

        /// <summary>
        /// DeptName is required at 1 to 50 characters, while DeptID, a Guid, has no rule at all.
        /// </summary>
        private static PropertyInfo<String> DeptNameProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("DeptName"));
        /// <summary>
        /// 机构名称
        /// </summary>
        [lite.Column]
        public string DeptName
        {
            get { return GetProperty<String>(DeptNameProperty); }
            set { SetProperty<String>(DeptNameProperty, value); }
        }

        /// <summary>
        /// DeptIds must not be blank, but its cap is int.MaxValue, which no .NET string can exceed,
        /// so only the required rule can fail.
        /// </summary>
        private static PropertyInfo<String> DeptIdsProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("DeptIds"));
        /// <summary>
        /// DeptIds
        /// </summary>
        [lite.Column]
        public string DeptIds
        {
            get { return GetProperty<String>(DeptIdsProperty); }
            set { SetProperty<String>(DeptIdsProperty, value); }
        }

        /// <summary>
        /// Mobile and mphone are separate columns capped at 129 and 16 characters. Both are
        /// required, so a user needs a value in each to pass validation.
        /// </summary>
        private static PropertyInfo<String> MobileProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("Mobile"));
        /// <summary>
        /// 官方设为统一授权短信联系电话号，此外存储以兼容老数据
        /// </summary>
        [lite.Column]
        public string Mobile
        {
            get { return GetProperty<String>(MobileProperty); }
            set { SetProperty<String>(MobileProperty, value); }
        }

        private static PropertyInfo<String> mphoneProperty = RegisterProperty<String>(typeof(V_UserMq400), new PropertyInfo<String>("mphone"));
        /// <summary>
        /// 手机号
        /// </summary>
        [lite.Column]
        public string mphone
        {
            get { return GetProperty<String>(mphoneProperty); }
            set { SetProperty<String>(mphoneProperty, value); }
        }
        #endregion
 

        #region 构造函数，工厂方法

        /// <summary>
        /// The data portal creates instances through this parameterless constructor before calling
        /// DataPortal_Create or DataPortal_Fetch.
        /// </summary>
        public V_UserMq400()
        {

        }

        /// <summary>
        /// 建立新对象。
        /// </summary>
        public static V_UserMq400 New()
        {
            // Goes to the RunLocal DataPortal_Create, so the new object is built without a
            // database round trip.
            return DataPortal.Create<V_UserMq400>();
        }

        /// <summary>
        /// 根据传入参数查找数据。
        /// </summary>
        public static V_UserMq400 Get(Guid UserID)
        {
            // Wraps UserID in a criteria object; the fetch below resolves it to one row by that
            // key.
            return DataPortal.Fetch<V_UserMq400>(new SingleLazyCriteria<V_UserMq400, Guid>(UserID, false));
        }

        /// <summary>
        /// 根据传入参数删除数据。
        /// </summary>
        public static void Delete(Guid UserID)
        {
            // Deletes by the key without loading the object.
            DataPortal.Delete(new SingleCriteria<V_UserMq400, Guid>(UserID));
        }

        #endregion

        #region 规则

        /// <summary>
        /// 业务和验证规则
        /// </summary>
        protected override void AddBusinessRules()
        {
           

            // Rules attach by property-name strings, so renaming a property means editing its
            // string here too. LoginName accepts 1 to 100 characters: 100 passes, 101 fails.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LoginName");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LoginName", 100));

            // Name is capped at 20 characters, the tightest limit here after mphone's 16.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Name");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Name", 20));

            // Email is checked only for presence and a length of at most 255; no format rule
            // applies.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Email");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Email", 255));

            // Password shares its 50-character cap with IkeySN and DeptName.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Password");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Password", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "IkeySN");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("IkeySN", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DeptName");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("DeptName", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DeptIds");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("DeptIds", int.MaxValue));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Mobile");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Mobile", 129));

            // mphone has the tightest cap in this class, 16 characters, so a 17-character number
            // fails.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "mphone");

            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("mphone", 16));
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

            // Checking all rules on creation leaves all nine required strings broken, so IsValid
            // stays false until every one has a value.
            ValidationRules.CheckRules();
        }


        /// <summary>
        /// 当获取对象时，进行设置。
        /// 远程调用后台代码。
        /// </summary>
        private void DataPortal_Fetch(Guid  UserID)
        {
            // The manager for "ConnString" is shared by nested calls within one data portal
            // operation and released when the using block ends.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                // The ORM database object runs over the managed connection opened for this block.
                var db = OpenExpressApp.ORM.DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                // The column name is a string that must match the key column; the match on UserID
                // is exact.
                q.Constrain("UserID").Equal(UserID);
                // Only the first match is used. With no row, indexing element 0 throws, so Get on
                // an unknown UserID raises an exception rather than returning an empty user.
                var data = db.Select<V_UserMq400>(q)[0];
                // LoadProperty sets each of the nineteen fields without marking the object dirty
                // or running rules. A field left out here keeps its default after Get.
                LoadProperty<Guid>(UserIDProperty, data.UserID);
                LoadProperty<Guid>(EmpIDProperty, data.EmpID);
                LoadProperty<Guid>(CustomerIDProperty, data.CustomerID);
                LoadProperty<String>(LoginNameProperty, data.LoginName);
                LoadProperty<Guid>(DeptIDProperty, data.DeptID);
                LoadProperty<String>(NameProperty, data.Name);
                LoadProperty<String>(EmailProperty, data.Email);
                LoadProperty<String>(PasswordProperty, data.Password);
                LoadProperty<DateTime>(CreateDateProperty, data.CreateDate);
                LoadProperty<Boolean>(IsOutsiteProperty, data.IsOutsite);
                LoadProperty<DateTime>(EffectDateProperty, data.EffectDate);
                LoadProperty<DateTime>(ExpireDateProperty, data.ExpireDate);
                LoadProperty<Boolean>(IsExpireProperty, data.IsExpire);
                LoadProperty<String>(IkeySNProperty, data.IkeySN);
                LoadProperty<Boolean>(IsOnKeyProperty, data.IsOnKey);
                LoadProperty<String>(DeptNameProperty, data.DeptName);
                LoadProperty<String>(DeptIdsProperty, data.DeptIds);
                LoadProperty<String>(MobileProperty, data.Mobile);
                LoadProperty<String>(mphoneProperty, data.mphone); 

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
            this.DataPortal_Delete(UserIDProperty);
        }
        #endregion

    }



}
