/*
 * Holds one V_MQMessage row as a CSLA business object, keyed by mbid, with fourteen columns. These
 * are content, Mphone, sendtime, mstatus, mtype, the adding user and time, an obid Guid, and the
 * strings Xing, ShouJi, NiCheng, Ming and UName. Every string column is required and has a length
 * cap, and create checks all rules at once, so a new object fails nine required rules until each
 * string is set. Get and Delete work by mbid through the data portal. The fetch reads one row with
 * the lite query API and copies its values in without marking the object changed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using lite;
using BRARORIA.DBModule;
using OpenExpressApp.ORM;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// The second table attribute names mbid, the same column that carries lite.PK.
    /// </summary>
    [lite.Table(Name = "V_MQMessage")]
    [global::BRARORIA.DBModule.Table("V_MQMessage", "mbid")]

    [Serializable()]
    public class V_MQMessage : BRARORIA.DBModule.BaseEntity
    {
        /// <summary>
        /// Static, so registration happens once per type; "mbid" is also the column text the fetch
        /// query filters on.
        /// </summary>
        private static PropertyInfo<Guid> mbidProperty = RegisterProperty<Guid>(typeof(V_MQMessage), new PropertyInfo<Guid>("mbid"));
        /// <summary>
        /// DataObjectField(true, true) reports mbid to data-binding components as the primary key
        /// and an identity field.
        /// </summary>
        [lite.Column]
        [DataObjectField(true, true)]
        [lite.PK]
        public Guid mbid
        {
            get { return GetProperty<Guid>(mbidProperty); }
            // SetProperty marks the object changed and re-runs any rules tied to this property;
            // mbid has none.
            set { SetProperty<Guid>(mbidProperty, value); }
        }

        private static PropertyInfo<string> contentProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("content"));
        [lite.Column]
        public string content
        {
            get { return GetProperty<string>(contentProperty); }
            // Setting content re-checks its required and 200-character rules at once, so the
            // object's validity follows the new text without a full rule check.
            set { SetProperty<string>(contentProperty, value); }
        }

        private static PropertyInfo<string> MphoneProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("Mphone"));
        [lite.Column]
        public string Mphone
        {
            get { return GetProperty<string>(MphoneProperty); }
            set { SetProperty<string>(MphoneProperty, value); }
        }

        private static PropertyInfo<DateTime> sendtimeProperty = RegisterProperty<DateTime>(typeof(V_MQMessage), new PropertyInfo<DateTime>("sendtime"));
        [lite.Column]
        public DateTime sendtime
        {
            // sendtime and the other DateTime and Guid columns carry no rules, so default values
            // pass validation.
            get { return GetProperty<DateTime>(sendtimeProperty); }
            set { SetProperty<DateTime>(sendtimeProperty, value); }
        }

        private static PropertyInfo<string> mstatusProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("mstatus"));
        [lite.Column]
        public string mstatus
        {
            get { return GetProperty<string>(mstatusProperty); }
            set { SetProperty<string>(mstatusProperty, value); }
        }

        private static PropertyInfo<string> mtypeProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("mtype"));
        [lite.Column]
        public string mtype
        {
            get { return GetProperty<string>(mtypeProperty); }
            set { SetProperty<string>(mtypeProperty, value); }
        }

        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(V_MQMessage), new PropertyInfo<Guid>("AddUser"));
        [lite.Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(AddUserProperty); }
            set { SetProperty<Guid>(AddUserProperty, value); }
        }

        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(V_MQMessage), new PropertyInfo<DateTime>("AddTime"));
        [lite.Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(AddTimeProperty); }
            set { SetProperty<DateTime>(AddTimeProperty, value); }
        }

        private static PropertyInfo<Guid> obidProperty = RegisterProperty<Guid>(typeof(V_MQMessage), new PropertyInfo<Guid>("obid"));
        [lite.Column]
        public Guid obid
        {
            get { return GetProperty<Guid>(obidProperty); }
            set { SetProperty<Guid>(obidProperty, value); }
        }

        private static PropertyInfo<string> XingProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("Xing"));
        [lite.Column]
        public string Xing
        {
            get { return GetProperty<string>(XingProperty); }
            set { SetProperty<string>(XingProperty, value); }
        }

        private static PropertyInfo<string> ShouJiProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("ShouJi"));
        [lite.Column]
        public string ShouJi
        {
            get { return GetProperty<string>(ShouJiProperty); }
            set { SetProperty<string>(ShouJiProperty, value); }
        }

        private static PropertyInfo<string> NiChengProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("NiCheng"));
        [lite.Column]
        public string NiCheng
        {
            get { return GetProperty<string>(NiChengProperty); }
            set { SetProperty<string>(NiChengProperty, value); }
        }

        private static PropertyInfo<string> MingProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("Ming"));
        [lite.Column]
        public string Ming
        {
            get { return GetProperty<string>(MingProperty); }
            set { SetProperty<string>(MingProperty, value); }
        }

        private static PropertyInfo<string> UNameProperty = RegisterProperty<string>(typeof(V_MQMessage), new PropertyInfo<string>("UName"));
        [lite.Column]
        public string UName
        {
            get { return GetProperty<string>(UNameProperty); }
            set { SetProperty<string>(UNameProperty, value); }
        }

        protected override void AddBusinessRules()
        {
            // Each string column gets the same pair: StringRequired rejects null or empty text,
            // then StringMaxLength rejects text longer than the cap.
            ValidationRules.AddRule(CommonRules.StringRequired, "content");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("content", 200));
            ValidationRules.AddRule(CommonRules.StringRequired, "Mphone");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Mphone", 20));
            ValidationRules.AddRule(CommonRules.StringRequired, "mstatus");
            // mstatus and mtype share a cap of 8: an 8-character value passes and a 9-character
            // one fails.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("mstatus", 8));
            ValidationRules.AddRule(CommonRules.StringRequired, "mtype");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("mtype", 8));
            ValidationRules.AddRule(CommonRules.StringRequired, "Xing");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Xing", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "ShouJi");
            // ShouJi's cap is 50, larger than Mphone's 20; the two are checked independently.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShouJi", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "NiCheng");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NiCheng", 20));
            ValidationRules.AddRule(CommonRules.StringRequired, "Ming");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Ming", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "UName");
            // UName's cap is 30; the rule names here are plain strings and must match the
            // registered property names for the rules to attach.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UName", 30));

        }

        public V_MQMessage()
        {
        }

        public static V_MQMessage New()
        {
            // Calls through the data portal, which runs the RunLocal create step below.
            return DataPortal.Create<V_MQMessage>();
        }

        public static V_MQMessage Get(Guid mbid)
        {
            // Wraps mbid in a criteria object; the fetch below reads the row whose mbid equals it.
            return DataPortal.Fetch<V_MQMessage>(new Csla.SingleLazyCriteria<V_MQMessage, Guid>(mbid, false));
        }

        public static void Delete(Guid mbid)
        {
            // Deletes by key without fetching the object first.
            DataPortal.Delete(new SingleCriteria<V_MQMessage, Guid>(mbid));
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Checks every rule on the calling side, so a new object starts with each required
            // string reported as missing.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid mbid)
        {
            // Opens or reuses the connection named by the ConnString config entry; disposing the
            // manager closes it once no other using block in the context still holds it.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                // Filters on the key column, so at most one row is expected.
                q.Constrain("mbid").Equal(mbid);
                // Only the first result is read, from a separate instance that the query builds.
                var r = db.Select<V_MQMessage>(q)[0];
                // LoadProperty sets each value without running rules or marking the object
                // changed, so a stored value over its cap is not reported until that property is
                // set again.
                LoadProperty<Guid>(mbidProperty, r.mbid);
                LoadProperty<string>(contentProperty, r.content);
                LoadProperty<string>(MphoneProperty, r.Mphone);
                LoadProperty<DateTime>(sendtimeProperty, r.sendtime);
                LoadProperty<string>(mstatusProperty, r.mstatus);
                LoadProperty<string>(mtypeProperty, r.mtype);
                LoadProperty<Guid>(AddUserProperty, r.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, r.AddTime);
                LoadProperty<Guid>(obidProperty, r.obid);
                LoadProperty<string>(XingProperty, r.Xing);
                LoadProperty<string>(ShouJiProperty, r.ShouJi);
                LoadProperty<string>(NiChengProperty, r.NiCheng);
                LoadProperty<string>(MingProperty, r.Ming);
                LoadProperty<string>(UNameProperty, r.UName);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // The attribute runs this delete inside a TransactionScope, so it commits or rolls
            // back as one unit.
            DataPortal_Delete(mbidProperty);
        }
    }
}
