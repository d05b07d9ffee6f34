using System;
using Csla.Data;
using lite;
using OpenExpressApp.ORM;
using BRARORIA.DBModule;
// template version 2011.03.17.152525

namespace BRARORIA.SYS.Library
{

    /// <summary>
    /// SysCustomDefineFormList business object.<br/>
    /// This is a generated base class of <see cref="SysCustomDefineFormList"/> business object.
    /// </summary>
    [System.Serializable]
    [BRARORIA.DBModule.TableAttribute("V_SysCustomDefineFormList", "FormID")]
    [lite.Table(Name = "V_SysCustomDefineFormList")]
    public class SysCustomDefineFormList : BaseEntity
    {
        #region Business Properties

        /// <summary>
        /// Maintains metadata about <see cref="FormID"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Guid> FormIDProperty = RegisterProperty<System.Guid>(typeof(SysCustomDefineFormList), new Csla.PropertyInfo<System.Guid>("FormID"));

        /// <summary>
        /// The class name lacks the V_ prefix, but the table attributes map it to the view
        /// "V_SysCustomDefineFormList" keyed by "FormID".
        /// </summary>
        [Column]
        [PK]
        [System.ComponentModel.DataObjectField(true, true)]
        public System.Guid FormID
        {
            // Returns the field-manager value, which is the value written by LoadProperty after a
            // fetch.
            get { return GetProperty(FormIDProperty); }
            // SetProperty marks the object dirty and re-runs the rules for FormID; no rule is
            // registered for it.
            set { SetProperty(FormIDProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="FormName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> FormNameProperty = RegisterProperty<System.String>(typeof(SysCustomDefineFormList), new Csla.PropertyInfo<System.String>("FormName"));

        //string
        [Column]
        public string FormName
        {
            get { return GetProperty(FormNameProperty); }
            set { SetProperty(FormNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="MasterTableName"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> MasterTableNameProperty = RegisterProperty<System.String>(typeof(SysCustomDefineFormList), new Csla.PropertyInfo<System.String>("MasterTableName"));

        //string
        [Column]
        public string MasterTableName
        {
            get { return GetProperty(MasterTableNameProperty); }
            // MasterTableName is plain text limited to 30 characters; it is not checked against
            // any real table.
            set { SetProperty(MasterTableNameProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="State"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.String> StateProperty = RegisterProperty<System.String>(typeof(SysCustomDefineFormList), new Csla.PropertyInfo<System.String>("State"));

        //string
        [Column]
        public string State
        {
            get { return GetProperty(StateProperty); }
            // State is required and limited to 7 characters.
            set { SetProperty(StateProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Version"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Int32> VersionProperty = RegisterProperty<System.Int32>(typeof(SysCustomDefineFormList), new Csla.PropertyInfo<System.Int32>("Version"));

        //int
        [Column]
        public int Version
        {
            get { return GetProperty(VersionProperty); }
            // Version and Patch are Int32 values with no rule, so zero and negative values are
            // accepted.
            set { SetProperty(VersionProperty, value); }
        }

        /// <summary>
        /// Maintains metadata about <see cref="Patch"/> property.
        /// </summary>
        private static Csla.PropertyInfo<System.Int32> PatchProperty = RegisterProperty<System.Int32>(typeof(SysCustomDefineFormList), new Csla.PropertyInfo<System.Int32>("Patch"));

        //int
        [Column]
        public int Patch
        {
            get { return GetProperty(PatchProperty); }
            set { SetProperty(PatchProperty, value); }
        }

        #endregion

        #region Extended Properties

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="SysCustomDefineFormList"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="SysCustomDefineFormList"/> object.</returns>
        public static SysCustomDefineFormList New()
        {
            // DataPortal_Create is RunLocal, so creation happens in the calling process without
            // database access.
            return Csla.DataPortal.Create<SysCustomDefineFormList>();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="SysCustomDefineFormList"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="SysCustomDefineFormList"/> object.</returns>
        public static SysCustomDefineFormList Get(System.Guid FormID)
        {
            // The key is wrapped in a lazy criteria object, with the false flag passed to CSLA
            // unchanged.
            return Csla.DataPortal.Fetch<SysCustomDefineFormList>(new Csla.SingleLazyCriteria<SysCustomDefineFormList, System.Guid>(FormID, false));
        }
        /// <summary>
        /// Factory method. Deletes a <see cref="SysCustomDefineFormList"/> object, based on given parameters.
        /// </summary>
        public static void Delete(System.Guid FormID)
        {
            // Deletes by key alone, without fetching the row.
            Csla.DataPortal.Delete(new Csla.SingleCriteria<SysCustomDefineFormList, System.Guid>(FormID));
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SysCustomDefineFormList"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public SysCustomDefineFormList()
        {
            // Use factory methods and do not use direct creation.
        }
        #endregion

        #region Data Access

        /// <summary> 
        /// Loads default values for the <see cref="SysCustomDefineFormList"/> object properties.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            // Rules are checked immediately, so a new form is invalid until FormName,
            // MasterTableName and State are set.
            this.ValidationRules.CheckRules();
        }
        /// <summary>
        /// Loads a <see cref="SysCustomDefineFormList"/> object from the database, based on given criteriaId.
        /// </summary>
        /// <param name="FormID">The FormID.</param>
        private void DataPortal_Fetch(System.Guid FormID)
        {
            // One connection is shared per name and closed when the last holder disposes its
            // manager.
            using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(mgr.Connection);
                var q = db.Query();
                
                q.Constrain("FormID").Equal(FormID);
                
                // Indexing [0] throws if no form has this FormID; if several match, only the first
                // is loaded.
                var v = db.Select<SysCustomDefineFormList>(q)[0];
                // LoadProperty bypasses rules and dirty tracking, so the fetched object starts
                // clean.
                LoadProperty(FormIDProperty, v.FormID);
                LoadProperty(FormNameProperty, v.FormName);
                LoadProperty(MasterTableNameProperty, v.MasterTableName);
                LoadProperty(StateProperty, v.State);
                LoadProperty(VersionProperty, v.Version);
                LoadProperty(PatchProperty, v.Patch);
            }
        }

        /// <summary>
        /// Deletes the <see cref="SysCustomDefineFormList"/> object from database.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // A TransactionScope wraps the delete, so a failure rolls it back.
            this.DataPortal_Delete(FormIDProperty);
        }

        #endregion

        #region Auxiliary members

        /// <summary>
        /// Adds the business validation rules for this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // StringRequired rejects null or empty text; the limits count characters, e.g. a
            // 51-character FormName fails the 50 limit.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "FormName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("FormName", 50));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MasterTableName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MasterTableName", 30));
            
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "State");
            // A State value of 8 or more characters breaks this rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("State", 7));
        }
        #endregion
    }
}
