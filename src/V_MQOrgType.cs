using System;
using Csla.Data;
using lite;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
// template version 2011.03.17.152525

namespace BRARORIA.SYS.Library
{

    /// <summary>
    /// V_MQOrgType business object.<br/>
    /// This is a generated base class of <see cref="V_MQOrgType"/> business object.
    /// </summary>
    [System.Serializable]
    [BRARORIA.DBModule.TableAttribute("V_MQOrgType", "otid")]
    [lite.Table(Name = "V_MQOrgType")]
    public class V_MQOrgType : BaseEntity
    {
        #region Business Properties

        /// <summary>
        /// Maintains metadata about <see cref="otid"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> otidProperty = RegisterProperty<System.Guid>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.Guid>("otid"));

        /// <summary>
        /// The key column named here must match the key name given to TableAttribute ("otid") and
        /// the column constrained in DataPortal_Fetch.
        /// </summary>
        [PK]
        [Column]
        [System.ComponentModel.DataObjectField(true, true)]
        public System.Guid otid
        {
            // GetProperty returns the value held in the CSLA field manager, so it reflects
            // LoadProperty during fetch as well as later sets.
            get { return GetProperty(otidProperty); }
            // SetProperty marks the object dirty and re-runs the rules registered for otid; it has
            // no string rules, so no rule can fail here.
            set { SetProperty(otidProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="otname"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> otnameProperty = RegisterProperty<System.String>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.String>("otname"));

        //string
        [Column]
        public string otname
        {
            get { return GetProperty(otnameProperty); }
            // Setting otname re-checks its required and 20-character rules, so the object can turn
            // invalid on assignment.
            set { SetProperty(otnameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="remark"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> remarkProperty = RegisterProperty<System.String>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.String>("remark"));

        //string
        [Column]
        public string remark
        {
            get { return GetProperty(remarkProperty); }
            // remark is required, so an empty string leaves the object invalid even though the
            // column may be optional elsewhere.
            set { SetProperty(remarkProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="adduser"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> adduserProperty = RegisterProperty<System.Guid>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.Guid>("adduser"));

        //guid
        [Column]
        public System.Guid adduser
        {
            get { return GetProperty(adduserProperty); }
            set { SetProperty(adduserProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="addtime"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.DateTime> addtimeProperty = RegisterProperty<System.DateTime>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.DateTime>("addtime"));

        //DateTime
        [Column]
        public System.DateTime addtime
        {
            get { return GetProperty(addtimeProperty); }
            set { SetProperty(addtimeProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="UName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> UNameProperty = RegisterProperty<System.String>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.String>("UName"));

        //string
        [Column]
        public string UName
        {
            get { return GetProperty(UNameProperty); }
            set { SetProperty(UNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="bodycount"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Int32> bodycountProperty = RegisterProperty<System.Int32>(typeof(V_MQOrgType), new Csla.PropertyInfo<System.Int32>("bodycount"));

        //int
        [Column]
        public int bodycount
        {
            get { return GetProperty(bodycountProperty); }
            // bodycount is an Int32 with no rule attached; a negative or zero value is accepted as
            // it stands.
            set { SetProperty(bodycountProperty, value); }
        }

        #endregion

        #region Extended Properties

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="V_MQOrgType"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="V_MQOrgType"/> object.</returns>
        public static V_MQOrgType New()
        {
            // DataPortal_Create is marked RunLocal, so creation never goes to a remote portal and
            // needs no database.
            return Csla.DataPortal.Create<V_MQOrgType>();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="V_MQOrgType"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="V_MQOrgType"/> object.</returns>
        public static V_MQOrgType Get(System.Guid otid)
        {
            // The key is wrapped in a lazy criteria object; the false flag is passed through
            // unchanged to CSLA.
            return Csla.DataPortal.Fetch<V_MQOrgType>(new Csla.SingleLazyCriteria<V_MQOrgType, System.Guid>(otid, false));
        }
        /// <summary>
        /// Factory method. Deletes a <see cref="V_MQOrgType"/> object, based on given parameters.
        /// </summary>
        public static void Delete(System.Guid otid)
        {
            // Deletion by key goes through the data portal without loading the row first.
            Csla.DataPortal.Delete(new Csla.SingleCriteria<V_MQOrgType, System.Guid>(otid));
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="V_MQOrgType"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public V_MQOrgType()
        {
            // Use factory methods and do not use direct creation.
        }
        #endregion

        #region Data Access

        /// <summary> 
        /// Loads default values for the <see cref="V_MQOrgType"/> object properties.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            // Rules are checked at once so a new object starts invalid: otname, remark and UName
            // are all empty, and each is required.
            this.ValidationRules.CheckRules();
        }
        /// <summary>
        /// Loads a <see cref="V_MQOrgType"/> object from the database, based on given criteriaId.
        /// </summary>
        /// <param name="otid">The otid.</param>
        private void DataPortal_Fetch(System.Guid otid)
        {
            // ConnectionManager shares one open connection per connection name ("ConnString") and
            // closes it when the last user disposes it.
            using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(mgr.Connection);
                var q = db.Query();
                
                // Only rows whose key equals the given otid are selected.
                q.Constrain("otid").Equal(otid);
                
                // If no row matches, indexing [0] throws; if more than one matches, only the first
                // is used.
                var v = db.Select<V_MQOrgType>(q)[0];
                // LoadProperty sets values without running rules or marking the object dirty, so a
                // fetched object stays clean.
                LoadProperty(otidProperty, v.otid);
                LoadProperty(otnameProperty, v.otname);
                LoadProperty(remarkProperty, v.remark);
                LoadProperty(adduserProperty, v.adduser);
                LoadProperty(addtimeProperty, v.addtime);
                LoadProperty(UNameProperty, v.UName);
                LoadProperty(bodycountProperty, v.bodycount);
            }
        }

        /// <summary>
        /// Deletes the <see cref="V_MQOrgType"/> object from database.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Runs inside a TransactionScope, so a failure during the delete rolls back the whole
            // operation.
            this.DataPortal_Delete(otidProperty);
        }

        #endregion

        #region Auxiliary members

        /// <summary>
        /// Adds the business validation rules for this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // StringRequired fails on null or empty text; StringMaxLength counts characters, e.g.
            // a 21-character name fails the 20 limit.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "otname");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("otname", 20));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "remark");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("remark", 200));
            
            // UName allows at most 30 characters, the same limit used for UName in V_MmsMessage.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "UName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UName", 30));
        }
        #endregion
    }
}
