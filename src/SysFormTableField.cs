/*
 * Holds the description of one column of a table as plain properties, mapped by lite to
 * Set_TableField with TableFieldID as its key.
 */
using System;
using Csla;
using lite;
using BRARORIA.DBModule;
using OpenExpressApp.ORM;

namespace BRARORIA.SYS.Library
{
    [Serializable]
    [lite.TableAttribute(Name = "Set_TableField")]
    [BRARORIA.DBModule.TableAttribute("Set_TableField", "TableFieldID")]
    public class SysFormTableField : BaseEntity
    {
        /// <summary>
        /// Fills a blank column of the given table with starting values: an empty name and length,
        /// type varchar, sequence 0 and control textfield. TableFieldID stays Guid.Empty, and the
        /// Is_ flags and Notes stay null.
        /// </summary>
        public SysFormTableField(string TableName, Guid TableID)
        {
            this.TableID = TableID;
            this.TableName = TableName;
            this.FieldName = "";
            this.FiledType = "varchar";
            this.Length = "";
            this.ColSeq = "0";
            this.ControlsType = "textfield";
        }
        public SysFormTableField() { }



        [Column, PK]
        public Guid TableFieldID { get; set; }
        [Column]
        public Guid TableID { get; set; }
        [Column]
        public string TableName { get; set; }
        [Column]
        public string Is_PrimaryKey { get; set; }
        [Column]
        public string Is_ForeignKey { get; set; }
        [Column]
        public string FieldName { get; set; }
        [Column]
        public string FiledType { get; set; }
        [Column]
        public string Length { get; set; }
        [Column]
        public string Is_CustomDefine { get; set; }
        [Column]
        public string Is_Null { get; set; }
        [Column]
        public string Notes { get; set; }
        /// <summary>
        /// These last three properties have no Column attribute, so lite neither reads nor writes
        /// them.
        /// </summary>
        public string ControlsType { get; set; }
        public string ColSeq { get; set; }
        public string MasterTableName { get; set; }
    }
}
