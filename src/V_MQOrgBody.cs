/*
 * Maps one V_MQOrgBody row onto a CSLA business object keyed by the Guid obid, exposing nineteen
 * fields through registered static PropertyInfo entries. Thirteen of its fourteen string fields
 * are made required and length-capped in AddBusinessRules. Mobile is the exception, and the Guid,
 * DateTime and Int32 fields have no rules at all. New creates the object through the data portal
 * and runs every rule at once, so it begins invalid. Get fetches it by obid through a named SQL
 * connection and the lite query API, loading each column with LoadProperty. Delete removes a row
 * by key through the data portal.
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
	///视图		
	///</summary>
	[Serializable]
	[lite.Table(Name = "V_MQOrgBody")]
	[BRARORIA.DBModule.Table("V_MQOrgBody", "obid")]
	public class V_MQOrgBody : BaseEntity
	{
		//以下代码会自动生成，请勿修改！！！
        #region  properties
		
		private static PropertyInfo<System.Guid> obidProperty = RegisterProperty<System.Guid>(typeof(V_MQOrgBody), new PropertyInfo<System.Guid>("obid"));
		/// <summary>
		/// Both Table attributes name "obid" as the key column, and DataObjectField(true, true)
		/// flags this property as primary key and identity for data-binding tools.
		/// </summary>
		[lite.Column]
        [System.ComponentModel.DataObjectField(true, true)]
		[lite.PK]
		public System.Guid obid
		{
			get { return GetProperty(obidProperty); }
			// Like every setter here, SetProperty marks the object dirty, raises PropertyChanged
			// and reruns the rules for this property only.
			set { SetProperty(obidProperty, value); }
		}
		
		/// <summary>
		/// Xing and Ming are each required and capped at 10 characters. A 10-character value
		/// passes, but 11 characters breaks the rule while still being stored.
		/// </summary>
		private static PropertyInfo<System.String> XingProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("Xing"));
		[lite.Column]
		public System.String Xing
		{
			get { return GetProperty(XingProperty); }
			set { SetProperty(XingProperty, value); }
		}
		
		private static PropertyInfo<System.String> MingProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("Ming"));
		[lite.Column]
		public System.String Ming
		{
			get { return GetProperty(MingProperty); }
			set { SetProperty(MingProperty, value); }
		}
		
		/// <summary>
		/// NiCheng is required and limited to 20 characters.
		/// </summary>
		private static PropertyInfo<System.String> NiChengProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("NiCheng"));
		[lite.Column]
		public System.String NiCheng
		{
			get { return GetProperty(NiChengProperty); }
			set { SetProperty(NiChengProperty, value); }
		}
		
		/// <summary>
		/// ShengRi is a DateTime with no rule, so an unset value stays at DateTime.MinValue and
		/// still passes validation.
		/// </summary>
		private static PropertyInfo<System.DateTime> ShengRiProperty = RegisterProperty<System.DateTime>(typeof(V_MQOrgBody), new PropertyInfo<System.DateTime>("ShengRi"));
		[lite.Column]
		public System.DateTime ShengRi
		{
			get { return GetProperty(ShengRiProperty); }
			set { SetProperty(ShengRiProperty, value); }
		}
		
		/// <summary>
		/// ShouJi must be non-empty and at most 50 characters long.
		/// </summary>
		private static PropertyInfo<System.String> ShouJiProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("ShouJi"));
		[lite.Column]
		public System.String ShouJi
		{
			get { return GetProperty(ShouJiProperty); }
			set { SetProperty(ShouJiProperty, value); }
		}
		
		/// <summary>
		/// The rules refer to "email" by string, so this registered name and the property name must
		/// stay identical for the rule to fire.
		/// </summary>
		private static PropertyInfo<System.String> emailProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("email"));
		[lite.Column]
		public System.String email
		{
			get { return GetProperty(emailProperty); }
			set { SetProperty(emailProperty, value); }
		}
		
		/// <summary>
		/// qq is an Int32 with no rule, so 0 and negative values pass.
		/// </summary>
		private static PropertyInfo<System.Int32> qqProperty = RegisterProperty<System.Int32>(typeof(V_MQOrgBody), new PropertyInfo<System.Int32>("qq"));
		[lite.Column]
		public System.Int32 qq
		{
			get { return GetProperty(qqProperty); }
			set { SetProperty(qqProperty, value); }
		}
		
		/// <summary>
		/// msn and weibo are each required and capped at 100 characters.
		/// </summary>
		private static PropertyInfo<System.String> msnProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("msn"));
		[lite.Column]
		public System.String msn
		{
			get { return GetProperty(msnProperty); }
			set { SetProperty(msnProperty, value); }
		}
		
		private static PropertyInfo<System.String> weiboProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("weibo"));
		[lite.Column]
		public System.String weibo
		{
			get { return GetProperty(weiboProperty); }
			set { SetProperty(weiboProperty, value); }
		}
		
		private static PropertyInfo<System.String> AiHaoProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("AiHao"));
		[lite.Column]
		public System.String AiHao
		{
			get { return GetProperty(AiHaoProperty); }
			set { SetProperty(AiHaoProperty, value); }
		}
		
		/// <summary>
		/// GongSi allows up to 100 characters, while ZhiYe allows only 50.
		/// </summary>
		private static PropertyInfo<System.String> GongSiProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("GongSi"));
		[lite.Column]
		public System.String GongSi
		{
			get { return GetProperty(GongSiProperty); }
			set { SetProperty(GongSiProperty, value); }
		}
		
		private static PropertyInfo<System.String> ZhiYeProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("ZhiYe"));
		[lite.Column]
		public System.String ZhiYe
		{
			get { return GetProperty(ZhiYeProperty); }
			set { SetProperty(ZhiYeProperty, value); }
		}
		
		/// <summary>
		/// TongXinDiZhi is required and capped at 100 characters, and YouBian is capped at 10.
		/// </summary>
		private static PropertyInfo<System.String> TongXinDiZhiProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("TongXinDiZhi"));
		[lite.Column]
		public System.String TongXinDiZhi
		{
			get { return GetProperty(TongXinDiZhiProperty); }
			set { SetProperty(TongXinDiZhiProperty, value); }
		}
		
		private static PropertyInfo<System.String> YouBianProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("YouBian"));
		[lite.Column]
		public System.String YouBian
		{
			get { return GetProperty(YouBianProperty); }
			set { SetProperty(YouBianProperty, value); }
		}
		
		/// <summary>
		/// AddUser, AddTime and otid have no rules, so an empty Guid or a default DateTime is
		/// accepted here.
		/// </summary>
		private static PropertyInfo<System.Guid> AddUserProperty = RegisterProperty<System.Guid>(typeof(V_MQOrgBody), new PropertyInfo<System.Guid>("AddUser"));
		[lite.Column]
		public System.Guid AddUser
		{
			get { return GetProperty(AddUserProperty); }
			set { SetProperty(AddUserProperty, value); }
		}
		
		private static PropertyInfo<System.DateTime> AddTimeProperty = RegisterProperty<System.DateTime>(typeof(V_MQOrgBody), new PropertyInfo<System.DateTime>("AddTime"));
		[lite.Column]
		public System.DateTime AddTime
		{
			get { return GetProperty(AddTimeProperty); }
			set { SetProperty(AddTimeProperty, value); }
		}
		
		private static PropertyInfo<System.Guid> otidProperty = RegisterProperty<System.Guid>(typeof(V_MQOrgBody), new PropertyInfo<System.Guid>("otid"));
		[lite.Column]
		public System.Guid otid
		{
			get { return GetProperty(otidProperty); }
			set { SetProperty(otidProperty, value); }
		}
		
		/// <summary>
		/// UName is required and limited to 30 characters.
		/// </summary>
		private static PropertyInfo<System.String> UNameProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("UName"));
		[lite.Column]
		public System.String UName
		{
			get { return GetProperty(UNameProperty); }
			set { SetProperty(UNameProperty, value); }
		}
		
		/// <summary>
		/// Mobile is the only string field without a rule, so null, empty or text of any length
		/// passes validation.
		/// </summary>
		private static PropertyInfo<System.String> MobileProperty = RegisterProperty<System.String>(typeof(V_MQOrgBody), new PropertyInfo<System.String>("Mobile"));
		[lite.Column]
		public System.String Mobile
		{
			get { return GetProperty(MobileProperty); }
			set { SetProperty(MobileProperty, value); }
		}

        #endregion

        #region Validation Rules

		/// <summary>
		/// Each listed field gets StringRequired, which breaks on null or empty text, followed by
		/// StringMaxLength with its limit. For example, an empty NiCheng breaks the first rule, and
		/// a 21-character one breaks the second.
		/// </summary>
		protected override void AddBusinessRules()
		{
            ValidationRules.AddRule(CommonRules.StringRequired, "Xing");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Xing", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "Ming");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Ming", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "NiCheng");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NiCheng", 20));
            ValidationRules.AddRule(CommonRules.StringRequired, "ShouJi");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShouJi", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "email");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("email", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "msn");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("msn", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "weibo");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("weibo", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "AiHao");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AiHao", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "GongSi");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GongSi", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "ZhiYe");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ZhiYe", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "TongXinDiZhi");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TongXinDiZhi", 100));
            ValidationRules.AddRule(CommonRules.StringRequired, "YouBian");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("YouBian", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "UName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UName", 30));
		}

        #endregion
		
		#region  Constructors

		public V_MQOrgBody()
		{ }

		#endregion

        #region Server-side Code
        /// <summary>
        /// DataPortal.Create calls DataPortal_Create, whose RunLocal attribute keeps it on the
        /// calling side.
        /// </summary>
        public static V_MQOrgBody New()
        { 
            return Csla.DataPortal.Create<V_MQOrgBody>();
        }

        /// <summary>
        /// The obid is wrapped in a SingleLazyCriteria before it is passed to the data portal.
        /// </summary>
        public static V_MQOrgBody Get(System.Guid obid)
        { 
            return Csla.DataPortal.Fetch<V_MQOrgBody>(new SingleLazyCriteria<V_MQOrgBody, System.Guid>(obid,false)); 
        }

        /// <summary>
        /// Removes the row by obid without loading the object first.
        /// </summary>
        public static void Delete(System.Guid obid)
        {
            Csla.DataPortal.Delete(new SingleCriteria<V_MQOrgBody, System.Guid>(obid));
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
			// Because of this call, a new object reports the broken required rules for all
			// thirteen string fields that have them, and stays invalid until each one is set.
			ValidationRules.CheckRules();
        }
        
        private void DataPortal_Fetch(System.Guid obid)
        {
            // The manager reuses the open connection registered under "ConnString" in the current
            // context and releases it when this using block ends.
            using (var Conn = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
				IDb db = DbFactory.Instance.GetDb(Conn.Connection);
                lite.IQuery q = db.Query();
                q.Constrain("obid").Equal(obid);
                // Takes the first matching row only. An obid that matches nothing makes the [0]
                // index throw.
                V_MQOrgBody model = db.Select<V_MQOrgBody>(q)[0];
				// LoadProperty fills the fields without running rules or marking the object dirty,
				// so a fetched object starts unchanged. The loading order has no effect, because
				// no rules run here.
				LoadProperty(obidProperty,model.obid);
				LoadProperty(XingProperty,model.Xing);
				LoadProperty(MingProperty,model.Ming);
				LoadProperty(NiChengProperty,model.NiCheng);
				LoadProperty(ShengRiProperty,model.ShengRi);
				LoadProperty(ShouJiProperty,model.ShouJi);
				LoadProperty(emailProperty,model.email);
				LoadProperty(qqProperty,model.qq);
				LoadProperty(msnProperty,model.msn);
				LoadProperty(weiboProperty,model.weibo);
				LoadProperty(AiHaoProperty,model.AiHao);
				LoadProperty(GongSiProperty,model.GongSi);
				LoadProperty(ZhiYeProperty,model.ZhiYe);
				LoadProperty(TongXinDiZhiProperty,model.TongXinDiZhi);
				LoadProperty(YouBianProperty,model.YouBian);
                LoadProperty(AddUserProperty, model.AddUser); 
                LoadProperty(AddTimeProperty, model.AddTime); 
				LoadProperty(otidProperty,model.otid);
				LoadProperty(UNameProperty,model.UName);
				LoadProperty(MobileProperty,model.Mobile);
            }
        }

        /// <summary>
        /// The TransactionScope option wraps the delete in a System.Transactions scope, so a
        /// failure rolls back any database work done inside it.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(obidProperty);
        }
		
        #endregion 
	}
}
