using System;
using System.Data;
using System.Data.SQLite;

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// Runs SQL on the SQLite database that Dsn names. Dsn is shared: every call after it is set
    /// uses it. Statements may be scripts of several; values come back as the provider gives them
    /// (Int64 for integers, decimal for NUMERIC columns).
    /// </summary>
    public static class SqliteHelper
    {
        public static string Dsn { get; set; }

        /// <summary>
        /// The caller closes and disposes the connection.
        /// </summary>
        public static SQLiteConnection GetAndOpenConnection()
        {
            SQLiteConnection connection = new SQLiteConnection(Dsn);
            connection.Open();
            return connection;
        }

        private static SQLiteCommand NewCommand(SQLiteConnection connection, string sql, SqliteHelperParameter[] prms)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            foreach (SqliteHelperParameter prm in prms)
                command.Parameters.Add(new SQLiteParameter(prm.Name, prm.Type) { Value = prm.Value ?? DBNull.Value });
            return command;
        }

        public static int ExecuteNonQuery(string sql, params SqliteHelperParameter[] prms)
        {
            using (SQLiteConnection connection = GetAndOpenConnection())
                return ExecuteNonQuery(connection, sql, prms);
        }

        /// <summary>
        /// Runs on the caller's open connection, which stays open, so the statements join its
        /// transaction.
        /// </summary>
        public static int ExecuteNonQuery(SQLiteConnection connection, string sql, params SqliteHelperParameter[] prms)
        {
            using (SQLiteCommand command = NewCommand(connection, sql, prms))
                return command.ExecuteNonQuery();
        }

        public static object ExecuteScalar(string sql)
        {
            using (SQLiteConnection connection = GetAndOpenConnection())
            using (SQLiteCommand command = NewCommand(connection, sql, new SqliteHelperParameter[0]))
                return command.ExecuteScalar();
        }

        /// <summary>
        /// The rows of the first statement of the script that returns rows.
        /// </summary>
        public static DataTable ExecuteDataTable(string sql)
        {
            DataTable table = new DataTable();
            using (SQLiteConnection connection = GetAndOpenConnection())
            using (SQLiteCommand command = NewCommand(connection, sql, new SqliteHelperParameter[0]))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
                adapter.Fill(table);
            return table;
        }
    }

    /// <summary>
    /// A named, typed parameter; without a value it is a placeholder filled later.
    /// </summary>
    public class SqliteHelperParameter
    {
        public SqliteHelperParameter(string name, DbType type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public SqliteHelperParameter(string name, DbType type) : this(name, type, null)
        {
        }

        public string Name { get; }
        public DbType Type { get; }
        public object Value { get; }
    }
}
