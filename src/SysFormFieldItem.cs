/*
 * Loads, edits and saves the field definitions that belong to a custom form. SysFieldItems is a
 * child list: a parent SysCustomDefineForm passes itself to GetChild, and the list's Child_Fetch
 * selects every SysFieldDataSource row whose FormID matches the parent's. Each row object becomes
 * a child SysFieldItem through SysFieldItem.GetChild, and each child keeps a reference to its form
 * in Form, which is not a mapped column. Saving goes item by item: the data portal calls
 * Child_Insert, Child_Update or Child_DeleteSelf, and each writes the item itself through the lite
 * IDb on the connection named ConnString.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using lite;
using BRARORIA.DBModule;
using OpenExpressApp.ORM;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// 表格列表
    /// </summary>
    [Serializable]
    public class SysFieldItems : GBusinessListBase<SysFieldItems, SysFieldItem>
    {
        #region 构造
        /// <summary>
        /// Initializes a new instance of the <see cref="SysFieldItems"/> class.
        /// </summary>
        private SysFieldItems()
        { this.AllowNew=true; }
        #endregion
        #region 方法(工厂方法工厂方法Factory method.工厂方法) 
        /// <summary>
        /// Factory method. Loads a <see cref="SysFieldItems"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="SysFieldItems"/> collection.</returns>
        internal static SysFieldItems GetChild(SysCustomDefineForm parent)
        {
            // The parent is the criteria; the data portal passes it on to Child_Fetch below, which
            // reads its FormID to pick the rows.
            return DataPortal.FetchChild<SysFieldItems>(parent);
        }
        /// <summary>
        /// Factory method. Creates a new <see cref="SysFieldItems"/> collection.
        /// </summary>
        public static SysFieldItems NewChild()
        {
            // Creates an empty list; no rows are read from the database.
            return DataPortal.CreateChild<SysFieldItems>(new object[0]);
        }
        /// <summary>
        /// Runs when a bound control or caller asks the list for a new row, which AllowNew, set in
        /// the constructor, permits. The item is added before it is returned, so the caller gets
        /// the very object now held in the list.
        /// </summary>
        protected override object AddNewCore()
        {
            SysFieldItem item = SysFieldItem.NewChild();
            this.Add(item);
            return item;
        }
        #endregion
        #region 数据访问
        /// <summary>
        /// 查询子对象。
        /// </summary>
        private void Child_Fetch(SysCustomDefineForm parent)
        {
            // List change events are switched off while rows are added one by one, so loading a
            // form with many fields raises no event per row; they are switched back on at the end.
            this.RaiseListChangedEvents = false;

            // ConnectionManager returns a shared manager keyed by the name ConnString, so nested
            // data access under the same name reuses one open connection.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb _db = DbFactory.Instance.GetDb(ctx.Connection);
                IQuery _q = _db.Query();
                _q.Constrain("FormID").Equal(parent.FormID);
                // The objects returned by Select are plain rows. Each is passed to GetChild, which
                // builds a new child loaded through Child_Fetch, and that new child is what goes
                // into the list.
                foreach (SysFieldItem item in _db.Select<SysFieldItem>(_q))
                    this.Add(SysFieldItem.GetChild(parent, item));
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }

    /// <summary>
    /// One field definition of a custom form, stored as a row of SysFieldDataSource and keyed by
    /// ID, with FormID linking it to its form. The lite Column attributes on the properties decide
    /// which values are read and written.
    /// </summary>
    [Serializable]
    [lite.TableAttribute(Name = "SysFieldDataSource")]
    [BRARORIA.DBModule.TableAttribute("SysFieldDataSource", "ID")]
    public class SysFieldItem : GBusinessBase<SysFieldItem>
    {
        private static PropertyInfo<Guid> IDProperty = RegisterProperty<Guid>(typeof(SysFieldItem), new PropertyInfo<Guid>("ID"));
        private static PropertyInfo<Guid> FormIDProperty = RegisterProperty<Guid>(typeof(SysFieldItem), new PropertyInfo<Guid>("FormID"));
        private static PropertyInfo<string> TableNameProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("TableName"));
        private static PropertyInfo<string> CaptionProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("Caption"));
        private static PropertyInfo<string> FieldNameProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("FieldName"));
        private static PropertyInfo<string> DefualtValueProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("DefualtValue"));
        private static PropertyInfo<string> DataSourceTypeProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("DataSourceType"));
        private static PropertyInfo<string> DataSourceProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("DataSource"));
        private static PropertyInfo<int> IsRequireProperty = RegisterProperty<int>(typeof(SysFieldItem), new PropertyInfo<int>("IsRequire"));
        private static PropertyInfo<string> ControlsTypeProperty = RegisterProperty<string>(typeof(SysFieldItem), new PropertyInfo<string>("ControlsType"));

        [Column, PK]
        [System.ComponentModel.DataObjectField(true, true)]
        public Guid ID
        {
            get { return GetProperty(IDProperty); }
            set { SetProperty(IDProperty, value); }
        }
        [Column]
        public Guid FormID
        {
            get { return GetProperty(FormIDProperty); }
            set { SetProperty(FormIDProperty, value); }
        }
        [Column]
        public string TableName
        {
            get { return GetProperty(TableNameProperty); }
            set { SetProperty(TableNameProperty, value); }
        }
        [Column]
        public string Caption
        {
            get { return GetProperty(CaptionProperty); }
            set { SetProperty(CaptionProperty, value); }
        }
        [Column]
        public string FieldName
        {
            get { return GetProperty(FieldNameProperty); }
            set { SetProperty(FieldNameProperty, value); }
        }
        [Column]
        public string DefualtValue
        {
            get { return GetProperty(DefualtValueProperty); }
            set { SetProperty(DefualtValueProperty, value); }
        }
        [Column]
        public string DataSourceType
        {
            get { return GetProperty(DataSourceTypeProperty); }
            set { SetProperty(DataSourceTypeProperty, value); }
        }
        [Column]
        public string DataSource
        {
            get { return GetProperty(DataSourceProperty); }
            set { SetProperty(DataSourceProperty, value); }
        }
        [Column]
        public int IsRequire
        {
            get { return GetProperty(IsRequireProperty); }
            set { SetProperty(IsRequireProperty, value); }
        }
        /// <summary>
        /// NotUndoable keeps this reference out of CSLA n-level undo, so CancelEdit neither
        /// snapshots nor restores it. Because it has no Column attribute, it is never written to
        /// the table either.
        /// </summary>
        [NotUndoable]
        private SysCustomDefineForm form;
        public SysCustomDefineForm Form
        {
            get { return form; }
            set { form = value; }
        }
        [Column]
        public string ControlsType
        {
            get { return GetProperty(ControlsTypeProperty); }
            set { SetProperty(ControlsTypeProperty, value); }
        }


        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {

        }
        #region Factory Methods

        /// <summary>
        /// Code in this library creates items through NewChild or GetChild rather than through this
        /// constructor.
        /// </summary>
        public SysFieldItem() { }

        internal static SysFieldItem NewChild()
        {
            return DataPortal.CreateChild<SysFieldItem>();
        }
        internal static SysFieldItem GetChild(SysCustomDefineForm xForm, SysFieldItem c)
        {
            // The form is set on the row object before fetching because Child_Fetch copies Form
            // from that row into the new child. Setting it on the row afterwards would not reach
            // the child.
            c.Form = xForm;
            return DataPortal.FetchChild<SysFieldItem>(c);
        }
        #endregion
        #region 数据访问

        /// <summary>
        /// Loads default values for the <see cref="SysFieldItem"/> object properties.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // A fresh Guid is assigned before the rules run, so a created item already has its own
            // key before it is inserted.
            LoadProperty(IDProperty, System.Guid.NewGuid());
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// 加载一个<see cref="SysFieldItem"/>对象.
        /// </summary>
        private void Child_Fetch(SysFieldItem data)
        {
            // LoadProperty sets values without marking the object dirty or running rules, so a
            // freshly fetched item stays clean until it is really edited. ReadProperty reads the
            // row's values without authorization checks.
            LoadProperty(IDProperty, data.ReadProperty(IDProperty));
            LoadProperty(FormIDProperty, data.ReadProperty(FormIDProperty));
            LoadProperty(TableNameProperty, data.ReadProperty(TableNameProperty));
            LoadProperty(CaptionProperty, data.ReadProperty(CaptionProperty));
            LoadProperty(IDProperty, data.ReadProperty(IDProperty));
            LoadProperty(FieldNameProperty, data.ReadProperty(FieldNameProperty));
            LoadProperty(IDProperty, data.ReadProperty(IDProperty));
            LoadProperty(DefualtValueProperty, data.ReadProperty(DefualtValueProperty));
            LoadProperty(DataSourceTypeProperty, data.ReadProperty(DataSourceTypeProperty));
            LoadProperty(DataSourceProperty, data.ReadProperty(DataSourceProperty));
            LoadProperty(IsRequireProperty, data.ReadProperty(IsRequireProperty));
            LoadProperty(ControlsTypeProperty, data.ReadProperty(ControlsTypeProperty));
            // Form is a plain field, not a managed property, so it is copied by direct assignment.
            Form = data.Form;
        }

        /// <summary>
        /// Inserts a new <see cref="SysFieldItem"/> object.
        /// </summary>
        private void Child_Insert(Csla.Core.BusinessBase parent)
        {
            // The whole object is handed to the ORM, which writes the values of its Column-marked
            // properties into SysFieldDataSource.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb _db = DbFactory.Instance.GetDb(ctx.Connection);
                _db.Insert(this);
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SysFieldItem"/> object.
        /// </summary>
        private void Child_Update(Csla.Core.BusinessBase parent)
        {
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb _db = DbFactory.Instance.GetDb(ctx.Connection);
                // The ORM finds the row through the property marked PK, so ID must not change
                // after the item was fetched.
                _db.Update(this);
            }
        }

        private void Child_DeleteSelf(Csla.Core.BusinessBase parent)
        {
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb _db = DbFactory.Instance.GetDb(ctx.Connection);
                // The row is deleted by this item's key; the item is passed whole, as with insert
                // and update.
                _db.Delete(this);
            }
        }
        #endregion
    }
}
