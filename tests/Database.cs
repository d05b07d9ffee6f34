using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRARORIA.SYS.Library.Tests
{
    /// <summary>
    /// The tests' own database file, named by the ConnString of their App.config and made afresh
    /// from the library's schema.sql once a run.
    /// </summary>
    internal static class Database
    {
        private static bool _created;

        public static void Create()
        {
            if (_created)
                return;
            using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnString"].ConnectionString))
            {
                File.Delete(connection.DataSource);
                connection.Open();
                var schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
                foreach (var batch in Regex.Split(schema, @"^\s*GO\s*$", RegexOptions.Multiline))
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = batch;
                        command.ExecuteNonQuery();
                    }
                }
            }
            _created = true;
        }

        /// <summary>
        /// Runs SQL of the test's own rows with the values bound to @p0, @p1...
        /// </summary>
        public static void Execute(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnString"].ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
    }
}
