/*
 * Holds one MQOTB row as a CSLA business object, keyed by otbid and holding two more Guid columns,
 * obid and otid. Create, fetch and delete all go through the data portal. The type registers no
 * validation rules, so the rule check at create leaves a new object valid. Fetch queries by otbid
 * and copies the row in without marking the object changed.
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
    /// Both attributes name the MQOTB table; the second also names otbid, the column marked
    /// lite.PK.
    /// </summary>
    [lite.Table(Name = "MQOTB")]
    [global::BRARORIA.DBModule.Table("MQOTB", "otbid")]

    [Serializable()]
    public class MQOTB : BRARORIA.DBModule.BaseEntity
    {
        private static PropertyInfo<Guid> otbidProperty = RegisterProperty<Guid>(typeof(MQOTB), new PropertyInfo<Guid>("otbid"));
        [lite.PK]
        [DataObjectField(true, true)]
        [lite.Column]
        public Guid otbid
        {
            get { return GetProperty<Guid>(otbidProperty); }
            set { SetProperty<Guid>(otbidProperty, value); }
        }

        private static PropertyInfo<Guid> obidProperty = RegisterProperty<Guid>(typeof(MQOTB), new PropertyInfo<Guid>("obid"));
        [lite.Column]
        public Guid obid
        {
            get { return GetProperty<Guid>(obidProperty); }
            set { SetProperty<Guid>(obidProperty, value); }
        }

        private static PropertyInfo<Guid> otidProperty = RegisterProperty<Guid>(typeof(MQOTB), new PropertyInfo<Guid>("otid"));
        [lite.Column]
        public Guid otid
        {
            get { return GetProperty<Guid>(otidProperty); }
            set { SetProperty<Guid>(otidProperty, value); }
        }

        /// <summary>
        /// Left empty: every column is a Guid and nothing here constrains them, so an object with
        /// default values passes validation.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        public MQOTB()
        {
        }

        public static MQOTB New()
        {
            return DataPortal.Create<MQOTB>();
        }

        public static MQOTB Get(Guid otbid)
        {
            return DataPortal.Fetch<MQOTB>(new Csla.SingleLazyCriteria<MQOTB, Guid>(otbid, false));
        }

        public static void Delete(Guid otbid)
        {
            DataPortal.Delete(new SingleCriteria<MQOTB, Guid>(otbid));
        }

        [RunLocal]
        protected override void DataPortal_Create()
        {
            // With no rules registered, this check finds nothing to fail.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid otbid)
        {
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var q = db.Query();
                q.Constrain("otbid").Equal(otbid);
                // Only the first matching row is read; otbid is the key, so at most one row is
                // expected.
                var r = db.Select<MQOTB>(q)[0];
                LoadProperty<Guid>(otbidProperty, r.otbid);
                LoadProperty<Guid>(obidProperty, r.obid);
                // LoadProperty sets values without running rules or marking the object changed.
                LoadProperty<Guid>(otidProperty, r.otid);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Runs inside a TransactionScope because of the Transactional attribute.
            DataPortal_Delete(otbidProperty);
        }
    }
}
