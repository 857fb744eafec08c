// Stand-in for SQL Server Compact's System.Data.SqlServerCe: hands the program's SQL on to SQLite (Mono.Data.Sqlite).
// The SQL is translated as it is written: "SELECT TOP n ..." becomes "SELECT ... LIMIT n" and
// "int IDENTITY(1,1) PRIMARY KEY" becomes "INTEGER PRIMARY KEY AUTOINCREMENT".
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeText
    {
        // Only the Data Source key is used; quotes are stripped and '\' turned into '/' because
        // native SQLite does not see MONO_IOMAP.
        public static string FilePath(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(eq + 1).Trim().Trim('\'', '"').Replace('\\', '/');
                }
            }
            return "";
        }

        public static string Sql(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)\s*(;?)\s*$", "SELECT $2 LIMIT $1$3",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s*PRIMARY\s+KEY\b",
                "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        }
    }

    public class SqlCeEngine
    {
        private readonly string path;

        public SqlCeEngine(string connectionString)
        {
            path = SqlCeText.FilePath(connectionString);
        }

        public void CreateDatabase()
        {
            if (File.Exists(path))
            {
                // An existing file gives an IOException in this stub, whereas SQL Server Compact's
                // CreateDatabase throws a SqlCeException.
                throw new IOException("The database file already exists: " + path);
            }
            SqliteConnection.CreateFile(path);
        }
    }

    public class SqlCeConnection : IDisposable
    {
        private readonly SqliteConnection inner;
        // SQLite keeps the file open while a command's statements live; closing ends them, as closing a SQL CE connection does.
        private readonly System.Collections.Generic.List<SqliteCommand> commands = new System.Collections.Generic.List<SqliteCommand>();

        public SqlCeConnection(string connectionString)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = SqlCeText.FilePath(connectionString);
            inner = new SqliteConnection(builder.ToString());
        }

        public void Open()
        {
            inner.Open();
            // The main window and the chart window each keep a connection to the same file.
            using (SqliteCommand pragma = inner.CreateCommand())
            {
                pragma.CommandText = "PRAGMA busy_timeout = 10000;";
                pragma.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            commands.ForEach(command => command.Dispose());
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }

        public SqlCeCommand CreateCommand()
        {
            SqliteCommand command = inner.CreateCommand();
            commands.Add(command);
            return new SqlCeCommand(command);
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand inner;
        private string text;

        internal SqlCeCommand(SqliteCommand inner)
        {
            this.inner = inner;
            Parameters = new SqlCeParameterCollection(inner.Parameters);
        }

        public string CommandText
        {
            get { return text; }
            set
            {
                text = value;
                inner.CommandText = value == null ? null : SqlCeText.Sql(value);
            }
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return inner.ExecuteScalar();
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(inner.ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal SqlCeParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public void Clear()
        {
            inner.Clear();
        }

        /// <summary>
        /// AddWithValue returns nothing in this stub, whereas in SQL Server Compact it returns the
        /// SqlCeParameter it adds.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            inner.Add(new SqliteParameter(parameterName, value));
        }
    }

    // Enumerating yields System.Data.Common.DbDataRecord, one per row.
    public class SqlCeDataReader : IEnumerable, IDisposable
    {
        private readonly SqliteDataReader inner;

        internal SqlCeDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public IEnumerator GetEnumerator()
        {
            return inner.GetEnumerator();
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
