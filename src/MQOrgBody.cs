/*
 * Maps one MQOrgBody row, keyed by obid, to a CSLA business object with seventeen properties. All
 * twelve string properties are required and length-limited, while the Guid, DateTime and Int32
 * properties carry no rules. Callers use New, Get and Delete, which reach the DataPortal_ methods
 * through the CSLA data portal. Fetching reads the row by key with the lite query API and copies
 * each column in with LoadProperty. Deleting runs inside a transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using OpenExpressApp.ORM;
using lite;
using BRARORIA.DBModule;

namespace BRARORIA.SYS.Library {
	/// <summary>
	/// The table name is given to both mapping attributes, and the DBModule one also names obid as
	/// the key column.
	/// </summary>
	[Serializable( )]
	[global::BRARORIA.DBModule.Table("MQOrgBody", "obid")]
	[global::lite.TableAttribute(Name = "MQOrgBody")]
	public class MQOrgBody : global::BRARORIA.DBModule.BaseEntity {
		#region 业务方法

		/// <summary>
		/// Get, DataPortal_Fetch and DataPortal_DeleteSelf all locate the row through obid.
		/// </summary>
		private static PropertyInfo<System.Guid> obidProperty = RegisterProperty<System.Guid>(typeof(MQOrgBody), new  PropertyInfo<System.Guid>("obid"));

		/// <summary>
		/// The key is marked by lite's PK attribute and by DataObjectField(true, true), which flags
		/// primary key and identity for data binding.
		/// </summary>
		[global::lite.ColumnAttribute]
		[DataObjectField(true, true)]
		[global::lite.PKAttribute]
		public System.Guid obid
		{
			get { return GetProperty<System.Guid>(obidProperty); }
			set { SetProperty<System.Guid>(obidProperty, value); }
		}

		/// <summary>
		/// Registered name strings must match the property names exactly, including lowercase ones
		/// such as email and weibo, for CSLA to link each descriptor to its property.
		/// </summary>
		private static PropertyInfo<System.String> XingProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("Xing"));

		[global::lite.ColumnAttribute]
		public System.String Xing
		{
			get { return GetProperty<System.String>(XingProperty); }
			set { SetProperty<System.String>(XingProperty, value); }
		}

		private static PropertyInfo<System.String> MingProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("Ming"));

		[global::lite.ColumnAttribute]
		public System.String Ming
		{
			get { return GetProperty<System.String>(MingProperty); }
			set { SetProperty<System.String>(MingProperty, value); }
		}

		private static PropertyInfo<System.String> NiChengProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("NiCheng"));

		[global::lite.ColumnAttribute]
		public System.String NiCheng
		{
			get { return GetProperty<System.String>(NiChengProperty); }
			set { SetProperty<System.String>(NiChengProperty, value); }
		}

		/// <summary>
		/// ShengRi is a DateTime with no rule, so an unset value stays DateTime.MinValue and still
		/// passes validation.
		/// </summary>
		private static PropertyInfo<System.DateTime> ShengRiProperty = RegisterProperty<System.DateTime>(typeof(MQOrgBody), new  PropertyInfo<System.DateTime>("ShengRi"));

		[global::lite.ColumnAttribute]
		public System.DateTime ShengRi
		{
			get { return GetProperty<System.DateTime>(ShengRiProperty); }
			set { SetProperty<System.DateTime>(ShengRiProperty, value); }
		}

		private static PropertyInfo<System.String> ShouJiProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("ShouJi"));

		[global::lite.ColumnAttribute]
		public System.String ShouJi
		{
			get { return GetProperty<System.String>(ShouJiProperty); }
			set { SetProperty<System.String>(ShouJiProperty, value); }
		}

		private static PropertyInfo<System.String> emailProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("email"));

		[global::lite.ColumnAttribute]
		public System.String email
		{
			get { return GetProperty<System.String>(emailProperty); }
			set { SetProperty<System.String>(emailProperty, value); }
		}

		/// <summary>
		/// qq is the only Int32 property and has no rule, so zero or any negative number passes.
		/// </summary>
		private static PropertyInfo<System.Int32> qqProperty = RegisterProperty<System.Int32>(typeof(MQOrgBody), new  PropertyInfo<System.Int32>("qq"));

		[global::lite.ColumnAttribute]
		public System.Int32 qq
		{
			get { return GetProperty<System.Int32>(qqProperty); }
			set { SetProperty<System.Int32>(qqProperty, value); }
		}

		private static PropertyInfo<System.String> msnProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("msn"));

		[global::lite.ColumnAttribute]
		public System.String msn
		{
			get { return GetProperty<System.String>(msnProperty); }
			set { SetProperty<System.String>(msnProperty, value); }
		}

		private static PropertyInfo<System.String> weiboProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("weibo"));

		[global::lite.ColumnAttribute]
		public System.String weibo
		{
			get { return GetProperty<System.String>(weiboProperty); }
			set { SetProperty<System.String>(weiboProperty, value); }
		}

		private static PropertyInfo<System.String> AiHaoProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("AiHao"));

		[global::lite.ColumnAttribute]
		public System.String AiHao
		{
			get { return GetProperty<System.String>(AiHaoProperty); }
			set { SetProperty<System.String>(AiHaoProperty, value); }
		}

		private static PropertyInfo<System.String> GongSiProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("GongSi"));

		[global::lite.ColumnAttribute]
		public System.String GongSi
		{
			get { return GetProperty<System.String>(GongSiProperty); }
			set { SetProperty<System.String>(GongSiProperty, value); }
		}

		private static PropertyInfo<System.String> ZhiYeProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("ZhiYe"));

		[global::lite.ColumnAttribute]
		public System.String ZhiYe
		{
			get { return GetProperty<System.String>(ZhiYeProperty); }
			set { SetProperty<System.String>(ZhiYeProperty, value); }
		}

		private static PropertyInfo<System.String> TongXinDiZhiProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("TongXinDiZhi"));

		[global::lite.ColumnAttribute]
		public System.String TongXinDiZhi
		{
			get { return GetProperty<System.String>(TongXinDiZhiProperty); }
			set { SetProperty<System.String>(TongXinDiZhiProperty, value); }
		}

		private static PropertyInfo<System.String> YouBianProperty = RegisterProperty<System.String>(typeof(MQOrgBody), new  PropertyInfo<System.String>("YouBian"));

		[global::lite.ColumnAttribute]
		public System.String YouBian
		{
			get { return GetProperty<System.String>(YouBianProperty); }
			set { SetProperty<System.String>(YouBianProperty, value); }
		}

		/// <summary>
		/// AddUser and AddTime carry no rules, and nothing in this class assigns them except the
		/// fetch.
		/// </summary>
		private static PropertyInfo<System.Guid> AddUserProperty = RegisterProperty<System.Guid>(typeof(MQOrgBody), new  PropertyInfo<System.Guid>("AddUser"));

		[global::lite.ColumnAttribute]
		public System.Guid AddUser
		{
			get { return GetProperty<System.Guid>(AddUserProperty); }
			set { SetProperty<System.Guid>(AddUserProperty, value); }
		}

		private static PropertyInfo<System.DateTime> AddTimeProperty = RegisterProperty<System.DateTime>(typeof(MQOrgBody), new  PropertyInfo<System.DateTime>("AddTime"));

		[global::lite.ColumnAttribute]
		public System.DateTime AddTime
		{
			get { return GetProperty<System.DateTime>(AddTimeProperty); }
			set { SetProperty<System.DateTime>(AddTimeProperty, value); }
		}


		/// <summary>
		/// 添加业务规则
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Xing and Ming below are each required and capped at 10 characters, so an
			// 11-character Xing breaks the max-length rule.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Xing");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Xing", 10));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Ming");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Ming", 10));
			// NiCheng is required and allows up to 20 characters.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "NiCheng");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NiCheng", 20));
			// ShouJi is a string with a 50-character cap, and no rule checks which characters it
			// holds.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ShouJi");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShouJi", 50));
			// email is checked only for presence and length, so any non-empty text up to 100
			// characters passes.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "email");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("email", 100));
			// msn and weibo are required with a 100-character cap, so an empty msn or weibo makes
			// the object invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "msn");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("msn", 100));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "weibo");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("weibo", 100));
			// AiHao and GongSi follow the same rule pair with a 100-character cap.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "AiHao");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AiHao", 100));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "GongSi");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GongSi", 100));
			// ZhiYe is capped lower, at 50 characters.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ZhiYe");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ZhiYe", 50));
			// TongXinDiZhi allows 100 characters, while YouBian below allows only 10, so an
			// 11-character YouBian breaks the rule.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "TongXinDiZhi");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TongXinDiZhi", 100));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "YouBian");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("YouBian", 10));
 		} 
		#endregion

        #region 工厂方法

		/// <summary>
		/// The data portal creates the object and calls DataPortal_Create, so it comes back with
		/// all twelve required-string rules already checked.
		/// </summary>
		public static MQOrgBody New()
		{
			return DataPortal.Create<MQOrgBody>();
		}

		/// <summary>
		/// Get hands the key to the data portal inside a criteria object, and the fetch below reads
		/// the row by that key.
		/// </summary>
		public static MQOrgBody Get(System.Guid obid)
		{
			return DataPortal.Fetch<MQOrgBody>(new SingleLazyCriteria<MQOrgBody, System.Guid>(obid));
		}

		public static void Delete(System.Guid obid)
		{
			// The key goes to the data portal in a criteria, so deleting does not need the object
			// to be fetched first.
			DataPortal.Delete(new SingleCriteria<MQOrgBody, System.Guid>(obid));
		}

        #endregion

		#region 数据层访问

		[RunLocal]
		protected override void DataPortal_Create()
		{
			// CheckRules runs every rule at once, so a new object reports its empty required
			// strings as broken before any setter runs.
			ValidationRules.CheckRules();
		}

		private void DataPortal_Fetch(System.Guid obid)
		{
			// The connection is looked up by the configuration name ConnString and released when
			// the using block ends.
			using(var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString")) {
			IDb db = DbFactory.Instance.GetDb(ctx.Connection); //获取数据库对象
			IQuery oQuery = db.Query();
                oQuery.Constrain("obid").Equal(obid);
                // Takes the first row, since one row is expected for the key; an empty result
                // makes this index fail rather than return a blank object.
                MQOrgBody entity = db.Select<BRARORIA.SYS.Library.MQOrgBody>(oQuery)[0];
                // Each column is copied with LoadProperty, which skips authorization, change
                // tracking and rules. The fetched object therefore starts unmodified even if a
                // stored value breaks a rule.
                LoadProperty<System.Guid>(obidProperty,entity.obid);
                LoadProperty<System.String>(XingProperty,entity.Xing);
                LoadProperty<System.String>(MingProperty,entity.Ming);
                LoadProperty<System.String>(NiChengProperty,entity.NiCheng);
                LoadProperty<System.DateTime>(ShengRiProperty,entity.ShengRi);
                LoadProperty<System.String>(ShouJiProperty,entity.ShouJi);
                LoadProperty<System.String>(emailProperty,entity.email);
                LoadProperty<System.Int32>(qqProperty,entity.qq);
                LoadProperty<System.String>(msnProperty,entity.msn);
                LoadProperty<System.String>(weiboProperty,entity.weibo);
                LoadProperty<System.String>(AiHaoProperty,entity.AiHao);
                LoadProperty<System.String>(GongSiProperty,entity.GongSi);
                LoadProperty<System.String>(ZhiYeProperty,entity.ZhiYe);
                LoadProperty<System.String>(TongXinDiZhiProperty,entity.TongXinDiZhi);
                LoadProperty<System.String>(YouBianProperty,entity.YouBian);
                LoadProperty<System.Guid>(AddUserProperty,entity.AddUser);
                // AddTime is loaded last; a new column needs its own LoadProperty line here or it
                // stays at its default after a fetch.
                LoadProperty<System.DateTime>(AddTimeProperty,entity.AddTime);
            }
		}



		/// <summary>
		/// TransactionScope wraps the delete so that it rolls back if the call throws.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Passes the key's registered property descriptor to the inherited DataPortal_Delete.
			DataPortal_Delete(obidProperty);
		}

		#endregion
	}
}
