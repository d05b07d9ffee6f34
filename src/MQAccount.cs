/*
 * Maps one row of the MQAccount table, keyed by the Guid MQAID, to a CSLA business object with
 * eleven column properties. Each property reads and writes through a static PropertyInfo
 * registered at the bottom of the class. AddBusinessRules attaches a required check and a
 * maximum-length check to every string property by name. New, Get and Delete go through the CSLA
 * DataPortal: creation runs locally and checks the rules, fetching opens the "ConnString"
 * connection and copies one selected row into the properties, and self-deletion runs inside a
 * transaction scope.
 */
using lite;
using OpenExpressApp.ORM;
using System;
using Csla;
using Csla.Data;
using Csla.Validation;

using BRARORIA.DBModule;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;

namespace BRARORIA.SYS.Library
{
	/// <summary>
	/// Both table attributes name the same table, and only the DBModule one also names MQAID as the
	/// key column, so keep the two in step when renaming.
	/// </summary>
	[Serializable]
	[BRARORIA.DBModule.Table( "MQAccount", "MQAID")]
    [lite.Table(Name = "MQAccount")]
    public class MQAccount : BRARORIA.DBModule.BaseEntity
	
	{
        /// <summary>
        /// DataObjectField(true, true) marks MQAID to data-binding components as both the primary
        /// key and an identity field.
        /// </summary>
        [DataObjectField(true, true)]
		
		[Column]
        [PK]
		
		public global::System.Guid MQAID
		{
			// Setters go through SetProperty, so assigning a value runs that property's rules and
			// marks the object changed; loading from storage uses LoadProperty instead.
			get		{ return GetProperty( MQAIDProperty	); }
			set		{ SetProperty( MQAIDProperty, value	); }
		}
		[Column ]
		public string MQtype
		{
			get		{ return GetProperty( MQtypeProperty	); }
			set		{ SetProperty( MQtypeProperty, value	); }
		}
		[Column ]
		public string Aname
		{
			get		{ return GetProperty( AnameProperty	); }
			set		{ SetProperty( AnameProperty, value	); }
		}
		[Column ]
		public string Aobject
		{
			get		{ return GetProperty( AobjectProperty	); }
			set		{ SetProperty( AobjectProperty, value	); }
		}
		[Column ]
		public string Acount
		{
			get		{ return GetProperty( AcountProperty	); }
			set		{ SetProperty( AcountProperty, value	); }
		}
		[Column ]
		public string Apwd
		{
			get		{ return GetProperty( ApwdProperty	); }
			set		{ SetProperty( ApwdProperty, value	); }
		}
		[Column ]
		public string Adetail
		{
			get		{ return GetProperty( AdetailProperty	); }
			set		{ SetProperty( AdetailProperty, value	); }
		}
		[Column ]
		public string IsValue
		{
			get		{ return GetProperty( IsValueProperty	); }
			set		{ SetProperty( IsValueProperty, value	); }
		}
		[Column ]
		public string Remark
		{
			get		{ return GetProperty( RemarkProperty	); }
			set		{ SetProperty( RemarkProperty, value	); }
		}
		[Column ]
		public global::System.Guid AddUser
		{
			get		{ return GetProperty( AddUserProperty	); }
			set		{ SetProperty( AddUserProperty, value	); }
		}
		[Column ]
		public global::System.DateTime AddTime
		{
			get		{ return GetProperty( AddTimeProperty	); }
			set		{ SetProperty( AddTimeProperty, value	); }
		}

		#region  Business Rules

