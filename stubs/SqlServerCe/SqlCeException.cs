// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// Errors: SqlCeException, SqlCeError, SqlCeErrorCollection, plus the SqlCeTransaction type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeError
    {
        internal SqlCeError(int nativeError, string message, int hresult)
        {
            NativeError = nativeError;
            Message = message;
            HResult = hresult;
        }

        public int NativeError { get; private set; }
        public string Message { get; private set; }
        public int HResult { get; private set; }
        public string Source { get { return "SQL Server Compact stand-in (SQLite)"; } }

        public override string ToString()
        {
            return "SqlCeError: " + Message + " (NativeError " + NativeError + ")";
        }
    }

    public sealed class SqlCeErrorCollection : IEnumerable<SqlCeError>
    {
        private readonly List<SqlCeError> list = new List<SqlCeError>();

        internal void Add(SqlCeError e) { list.Add(e); }

        public int Count { get { return list.Count; } }
        public SqlCeError this[int index] { get { return list[index]; } }
        public IEnumerator<SqlCeError> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    [Serializable]
    public class SqlCeException : DbException
    {
        // E_FAIL: what SQL Server Compact reports for a file it cannot open or read.
        internal const int E_FAIL = -2147467259;
        // DB_E_ERRORSINCOMMAND: any other failure of a statement.
        internal const int E_COMMAND = -2147217900;
        // DB_E_INTEGRITYVIOLATION: a key or NOT NULL constraint.
        internal const int E_INTEGRITY = -2147217873;

        public const int DuplicateKey = 25016;
        public const int NullNotAllowed = 25005;

        private readonly SqlCeErrorCollection errors = new SqlCeErrorCollection();

        internal SqlCeException(string message, int nativeError, int hresult, Exception inner)
            : base(message, inner)
        {
            HResult = hresult;
            errors.Add(new SqlCeError(nativeError, message, hresult));
        }

        internal SqlCeException(string message, int nativeError, int hresult)
            : this(message, nativeError, hresult, null)
        {
        }

        /// <summary>
        /// In this stub the collection always holds exactly one error, built from the constructor's
        /// arguments. SQL Server Compact can report several.
        /// </summary>
        public SqlCeErrorCollection Errors { get { return errors; } }

        public int NativeError { get { return errors.Count > 0 ? errors[0].NativeError : 0; } }

        /// <summary>
        /// Source is a fixed text here, not the provider name that SQL Server Compact reports.
        /// </summary>
        public override string Source { get { return "SQL Server Compact stand-in (SQLite)"; } }

        // Turns an SQLite failure into the error SQL Server Compact would raise.
        internal static SqlCeException From(SqliteException e, string sql)
        {
            string msg = e.Message ?? "";
            string where = sql == null ? "" : " [ SQL = " + sql.Trim() + " ]";
            // Only these SQLite codes get a specific SQL Server Compact number; every other code
            // becomes 25501, and only that case appends the statement text. A constraint failure
            // whose message lacks NOT NULL is always reported as DuplicateKey.
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.Constraint:
                    if (msg.IndexOf("NOT NULL", StringComparison.OrdinalIgnoreCase) >= 0)
                        return new SqlCeException("The column cannot contain null values. [ " + Detail(msg) + " ]", NullNotAllowed, E_INTEGRITY, e);
                    return new SqlCeException("A duplicate value cannot be inserted into a unique index. [ " + Detail(msg) + " ]", DuplicateKey, E_INTEGRITY, e);
                case SQLiteErrorCode.Corrupt:
                case SQLiteErrorCode.NotADatabase:
                case SQLiteErrorCode.Format:
                    return new SqlCeException("The database file may be corrupted. [ " + Detail(msg) + " ]", 25017, E_FAIL, e);
                case SQLiteErrorCode.CantOpen:
                case SQLiteErrorCode.IOErr:
                case SQLiteErrorCode.Perm:
                case SQLiteErrorCode.ReadOnly:
                case SQLiteErrorCode.Full:
                    return new SqlCeException("The database file cannot be opened or written. [ " + Detail(msg) + " ]", 25039, E_FAIL, e);
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked:
                    return new SqlCeException("The database file is locked. [ " + Detail(msg) + " ]", 25090, E_FAIL, e);
                default:
                    return new SqlCeException("There was an error in the SQL statement. [ " + Detail(msg) + " ]" + where, 25501, E_COMMAND, e);
            }
        }

        private static string Detail(string msg)
        {
            // Mono.Data.Sqlite puts a stock text on the first line; the detail follows.
            string[] lines = msg.Replace("\r", "").Split('\n');
            return lines[lines.Length - 1].Trim();
        }
    }

    // SQL Server Compact transaction type. The program only declares and passes null values of
    // it; every statement autocommits.
    public sealed class SqlCeTransaction
    {
        private SqlCeTransaction() { }
    }
}
