/*
 * Represents one row of the MmsSend table as a CSLA business object keyed by the Guid mmsid.
 * Besides the key it holds AddUser, AddTime, a second Guid mmid and five string fields.
 * AddBusinessRules makes every one of those strings required and caps its length, and
 * DataPortal_Create runs those rules at once, so a new object reports broken rules until the
 * strings are filled in. The static New, Get and Delete methods go through the CSLA DataPortal.
 * DataPortal_Fetch copies a row found by key into the object without triggering the rules or dirty
 * tracking.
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
    /// MmsSend（彩信回执表）。
	/// </summary>
	[Serializable]
	[lite.Table(Name = "MmsSend")]
	[BRARORIA.DBModule.Table("MmsSend", "mmsid")]
	public class MmsSend : BaseEntity
	{
		#region Business Properties

		/// <summary>
		/// Maintains metadata about mmsid property.
		/// </summary>
		private static PropertyInfo<Guid> mmsidProperty = RegisterProperty<Guid>(typeof(MmsSend), new PropertyInfo<Guid>("mmsid"));
		
		/// <summary>
		/// 获取和设置mmsid值。
		/// </summary>
		[PK]
		[System.ComponentModel.DataObjectField(true, true)]
		[Column]
		public Guid mmsid
		{
			// The value lives in CSLA's field manager under mmsidProperty.
			get { return GetProperty<Guid>(mmsidProperty); }
			// SetProperty runs the rules bound to this property name and marks the object changed.
			set { SetProperty<Guid>(mmsidProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about AddUser property.
		/// </summary>
		private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(MmsSend), new PropertyInfo<Guid>("AddUser"));
		
		/// <summary>
		/// 获取和设置AddUser值。
		/// </summary>
		[Column]
		public Guid AddUser
		{
			get { return GetProperty<Guid>(AddUserProperty); }
			set { SetProperty<Guid>(AddUserProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about AddTime property.
		/// </summary>
		private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(MmsSend), new PropertyInfo<DateTime>("AddTime"));
		
		/// <summary>
		/// 获取和设置AddTime值。
		/// </summary>
		[Column]
		public DateTime AddTime
		{
			get { return GetProperty<DateTime>(AddTimeProperty); }
			set { SetProperty<DateTime>(AddTimeProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about mmid property.
		/// </summary>
		private static PropertyInfo<Guid> mmidProperty = RegisterProperty<Guid>(typeof(MmsSend), new PropertyInfo<Guid>("mmid"));
		
		/// <summary>
		/// 获取和设置mmid值。
		/// </summary>
		[Column]
		public Guid mmid
		{
			get { return GetProperty<Guid>(mmidProperty); }
			set { SetProperty<Guid>(mmidProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about sendphone property.
		/// </summary>
		private static PropertyInfo<string> sendphoneProperty = RegisterProperty<string>(typeof(MmsSend), new PropertyInfo<string>("sendphone"));
		
		/// <summary>
		/// 获取和设置sendphone值。
		/// </summary>
		[Column]
		public string sendphone
		{
			// sendphone has two rules in AddBusinessRules, and each change here re-runs both.
			get { return GetProperty<string>(sendphoneProperty); }
			set { SetProperty<string>(sendphoneProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about sendXML property.
		/// </summary>
		private static PropertyInfo<string> sendXMLProperty = RegisterProperty<string>(typeof(MmsSend), new PropertyInfo<string>("sendXML"));
		
		/// <summary>
		/// 获取和设置sendXML值。
		/// </summary>
		[Column]
		public string sendXML
		{
			get { return GetProperty<string>(sendXMLProperty); }
			set { SetProperty<string>(sendXMLProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about backtxt property.
		/// </summary>
		private static PropertyInfo<string> backtxtProperty = RegisterProperty<string>(typeof(MmsSend), new PropertyInfo<string>("backtxt"));
		
		/// <summary>
		/// 获取和设置backtxt值。
		/// </summary>
		[Column]
		public string backtxt
		{
			get { return GetProperty<string>(backtxtProperty); }
			set { SetProperty<string>(backtxtProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about sendstatus property.
		/// </summary>
		private static PropertyInfo<string> sendstatusProperty = RegisterProperty<string>(typeof(MmsSend), new PropertyInfo<string>("sendstatus"));
		
		/// <summary>
		/// 获取和设置sendstatus值。
		/// </summary>
		[Column]
		public string sendstatus
		{
			get { return GetProperty<string>(sendstatusProperty); }
			set { SetProperty<string>(sendstatusProperty, value); }
		}
		
		/// <summary>
		/// Maintains metadata about pici property.
		/// </summary>
		private static PropertyInfo<string> piciProperty = RegisterProperty<string>(typeof(MmsSend), new PropertyInfo<string>("pici"));
		
		/// <summary>
		/// 获取和设置pici值。
		/// </summary>
		[Column]
		public string pici
		{
			get { return GetProperty<string>(piciProperty); }
			set { SetProperty<string>(piciProperty, value); }
		}
		      
		#endregion

		#region Business Methods

        /// <summary>
        /// 添加业务规则。
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Rules are bound by the property name as a string, so renaming sendphone means
            // changing this string too, or the rule no longer applies.
            ValidationRules.AddRule(CommonRules.StringRequired, "sendphone");

            // Fails when the text is longer than 20 characters: a 20-character number passes,
            // while a 21-character one is a broken rule.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("sendphone", 20));

            // StringRequired breaks on null or empty text, so a newly created object with empty
            // strings is invalid until each required field is set.
            ValidationRules.AddRule(CommonRules.StringRequired, "sendXML");

            // sendXML is capped at 50 characters, like backtxt; longer text is not cut but leaves
            // the object invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("sendXML", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "backtxt");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("backtxt", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "sendstatus");

            // sendstatus uses the same 20-character cap as sendphone and pici.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("sendstatus", 20));

            ValidationRules.AddRule(CommonRules.StringRequired, "pici");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("pici", 20));

        }

		#endregion

		#region Factory Methods

        /// <summary>
        /// 创建MmsSend类的新实例。
        /// </summary>
        public MmsSend()
        { /* Require use of factory methods */ }
		
		/// <summary>
        /// 创建MmsSend类的新实例。
		/// </summary>
		/// <returns>MmsSend实体对象。</returns>
		public static MmsSend New()
		{
			// Goes through DataPortal_Create, where all the rules above are checked.
			return DataPortal.Create<MmsSend>();
		}

        /// <summary>
        /// 获取指定lite.PKValue值的对象。
        /// </summary>
        /// <param name="mmsid">lite.PKValue值。</param>
        /// <returns>MmsSend实体对象。</returns>
        public static MmsSend Get(Guid mmsid)
        {
            // Wraps mmsid in a criteria object for the data portal and returns the fetched object
            // unchanged.
            return DataPortal.Fetch<MmsSend>(new SingleLazyCriteria<MmsSend, Guid>(mmsid, false));
        }

        /// <summary>
        /// 将对象删除。
        /// </summary>
        /// <param name="mmsid">MmsSend实体对象唯一标识。</param>
        public static void Delete(Guid mmsid)
        {
            // Deletes by key without loading the row first. The criteria passed to the data portal
            // carries the Guid.
            DataPortal.Delete(new SingleCriteria<MmsSend, Guid>(mmsid));
        }

        /// <summary>
        /// Runs on the caller's side, because creation needs no database access.
        /// </summary>
        [RunLocal]
		protected override void DataPortal_Create()
		{
			// Checking all rules now makes IsValid and the broken-rule list reflect the five
			// required strings before any value is entered.
			ValidationRules.CheckRules();
		}

        private void DataPortal_Fetch(Guid mmsid)
        {
            // Reuses a connection named ConnString if one is already open in this context, and the
            // using block gives it back.
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                IQuery query = db.Query();
                // mmsid is the table key, so at most one row matches.
                query.Constrain("mmsid").Equal(mmsid);
                // Takes the first row, then copies its fields onto this instance.
                MmsSend entity = db.Select<MmsSend>(query)[0];
                // LoadProperty skips rules and dirty marking, so a stored value over a length cap
                // is loaded as it is and only flagged when rules next run for that property.
                LoadProperty<Guid>(mmsidProperty, entity.mmsid);
                LoadProperty<Guid>(MmsSend.AddUserProperty, entity.AddUser);
                LoadProperty<DateTime>(MmsSend.AddTimeProperty, entity.AddTime);
                LoadProperty<Guid>(MmsSend.mmidProperty, entity.mmid);
                LoadProperty<string>(sendphoneProperty, entity.sendphone);
                LoadProperty<string>(sendXMLProperty, entity.sendXML);
                LoadProperty<string>(backtxtProperty, entity.backtxt);
                LoadProperty<string>(sendstatusProperty, entity.sendstatus);
                // Nine properties are loaded, one for each registered property; a new property
                // must be added here too, or it stays at its default after a fetch.
                LoadProperty<string>(piciProperty, entity.pici);
            }
        }

        /// <summary>
        /// Wraps the deletion in a TransactionScope so it commits or rolls back as one unit.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Hands the key property's registered metadata to DataPortal_Delete.
            DataPortal_Delete(mmsidProperty);
        }

		#endregion
	}
}
