// Stand-in for System.Data.SqlServerCe (SQL Server Compact runs only on Windows).
// Only the members the program calls, doing the work through SQLite (Mono.Data.Sqlite).
// The database is the file named by the connection string's Data Source; other keys are left alone.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Inner;
        public string ConnectionString { get; set; }

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>The Data Source value, unquoted, with '\' read as this system's separator.</summary>
        internal string DataSource
        {
            get
            {
                foreach (string part in ConnectionString.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0 && part.Substring(0, eq).Trim().Equals("data source", StringComparison.OrdinalIgnoreCase))
                    {
                        return part.Substring(eq + 1).Trim().Trim('\'', '"').Replace('\\', Path.DirectorySeparatorChar);
                    }
                }
                throw new ArgumentException("No Data Source in the connection string");
            }
        }

        public void Open()
        {
            // A missing file throws FileNotFoundException here, while SQL Server Compact throws
            // SqlCeException.
            if (!File.Exists(DataSource)) throw new FileNotFoundException("Database file not found", DataSource);
            Inner = new SqliteConnection("Data Source=" + DataSource);
            Inner.Open();
        }

        public void Close()
        {
            if (Inner != null) { Inner.Dispose(); Inner = null; }
        }

        public void Dispose() { Close(); }
    }

    public class SqlCeParameter
    {
        public string ParameterName;
        public SqlDbType SqlDbType;
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        public SqlCeParameter Add(string name, SqlDbType type)
        {
            SqlCeParameter parameter = new SqlCeParameter { ParameterName = name, SqlDbType = type };
            Add(parameter);
            return parameter;
        }
        /// <summary>
        /// Size and sourceColumn are ignored here; the SQL Server Compact collection sets them on
        /// the new parameter.
        /// </summary>
        public SqlCeParameter Add(string name, SqlDbType type, int size) { return Add(name, type); }
        public SqlCeParameter Add(string name, SqlDbType type, int size, string sourceColumn) { return Add(name, type); }
    }

    public class SqlCeCommand : IDisposable
    {
        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        private SqliteCommand Build()
        {
            SqliteCommand command = new SqliteCommand(CommandText, Connection.Inner);
            foreach (SqlCeParameter parameter in Parameters)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, Bind(parameter));
            }
            return command;
        }

        /// <summary>Binds the value as its SqlDbType stores it: text types as text, whole-number types as integers.</summary>
        private static object Bind(SqlCeParameter parameter)
        {
            if (parameter.Value == null) return DBNull.Value;
            switch (parameter.SqlDbType)
            {
                case SqlDbType.NChar:
                case SqlDbType.NVarChar:
                case SqlDbType.NText:
                case SqlDbType.Char:
                case SqlDbType.VarChar:
                    return Convert.ToString(parameter.Value);
                case SqlDbType.SmallInt:
                case SqlDbType.Int:
                case SqlDbType.BigInt:
                case SqlDbType.TinyInt:
                    return Convert.ToInt64(parameter.Value);
                default:
                    return parameter.Value;
            }
        }

        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(Build().ExecuteReader()); }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build()) return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Does nothing here, whereas the SQL Server Compact command releases its resources on
        /// Dispose.
        /// </summary>
        public void Dispose() { }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;
        internal SqlCeDataReader(SqliteDataReader reader) { this.reader = reader; }
        public bool Read() { return reader.Read(); }
        public string GetString(int ordinal) { return reader.GetString(ordinal); }
        public object GetValue(int ordinal) { return reader.GetValue(ordinal); }
        public void Close() { reader.Close(); }
        public void Dispose() { Close(); }
    }
}
