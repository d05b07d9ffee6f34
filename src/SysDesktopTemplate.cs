/*
 * Holds one SysDesktopTemplate row as a CSLA business object: a Guid key, a name, a source, a
 * height, an entity name, a parameter, two int fields, a sort number and three free strings. It
 * follows the same portal flow as the other entities here. New creates the object locally and
 * checks rules, Get fetches it by key, DataPortal_Fetch loads the row with a lite query and
 * LoadProperty, and deletion goes through the key inside a transaction. Five of the strings are
 * required and length-capped, while Sort, PageType, PowerType, TabTools, Region and More are not
 * validated.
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
    /// 桌面模板定义(SysDesktopTemplate)业务对象类。
    /// </summary>
    /// <remarks>
    /// 以下是此类使用到的数据表：
    /// <list type="bullet">
    /// <item>
    /// <description>SysDesktopTemplate</description>
    /// <description>桌面模板定义</description>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable]
    [BRARORIA.DBModule.TableAttribute("SysDesktopTemplate", "DeskTopTempID")]
    [lite.TableAttribute(Name = "SysDesktopTemplate")]
    public class SysDesktopTemplate : BaseEntity
    {

        #region Business Properties

        /// <summary>
        /// Registered once for the type under "DeskTopTempID". That string must match the property
        /// name for GetProperty, SetProperty and LoadProperty to resolve it.
        /// </summary>
        private static PropertyInfo<Guid> DeskTopTempIDProperty = RegisterProperty<Guid>(typeof(SysDesktopTemplate), new PropertyInfo<Guid>("DeskTopTempID"));
        /// <summary>
        /// This is the key column. Column, DataObjectField(true, true) and PK mark it, and the
        /// DBModule table attribute on the class names it as well.
        /// </summary>
        [Column]
        [DataObjectField(true, true)]
        [PK]
        public Guid DeskTopTempID
        {
            get { return GetProperty<Guid>(DeskTopTempIDProperty); }
            set { SetProperty<Guid>(DeskTopTempIDProperty, value); }
        }

        private static PropertyInfo<string> DeskTopTempNameProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("DeskTopTempName"));
        /// <summary>
        /// 模板名称
        /// </summary>
        [Column]
        public string DeskTopTempName
        {
            get { return GetProperty<string>(DeskTopTempNameProperty); }
            set { SetProperty<string>(DeskTopTempNameProperty, value); }
        }

        private static PropertyInfo<string> SrcProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("Src"));
        /// <summary>
        /// 组件源URL
        /// </summary>
        [Column]
        public string Src
        {
            get { return GetProperty<string>(SrcProperty); }
            set { SetProperty<string>(SrcProperty, value); }
        }

        /// <summary>
        /// Height is kept as text rather than a number, so a value such as "300" or "300px" is
        /// checked only for presence and for a length of at most 50.
        /// </summary>
        private static PropertyInfo<string> HeightProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("Height"));
        /// <summary>
        /// 组件显示高度
        /// </summary>
        [Column]
        public string Height
        {
            get { return GetProperty<string>(HeightProperty); }
            set { SetProperty<string>(HeightProperty, value); }
        }

        /// <summary>
        /// EntityName is required and capped at 50 characters, the same cap as Height.
        /// </summary>
        private static PropertyInfo<string> EntityNameProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("EntityName"));
        /// <summary>
        /// 实体编号
        /// </summary>
        [Column]
        public string EntityName
        {
            get { return GetProperty<string>(EntityNameProperty); }
            set { SetProperty<string>(EntityNameProperty, value); }
        }

        /// <summary>
        /// Parameter is required, so a template with nothing to pass still needs a non-empty string
        /// here; the cap is 150 characters.
        /// </summary>
        private static PropertyInfo<string> ParameterProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("Parameter"));
        /// <summary>
        /// 组件接收参数
        /// </summary>
        [Column]
        public string Parameter
        {
            get { return GetProperty<string>(ParameterProperty); }
            set { SetProperty<string>(ParameterProperty, value); }
        }

        /// <summary>
        /// Sort is an int with no rule, so a new object keeps the default 0 until it is set.
        /// </summary>
        private static PropertyInfo<int> SortProperty = RegisterProperty<int>(typeof(SysDesktopTemplate), new PropertyInfo<int>("Sort"));
        [Column]
        public int Sort
        {
            get { return GetProperty<int>(SortProperty); }
            set { SetProperty<int>(SortProperty, value); }
        }

        /// <summary>
        /// PageType and PowerType are stored as int, and no rule limits their values, so any int is
        /// accepted.
        /// </summary>
        private static PropertyInfo<int> PageTypeProperty = RegisterProperty<int>(typeof(SysDesktopTemplate), new PropertyInfo<int>("PageType"));
        /// <summary>
        /// 是否自定义模板
        /// </summary>
        [Column]
        public int PageType
        {
            get { return GetProperty<int>(PageTypeProperty); }
            set { SetProperty<int>(PageTypeProperty, value); }
        }

        private static PropertyInfo<int> PowerTypeProperty = RegisterProperty<int>(typeof(SysDesktopTemplate), new PropertyInfo<int>("PowerType"));
        /// <summary>
        /// 是否显示导航
        /// </summary>
        [Column]
        public int PowerType
        {
            get { return GetProperty<int>(PowerTypeProperty); }
            set { SetProperty<int>(PowerTypeProperty, value); }
        }

        /// <summary>
        /// TabTools, Region and More carry no rules at all. They may stay null or empty and have no
        /// length cap at the object level.
        /// </summary>
        private static PropertyInfo<string> TabToolsProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("TabTools"));
        /// <summary>
        /// 操作权限列表
        /// </summary>
        [Column]
        public string TabTools
        {
            get { return GetProperty<string>(TabToolsProperty); }
            set { SetProperty<string>(TabToolsProperty, value); }
        }

        private static PropertyInfo<string> RegionProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("Region"));
        /// <summary>
        /// 模板归属区
        /// </summary>
        [Column]
        public string Region
        {
            get { return GetProperty<string>(RegionProperty); }
            set { SetProperty<string>(RegionProperty, value); }
        }

        private static PropertyInfo<string> MoreProperty = RegisterProperty<string>(typeof(SysDesktopTemplate), new PropertyInfo<string>("More"));
        /// <summary>
        /// 附加属性
        /// </summary>
        [Column]
        public string More
        {
            get { return GetProperty<string>(MoreProperty); }
            set { SetProperty<string>(MoreProperty, value); }
        }

        #endregion //Business Properties
        #region Validation Rules

        /// <summary>
        /// Each required string is checked for a value and then for length. For example, a Src of
        /// 500 characters passes and one of 501 fails, and an empty string fails only the required
        /// rule, since the length rule skips empty values. Rules refer to properties by name, so a
        /// rename must also change these strings.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // DeskTopTempName
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("DeskTopTempName"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DeskTopTempName", 100));
            // Src
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Src"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Src", 500));
            // Height
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Height"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Height", 50));
            // EntityName
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("EntityName"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EntityName", 50));
            // Parameter
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Parameter"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Parameter", 150));
        }

        #endregion //Validation Rules
        #region Factory Methods

        public SysDesktopTemplate()
        { 
        }

        /// <summary>
        /// 创建一个新对象。
        /// </summary>
        public static SysDesktopTemplate New()
        {
            // The portal calls DataPortal_Create, which runs here because of RunLocal.
            return DataPortal.Create<SysDesktopTemplate>();
        }

        /// <summary>
        /// 获取一个已存在的对象。
        /// </summary>
        public static SysDesktopTemplate Get(Guid DeskTopTempID)
        {
            return DataPortal.Fetch<SysDesktopTemplate>(new SingleLazyCriteria<SysDesktopTemplate, Guid>(DeskTopTempID, false));
        }

        /// <summary>
        /// 删除对象。
        /// </summary>
        public static void Delete(Guid DeskTopTempID)
        {
            DataPortal.Delete(new SingleCriteria<SysDesktopTemplate, Guid>(DeskTopTempID));
        }
        /// <summary>
        /// Runs without any data access. CheckRules marks all five required strings broken on a
        /// blank object, so IsValid stays false until DeskTopTempName, Src, Height, EntityName and
        /// Parameter are all set.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion //Factory Methods

        #region Data Access

        /// <summary>
        /// Queries by DeskTopTempID and uses element 0 of the result. The twelve LoadProperty calls
        /// then copy each column onto this instance, in declaration order, without going through
        /// the public setters.
        /// </summary>
        private void DataPortal_Fetch(Guid DeskTopTempID)
        {
            // The connection is shared by name within the current context, and the using block
            // releases this reference when the copy is done.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                lite.IQuery query = db.Query();
                query.Constrain("DeskTopTempID").Equal(DeskTopTempID);
                SysDesktopTemplate entity = db.Select<SysDesktopTemplate>(query)[0];

                //用新数据刷新当前类
                LoadProperty<Guid>(DeskTopTempIDProperty, entity.DeskTopTempID);
                LoadProperty<string>(DeskTopTempNameProperty, entity.DeskTopTempName);
                LoadProperty<string>(SrcProperty, entity.Src);
                LoadProperty<string>(HeightProperty, entity.Height);
                LoadProperty<string>(EntityNameProperty, entity.EntityName);
                LoadProperty<string>(ParameterProperty, entity.Parameter);
                LoadProperty<int>(SortProperty, entity.Sort);
                LoadProperty<int>(PageTypeProperty, entity.PageType);
                LoadProperty<int>(PowerTypeProperty, entity.PowerType);
                LoadProperty<string>(TabToolsProperty, entity.TabTools);
                LoadProperty<string>(RegionProperty, entity.Region);
                LoadProperty<string>(MoreProperty, entity.More);
            }
        }

        /// <summary>
        /// The delete is wrapped in a TransactionScope, and the key's registered property
        /// descriptor is passed to the base DataPortal_Delete.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(DeskTopTempIDProperty);
        }


        #endregion //Data Access
    }
}
