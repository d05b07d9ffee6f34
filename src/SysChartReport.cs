/*
 * Maps one SysChartReport row onto a CSLA business object, holding its ten fields as registered
 * static PropertyInfo entries that are read through GetProperty and written through SetProperty.
 * AddBusinessRules makes each of the five string fields required and caps its length.
 * DataPortal_Create runs those rules straight away, so a new object reports itself invalid until
 * those strings are filled. The static New, Get and Delete methods go through the CSLA data
 * portal. The fetch opens a named SQL connection, selects by ID through the lite query API and
 * copies the matching row into this object with LoadProperty.
 */
using System;
using System.Linq;
using Csla;
using System.Data.SqlClient;
using System.Data;
using Csla.Data;
using System.Reflection;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Csla.Core;
using Csla.DataPortalClient;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Validation;
using OpenExpressApp.ORM;
using lite;
using BRARORIA.DBModule;
namespace BRARORIA.SYS.Library
{
	/// <summary>
	///图表类型表
	///</summary>
	[Serializable]
	[lite.Table(Name = "SysChartReport")]
	[BRARORIA.DBModule.Table("SysChartReport", "ID")]
	public class SysChartReport : BaseEntity
	{
      //以下代码会自动生成，请勿修改！！！

        #region  properties
		
		private static PropertyInfo<System.Guid> IDProperty = RegisterProperty<System.Guid>(typeof(SysChartReport), new PropertyInfo<System.Guid>("ID"));
		/// <summary>
		/// Both Table attributes name "ID" as the key column, and DataObjectField(true, true) marks
		/// this property as primary key and identity for data-binding tools.
		/// </summary>
		[lite.Column]
        [System.ComponentModel.DataObjectField(true, true)]
		[lite.PK]
		public System.Guid ID
		{
			get { return GetProperty(IDProperty); }
			// SetProperty stores the value, marks the object dirty, raises PropertyChanged and
			// reruns the rules registered for this property, so every assignment can change
			// IsValid.
			set { SetProperty(IDProperty, value); }
		}
		
		private static PropertyInfo<System.Guid> MenuIdProperty = RegisterProperty<System.Guid>(typeof(SysChartReport), new PropertyInfo<System.Guid>("MenuId"));
		[lite.Column]
		public System.Guid MenuId
		{
			get { return GetProperty(MenuIdProperty); }
			set { SetProperty(MenuIdProperty, value); }
		}
		
		/// <summary>
		/// SeqNum is an Int32 with no rule, so zero, negative and duplicate values are all
		/// accepted.
		/// </summary>
		private static PropertyInfo<System.Int32> SeqNumProperty = RegisterProperty<System.Int32>(typeof(SysChartReport), new PropertyInfo<System.Int32>("SeqNum"));
		[lite.Column]
		public System.Int32 SeqNum
		{
			get { return GetProperty(SeqNumProperty); }
			set { SetProperty(SeqNumProperty, value); }
		}
		
		/// <summary>
		/// The rules in AddBusinessRules refer to properties by string, so "ChartType" here must
		/// keep matching the property name, and so must the names of the other rule-bearing fields.
		/// </summary>
		private static PropertyInfo<System.String> ChartTypeProperty = RegisterProperty<System.String>(typeof(SysChartReport), new PropertyInfo<System.String>("ChartType"));
		[lite.Column]
		public System.String ChartType
		{
			get { return GetProperty(ChartTypeProperty); }
			set { SetProperty(ChartTypeProperty, value); }
		}

		/// <summary>
		/// XY has no range rule, so any Int32 is accepted.
		/// </summary>
		private static PropertyInfo<System.Int32> XYProperty = RegisterProperty<System.Int32>(typeof(SysChartReport), new PropertyInfo<System.Int32>("XY"));
		[lite.Column]
		public System.Int32 XY
		{
			get { return GetProperty(XYProperty); }
			set { SetProperty(XYProperty, value); }
		}
		
		/// <summary>
		/// A rule caps SQL at 2000 characters. A 2001-character assignment is still stored; the
		/// object just becomes invalid.
		/// </summary>
		private static PropertyInfo<System.String> SQLProperty = RegisterProperty<System.String>(typeof(SysChartReport), new PropertyInfo<System.String>("SQL"));
		[lite.Column]
		public System.String SQL
		{
			get { return GetProperty(SQLProperty); }
			set { SetProperty(SQLProperty, value); }
		}
		
		private static PropertyInfo<System.String> ChartTitleProperty = RegisterProperty<System.String>(typeof(SysChartReport), new PropertyInfo<System.String>("ChartTitle"));
		[lite.Column]
		public System.String ChartTitle
		{
			get { return GetProperty(ChartTitleProperty); }
			set { SetProperty(ChartTitleProperty, value); }
		}
		
