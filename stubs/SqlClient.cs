// Stand-in for SQL Server LocalDB, which cannot run here: the System.Data.SqlClient members that
// the program calls, backed by SQLite files through Mono.Data.Sqlite. The file named by
// AttachDbFilename is an SQLite database; opening a missing file fails as LocalDB does, and
// System.Data.Entity's Database.Create() makes it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlException : Exception
    {
        internal SqlException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        readonly string file;

        /// <summary>
        /// This stub throws when the string has no AttachDbFilename part; the real SqlConnection
        /// accepts any valid connection string without one.
        /// </summary>
        public SqlConnection(string connectionString)
        {
            file = AttachedFile(connectionString);
        }

        /// <summary>
        /// The AttachDbFilename part of a LocalDB connection string.
        /// </summary>
        internal static string AttachedFile(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("AttachDbFilename", StringComparison.OrdinalIgnoreCase))
                    return pair[1].Trim();
            }
            throw new ArgumentException("No AttachDbFilename in " + connectionString);
        }

        internal static SqliteConnection OpenFile(string file)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            SqliteConnection conn = new SqliteConnection(builder.ConnectionString);
            conn.Open();
            return conn;
        }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (!System.IO.File.Exists(file))
                throw new SqlException("Cannot attach the database file " + file + ": it does not exist.", null);
            Sqlite = OpenFile(file);
        }

        public void Close()
        {
            if (Sqlite != null) { Sqlite.Close(); Sqlite.Dispose(); Sqlite = null; }
        }

        public void Dispose() { Close(); }
    }

    public class SqlParameter
    {
        public string ParameterName;
        public object Value;
    }

    public class SqlParameterCollection
    {
        internal readonly List<SqlParameter> Items = new List<SqlParameter>();

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter p = new SqlParameter { ParameterName = parameterName, Value = value };
            Items.Add(p);
            return p;
        }
    }

    public class SqlCommand
    {
        public string CommandText { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        /// <summary>
        /// SQL Server's catalogue queries become SQLite's, and a DATE column is declared as TEXT so
        /// that it gives back the text written to it.
        /// </summary>
        static string Translate(string sql)
        {
            if (sql.Contains("dbo.sysobjects"))
                return "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND '[dbo].[' || name || ']' = @name";
            if (sql.Contains("sys.Tables"))
                return "SELECT name FROM sqlite_master WHERE type = 'table'";
            if (sql.TrimStart().StartsWith("CREATE TABLE", StringComparison.OrdinalIgnoreCase))
                return Regex.Replace(sql, @"\bDATE\b", "TEXT");
            return sql;
        }

        internal SqliteCommand ToSqlite()
        {
            if (Connection == null || Connection.Sqlite == null)
                throw new InvalidOperationException("The connection is not open.");
            SqliteCommand command = new SqliteCommand(Translate(CommandText), Connection.Sqlite);
            foreach (SqlParameter p in Parameters.Items)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            return command;
        }

        internal static T Run<T>(Func<T> action)
        {
            try { return action(); }
            catch (SqliteException e) { throw new SqlException(e.Message, e); }
        }

        public int ExecuteNonQuery()
        {
            return Run(() => { using (SqliteCommand c = ToSqlite()) return c.ExecuteNonQuery(); });
        }

        /// <summary>
        /// SQLite counts in Int64; SQL Server's COUNT is an Int32, which the callers unbox.
        /// </summary>
        public object ExecuteScalar()
        {
            object value = Run(() => { using (SqliteCommand c = ToSqlite()) return c.ExecuteScalar(); });
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(Run(() => ToSqlite().ExecuteReader()));
        }
    }

    public class SqlDataReader
    {
        readonly SqliteDataReader reader;

        internal SqlDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public object this[string name] { get { return reader[name]; } }

        public void Close() { reader.Close(); }
    }

    public class SqlDataAdapter
    {
        public SqlCommand SelectCommand { get; set; }

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            SelectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            // ToSqlite throws unless the connection is already open. The real DbDataAdapter.Fill
            // opens a closed connection itself and closes it again afterwards.
            return SqlCommand.Run(() =>
            {
                using (SqliteCommand c = SelectCommand.ToSqlite())
                using (SqliteDataAdapter adapter = new SqliteDataAdapter(c))
                    return adapter.Fill(dataSet, srcTable);
            });
        }
    }
}

namespace System.Data.Entity
{
    /// <summary>
    /// Stand-in for Entity Framework's context: only Database.Create(), which makes the empty
    /// database file that the connection string attaches.
    /// </summary>
    public class DbContext : IDisposable
    {
        public Database Database { get; }

        public DbContext(string nameOrConnectionString)
        {
            Database = new Database(SqlClient.SqlConnection.AttachedFile(nameOrConnectionString));
        }

        public void Dispose() { }
    }

    public class Database
    {
        readonly string file;

        internal Database(string file) { this.file = file; }

        public void Create()
        {
            if (System.IO.File.Exists(file))
                throw new InvalidOperationException("Database " + file + " already exists.");
            SqlClient.SqlConnection.OpenFile(file).Close();
        }
    }
}
