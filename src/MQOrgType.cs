/*
 * Holds one MQOrgType row as a CSLA business object, keyed by otid, with a name, a remark, the
 * adding user and time, and a TPID column. Both strings are required and have length caps. Create
 * checks these rules at once, so a new object is invalid until both strings are filled. Get and
 * Delete reach the data portal by otid, and the fetch copies the queried row in with LoadProperty,
 * so a loaded object is not marked changed.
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
    /// The second table attribute names otid, the same column marked lite.PK.
    /// </summary>
    [lite.Table(Name = "MQOrgType")]
    [global::BRARORIA.DBModule.Table("MQOrgType", "otid")]

    [Serializable()]
    public class MQOrgType : BRARORIA.DBModule.BaseEntity
    {
        private static PropertyInfo<Guid> otidProperty = RegisterProperty<Guid>(typeof(MQOrgType), new PropertyInfo<Guid>("otid"));
        /// <summary>
        /// DataObjectField(true, true) reports otid to data-binding components as the primary key
        /// and an identity field.
        /// </summary>
        [lite.Column]
        [lite.PK]
        [DataObjectField(true, true)]
        public Guid otid
        {
            get { return GetProperty<Guid>(otidProperty); }
            set { SetProperty<Guid>(otidProperty, value); }
        }

        private static PropertyInfo<string> otnameProperty = RegisterProperty<string>(typeof(MQOrgType), new PropertyInfo<string>("otname"));
        [lite.Column]
        public string otname
        {
            get { return GetProperty<string>(otnameProperty); }
            set { SetProperty<string>(otnameProperty, value); }
        }

        private static PropertyInfo<string> remarkProperty = RegisterProperty<string>(typeof(MQOrgType), new PropertyInfo<string>("remark"));
        [lite.Column]
        public string remark
        {
            get { return GetProperty<string>(remarkProperty); }
            set { SetProperty<string>(remarkProperty, value); }
        }

        /// <summary>
        /// AddUser and AddTime are registered under their own names, as every property is.
        /// </summary>
        private static PropertyInfo<Guid> adduserProperty = RegisterProperty<Guid>(typeof(MQOrgType), new PropertyInfo<Guid>("AddUser"));
        [lite.Column]
        public Guid AddUser
        {
            get { return GetProperty<Guid>(adduserProperty); }
            set { SetProperty<Guid>(adduserProperty, value); }
        }

        private static PropertyInfo<DateTime> addtimeProperty = RegisterProperty<DateTime>(typeof(MQOrgType), new PropertyInfo<DateTime>("AddTime"));
        [lite.Column]
        public DateTime AddTime
        {
            get { return GetProperty<DateTime>(addtimeProperty); }
            set { SetProperty<DateTime>(addtimeProperty, value); }
        }

        private static PropertyInfo<Guid> TPIDProperty = RegisterProperty<Guid>(typeof(MQOrgType), new PropertyInfo<Guid>("TPID"));
        [lite.Column]
        public Guid TPID
        {
            get { return GetProperty<Guid>(TPIDProperty); }
            set { SetProperty<Guid>(TPIDProperty, value); }
        }

        protected override void AddBusinessRules()
        {
            // otname is required and capped at 20 characters: 20 passes, 21 fails, and null or
            // empty fails the required rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "otname");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("otname", 20));
            // remark is required too, so a blank remark leaves the object invalid just as a blank
            // name does; its cap is 200.
            ValidationRules.AddRule(CommonRules.StringRequired, "remark");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("remark", 200));

        }

        public MQOrgType()
        {
        }

        public static MQOrgType New()
        {
            return DataPortal.Create<MQOrgType>();
        }

        public static MQOrgType Get(Guid otid)
        {
            // The fetch below reads the row whose otid equals this key.
            return DataPortal.Fetch<MQOrgType>(new Csla.SingleLazyCriteria<MQOrgType, Guid>(otid, false));
        }

        public static void Delete(Guid otid)
        {
            DataPortal.Delete(new SingleCriteria<MQOrgType, Guid>(otid));
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Runs on the calling side; while otname and remark are still null, both required
            // rules fail here.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid otid)
        {
            // The ConnString entry names the connection; ConnectionManager reuses one already open
            // in the same context and closes it when the last using block ends.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                q.Constrain("otid").Equal(otid);
                // Only the first result is read; otid is the key, so at most one row is expected.
                var r = db.Select<MQOrgType>(q)[0];
                LoadProperty<Guid>(otidProperty, r.otid);
                LoadProperty<string>(otnameProperty, r.otname);
                LoadProperty<string>(remarkProperty, r.remark);
                // AddUser and AddTime load through the lowercase-named fields; no rule covers
                // these columns.
                LoadProperty<Guid>(adduserProperty, r.AddUser);
                LoadProperty<DateTime>(addtimeProperty, r.AddTime);
                LoadProperty<Guid>(TPIDProperty, r.TPID);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // The Transactional attribute runs this delete inside a TransactionScope.
            DataPortal_Delete(otidProperty);
        }
    }
}