		protected override void AddBusinessRules()
		{
			// Rules refer to properties by name strings, so renaming a property means renaming its
			// string here and in its PropertyInfo. Each string is required and capped; for example
			// an 11-character MQtype such as "ABCDEFGHIJK" breaks the 10-character limit.
			ValidationRules.AddRule(CommonRules.StringRequired, "MQtype");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MQtype", 10));
			ValidationRules.AddRule(CommonRules.StringRequired, "Aname");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Aname", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "Aobject");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Aobject", 500));
			ValidationRules.AddRule(CommonRules.StringRequired, "Acount");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Acount", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "Apwd");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Apwd", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "Adetail");
			// int.MaxValue leaves Adetail effectively without a length cap while still required.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Adetail", int.MaxValue));
			ValidationRules.AddRule(CommonRules.StringRequired, "IsValue");
			// IsValue is required and capped at 1, so a valid object holds exactly one character
			// here.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IsValue", 1));
			ValidationRules.AddRule(CommonRules.StringRequired, "Remark");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Remark", 100));
		}

		#endregion

		#region Factory Methods

		public static MQAccount New()
		{
			return DataPortal.Create<MQAccount>();
		}

		public static MQAccount Get(global::System.Guid MQAID)
		{
            // The key reaches DataPortal_Fetch wrapped in a criteria object, and the fetch fails
            // when no row has this MQAID.
            return DataPortal.Fetch<MQAccount>(new Csla.SingleLazyCriteria<MQAccount, global::System.Guid>(MQAID, false));
		}

		public static void Delete(global::System.Guid MQAID)
		{
			DataPortal.Delete(new SingleCriteria<MQAccount, global::System.Guid>(MQAID));
		}

		#endregion

		#region Data Access

		/// <summary>
		/// RunLocal keeps creation on the client; since it only runs the rules, a new object
		/// reports every unset required string as broken until the caller fills it.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			ValidationRules.CheckRules();
		}

		private void DataPortal_Fetch(global::System.Guid MQAID)
		{
			// ConnectionManager shares the named connection within the current context, and the
			// using block releases this code's use of it even if the select throws.
			using ( var mgr = ConnectionManager<SqlConnection>.GetManager("ConnString") )
			{
				IDb db = DbFactory.Instance.GetDb(mgr.Connection);
				IQuery query = db.Query();
				query.Constrain("MQAID").Equal(MQAID);
				// Index 0 takes the first match; an empty result makes the index throw instead of
				// producing a blank object.
				var data = db.Select<MQAccount>(query)[0];

				// LoadProperty sets values without running rules or marking the object changed, so
				// a fetched object starts unchanged.
				LoadProperty(MQAIDProperty, data.MQAID);
				LoadProperty(MQtypeProperty, data.MQtype);
				LoadProperty(AnameProperty, data.Aname);
				LoadProperty(AobjectProperty, data.Aobject);
				LoadProperty(AcountProperty, data.Acount);
				LoadProperty(ApwdProperty, data.Apwd);
				LoadProperty(AdetailProperty, data.Adetail);
				LoadProperty(IsValueProperty, data.IsValue);
				LoadProperty(RemarkProperty, data.Remark);
				LoadProperty(AddUserProperty, data.AddUser);
				LoadProperty(AddTimeProperty, data.AddTime);
			}
		}

		/// <summary>
		/// The TransactionScope makes the delete commit or roll back as one unit.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(MQAIDProperty);
		}

		#endregion

		#region Property Infos

		/// <summary>
		/// Each name string must equal the property it backs, since the rule strings above refer to
		/// properties by that name.
		/// </summary>
		private static PropertyInfo<global::System.Guid> MQAIDProperty = RegisterProperty<global::System.Guid>(typeof(MQAccount), new PropertyInfo<global::System.Guid>("MQAID"));
		private static PropertyInfo<string> MQtypeProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("MQtype"));
		private static PropertyInfo<string> AnameProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("Aname"));
		private static PropertyInfo<string> AobjectProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("Aobject"));
		private static PropertyInfo<string> AcountProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("Acount"));
		private static PropertyInfo<string> ApwdProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("Apwd"));
		private static PropertyInfo<string> AdetailProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("Adetail"));
		private static PropertyInfo<string> IsValueProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("IsValue"));
		private static PropertyInfo<string> RemarkProperty = RegisterProperty<string>(typeof(MQAccount), new PropertyInfo<string>("Remark"));
		private static PropertyInfo<global::System.Guid> AddUserProperty = RegisterProperty<global::System.Guid>(typeof(MQAccount), new PropertyInfo<global::System.Guid>("AddUser"));
		private static PropertyInfo<global::System.DateTime> AddTimeProperty = RegisterProperty<global::System.DateTime>(typeof(MQAccount), new PropertyInfo<global::System.DateTime>("AddTime"));

		#endregion
	}
}
