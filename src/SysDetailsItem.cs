/*
 * Carries three plain string values, an ID, a detail table's name and that table's primary key,
 * with no checks or other logic.
 */
namespace BRARORIA.SYS.Library
{
    /// <summary>
    /// Every property stays null until it is assigned, since none has an initializer.
    /// </summary>
    public class SysDetailsItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get;
            set;
        }


        /// <summary>
        /// 明细表的名称
        /// </summary>
        public string DetailsTableName
        {
            get;
            set;
        }

        /// <summary>
        /// 明细表的主键
        /// </summary>
        public string PrimaryKey
        {
            get;
            set;
        }

       
    }
}
