/*
 * Maps one V_Announce row, keyed by the Guid ID, to a CSLA business object whose nine properties
 * hold a subject, content, a click count, an on-top flag, a department id and the adding user's
 * id, name and time. Properties read and write through static PropertyInfo registrations, and
 * AddBusinessRules adds the string checks. The New, Get and Delete factories route through the
 * DataPortal: creation runs locally with a rule check, fetching selects one row over the
 * "ConnString" connection, and self-deletion runs in a transaction scope.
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
	/// The lite attribute and the DBModule attribute both name V_Announce, and only the DBModule
	/// one states ID as the key column.
	/// </summary>
	[Serializable]
    [lite.Table(Name = "V_Announce")]
	[BRARORIA.DBModule.Table( "V_Announce", "ID")]
	public class V_Announce : BRARORIA.DBModule.BaseEntity
	
	{
        /// <summary>
        /// Marks ID for data binding as both primary key and identity.
        /// </summary>
        [DataObjectField(true, true)]
		
		[Column]
        [PK]
		
		public global::System.Guid ID
		{
			get		{ return GetProperty( IDProperty	); }
			set		{ SetProperty( IDProperty, value	); }
		}
		[Column ]
		public string Subject
		{
			get		{ return GetProperty( SubjectProperty	); }
			set		{ SetProperty( SubjectProperty, value	); }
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
		[Column ]
		public string Content
		{
			get		{ return GetProperty( ContentProperty	); }
			set		{ SetProperty( ContentProperty, value	); }
		}
		[Column ]
		public int ClickedCount
		{
			// ClickedCount has no rule, so the object accepts any int here, including negative
			// values.
			get		{ return GetProperty( ClickedCountProperty	); }
			set		{ SetProperty( ClickedCountProperty, value	); }
		}
		[Column ]
		public bool IsOnTop
		{
			get		{ return GetProperty( IsOnTopProperty	); }
			set		{ SetProperty( IsOnTopProperty, value	); }
		}
		[Column ]
		public global::System.Guid SendDeptId
		{
			get		{ return GetProperty( SendDeptIdProperty	); }
			set		{ SetProperty( SendDeptIdProperty, value	); }
		}
		[Column ]
		public string AddUserName
		{
			get		{ return GetProperty( AddUserNameProperty	); }
			set		{ SetProperty( AddUserNameProperty, value	); }
		}

		#region  Business Rules

		/// <summary>
		/// Subject, Content and AddUserName must be non-empty and are capped at 100, int.MaxValue
		/// (text) and 200 characters. ClickedCount, IsOnTop, SendDeptId, AddUser and AddTime are
		/// value types and have no rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Rule targets are property name strings and must match the names registered below
			// exactly.
			ValidationRules.AddRule(CommonRules.StringRequired, "Subject");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Subject", 100));
			ValidationRules.AddRule(CommonRules.StringRequired, "Content");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Content", int.MaxValue));
			ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 200));
		}

		#endregion

		#region Factory Methods

		public static V_Announce New()
		{
			return DataPortal.Create<V_Announce>();
		}

		public static V_Announce Get(global::System.Guid ID)
		{
            // Wraps the ID in a criteria object for DataPortal_Fetch, which fails when no row
            // matches.
            return DataPortal.Fetch<V_Announce>(new Csla.SingleLazyCriteria<V_Announce, global::System.Guid>(ID, false));
		}

		public static void Delete(global::System.Guid ID)
		{
			DataPortal.Delete(new SingleCriteria<V_Announce, global::System.Guid>(ID));
		}

		#endregion

		#region Data Access

		[RunLocal]
		protected override void DataPortal_Create()
		{
			// Runs only the rules, so a new announcement starts invalid while Subject, Content and
			// AddUserName are unset.
			ValidationRules.CheckRules();
		}

		private void DataPortal_Fetch(global::System.Guid ID)
		{
			// The using block releases this code's hold on the shared named connection even when
			// the select throws.
			using ( var mgr = ConnectionManager<SqlConnection>.GetManager("ConnString") )
			{
				IDb db = DbFactory.Instance.GetDb(mgr.Connection);
				IQuery query = db.Query();
				query.Constrain("ID").Equal(ID);
				// Only the first selected row is used, and an empty result makes the index throw.
				var data = db.Select<V_Announce>(query)[0];

				// LoadProperty copies each column without rules or change tracking, so the fetched
				// object starts unchanged.
				LoadProperty(IDProperty, data.ID);
				LoadProperty(SubjectProperty, data.Subject);
				LoadProperty(AddUserProperty, data.AddUser);
				LoadProperty(AddTimeProperty, data.AddTime);
				LoadProperty(ContentProperty, data.Content);
				LoadProperty(ClickedCountProperty, data.ClickedCount);
				LoadProperty(IsOnTopProperty, data.IsOnTop);
				LoadProperty(SendDeptIdProperty, data.SendDeptId);
				LoadProperty(AddUserNameProperty, data.AddUserName);
			}
		}

		/// <summary>
		/// Deletion runs inside a TransactionScope, so it commits or rolls back as a whole.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(IDProperty);
		}

		#endregion

		#region Property Infos

		/// <summary>
		/// Registered once when the type loads; the ID registration is also what
		/// DataPortal_DeleteSelf passes to DataPortal_Delete.
		/// </summary>
		private static PropertyInfo<global::System.Guid> IDProperty = RegisterProperty<global::System.Guid>(typeof(V_Announce), new PropertyInfo<global::System.Guid>("ID"));
		private static PropertyInfo<string> SubjectProperty = RegisterProperty<string>(typeof(V_Announce), new PropertyInfo<string>("Subject"));
		private static PropertyInfo<global::System.Guid> AddUserProperty = RegisterProperty<global::System.Guid>(typeof(V_Announce), new PropertyInfo<global::System.Guid>("AddUser"));
		private static PropertyInfo<global::System.DateTime> AddTimeProperty = RegisterProperty<global::System.DateTime>(typeof(V_Announce), new PropertyInfo<global::System.DateTime>("AddTime"));
		private static PropertyInfo<string> ContentProperty = RegisterProperty<string>(typeof(V_Announce), new PropertyInfo<string>("Content"));
		private static PropertyInfo<int> ClickedCountProperty = RegisterProperty<int>(typeof(V_Announce), new PropertyInfo<int>("ClickedCount"));
		private static PropertyInfo<bool> IsOnTopProperty = RegisterProperty<bool>(typeof(V_Announce), new PropertyInfo<bool>("IsOnTop"));
		private static PropertyInfo<global::System.Guid> SendDeptIdProperty = RegisterProperty<global::System.Guid>(typeof(V_Announce), new PropertyInfo<global::System.Guid>("SendDeptId"));
		private static PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(V_Announce), new PropertyInfo<string>("AddUserName"));

		#endregion
	}
}
