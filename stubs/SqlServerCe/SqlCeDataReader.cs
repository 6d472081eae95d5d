// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// Holds the rows of one query, read eagerly, with SQL Server Compact's value types: numeric
// columns as decimal with the column's scale, int as int, datetime as DateTime, COUNT(*) as int,
// NULL as DBNull.Value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly List<object[]> rows;
        private readonly int recordsAffected;
        private int pos = -1;
        private bool closed;
        internal Action OnClose;

        private SqlCeDataReader(string[] names, Type[] types, List<object[]> rows, int recordsAffected)
        {
            this.names = names;
            this.types = types;
            this.rows = rows;
            this.recordsAffected = recordsAffected;
        }

        internal static SqlCeDataReader Load(SqliteDataReader r, List<ColType> inferred, int maxRows)
        {
            int n = r.FieldCount;
            string[] names = new string[n];
            ColType[] ct = new ColType[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = r.GetName(i);
                ct[i] = inferred != null && inferred.Count == n ? inferred[i] : ColType.Unknown;
                if (ct[i].Kind == ColKind.Unknown)
                {
                    string decl = null;
                    try { decl = r.GetDataTypeName(i); } catch (Exception) { }
                    ct[i] = ColType.FromDecl(decl);
                }
            }
            List<object[]> rows = new List<object[]>();
            while (rows.Count < maxRows && r.Read())
            {
                object[] row = new object[n];
                for (int i = 0; i < n; i++) row[i] = Raw(r, i);
                rows.Add(row);
            }
            int affected = r.RecordsAffected;
            Type[] types = new Type[n];
            for (int i = 0; i < n; i++)
            {
                if (ct[i].Kind == ColKind.Unknown) ct[i] = FromValues(rows, i);
                types[i] = ClrType(ct[i]);
                foreach (object[] row in rows) row[i] = Convert(row[i], ct[i]);
            }
            return new SqlCeDataReader(names, types, rows, affected);
        }

        // The stored value as SQLite holds it (long, double, string, byte[] or DBNull).
        private static object Raw(SqliteDataReader r, int i)
        {
            if (r.IsDBNull(i)) return DBNull.Value;
            try
            {
                object v = r.GetValue(i);
                if (v is int || v is short || v is byte) return System.Convert.ToInt64(v);
                if (v is decimal || v is float) return System.Convert.ToDouble(v);
                if (v is bool) return (bool)v ? 1L : 0L;
                return v;
            }
            catch (Exception)
            {
                try { return r.GetString(i); } catch (Exception) { return DBNull.Value; }
            }
        }

        // A column whose type the statement does not tell: judge by what it holds.
        private static ColType FromValues(List<object[]> rows, int i)
        {
            bool any = false, allLong = true, allNumber = true, fitsInt = true;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v is DBNull) continue;
                any = true;
                if (v is long) { if ((long)v > int.MaxValue || (long)v < int.MinValue) fitsInt = false; }
                else allLong = false;
                if (!(v is long || v is double)) allNumber = false;
            }
            if (!any || !allNumber) return new ColType(ColKind.Text, -1);
            if (allLong) return new ColType(fitsInt ? ColKind.Int : ColKind.BigInt, 0);
            return new ColType(ColKind.Decimal, -1);
        }

        private static Type ClrType(ColType t)
        {
            switch (t.Kind)
            {
                case ColKind.Int: return typeof(int);
                case ColKind.BigInt: return typeof(long);
                case ColKind.Decimal: return typeof(decimal);
                case ColKind.Float: return typeof(double);
                case ColKind.DateTime: return typeof(DateTime);
                case ColKind.Bool: return typeof(bool);
                default: return typeof(string);
            }
        }

        private static object Convert(object v, ColType t)
        {
            if (v is DBNull) return v;
            try
            {
                switch (t.Kind)
                {
                    case ColKind.Int:
                        return v is string ? (object)int.Parse(((string)v).Trim(), Values.Inv) : System.Convert.ToInt32(Values.ToDecimal(v));
                    case ColKind.BigInt:
                        return v is string ? (object)long.Parse(((string)v).Trim(), Values.Inv) : System.Convert.ToInt64(Values.ToDecimal(v));
                    case ColKind.Decimal:
                        return Values.WithScale(Values.ToDecimal(v), t.Scale);
                    case ColKind.Float:
                        return System.Convert.ToDouble(Values.ToDecimal(v));
                    case ColKind.DateTime:
                        DateTime d;
                        return Values.TryParseDate(v, out d) ? (object)d : DBNull.Value;
                    case ColKind.Bool:
                        return Values.ToDecimal(v) != 0;
                    default:
                        if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                        return Values.IsNumber(v) ? Values.NumberText(v) : System.Convert.ToString(v, Values.Inv);
                }
            }
            catch (Exception)
            {
                // A value that cannot be read as the column's type (e.g. '' in a numeric column).
                return DBNull.Value;
            }
        }

        private object[] Row
        {
            get
            {
                if (closed) throw new InvalidOperationException("The reader is closed.");
                if (pos < 0 || pos >= rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return rows[pos];
            }
        }

        public override bool Read()
        {
            if (closed) throw new InvalidOperationException("The reader is closed.");
            if (pos < rows.Count) pos++;
            return pos < rows.Count;
        }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            if (OnClose != null) OnClose();
        }

        public override int FieldCount { get { return names.Length; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return recordsAffected; } }
        public override int Depth { get { return 0; } }
        public override bool NextResult() { return false; }

        public override string GetName(int ordinal) { return names[ordinal]; }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override Type GetFieldType(int ordinal) { return types[ordinal]; }
        /// <summary>
        /// Gives the CLR type's name (Int32, Decimal, String and so on) from the types array, not a
        /// SQL type name such as nvarchar or numeric as the real reader does.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return types[ordinal].Name; }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override object GetValue(int ordinal) { return Row[ordinal]; }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, names.Length);
            Array.Copy(Row, values, n);
            return n;
        }

        public override bool IsDBNull(int ordinal) { return Row[ordinal] is DBNull; }
        public override bool GetBoolean(int ordinal) { return System.Convert.ToBoolean(Row[ordinal]); }
        public override byte GetByte(int ordinal) { return System.Convert.ToByte(Row[ordinal]); }
        public override char GetChar(int ordinal) { return System.Convert.ToChar(Row[ordinal]); }
        public override DateTime GetDateTime(int ordinal) { return System.Convert.ToDateTime(Row[ordinal]); }
        public override decimal GetDecimal(int ordinal) { return System.Convert.ToDecimal(Row[ordinal]); }
        public override double GetDouble(int ordinal) { return System.Convert.ToDouble(Row[ordinal]); }
        public override float GetFloat(int ordinal) { return System.Convert.ToSingle(Row[ordinal]); }
        public override Guid GetGuid(int ordinal) { return new Guid(System.Convert.ToString(Row[ordinal])); }
        public override short GetInt16(int ordinal) { return System.Convert.ToInt16(Row[ordinal]); }
        public override int GetInt32(int ordinal) { return System.Convert.ToInt32(Row[ordinal]); }
        public override long GetInt64(int ordinal) { return System.Convert.ToInt64(Row[ordinal]); }
        public override string GetString(int ordinal) { return (string)Row[ordinal]; }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            throw new NotSupportedException("Binary columns are not used by this program.");
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = System.Convert.ToString(Row[ordinal]);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override DataTable GetSchemaTable()
        {
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("NumericPrecision", typeof(short));
            t.Columns.Add("NumericScale", typeof(short));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            t.Columns.Add("IsUnique", typeof(bool));
            t.Columns.Add("IsLong", typeof(bool));
            t.Columns.Add("IsReadOnly", typeof(bool));
            t.Columns.Add("BaseColumnName", typeof(string));
            t.Columns.Add("BaseTableName", typeof(string));
            for (int i = 0; i < names.Length; i++)
                t.Rows.Add(names[i], i, -1, DBNull.Value, DBNull.Value, types[i], true, false, false, false, false, names[i], DBNull.Value);
            return t;
        }
    }
}
