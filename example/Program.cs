/*
 * Creates the database from schema.sql on first run, stores one announcement through Save, reads
 * it back by its ID and prints its subject, then prints the rules a fresh, empty announcement
 * breaks.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using BRARORIA.SYS.Library;

// Saves an announcement and reads it back, then shows the rules an empty one breaks.
class Program
{
    static void Main()
    {
        CreateDatabase();

        var announce = Announce.New();
        announce.ID = Guid.NewGuid();
        announce.Subject = "Office closed on Friday";
        announce.Content = "Back on Monday.";
        announce.AddUserName = "admin";
        announce.AddTime = DateTime.Now;
        announce.Save();

        var stored = Announce.Get(announce.ID);
        Console.WriteLine("Saved announce: " + stored.Subject);

        var empty = Announce.New();
        Console.WriteLine("An empty announce breaks:");
        // WriteLine prints the collection's ToString, which puts each broken rule's description on
        // its own line.
        Console.WriteLine(empty.BrokenRulesCollection);
    }

    /// <summary>
    /// Runs schema.sql, batch by batch, when the database file of ConnString is new.
    /// </summary>
    static void CreateDatabase()
    {
        using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnString"].ConnectionString))
        {
            if (File.Exists(connection.DataSource))
                return;
            connection.Open();
            var schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql"));
            // SqlCommand can't run GO, which is a batch separator of SQL tools rather than T-SQL,
            // so the script is split at lines that hold only GO and each part runs as its own
            // command; Multiline makes ^ and $ match at each line, not only at the ends of the
            // text.
            foreach (var batch in Regex.Split(schema, @"^\s*GO\s*$", RegexOptions.Multiline))
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = batch;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
