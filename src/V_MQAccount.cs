/*
 * Defines V_MQAccount, a CSLA-style business object mapped to V_MQAccount and keyed by MQAID,
 * holding a set of text fields plus the adding user and time. The static New, Get and Delete
 * methods hand requests to the data portal, which calls back into DataPortal_Create,
 * DataPortal_Fetch and DataPortal_DeleteSelf here. Property values sit in static registered
 * PropertyInfo fields. Public setters pass through SetProperty, and the fetch uses LoadProperty to
 * fill the fields from a row read with the lite query API. Every string field has a required rule
 * and a length limit, while the Guid and DateTime fields have none.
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
    /// Serializable lets the data portal carry the object across a process boundary. The two Table
    /// attributes give the same table name to the lite mapper and to BRARORIA.DBModule, and the
    /// second also names MQAID.
    /// </summary>
    [Serializable]
    [lite.Table(Name = "V_MQAccount")]
    [BRARORIA.DBModule.Table("V_MQAccount", "MQAID")]
    public class V_MQAccount : BaseEntity
    {
        /// <summary>
        /// MQAID is the only property marked PK and DataObjectField(true, true), which data binding
        /// reads as primary key and identity.
        /// </summary>
        [PK]
        [Column]
        [DataObjectField(true, true)]
        public Guid MQAID
        {
            get { return this.GetProperty<Guid>(MQAIDProperty); }
            set { this.SetProperty<Guid>(MQAIDProperty, value); }
        }
        /// <summary>
        /// Static and registered against this type, so every instance shares this descriptor while
        /// keeping its own value.
        /// </summary>
        private static PropertyInfo<Guid> MQAIDProperty =
            RegisterProperty<Guid>(typeof(V_MQAccount), new PropertyInfo<Guid>("MQAID"));

        [Column]
        public string MQtype
        {
            get { return this.GetProperty<string>(MQtypeProperty); }
            set { this.SetProperty<string>(MQtypeProperty, value); }
        }
        private static PropertyInfo<string> MQtypeProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("MQtype"));

        [Column]
        public string Aname
        {
            get { return this.GetProperty<string>(AnameProperty); }
            set { this.SetProperty<string>(AnameProperty, value); }
        }
        private static PropertyInfo<string> AnameProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("Aname"));

        [Column]
        public string Aobject
        {
            get { return this.GetProperty<string>(AobjectProperty); }
            set { this.SetProperty<string>(AobjectProperty, value); }
        }
        private static PropertyInfo<string> AobjectProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("Aobject"));

        [Column]
        public string Acount
        {
            get { return this.GetProperty<string>(AcountProperty); }
            set { this.SetProperty<string>(AcountProperty, value); }
        }
        private static PropertyInfo<string> AcountProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("Acount"));

        [Column]
        public string Apwd
        {
            get { return this.GetProperty<string>(ApwdProperty); }
            set { this.SetProperty<string>(ApwdProperty, value); }
        }
        private static PropertyInfo<string> ApwdProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("Apwd"));

        [Column]
        public string Adetail
        {
            get { return this.GetProperty<string>(AdetailProperty); }
            set { this.SetProperty<string>(AdetailProperty, value); }
        }
        private static PropertyInfo<string> AdetailProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("Adetail"));

        /// <summary>
        /// IsValue is a string, not a bool, and its rules below hold it to one character.
        /// </summary>
        [Column]
        public string IsValue
        {
            get { return this.GetProperty<string>(IsValueProperty); }
            set { this.SetProperty<string>(IsValueProperty, value); }
        }
        private static PropertyInfo<string> IsValueProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("IsValue"));

        [Column]
        public string Remark
        {
            get { return this.GetProperty<string>(RemarkProperty); }
            set { this.SetProperty<string>(RemarkProperty, value); }
        }
        private static PropertyInfo<string> RemarkProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("Remark"));

        [Column]
        public Guid AddUser
        {
            get { return this.GetProperty<Guid>(AddUserProperty); }
            set { this.SetProperty<Guid>(AddUserProperty, value); }
        }
        private static PropertyInfo<Guid> AddUserProperty =
            RegisterProperty<Guid>(typeof(V_MQAccount), new PropertyInfo<Guid>("AddUser"));

        [Column]
        public DateTime AddTime
        {
            get { return this.GetProperty<DateTime>(AddTimeProperty); }
            set { this.SetProperty<DateTime>(AddTimeProperty, value); }
        }
        private static PropertyInfo<DateTime> AddTimeProperty =
            RegisterProperty<DateTime>(typeof(V_MQAccount), new PropertyInfo<DateTime>("AddTime"));

        [Column]
        public string UName
        {
            get { return this.GetProperty<string>(UNameProperty); }
            set { this.SetProperty<string>(UNameProperty, value); }
        }
        private static PropertyInfo<string> UNameProperty =
            RegisterProperty<string>(typeof(V_MQAccount), new PropertyInfo<string>("UName"));

        protected override void AddBusinessRules()
        {

            // Each pair ties a rule to a property by name string, so the string must follow any
            // rename. StringRequired breaks on an empty string, and the length rule counts
            // characters: an 11-character MQtype fails, while 10 characters pass.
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
            // With int.MaxValue as the limit, Adetail can never be too long, so only the required
            // rule constrains it.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Adetail", int.MaxValue));

            ValidationRules.AddRule(CommonRules.StringRequired, "IsValue");
            // A limit of 1 plus the required rule means IsValue accepts exactly one character: an
            // empty string fails one rule and two characters fail the other.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IsValue", 1));

            ValidationRules.AddRule(CommonRules.StringRequired, "Remark");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Remark", 100));

            // UName is the last rule registered. AddUser and AddTime, being Guid and DateTime, are
            // not checked at all.
            ValidationRules.AddRule(CommonRules.StringRequired, "UName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UName", 30));

        }

        /// <summary>
        /// An object built with new skips DataPortal_Create, so CheckRules has not run on it.
        /// </summary>
        public V_MQAccount()
        { }

        public static V_MQAccount New()
        {
            return DataPortal.Create<V_MQAccount>();
        }

        public static V_MQAccount Get(Guid MQAID)
        {
            // The key travels inside a SingleLazyCriteria, and the data portal resolves the fetch
            // from that criteria object.
            return DataPortal.Fetch<V_MQAccount>(new SingleLazyCriteria<V_MQAccount, Guid>(MQAID, false));
        }

        public static void Delete(Guid MQAID)
        {
            DataPortal.Delete(new SingleCriteria<V_MQAccount, Guid>(MQAID));
        }
        /// <summary>
        /// RunLocal keeps this in the caller's process. CheckRules evaluates all rules at once, so
        /// a freshly created account starts with its unset required strings broken until each is
        /// set.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid MQAID)
        {

            // Connection managers are looked up by connection-string name, and the using block
            // disposes this one once the row has been read.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var query = db.Query();
                query.Constrain("MQAID").Equal(MQAID);

                // Takes only the first matching row. With no match, [0] has no element to return.
                var data = db.Select<V_MQAccount>(query)[0];
                // Copies the twelve columns one by one into this object with LoadProperty, which
                // bypasses rules and change tracking. A property added above needs a matching line
                // here, or it stays at its default after a fetch.
                LoadProperty<Guid>(MQAIDProperty, data.MQAID);
                LoadProperty<string>(MQtypeProperty, data.MQtype);
                LoadProperty<string>(AnameProperty, data.Aname);
                LoadProperty<string>(AobjectProperty, data.Aobject);
                LoadProperty<string>(AcountProperty, data.Acount);
                LoadProperty<string>(ApwdProperty, data.Apwd);
                LoadProperty<string>(AdetailProperty, data.Adetail);
                LoadProperty<string>(IsValueProperty, data.IsValue);
                LoadProperty<string>(RemarkProperty, data.Remark);
                LoadProperty<Guid>(AddUserProperty, data.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, data.AddTime);
                LoadProperty<string>(UNameProperty, data.UName);
            }

        }

        /// <summary>
        /// Passes MQAIDProperty itself as the delete criteria, unlike the criteria holding the Guid
        /// that the static Delete passes.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Runs under the TransactionScope from the attribute, so the delete commits or rolls
            // back as one unit.
            this.DataPortal_Delete(MQAIDProperty);
        }

    }
}
