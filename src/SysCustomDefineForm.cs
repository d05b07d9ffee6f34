/*
 * Stores user-defined form definitions in the SysCustomDefineForm table and also runs SQL Server
 * catalog and stored-procedure queries that return tables or display/value lists. Form rows are
 * CSLA objects: New assigns a fresh FormID, and Get and GetLazy fetch a row that either loads or
 * skips its SysFieldItems child list. Insert and update write the form row before
 * FieldManager.UpdateChildren saves the children. The FieldItems getter creates an empty child
 * list on first use when none was loaded. MergeOldObject copies another instance's columns and
 * items into this one. Each query helper opens its own "ConnString" database, builds SQL text and
 * returns the result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Csla;
using Csla.Data;
using OpenExpressApp;
using OpenExpressApp.ORM;
using OpenExpressApp.DB.Utils;
using BRARORIA.DBModule;
using lite;

using System.Linq;
using System.Collections.Generic;

using System.ComponentModel;

namespace BRARORIA.SYS.Library
{
	/// <summary>
	/// Mapped to the SysCustomDefineForm table with FormID as its key, for both the lite mapper and
	/// BRARORIA.DBModule.
	/// </summary>
	[Serializable]
	[lite.Table(Name = "SysCustomDefineForm")]
	[BRARORIA.DBModule.Table("SysCustomDefineForm", "FormID")]
	public class SysCustomDefineForm : GBusinessBase<SysCustomDefineForm>
	{
        #region 业务对象属性

		#region FormID
		/// <summary>
		/// Each scalar property is registered under its own public name. MergeOldObject and
		/// DataPortal_Fetch refill every one of them with LoadProperty, so a new column needs a
		/// line in both places as well as its own property block.
		/// </summary>
		private static Csla.PropertyInfo<System.Guid> FormIDProperty = RegisterProperty<System.Guid>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<System.Guid>("FormID"));
		[DataObjectField(true, true)]
		[lite.Column()]
		[lite.PK()]
		public System.Guid FormID
		{
			get { return GetProperty<System.Guid>(FormIDProperty); }
			set { SetProperty<System.Guid>(FormIDProperty, value); }
		}
		#endregion

		#region FormName
		private static Csla.PropertyInfo<string> FormNameProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("FormName"));
		[lite.Column()]
		public string	FormName
		{
			get { return GetProperty<string>(FormNameProperty); }
			set { SetProperty<string>(FormNameProperty, value); }
		}
		#endregion

		#region MasterTableName
		private static Csla.PropertyInfo<string> MasterTableNameProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("MasterTableName"));
		[lite.Column()]
		public string	MasterTableName
		{
			get { return GetProperty<string>(MasterTableNameProperty); }
			set { SetProperty<string>(MasterTableNameProperty, value); }
		}
		#endregion

		#region TemplateName
		private static Csla.PropertyInfo<string> TemplateNameProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("TemplateName"));
		[lite.Column()]
		public string	TemplateName
		{
			get { return GetProperty<string>(TemplateNameProperty); }
			set { SetProperty<string>(TemplateNameProperty, value); }
		}
		#endregion

		#region MasterJson
		private static Csla.PropertyInfo<string> MasterJsonProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("MasterJson"));
		[lite.Column()]
		public string	MasterJson
		{
			get { return GetProperty<string>(MasterJsonProperty); }
			set { SetProperty<string>(MasterJsonProperty, value); }
		}
		#endregion

		#region DetailsJson
		private static Csla.PropertyInfo<string> DetailsJsonProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("DetailsJson"));
		[lite.Column()]
		public string	DetailsJson
		{
			get { return GetProperty<string>(DetailsJsonProperty); }
			set { SetProperty<string>(DetailsJsonProperty, value); }
		}
		#endregion

		#region HtmlString
		private static Csla.PropertyInfo<string> HtmlStringProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("HtmlString"));
		[lite.Column()]
		public string	HtmlString
		{
			get { return GetProperty<string>(HtmlStringProperty); }
			set { SetProperty<string>(HtmlStringProperty, value); }
		}
		#endregion

		#region State
		private static Csla.PropertyInfo<string> StateProperty = RegisterProperty<string>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<string>("State"));
		[lite.Column()]
		public string	State
		{
			get { return GetProperty<string>(StateProperty); }
			set { SetProperty<string>(StateProperty, value); }
		}
		#endregion

		#region Version
		private static Csla.PropertyInfo<int> VersionProperty = RegisterProperty<int>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<int>("Version"));
		[lite.Column()]
		public int  Version
		{
			get { return GetProperty<int>(VersionProperty); }
			set { SetProperty<int>(VersionProperty, value); }
		}
		#endregion

		#region Patch
		private static Csla.PropertyInfo<int> PatchProperty = RegisterProperty<int>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<int>("Patch"));
		[lite.Column()]
		public int  Patch
		{
			get { return GetProperty<int>(PatchProperty); }
			set { SetProperty<int>(PatchProperty, value); }
		}
		#endregion

		#region AddUser
		private static Csla.PropertyInfo<System.Guid> AddUserProperty = RegisterProperty<System.Guid>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<System.Guid>("AddUser"));
		[lite.Column()]
		public System.Guid  AddUser
		{
			get { return GetProperty<System.Guid>(AddUserProperty); }
			set { SetProperty<System.Guid>(AddUserProperty, value); }
		}
		#endregion

		#region Addtime
		private static Csla.PropertyInfo<System.DateTime> AddtimeProperty = RegisterProperty<System.DateTime>(typeof(SysCustomDefineForm), new Csla.PropertyInfo<System.DateTime>("Addtime"));
		[lite.Column()]
		public System.DateTime  Addtime
		{
			get { return GetProperty<System.DateTime>(AddtimeProperty); }
			set { SetProperty<System.DateTime>(AddtimeProperty, value); }
		}
		#endregion

		#region 表格字段属性

        /// <summary>
        /// Registered under the name "SysFieldItems" rather than "FieldItems", and, unlike the
        /// scalar properties, it carries no lite.Column attribute. Its contents are saved through
        /// FieldManager.UpdateChildren in insert and update.
        /// </summary>
        private static Csla.PropertyInfo<SysFieldItems> FieldItemsProperty = RegisterProperty<SysFieldItems>(new Csla.PropertyInfo<SysFieldItems>("SysFieldItems"));
        public SysFieldItems FieldItems
		{
			get
			{
				// FieldExists is false when neither a non-lazy fetch nor MergeOldObject loaded the
				// list, as after New or GetLazy. The getter then loads an empty new child list,
				// not the stored items, and later reads return that same list.
				if (!FieldManager.FieldExists(FieldItemsProperty))
				{
                    LoadProperty(FieldItemsProperty, SysFieldItems.NewChild());
				}
                return GetProperty<SysFieldItems>(FieldItemsProperty);
			}
		}

		#endregion

        /// <summary>
        /// Copies every scalar column of oldObject into this instance with LoadProperty, so nothing
        /// is marked dirty or revalidated. It then replaces FieldItems with a new child list
        /// holding the old list's items and hands off to the base implementation.
        /// </summary>
        public override Csla.Core.BusinessBase MergeOldObject(Csla.Core.BusinessBase oldObject)
        {

            // A null oldObject returns null at once and skips the base call, leaving this object
            // unchanged.
            if (null == oldObject)
                return null;

            // Callers must pass a SysCustomDefineForm, because every property read that follows
            // goes through this cast result.
            SysCustomDefineForm bm = oldObject as SysCustomDefineForm;
            LoadProperty(FormIDProperty, bm.FormID);
            LoadProperty(FormNameProperty, bm.FormName);
            LoadProperty(MasterTableNameProperty, bm.MasterTableName);
            LoadProperty(TemplateNameProperty, bm.TemplateName);
            LoadProperty(MasterJsonProperty, bm.MasterJson);
            LoadProperty(DetailsJsonProperty, bm.DetailsJson);
            LoadProperty(HtmlStringProperty, bm.HtmlString);
            LoadProperty(StateProperty, bm.State);
            LoadProperty(VersionProperty, bm.Version);
            LoadProperty(PatchProperty, bm.Patch);
            LoadProperty(AddUserProperty, bm.AddUser);
            LoadProperty(AddtimeProperty, bm.Addtime);

            SysFieldItems fieldItems = SysFieldItems.NewChild();
            // Reading the old object's FieldItems runs its lazy getter, so an old form fetched
            // lazily contributes an empty list.
            fieldItems.AddRange((oldObject as SysCustomDefineForm).FieldItems);
            LoadProperty(FieldItemsProperty, fieldItems);

            return base.MergeOldObject(oldObject);
        }

		#endregion

		#region 验证规则

        /// <summary>
        /// No rules are registered, so CheckRules in DataPortal_Create finds nothing broken on this
        /// object.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }
	
		#endregion

		#region 构造实例

        /// <summary>
        /// The object starts out marked lazy, and only a fetch whose criteria carries a false lazy
        /// flag switches IsObjectLazy off.
        /// </summary>
        public SysCustomDefineForm()
		{
			/* require use of factory methods */
            IsObjectLazy = true;
		}

        public static SysCustomDefineForm New()
		{
            return DataPortal.Create<SysCustomDefineForm>();
		}

        public static SysCustomDefineForm Get(System.Guid formID)
		{
            // Full load: the lazy flag is false, so DataPortal_Fetch also loads the SysFieldItems
            // children.
            return DataPortal.Fetch<SysCustomDefineForm>(new Csla.SingleLazyCriteria<SysCustomDefineForm, System.Guid>(formID, false));
		}

        internal static SysCustomDefineForm GetLazy(System.Guid formID)
		{
            // Lazy load: the flag is true, so only the form row is read and FieldItems is left for
            // its getter, which supplies an empty list.
            return DataPortal.Fetch<SysCustomDefineForm>(new Csla.SingleLazyCriteria<SysCustomDefineForm, System.Guid>(formID, true));
		}

        public static void Delete(System.Guid formID)
		{
            DataPortal.Delete(new Csla.SingleCriteria<SysCustomDefineForm, System.Guid>(formID));
		}
    
		#endregion

		#region 数据访问

		#region DataPortal_Create

		/// <summary>
		/// 初始化对象默认值
		/// </summary>
		[RunLocal()]
		protected override void DataPortal_Create()
		{
            // A random key is assigned at creation, so the object already carries its FormID
            // before DataPortal_Insert writes it.
            LoadProperty(FormIDProperty, System.Guid.NewGuid());
			ValidationRules.CheckRules();
		}
		#endregion

		#region DataPortal_Fetch

		/// <summary>
		/// 根据主键获取信息参数
		///</summary>
        private void DataPortal_Fetch(SingleLazyCriteria<SysCustomDefineForm, System.Guid> criteria)
		{
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
			{
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var query = db.Query();
                // criteria.Value is the FormID that was passed to Get or GetLazy.
                query.Constrain("FormID").Equal(criteria.Value);
                // Only element 0 of the result is used, and a missing FormID leaves no element 0.
                // The fetch then throws instead of returning an empty form.
                var _dbsysCustomDefineForm = db.Select<SysCustomDefineForm>(query)[0];

                LoadProperty<System.Guid>(FormIDProperty, _dbsysCustomDefineForm.FormID);
                LoadProperty<string>(FormNameProperty, _dbsysCustomDefineForm.FormName);
                LoadProperty<string>(MasterTableNameProperty, _dbsysCustomDefineForm.MasterTableName);
                LoadProperty<string>(TemplateNameProperty, _dbsysCustomDefineForm.TemplateName);
                LoadProperty<string>(MasterJsonProperty, _dbsysCustomDefineForm.MasterJson);
                LoadProperty<string>(DetailsJsonProperty, _dbsysCustomDefineForm.DetailsJson);
                LoadProperty<string>(HtmlStringProperty, _dbsysCustomDefineForm.HtmlString);
                LoadProperty<string>(StateProperty, _dbsysCustomDefineForm.State);
                LoadProperty<int>(VersionProperty, _dbsysCustomDefineForm.Version);
                LoadProperty<int>(PatchProperty, _dbsysCustomDefineForm.Patch);
                LoadProperty<System.Guid>(AddUserProperty, _dbsysCustomDefineForm.AddUser);
                LoadProperty<System.DateTime>(AddtimeProperty, _dbsysCustomDefineForm.Addtime);

                // The criteria's lazy flag decides whether the child list is read now: it is false
                // for Get and true for GetLazy.
                IsObjectLazy = criteria.IsObjectLazy;
                if (!IsObjectLazy)
                {
                    // The children are set with LoadProperty, so the fetched form is not marked
                    // dirty by holding them.
                    LoadProperty(FieldItemsProperty, SysFieldItems.GetChild(this));
                }

			}
		}

		#endregion

        #region DataPortal_Insert

        /// <summary>
        /// 插入对象
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // Through the connection manager, the child updates below reuse this same connection.
            // The TransactionScope from the attribute covers both writes, so an exception from a
            // child save rolls back the form row as well.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);

                // 把自己插入数据库中
                db.Insert(this);

                // Runs after the form row is written, so the children are saved only once their
                // parent row exists.
                FieldManager.UpdateChildren(this);
            }
        }
        #endregion

        #region DataPortal_Update

        /// <summary>
        /// 更新对象
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);

                // 更新自己
                db.Update(this);

                // Same order on update: the form row first, then the children, which are inserted,
                // changed or deleted as their own state requires.
                FieldManager.UpdateChildren(this);
            }
        }
        #endregion

		#region DataPortal_Delete

		/// <summary>
		/// 根据主键删除信息
		///</summary>
		[Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Forwards the current FormID to DataPortal_Delete(Guid) below, which removes the form
            // row with that key.
            DataPortal_Delete(FormID);
        }

		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Delete(System.Guid formid)
		{
			using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
			{
				var db = DbFactory.Instance.GetDb(ctx.Connection);
                // Removes the rows whose FormID equals the argument; this statement touches no
                // SysFieldItems rows.
                db.Delete(typeof(SysCustomDefineForm), db.Query().Constrain("FormID").Equal(formid));
                
			}
		}
		#endregion
		
		#endregion 

		#region 自定义表单操作


        /// <summary>
        /// 获取已知表
        /// </summary>
        /// <returns></returns>
        public IGTable getTableInfo()
        {
            // Opens its own database on "ConnString", separate from the form's data portal
            // connection, and the using block disposes it before the table is returned.
            IGTable dt = null;
            using (var db = DBHelper.CreateDb("ConnString"))
            {

                // In T-SQL, SUBSTRING(TableName,0,4) starts before the first character, so it
                // yields only the first three. "SysUser" gives "Sys" and "HF_Log" gives "HF_", and
                // both are excluded, while "Orders" gives "Ord" and is kept. ValueMember joins the
                // 36-character TableID text and the name with '@', as in the ID followed by
                // "@Orders".
                string sql = @" select TableName as DisplayMember ,Notes, CONVERT(varchar(36), TableID)+'@'+TableName as ValueMember from Set_Table   where SUBSTRING(TableName,0,4) not in('Dat','Sys','Set','HF_') ";
                dt = db.QueryTable(sql);
            }
            return dt;
        }

        /// <summary>
        ///是否已有该表单
        /// </summary>
        /// <returns></returns>
        public bool getIExistFormName(string formName)
        {
            bool exists = false;
            using (var db = DBHelper.CreateDb("ConnString"))
            {
                // The name goes into a quoted literal with each single quote doubled, so "Boss's
                // Form" becomes 'Boss''s Form', and a null formName is searched as an empty
                // string.
                string sql = "select FormName from SysCustomDefineForm where FormName='" + (formName ?? "").Replace("'", "''") + "'";
                var dt = db.QueryTable(sql);
                // Any matching row gives true, so one stored form with that name is enough.
                if (dt.Count > 0)
                {
                    exists = true;
                }
                else
                {
                    exists = false;
                }
            }
            return exists;
        }

        /// <summary>
        /// 根据表名获取表字段
        /// </summary>
        /// <returns></returns>
        public IGTable getTableField(string TableName)
        {
            IGTable dt = null;
            using (var db = DBHelper.CreateDb("ConnString"))
            {
                StringBuilder sb = new StringBuilder();
                // The inner query lists every column of every user table, and the outer query then
                // keeps only the columns of the requested table.
                sb.Append("select * from( ");
                sb.Append("SELECT TOP 100 PERCENT ");
                // A table name is at most 128 characters, so the cast keeps it whole.
                sb.Append("cast( d.name as varchar(128))  AS EntityName, ");
                // colorder is the column's position within its table, starting at 1, and it drives
                // the final ORDER BY ColSeq.
                sb.Append("cast(a.colorder as int) AS ColSeq, ");
                sb.Append("cast(a.name as nvarchar) AS ColName,");
                // CType folds SQL type names into 'string', 'int', 'decimal' or 'datetime':
                // uniqueidentifier and image become 'string', and bit and tinyint become 'int'. A
                // type not listed, such as float or bigint, matches no WHEN and gives NULL.
                sb.Append("cast(CASE WHEN b.name ='uniqueidentifier' then 'string' ");
                sb.Append("WHEN b.name ='nvarchar' then 'string' ");
                sb.Append("WHEN b.name ='char' then 'string' ");
                sb.Append("WHEN b.name ='image' then 'string' ");
                sb.Append("WHEN b.name ='varchar' then 'string' ");
                sb.Append("WHEN b.name ='text' then 'string' ");
                sb.Append("WHEN b.name ='int' then 'int' ");
                sb.Append("WHEN b.name ='decimal' then 'decimal' ");
                sb.Append("WHEN b.name ='bit' then 'int' ");
                sb.Append("WHEN b.name ='numeric' then 'decimal' ");
                sb.Append("WHEN b.name ='tinyint' then 'int' ");
                sb.Append("WHEN b.name ='datetime' then 'datetime' ");
                sb.Append("end as nvarchar) AS CType, ");
                // isnullable 1 maps to 'empty' and any other value to 'required'.
                sb.Append(" cast(CASE WHEN a.isnullable = 1 THEN 'empty' ELSE 'required' END as char) AS CanNull,  ");
                // ColDesc comes from the column's MS_Description extended property, or '' when
                // there is none. ControlsType and iSun_Selected are constants, 'textfield' and the
                // text 'false', on every row.
                sb.Append("cast(ISNULL(g.[value], '') as nvarchar)AS ColDesc,'textfield' as ControlsType,'false' as iSun_Selected  ");
                // The LEFT join to systypes on xusertype keeps a column even when no type row
                // matches; its CType is then NULL.
                sb.Append("FROM dbo.syscolumns a LEFT OUTER JOIN ");
                sb.Append(" dbo.systypes b ON a.xtype = b.xusertype INNER JOIN ");
                // xtype 'U' restricts the rows to user tables, leaving out views and system
                // objects.
                sb.Append("dbo.sysobjects d ON a.id = d.id AND d.xtype = 'U' AND ");
                sb.Append("d.status >= 0 LEFT OUTER JOIN ");
                // minor_id is matched to the column id, so only column-level descriptions are
                // picked up and the table's own description, stored with minor_id 0, is not.
                sb.Append("sys.extended_properties g ON a.id = g.major_id AND a.colid = g.minor_id AND ");
                sb.Append("g.name = 'MS_Description' ");
                // Uses the same quote doubling as getIExistFormName. For TableName "Orders" the
                // result has one row per column of Orders in position order, and a name that
                // matches no user table gives no rows.
                sb.Append(") a where EntityName='" + (TableName ?? "").Replace("'", "''") + "' ORDER BY  ColSeq");
                dt = db.QueryTable(sb.ToString());

            }
            return dt;
        }

        /// <summary>
        /// 获取所有机构（公司、集团等）
        /// </summary>
        /// <returns></returns>
        public List<Dictionary> GetOrganizeAll()
        {
            // The list stays empty when the procedure returns no rows.
            var dictionaryAll = new List<Dictionary>();
            try
            {
                using (var db = DBHelper.CreateDb("ConnString"))
                {
                    // Here Rows serves as the row count and Get(i, name) reads one cell of row i.
                    var dt = db.Exec("sp_GetOrganizeAll");
                    if (dt.Rows > 0)
                    {
                        for (var i = 0; i < dt.Rows; i++)
                        {
                            // Each row's Name and Value columns become one display/value pair,
                            // kept in result order.
                            var dictionary = new Dictionary
                            {
                                DisplayMember = dt.Get(i, "Name").ToString(),
                                ValueMember = dt.Get(i, "Value").ToString()
                            };
                            dictionaryAll.Add(dictionary);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is passed on to the caller, and the partly built list is dropped.
                throw (e);
            }

            return dictionaryAll;
        }

        /// <summary>
        /// Same shape as GetOrganizeAll, but calls sp_GetDepartmentByPost with DeptID as its
        /// argument; the procedure decides which rows come back.
        /// </summary>
        public List<Dictionary> GetDepartmentByPost(Guid DeptID)
        {
            var dictionaryAll = new List<Dictionary>();
            try
            {
                using (var db = DBHelper.CreateDb("ConnString"))
                {
                    var dt = db.Exec("sp_GetDepartmentByPost",DeptID);
                    if (dt.Rows > 0)
                    {
                        for (var i = 0; i < dt.Rows; i++)
                        {
                            var dictionary = new Dictionary
                            {
                                DisplayMember = dt.Get(i, "Name").ToString(),
                                ValueMember = dt.Get(i, "Value").ToString()
                            };
                            dictionaryAll.Add(dictionary);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw (e);
            }

            return dictionaryAll;
        }
		#endregion

		#region 重写方法
		/// <summary>
		/// Lists and bindings that show the object through ToString display its FormName, which is
		/// null until it is set or loaded.
		/// </summary>
		public override string ToString()
		{
			return FormName;
		}
		#endregion
    }
}
