// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// Creates, checks and repairs the database file.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows = 0,
        RecoverCorruptedRows = 1,
        RecoverAllPossibleRows = 2,
        RecoverAllOrFail = 3
    }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        // Fails when the file already exists (also when only the case of its name differs).
        public void CreateDatabase()
        {
            string path = SqlCeConnection.ParseDataSource(LocalConnectionString);
            if (path.Length == 0)
                throw new SqlCeException("The connection string has no Data Source.", 25120, SqlCeException.E_FAIL);
            if (SqlCeConnection.FindFile(path) != null)
                throw new SqlCeException("The database file already exists. [ File name = " + path + " ]", 25114, SqlCeException.E_FAIL);
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir))
                throw new SqlCeException("The path to the database file does not exist. [ File name = " + path + " ]", 25009, SqlCeException.E_FAIL);
            CeFunctions.Register();
            try
            {
                SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
                b.DataSource = path;
                b.Version = 3;
                b.Pooling = false;
                using (SqliteConnection c = new SqliteConnection(b.ToString()))
                {
                    c.Open();
                    // Writes the file header, so the new file is a valid, empty database.
                    using (SqliteCommand cmd = new SqliteCommand("PRAGMA user_version = 1", c)) cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException e) { throw SqlCeException.From(e, null); }
        }

        // True for a file that opens and passes SQLite's integrity check.
        public bool Verify()
        {
            try
            {
                using (SqliteConnection c = SqlCeConnection.OpenFile(SqlCeConnection.ParseDataSource(LocalConnectionString)))
                    return IntegrityOk(c);
            }
            catch (Exception) { return false; }
        }

        public void Repair(string connectionString, RepairOption options)
        {
            string cs = connectionString ?? LocalConnectionString;
            try
            {
                using (SqliteConnection c = SqlCeConnection.OpenFile(SqlCeConnection.ParseDataSource(cs)))
                {
                    // Here Repair only rebuilds the indexes and compacts the file in place. SQL
                    // Server Compact uses the RepairOption to choose which corrupted rows to keep;
                    // here only RecoverAllOrFail has an effect, failing when the integrity check
                    // still finds damage.
                    foreach (string sql in new[] { "REINDEX", "VACUUM" })
                        using (SqliteCommand cmd = new SqliteCommand(sql, c)) cmd.ExecuteNonQuery();
                    if (!IntegrityOk(c) && options == RepairOption.RecoverAllOrFail)
                        throw new SqlCeException("The database file could not be fully recovered.", 25017, SqlCeException.E_FAIL);
                }
            }
            catch (SqliteException e) { throw SqlCeException.From(e, null); }
        }

        private static bool IntegrityOk(SqliteConnection c)
        {
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA integrity_check", c))
                return string.Equals(Convert.ToString(cmd.ExecuteScalar()), "ok", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Dispose does nothing in this stub, since no connection or handle is kept between calls.
        /// SQL Server Compact's engine releases its native resources here.
        /// </summary>
        public void Dispose() { }
    }
}
