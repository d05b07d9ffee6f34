/*
 * Maps one row of the AnnounceAccessories table, keyed by AttachID, to a CSLA business object that
 * adds AttachID and AnnounceID to the columns it inherits from Accessories. The static New, Get
 * and Delete methods go through the CSLA data portal, which calls back into the matching
 * DataPortal_ method on this class. Fetching queries the lite IDb layer over the "ConnString" SQL
 * connection and copies the one matching row into this instance.
 */
using System;
using System.Data;
using System.ComponentModel;
using Csla;
using Csla.Data;
using BRARORIA.DBModule;
using System.Data.SqlClient;
using OpenExpressApp.ORM;
using OpenExpressApp.MetaData.Sys;
using lite;
using Csla.Validation;


namespace BRARORIA.SYS.Library
{
	[Serializable]
	[lite.Table(Name="AnnounceAccessories")]
	[BRARORIA.DBModule.Table("AnnounceAccessories", "AttachID")]
	public class AnnounceAccessories : Accessories
	{
		#region 属性			
		/// <summary>
		/// The key is marked for the mapping layer by [PK] and [Column], and DataObjectField(true,
		/// true) tells data-bound controls that it is the primary key and an identity value.
		/// </summary>
		[PK]
		[Column]
		[System.ComponentModel.DataObjectField(true, true)]
		public System.Guid AttachID
		{
			get { return GetProperty(AttachIDProperty); }
			set { SetProperty(AttachIDProperty, value); }
		}
        [Column]
        public System.Guid AnnounceID
		{
			get { return GetProperty(AnnounceIDProperty); }
			set { SetProperty(AnnounceIDProperty, value); }
		}
	    #endregion
		#region 方法
        /// <summary>
        /// These registrations back both properties. Setters use SetProperty, which runs that
        /// property's rules and marks the object dirty, while DataPortal_Fetch uses LoadProperty to
        /// skip both.
        /// </summary>
        private static PropertyInfo<System.Guid> AttachIDProperty = RegisterProperty<System.Guid>(typeof(AnnounceAccessories), new PropertyInfo<System.Guid>("AttachID"));
        private static PropertyInfo<System.Guid> AnnounceIDProperty = RegisterProperty<System.Guid>(typeof(AnnounceAccessories), new PropertyInfo<System.Guid>("AnnounceID"));
		protected override void AddBusinessRules()
		{
		}
		public AnnounceAccessories() 
		{ 
		}

		public static AnnounceAccessories New()
		{
            return DataPortal.Create<AnnounceAccessories>();
		}
		public static AnnounceAccessories Get(System.Guid AttachID)
		{
            return DataPortal.Fetch<AnnounceAccessories>(new Csla.SingleLazyCriteria<AnnounceAccessories, System.Guid>(AttachID, false));
		}
		public static void Delete(System.Guid AttachID)
		{
            DataPortal.Delete(new SingleCriteria<AnnounceAccessories, System.Guid>(AttachID));
		}
		
		[RunLocal]
		protected override void DataPortal_Create()
		{
			ValidationRules.CheckRules();
		}
		
		/// <summary>
		/// Only the first row of the result is read, so AttachID is expected to match exactly one
		/// row. Its values are copied into this instance rather than returning s, because the data
		/// portal hands back the object this method runs on.
		/// </summary>
		private void DataPortal_Fetch(System.Guid AttachID)
		{
            using (ConnectionManager<SqlConnection> cm = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                IDb db = DbFactory.Instance.GetDb(cm.Connection);
                IQuery q = db.Query();
                q.Constrain("AttachID").Equal(AttachID);                
                BRARORIA.SYS.Library.AnnounceAccessories s = db.Select<BRARORIA.SYS.Library.AnnounceAccessories>(q)[0];
                LoadProperty(AttachIDProperty, s.AttachID);
                LoadProperty(AnnounceIDProperty, s.AnnounceID);
                // The columns inherited from Accessories go through its setters, as its property
                // registrations are private to it; the data portal leaves the object clean.
                ID = s.ID;
                Name = s.Name;
                Attach = s.Attach;
                Path = s.Path;
                AccessoriesType = s.AccessoriesType;
            }
			
		}
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_DeleteSelf()
		{
			// Deleting a loaded instance passes the AttachID registration to the inherited
			// DataPortal_Delete, inside the TransactionScope that the attribute opens.
			DataPortal_Delete(AttachIDProperty);
		}
		#endregion
	}
 
}
