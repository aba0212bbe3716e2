/*
 * Keeps one Npgsql connection that every other method runs on, so OpenDBConnection has to succeed
 * before any query. Values reach the SQL only as parameters, bound by Command in argument order as
 * p0, p1 and so on. The bool methods turn any exception into false, while FetchRecord and Execute
 * let it reach the caller; CheckDBTable uses FetchRecord to test each name.
 */
namespace SolvoRio.Library.DBComponents
{
    using Npgsql;
    using System;
    using System.Configuration;
    using System.Data;

    // The form's access to its PostgreSQL database.
    public class DBMethods
    {
        private NpgsqlConnection connection;

        // Opens the connection string of that name in the running program's config.
        public bool OpenDBConnection(string sConnectionName)
        {
            try
            {
                // Disposing the previous connection first lets a second call replace it without
                // leaving the old one open.
                this.connection?.Dispose();
                // A connection name missing from the config gives null through ?.; the constructor
                // or Open then throws and the catch returns false.
                this.connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[sConnectionName]?.ConnectionString);
                this.connection.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // True when every named table exists.
        public bool CheckDBTable(string[] sTableNames)
        {
            try
            {
                // An empty array skips the loop and counts as true.
                foreach (string sTableName in sTableNames)
                {
                    // to_regclass yields null rather than an error for a name that resolves to
                    // nothing, so with {"codetable", "no_such_table"} the second name returns
                    // false.
                    if (!(bool)this.FetchRecord("SELECT to_regclass(@p0) IS NOT NULL", sTableName))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Fills the DataSet's table of that name with just the rows of the select.
        public bool GetTableRecords(string sTableName, string strSelectStatement, ref DataSet dataSet)
        {
            try
            {
                if (dataSet.Tables.Contains(sTableName))
                {
                    // Emptying the old table first matters: Fill would otherwise add the new rows
                    // beside the earlier ones.
                    dataSet.Tables[sTableName].Clear();
                }
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(strSelectStatement, this.connection))
                {
                    adapter.Fill(dataSet, sTableName);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // The first value of the query; values stand for @p0, @p1, ...
        public object FetchRecord(string strSelectQuery, params object[] values)
        {
            using (NpgsqlCommand command = this.Command(strSelectQuery, values))
            {
                return command.ExecuteScalar();
            }
        }

        internal int Execute(string strStatement, params object[] values)
        {
            using (NpgsqlCommand command = this.Command(strStatement, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        private NpgsqlCommand Command(string strStatement, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(strStatement, this.connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Names follow position, so values[0] binds to @p0 and values[1] to @p1; the
                // argument order must match the placeholders.
                command.Parameters.AddWithValue("p" + i, values[i]);
            }
            return command;
        }
    }
}
