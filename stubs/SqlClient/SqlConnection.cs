// Stand-in for SQL Server's System.Data.SqlClient, which can't run here: a SqlConnection is an
// SQLite connection on the file that the connection string names ("Data Source=app.db"). It runs
// the T-SQL it is given after rewriting the forms SQLite lacks, shows SQL Server's catalog views
// over SQLite's own catalog, keeps uniqueidentifier values as their text (NEWID() makes one),
// takes part in an ambient TransactionScope, keeps CREATE PROCEDURE for stored procedure calls
// and writes through a view over one table to that table.
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteConnection
    {
        // SQL Server's catalog views, over SQLite's catalog; a column's description is the
        // "-- comment" that ends its line in the CREATE TABLE text.
        private const string Catalog = @"
CREATE TEMP VIEW IF NOT EXISTS sysobjects AS
  SELECT rowid AS id, name, CASE WHEN type = 'view' THEN 'V' WHEN name = 'sysprocedures' THEN 'S' ELSE 'U' END AS xtype, 0 AS status
  FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%';
CREATE TEMP VIEW IF NOT EXISTS syscolumns AS
  SELECT o.id, c.cid + 1 AS colid, c.cid + 1 AS colorder, c.name,
    lower(trim(CASE WHEN instr(c.type, '(') > 0 THEN substr(c.type, 1, instr(c.type, '(') - 1) ELSE c.type END)) AS xtype,
    CASE WHEN c.""notnull"" OR c.pk THEN 0 ELSE 1 END AS isnullable
  FROM sysobjects o JOIN pragma_table_info(o.name, 'main') c;
CREATE TEMP VIEW IF NOT EXISTS systypes AS
  SELECT DISTINCT xtype AS name, xtype AS xusertype FROM syscolumns;
CREATE TEMP VIEW IF NOT EXISTS extended_properties AS
  SELECT * FROM (SELECT c.id AS major_id, c.colid AS minor_id, 'MS_Description' AS name, column_description(m.sql, c.name) AS value
    FROM syscolumns c JOIN main.sqlite_master m ON m.rowid = c.id) WHERE value IS NOT NULL;";

        private SqliteTransaction _scoped;
        private bool _closeWhenDone;

        public SqlConnection()
        {
        }

        public SqlConnection(string connectionString)
            : base(connectionString)
        {
        }

        internal SqliteTransaction CurrentTransaction
        {
            get { return Transaction; }
        }

        /// <summary>
        /// Opens the file; inside a TransactionScope the connection works in a transaction that
        /// commits when the scope completes and rolls back otherwise.
        /// </summary>
        public override void Open()
        {
            base.Open();
            CreateFunction("column_description", (string sql, string column) => ColumnDescription(sql, column));
            CreateFunction("newid", () => Guid.NewGuid().ToString());
            using (var cmd = base.CreateCommand())
            {
                cmd.CommandText = Catalog;
                cmd.ExecuteNonQuery();
            }
            var ambient = System.Transactions.Transaction.Current;
            if (ambient != null)
            {
                _scoped = BeginTransaction();
                ambient.EnlistVolatile(new ScopeEnlistment(this), EnlistmentOptions.None);
            }
        }

        /// <summary>
        /// Closes the file; inside a TransactionScope, when the scope ends.
        /// </summary>
        public override void Close()
        {
            if (_scoped != null)
                _closeWhenDone = true;
            else
                base.Close();
        }

        public override SqliteCommand CreateCommand()
        {
            return new SqlCommand { Connection = this };
        }

        private void EndScope(bool commit)
        {
            if (commit)
                _scoped.Commit();
            else
                _scoped.Rollback();
            _scoped.Dispose();
            _scoped = null;
            if (_closeWhenDone)
            {
                _closeWhenDone = false;
                base.Close();
            }
        }

        private static string ColumnDescription(string sql, string column)
        {
            var line = Regex.Match(sql ?? "", @"^\s*\[?" + Regex.Escape(column) + @"\]?\s[^\r\n]*?--\s*(.*?)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return line.Success ? line.Groups[1].Value : null;
        }

        private class ScopeEnlistment : IEnlistmentNotification
        {
            private readonly SqlConnection _connection;

            internal ScopeEnlistment(SqlConnection connection)
            {
                _connection = connection;
            }

            public void Prepare(PreparingEnlistment preparingEnlistment)
            {
                preparingEnlistment.Prepared();
            }

            public void Commit(Enlistment enlistment)
            {
                _connection.EndScope(true);
                enlistment.Done();
            }

            public void Rollback(Enlistment enlistment)
            {
                _connection.EndScope(false);
                enlistment.Done();
            }

            public void InDoubt(Enlistment enlistment)
            {
                _connection.EndScope(false);
                enlistment.Done();
            }
        }
    }

    /// <summary>
    /// A command that rewrites its T-SQL for SQLite, binds uniqueidentifier values as text and
    /// runs a stored procedure's kept body.
    /// </summary>
    public class SqlCommand : SqliteCommand
    {
        private CommandType _commandType = CommandType.Text;

        public override CommandType CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }

        public override int ExecuteNonQuery()
        {
            Translate();
            return base.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Translate();
            return base.ExecuteScalar();
        }

        protected override System.Data.Common.DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Translate();
            return base.ExecuteDbDataReader(behavior);
        }

        private void Translate()
        {
            var connection = (SqlConnection)Connection;
            Transaction = connection.CurrentTransaction;
            foreach (SqliteParameter parameter in Parameters)
                if (parameter.Value is Guid)
                    parameter.Value = parameter.Value.ToString();
            if (_commandType == CommandType.StoredProcedure)
            {
                _commandType = CommandType.Text;
                CallProcedure(connection);
            }
            var create = Regex.Match(CommandText, @"^(?:\s*--[^\n]*\n)*\s*CREATE\s+PROC(?:EDURE)?\s+(?:dbo\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (create.Success)
                KeepProcedure(create.Groups[1].Value, create.Groups[2].Value, create.Groups[3].Value);
            else
                CommandText = ThroughView(connection, Rewrite(CommandText));
        }

        /// <summary>
        /// As on SQL Server, points an INSERT, UPDATE or DELETE on a view that selects the columns
        /// of one table by their own names at that table; SQLite refuses a write to any other view.
        /// </summary>
        private static string ThroughView(SqlConnection connection, string sql)
        {
            var write = Regex.Match(sql, @"^\s*(?:INSERT\s+INTO|UPDATE|DELETE\s+FROM)\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            if (!write.Success)
                return sql;
            using (var lookup = connection.CreateCommand())
            {
                lookup.CommandText = "SELECT sql FROM main.sqlite_master WHERE type = 'view' AND name = @name";
                lookup.Parameters.AddWithValue("@name", write.Groups[1].Value);
                var view = Regex.Match(lookup.ExecuteScalar() as string ?? "", @"\bAS\s+SELECT\s+(?:\[?\w+\]?\s*,\s*)*\[?\w+\]?\s+FROM\s+\[?(\w+)\]?\s*$", RegexOptions.IgnoreCase);
                if (!view.Success)
                    return sql;
                var target = write.Groups[1];
                return sql.Substring(0, target.Index) + view.Groups[1].Value + sql.Substring(target.Index + target.Length);
            }
        }

        /// <summary>
        /// Keeps a procedure's parameter names and body in the table sysprocedures.
        /// </summary>
        private void KeepProcedure(string name, string parameters, string body)
        {
            CommandText = "CREATE TABLE IF NOT EXISTS sysprocedures (name nvarchar(128) PRIMARY KEY, parameters ntext, body ntext); "
                + "INSERT OR REPLACE INTO sysprocedures (name, parameters, body) VALUES (@name, @parameters, @body)";
            Parameters.Clear();
            Parameters.AddWithValue("@name", name);
            Parameters.AddWithValue("@parameters", string.Join(" ", Regex.Matches(parameters, @"@\w+").Cast<Match>().Select(m => m.Value)));
            Parameters.AddWithValue("@body", body);
        }

        /// <summary>
        /// Turns this call of a kept procedure into its body, its values bound to the procedure's
        /// parameters in order.
        /// </summary>
        private void CallProcedure(SqlConnection connection)
        {
            var name = Regex.Replace(CommandText.Trim(), @"^(dbo\.)?\[?(\w+)\]?$", "$2", RegexOptions.IgnoreCase);
            using (var lookup = connection.CreateCommand())
            {
                lookup.CommandText = "SELECT parameters, body FROM sysprocedures WHERE name = @name";
                lookup.Parameters.AddWithValue("@name", name);
                using (var reader = lookup.ExecuteReader())
                {
                    if (!reader.Read())
                        throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                    var names = reader.GetString(0).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (var i = 0; i < Parameters.Count && i < names.Length; i++)
                        Parameters[i].ParameterName = names[i];
                    CommandText = reader.GetString(1);
                }
            }
        }

        /// <summary>
        /// Rewrites, outside string literals, the T-SQL forms that SQLite lacks: the dbo. and sys.
        /// prefixes, TOP 100 PERCENT, CONVERT(type, x), ISNULL(a, b) and + joining strings.
        /// </summary>
        internal static string Rewrite(string sql)
        {
            var parts = Regex.Split(sql, "('(?:[^']|'')*')");
            for (var i = 0; i < parts.Length; i += 2)
            {
                var code = parts[i];
                code = Regex.Replace(code, @"\b(dbo|sys)\.", "", RegexOptions.IgnoreCase);
                code = Regex.Replace(code, @"\bTOP\s+100\s+PERCENT\b", "", RegexOptions.IgnoreCase);
                code = Regex.Replace(code, @"\bCONVERT\s*\(\s*(\w+(?:\s*\(\s*\d+\s*\))?)\s*,\s*([^()]+?)\s*\)", "CAST($2 AS $1)", RegexOptions.IgnoreCase);
                code = Regex.Replace(code, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
                if (i > 0)
                    code = Regex.Replace(code, @"^\s*\+", " ||");
                if (i + 1 < parts.Length)
                    code = Regex.Replace(code, @"\+\s*$", "|| ");
                parts[i] = code;
            }
            return string.Concat(parts);
        }
    }
}
