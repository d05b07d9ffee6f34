// Stand-in for the lite ORM (outside code that can't be had): classes map to tables by their
// [Table] and [Column] attributes; rows are selected, inserted, updated and deleted with their
// values always bound as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace lite
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PKAttribute : Attribute
    {
    }

    public interface IQuery
    {
        IConstraint Constrain(string column);
    }

    public interface IConstraint
    {
        IQuery Equal(object value);
    }

    public interface IDb
    {
        IQuery Query();
        IList<T> Select<T>(IQuery query);
        void Insert(object obj);
        void Update(object obj);
        void Delete(object obj);
        void Delete(Type type, IQuery query);
    }

    /// <summary>
    /// Column equals value conditions, all of which must hold.
    /// </summary>
    internal class Query : IQuery, IConstraint
    {
        private string _column;

        internal readonly List<KeyValuePair<string, object>> Conditions = new List<KeyValuePair<string, object>>();

        public IConstraint Constrain(string column)
        {
            _column = column;
            return this;
        }

        public IQuery Equal(object value)
        {
            Conditions.Add(new KeyValuePair<string, object>(_column, value));
            return this;
        }
    }

    internal class Db : IDb
    {
        private readonly IDbConnection _connection;

        internal Db(IDbConnection connection)
        {
            _connection = connection;
        }

        public IQuery Query()
        {
            return new Query();
        }

        /// <summary>
        /// The rows of T's table that meet the query, each [Column] property set from its column.
        /// </summary>
        public IList<T> Select<T>(IQuery query)
        {
            var columns = Columns(typeof(T));
            var result = new List<T>();
            using (var cmd = Command("SELECT " + string.Join(", ", columns.Select(c => "[" + c.Name + "]")) + " FROM [" + Table(typeof(T)) + "]", ((Query)query).Conditions))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var obj = (T)Activator.CreateInstance(typeof(T), true);
                    for (var i = 0; i < columns.Count; i++)
                        if (!reader.IsDBNull(i))
                            columns[i].SetValue(obj, Convert(reader.GetValue(i), columns[i].PropertyType), null);
                    result.Add(obj);
                }
            }
            return result;
        }

        public void Insert(object obj)
        {
            var columns = Columns(obj.GetType());
            var sql = "INSERT INTO [" + Table(obj.GetType()) + "] (" + string.Join(", ", columns.Select(c => "[" + c.Name + "]"))
                + ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            using (var cmd = Command(sql, new List<KeyValuePair<string, object>>()))
            {
                for (var i = 0; i < columns.Count; i++)
                    Bind(cmd, "@p" + i, columns[i].GetValue(obj, null));
                cmd.ExecuteNonQuery();
            }
        }

        public void Update(object obj)
        {
            var columns = Columns(obj.GetType()).Where(c => !c.IsDefined(typeof(PKAttribute), true)).ToList();
            var sql = "UPDATE [" + Table(obj.GetType()) + "] SET " + string.Join(", ", columns.Select((c, i) => "[" + c.Name + "] = @p" + i));
            using (var cmd = Command(sql, Key(obj), columns.Count))
            {
                for (var i = 0; i < columns.Count; i++)
                    Bind(cmd, "@p" + i, columns[i].GetValue(obj, null));
                cmd.ExecuteNonQuery();
            }
        }

        public void Delete(object obj)
        {
            Delete(obj.GetType(), Key(obj));
        }

        public void Delete(Type type, IQuery query)
        {
            Delete(type, ((Query)query).Conditions);
        }

        private void Delete(Type type, List<KeyValuePair<string, object>> conditions)
        {
            using (var cmd = Command("DELETE FROM [" + Table(type) + "]", conditions))
                cmd.ExecuteNonQuery();
        }

        private static string Table(Type type)
        {
            var table = (TableAttribute)type.GetCustomAttributes(typeof(TableAttribute), true).FirstOrDefault();
            return table != null && table.Name != null ? table.Name : type.Name;
        }

        private static List<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties().Where(p => p.IsDefined(typeof(ColumnAttribute), true)).ToList();
        }

        private static List<KeyValuePair<string, object>> Key(object obj)
        {
            var key = Columns(obj.GetType()).Where(c => c.IsDefined(typeof(PKAttribute), true))
                .Select(c => new KeyValuePair<string, object>(c.Name, c.GetValue(obj, null))).ToList();
            if (key.Count == 0)
                throw new InvalidOperationException(obj.GetType().Name + " has no [PK] column to find its row by.");
            return key;
        }

        /// <summary>
        /// A command of the SQL with a WHERE clause of the conditions, bound from @p{first} on.
        /// </summary>
        private IDbCommand Command(string sql, List<KeyValuePair<string, object>> conditions, int first = 0)
        {
            var cmd = _connection.CreateCommand();
            if (conditions.Count > 0)
                sql += " WHERE " + string.Join(" AND ", conditions.Select((c, i) => "[" + c.Key + "] = @p" + (first + i)));
            cmd.CommandText = sql;
            for (var i = 0; i < conditions.Count; i++)
                Bind(cmd, "@p" + (first + i), conditions[i].Value);
            return cmd;
        }

        private static void Bind(IDbCommand cmd, string name, object value)
        {
            var parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(parameter);
        }

        /// <summary>
        /// A column's value as the property's type.
        /// </summary>
        private static object Convert(object value, Type type)
        {
            if (type == typeof(Guid))
                return value is byte[] ? new Guid((byte[])value) : Guid.Parse(value.ToString());
            if (type == typeof(DateTime) && value is string)
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            if (type == typeof(string))
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type == typeof(byte[]))
                return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
