/*
 * Maps rows of V_MessageHistory, keyed by the Guid MPoolID, to a CSLA business object with sixteen
 * columns: ten strings, four Guids, a DateTime and a bool. AddBusinessRules makes every string
 * column required and caps its length, and the other six columns carry no rules. The static New,
 * Get and Delete methods go through the CSLA data portal, which calls back into the DataPortal_
 * methods below. DataPortal_Fetch reads the row through the lite IDb layer over the "ConnString"
 * connection and copies it in with LoadProperty, so loaded data runs no rules and does not mark
 * the object changed.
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
	[lite.Table(Name="V_MessageHistory")]
	[BRARORIA.DBModule.Table("V_MessageHistory", "MPoolID")]
	public class V_MessageHistory : BRARORIA.DBModule.BaseEntity
	{
		#region 属性			
		/// <summary>
		/// The key is marked three ways: [PK] and [Column] for the mapping layer, and
		/// DataObjectField(true, true), which tells data-bound controls it is the primary key and
		/// an identity.
		/// </summary>
		[PK]
		[Column]
		[System.ComponentModel.DataObjectField(true, true)]
		public System.Guid MPoolID
		{
			get { return GetProperty(MPoolIDProperty); }
			set { SetProperty(MPoolIDProperty, value); }
		}
		/// <summary>
		/// MsgID, AddUser and QueryID are plain Guid columns. No related rows are looked up here,
		/// and Guid.Empty is accepted.
		/// </summary>
		[Column]
        public System.Guid MsgID
		{
			get { return GetProperty(MsgIDProperty); }
			set { SetProperty(MsgIDProperty, value); }
		}
		[Column]
		public string MessageType
		{
			get { return GetProperty(MessageTypeProperty); }
			set { SetProperty(MessageTypeProperty, value); }
		}
		[Column]
		public System.Guid AddUser
		{
			get { return GetProperty(AddUserProperty); }
			set { SetProperty(AddUserProperty, value); }
		}
		[Column]
		public string Title
		{
			get { return GetProperty(TitleProperty); }
			set { SetProperty(TitleProperty, value); }
		}
		[Column]
		public string MsgTemplate
		{
			get { return GetProperty(MsgTemplateProperty); }
			set { SetProperty(MsgTemplateProperty, value); }
		}
		[Column]
		public string MsgContent
		{
			get { return GetProperty(MsgContentProperty); }
			set { SetProperty(MsgContentProperty, value); }
		}
		/// <summary>
		/// Name is this class's own registered property, whereas AnnounceAccessories gets Name from
		/// its base class.
		/// </summary>
		[Column]
		public string Name
		{
			get { return GetProperty(NameProperty); }
			set { SetProperty(NameProperty, value); }
		}
		[Column]
        public System.Guid QueryID
		{
			get { return GetProperty(QueryIDProperty); }
			set { SetProperty(QueryIDProperty, value); }
		}
		[Column]
		public string ViewName
		{
			get { return GetProperty(ViewNameProperty); }
			set { SetProperty(ViewNameProperty, value); }
		}
		[Column]
		public string AddUserName
		{
			get { return GetProperty(AddUserNameProperty); }
			set { SetProperty(AddUserNameProperty, value); }
		}
		/// <summary>
		/// SendTime and IsEmphasis have no rules, so a default DateTime or false passes validation
		/// unchanged.
		/// </summary>
		[Column]
		public System.DateTime SendTime
		{
			get { return GetProperty(SendTimeProperty); }
			set { SetProperty(SendTimeProperty, value); }
		}
		[Column]
		public string SendState
		{
			get { return GetProperty(SendStateProperty); }
			set { SetProperty(SendStateProperty, value); }
		}
		[Column]
		public bool IsEmphasis
		{
			get { return GetProperty(IsEmphasisProperty); }
			set { SetProperty(IsEmphasisProperty, value); }
		}
		[Column]
		public string SysType
		{
			get { return GetProperty(SysTypeProperty); }
			set { SetProperty(SysTypeProperty, value); }
		}
		/// <summary>
		/// priority is held as text, and the rules only check that it is present and at most 100
		/// characters, not that it is numeric.
		/// </summary>
		[Column]
		public string priority
		{
			get { return GetProperty(priorityProperty); }
			set { SetProperty(priorityProperty, value); }
		}
	    #endregion
		#region 方法
        /// <summary>
        /// Each static registration runs when the type is first used, before any getter, even
        /// though it is written after the properties. The names given here must stay in step with
        /// the string names used in AddBusinessRules.
        /// </summary>
        private static PropertyInfo<System.Guid> MPoolIDProperty = RegisterProperty<System.Guid>(typeof(V_MessageHistory), new PropertyInfo<System.Guid>("MPoolID"));
        private static PropertyInfo<System.Guid> MsgIDProperty = RegisterProperty<System.Guid>(typeof(V_MessageHistory), new PropertyInfo<System.Guid>("MsgID"));
        private static PropertyInfo<string> MessageTypeProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("MessageType"));
        private static PropertyInfo<System.Guid> AddUserProperty = RegisterProperty<System.Guid>(typeof(V_MessageHistory), new PropertyInfo<System.Guid>("AddUser"));
        private static PropertyInfo<string> TitleProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("Title"));
        private static PropertyInfo<string> MsgTemplateProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("MsgTemplate"));
        private static PropertyInfo<string> MsgContentProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("MsgContent"));
        private static PropertyInfo<string> NameProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("Name"));
        private static PropertyInfo<System.Guid> QueryIDProperty = RegisterProperty<System.Guid>(typeof(V_MessageHistory), new PropertyInfo<System.Guid>("QueryID"));
        private static PropertyInfo<string> ViewNameProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("ViewName"));
        private static PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("AddUserName"));
        private static PropertyInfo<System.DateTime> SendTimeProperty = RegisterProperty<System.DateTime>(typeof(V_MessageHistory), new PropertyInfo<System.DateTime>("SendTime"));
        private static PropertyInfo<string> SendStateProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("SendState"));
        private static PropertyInfo<bool> IsEmphasisProperty = RegisterProperty<bool>(typeof(V_MessageHistory), new PropertyInfo<bool>("IsEmphasis"));
        private static PropertyInfo<string> SysTypeProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("SysType"));
        private static PropertyInfo<string> priorityProperty = RegisterProperty<string>(typeof(V_MessageHistory), new PropertyInfo<string>("priority"));
		/// <summary>
		/// Rules are attached by property name. StringRequired breaks on a null or empty string,
		/// and StringMaxLength breaks on one longer than its limit. Every string column gets both
		/// rules, with limits from 1 for SendState to 1000 for MsgContent.
		/// </summary>
		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "MessageType");
			// MessageType allows at most 8 characters, so a 9-character value leaves the object
			// invalid until it is shortened.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MessageType", 8));

			ValidationRules.AddRule(CommonRules.StringRequired, "Title");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 30));

			ValidationRules.AddRule(CommonRules.StringRequired, "MsgTemplate");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));

			ValidationRules.AddRule(CommonRules.StringRequired, "MsgContent");
			// MsgContent has the widest limit: 1000 characters pass, and 1001 break the rule.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgContent", 1000));

			ValidationRules.AddRule(CommonRules.StringRequired, "Name");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 20));

			ValidationRules.AddRule(CommonRules.StringRequired, "ViewName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ViewName", 30));

			ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 20));

			// SendState is limited to a single character: "A" passes, while "AB" breaks the rule
			// and leaves IsValid false.
			ValidationRules.AddRule(CommonRules.StringRequired, "SendState");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SendState", 1));

			ValidationRules.AddRule(CommonRules.StringRequired, "SysType");
			// SysType accepts up to three characters, so a four-character value breaks this rule.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SysType", 3));

			ValidationRules.AddRule(CommonRules.StringRequired, "priority");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("priority", 100));
		}
		public V_MessageHistory() 
		{ 
		}

		/// <summary>
		/// New returns an object whose rules have already been checked, so callers see broken rules
		/// before setting anything.
		/// </summary>
		public static V_MessageHistory New()
		{
            return DataPortal.Create<V_MessageHistory>();
		}
		/// <summary>
		/// Get wraps MPoolID in the criteria object and returns whatever instance the data portal
		/// fills through DataPortal_Fetch.
		/// </summary>
		public static V_MessageHistory Get(System.Guid MPoolID)
		{
            return DataPortal.Fetch<V_MessageHistory>(new Csla.SingleLazyCriteria<V_MessageHistory, System.Guid>(MPoolID, false));
		}
		/// <summary>
		/// The static Delete works from the key alone without loading the object.
		/// DataPortal_DeleteSelf is the path for an instance that is already loaded and marked
		/// deleted.
		/// </summary>
		public static void Delete(System.Guid MPoolID)
		{
            DataPortal.Delete(new SingleCriteria<V_MessageHistory, System.Guid>(MPoolID));
		}
		
		/// <summary>
		/// RunLocal keeps creation on the caller with no server trip. CheckRules then runs every
		/// rule, so all ten required strings start broken until they are set.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
			ValidationRules.CheckRules();
		}
		
		/// <summary>
		/// Opens or reuses the managed "ConnString" connection and disposes the manager when the
		/// block ends, then builds a query constrained on the MPoolID column.
		/// </summary>
		private void DataPortal_Fetch(System.Guid MPoolID)
		{
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                IQuery q = db.Query();
                q.Constrain("MPoolID").Equal(MPoolID);                
                // Only element 0 is read, so MPoolID is expected to pick out exactly one row. Its
                // values are copied into this instance because the data portal returns the object
                // this method runs on, not s.
                BRARORIA.SYS.Library.V_MessageHistory s = db.Select<BRARORIA.SYS.Library.V_MessageHistory>(q)[0];
                // LoadProperty sets each field directly, skipping rule checks and change tracking,
                // so a fetched object starts clean even if stored values would break a rule.
                LoadProperty(MPoolIDProperty, s.MPoolID);
                LoadProperty(MsgIDProperty, s.MsgID);
                LoadProperty(MessageTypeProperty, s.MessageType);
                LoadProperty(AddUserProperty, s.AddUser);
                LoadProperty(TitleProperty, s.Title);
                LoadProperty(MsgTemplateProperty, s.MsgTemplate);
                LoadProperty(MsgContentProperty, s.MsgContent);
                LoadProperty(NameProperty, s.Name);
                LoadProperty(QueryIDProperty, s.QueryID);
                LoadProperty(ViewNameProperty, s.ViewName);
                LoadProperty(AddUserNameProperty, s.AddUserName);
                LoadProperty(SendTimeProperty, s.SendTime);
                LoadProperty(SendStateProperty, s.SendState);
                LoadProperty(IsEmphasisProperty, s.IsEmphasis);
                LoadProperty(SysTypeProperty, s.SysType);
                LoadProperty(priorityProperty, s.priority);
            }
			
		}
		/// <summary>
		/// Deleting a loaded instance hands the MPoolID registration to the inherited
		/// DataPortal_Delete inside a TransactionScope, so the delete's database work shares one
		/// transaction.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(MPoolIDProperty);
		}
		#endregion
	}
 
}
