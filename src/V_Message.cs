/*
 * Maps one V_Message row, keyed by the Guid MPoolID, to a CSLA business object with sixteen
 * properties: message and query ids, title, template, content, type, sender id and name, view
 * name, send time, push state, emphasis flag, system type and priority. Every property is stored
 * through a static PropertyInfo, and AddBusinessRules makes each of the ten string properties
 * required and length-limited. New creates the object on the client and checks those rules, Get
 * selects the row by MPoolID over the "ConnString" connection and copies every column in, and
 * Delete or the transactional self-delete removes it.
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
	/// Both table attributes name V_Message, and the DBModule one also declares MPoolID as the key
	/// column, matching the column the fetch constrains on.
	/// </summary>
	[Serializable]
    [lite.Table(Name = "V_Message")]
	[BRARORIA.DBModule.Table( "V_Message", "MPoolID")]
    public class V_Message : BRARORIA.DBModule.BaseEntity
	
	{
        /// <summary>
        /// DataObjectField(true, true) flags MPoolID as primary key and identity for data-binding
        /// components.
        /// </summary>
        [DataObjectField(true, true)]
		
		[Column]
        [PK]
		
		public global::System.Guid MPoolID
		{
			get		{ return GetProperty( MPoolIDProperty	); }
			set		{ SetProperty( MPoolIDProperty, value	); }
		}
		/// <summary>
		/// MsgID and QueryID are Guid columns separate from the MPoolID key and carry no rules, so
		/// Guid.Empty passes validation.
		/// </summary>
		[Column ]
		public global::System.Guid MsgID
		{
			get		{ return GetProperty( MsgIDProperty	); }
			set		{ SetProperty( MsgIDProperty, value	); }
		}
		[Column ]
		public string Title
		{
			get		{ return GetProperty( TitleProperty	); }
			set		{ SetProperty( TitleProperty, value	); }
		}
		[Column ]
		public string MsgTemplate
		{
			get		{ return GetProperty( MsgTemplateProperty	); }
			set		{ SetProperty( MsgTemplateProperty, value	); }
		}
		[Column ]
		public string MsgContent
		{
			get		{ return GetProperty( MsgContentProperty	); }
			set		{ SetProperty( MsgContentProperty, value	); }
		}
		[Column ]
		public string MessageType
		{
			get		{ return GetProperty( MessageTypeProperty	); }
			set		{ SetProperty( MessageTypeProperty, value	); }
		}
		[Column ]
		public global::System.Guid AddUser
		{
			get		{ return GetProperty( AddUserProperty	); }
			set		{ SetProperty( AddUserProperty, value	); }
		}
		[Column ]
		public string Name
		{
			get		{ return GetProperty( NameProperty	); }
			set		{ SetProperty( NameProperty, value	); }
		}
		[Column ]
		public global::System.Guid QueryID
		{
			get		{ return GetProperty( QueryIDProperty	); }
			set		{ SetProperty( QueryIDProperty, value	); }
		}
		[Column ]
		public string ViewName
		{
			get		{ return GetProperty( ViewNameProperty	); }
			set		{ SetProperty( ViewNameProperty, value	); }
		}
		[Column ]
		public string AddUserName
		{
			get		{ return GetProperty( AddUserNameProperty	); }
			set		{ SetProperty( AddUserNameProperty, value	); }
		}
		[Column ]
		public global::System.DateTime SendTime
		{
			get		{ return GetProperty( SendTimeProperty	); }
			set		{ SetProperty( SendTimeProperty, value	); }
		}
		[Column ]
		public string PushState
		{
			get		{ return GetProperty( PushStateProperty	); }
			set		{ SetProperty( PushStateProperty, value	); }
		}
		/// <summary>
		/// IsEmphasis is a bool column with no rule, so either value is valid.
		/// </summary>
		[Column ]
		public bool IsEmphasis
		{
			get		{ return GetProperty( IsEmphasisProperty	); }
			set		{ SetProperty( IsEmphasisProperty, value	); }
		}
		[Column ]
		public string SysType
		{
			get		{ return GetProperty( SysTypeProperty	); }
			set		{ SetProperty( SysTypeProperty, value	); }
		}
		/// <summary>
		/// The lowercase name priority is used as is, and the rule and registration strings must
		/// match it exactly.
		/// </summary>
		[Column ]
		public string priority
		{
			get		{ return GetProperty( priorityProperty	); }
			set		{ SetProperty( priorityProperty, value	); }
		}

		#region  Business Rules

		protected override void AddBusinessRules()
		{
			// Rules name properties by string; each pair first rejects an empty value, then caps
			// the length. For example a 31-character Title breaks the 30 limit while a
			// 30-character one passes.
			ValidationRules.AddRule(CommonRules.StringRequired, "Title");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 30));
			ValidationRules.AddRule(CommonRules.StringRequired, "MsgTemplate");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "MsgContent");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgContent", 1000));
			ValidationRules.AddRule(CommonRules.StringRequired, "MessageType");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MessageType", 8));
			ValidationRules.AddRule(CommonRules.StringRequired, "Name");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 20));
			ValidationRules.AddRule(CommonRules.StringRequired, "ViewName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ViewName", 30));
			ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 20));
			ValidationRules.AddRule(CommonRules.StringRequired, "PushState");
			// PushState is required with a cap of 1, so a valid object holds exactly one character
			// here; SysType below holds one to three.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PushState", 1));
			ValidationRules.AddRule(CommonRules.StringRequired, "SysType");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SysType", 3));
			ValidationRules.AddRule(CommonRules.StringRequired, "priority");
			// priority allows up to 100 characters, far more than the short codes above, which are
			// capped at 1 to 8.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("priority", 100));
		}

		#endregion

		#region Factory Methods

		public static V_Message New()
		{
			// The DataPortal ends in DataPortal_Create, which only checks rules, so the required
			// strings start broken.
			return DataPortal.Create<V_Message>();
		}

		public static V_Message Get(global::System.Guid MPoolID)
		{
            // Wraps MPoolID in a criteria object, and the fetch fails if no row has that key.
            return DataPortal.Fetch<V_Message>(new Csla.SingleLazyCriteria<V_Message, global::System.Guid>(MPoolID, false));
		}

		public static void Delete(global::System.Guid MPoolID)
		{
			// Removes by key directly through the DataPortal without fetching the message first.
			DataPortal.Delete(new SingleCriteria<V_Message, global::System.Guid>(MPoolID));
		}

		#endregion

		#region Data Access

		[RunLocal]
		protected override void DataPortal_Create()
		{
			// RunLocal keeps this on the client; CheckRules leaves the object invalid until every
			// required string is filled.
			ValidationRules.CheckRules();
		}

		private void DataPortal_Fetch(global::System.Guid MPoolID)
		{
			// GetManager shares one connection per name within the current context, and disposing
			// the manager at the end of the block releases this use of it.
			using ( var mgr = ConnectionManager<SqlConnection>.GetManager("ConnString") )
			{
				IDb db = DbFactory.Instance.GetDb(mgr.Connection);
				IQuery query = db.Query();
				query.Constrain("MPoolID").Equal(MPoolID);
				// Index 0 throws when the select returns nothing, so Get never yields an empty
				// message.
				var data = db.Select<V_Message>(query)[0];

				// LoadProperty fills each field without running rules or marking the object
				// changed, so the loaded object starts unchanged and its rules are not rechecked
				// here.
				LoadProperty(MPoolIDProperty, data.MPoolID);
				LoadProperty(MsgIDProperty, data.MsgID);
				LoadProperty(TitleProperty, data.Title);
				LoadProperty(MsgTemplateProperty, data.MsgTemplate);
				LoadProperty(MsgContentProperty, data.MsgContent);
				LoadProperty(MessageTypeProperty, data.MessageType);
				LoadProperty(AddUserProperty, data.AddUser);
				LoadProperty(NameProperty, data.Name);
				LoadProperty(QueryIDProperty, data.QueryID);
				LoadProperty(ViewNameProperty, data.ViewName);
				LoadProperty(AddUserNameProperty, data.AddUserName);
				LoadProperty(SendTimeProperty, data.SendTime);
				LoadProperty(PushStateProperty, data.PushState);
				LoadProperty(IsEmphasisProperty, data.IsEmphasis);
				LoadProperty(SysTypeProperty, data.SysType);
				LoadProperty(priorityProperty, data.priority);
			}
		}

		/// <summary>
		/// The TransactionScope wraps the delete so that a failure rolls it back.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(MPoolIDProperty);
		}

		#endregion

		#region Property Infos

		/// <summary>
		/// These static registrations run once when the type loads; each name must equal the
		/// property it backs, since the rule strings above refer to properties by that name.
		/// </summary>
		private static PropertyInfo<global::System.Guid> MPoolIDProperty = RegisterProperty<global::System.Guid>(typeof(V_Message), new PropertyInfo<global::System.Guid>("MPoolID"));
		private static PropertyInfo<global::System.Guid> MsgIDProperty = RegisterProperty<global::System.Guid>(typeof(V_Message), new PropertyInfo<global::System.Guid>("MsgID"));
		private static PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("Title"));
		private static PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("MsgTemplate"));
		private static PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("MsgContent"));
		private static PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("MessageType"));
		private static PropertyInfo<global::System.Guid> AddUserProperty = RegisterProperty<global::System.Guid>(typeof(V_Message), new PropertyInfo<global::System.Guid>("AddUser"));
		private static PropertyInfo<string> NameProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("Name"));
		private static PropertyInfo<global::System.Guid> QueryIDProperty = RegisterProperty<global::System.Guid>(typeof(V_Message), new PropertyInfo<global::System.Guid>("QueryID"));
		private static PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("ViewName"));
		private static PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("AddUserName"));
		private static PropertyInfo<global::System.DateTime> SendTimeProperty = RegisterProperty<global::System.DateTime>(typeof(V_Message), new PropertyInfo<global::System.DateTime>("SendTime"));
		private static PropertyInfo<string> PushStateProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("PushState"));
		private static PropertyInfo<bool> IsEmphasisProperty = RegisterProperty<bool>(typeof(V_Message), new PropertyInfo<bool>("IsEmphasis"));
		private static PropertyInfo<string> SysTypeProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("SysType"));
		private static PropertyInfo<string> priorityProperty = RegisterProperty<string>(typeof(V_Message), new PropertyInfo<string>("priority"));

		#endregion
	}
}
