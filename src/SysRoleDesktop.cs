/*
 * Maps one row of the SysRoleDesktop table to a CSLA business object keyed by RoleDesktopID. It
 * holds the Guids DeskTopTempID and RoleId, the text values DeskTopName, Src, Height, Region,
 * TabTools and More, and the ints Sort, PageType and PowerType. Every column is a registered CSLA
 * property, so values live in the field manager and setters run rules and mark the object dirty.
 * Only DeskTopName and Height carry validation, both required and length-capped, and
 * DataPortal_Create checks them immediately. New, Get and Delete go through the CSLA DataPortal,
 * and DataPortal_Fetch copies a row found by key into the object without running rules.
 */
using System;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Reflection;


using lite;

using OpenExpressApp.ORM;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;

using BRARORIA.DBModule;



namespace BRARORIA.SYS.Library
{
	/// <summary>
    /// SysRoleDesktop（角色桌面表）。
	/// </summary>
	[Serializable]
	[BRARORIA.DBModule.Table("SysRoleDesktop", "RoleDesktopID")]
	[lite.Table(Name = "SysRoleDesktop")]
	public class SysRoleDesktop : BaseEntity
	{
		#region Business Properties

		/// <summary>
		/// Maintains metadata about RoleDesktopID property.
		/// </summary>
		private static PropertyInfo<Guid> RoleDesktopIDProperty = RegisterProperty<Guid>(typeof(SysRoleDesktop), new PropertyInfo<Guid>("RoleDesktopID"));

		/// <summary>
		/// 获取和设置RoleDesktopID值。
		/// </summary>
		[PK]
		[DataObjectField(true, true)]
		[Column]
		public Guid RoleDesktopID
		{
			// Read from CSLA's field manager under RoleDesktopIDProperty.
			get { return GetProperty<Guid>(RoleDesktopIDProperty); }
			// Setting the key marks the object dirty, like any other property.
			set { SetProperty<Guid>(RoleDesktopIDProperty, value); }
		}

		/// <summary>
		/// Maintains metadata about DeskTopTempID property.
		/// </summary>
		private static PropertyInfo<Guid> DeskTopTempIDProperty = RegisterProperty<Guid>(typeof(SysRoleDesktop), new PropertyInfo<Guid>("DeskTopTempID"));
		
