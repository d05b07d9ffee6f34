/*
 * Holds one row of the SysReportQueryParameter table as plain fields exposed through lite Column
 * properties, keyed by the Guid ID. Unlike the entities beside it, it registers no CSLA
 * properties, rules or factory methods. Its setters simply assign fields, with no validation,
 * dirty marking or change notification.
 */
using System;
using System.Security.Principal;
using System.Data.SqlClient;
using System.ComponentModel;


using lite;

using OpenExpressApp.ORM;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;

using BRARORIA.DBModule;



namespace BRARORIA.SYS.Library
{
	/// <summary>
    /// SysReportQueryParameter（图表报表参数表）。
	/// </summary>
	[Serializable]
	[BRARORIA.DBModule.Table("SysReportQueryParameter", "ID")]
	[lite.Table(Name = "SysReportQueryParameter")]
	public class SysReportQueryParameter : BaseEntity
	{
        /// <summary>
        /// Each backing field is read and written only through its matching property.
        /// </summary>
        private Guid _ChartReportId;
        private string _ParameterName;
        private string _DisplayName;
        /// <summary>
        /// ID is the key named in the Table attribute, marked PK as the keys of the other entities.
        /// </summary>
        private Guid _ID;
        /// <summary>
        /// ControlType and RecID are plain ints and hold 0 on a new instance until assigned.
        /// </summary>
        private int _ControlType;
        private int _RecID;
        private string _DefaultValue;

        /// <summary>
        /// Instances are built directly with this constructor, and every field starts at its
        /// default.
        /// </summary>
        public SysReportQueryParameter()
		{ /* Require use of factory methods */ }

        [Column]
        public Guid ChartReportId
        {
            get { return _ChartReportId; }
            set { _ChartReportId = value; }
        }

        [Column]
        public string ParameterName
        {
            get { return _ParameterName; }
            set { _ParameterName = value; }
        }

        [Column]
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        /// <summary>
        /// PK marks ID as the key for lite; nothing here assigns it, so a new instance holds
        /// Guid.Empty until it is set.
        /// </summary>
        [Column, PK]
        public Guid ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [Column]
        public int ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }

        [Column]
        public int RecID
        {
            get { return _RecID; }
            set { _RecID = value; }
        }

        [Column]
        public string DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }


    }
}
