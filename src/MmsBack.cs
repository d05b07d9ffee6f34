using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Validation;
using lite;
using BRARORIA.DBModule;
using OpenExpressApp.ORM;
using System.Data;
using System.Data.SqlClient;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// MmsBack (editable root object).
    /// </summary>
    /// <remarks>
    /// This is a generated base class of <see cref="MmsBack"/> business object.
    /// </remarks>
    [Serializable]
    [BRARORIA.DBModule.TableAttribute("MmsBack", "mmbid")]
    [lite.TableAttribute(Name = "MmsBack")]
    public class MmsBack : BaseEntity
    {
    #region Properties

        /// <summary>
        /// The table attribute above names mmbid as the key column, so this Guid identifies the row
        /// for Get, Delete and the fetch query.
        /// </summary>
        private static PropertyInfo<Guid> mmbidProperty = RegisterProperty<Guid>(typeof(MmsBack), new PropertyInfo<Guid>("mmbid"));
        /// <summary>
        /// Maintains metadata about <see cref="mmbid"/> property.
        /// </summary>
        [lite.Column]
        [lite.PK]
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid mmbid
        {
            get { return GetProperty(mmbidProperty); }
            set { SetProperty(mmbidProperty, value); }
        }
        /// <summary>
        /// Required and capped at 20 characters by AddBusinessRules.
        /// </summary>
        private static PropertyInfo<string> bphoneProperty = RegisterProperty<string>(typeof(MmsBack), new PropertyInfo<string>("bphone"));
        /// <summary>
        /// Maintains metadata about <see cref="bphone"/> property.
        /// </summary>
        [lite.Column]
        public string bphone
        {
            get { return GetProperty(bphoneProperty); }
            set { SetProperty(bphoneProperty, value); }
        }
        /// <summary>
        /// Required and capped at 200 characters by AddBusinessRules.
        /// </summary>
        private static PropertyInfo<string> bcontentProperty = RegisterProperty<string>(typeof(MmsBack), new PropertyInfo<string>("bcontent"));
        /// <summary>
        /// Maintains metadata about <see cref="bcontent"/> property.
        /// </summary>
        [lite.Column]
        public string bcontent
        {
            get { return GetProperty(bcontentProperty); }
            set { SetProperty(bcontentProperty, value); }
        }
        /// <summary>
        /// Required and capped at 20 characters, the same limits as bphone.
        /// </summary>
        private static PropertyInfo<string> kuozhanProperty = RegisterProperty<string>(typeof(MmsBack), new PropertyInfo<string>("kuozhan"));
        /// <summary>
        /// Maintains metadata about <see cref="kuozhan"/> property.
        /// </summary>
        [lite.Column]
        public string kuozhan
        {
            get { return GetProperty(kuozhanProperty); }
            set { SetProperty(kuozhanProperty, value); }
        }
        /// <summary>
        /// Has no validation rule, so a new object keeps DateTime's default until a caller sets it.
        /// </summary>
        private static PropertyInfo<DateTime> backtimeProperty = RegisterProperty<DateTime>(typeof(MmsBack), new PropertyInfo<DateTime>("backtime"));
        /// <summary>
        /// Maintains metadata about <see cref="backtime"/> property.
        /// </summary>
        [lite.Column]
        public DateTime backtime
        {
            get { return GetProperty(backtimeProperty); }
            set { SetProperty(backtimeProperty, value); }
        }
        #endregion
        #region Business Rules
        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // StringRequired fails on null or empty text, so a freshly created object is invalid
            // until bphone, bcontent and kuozhan all hold text.
            ValidationRules.AddRule(CommonRules.StringRequired, "bphone");
            // MaxLength counts characters, so a 21-character phone number breaks this rule even if
            // it would fit the column.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("bphone", 20));
            ValidationRules.AddRule(CommonRules.StringRequired, "bcontent");
            // bcontent allows ten times the length of the other two text fields: 200 characters
            // against 20.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("bcontent", 200));
            ValidationRules.AddRule(CommonRules.StringRequired, "kuozhan");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("kuozhan", 20));
        }
        #endregion
        #region Factory Methods
        /// <summary>
        /// Factory method. Creates a new <see cref="MmsBack"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="MmsBack"/> object.</returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, false)]
        public static MmsBack New()
        {
            // DataPortal.Create runs DataPortal_Create, which checks rules straight away, so the
            // new object already reports the three required-field failures.
            return DataPortal.Create<MmsBack>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="MmsBack"/> object, based on given parameters.
        /// </summary>
        /// <param name="mmbid">The mmbid parameter of the MmsBack to fetch.</param>
        /// <returns>A reference to the fetched <see cref="MmsBack"/> object.</returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static MmsBack Get(Guid mmbid)
        {
            // The criteria wraps the key, and the data portal routes it to the private
            // DataPortal_Fetch(Guid) below.
            return DataPortal.Fetch<MmsBack>(new SingleLazyCriteria<MmsBack, Guid>(mmbid, false));
        }
        /// <summary>
        /// Factory method. Deletes a <see cref="MmsBack"/> object, based on given parameters.
        /// </summary>
        /// <param name="mmbid">The mmbid of the MmsBack to delete.</param>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, false)]
        public static void Delete(Guid mmbid)
        {
            // The criteria names the type and carries the key; the data portal picks the delete
            // handler by it.
            DataPortal.Delete(new SingleCriteria<MmsBack, Guid>(mmbid));
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MmsBack"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public MmsBack()
        { /* Require use of factory methods */ 
        }
        #endregion
        #region Data Access - Create
        /// <summary>
        /// Checks the validation rules of a new <see cref="MmsBack"/> object.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Only the rules are checked here; no key is assigned, so mmbid stays Guid.Empty until
            // a caller sets it.
            ValidationRules.CheckRules();
        }
        #endregion
        #region Data Access - Fetch

        /// <summary>
        /// Loads a <see cref="MmsBack"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="mmbid">The Mmbid.</param>
        private void DataPortal_Fetch(Guid mmbid)
        {
            // Opens or reuses the connection registered under "ConnString"; disposing the manager
            // releases it when the using block ends.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
	 	    {
                // The lite query layer runs on the connection held by the manager, so it shares
                // any open transaction.
                IDb _db = DbFactory.Instance.GetDb(ctx.Connection);
                IQuery _q = _db.Query();
                // Filters on the key column, so at most one row is expected.
                _q.Constrain("mmbid").Equal(mmbid);
                // Indexing [0] throws when no row has this key, so a missing record ends in an
                // exception rather than an empty object.
                MmsBack data = _db.Select<MmsBack>(_q)[0];	
                // LoadProperty sets the values without running rules or marking the object dirty,
                // so a fetched object starts clean.
                LoadProperty(mmbidProperty, data.mmbid);
                LoadProperty(bphoneProperty, data.bphone);
                LoadProperty(bcontentProperty, data.bcontent);
                LoadProperty(kuozhanProperty, data.kuozhan);
                LoadProperty(backtimeProperty, data.backtime);
            }
        }
        #endregion

        #region Data Access - Delete

        /// <summary>
        /// Deletes the <see cref="MmsBack"/> object from database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Runs inside a TransactionScope, so the delete commits or rolls back as one unit.
            DataPortal_Delete(mmbidProperty);
        }
        #endregion

        #region "复写基类默认值"
        #endregion
    }
}
