// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// One .sdf file is one SQLite database file.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = "";
        private SqliteConnection sqlite;
        private SchemaCache schema;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (sqlite != null) throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                connectionString = value ?? "";
            }
        }

        public override string DataSource { get { return ParseDataSource(connectionString); } }
        public override string Database { get { return DataSource; } }
        /// <summary>
        /// A fixed "4.0" plus the SQLite library's version, where the real SqlCeConnection reports
        /// the build of the SQL Server Compact engine it has loaded.
        /// </summary>
        public override string ServerVersion { get { return "4.0 (SQLite " + SqliteConnection.SQLiteVersion + ")"; } }
        public override ConnectionState State { get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public override void Open()
        {
            if (sqlite != null) throw new InvalidOperationException("The connection is already open.");
            sqlite = OpenFile(DataSource);
            schema = new SchemaCache(sqlite);
        }

        public override void Close()
        {
            if (sqlite == null) return;
            try { sqlite.Close(); sqlite.Dispose(); }
            finally { sqlite = null; schema = null; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("Transactions are not part of this SQL Server Compact stand-in.");
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("ChangeDatabase is not supported by SQL Server Compact.");
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (sqlite == null) throw new InvalidOperationException("The command requires an open and available connection. The connection's current state is Closed.");
                return sqlite;
            }
        }

        internal SchemaCache Schema { get { return schema; } }

        // ---- shared with SqlCeEngine ----

        // Reads "Data Source=<path>;Max Database Size=4091"; other keys are ignored.
        internal static string ParseDataSource(string connStr)
        {
            foreach (string part in (connStr ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim().Replace(" ", "").ToLowerInvariant();
                if (key != "datasource") continue;
                string path = part.Substring(eq + 1).Trim().Trim('"', '\'');
                path = path.Replace("|DataDirectory|", AppDomain.CurrentDomain.BaseDirectory);
                if (Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
                return path;
            }
            return "";
        }

        // Windows matches file names without regard to case; do the same here.
        internal static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (File.Exists(path)) return path;
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                string name = Path.GetFileName(path);
                if (!Directory.Exists(dir)) return null;
                foreach (string f in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            }
            catch (Exception) { }
            return null;
        }

        internal static SqliteConnection OpenFile(string dataSource)
        {
            string file = FindFile(dataSource);
            if (file == null)
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + dataSource + " ]", 25046, SqlCeException.E_FAIL);
            CeFunctions.Register();
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = file;
            b.Version = 3;
            b.Pooling = false;
            b.DefaultTimeout = 30;
            b.SyncMode = SynchronizationModes.Normal;
            SqliteConnection c = new SqliteConnection(b.ToString());
            try
            {
                c.Open();
                // SQLite reads the file lazily; touch it now so a damaged file fails at Open, as
                // with SQL Server Compact.
                using (SqliteCommand probe = new SqliteCommand("SELECT count(*) FROM sqlite_master", c))
                    probe.ExecuteScalar();
                return c;
            }
            catch (SqliteException e)
            {
                c.Dispose();
                throw SqlCeException.From(e, null);
            }
        }
    }
}
