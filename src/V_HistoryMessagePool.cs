using System;
using Csla.Data;
using lite;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
// template version 2011.03.17.152525

namespace BRARORIA.SYS.Library
{

    /// <summary>
    /// V_HistoryMessagePool business object.<br/>
    /// This is a generated base class of <see cref="V_HistoryMessagePool"/> business object.
    /// </summary>
    [System.Serializable]
    [BRARORIA.DBModule.TableAttribute("V_HistoryMessagePool", "MPoolID")]
    [lite.Table(Name = "V_HistoryMessagePool")]
    public class V_HistoryMessagePool : BaseEntity
    {
        #region Business Properties

        /// <summary>
        /// Maintains metadata about <see cref="MPoolID"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> MPoolIDProperty = RegisterProperty<System.Guid>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.Guid>("MPoolID"));

        /// <summary>
        /// The attribute order differs from the other entities but has no effect; the key must
        /// still match TableAttribute's "MPoolID".
        /// </summary>
        [Column]
        [PK]
        [System.ComponentModel.DataObjectField(true, true)]
        public System.Guid MPoolID
        {
            // Returns the value held by the field manager, which is the value written by
            // LoadProperty after a fetch.
            get { return GetProperty(MPoolIDProperty); }
            // SetProperty marks the object dirty and re-checks rules for this property; the Guid
            // key has no rule.
            set { SetProperty(MPoolIDProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="MsgID"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> MsgIDProperty = RegisterProperty<System.Guid>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.Guid>("MsgID"));

        //guid
        [Column]
        public System.Guid MsgID
        {
            get { return GetProperty(MsgIDProperty); }
            // MsgID, ReceiverID and QueryID are Guids with no rules, so Guid.Empty passes
            // validation.
            set { SetProperty(MsgIDProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Title"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> TitleProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("Title"));

        //string
        [Column]
        public string Title
        {
            get { return GetProperty(TitleProperty); }
            set { SetProperty(TitleProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="MsgTemplate"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> MsgTemplateProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("MsgTemplate"));

        //string
        [Column]
        public string MsgTemplate
        {
            get { return GetProperty(MsgTemplateProperty); }
            // MsgTemplate is required and at most 50 characters, so a template name longer than
            // that leaves the object invalid.
            set { SetProperty(MsgTemplateProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="MsgContent"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> MsgContentProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("MsgContent"));

        //string
        [Column]
        public string MsgContent
        {
            get { return GetProperty(MsgContentProperty); }
            // MsgContent allows up to 1000 characters; e.g. a 1001-character body fails
            // validation.
            set { SetProperty(MsgContentProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="MessageType"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> MessageTypeProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("MessageType"));

        //string
        [Column]
        public string MessageType
        {
            get { return GetProperty(MessageTypeProperty); }
            // MessageType is limited to one character, so it can hold only a single-character
            // code, and it must not be empty.
            set { SetProperty(MessageTypeProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="ReceiverID"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> ReceiverIDProperty = RegisterProperty<System.Guid>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.Guid>("ReceiverID"));

        //guid
        [Column]
        public System.Guid ReceiverID
        {
            get { return GetProperty(ReceiverIDProperty); }
            set { SetProperty(ReceiverIDProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Name"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> NameProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("Name"));

        //string
        [Column]
        public string Name
        {
            get { return GetProperty(NameProperty); }
            // Name is required with a 50-character limit, independently of ReceiverID.
            set { SetProperty(NameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="QueryID"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> QueryIDProperty = RegisterProperty<System.Guid>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.Guid>("QueryID"));

        //guid
        [Column]
        public System.Guid QueryID
        {
            get { return GetProperty(QueryIDProperty); }
            set { SetProperty(QueryIDProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="ViewName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> ViewNameProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("ViewName"));

        //string
        [Column]
        public string ViewName
        {
            get { return GetProperty(ViewNameProperty); }
            // ViewName allows at most 30 characters.
            set { SetProperty(ViewNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="AddUserName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> AddUserNameProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("AddUserName"));

        //string
        [Column]
        public string AddUserName
        {
            get { return GetProperty(AddUserNameProperty); }
            set { SetProperty(AddUserNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SendTime"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.DateTime> SendTimeProperty = RegisterProperty<System.DateTime>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.DateTime>("SendTime"));

        //DateTime
        [Column]
        public System.DateTime SendTime
        {
            get { return GetProperty(SendTimeProperty); }
            // SendTime has no rule; DateTime.MinValue is accepted as it stands.
            set { SetProperty(SendTimeProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="SendState"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> SendStateProperty = RegisterProperty<System.String>(typeof(V_HistoryMessagePool), new Csla.PropertyInfo<System.String>("SendState"));

        //string
        [Column]
        public string SendState
        {
            get { return GetProperty(SendStateProperty); }
            // SendState must be exactly one character: it is required and limited to length 1.
            set { SetProperty(SendStateProperty, value); }
        }

        #endregion

        #region Extended Properties

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="V_HistoryMessagePool"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="V_HistoryMessagePool"/> object.</returns>
        public static V_HistoryMessagePool New()
        {
            // DataPortal_Create runs locally and does not touch the database.
            return Csla.DataPortal.Create<V_HistoryMessagePool>();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="V_HistoryMessagePool"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="V_HistoryMessagePool"/> object.</returns>
        public static V_HistoryMessagePool Get(System.Guid MPoolID)
        {
            // The key is carried in a lazy criteria object, with the false flag passed to CSLA
            // unchanged.
            return Csla.DataPortal.Fetch<V_HistoryMessagePool>(new Csla.SingleLazyCriteria<V_HistoryMessagePool, System.Guid>(MPoolID, false));
        }
        /// <summary>
        /// Factory method. Deletes a <see cref="V_HistoryMessagePool"/> object, based on given parameters.
        /// </summary>
        public static void Delete(System.Guid MPoolID)
        {
            // Deletes by key without loading the row first.
            Csla.DataPortal.Delete(new Csla.SingleCriteria<V_HistoryMessagePool, System.Guid>(MPoolID));
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="V_HistoryMessagePool"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public V_HistoryMessagePool()
        {
            // Use factory methods and do not use direct creation.
        }
        #endregion

        #region Data Access

        /// <summary> 
        /// Loads default values for the <see cref="V_HistoryMessagePool"/> object properties.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            // Rules are checked on create, so a new object starts with broken rules for every
            // required string: Title, MsgTemplate, MsgContent, MessageType, Name, ViewName,
            // AddUserName and SendState.
            this.ValidationRules.CheckRules();
        }
        /// <summary>
        /// Loads a <see cref="V_HistoryMessagePool"/> object from the database, based on given criteriaId.
        /// </summary>
        /// <param name="MPoolID">The MPoolID.</param>
        private void DataPortal_Fetch(System.Guid MPoolID)
        {
             // The connection is shared per name and closed when the last manager using it is
             // disposed.
             using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(mgr.Connection);
                var q = db.Query();
                
                // The query is filtered by key only, so at most the first row returned is loaded.
                q.Constrain("MPoolID").Equal(MPoolID);
                
                // Indexing [0] throws when no history row has this MPoolID.
                var v = db.Select<V_HistoryMessagePool>(q)[0];
                // LoadProperty skips validation and dirty tracking, so stored values that break
                // the limits below still load, and the object then reports those rules as broken.
                LoadProperty(MPoolIDProperty, v.MPoolID);
                LoadProperty(MsgIDProperty, v.MsgID);
                LoadProperty(TitleProperty, v.Title);
                LoadProperty(MsgTemplateProperty, v.MsgTemplate);
                LoadProperty(MsgContentProperty, v.MsgContent);
                LoadProperty(MessageTypeProperty, v.MessageType);
                LoadProperty(ReceiverIDProperty, v.ReceiverID);
                LoadProperty(NameProperty, v.Name);
                LoadProperty(QueryIDProperty, v.QueryID);
                LoadProperty(ViewNameProperty, v.ViewName);
                LoadProperty(AddUserNameProperty, v.AddUserName);
                LoadProperty(SendTimeProperty, v.SendTime);
                LoadProperty(SendStateProperty, v.SendState);
            }
        }

        /// <summary>
        /// Deletes the <see cref="V_HistoryMessagePool"/> object from database.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Runs inside a TransactionScope; any exception rolls back the delete.
            this.DataPortal_Delete(MPoolIDProperty);
        }

        #endregion

        #region Auxiliary members

        /// <summary>
        /// Adds the business validation rules for this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // StringRequired fails on null or empty text; the limits count characters, e.g. a
            // 31-character Title fails the 30 limit.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Title");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Title", 30));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgTemplate");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MsgContent");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MsgContent", 1000));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MessageType");
            // With a maximum of 1 plus the required rule, MessageType must be exactly one
            // character long.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MessageType", 1));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Name", 50));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ViewName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ViewName", 30));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "AddUserName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AddUserName", 50));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "SendState");
            // SendState follows the same rule as MessageType: exactly one character.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SendState", 1));
            
        }
        #endregion
    }
}
