/*
 * Maps one row of the DatPhraseDetail table, keyed by PhraseID, onto a CSLA business object.
 * Values live in CSLA's field manager through the registered PropertyInfo fields. The public
 * properties read and write them with GetProperty and SetProperty, while the fetch path fills them
 * with LoadProperty. New, Get and Delete go through the DataPortal, which dispatches to the
 * DataPortal_ methods below. Reads use the lite ORM on a SqlConnection obtained under the name
 * ConnString, and validation covers only the two string columns.
 */
using System;
using lite;
using Csla;
using Csla.Data;
using OpenExpressApp.ORM;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;
using BRARORIA.DBModule;
using System.ComponentModel;
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// <para>表名:DatPhraseDetail</para>
    /// </summary>
    [Serializable]
	[lite.Table(Name = "DatPhraseDetail")]
	[BRARORIA.DBModule.Table("DatPhraseDetail", "PhraseID")]
    public class DatPhraseDetail : BaseEntity
    {
		#region 实体属性
        /// <summary>
        /// Registered once per type. The name string must equal the property name, because CSLA
        /// keys the field by it and DataPortal_Fetch also uses it as the column name in the query.
        /// </summary>
        private static PropertyInfo<Guid> PhraseIDProperty = RegisterProperty<Guid>(typeof(DatPhraseDetail), new PropertyInfo<Guid>("PhraseID"));
        /// <summary>
        /// 主键
        /// </summary>
        [PK,Column]
        [System.ComponentModel.DataObjectField(true, true)]
		public  Guid PhraseID {

			get {
				return GetProperty<Guid>(PhraseIDProperty);
			}
            set {
				// SetProperty, unlike LoadProperty, marks the object dirty and reruns the rules
				// attached to that property.
				SetProperty<Guid>(PhraseIDProperty, value);
			}
		}

        private static PropertyInfo<string> PhraseTextProperty = RegisterProperty<string>(typeof(DatPhraseDetail), new PropertyInfo<string>("PhraseText"));
        /// <summary>
        /// 短语文本
        /// </summary>
        [Column]
		public  string PhraseText {

			get {
				return GetProperty<string>(PhraseTextProperty);
			}
            set {
				SetProperty<string>(PhraseTextProperty, value);
			}
		}

        private static PropertyInfo<string> PhraseValueProperty = RegisterProperty<string>(typeof(DatPhraseDetail), new PropertyInfo<string>("PhraseValue"));
        /// <summary>
        /// 短语值
        /// </summary>
        [Column]
		public  string PhraseValue {

			get {
				return GetProperty<string>(PhraseValueProperty);
			}
            set {
				SetProperty<string>(PhraseValueProperty, value);
			}
		}

        private static PropertyInfo<Guid> ClassIDProperty = RegisterProperty<Guid>(typeof(DatPhraseDetail), new PropertyInfo<Guid>("ClassID"));
        /// <summary>
        /// 短语分类
        /// </summary>
        [Column]
		public  Guid ClassID {

			get {
				return GetProperty<Guid>(ClassIDProperty);
			}
            set {
				SetProperty<Guid>(ClassIDProperty, value);
			}
		}

        private static PropertyInfo<bool> IsPauseProperty = RegisterProperty<bool>(typeof(DatPhraseDetail), new PropertyInfo<bool>("IsPause"));
        /// <summary>
        /// 暂停
        /// </summary>
        [Column]
		public  bool IsPause {

			get {
				return GetProperty<bool>(IsPauseProperty);
			}
            set {
				SetProperty<bool>(IsPauseProperty, value);
			}
		}

        private static PropertyInfo<bool> IsLockProperty = RegisterProperty<bool>(typeof(DatPhraseDetail), new PropertyInfo<bool>("IsLock"));
        /// <summary>
        /// 锁定
        /// </summary>
        [Column]
		public  bool IsLock {

			get {
				return GetProperty<bool>(IsLockProperty);
			}
            set {
				SetProperty<bool>(IsLockProperty, value);
			}
		}

        private static PropertyInfo<int> SeqProperty = RegisterProperty<int>(typeof(DatPhraseDetail), new PropertyInfo<int>("Seq"));
        /// <summary>
        /// 排序
        /// </summary>
        [Column]
		public  int Seq {

			get {
				return GetProperty<int>(SeqProperty);
			}
            set {
				SetProperty<int>(SeqProperty, value);
			}
		}

        private static PropertyInfo<bool> IsDefaultProperty = RegisterProperty<bool>(typeof(DatPhraseDetail), new PropertyInfo<bool>("IsDefault"));
        /// <summary>
        /// 是否为默认短语
        /// </summary>
        [Column]
		public  bool IsDefault {

			get {
				return GetProperty<bool>(IsDefaultProperty);
			}
            set {
				SetProperty<bool>(IsDefaultProperty, value);
			}
		}
		#endregion

		#region 设置实体属性关联规则
		/// <summary>
		/// Each string column gets two rules. StringRequired breaks on null or empty text, and
		/// StringMaxLength breaks on longer input: a 51-character PhraseValue is invalid, while 50
		/// characters pass. The Guid, bool and int columns have no rules.
		/// </summary>
		protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PhraseText");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PhraseText", 100));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PhraseValue");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PhraseValue", 50));

		}
		#endregion

		#region 工厂方法
		/// <summary>
		/// 创建新实体
		/// </summary>
		public static DatPhraseDetail New()
        {
            return DataPortal.Create<DatPhraseDetail>();
        }

		/// <summary>
		/// 根据Id,获取实体
		/// </summary>
        /// <param name="PhraseID">主键</param>
		public static DatPhraseDetail Get(Guid PhraseID)
        {
            return DataPortal.Fetch<DatPhraseDetail>(new Csla.SingleLazyCriteria<DatPhraseDetail, Guid>(PhraseID, false));
        }


        /// <summary>
        /// 根据Id,删除实体
        /// </summary>
        /// <param name="PhraseID">主键</param>
        public static void Delete(Guid PhraseID)
        {
            DataPortal.Delete(new SingleCriteria<DatPhraseDetail, Guid>(PhraseID));
        }
		#endregion

		#region 数据层存取
		/// <summary>
		/// RunLocal keeps creation on the calling side with no server trip. CheckRules evaluates
		/// every rule up front, so a new instance starts invalid until PhraseText and PhraseValue
		/// are set.
		/// </summary>
		[RunLocal]
        protected override void DataPortal_Create()
        {
			ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid PhraseID)
        {
			// The manager is disposed at the end of the using block. CSLA's ConnectionManager
			// shares one open connection among nested calls with the same name and closes it when
			// the last user releases it.
			using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
			{
                IDb db = DbFactory.Instance.GetDb(ctx.Connection);
                IQuery q = db.Query();
                // Filters on the key column by equality, using the registered name PhraseID as the
                // column name.
                q.Constrain(PhraseIDProperty.Name).Equal(PhraseID);
                // Select materialises a separate DatPhraseDetail, and only its first result is
                // used; its values are then copied onto this instance.
                var entity = (db.Select<DatPhraseDetail>(q))[0];
				// LoadProperty sets fields without marking the object dirty or running rules, so a
				// fetched object starts clean.
				LoadProperty(PhraseIDProperty, entity.PhraseID);//载入 主键
				LoadProperty(PhraseTextProperty, entity.PhraseText);//载入 短语文本
				LoadProperty(PhraseValueProperty, entity.PhraseValue);//载入 短语值
				LoadProperty(ClassIDProperty, entity.ClassID);//载入 短语分类
				LoadProperty(IsPauseProperty, entity.IsPause);//载入 暂停
				LoadProperty(IsLockProperty, entity.IsLock);//载入 锁定
				LoadProperty(SeqProperty, entity.Seq);//载入 排序
				LoadProperty(IsDefaultProperty, entity.IsDefault);//载入 是否为默认短语
			}
		}

		/// <summary>
		/// TransactionScope makes the delete commit or roll back as one unit. The key is handed
		/// over as its registered property, not as a raw value.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(PhraseIDProperty);
        }
		#endregion
	}
}
