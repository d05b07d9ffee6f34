using System;

namespace BRARORIA.DBModule
{
    /// <summary>
    /// Names the table of an entity and its key column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName, string keyFieldName)
        {
            TableName = tableName;
            KeyFieldName = keyFieldName;
        }

        public string TableName { get; private set; }

        public string KeyFieldName { get; private set; }
    }

    /// <summary>
    /// Names the column by which a list of child entities refers to its parent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FKeyAttribute : Attribute
    {
        public string FKeyFieldName { get; set; }
    }

    /// <summary>
    /// A text to show and the value it stands for.
    /// </summary>
    [Serializable]
    public class Dictionary
    {
        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }
    }
}
