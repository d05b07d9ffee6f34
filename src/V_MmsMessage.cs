using System;
using Csla.Data;
using lite;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
// template version 2011.03.17.152525

namespace BRARORIA.SYS.Library
{

    /// <summary>
    /// V_MmsMessage business object.<br/>
    /// This is a generated base class of <see cref="V_MmsMessage"/> business object.
    /// </summary>
    [System.Serializable]
    [BRARORIA.DBModule.TableAttribute("V_MmsMessage", "mmid")]
    [lite.Table(Name = "V_MmsMessage")]
    public class V_MmsMessage : BaseEntity
    {
        #region Business Properties

        /// <summary>
        /// Maintains metadata about <see cref="mmid"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> mmidProperty = RegisterProperty<System.Guid>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.Guid>("mmid"));

        /// <summary>
        /// This key column must agree with the key named in TableAttribute ("mmid") and the column
        /// constrained in DataPortal_Fetch.
        /// </summary>
        [PK]
        [Column]
        [System.ComponentModel.DataObjectField(true, true)]
        public System.Guid mmid
        {
            // Reads from the CSLA field manager, so values set by LoadProperty during fetch are
            // returned without running any rules.
            get { return GetProperty(mmidProperty); }
            // SetProperty marks the object dirty and re-runs the rules for mmid; no rule is
            // registered for it, so any Guid, including Guid.Empty, passes.
            set { SetProperty(mmidProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="mtitle"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> mtitleProperty = RegisterProperty<System.String>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.String>("mtitle"));

        //string
        [Column]
        public string mtitle
        {
            get { return GetProperty(mtitleProperty); }
            set { SetProperty(mtitleProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="purtimes"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> purtimesProperty = RegisterProperty<System.String>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.String>("purtimes"));

        //string
        [Column]
        public string purtimes
        {
            get { return GetProperty(purtimesProperty); }
            // purtimes is held as text up to 500 characters, not as a number or a date; no format
            // is checked beyond being required.
            set { SetProperty(purtimesProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="AddUser"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> AddUserProperty = RegisterProperty<System.Guid>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.Guid>("AddUser"));

        //guid
        [Column]
        public System.Guid AddUser
        {
            get { return GetProperty(AddUserProperty); }
            // AddUser has no rule; Guid.Empty is accepted.
            set { SetProperty(AddUserProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="AddTime"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.DateTime> AddTimeProperty = RegisterProperty<System.DateTime>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.DateTime>("AddTime"));

        //DateTime
        [Column]
        public System.DateTime AddTime
        {
            get { return GetProperty(AddTimeProperty); }
            set { SetProperty(AddTimeProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="UName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> UNameProperty = RegisterProperty<System.String>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.String>("UName"));

        //string
        [Column]
        public string UName
        {
            get { return GetProperty(UNameProperty); }
            set { SetProperty(UNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="LoginName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> LoginNameProperty = RegisterProperty<System.String>(typeof(V_MmsMessage), new Csla.PropertyInfo<System.String>("LoginName"));

        //string
        [Column]
        public string LoginName
        {
            get { return GetProperty(LoginNameProperty); }
            set { SetProperty(LoginNameProperty, value); }
        }

        #endregion

        #region Extended Properties

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="V_MmsMessage"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="V_MmsMessage"/> object.</returns>
        public static V_MmsMessage New()
        {
            // RunLocal on DataPortal_Create keeps creation in the calling process, with no
            // database access.
            return Csla.DataPortal.Create<V_MmsMessage>();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="V_MmsMessage"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="V_MmsMessage"/> object.</returns>
        public static V_MmsMessage Get(System.Guid mmid)
        {
            // The key is passed inside a lazy criteria object, with the false flag handed on to
            // CSLA unchanged.
            return Csla.DataPortal.Fetch<V_MmsMessage>(new Csla.SingleLazyCriteria<V_MmsMessage, System.Guid>(mmid, false));
        }
        /// <summary>
        /// Factory method. Deletes a <see cref="V_MmsMessage"/> object, based on given parameters.
        /// </summary>
        public static void Delete(System.Guid mmid)
        {
            // Deletes by key alone, without fetching the row first.
            Csla.DataPortal.Delete(new Csla.SingleCriteria<V_MmsMessage, System.Guid>(mmid));
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="V_MmsMessage"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public V_MmsMessage()
        {
            // Use factory methods and do not use direct creation.
        }
        #endregion

        #region Data Access

        /// <summary> 
        /// Loads default values for the <see cref="V_MmsMessage"/> object properties.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            // Rules are checked straight away, so a new object is invalid until mtitle, purtimes,
            // UName and LoginName are all filled in.
            this.ValidationRules.CheckRules();
        }
        /// <summary>
        /// Loads a <see cref="V_MmsMessage"/> object from the database, based on given criteriaId.
        /// </summary>
        /// <param name="mmid">The mmid.</param>
        private void DataPortal_Fetch(System.Guid mmid)
        {
            // The manager reuses a single open connection per name and closes it only when the
            // last holder disposes it.
            using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(mgr.Connection);
                var q = db.Query();
                
                q.Constrain("mmid").Equal(mmid);
                
                // If no row has this mmid, indexing [0] throws; if several rows match, only the
                // first is kept.
                var v = db.Select<V_MmsMessage>(q)[0];
                
                // LoadProperty bypasses rules and dirty tracking, so a freshly fetched object is
                // not dirty.
                LoadProperty(mmidProperty, v.mmid);
                LoadProperty(mtitleProperty, v.mtitle);
                LoadProperty(purtimesProperty, v.purtimes);
                LoadProperty(AddUserProperty, v.AddUser);
                LoadProperty(AddTimeProperty, v.AddTime);
                LoadProperty(UNameProperty, v.UName);
                LoadProperty(LoginNameProperty, v.LoginName);
            }
        }

        /// <summary>
        /// Deletes the <see cref="V_MmsMessage"/> object from database.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // The TransactionScope rolls back the delete if any step of it fails.
            this.DataPortal_Delete(mmidProperty);
        }

        #endregion

        #region Auxiliary members

        /// <summary>
        /// Adds the business validation rules for this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // StringRequired rejects null or empty text; the length limit counts characters, e.g.
            // a 101-character title fails the 100 limit.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "mtitle");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("mtitle", 100));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "purtimes");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("purtimes", 500));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "UName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UName", 30));
            

            // LoginName allows up to 100 characters, more than the 30 allowed for UName.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LoginName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LoginName", 100));
        }
        #endregion
    }
}
