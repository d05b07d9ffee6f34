/*
 * Defines five CSLA business entities, each bound to one database table through both the lite and
 * BRARORIA.DBModule table attributes, which also name the key column. Every class follows the same
 * path: static PropertyInfo fields register managed properties, public properties read and write
 * them through CSLA, and AddBusinessRules declares per-field string checks. The static New, Get
 * and Delete factories route through DataPortal, which in turn calls the DataPortal_ methods.
 * Fetching opens a SQL Server connection named "ConnString", selects rows matching the key, and
 * loads the first one into the managed fields.
 */
namespace BRARORIA.SYS.Library {
  using System;
  using System.ComponentModel;
  using BRARORIA.DBModule;
  using Csla;
  using Csla.Data;
  using lite;
  using OpenExpressApp.ORM;

  /// <summary>
  /// Entity for the V_MmsSend table keyed by mmsid. It carries thirteen mapped columns, nine of
  /// them strings that must be non-empty and within a length limit before CSLA reports the object
  /// as valid.
  /// </summary>
  [Serializable()]
  [lite.TableAttribute(Name = "V_MmsSend")]
  [BRARORIA.DBModule.TableAttribute("V_MmsSend", "mmsid")]
  public class V_MmsSend : BaseEntity {
    /// <summary>
    /// Registered once per type in a static field; CSLA stores the value of this and every other
    /// managed property in its own field manager, and the "mmsid" name must match the property name
    /// so rules and change notifications line up.
    /// </summary>
    private static PropertyInfo<Guid> mmsidProperty = RegisterProperty<Guid>(typeof(V_MmsSend), new PropertyInfo<Guid>("mmsid"));

    /// <summary>
    /// Marks the key as primary key and identity for data-binding designers; PKAttribute and
    /// ColumnAttribute supply the same key information to the ORM layers.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    [ColumnAttribute]
    [PKAttribute]
    public Guid mmsid {
      get {
        // GetProperty runs CSLA read-authorization checks before returning the stored value, and
        // every getter in these classes works the same way.
        return GetProperty<Guid>(mmsidProperty);
      }
      set {
        // SetProperty checks write authorization, stores the value, marks the object dirty, reruns
        // the rules attached to this property and raises PropertyChanged. It has the same effect
        // on every setter here.
        SetProperty<Guid>(mmsidProperty, value);
      }
    }

    private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(V_MmsSend), new PropertyInfo<Guid>("AddUser"));

    [ColumnAttribute]
    public Guid AddUser {
      get {
        return GetProperty<Guid>(AddUserProperty);
      }
      set {
        SetProperty<Guid>(AddUserProperty, value);
      }
    }

