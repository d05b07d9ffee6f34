/*
 * Defines SysUserDesktop, a CSLA-style business object mapped to the SysUserDesktop table and
 * keyed by UserDesktopID. It holds a RoleDesktopID, a Region string, a Sort number, and who added
 * the record and when. Callers use the static New, Get and Delete methods, which pass the request
 * to the data portal; the portal then runs DataPortal_Create, DataPortal_Fetch or a delete on this
 * class. Each value lives in a registered PropertyInfo field: the public properties read and write
 * it through GetProperty and SetProperty, while the fetch fills it with LoadProperty. Region is
 * the only value with validation: it must be non-empty and at most 50 characters.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using lite;
using Csla;
using Csla.Data;
using Csla.Validation;
using OpenExpressApp.ORM;
using OpenExpressApp.MetaModel;
using BRARORIA.DBModule;

namespace BRARORIA.SYS.Library
{
    [Serializable]
    [lite.Table(Name = "SysUserDesktop")]
    [BRARORIA.DBModule.Table("SysUserDesktop", "UserDesktopID")]
    public class SysUserDesktop : BaseEntity
    {
        /// <summary>
        /// DataObjectField(true, true) marks UserDesktopID to data binding as both primary key and
        /// identity, while PK and Column carry the key to the mapping layers.
        /// </summary>
        [Column]
        [DataObjectField(true, true)]
        [PK]
        public Guid UserDesktopID
        {
            get { return this.GetProperty<Guid>(UserDesktopIDProperty); }
            set { this.SetProperty<Guid>(UserDesktopIDProperty, value); }
        }
        /// <summary>
        /// Registered once per type in a static field. GetProperty and SetProperty above go through
        /// this object, so the name string must match the property name.
        /// </summary>
        private static PropertyInfo<Guid> UserDesktopIDProperty =
            RegisterProperty<Guid>(typeof(SysUserDesktop), new PropertyInfo<Guid>("UserDesktopID"));

        [Column]
        public Guid RoleDesktopID
        {
            get { return this.GetProperty<Guid>(RoleDesktopIDProperty); }
            set { this.SetProperty<Guid>(RoleDesktopIDProperty, value); }
        }
        private static PropertyInfo<Guid> RoleDesktopIDProperty =
            RegisterProperty<Guid>(typeof(SysUserDesktop), new PropertyInfo<Guid>("RoleDesktopID"));

        [Column]
        public string Region
        {
            get { return this.GetProperty<string>(RegionProperty); }
            set { this.SetProperty<string>(RegionProperty, value); }
        }
        private static PropertyInfo<string> RegionProperty =
            RegisterProperty<string>(typeof(SysUserDesktop), new PropertyInfo<string>("Region"));

        [Column]
        public int Sort
        {
            get { return this.GetProperty<int>(SortProperty); }
            set { this.SetProperty<int>(SortProperty, value); }
        }
        private static PropertyInfo<int> SortProperty =
            RegisterProperty<int>(typeof(SysUserDesktop), new PropertyInfo<int>("Sort"));

        [Column]
        public Guid AddUser
        {
            get { return this.GetProperty<Guid>(AddUserProperty); }
            set { this.SetProperty<Guid>(AddUserProperty, value); }
        }
        private static PropertyInfo<Guid> AddUserProperty =
            RegisterProperty<Guid>(typeof(SysUserDesktop), new PropertyInfo<Guid>("AddUser"));

        [Column]
        public DateTime AddTime
        {
            get { return this.GetProperty<DateTime>(AddTimeProperty); }
            set { this.SetProperty<DateTime>(AddTimeProperty, value); }
        }
        private static PropertyInfo<DateTime> AddTimeProperty =
            RegisterProperty<DateTime>(typeof(SysUserDesktop), new PropertyInfo<DateTime>("AddTime"));

        protected override void AddBusinessRules()
        {

            // Rules are tied to properties by name string, so a rename of Region must change these
            // strings too. With these two rules, an empty string and a 51-character string each
            // break a rule, while 50 characters pass.
            ValidationRules.AddRule(CommonRules.StringRequired, "Region");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Region", 50));

        }

        /// <summary>
        /// An object built with new skips DataPortal_Create, so its rules have not yet been
        /// checked.
        /// </summary>
        public SysUserDesktop()
        { }

        public static SysUserDesktop New()
        {
            return DataPortal.Create<SysUserDesktop>();
        }

        public static SysUserDesktop Get(Guid UserDesktopID)
        {
            return DataPortal.Fetch<SysUserDesktop>(new SingleLazyCriteria<SysUserDesktop, Guid>(UserDesktopID, false));
        }

        public static void Delete(Guid UserDesktopID)
        {
            DataPortal.Delete(new SingleCriteria<SysUserDesktop, Guid>(UserDesktopID));
        }
        /// <summary>
        /// RunLocal keeps creation in the calling process. CheckRules then runs every rule at once,
        /// so a new object whose Region is still unset starts out invalid.
        /// </summary>
        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Guid UserDesktopID)
        {

            // The manager is keyed by the connection-string name and is disposed at the end of the
            // using block.
            using (var ctx = ConnectionManager<SqlConnection>.GetManager("ConnString"))
            {
                var db = DbFactory.Instance.GetDb(ctx.Connection);
                var query = db.Query();
                query.Constrain("UserDesktopID").Equal(UserDesktopID);

                // Only the first row of the result is used. The query matches by key, and an empty
                // result leaves [0] with no element to return.
                var data = db.Select<SysUserDesktop>(query)[0];
                // LoadProperty copies each value from the separately built row object into this
                // one without running rules or marking the object changed, which SetProperty would
                // do.
                LoadProperty<Guid>(UserDesktopIDProperty, data.UserDesktopID);
                LoadProperty<Guid>(RoleDesktopIDProperty, data.RoleDesktopID);
                LoadProperty<string>(RegionProperty, data.Region);
                LoadProperty<int>(SortProperty, data.Sort);
                LoadProperty<Guid>(AddUserProperty, data.AddUser);
                LoadProperty<DateTime>(AddTimeProperty, data.AddTime);
            }

        }

        /// <summary>
        /// The delete runs inside a TransactionScope, so its database work commits or rolls back as
        /// one unit.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            this.DataPortal_Delete(UserDesktopIDProperty);
        }

    }
}