		/// <summary>
		/// 获取和设置DeskTopTempID值。
		/// </summary>
		[Column]
		public Guid DeskTopTempID
		{
			get { return GetProperty<Guid>(DeskTopTempIDProperty); }
			set { SetProperty<Guid>(DeskTopTempIDProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about DeskTopName property.
		/// </summary>
		private static PropertyInfo<string> DeskTopNameProperty = RegisterProperty<string>(typeof(SysRoleDesktop), new PropertyInfo<string>("DeskTopName"));
		
		/// <summary>
		/// 获取和设置DeskTopName值。
		/// </summary>
		[Column]
		public string DeskTopName
		{
			// DeskTopName is one of two properties with rules attached, so each change re-runs its
			// required and 100-character checks.
			get { return GetProperty<string>(DeskTopNameProperty); }
			set { SetProperty<string>(DeskTopNameProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about Src property.
		/// </summary>
		private static PropertyInfo<string> SrcProperty = RegisterProperty<string>(typeof(SysRoleDesktop), new PropertyInfo<string>("Src"));
		
		/// <summary>
		/// 获取和设置Src值。
		/// </summary>
		[Column]
		public string Src
		{
			get { return GetProperty<string>(SrcProperty); }
			set { SetProperty<string>(SrcProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about Height property.
		/// </summary>
		private static PropertyInfo<string> HeightProperty = RegisterProperty<string>(typeof(SysRoleDesktop), new PropertyInfo<string>("Height"));
		
		/// <summary>
		/// 获取和设置Height值。
		/// </summary>
		[Column]
		public string Height
		{
			// Height is stored as a string, not a number, and AddBusinessRules limits it to 50
			// characters.
			get { return GetProperty<string>(HeightProperty); }
			set { SetProperty<string>(HeightProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about RoleId property.
		/// </summary>
		private static PropertyInfo<Guid> RoleIdProperty = RegisterProperty<Guid>(typeof(SysRoleDesktop), new PropertyInfo<Guid>("RoleId"));
		
		/// <summary>
		/// 获取和设置RoleId值。
		/// </summary>
		[Column]
		public Guid RoleId
		{
			get { return GetProperty<Guid>(RoleIdProperty); }
			set { SetProperty<Guid>(RoleIdProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about Sort property.
		/// </summary>
		private static PropertyInfo<int> SortProperty = RegisterProperty<int>(typeof(SysRoleDesktop), new PropertyInfo<int>("Sort"));
		
		/// <summary>
		/// 获取和设置Sort值。
		/// </summary>
		[Column]
		public int Sort
		{
			// Sort, PageType and PowerType are ints with no rules in this class, so 0 and negative
			// values are accepted.
			get { return GetProperty<int>(SortProperty); }
			set { SetProperty<int>(SortProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about PageType property.
		/// </summary>
		private static PropertyInfo<int> PageTypeProperty = RegisterProperty<int>(typeof(SysRoleDesktop), new PropertyInfo<int>("PageType"));
		
		/// <summary>
		/// 获取和设置PageType值。
		/// </summary>
		[Column]
		public int PageType
		{
			get { return GetProperty<int>(PageTypeProperty); }
			set { SetProperty<int>(PageTypeProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about PowerType property.
		/// </summary>
		private static PropertyInfo<int> PowerTypeProperty = RegisterProperty<int>(typeof(SysRoleDesktop), new PropertyInfo<int>("PowerType"));
		
		/// <summary>
		/// 获取和设置PowerType值。
		/// </summary>
		[Column]
		public int PowerType
		{
			get { return GetProperty<int>(PowerTypeProperty); }
			set { SetProperty<int>(PowerTypeProperty, value); }
		}

        /// <summary>
        /// Maintains metadata about Region property.
        /// </summary>
        private static PropertyInfo<string> RegionProperty = RegisterProperty<string>(typeof(SysRoleDesktop), new PropertyInfo<string>("Region"));

        /// <summary>
        /// 获取和设置Region值。
        /// </summary>
        [Column]
        public string Region
        {
            // Region, TabTools and More have no rules, so null, empty or text of any length is
            // accepted here.
            get { return GetProperty<string>(RegionProperty); }
            set { SetProperty<string>(RegionProperty, value); }
        }
		
		/// <summary>
		/// Maintains metadata about TabTools property.
		/// </summary>
		private static PropertyInfo<string> TabToolsProperty = RegisterProperty<string>(typeof(SysRoleDesktop), new PropertyInfo<string>("TabTools"));
		
		/// <summary>
		/// 获取和设置TabTools值。
		/// </summary>
		[Column]
		public string TabTools
		{
			get { return GetProperty<string>(TabToolsProperty); }
			set { SetProperty<string>(TabToolsProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about More property.
		/// </summary>
		private static PropertyInfo<string> MoreProperty = RegisterProperty<string>(typeof(SysRoleDesktop), new PropertyInfo<string>("More"));
		
		/// <summary>
		/// 获取和设置More值。
		/// </summary>
		[Column]
		public string More
		{
			get { return GetProperty<string>(MoreProperty); }
			set { SetProperty<string>(MoreProperty, value); }
		}
		#endregion

		#region Business Methods

        /// <summary>
        /// 添加业务规则。
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Rules bind by the property name as a string; renaming DeskTopName must update this
            // string, or the rule stops matching.
            ValidationRules.AddRule(CommonRules.StringRequired, "DeskTopName");

            // A name of exactly 100 characters passes, while 101 characters is a broken rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DeskTopName", 100));

            // Height must be non-empty even though it holds a size as text; for example, "300"
            // passes both Height rules.
            ValidationRules.AddRule(CommonRules.StringRequired, "Height");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Height", 50));

        }

		#endregion

		#region Factory Methods

        /// <summary>
        /// 创建SysRoleDesktop类的新实例。
        /// </summary>
        public SysRoleDesktop()
        { /* Require use of factory methods */ }
		
		/// <summary>
        /// 创建SysRoleDesktop类的新实例。
		/// </summary>
		/// <returns>SysRoleDesktop实体对象。</returns>
		public static SysRoleDesktop New()
		{
			// Goes through DataPortal_Create, so the new object already reports DeskTopName and
			// Height as broken required rules.
			return DataPortal.Create<SysRoleDesktop>();
		}

        /// <summary>
        /// 获取指定lite.PKValue值的对象。
        /// </summary>
        /// <param name="RoleDesktopID">lite.PKValue值。</param>
        /// <returns>SysRoleDesktop实体对象。</returns>
        public static SysRoleDesktop Get(Guid RoleDesktopID)
        {
            // Wraps the key in a criteria object for the data portal and returns the fetched
            // object unchanged.
            return DataPortal.Fetch<SysRoleDesktop>(new SingleLazyCriteria<SysRoleDesktop, Guid>(RoleDesktopID, false));
        }

        /// <summary>
        /// 将对象删除。
        /// </summary>
        /// <param name="RoleDesktopID">SysRoleDesktop实体对象唯一标识。</param>
        public static void Delete(Guid RoleDesktopID)
        {
            // Deletes by key without creating or loading an instance.
            DataPortal.Delete(new SingleCriteria<SysRoleDesktop, Guid>(RoleDesktopID));
        }

        /// <summary>
        /// Creation stays on the calling side because it touches no database.
        /// </summary>
        [RunLocal]
		protected override void DataPortal_Create()
		{
			// Checking rules here keeps IsValid false until both DeskTopName and Height are filled
			// in.
			ValidationRules.CheckRules();
		}

        private void DataPortal_Fetch(Guid RoleDesktopID)
        {
            // A connection under the name ConnString is shared with other code using the same name
            // in this context, and it is released when the using block ends.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                IQuery query = db.Query();
                // RoleDesktopID is the key, so the filter matches at most one row.
                query.Constrain("RoleDesktopID").Equal(RoleDesktopID);
                // Only the first row is read, and its values are then copied field by field onto
                // this instance.
                SysRoleDesktop entity = db.Select<SysRoleDesktop>(query)[0];
                // LoadProperty bypasses rules and dirty tracking, so a fetched object starts
                // unchanged even if stored text breaks a length rule.
                LoadProperty<Guid>(SysRoleDesktop.RoleDesktopIDProperty, entity.RoleDesktopID);
                LoadProperty<Guid>(SysRoleDesktop.DeskTopTempIDProperty, entity.DeskTopTempID);
                LoadProperty<string>(SysRoleDesktop.DeskTopNameProperty, entity.DeskTopName);
                LoadProperty<string>(SrcProperty, entity.Src);
                LoadProperty<string>(HeightProperty, entity.Height);
                LoadProperty<Guid>(RoleIdProperty, entity.RoleId);
                LoadProperty<int>(SortProperty, entity.Sort);
                LoadProperty<int>(PageTypeProperty, entity.PageType);
                LoadProperty<int>(PowerTypeProperty, entity.PowerType);
                LoadProperty<string>(RegionProperty, entity.Region);
                LoadProperty<string>(TabToolsProperty, entity.TabTools);
                // All twelve registered properties are loaded; a property added to the class must
                // also be loaded here, or it stays at its default after a fetch.
                LoadProperty<string>(MoreProperty, entity.More);
            }
        }

        /// <summary>
        /// The delete runs in a TransactionScope, so it commits or rolls back as one unit.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Passes the key property's registered metadata to DataPortal_Delete.
            DataPortal_Delete(RoleDesktopIDProperty);
        }

		#endregion
	}
}