    /// <summary>
    /// A DateTime that has never been set or loaded holds DateTime.MinValue, since no rule guards
    /// it.
    /// </summary>
    private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(V_MmsSend), new PropertyInfo<DateTime>("AddTime"));

    [ColumnAttribute]
    public DateTime AddTime {
      get {
        return GetProperty<DateTime>(AddTimeProperty);
      }
      set {
        SetProperty<DateTime>(AddTimeProperty, value);
      }
    }

    /// <summary>
    /// A plain Guid column with no validation, so Guid.Empty passes.
    /// </summary>
    private static PropertyInfo<Guid> mmidProperty = RegisterProperty<Guid>(typeof(V_MmsSend), new PropertyInfo<Guid>("mmid"));

    [ColumnAttribute]
    public Guid mmid {
      get {
        return GetProperty<Guid>(mmidProperty);
      }
      set {
        SetProperty<Guid>(mmidProperty, value);
      }
    }

    private static PropertyInfo<string> sendphoneProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("sendphone"));

    [ColumnAttribute]
    public string sendphone {
      get {
        return GetProperty<string>(sendphoneProperty);
      }
      set {
        SetProperty<string>(sendphoneProperty, value);
      }
    }

    private static PropertyInfo<string> sendstatusProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("sendstatus"));

    [ColumnAttribute]
    public string sendstatus {
      get {
        return GetProperty<string>(sendstatusProperty);
      }
      set {
        SetProperty<string>(sendstatusProperty, value);
      }
    }

    private static PropertyInfo<string> piciProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("pici"));

    [ColumnAttribute]
    public string pici {
      get {
        return GetProperty<string>(piciProperty);
      }
      set {
        SetProperty<string>(piciProperty, value);
      }
    }

    private static PropertyInfo<string> mtitleProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("mtitle"));

    [ColumnAttribute]
    public string mtitle {
      get {
        return GetProperty<string>(mtitleProperty);
      }
      set {
        SetProperty<string>(mtitleProperty, value);
      }
    }

    private static PropertyInfo<string> UNameProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("UName"));

    [ColumnAttribute]
    public string UName {
      get {
        return GetProperty<string>(UNameProperty);
      }
      set {
        SetProperty<string>(UNameProperty, value);
      }
    }

    private static PropertyInfo<string> LoginNameProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("LoginName"));

    [ColumnAttribute]
    public string LoginName {
      get {
        return GetProperty<string>(LoginNameProperty);
      }
      set {
        SetProperty<string>(LoginNameProperty, value);
      }
    }

    private static PropertyInfo<string> sendXMLProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("sendXML"));

    [ColumnAttribute]
    public string sendXML {
      get {
        return GetProperty<string>(sendXMLProperty);
      }
      set {
        SetProperty<string>(sendXMLProperty, value);
      }
    }

    private static PropertyInfo<string> backtxtProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("backtxt"));

    [ColumnAttribute]
    public string backtxt {
      get {
        return GetProperty<string>(backtxtProperty);
      }
      set {
        SetProperty<string>(backtxtProperty, value);
      }
    }

    /// <summary>
    /// The longest text field on this entity, capped at 500 characters by the rule below.
    /// </summary>
    private static PropertyInfo<string> purtimesProperty = RegisterProperty<string>(typeof(V_MmsSend), new PropertyInfo<string>("purtimes"));

    [ColumnAttribute]
    public string purtimes {
      get {
        return GetProperty<string>(purtimesProperty);
      }
      set {
        SetProperty<string>(purtimesProperty, value);
      }
    }

    /// <summary>
    /// CSLA calls this once per type to attach rules by property name. Each string gets a pair of
    /// rules: StringRequired fails on null or empty, and StringMaxLength fails when the length
    /// exceeds the limit.
    /// </summary>
    protected override void AddBusinessRules() {
      // Example: a 21-character sendphone breaks the 20-character rule, and an empty one breaks
      // the required rule, leaving IsValid false until corrected.
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "sendphone");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("sendphone", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "sendstatus");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("sendstatus", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "pici");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("pici", 20));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "mtitle");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("mtitle", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "UName");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("UName", 30));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LoginName");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LoginName", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "sendXML");
      // sendXML is limited to 50 characters, far less than backtxt's neighbour purtimes at 500, so
      // longer payloads fail validation.
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("sendXML", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "backtxt");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("backtxt", 50));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "purtimes");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("purtimes", 500));
    }
    /// <summary>
    /// DataPortal builds instances through this parameterless constructor before invoking the
    /// create or fetch methods.
    /// </summary>
    public V_MmsSend() {
    }

    /// <summary>
    /// Goes through DataPortal so DataPortal_Create runs and the returned object already has its
    /// rules evaluated.
    /// </summary>
    public static V_MmsSend New() {
      return DataPortal.Create<V_MmsSend>();
    }

    /// <summary>
    /// Wraps the key in a criteria object for DataPortal, which dispatches to the data-access code
    /// to load the row.
    /// </summary>
    public static V_MmsSend Get(Guid mmsid) {
      return DataPortal.Fetch<V_MmsSend>(new SingleLazyCriteria<V_MmsSend, Guid>(mmsid, false));
    }

    /// <summary>
    /// Deletes by key without loading the object first; DataPortal receives a SingleCriteria
    /// carrying only the Guid.
    /// </summary>
    public static void Delete(Guid mmsid) {
      DataPortal.Delete(new SingleCriteria<V_MmsSend, Guid>(mmsid));
    }

    [RunLocal]
    protected override void DataPortal_Create() {
      ValidationRules.CheckRules();
    }

    #region Data Access

    /// <summary>
    /// Loads one row by key and copies each column into the managed fields.
    /// </summary>
    private void DataPortal_Fetch(Guid mmsid) {
      // The manager is keyed by the connection-string name and disposed by the using block, so
      // nested data-portal calls on the same name share one open connection.
      using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString")) {
        var db = DbFactory.Instance.GetDb(mgr.Connection);
        var querier = db.Query();
        // Filters on the key column by name; the string must match the database column.
        querier.Constrain("mmsid").Equal(mmsid);
        // Only the first match is used, and indexing an empty result fails rather than leaving a
        // blank object.
        var entity = db.Select<V_MmsSend>(querier)[0];
        // LoadProperty writes the value without authorization checks, rule runs or dirty marking,
        // so a freshly fetched object is not flagged as changed by these assignments.
        LoadProperty<Guid>(mmsidProperty, entity.mmsid);
        LoadProperty<Guid>(AddUserProperty, entity.AddUser);
        LoadProperty<DateTime>(AddTimeProperty, entity.AddTime);
        LoadProperty<Guid>(mmidProperty, entity.mmid);
        LoadProperty<string>(sendphoneProperty, entity.sendphone);
        LoadProperty<string>(sendstatusProperty, entity.sendstatus);
        LoadProperty<string>(piciProperty, entity.pici);
        LoadProperty<string>(mtitleProperty, entity.mtitle);
        LoadProperty<string>(UNameProperty, entity.UName);
        LoadProperty<string>(LoginNameProperty, entity.LoginName);
        LoadProperty<string>(sendXMLProperty, entity.sendXML);
        LoadProperty<string>(backtxtProperty, entity.backtxt);
        LoadProperty<string>(purtimesProperty, entity.purtimes);
      }
    }

    /// <summary>
    /// Runs the delete inside a System.Transactions TransactionScope, so any database work done in
    /// the call commits or rolls back as a unit.
    /// </summary>
    [TransactionalAttribute(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf() {
      // Hands the key's PropertyInfo to the base DataPortal_Delete, which decides how to build the
      // delete.
      DataPortal_Delete(mmsidProperty);
    }

    #endregion
  }


  /// <summary>
  /// Entity for the MQMessage table keyed by mbid. Only content and Mphone carry rules; the int and
  /// DateTime columns accept their defaults.
  /// </summary>
  [Serializable()]
  [lite.TableAttribute(Name = "MQMessage")]
  [BRARORIA.DBModule.TableAttribute("MQMessage", "mbid")]
  public class MQMessage : BaseEntity {
    private static PropertyInfo<Guid> mbidProperty = RegisterProperty<Guid>(typeof(MQMessage), new PropertyInfo<Guid>("mbid"));

    [PKAttribute]
    [ColumnAttribute]
    [System.ComponentModel.DataObjectField(true, true)]
    public Guid mbid {
      get {
        return GetProperty<Guid>(mbidProperty);
      }
      set {
        SetProperty<Guid>(mbidProperty, value);
      }
    }

    private static PropertyInfo<string> contentProperty = RegisterProperty<string>(typeof(MQMessage), new PropertyInfo<string>("content"));

    [ColumnAttribute]
    public string content {
      get {
        return GetProperty<string>(contentProperty);
      }
      set {
        SetProperty<string>(contentProperty, value);
      }
    }

    private static PropertyInfo<string> MphoneProperty = RegisterProperty<string>(typeof(MQMessage), new PropertyInfo<string>("Mphone"));

    [ColumnAttribute]
    public string Mphone {
      get {
        return GetProperty<string>(MphoneProperty);
      }
      set {
        SetProperty<string>(MphoneProperty, value);
      }
    }

    private static PropertyInfo<DateTime> sendtimeProperty = RegisterProperty<DateTime>(typeof(MQMessage), new PropertyInfo<DateTime>("sendtime"));

    [ColumnAttribute]
    public DateTime sendtime {
      get {
        return GetProperty<DateTime>(sendtimeProperty);
      }
      set {
        SetProperty<DateTime>(sendtimeProperty, value);
      }
    }

    /// <summary>
    /// Stored as an int with no range rule, so any integer, including the default 0, is accepted.
    /// </summary>
    private static PropertyInfo<int> mstatusProperty = RegisterProperty<int>(typeof(MQMessage), new PropertyInfo<int>("mstatus"));

    [ColumnAttribute]
    public int mstatus {
      get {
        return GetProperty<int>(mstatusProperty);
      }
      set {
        SetProperty<int>(mstatusProperty, value);
      }
    }

    /// <summary>
    /// mtype has no rule either; an unset value reads as 0.
    /// </summary>
    private static PropertyInfo<int> mtypeProperty = RegisterProperty<int>(typeof(MQMessage), new PropertyInfo<int>("mtype"));

    [ColumnAttribute]
    public int mtype {
      get {
        return GetProperty<int>(mtypeProperty);
      }
      set {
        SetProperty<int>(mtypeProperty, value);
      }
    }

    private static PropertyInfo<Guid> AddUserProperty = RegisterProperty<Guid>(typeof(MQMessage), new PropertyInfo<Guid>("AddUser"));

    [ColumnAttribute]
    public Guid AddUser {
      get {
        return GetProperty<Guid>(AddUserProperty);
      }
      set {
        SetProperty<Guid>(AddUserProperty, value);
      }
    }

    private static PropertyInfo<DateTime> AddTimeProperty = RegisterProperty<DateTime>(typeof(MQMessage), new PropertyInfo<DateTime>("AddTime"));

    [ColumnAttribute]
    public DateTime AddTime {
      get {
        return GetProperty<DateTime>(AddTimeProperty);
      }
      set {
        SetProperty<DateTime>(AddTimeProperty, value);
      }
    }

    /// <summary>
    /// content must be 1 to 200 characters and Mphone 1 to 20. Example: a 201-character content
    /// fails StringMaxLength even if Mphone is valid.
    /// </summary>
    protected override void AddBusinessRules() {
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "content");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("content", 200));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Mphone");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Mphone", 20));
    }
    public MQMessage() {
    }

    public static MQMessage New() {
      // Returns an object whose content and Mphone rules are already broken, because
      // DataPortal_Create checks them before any value is set.
      return DataPortal.Create<MQMessage>();
    }

    public static MQMessage Get(Guid mbid) {
      // Passes the key to DataPortal in a criteria object; the row itself is read by the fetch
      // method below.
      return DataPortal.Fetch<MQMessage>(new SingleLazyCriteria<MQMessage, Guid>(mbid, false));
    }

    public static void Delete(Guid mbid) {
      DataPortal.Delete(new SingleCriteria<MQMessage, Guid>(mbid));
    }

    [RunLocal]
    protected override void DataPortal_Create() {
      // Evaluates the two required-string rules immediately, so callers can read broken rules
      // before saving.
      ValidationRules.CheckRules();
    }

    #region Data Access

    /// <summary>
    /// Queries MQMessage by mbid on the "ConnString" connection and loads all eight columns.
    /// </summary>
    private void DataPortal_Fetch(Guid mbid) {
      using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString")) {
        var db = DbFactory.Instance.GetDb(mgr.Connection);
        var querier = db.Query();
        querier.Constrain("mbid").Equal(mbid);
        // The first row returned is taken as the record, and an id with no row makes this index
        // fail.
        var entity = db.Select<MQMessage>(querier)[0];
        LoadProperty<Guid>(mbidProperty, entity.mbid);
        LoadProperty<string>(contentProperty, entity.content);
        LoadProperty<string>(MphoneProperty, entity.Mphone);
        LoadProperty<DateTime>(sendtimeProperty, entity.sendtime);
        // The int columns are loaded as stored; no status or type value is checked here.
        LoadProperty<int>(mstatusProperty, entity.mstatus);
        LoadProperty<int>(mtypeProperty, entity.mtype);
        LoadProperty<Guid>(AddUserProperty, entity.AddUser);
        LoadProperty<DateTime>(AddTimeProperty, entity.AddTime);
      }
    }

    /// <summary>
    /// Same transactional delete as the other entities, keyed on mbid.
    /// </summary>
    [TransactionalAttribute(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf() {
      DataPortal_Delete(mbidProperty);
    }

    #endregion
  }


  /// <summary>
  /// Entity for the DatMessageReceiver table keyed by MsItemID, linking MsgID to ReceiverID with a
  /// ReceiverType string.
  /// </summary>
  [Serializable()]
  [lite.TableAttribute(Name = "DatMessageReceiver")]
  [BRARORIA.DBModule.TableAttribute("DatMessageReceiver", "MsItemID")]
  public class DatMessageReceiver : BaseEntity {
    private static PropertyInfo<Guid> MsItemIDProperty = RegisterProperty<Guid>(typeof(DatMessageReceiver), new PropertyInfo<Guid>("MsItemID"));

    [PKAttribute]
    [System.ComponentModel.DataObjectField(true, true)]
    [ColumnAttribute]
    public Guid MsItemID {
      get {
        return GetProperty<Guid>(MsItemIDProperty);
      }
      set {
        SetProperty<Guid>(MsItemIDProperty, value);
      }
    }

    private static PropertyInfo<Guid> MsgIDProperty = RegisterProperty<Guid>(typeof(DatMessageReceiver), new PropertyInfo<Guid>("MsgID"));

    [ColumnAttribute]
    public Guid MsgID {
      get {
        return GetProperty<Guid>(MsgIDProperty);
      }
      set {
        SetProperty<Guid>(MsgIDProperty, value);
      }
    }

    private static PropertyInfo<Guid> ReceiverIDProperty = RegisterProperty<Guid>(typeof(DatMessageReceiver), new PropertyInfo<Guid>("ReceiverID"));

    [ColumnAttribute]
    public Guid ReceiverID {
      get {
        return GetProperty<Guid>(ReceiverIDProperty);
      }
      set {
        SetProperty<Guid>(ReceiverIDProperty, value);
      }
    }

    /// <summary>
    /// ReceiverType has no rules, so null, empty or any length is accepted at the object level.
    /// </summary>
    private static PropertyInfo<string> ReceiverTypeProperty = RegisterProperty<string>(typeof(DatMessageReceiver), new PropertyInfo<string>("ReceiverType"));

    [ColumnAttribute]
    public string ReceiverType {
      get {
        return GetProperty<string>(ReceiverTypeProperty);
      }
      set {
        SetProperty<string>(ReceiverTypeProperty, value);
      }
    }

    /// <summary>
    /// No rules are declared, so CheckRules during create finds nothing and every new instance
    /// reports as valid.
    /// </summary>
    protected override void AddBusinessRules() {
    }
    public DatMessageReceiver() {
    }

    public static DatMessageReceiver New() {
      return DataPortal.Create<DatMessageReceiver>();
    }

    public static DatMessageReceiver Get(Guid MsItemID) {
      // Loads one receiver row by its own key, not by MsgID or ReceiverID.
      return DataPortal.Fetch<DatMessageReceiver>(new SingleLazyCriteria<DatMessageReceiver, Guid>(MsItemID, false));
    }

    public static void Delete(Guid MsItemID) {
      DataPortal.Delete(new SingleCriteria<DatMessageReceiver, Guid>(MsItemID));
    }

    [RunLocal]
    protected override void DataPortal_Create() {
      // With no rules registered, this check leaves the object valid.
      ValidationRules.CheckRules();
    }

    #region Data Access

    private void DataPortal_Fetch(Guid MsItemID) {
      using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString")) {
        var db = DbFactory.Instance.GetDb(mgr.Connection);
        var querier = db.Query();
        // Filters on MsItemID alone; rows sharing a MsgID are not gathered here.
        querier.Constrain("MsItemID").Equal(MsItemID);
        var entity = db.Select<DatMessageReceiver>(querier)[0];
        LoadProperty<Guid>(MsItemIDProperty, entity.MsItemID);
        LoadProperty<Guid>(MsgIDProperty, entity.MsgID);
        LoadProperty<Guid>(ReceiverIDProperty, entity.ReceiverID);
        LoadProperty<string>(ReceiverTypeProperty, entity.ReceiverType);
      }
    }

    [TransactionalAttribute(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf() {
      // Deletes by MsItemID through the base DataPortal_Delete inside a TransactionScope.
      DataPortal_Delete(MsItemIDProperty);
    }

    #endregion
  }


  /// <summary>
  /// Entity for the AnnounceDepartment table keyed by ID, holding a DeptID and AnnounceID pair with
  /// no validation.
  /// </summary>
  [Serializable()]
  [lite.TableAttribute(Name = "AnnounceDepartment")]
  [BRARORIA.DBModule.TableAttribute("AnnounceDepartment", "ID")]
  public class AnnounceDepartment : BaseEntity {
    private static PropertyInfo<Guid> IDProperty = RegisterProperty<Guid>(typeof(AnnounceDepartment), new PropertyInfo<Guid>("ID"));

    [ColumnAttribute]
    [System.ComponentModel.DataObjectField(true, true)]
    [PKAttribute]
    public Guid ID {
      get {
        return GetProperty<Guid>(IDProperty);
      }
      set {
        SetProperty<Guid>(IDProperty, value);
      }
    }

    private static PropertyInfo<Guid> DeptIDProperty = RegisterProperty<Guid>(typeof(AnnounceDepartment), new PropertyInfo<Guid>("DeptID"));

    [ColumnAttribute]
    public Guid DeptID {
      get {
        return GetProperty<Guid>(DeptIDProperty);
      }
      set {
        SetProperty<Guid>(DeptIDProperty, value);
      }
    }

    private static PropertyInfo<Guid> AnnounceIDProperty = RegisterProperty<Guid>(typeof(AnnounceDepartment), new PropertyInfo<Guid>("AnnounceID"));

    [ColumnAttribute]
    public Guid AnnounceID {
      get {
        return GetProperty<Guid>(AnnounceIDProperty);
      }
      set {
        SetProperty<Guid>(AnnounceIDProperty, value);
      }
    }

    /// <summary>
    /// Empty rule set: any Guid pair, including Guid.Empty values, is valid.
    /// </summary>
    protected override void AddBusinessRules() {
    }
    public AnnounceDepartment() {
    }

    public static AnnounceDepartment New() {
      return DataPortal.Create<AnnounceDepartment>();
    }

    public static AnnounceDepartment Get(Guid ID) {
      // Fetch by the row's own ID through DataPortal.
      return DataPortal.Fetch<AnnounceDepartment>(new SingleLazyCriteria<AnnounceDepartment, Guid>(ID, false));
    }

    public static void Delete(Guid ID) {
      DataPortal.Delete(new SingleCriteria<AnnounceDepartment, Guid>(ID));
    }

    [RunLocal]
    protected override void DataPortal_Create() {
      ValidationRules.CheckRules();
    }

    #region Data Access

    private void DataPortal_Fetch(Guid ID) {
      using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString")) {
        var db = DbFactory.Instance.GetDb(mgr.Connection);
        var querier = db.Query();
        // Matches on the ID column only.
        querier.Constrain("ID").Equal(ID);
        // Takes the first row, so a missing ID fails at this index.
        var entity = db.Select<AnnounceDepartment>(querier)[0];
        LoadProperty<Guid>(IDProperty, entity.ID);
        LoadProperty<Guid>(DeptIDProperty, entity.DeptID);
        LoadProperty<Guid>(AnnounceIDProperty, entity.AnnounceID);
      }
    }

    [TransactionalAttribute(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf() {
      // The ID PropertyInfo is the key handed to the base delete.
      DataPortal_Delete(IDProperty);
    }

    #endregion
  }


  /// <summary>
  /// Entity for the Accessories table keyed by ID, with a name, a binary Attach column, a path and
  /// an int type code.
  /// </summary>
  [Serializable()]
  [lite.TableAttribute(Name = "Accessories")]
  [BRARORIA.DBModule.TableAttribute("Accessories", "ID")]
  public class Accessories : BaseEntity {
    private static PropertyInfo<Guid> IDProperty = RegisterProperty<Guid>(typeof(Accessories), new PropertyInfo<Guid>("ID"));

    [ColumnAttribute]
    [System.ComponentModel.DataObjectField(true, true)]
    [PKAttribute]
    public Guid ID {
      get {
        return GetProperty<Guid>(IDProperty);
      }
      set {
        SetProperty<Guid>(IDProperty, value);
      }
    }

    private static PropertyInfo<string> NameProperty = RegisterProperty<string>(typeof(Accessories), new PropertyInfo<string>("Name"));

    [ColumnAttribute]
    public string Name {
      get {
        return GetProperty<string>(NameProperty);
      }
      set {
        SetProperty<string>(NameProperty, value);
      }
    }

    /// <summary>
    /// Holds the binary content as a byte array; no rule limits its size or requires it, so it may
    /// be null.
    /// </summary>
    private static PropertyInfo<byte[]> AttachProperty = RegisterProperty<byte[]>(typeof(Accessories), new PropertyInfo<byte[]>("Attach"));

    [ColumnAttribute]
    public byte[] Attach {
      get {
        return GetProperty<byte[]>(AttachProperty);
      }
      set {
        SetProperty<byte[]>(AttachProperty, value);
      }
    }

    private static PropertyInfo<string> PathProperty = RegisterProperty<string>(typeof(Accessories), new PropertyInfo<string>("Path"));

    [ColumnAttribute]
    public string Path {
      get {
        return GetProperty<string>(PathProperty);
      }
      set {
        SetProperty<string>(PathProperty, value);
      }
    }

    /// <summary>
    /// Integer code with no rule, defaulting to 0 when unset.
    /// </summary>
    private static PropertyInfo<int> AccessoriesTypeProperty = RegisterProperty<int>(typeof(Accessories), new PropertyInfo<int>("AccessoriesType"));

    [ColumnAttribute]
    public int AccessoriesType {
      get {
        return GetProperty<int>(AccessoriesTypeProperty);
      }
      set {
        SetProperty<int>(AccessoriesTypeProperty, value);
      }
    }

    /// <summary>
    /// Name must be 1 to 100 characters and Path 1 to 500. Example: a 501-character Path breaks
    /// StringMaxLength while Name may still pass.
    /// </summary>
    protected override void AddBusinessRules() {
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Name");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Name", 100));
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Path");
      ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Path", 500));
    }
    public Accessories() {
    }

    public static Accessories New() {
      return DataPortal.Create<Accessories>();
    }

    public static Accessories Get(Guid ID) {
      return DataPortal.Fetch<Accessories>(new SingleLazyCriteria<Accessories, Guid>(ID, false));
    }

    public static void Delete(Guid ID) {
      DataPortal.Delete(new SingleCriteria<Accessories, Guid>(ID));
    }

    [RunLocal]
    protected override void DataPortal_Create() {
      // A new Accessories object starts with the Name and Path required rules broken.
      ValidationRules.CheckRules();
    }

    #region Data Access

    /// <summary>
    /// Reads one Accessories row by ID, including the binary Attach column, and loads all five
    /// fields.
    /// </summary>
    private void DataPortal_Fetch(Guid ID) {
      using (var mgr = ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("ConnString")) {
        var db = DbFactory.Instance.GetDb(mgr.Connection);
        var querier = db.Query();
        querier.Constrain("ID").Equal(ID);
        // Takes the first selected row, so an ID with no match fails at this index.
        var entity = db.Select<Accessories>(querier)[0];
        LoadProperty<Guid>(IDProperty, entity.ID);
        LoadProperty<string>(NameProperty, entity.Name);
        LoadProperty<byte[]>(AttachProperty, entity.Attach);
        LoadProperty<string>(PathProperty, entity.Path);
        LoadProperty<int>(AccessoriesTypeProperty, entity.AccessoriesType);
      }
    }

    /// <summary>
    /// The delete runs in a TransactionScope, keyed on ID like the other entities.
    /// </summary>
    [TransactionalAttribute(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_DeleteSelf() {
      DataPortal_Delete(IDProperty);
    }

    #endregion
  }
}
