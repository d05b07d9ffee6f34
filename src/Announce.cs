/*
 * Holds one Announce row as a CSLA business object, with each column as a registered managed
 * property and with required and length rules on its three string columns. New goes through the
 * data portal to a local create step that checks every rule, so a fresh object reports its missing
 * strings at once. Get passes the key to the portal, and the fetch method reads the matching row
 * with the lite query API and copies it in. Delete and DataPortal_DeleteSelf also go through the
 * portal; the latter runs inside a TransactionScope.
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
    /// Both table attributes name the Announce table; the second also names ID, the same column
    /// marked lite.PK below.
    /// </summary>
    [lite.Table(Name = "Announce")]
    [global::BRARORIA.DBModule.Table("Announce", "ID")]

    [Serializable()]
    public class Announce : BRARORIA.DBModule.BaseEntity
    {
        /// <summary>
        /// Static, so the property is registered once for the type; the rule calls in
        /// AddBusinessRules refer to properties by this registered text, so a rename must change
        /// both together.
        /// </summary>
        private static PropertyInfo<Guid> IDProperty = RegisterProperty<Guid>(typeof(Announce), new PropertyInfo<Guid>("ID"));
        /// <summary>
        /// lite.PK and DataObjectField(true, true) both flag ID as the primary key; DataObjectField
        /// also reports it to data-binding components as an identity field.
        /// </summary>
        [lite.Column]
        [lite.PK]
        [DataObjectField(true, true)]
        public Guid ID
        {
            get { return GetProperty<Guid>(IDProperty); }
            // SetProperty stores the value through CSLA, which marks the object changed and
            // re-runs the rules tied to this property.
            set { SetProperty<Guid>(IDProperty, value); }
        }

        private static PropertyInfo<string> SubjectProperty = RegisterProperty<string>(typeof(Announce), new PropertyInfo<string>("Subject"));
        [lite.Column]
        public string Subject
        {
            get { return GetProperty<string>(SubjectProperty); }
            set { SetProperty<string>(SubjectProperty, value); }
        }

        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(Announce), new PropertyInfo<Guid>("AddUser"));
        [lite.Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(AddUserProperty); }
            set { SetProperty<Guid>(AddUserProperty, value); }
        }

        private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(Announce), new PropertyInfo<DateTime>("AddTime"));
        [lite.Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(AddTimeProperty); }
            set { SetProperty<DateTime>(AddTimeProperty, value); }
        }

        private static PropertyInfo<string> ContentProperty = RegisterProperty<string>(typeof(Announce), new PropertyInfo<string>("Content"));
        [lite.Column]
        public string Content
        {
            get { return GetProperty<string>(ContentProperty); }
            set { SetProperty<string>(ContentProperty, value); }
        }

        private static PropertyInfo<int> ClickedCountProperty = RegisterProperty<int>(typeof(Announce), new PropertyInfo<int>("ClickedCount"));
        [lite.Column]
        public int ClickedCount
        {
            get { return GetProperty<int>(ClickedCountProperty); }
            set { SetProperty<int>(ClickedCountProperty, value); }
        }

        private static PropertyInfo<bool> IsOnTopProperty = RegisterProperty<bool>(typeof(Announce), new PropertyInfo<bool>("IsOnTop"));
        [lite.Column]
        public bool IsOnTop
        {
            get { return GetProperty<bool>(IsOnTopProperty); }
            set { SetProperty<bool>(IsOnTopProperty, value); }
        }

        private static PropertyInfo<Guid> SendDeptIdProperty = RegisterProperty<Guid>(typeof(Announce), new PropertyInfo<Guid>("SendDeptId"));
        [lite.Column]
        public Guid SendDeptId
        {
            get { return GetProperty<Guid>(SendDeptIdProperty); }
            set { SetProperty<Guid>(SendDeptIdProperty, value); }
        }

        private static PropertyInfo<string> AddUserNameProperty = RegisterProperty<string>(typeof(Announce), new PropertyInfo<string>("AddUserName"));
        [lite.Column]
        public string AddUserName
        {
            get { return GetProperty<string>(AddUserNameProperty); }
            set { SetProperty<string>(AddUserNameProperty, value); }
        }

        protected override void AddBusinessRules()
        {
            // StringRequired fails on null or empty text, so a new object with no Subject is
            // invalid; the length rule caps Subject at 100 characters, so 100 passes and 101
            // fails.
            ValidationRules.AddRule(CommonRules.StringRequired, "Subject");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Subject", 100));
            // Content is required; it is stored as text, so its cap is int.MaxValue.
            ValidationRules.AddRule(CommonRules.StringRequired, "Content");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Content", int.MaxValue));
            // Only the three string columns carry rules; the Guid, DateTime, int and bool columns
            // pass with any value, defaults included.
            ValidationRules.AddRule(CommonRules.StringRequired, "AddUserName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddUserName", 200));

        }

        public Announce()
        {
        }

        public static Announce New()
        {
            return DataPortal.Create<Announce>();
        }

        public static Announce Get(Guid ID)
        {
            // The key is wrapped in a criteria object for the portal; the fetch below reads the
            // row whose ID equals it.
            return DataPortal.Fetch<Announce>(new Csla.SingleLazyCriteria<Announce, Guid>(ID, false));
        }

        public static void Delete(Guid ID)
        {
            DataPortal.Delete(new SingleCriteria<Announce, Guid>(ID));
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // RunLocal keeps this step on the calling side; checking all rules here leaves a new
            // object invalid until Subject, Content and AddUserName are filled.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid ID)
        {
            // ConnectionManager opens the connection named by the ConnString config entry, or
            // reuses one already open in this context, and closes it when the last using block
            // ends.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                q.Constrain("ID").Equal(ID);
                // Only the first result is read; the filter is on the key column, so at most one
                // row is expected.
                var r = db.Select<Announce>(q)[0];
                // LoadProperty copies each value from the queried instance without running rules
                // or marking the object changed, so a freshly fetched object is not dirty.
                LoadProperty<Guid>(IDProperty, r.ID);
                LoadProperty<string>(SubjectProperty, r.Subject);
                LoadProperty<Guid>(AddUserProperty, r.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, r.AddTime);
                LoadProperty<string>(ContentProperty, r.Content);
                LoadProperty<int>(ClickedCountProperty, r.ClickedCount);
                LoadProperty<bool>(IsOnTopProperty, r.IsOnTop);
                LoadProperty<Guid>(SendDeptIdProperty, r.SendDeptId);
                LoadProperty<string>(AddUserNameProperty, r.AddUserName);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // The Transactional attribute runs this delete inside a TransactionScope, so it
            // commits or rolls back as one unit.
            DataPortal_Delete(IDProperty);
        }
    }
}
