using System;
using System.Linq;
using Csla;
using Csla.Data;
using lite;
using BRARORIA.DBModule;
using OpenExpressApp.ORM;
using System.Data;
using System.Data.SqlClient;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// SysCustomDefineForm (editable root object).
    /// </summary>
    /// <remarks>
    /// This is a generated base class of <see cref="SysCustomDefineFormItem"/> business object.
    /// </remarks>
    [Serializable]
    [BRARORIA.DBModule.TableAttribute("SysCustomDefineForm", "FormID")]
    [lite.TableAttribute(Name = "SysCustomDefineForm")]
    public class SysCustomDefineFormItem : BRARORIA.DBModule.BaseEntity
    {

        /// <summary>
        /// FormID is the key column named in the table attribute and the filter column used by the
        /// fetch.
        /// </summary>
        private static PropertyInfo<Guid> FormIDProperty = RegisterProperty<Guid>(typeof(SysCustomDefineFormItem), new PropertyInfo<Guid>("FormID"));
        /// <summary>
        /// Maintains metadata about <see cref="FormID"/> property.
        /// </summary>
        [lite.Column]
        [System.ComponentModel.DataObjectField(true, true)]
        [lite.PK]
        public Guid FormID
        {
            get { return GetProperty(FormIDProperty); }
            set { SetProperty(FormIDProperty, value); }
        }
        /// <summary>
        /// This class adds no business rules, so FormName and the other text fields accept null,
        /// empty or any length on the object side.
        /// </summary>
        private static PropertyInfo<string> FormNameProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("FormName"));
        /// <summary>
        /// Maintains metadata about <see cref="FormName"/> property.
        /// </summary>
        [lite.Column]
        public string FormName
        {
            get { return GetProperty(FormNameProperty); }
            set { SetProperty(FormNameProperty, value); }
        }
        private static PropertyInfo<string> MasterTableNameProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("MasterTableName"));
        /// <summary>
        /// Maintains metadata about <see cref="MasterTableName"/> property.
        /// </summary>
        [lite.Column]
        public string MasterTableName
        {
            get { return GetProperty(MasterTableNameProperty); }
            set { SetProperty(MasterTableNameProperty, value); }
        }
        private static PropertyInfo<string> TemplateNameProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("TemplateName"));
        /// <summary>
        /// Maintains metadata about <see cref="TemplateName"/> property.
        /// </summary>
        [lite.Column]
        public string TemplateName
        {
            get { return GetProperty(TemplateNameProperty); }
            set { SetProperty(TemplateNameProperty, value); }
        }
        /// <summary>
        /// The master section's settings are stored as text; this class neither parses nor
        /// validates them.
        /// </summary>
        private static PropertyInfo<string> MasterJsonProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("MasterJson"));
        /// <summary>
        /// Maintains metadata about <see cref="MasterJson"/> property.
        /// </summary>
        [lite.Column]
        public string MasterJson
        {
            get { return GetProperty(MasterJsonProperty); }
            set { SetProperty(MasterJsonProperty, value); }
        }
        /// <summary>
        /// The detail sections' settings are kept as a single text column, the same way as
        /// MasterJson.
        /// </summary>
        private static PropertyInfo<string> DetailsJsonProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("DetailsJson"));
        /// <summary>
        /// Maintains metadata about <see cref="DetailsJson"/> property.
        /// </summary>
        [lite.Column]
        public string DetailsJson
        {
            get { return GetProperty(DetailsJsonProperty); }
            set { SetProperty(DetailsJsonProperty, value); }
        }
        /// <summary>
        /// Stored as plain text; this class does nothing to the markup.
        /// </summary>
        private static PropertyInfo<string> HtmlStringProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("HtmlString"));
        /// <summary>
        /// Maintains metadata about <see cref="HtmlString"/> property.
        /// </summary>
        [lite.Column]
        public string HtmlString
        {
            get { return GetProperty(HtmlStringProperty); }
            set { SetProperty(HtmlStringProperty, value); }
        }
        /// <summary>
        /// A free string with no allowed set enforced here.
        /// </summary>
        private static PropertyInfo<string> StateProperty = RegisterProperty<string>(typeof(SysCustomDefineFormItem), new PropertyInfo<string>("State"));
        /// <summary>
        /// Maintains metadata about <see cref="State"/> property.
        /// </summary>
        [lite.Column]
        public string State
        {
            get { return GetProperty(StateProperty); }
            set { SetProperty(StateProperty, value); }
        }
        /// <summary>
        /// A plain int column; nothing here increments it on save.
        /// </summary>
        private static PropertyInfo<int> VersionProperty = RegisterProperty<int>(typeof(SysCustomDefineFormItem), new PropertyInfo<int>("Version"));
        /// <summary>
        /// Maintains metadata about <see cref="Version"/> property.
        /// </summary>
        [lite.Column]
        public int Version
        {
            get { return GetProperty(VersionProperty); }
            set { SetProperty(VersionProperty, value); }
        }
        /// <summary>
        /// A plain int column that this class leaves as set, like Version.
        /// </summary>
        private static PropertyInfo<int> PatchProperty = RegisterProperty<int>(typeof(SysCustomDefineFormItem), new PropertyInfo<int>("Patch"));
        /// <summary>
        /// Maintains metadata about <see cref="Patch"/> property.
        /// </summary>
        [lite.Column]
        public int Patch
        {
            get { return GetProperty(PatchProperty); }
            set { SetProperty(PatchProperty, value); }
        }
        /// <summary>
        /// Holds a Guid, not a name; Guid.Empty stays valid because no rule checks it.
        /// </summary>
        private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(SysCustomDefineFormItem), new PropertyInfo<Guid>("AddUser"));
        /// <summary>
        /// Maintains metadata about <see cref="AddUser"/> property.
        /// </summary>
        [lite.Column]
        public Guid AddUser
        {
            get { return GetProperty(AddUserProperty); }
            set { SetProperty(AddUserProperty, value); }
        }
        /// <summary>
        /// Not set on create, so it keeps DateTime's default unless a caller fills it.
        /// </summary>
        private static PropertyInfo<DateTime> AddtimeProperty = RegisterProperty<DateTime>(typeof(SysCustomDefineFormItem), new PropertyInfo<DateTime>("Addtime"));
        /// <summary>
        /// Maintains metadata about <see cref="Addtime"/> property.
        /// </summary>
        [lite.Column]
        public DateTime Addtime
        {
            get { return GetProperty(AddtimeProperty); }
            set { SetProperty(AddtimeProperty, value); }
        }


        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {



        }

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="SysCustomDefineFormItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="SysCustomDefineFormItem"/> object.</returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, false)]
        public static SysCustomDefineFormItem New()
        {
            // Creation only checks rules and assigns no key, so FormID stays Guid.Empty until a
            // caller sets it.
            return DataPortal.Create<SysCustomDefineFormItem>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SysCustomDefineFormItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="FormID">The FormID parameter of the SysCustomDefineForm to fetch.</param>
        /// <returns>A reference to the fetched <see cref="SysCustomDefineFormItem"/> object.</returns>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static SysCustomDefineFormItem Get(Guid FormID)
        {
            // Routed by the data portal to DataPortal_Fetch(Guid) below through the criteria's key
            // value.
            return DataPortal.Fetch<SysCustomDefineFormItem>(new SingleLazyCriteria<SysCustomDefineFormItem, Guid>(FormID, false));
        }
        /// <summary>
        /// Factory method. Deletes a <see cref="SysCustomDefineFormItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="FormID">The FormID of the SysCustomDefineForm to delete.</param>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, false)]
        public static void Delete(Guid FormID)
        {
            // The criteria carries the key alone; no object is loaded first.
            DataPortal.Delete(new SingleCriteria<SysCustomDefineFormItem, Guid>(FormID));
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SysCustomDefineFormItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        public SysCustomDefineFormItem()
        { /* Require use of factory methods */ }

        #endregion
        #region Data Access - Create

        /// <summary>
        /// Checks the validation rules of a new <see cref="SysCustomDefineFormItem"/> object.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // With no rules added, this check always leaves a new object valid.
            ValidationRules.CheckRules();
        }
        #endregion
        #region Data Access - Fetch

        /// <summary>
        /// Loads a <see cref="SysCustomDefineFormItem"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="FormID">The Form ID.</param>
        private void DataPortal_Fetch(Guid FormID)
        {
            // Uses the same "ConnString" manager as the other objects, so nested calls share one
            // connection.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                // The query layer works on the managed connection, not a new one.
                IDb _db = DbFactory.Instance.GetDb(ctx.Connection);
                IQuery _q = _db.Query();
                // Matches the key column exactly, so one row or none is expected.
                _q.Constrain("FormID").Equal(FormID);
                // Indexing [0] throws if no form has this FormID, so a missing form raises an
                // exception instead of returning null.
                SysCustomDefineFormItem data = _db.Select<SysCustomDefineFormItem>(_q)[0];
                // Each value goes in through LoadProperty, so the loaded object is neither dirty
                // nor re-validated.
                LoadProperty(FormIDProperty, data.FormID);
                LoadProperty(FormNameProperty, data.FormName);
                LoadProperty(MasterTableNameProperty, data.MasterTableName);
                LoadProperty(TemplateNameProperty, data.TemplateName);
                LoadProperty(MasterJsonProperty, data.MasterJson);
                LoadProperty(DetailsJsonProperty, data.DetailsJson);
                LoadProperty(HtmlStringProperty, data.HtmlString);
                LoadProperty(StateProperty, data.State);
                LoadProperty(VersionProperty, data.Version);
                LoadProperty(PatchProperty, data.Patch);
                LoadProperty(AddUserProperty, data.AddUser);
                // Every mapped column is copied here; a column added to the class must also be
                // loaded here or it stays at its default.
                LoadProperty(AddtimeProperty, data.Addtime);
            }
        }
        #endregion

        #region Data Access - Delete

        /// <summary>
        /// Deletes the <see cref="SysCustomDefineFormItem"/> object from database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // The delete runs under a TransactionScope, so it is all or nothing.
            DataPortal_Delete(FormIDProperty);
        }
        #endregion
        #region "复写基类默认值"
        #endregion
    }
}
