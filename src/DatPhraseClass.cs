/*
 * Maps a DatPhraseClass row, keyed by ClassID, to a CSLA business object and exposes its
 * DatPhraseDetail rows as a lazily loaded list. The static New, Get and Delete methods go through
 * the data portal to the DataPortal_ methods, which read or delete one row by key. PhraseDetails
 * queries the detail rows whose ClassID equals this object's on first access and caches them.
 * DataPortal_BatchSave writes this row first, then passes each detail to its own BatchSave, then
 * calls the base BatchSave.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using OpenExpressApp.ORM;
using lite;
using BRARORIA.DBModule;

namespace BRARORIA.SYS.Library {
	[Serializable( )]
	[global::BRARORIA.DBModule.Table("DatPhraseClass", "ClassID")]
	[global::lite.TableAttribute(Name = "DatPhraseClass")]
	public class DatPhraseClass : global::BRARORIA.DBModule.BaseEntity {
		#region 业务方法

		/// <summary>
		/// PhraseDetails and DataPortal_Fetch both query on the ClassID column that this key
		/// descriptor names.
		/// </summary>
		private static PropertyInfo<System.Guid> ClassIDProperty = RegisterProperty<System.Guid>(typeof(DatPhraseClass), new  PropertyInfo<System.Guid>("ClassID"));

		[global::lite.PKAttribute]
		[DataObjectField(true, true)]
		[global::lite.ColumnAttribute]
		public System.Guid ClassID
		{
			get { return GetProperty<System.Guid>(ClassIDProperty); }
			set { SetProperty<System.Guid>(ClassIDProperty, value); }
		}

		private static PropertyInfo<System.String> ClassValueProperty = RegisterProperty<System.String>(typeof(DatPhraseClass), new  PropertyInfo<System.String>("ClassValue"));

		[global::lite.ColumnAttribute]
		public System.String ClassValue
		{
			get { return GetProperty<System.String>(ClassValueProperty); }
			set { SetProperty<System.String>(ClassValueProperty, value); }
		}

		private static PropertyInfo<System.String> ClassNameProperty = RegisterProperty<System.String>(typeof(DatPhraseClass), new  PropertyInfo<System.String>("ClassName"));

		[global::lite.ColumnAttribute]
		public System.String ClassName
		{
			get { return GetProperty<System.String>(ClassNameProperty); }
			set { SetProperty<System.String>(ClassNameProperty, value); }
		}

		/// <summary>
		/// IsLock and IsPause are booleans with no rules, so false is always accepted.
		/// </summary>
		private static PropertyInfo<System.Boolean> IsLockProperty = RegisterProperty<System.Boolean>(typeof(DatPhraseClass), new  PropertyInfo<System.Boolean>("IsLock"));

		[global::lite.ColumnAttribute]
		public System.Boolean IsLock
		{
			get { return GetProperty<System.Boolean>(IsLockProperty); }
			set { SetProperty<System.Boolean>(IsLockProperty, value); }
		}

		private static PropertyInfo<System.String> DescriptionProperty = RegisterProperty<System.String>(typeof(DatPhraseClass), new  PropertyInfo<System.String>("Description"));

		[global::lite.ColumnAttribute]
		public System.String Description
		{
			get { return GetProperty<System.String>(DescriptionProperty); }
			set { SetProperty<System.String>(DescriptionProperty, value); }
		}

		private static PropertyInfo<System.Boolean> IsPauseProperty = RegisterProperty<System.Boolean>(typeof(DatPhraseClass), new  PropertyInfo<System.Boolean>("IsPause"));

		[global::lite.ColumnAttribute]
		public System.Boolean IsPause
		{
			get { return GetProperty<System.Boolean>(IsPauseProperty); }
			set { SetProperty<System.Boolean>(IsPauseProperty, value); }
		}

		/// <summary>
		/// This is the cache behind PhraseDetails: null means not loaded, while an empty list
		/// counts as loaded and is not queried again.
		/// </summary>
		System.Collections.Generic.IList<BRARORIA.SYS.Library.DatPhraseDetail> _PhraseDetails;
		[global::BRARORIA.DBModule.FKeyAttribute(FKeyFieldName = "ClassID")]
		public System.Collections.Generic.IList<BRARORIA.SYS.Library.DatPhraseDetail> PhraseDetails
		{
			get
			{
				// Queries only on the first read; later reads return the cached list even if
				// ClassID has changed since, until the setter replaces it.
				if (_PhraseDetails == null)
				{
					// Takes its connection from the base entity, not from the ConnString manager
					// that DataPortal_Fetch uses.
					using(var ctx = base.GetConnectionManager()) {
					IDb db = DbFactory.Instance.GetDb(ctx); //获取数据库对象
					IQuery oQuery = db.Query();
                    oQuery.Constrain("ClassID").Equal(this.ClassID);

                    System.Collections.Generic.IList<BRARORIA.SYS.Library.DatPhraseDetail> entities =  db.Select<BRARORIA.SYS.Library.DatPhraseDetail>(oQuery);
                    //标记为没有修改过的实体
                    foreach (BRARORIA.SYS.Library.DatPhraseDetail entity in entities)
                    {
                        // Clears the same new flag that this class's DataPortal_BatchSave uses to
                        // choose Update over Insert.
                        entity.iSun_IsNew = false; //如果某实体未被修改过，这里要这么写，这样在下次保存时，将不会再保存
                    }
                    _PhraseDetails = entities;
                    //返回IList<BussinessObject>类型的列表对象
					return entities;
					} 
				}
				return _PhraseDetails;
			}
			set{ 
				// Assigning null clears the cache so the next read queries again; assigning a list
				// sets the rows a batch save will write.
				_PhraseDetails = value;
			}
		}

		/// <summary>
		/// 添加业务规则
		/// </summary>
		protected override void AddBusinessRules()
		{
			// ClassValue and ClassName below are both required and capped at 50 characters, so a
			// 51-character name breaks the rule.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ClassValue");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ClassValue", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ClassName");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ClassName", 50));
			// Description is required too, with a 100-character cap, so an empty description
			// leaves the object invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 100));
 		} 
		#endregion

        #region 工厂方法

		public static DatPhraseClass New()
		{
			return DataPortal.Create<DatPhraseClass>();
		}

		public static DatPhraseClass Get(System.Guid ClassID)
		{
			// The fetch below loads only the scalar columns for this key and leaves PhraseDetails
			// to load on first read.
			return DataPortal.Fetch<DatPhraseClass>(new SingleLazyCriteria<DatPhraseClass, System.Guid>(ClassID));
		}

		public static void Delete(System.Guid ClassID)
		{
			DataPortal.Delete(new SingleCriteria<DatPhraseClass, System.Guid>(ClassID));
		}

        #endregion

	 
		/// <summary> 
        /// 此方法处理子对象的批量更新 
        /// </summary>
        public override void DataPortal_BatchSave()
        {
			//保存自身
			if(iSun_IsNew){this.DataPortal_Insert();}else{this.DataPortal_Update();}
			//保存从属关系的对象，一对多
			foreach(var item in this.PhraseDetails)
            {
               // This runs after this row's insert or update, so the class row is written before
               // its details. Reading PhraseDetails here queries the database if the list was
               // never loaded, so details never read before are loaded and passed to their own
               // BatchSave as well.
               item.DataPortal_BatchSave();
            }
			
			//保存从属关系的对象，一对一
            base.DataPortal_BatchSave();
        }
	 

		#region 数据层访问

		[RunLocal]
		protected override void DataPortal_Create()
		{
			// Checks every rule at creation, so a new class starts with its three required-string
			// rules broken.
			ValidationRules.CheckRules();
		}

		private void DataPortal_Fetch(System.Guid ClassID)
		{
			using(var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString")) {
			IDb db = DbFactory.Instance.GetDb(ctx.Connection); //获取数据库对象
			IQuery oQuery = db.Query();
                oQuery.Constrain("ClassID").Equal(ClassID);
                // Takes the first row of the result, since one row is expected for the key; an
                // empty result makes this index fail.
                DatPhraseClass entity = db.Select<BRARORIA.SYS.Library.DatPhraseClass>(oQuery)[0];
                LoadProperty<System.Guid>(ClassIDProperty,entity.ClassID);
                LoadProperty<System.String>(ClassValueProperty,entity.ClassValue);
                LoadProperty<System.String>(ClassNameProperty,entity.ClassName);
                LoadProperty<System.Boolean>(IsLockProperty,entity.IsLock);
                LoadProperty<System.String>(DescriptionProperty,entity.Description);
                // All six columns go through LoadProperty, so the object starts unmodified, and
                // _PhraseDetails stays null until the first read.
                LoadProperty<System.Boolean>(IsPauseProperty,entity.IsPause);
            }
		}



		/// <summary>
		/// Runs the delete in a TransactionScope, which rolls back if the call throws.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(ClassIDProperty);
		}

		#endregion
	}
}