		/// <summary>
		/// Width and Height carry no rules, so zero or negative sizes pass validation.
		/// </summary>
		private static PropertyInfo<System.Int32> WidthProperty = RegisterProperty<System.Int32>(typeof(SysChartReport), new PropertyInfo<System.Int32>("Width"));
		[lite.Column]
		public System.Int32 Width
		{
			get { return GetProperty(WidthProperty); }
			set { SetProperty(WidthProperty, value); }
		}
		
		private static PropertyInfo<System.Int32> HeightProperty = RegisterProperty<System.Int32>(typeof(SysChartReport), new PropertyInfo<System.Int32>("Height"));
		[lite.Column]
		public System.Int32 Height
		{
			get { return GetProperty(HeightProperty); }
			set { SetProperty(HeightProperty, value); }
		}

		private static PropertyInfo<System.String> ColorProperty = RegisterProperty<System.String>(typeof(SysChartReport), new PropertyInfo<System.String>("Color"));
		[lite.Column]
		public System.String Color
		{
			get { return GetProperty(ColorProperty); }
			set { SetProperty(ColorProperty, value); }
		}
		
		private static PropertyInfo<System.String> AngleProperty = RegisterProperty<System.String>(typeof(SysChartReport), new PropertyInfo<System.String>("Angle"));
		[lite.Column]
		public System.String Angle
		{
			get { return GetProperty(AngleProperty); }
			set { SetProperty(AngleProperty, value); }
		}
		
		#endregion
         
        #region Validation Rules

		/// <summary>
		/// Each string field gets two rules. StringRequired breaks on null or empty text, and
		/// StringMaxLength breaks once the length exceeds the limit. For example, a 31-character
		/// ChartType breaks the 30 limit, while 30 characters pass.
		/// </summary>
		protected override void AddBusinessRules()
		{
            ValidationRules.AddRule(CommonRules.StringRequired, "ChartType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ChartType", 30));
            ValidationRules.AddRule(CommonRules.StringRequired, "SQL");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SQL", 2000));
            ValidationRules.AddRule(CommonRules.StringRequired, "ChartTitle");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ChartTitle", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "Color");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Color", 20));
            ValidationRules.AddRule(CommonRules.StringRequired, "Angle");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Angle", 20));
		}

        #endregion
		
		#region  Constructors

		public SysChartReport()
		{ }

		#endregion
		
        #region Server-side Code
        /// <summary>
        /// DataPortal.Create calls DataPortal_Create, which is marked RunLocal and so runs on the
        /// calling side without a server trip.
        /// </summary>
        public static SysChartReport New()
        { 
            return Csla.DataPortal.Create<SysChartReport>();
        }

        /// <summary>
        /// The key is wrapped in a SingleLazyCriteria before it is handed to the data portal.
        /// </summary>
        public static SysChartReport Get(System.Guid ID)
        { 
            return Csla.DataPortal.Fetch<SysChartReport>(new SingleLazyCriteria<SysChartReport, System.Guid>(ID,false)); 
        }

        /// <summary>
        /// Deletes by key alone, without fetching the object first.
        /// </summary>
        public static void Delete(System.Guid ID)
        {
            Csla.DataPortal.Delete(new SingleCriteria<SysChartReport, System.Guid>(ID));
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
			// Checking every rule here records the empty required strings as broken at once.
			// Without this call, IsValid would stay true until a setter triggered the rules.
			ValidationRules.CheckRules();
        }
        
        private void DataPortal_Fetch(System.Guid ID)
        {
            // GetManager shares one open connection per name within the current context and closes
            // it when the last using block that holds it ends.
            using (var Conn = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
				IDb db = DbFactory.Instance.GetDb(Conn.Connection);
                lite.IQuery q = db.Query();
                q.Constrain("ID").Equal(ID);
                // Only the first selected row is used. If no row matches, indexing [0] throws
                // instead of returning an empty object.
                SysChartReport model = db.Select<SysChartReport>(q)[0];
				// LoadProperty skips the rule checks and dirty tracking that SetProperty performs,
				// so the fetched object is not marked changed.
				LoadProperty(IDProperty,model.ID);
				LoadProperty(MenuIdProperty,model.MenuId);
				LoadProperty(SeqNumProperty,model.SeqNum);
				LoadProperty(ChartTypeProperty,model.ChartType);
				LoadProperty(SQLProperty,model.SQL);
				LoadProperty(ChartTitleProperty,model.ChartTitle);
				LoadProperty(WidthProperty,model.Width);
				LoadProperty(HeightProperty,model.Height);
				LoadProperty(ColorProperty,model.Color);
				LoadProperty(AngleProperty,model.Angle);
				LoadProperty(XYProperty, model.XY);
            }
        }

        /// <summary>
        /// The TransactionScope option runs this delete inside a System.Transactions scope, which
        /// rolls back if the delete throws.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(IDProperty);
        }
		
        #endregion 
	}
}
