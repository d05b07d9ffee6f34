/*
 * Defines V_MyMessageHistory, a CSLA-style business object mapped to V_MyMessageHistory and keyed
 * by MPoolID. It carries one message record: its text fields, related Guids, send time, send
 * state, an emphasis flag, and who added it and when. The static New, Get and Delete methods hand
 * off to the data portal, which runs DataPortal_Create, DataPortal_Fetch or the delete code here.
 * Values sit in static PropertyInfo fields: setters go through SetProperty, while the fetch reads
 * a row with the lite query API and copies it in with LoadProperty. Validation covers only the
 * string fields, each required and length-capped; the Guid, DateTime and bool fields carry no
 * rules.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using lite;
using Csla;
using Csla.Data;
using Csla.Validation;
using OpenExpressApp.ORM;
using OpenExpressApp.MetaModel;
using BRARORIA.DBModule;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// Serializable lets the data portal move the object between processes. Both Table attributes
    /// name V_MyMessageHistory, one for the lite mapper and one for BRARORIA.DBModule, which also
    /// receives MPoolID.
    /// </summary>
    [Serializable]
    [lite.Table(Name = "V_MyMessageHistory")]
    [BRARORIA.DBModule.Table("V_MyMessageHistory", "MPoolID")]
    public class V_MyMessageHistory : BaseEntity
    {
        /// <summary>
        /// MPoolID is the only property marked PK, and DataObjectField(true, true) flags it to data
        /// binding as primary key and identity.
        /// </summary>
        [PK]
        [DataObjectField(true, true)]
        [Column]
        public Guid MPoolID
        {
            get { return this.GetProperty<Guid>(MPoolIDProperty); }
            set { this.SetProperty<Guid>(MPoolIDProperty, value); }
        }
        /// <summary>
        /// Static and registered against this type, so all instances share this one descriptor
        /// while each keeps its own value.
        /// </summary>
        private static PropertyInfo<Guid> MPoolIDProperty =
            RegisterProperty<Guid>(typeof(V_MyMessageHistory), new PropertyInfo<Guid>("MPoolID"));

        /// <summary>
        /// MsgID and QueryID are plain Guid columns with no validation, so Guid.Empty is accepted.
        /// </summary>
        [Column]
        public Guid MsgID
        {
            get { return this.GetProperty<Guid>(MsgIDProperty); }
            set { this.SetProperty<Guid>(MsgIDProperty, value); }
        }
        private static PropertyInfo<Guid> MsgIDProperty =
            RegisterProperty<Guid>(typeof(V_MyMessageHistory), new PropertyInfo<Guid>("MsgID"));

        [Column]
        public string MessageType
        {
            get { return this.GetProperty<string>(MessageTypeProperty); }
            set { this.SetProperty<string>(MessageTypeProperty, value); }
        }
        private static PropertyInfo<string> MessageTypeProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("MessageType"));

        [Column]
        public string Title
        {
            get { return this.GetProperty<string>(TitleProperty); }
            set { this.SetProperty<string>(TitleProperty, value); }
        }
        private static PropertyInfo<string> TitleProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("Title"));

        [Column]
        public string MsgTemplate
        {
            get { return this.GetProperty<string>(MsgTemplateProperty); }
            set { this.SetProperty<string>(MsgTemplateProperty, value); }
        }
        private static PropertyInfo<string> MsgTemplateProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("MsgTemplate"));

        [Column]
        public string MsgContent
        {
            get { return this.GetProperty<string>(MsgContentProperty); }
            set { this.SetProperty<string>(MsgContentProperty, value); }
        }
        private static PropertyInfo<string> MsgContentProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("MsgContent"));

        [Column]
        public string Name
        {
            get { return this.GetProperty<string>(NameProperty); }
            set { this.SetProperty<string>(NameProperty, value); }
        }
        private static PropertyInfo<string> NameProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("Name"));

        [Column]
        public Guid QueryID
        {
            get { return this.GetProperty<Guid>(QueryIDProperty); }
            set { this.SetProperty<Guid>(QueryIDProperty, value); }
        }
        private static PropertyInfo<Guid> QueryIDProperty =
            RegisterProperty<Guid>(typeof(V_MyMessageHistory), new PropertyInfo<Guid>("QueryID"));

        [Column]
        public string ViewName
        {
            get { return this.GetProperty<string>(ViewNameProperty); }
            set { this.SetProperty<string>(ViewNameProperty, value); }
        }
        private static PropertyInfo<string> ViewNameProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("ViewName"));

        [Column]
        public string AddUserName
        {
            get { return this.GetProperty<string>(AddUserNameProperty); }
            set { this.SetProperty<string>(AddUserNameProperty, value); }
        }
        private static PropertyInfo<string> AddUserNameProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("AddUserName"));

        /// <summary>
        /// SendTime and AddTime are DateTime values with no rules, so any date, including
        /// DateTime.MinValue, passes validation.
        /// </summary>
        [Column]
        public DateTime SendTime
        {
            get { return this.GetProperty<DateTime>(SendTimeProperty); }
            set { this.SetProperty<DateTime>(SendTimeProperty, value); }
        }
        private static PropertyInfo<DateTime> SendTimeProperty =
            RegisterProperty<DateTime>(typeof(V_MyMessageHistory), new PropertyInfo<DateTime>("SendTime"));

        [Column]
        public string SendState
        {
            get { return this.GetProperty<string>(SendStateProperty); }
            set { this.SetProperty<string>(SendStateProperty, value); }
        }
        private static PropertyInfo<string> SendStateProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("SendState"));

        /// <summary>
        /// IsEmphasis is a bool and has no rule, so both true and false are accepted.
        /// </summary>
        [Column]
        public bool IsEmphasis
        {
            get { return this.GetProperty<bool>(IsEmphasisProperty); }
            set { this.SetProperty<bool>(IsEmphasisProperty, value); }
        }
        private static PropertyInfo<bool> IsEmphasisProperty =
            RegisterProperty<bool>(typeof(V_MyMessageHistory), new PropertyInfo<bool>("IsEmphasis"));

        [Column]
        public string SysType
        {
            get { return this.GetProperty<string>(SysTypeProperty); }
            set { this.SetProperty<string>(SysTypeProperty, value); }
        }
        private static PropertyInfo<string> SysTypeProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("SysType"));

        /// <summary>
        /// The lower-case name priority is used as it stands in the property, its registration and
        /// its rule strings, and all three must keep matching.
        /// </summary>
        [Column]
        public string priority
        {
            get { return this.GetProperty<string>(priorityProperty); }
            set { this.SetProperty<string>(priorityProperty, value); }
        }
        private static PropertyInfo<string> priorityProperty =
            RegisterProperty<string>(typeof(V_MyMessageHistory), new PropertyInfo<string>("priority"));

        [Column]
        public Guid AddUser
        {
            get { return this.GetProperty<Guid>(AddUserProperty); }
            set { this.SetProperty<Guid>(AddUserProperty, value); }
        }
        private static PropertyInfo<Guid> AddUserProperty =
            RegisterProperty<Guid>(typeof(V_MyMessageHistory), new PropertyInfo<Guid>("AddUser"));

        [Column]
        public DateTime AddTime
        {
            get { return this.GetProperty<DateTime>(AddTimeProperty); }
            set { this.SetProperty<DateTime>(AddTimeProperty, value); }
        }
        private static PropertyInfo<DateTime> AddTimeProperty =
            RegisterProperty<DateTime>(typeof(V_MyMessageHistory), new PropertyInfo<DateTime>("AddTime"));

        protected override void AddBusinessRules()
        {

            // Rules bind to properties by name string. MessageType allows at most 8 characters: a
            // 6-character value passes, a 9-character value breaks the length rule, and an empty
            // string breaks StringRequired.
            ValidationRules.AddRule(CommonRules.StringRequired, "MessageType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MessageType", 8));

            ValidationRules.AddRule(CommonRules.StringRequired, "Title");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 30));

            ValidationRules.AddRule(CommonRules.StringRequired, "MsgTemplate");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgTemplate", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "MsgContent");
            // MsgContent has the largest cap in this class at 1000 characters, while Title and
            // ViewName stop at 30.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MsgContent", 1000));

            ValidationRules.AddRule(CommonRules.StringRequired, "Name");
            // Name and AddUserName share a cap of 20 characters, so a 21-character sender name
            // makes the object invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 20));

            ValidationRules.AddRule(CommonRules.StringRequired, "ViewName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ViewName", 30));

            ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 20));

            ValidationRules.AddRule(CommonRules.StringRequired, "SendState");
            // SendState is held to exactly one character: the required rule rejects an empty
            // string, and the length rule rejects two or more characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SendState", 1));

            ValidationRules.AddRule(CommonRules.StringRequired, "SysType");
            // By the same pairing, SysType takes one to three characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SysType", 3));

            ValidationRules.AddRule(CommonRules.StringRequired, "priority");
            // Although priority is a string like the others, it is checked the same way: it must
            // be non-empty and at most 100 characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("priority", 100));

        }

        /// <summary>
        /// An instance made with new does not pass through DataPortal_Create, so its rules stay
        /// unchecked.
        /// </summary>
        public V_MyMessageHistory()
        { }

        public static V_MyMessageHistory New()
        {
            // New goes through the data portal rather than new, so DataPortal_Create runs and the
            // rules are checked on the fresh object.
            return DataPortal.Create<V_MyMessageHistory>();
        }

        public static V_MyMessageHistory Get(Guid MPoolID)
        {
            // The key is wrapped in a SingleLazyCriteria with false as its second argument, and
            // the data portal uses that criteria to run the fetch.
            return DataPortal.Fetch<V_MyMessageHistory>(new SingleLazyCriteria<V_MyMessageHistory, Guid>(MPoolID, false));
        }

        /// <summary>
        /// Passes the Guid in a criteria that names this type, so the data portal can route the
        /// delete.
        /// </summary>
        public static void Delete(Guid MPoolID)
        {
            DataPortal.Delete(new SingleCriteria<V_MyMessageHistory, Guid>(MPoolID));
        }
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            // RunLocal keeps this in the caller's process. CheckRules runs every rule, so a new
            // record starts with its unset strings breaking their required rules until each one is
            // filled.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid MPoolID)
        {

            // The manager is shared by connection-string name, and the using block disposes it
            // after the row has been copied.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var query = db.Query();
                query.Constrain("MPoolID").Equal(MPoolID);

                // Only the first row is taken. The constraint is on the key, and an empty result
                // leaves [0] with no element to return.
                var data = db.Select<V_MyMessageHistory>(query)[0];
                // Seventeen LoadProperty calls copy every column from the separately built row
                // object into this one, without running rules or marking the object changed. A new
                // property needs its own line here.
                LoadProperty<Guid>(MPoolIDProperty, data.MPoolID);
                LoadProperty<Guid>(MsgIDProperty, data.MsgID);
                LoadProperty<string>(MessageTypeProperty, data.MessageType);
                LoadProperty<string>(TitleProperty, data.Title);
                LoadProperty<string>(MsgTemplateProperty, data.MsgTemplate);
                LoadProperty<string>(MsgContentProperty, data.MsgContent);
                LoadProperty<string>(NameProperty, data.Name);
                LoadProperty<Guid>(QueryIDProperty, data.QueryID);
                LoadProperty<string>(ViewNameProperty, data.ViewName);
                LoadProperty<string>(AddUserNameProperty, data.AddUserName);
                LoadProperty<DateTime>(SendTimeProperty, data.SendTime);
                LoadProperty<string>(SendStateProperty, data.SendState);
                LoadProperty<bool>(IsEmphasisProperty, data.IsEmphasis);
                LoadProperty<string>(SysTypeProperty, data.SysType);
                LoadProperty<string>(priorityProperty, data.priority);
                LoadProperty<Guid>(AddUserProperty, data.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, data.AddTime);
            }

        }

        /// <summary>
        /// The TransactionScope attribute wraps the delete, so its database work commits or rolls
        /// back as one unit.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Passes the PropertyInfo object as the criteria, not the criteria holding the key that
            // the static Delete passes.
            this.DataPortal_Delete(MPoolIDProperty);
        }

    }
}
