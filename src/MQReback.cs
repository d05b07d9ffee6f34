/*
 * Maps rows of the MQReback table, keyed by the Guid mrid, to a CSLA business object. It holds
 * three validated strings, a DateTime, an unvalidated string IsDafu and a second Guid, DafuID. The
 * static New, Get and Delete methods go through the CSLA data portal, which calls back into the
 * matching DataPortal_ method here. Property setters run the rules set up in AddBusinessRules.
 * DataPortal_Fetch loads one row through the lite IDb query layer over the "ConnString" connection
 * and does not trigger those rules.
 */
using System;
using System.Data;
using System.ComponentModel;
using Csla;
using Csla.Data;
using BRARORIA.DBModule;
using System.Data.SqlClient;
using OpenExpressApp.ORM;
using OpenExpressApp.MetaData.Sys;
using lite;
using Csla.Validation;


namespace BRARORIA.SYS.Library
{
	[Serializable]
	[lite.Table(Name="MQReback")]
	[BRARORIA.DBModule.Table("MQReback", "mrid")]
	public class MQReback : BRARORIA.DBModule.BaseEntity
	{
		#region 属性			
		/// <summary>
		/// DataObjectField(true, true) marks mrid as primary key and identity for data-bound
		/// controls, alongside the [PK] and [Column] mapping attributes.
		/// </summary>
		[Column]
		[System.ComponentModel.DataObjectField(true, true)]
		[PK]
		public System.Guid mrid
		{
			get { return GetProperty(mridProperty); }
			set { SetProperty(mridProperty, value); }
		}
		[Column]
		public string ShouJi
		{
			get { return GetProperty(ShouJiProperty); }
			set { SetProperty(ShouJiProperty, value); }
		}
		[Column]
		public string neirong
		{
			get { return GetProperty(neirongProperty); }
			set { SetProperty(neirongProperty, value); }
		}
		[Column]
		public string kuozhanhao
		{
			get { return GetProperty(kuozhanhaoProperty); }
			set { SetProperty(kuozhanhaoProperty, value); }
		}
		/// <summary>
		/// JieShouShi, IsDafu and DafuID have no rules, so a default DateTime, a null or empty
		/// IsDafu, or Guid.Empty all pass validation.
		/// </summary>
		[Column]
		public System.DateTime JieShouShi
		{
			get { return GetProperty(JieShouShiProperty); }
			set { SetProperty(JieShouShiProperty, value); }
		}
		[Column]
		public string IsDafu
		{
			get { return GetProperty(IsDafuProperty); }
			set { SetProperty(IsDafuProperty, value); }
		}
		[Column]
		public System.Guid DafuID
		{
			get { return GetProperty(DafuIDProperty); }
			set { SetProperty(DafuIDProperty, value); }
		}
	    #endregion
		#region 方法
        /// <summary>
        /// The rules in AddBusinessRules refer to these same property names as strings, so renaming
        /// a property means changing both places.
        /// </summary>
        private static PropertyInfo<System.Guid> mridProperty = RegisterProperty<System.Guid>(typeof(MQReback), new PropertyInfo<System.Guid>("mrid"));
        private static PropertyInfo<string> ShouJiProperty = RegisterProperty<string>(typeof(MQReback), new PropertyInfo<string>("ShouJi"));
        private static PropertyInfo<string> neirongProperty = RegisterProperty<string>(typeof(MQReback), new PropertyInfo<string>("neirong"));
        private static PropertyInfo<string> kuozhanhaoProperty = RegisterProperty<string>(typeof(MQReback), new PropertyInfo<string>("kuozhanhao"));
        private static PropertyInfo<System.DateTime> JieShouShiProperty = RegisterProperty<System.DateTime>(typeof(MQReback), new PropertyInfo<System.DateTime>("JieShouShi"));
        private static PropertyInfo<string> IsDafuProperty = RegisterProperty<string>(typeof(MQReback), new PropertyInfo<string>("IsDafu"));
        private static PropertyInfo<System.Guid> DafuIDProperty = RegisterProperty<System.Guid>(typeof(MQReback), new PropertyInfo<System.Guid>("DafuID"));
		/// <summary>
		/// Each of the three strings gets two rules: StringRequired breaks on a null or empty
		/// value, and StringMaxLength breaks on one longer than its limit. For example, a
		/// 21-character ShouJi breaks the 20 limit and leaves IsValid false, while a 20-character
		/// ShouJi passes.
		/// </summary>
		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "ShouJi");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShouJi", 20));

			ValidationRules.AddRule(CommonRules.StringRequired, "neirong");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("neirong", 200));

			ValidationRules.AddRule(CommonRules.StringRequired, "kuozhanhao");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("kuozhanhao", 20));
		}
		public MQReback() 
		{ 
		}

		public static MQReback New()
		{
            return DataPortal.Create<MQReback>();
		}
		public static MQReback Get(System.Guid mrid)
		{
            return DataPortal.Fetch<MQReback>(new Csla.SingleLazyCriteria<MQReback, System.Guid>(mrid, false));
		}
		public static void Delete(System.Guid mrid)
		{
            DataPortal.Delete(new SingleCriteria<MQReback, System.Guid>(mrid));
		}
		
		/// <summary>
		/// RunLocal keeps creation on the calling side with no server trip. CheckRules then
		/// evaluates every rule at once, so a new MQReback already reports broken rules because
		/// ShouJi, neirong and kuozhanhao start empty.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			ValidationRules.CheckRules();
		}
		
		/// <summary>
		/// The row at index 0 is taken as the match for mrid. Each column is copied with
		/// LoadProperty, so loading runs no rules and does not count as a change.
		/// </summary>
		private void DataPortal_Fetch(System.Guid mrid)
		{
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                IQuery q = db.Query();
                q.Constrain("mrid").Equal(mrid);                
                BRARORIA.SYS.Library.MQReback s = db.Select<BRARORIA.SYS.Library.MQReback>(q)[0];
                LoadProperty(mridProperty, s.mrid);
                LoadProperty(ShouJiProperty, s.ShouJi);
                LoadProperty(neirongProperty, s.neirong);
                LoadProperty(kuozhanhaoProperty, s.kuozhanhao);
                LoadProperty(JieShouShiProperty, s.JieShouShi);
                LoadProperty(IsDafuProperty, s.IsDafu);
                LoadProperty(DafuIDProperty, s.DafuID);
            }
			
		}
		/// <summary>
		/// Deleting a loaded instance hands the mrid registration to the inherited
		/// DataPortal_Delete, and the whole call runs in a TransactionScope.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(mridProperty);
		}
		#endregion
	}
 
}
