/*
 * Represents one MQ400Main record as a CSLA business object that can be created, fetched by its
 * Guid key and deleted. Each column is a registered managed property, so reads and writes go
 * through CSLA's field manager and its change tracking. AddBusinessRules attaches required and
 * max-length checks to the string columns. DataPortal_Create runs those checks on a fresh object.
 * DataPortal_Fetch reads the matching row through the lite ORM into a temporary instance, then
 * copies every value into the current object. Deletes go through the data portal, either by key
 * from the static Delete or from the object itself inside a transaction scope.
 */
using System;
using System.Data;
using System.ComponentModel;
using BRARORIA.DBModule;
using lite;
using OpenExpressApp.ORM;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 对应 MQ400Main 表的业务对象
    /// </summary>
    [Serializable()]
    [BRARORIA.DBModule.Table("MQ400Main", "mq4id")]
    [lite.Table(Name = "MQ400Main")]
    public partial class MQ400Main : BaseEntity
    {
        /// <summary>
        /// The properties are registered once per type in static fields. The string passed to
        /// PropertyInfo must match the public property name, because the validation rules below
        /// refer to properties by that same string. Renaming a property therefore means changing
        /// both places.
        /// </summary>
        private static PropertyInfo<System.Guid> mq4idProperty =
        RegisterProperty<System.Guid>(typeof(MQ400Main), new PropertyInfo<System.Guid>("mq4id"));
        /// <summary>
        /// DataObjectField(true, true) marks mq4id as the primary key and identity for data-bound
        /// controls, and lite.PK marks it as the key column for the ORM.
        /// </summary>
        [DataObjectField(true, true)]
        [lite.Column]
        [lite.PK]
        public System.Guid mq4id
        {
            // GetProperty and SetProperty keep the value in CSLA's managed field storage.
            // SetProperty also marks the object dirty, re-runs this property's rules and raises
            // PropertyChanged.
            get { return GetProperty<System.Guid>(mq4idProperty); }
            set { SetProperty<System.Guid>(mq4idProperty, value); }
        }

        /// <summary>
        /// DateTime and Guid columns such as this one have no validation rule, so any value,
        /// including the type's default, passes.
        /// </summary>
        private static PropertyInfo<System.DateTime> comeintimeProperty =
        RegisterProperty<System.DateTime>(typeof(MQ400Main), new PropertyInfo<System.DateTime>("comeintime"));
        [lite.Column]
        public System.DateTime comeintime
        {
            get { return GetProperty<System.DateTime>(comeintimeProperty); }
            set { SetProperty<System.DateTime>(comeintimeProperty, value); }
        }

        private static PropertyInfo<System.String> comenameProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("comename"));
        [lite.Column]
        public System.String comename
        {
            get { return GetProperty<System.String>(comenameProperty); }
            set { SetProperty<System.String>(comenameProperty, value); }
        }

        private static PropertyInfo<System.String> comeroleProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("comerole"));
        [lite.Column]
        public System.String comerole
        {
            get { return GetProperty<System.String>(comeroleProperty); }
            set { SetProperty<System.String>(comeroleProperty, value); }
        }

        private static PropertyInfo<System.String> companyProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("company"));
        [lite.Column]
        public System.String company
        {
            get { return GetProperty<System.String>(companyProperty); }
            set { SetProperty<System.String>(companyProperty, value); }
        }

        private static PropertyInfo<System.String> cphoneProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("cphone"));
        [lite.Column]
        public System.String cphone
        {
            get { return GetProperty<System.String>(cphoneProperty); }
            set { SetProperty<System.String>(cphoneProperty, value); }
        }

        private static PropertyInfo<System.String> cfromProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("cfrom"));
        [lite.Column]
        public System.String cfrom
        {
            get { return GetProperty<System.String>(cfromProperty); }
            set { SetProperty<System.String>(cfromProperty, value); }
        }

        /// <summary>
        /// crequery is one of the two text columns allowed up to 1000 characters, stepresult being
        /// the other.
        /// </summary>
        private static PropertyInfo<System.String> crequeryProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("crequery"));
        [lite.Column]
        public System.String crequery
        {
            get { return GetProperty<System.String>(crequeryProperty); }
            set { SetProperty<System.String>(crequeryProperty, value); }
        }

        private static PropertyInfo<System.String> creqtypeProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("creqtype"));
        [lite.Column]
        public System.String creqtype
        {
            get { return GetProperty<System.String>(creqtypeProperty); }
            set { SetProperty<System.String>(creqtypeProperty, value); }
        }

        private static PropertyInfo<System.String> recnameProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("recname"));
        [lite.Column]
        public System.String recname
        {
            get { return GetProperty<System.String>(recnameProperty); }
            set { SetProperty<System.String>(recnameProperty, value); }
        }

        private static PropertyInfo<System.DateTime> addtimeProperty =
        RegisterProperty<System.DateTime>(typeof(MQ400Main), new PropertyInfo<System.DateTime>("addtime"));
        [lite.Column]
        public System.DateTime addtime
        {
            get { return GetProperty<System.DateTime>(addtimeProperty); }
            set { SetProperty<System.DateTime>(addtimeProperty, value); }
        }

        private static PropertyInfo<System.Guid> adduserProperty =
        RegisterProperty<System.Guid>(typeof(MQ400Main), new PropertyInfo<System.Guid>("adduser"));
        [lite.Column]
        public System.Guid adduser
        {
            get { return GetProperty<System.Guid>(adduserProperty); }
            set { SetProperty<System.Guid>(adduserProperty, value); }
        }

        private static PropertyInfo<System.Guid> procdeptidProperty =
        RegisterProperty<System.Guid>(typeof(MQ400Main), new PropertyInfo<System.Guid>("procdeptid"));
        [lite.Column]
        public System.Guid procdeptid
        {
            get { return GetProperty<System.Guid>(procdeptidProperty); }
            set { SetProperty<System.Guid>(procdeptidProperty, value); }
        }

        private static PropertyInfo<System.String> procdeptProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("procdept"));
        [lite.Column]
        public System.String procdept
        {
            get { return GetProperty<System.String>(procdeptProperty); }
            set { SetProperty<System.String>(procdeptProperty, value); }
        }

        private static PropertyInfo<System.Guid> procidProperty =
        RegisterProperty<System.Guid>(typeof(MQ400Main), new PropertyInfo<System.Guid>("procid"));
        [lite.Column]
        public System.Guid procid
        {
            get { return GetProperty<System.Guid>(procidProperty); }
            set { SetProperty<System.Guid>(procidProperty, value); }
        }

        private static PropertyInfo<System.String> procphoneProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("procphone"));
        [lite.Column]
        public System.String procphone
        {
            get { return GetProperty<System.String>(procphoneProperty); }
            set { SetProperty<System.String>(procphoneProperty, value); }
        }

        private static PropertyInfo<System.String> procnameProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("procname"));
        [lite.Column]
        public System.String procname
        {
            get { return GetProperty<System.String>(procnameProperty); }
            set { SetProperty<System.String>(procnameProperty, value); }
        }

        /// <summary>
        /// procdate is held as a string, not a DateTime, so the rules only check that it is
        /// non-empty and at most 100 characters. The format of the date text is not checked.
        /// </summary>
        private static PropertyInfo<System.String> procdateProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("procdate"));
        [lite.Column]
        public System.String procdate
        {
            get { return GetProperty<System.String>(procdateProperty); }
            set { SetProperty<System.String>(procdateProperty, value); }
        }

        private static PropertyInfo<System.String> stepresultProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("stepresult"));
        [lite.Column]
        public System.String stepresult
        {
            get { return GetProperty<System.String>(stepresultProperty); }
            set { SetProperty<System.String>(stepresultProperty, value); }
        }

        private static PropertyInfo<System.String> overresultProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("overresult"));
        [lite.Column]
        public System.String overresult
        {
            get { return GetProperty<System.String>(overresultProperty); }
            set { SetProperty<System.String>(overresultProperty, value); }
        }

        /// <summary>
        /// typeid and typename have a tighter 50-character limit than the other short text columns.
        /// </summary>
        private static PropertyInfo<System.String> typeidProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("typeid"));
        [lite.Column]
        public System.String typeid
        {
            get { return GetProperty<System.String>(typeidProperty); }
            set { SetProperty<System.String>(typeidProperty, value); }
        }

        private static PropertyInfo<System.String> typenameProperty =
        RegisterProperty<System.String>(typeof(MQ400Main), new PropertyInfo<System.String>("typename"));
        [lite.Column]
        public System.String typename
        {
            get { return GetProperty<System.String>(typenameProperty); }
            set { SetProperty<System.String>(typenameProperty, value); }
        }

        /// <summary>
        /// Every string column gets a StringRequired and StringMaxLength pair. Most limits are 100,
        /// crequery and stepresult allow 1000, and typeid and typename allow 50. The Guid and
        /// DateTime columns comeintime, addtime, adduser, procdeptid and procid get no rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // For example, a comename that is null or empty breaks StringRequired. One of 101
            // characters breaks StringMaxLength, while exactly 100 characters passes both rules.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "comename");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("comename", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "comerole");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("comerole", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "company");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("company", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "cphone");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("cphone", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "cfrom");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("cfrom", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "crequery");
            // 1000 here, compared with 100 for most columns, so a long query text of up to 1000
            // characters stays valid.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("crequery", 1000));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "creqtype");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("creqtype", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "recname");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("recname", 100));

            

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "procdept");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("procdept", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "procphone");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("procphone", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "procname");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("procname", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "procdate");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("procdate", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "stepresult");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("stepresult", 1000));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "overresult");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("overresult", 100));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "typeid");
            // Both type columns are capped at 50, so a 51-character typeid or typename makes the
            // object invalid.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("typeid", 50));

            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "typename");
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("typename", 50));


        }

        /// <summary>
        /// 创建本类的实例
        /// </summary>
        public static MQ400Main New()
        {
            // Goes through the data portal rather than a constructor, so DataPortal_Create runs
            // and the new object starts with its rules already evaluated.
            return DataPortal.Create<MQ400Main>();
        }

        /// <summary>
        /// 根据传入的键值来查询数据库中相应的数据，创建本类的实例
        /// </summary>
        /// <param name="mq4id"></param>
        public static MQ400Main Get(System.Guid mq4id)
        {
            // Wraps the key in a criteria object and asks the data portal for the instance whose
            // mq4id equals the given key.
            return DataPortal.Fetch<MQ400Main>(new SingleLazyCriteria<MQ400Main, System.Guid>(mq4id, false));
        }

        public static void Delete(System.Guid mq4id)
        {
            // Deletes the row by key without loading the object first, so no instance or
            // validation is involved.
            DataPortal.Delete(new SingleCriteria<MQ400Main, System.Guid>(mq4id));
        }

        /// <summary>
        /// RunLocal makes creation execute in the caller's process with no trip to an application
        /// server, which works because it touches no database.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            // Evaluates all rules at once, so a newly created object's broken-rule list is filled
            // immediately. Required text columns show as broken until they are given values.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(System.Guid mq4id)
        {
            // ConnectionManager shares one open connection per name within the current context,
            // and disposing it at the end of the using block releases this use of it. "ConnString"
            // is the configured connection name.
            using (ConnectionManager<System.Data.SqlClient.SqlConnection> dbManager = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                // Wraps the open ADO.NET connection in a lite database object so rows can be
                // queried and materialized by mapped type.
                lite.IDb db = OpenExpressApp.ORM.DbFactory.Instance.GetDb(dbManager.Connection);
                lite.IQuery q = db.Query();
                // Filters on the key column, which is the lite.PK column, so at most one row can
                // match.
                q.Constrain("mq4id").Equal(mq4id);
                // Takes the first result without a count check. The row is assumed to exist, and
                // if no row has this key, indexing the empty result makes the fetch throw.
                MQ400Main data = db.Select<MQ400Main>(q)[0];
                // LoadProperty writes the value without marking the object dirty, running rules or
                // raising change checks, so the fetched object starts out clean. Using SetProperty
                // here would make every fetched object look modified.
                LoadProperty<System.Guid>(mq4idProperty, data.mq4id);
                LoadProperty<System.DateTime>(comeintimeProperty, data.comeintime);
                LoadProperty<System.String>(comenameProperty, data.comename);
                LoadProperty<System.String>(comeroleProperty, data.comerole);
                LoadProperty<System.String>(companyProperty, data.company);
                LoadProperty<System.String>(cphoneProperty, data.cphone);
                LoadProperty<System.String>(cfromProperty, data.cfrom);
                LoadProperty<System.String>(crequeryProperty, data.crequery);
                LoadProperty<System.String>(creqtypeProperty, data.creqtype);
                LoadProperty<System.String>(recnameProperty, data.recname);
                LoadProperty<System.DateTime>(addtimeProperty, data.addtime);
                LoadProperty<System.Guid>(adduserProperty, data.adduser);
                LoadProperty<System.Guid>(procdeptidProperty, data.procdeptid);
                LoadProperty<System.String>(procdeptProperty, data.procdept);
                LoadProperty<System.Guid>(procidProperty, data.procid);
                LoadProperty<System.String>(procphoneProperty, data.procphone);
                LoadProperty<System.String>(procnameProperty, data.procname);
                LoadProperty<System.String>(procdateProperty, data.procdate);
                LoadProperty<System.String>(stepresultProperty, data.stepresult);
                LoadProperty<System.String>(overresultProperty, data.overresult);
                LoadProperty<System.String>(typeidProperty, data.typeid);
                LoadProperty<System.String>(typenameProperty, data.typename);
            }
        }

        /// <summary>
        /// With TransactionScope the delete runs inside a System.Transactions scope, and its work
        /// is committed only if the method finishes without an exception.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Hands the key property descriptor to the inherited DataPortal_Delete, which performs
            // the actual removal for this instance.
            this.DataPortal_Delete(mq4idProperty);
        }
    }
}
