// Stand-in for the OpenExpressApp helpers (outside code that can't be had): a lite database on a
// connection, and a helper that runs SQL text and stored procedures on a named connection string.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using lite;

namespace OpenExpressApp.ORM
{
    public class DbFactory
    {
        public static readonly DbFactory Instance = new DbFactory();

        public IDb GetDb(IDbConnection connection)
        {
            return new Db(connection);
        }

        public IDb GetDb<C>(ConnectionManager<C> manager) where C : IDbConnection, new()
        {
            return GetDb(manager.Connection);
        }
    }
}

namespace OpenExpressApp.DB.Utils
{
    /// <summary>
    /// The rows a query gave, read by row number and column name.
    /// </summary>
    public interface IGTable
    {
        int Count { get; }
        int Rows { get; }
        object Get(int row, string column);
    }

    public class DBHelper : IDisposable
    {
        private readonly ConnectionManager<SqlConnection> _manager;

        private DBHelper(string name)
        {
            _manager = ConnectionManager<SqlConnection>.GetManager(name);
        }

        /// <summary>
        /// A db on the connection string of this name in the app's config file.
        /// </summary>
        public static DBHelper CreateDb(string name)
        {
            return new DBHelper(name);
        }

        public IGTable QueryTable(string sql)
        {
            using (var cmd = _manager.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                return new GTable(cmd);
            }
        }

        /// <summary>
        /// Runs a stored procedure with the values bound to its parameters in order.
        /// </summary>
        public IGTable Exec(string procedure, params object[] values)
        {
            using (var cmd = _manager.Connection.CreateCommand())
            {
                cmd.CommandText = procedure;
                cmd.CommandType = CommandType.StoredProcedure;
                foreach (var value in values)
                    cmd.Parameters.AddWithValue(null, value ?? DBNull.Value);
                return new GTable(cmd);
            }
        }

        public void Dispose()
        {
            _manager.Dispose();
        }

        private class GTable : IGTable
        {
            private readonly Dictionary<string, int> _columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            private readonly List<object[]> _rows = new List<object[]>();

            internal GTable(IDbCommand cmd)
            {
                using (var reader = cmd.ExecuteReader())
                {
                    for (var i = 0; i < reader.FieldCount; i++)
                        _columns[reader.GetName(i)] = i;
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        _rows.Add(row);
                    }
                }
            }

            public int Count
            {
                get { return _rows.Count; }
            }

            public int Rows
            {
                get { return _rows.Count; }
            }

            public object Get(int row, string column)
            {
                return _rows[row][_columns[column]];
            }
        }
    }
}

// Namespaces the library imports and uses nothing from; each holds one internal marker so that
// the namespace exists for the importing files.
namespace OpenExpressApp { internal static class NamespaceMarker { } }
namespace OpenExpressApp.MetaModel { internal static class NamespaceMarker { } }
namespace OpenExpressApp.MetaData.Sys { internal static class NamespaceMarker { } }
