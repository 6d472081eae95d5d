// Stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB), written for this project: it works
// directly on the free .dbf tables of sismue\ (see VfpDbf.cs and VfpEngine.cs). Mono's own
// System.Data.OleDb is not implemented (and its OleDbConnection finalizer kills the process), so
// these types, compiled into WFInventario.exe, shadow it (warning CS0436). Only the members the
// program uses are here; the connection string is "Provider=VFPOLEDB;Data Source=<folder>;...".
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3,
        Decimal = 14,
        Char = 129,
        VarChar = 200,
        LongVarChar = 201,
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message) : base(message) { }
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class OleDbConnection : DbConnection
    {
        string connectionString;
        ConnectionState state = ConnectionState.Closed;
        string folder;
        internal VfpSession Session;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { this.connectionString = connectionString; }

        public override string ConnectionString { get { return connectionString ?? ""; } set { connectionString = value; } }
        public override string Database { get { return ""; } }
        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b.ConnectionString = ConnectionString;
                object v;
                return b.TryGetValue("Data Source", out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";
            }
        }
        /// <summary>
        /// The version is a fixed string and is returned even while the connection is closed; the
        /// .NET OleDbConnection asks the provider for it and throws when closed.
        /// </summary>
        public override string ServerVersion { get { return "09.00.0000"; } }
        public override ConnectionState State { get { return state; } }

        public override void Open()
        {
            if (state == ConnectionState.Open) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            string ds = DataSource;
            folder = ds.Length == 0 ? null : VfpFiles.Folder(ds);
            if (folder == null) throw new OleDbException("Invalid path or file name: '" + ds + "'.");
            Session = new VfpSession(folder);
            state = ConnectionState.Open;
        }

        public override void Close()
        {
            if (Session != null) Session.CloseAll();
            Session = null;
            state = ConnectionState.Closed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException("VFP stand-in: ChangeDatabase is not supported."); }
        /// <summary>
        /// Starting a transaction always throws here, while the .NET OleDbConnection begins one
        /// through the provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException("VFP stand-in: transactions are not supported."); }
        protected override DbCommand CreateDbCommand() { return new OleDbCommand(null, this); }
    }

    public sealed class OleDbParameter : DbParameter
    {
        string name = "";
        object value;

        public OleDbParameter() { }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }

        public OleDbType OleDbType { get; set; } = OleDbType.VarChar;
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override object Value { get { return value; } set { this.value = value; } }
        public override DbType DbType
        {
            get
            {
                // Only Integer and Decimal map to their own DbType; every other OleDbType, Char
                // included, reads back as AnsiString, where the .NET class gives Char as
                // AnsiStringFixedLength. Setting DbType likewise keeps only Int32 and Decimal and
                // turns everything else into VarChar.
                switch (OleDbType) { case OleDbType.Integer: return DbType.Int32; case OleDbType.Decimal: return DbType.Decimal; default: return DbType.AnsiString; }
            }
            set { OleDbType = value == DbType.Int32 ? OleDbType.Integer : value == DbType.Decimal ? OleDbType.Decimal : OleDbType.VarChar; }
        }
        /// <summary>
        /// Direction always reads Input and the setter ignores its value, so output and
        /// return-value parameters get nothing back, unlike the .NET parameter, which keeps the
        /// direction it is given.
        /// </summary>
        public override ParameterDirection Direction { get { return ParameterDirection.Input; } set { } }
        public override bool IsNullable { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override void ResetDbType() { OleDbType = OleDbType.VarChar; }

        /// <summary>The value converted to the declared type, as OLE DB bound it.</summary>
        internal object Bound()
        {
            object v = value;
            if (v == null || v is DBNull) return null;
            try
            {
                switch (OleDbType)
                {
                    case OleDbType.Integer: return v is string ? int.Parse(((string)v).Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture) : Convert.ToInt32(v, CultureInfo.InvariantCulture);
                    case OleDbType.Decimal: return v is string ? ParseDecimal((string)v) : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    default: return Convert.ToString(v, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                throw new OleDbException("Parameter '" + name + "': value '" + v + "' cannot be converted to " + OleDbType + ".", e);
            }
        }

        // A decimal written by decimal.ToString() in the current culture ("1234,50") or with a point.
        static decimal ParseDecimal(string s)
        {
            s = s.Trim();
            if (s.IndexOf(',') >= 0 && s.IndexOf('.') < 0) s = s.Replace(',', '.');
            else if (s.IndexOf(',') >= 0) return decimal.Parse(s, NumberStyles.Number, CultureInfo.CurrentCulture);
            return decimal.Parse(s, NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<OleDbParameter> items = new List<OleDbParameter>();
        readonly object sync = new object();

        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type)); }
        public OleDbParameter Add(OleDbParameter p) { items.Add(p); return p; }
        public new OleDbParameter this[string name] { get { return (OleDbParameter)GetParameter(name); } set { SetParameter(name, value); } }
        public new OleDbParameter this[int index] { get { return items[index]; } set { items[index] = value; } }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return sync; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException("An OleDbParameter with ParameterName '" + parameterName + "' is not contained by this OleDbParameterCollection.");
            return items[i];
        }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }

        internal object[] Values() { return items.ConvertAll(p => p.Bound()).ToArray(); }
    }

    public sealed class OleDbCommand : DbCommand
    {
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; }
        /// <summary>
        /// The timeout is stored but nothing in this command reads it, while the .NET command
        /// passes it to the provider.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbParameterCollection Parameters { get { return parameters; } }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        /// <summary>
        /// Cancel and Prepare do nothing here; the .NET command forwards both to the provider.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        VfpSession Session(string what)
        {
            if (Connection == null) throw new InvalidOperationException(what + ": Connection property has not been initialized.");
            if (Connection.State != ConnectionState.Open) throw new InvalidOperationException(what + " requires an open and available Connection. The connection's current state is closed.");
            if (string.IsNullOrWhiteSpace(CommandText)) throw new InvalidOperationException(what + ": CommandText property has not been initialized");
            return Connection.Session;
        }

        bool IsScript
        {
            get
            {
                // Only a stored procedure named ExecScript is accepted and any other name throws,
                // whereas the .NET command sends any procedure call to the provider.
                if (CommandType != CommandType.StoredProcedure) return false;
                if (!string.Equals(CommandText.Trim(), "ExecScript", StringComparison.OrdinalIgnoreCase))
                    throw new NotSupportedException("VFP stand-in: stored procedure '" + CommandText + "' is not supported (only ExecScript).");
                return true;
            }
        }

        // I/O failures come back as provider errors, as they did from VFPOLEDB.
        static T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (IOException e) { throw new OleDbException("File access is denied or the file is in use: " + e.Message, e); }
            catch (UnauthorizedAccessException e) { throw new OleDbException("File access is denied: " + e.Message, e); }
        }

        public override int ExecuteNonQuery()
        {
            VfpSession s = Session("ExecuteNonQuery");
            if (IsScript)
            {
                if (parameters.Count == 0) throw new OleDbException("ExecScript: the script parameter is missing.");
                string script = Convert.ToString(parameters[0].Value, CultureInfo.InvariantCulture) ?? "";
                return Run(() => { s.ExecScript(script); return -1; });
            }
            return Run(() => s.NonQuery(CommandText, parameters.Values()));
        }

        public override object ExecuteScalar()
        {
            VfpSession s = Session("ExecuteScalar");
            if (IsScript) { ExecuteNonQuery(); return null; }
            VfpResult r = Run(() => s.Query(CommandText, parameters.Values()));
            if (r.Rows.Count == 0 || r.Names.Count == 0) return null;
            return r.Rows[0][0] ?? DBNull.Value;
        }

        public new OleDbDataReader ExecuteReader() { return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            VfpSession s = Session("ExecuteReader");
            if (IsScript) throw new NotSupportedException("VFP stand-in: ExecScript returns no rows.");
            return new OleDbDataReader(Run(() => s.Query(CommandText, parameters.Values())));
        }
    }

    public sealed class OleDbDataReader : DbDataReader
    {
        readonly VfpResult result;
        int row = -1;
        bool closed;

        internal OleDbDataReader(VfpResult result) { this.result = result; }

        public override bool Read()
        {
            if (closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            return ++row < result.Rows.Count;
        }
        public override void Close() { closed = true; }
        public override bool NextResult() { row = result.Rows.Count; return false; }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return result.Names.Count; } }
        public override bool HasRows { get { return result.Rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return -1; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override object GetValue(int ordinal)
        {
            if (row < 0 || row >= result.Rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
            return result.Rows[row][ordinal] ?? DBNull.Value;
        }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override string GetName(int ordinal) { return result.Names[ordinal]; }
        public override int GetOrdinal(string name)
        {
            int i = result.Names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }
        public override Type GetFieldType(int ordinal) { return result.Types[ordinal] == typeof(object) ? typeof(string) : result.Types[ordinal]; }
        public override string GetDataTypeName(int ordinal) { return GetFieldType(ordinal).Name; }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { throw new NotSupportedException("VFP stand-in: GUID values are not supported."); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        /// <summary>
        /// GetGuid, GetBytes and GetChars always throw here, while the .NET reader returns GUID,
        /// binary and character data.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { throw new NotSupportedException("VFP stand-in: GetBytes is not supported."); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { throw new NotSupportedException("VFP stand-in: GetChars is not supported."); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        /// <summary>
        /// The schema table has only six columns, with ColumnSize -1, AllowDBNull true and IsKey
        /// false for every column; the .NET reader fills many more columns from the provider's
        /// metadata.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            for (int i = 0; i < FieldCount; i++) t.Rows.Add(GetName(i), i, -1, GetFieldType(i), true, false);
            return t;
        }
    }

    /// <summary>
    /// Only the two constructors are declared; the .NET adapter also takes a command text with a
    /// connection or connection string and exposes typed OleDbCommand properties and row-update
    /// events.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
