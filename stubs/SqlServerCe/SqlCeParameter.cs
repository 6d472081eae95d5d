// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// Parameters: always named @x and bound by name (without regard to case).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private string name = "";
        private SqlDbType sqlDbType = SqlDbType.NVarChar;

        public SqlCeParameter() { }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            // Unlike SQL Server Compact, giving a value here does not set SqlDbType from that
            // value; it stays NVarChar until set.
            Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType)
        {
            Size = size;
        }

        public SqlDbType SqlDbType { get { return sqlDbType; } set { sqlDbType = value; } }

        public override DbType DbType
        {
            get
            {
                switch (sqlDbType)
                {
                    case SqlDbType.Int: return DbType.Int32;
                    case SqlDbType.BigInt: return DbType.Int64;
                    case SqlDbType.Decimal: return DbType.Decimal;
                    case SqlDbType.DateTime: return DbType.DateTime;
                    case SqlDbType.Float: return DbType.Double;
                    case SqlDbType.Bit: return DbType.Boolean;
                    // Other SqlDbType values, such as Money, UniqueIdentifier or VarBinary, read
                    // back as DbType.String here, where SQL Server Compact gives Currency, Guid or
                    // Binary.
                    default: return DbType.String;
                }
            }
            set
            {
                switch (value)
                {
                    // Int16 and Byte fold into Int, Currency into Decimal, Single into Float, and
                    // Guid or Binary into NVarChar; SQL Server Compact keeps SmallInt, TinyInt,
                    // Money, Real, UniqueIdentifier and VarBinary for these.
                    case DbType.Int32: case DbType.Int16: case DbType.Byte: sqlDbType = SqlDbType.Int; break;
                    case DbType.Int64: sqlDbType = SqlDbType.BigInt; break;
                    case DbType.Decimal: case DbType.Currency: sqlDbType = SqlDbType.Decimal; break;
                    case DbType.DateTime: case DbType.Date: sqlDbType = SqlDbType.DateTime; break;
                    case DbType.Double: case DbType.Single: sqlDbType = SqlDbType.Float; break;
                    case DbType.Boolean: sqlDbType = SqlDbType.Bit; break;
                    default: sqlDbType = SqlDbType.NVarChar; break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override int Size { get; set; }

        /// <summary>
        /// Always goes back to NVarChar, where SQL Server Compact would infer the type from Value
        /// again.
        /// </summary>
        public override void ResetDbType() { sqlDbType = SqlDbType.NVarChar; }

        public override string ToString() { return name; }

        // The value as SQLite gets it. Dates become the text kept in datetime columns, decimals
        // keep their scale as text (SQLite turns it into a number in numeric columns).
        internal object SqliteValue()
        {
            object v = Value;
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is DateTime) return Values.FormatDate((DateTime)v);
            if (v is char) return v.ToString();
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is decimal) return ((decimal)v).ToString(Values.Inv);
            if (v is int || v is long || v is short || v is byte || v is sbyte || v is ushort || v is uint) return Convert.ToInt64(v);
            if (v is ulong) return (double)(ulong)v;
            if (v is double || v is float) return Convert.ToDouble(v);
            if (v is byte[]) return v;
            if (v is Guid) return v.ToString();
            string s = Convert.ToString(v, Values.Inv);
            DateTime d;
            if (sqlDbType == SqlDbType.DateTime && Values.TryParseDate(s, out d)) return Values.FormatDate(d);
            return s;
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        internal SqlCeParameterCollection() { }

        public new SqlCeParameter this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public new SqlCeParameter this[string parameterName]
        {
            get
            {
                int i = IndexOf(parameterName);
                if (i < 0) throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
                return list[i];
            }
            set
            {
                int i = IndexOf(parameterName);
                if (i < 0) list.Add(value); else list[i] = value;
            }
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            list.Add(value);
            return value;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(new SqlCeParameter(parameterName, type));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            return Add(new SqlCeParameter(parameterName, type, size));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter p = new SqlCeParameter(parameterName, value);
            // Only DateTime, decimal and int pick a type here; a long, double or byte[] value
            // keeps NVarChar, where SQL Server Compact infers BigInt, Float or VarBinary.
            if (value is DateTime) p.SqlDbType = SqlDbType.DateTime;
            else if (value is decimal) p.SqlDbType = SqlDbType.Decimal;
            else if (value is int) p.SqlDbType = SqlDbType.Int;
            return Add(p);
        }

        public override int Add(object value)
        {
            list.Add((SqlCeParameter)value);
            return list.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object o in values) Add(o);
        }

        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override int Count { get { return list.Count; } }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        public override int IndexOf(object value) { return list.IndexOf(value as SqlCeParameter); }

        public override int IndexOf(string parameterName)
        {
            string n = Bare(parameterName);
            return list.FindIndex(p => string.Equals(Bare(p.ParameterName), n, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { list.Insert(index, (SqlCeParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { list.Remove(value as SqlCeParameter); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }

        public override void RemoveAt(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i >= 0) list.RemoveAt(i);
        }

        public override object SyncRoot { get { return list; } }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { this[parameterName] = (SqlCeParameter)value; }

        private static string Bare(string name)
        {
            name = name ?? "";
            return name.StartsWith("@") ? name.Substring(1) : name;
        }
    }
}
