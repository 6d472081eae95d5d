// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// SQLite functions and collations that give SQL Server Compact results, and the value
// conversions shared by the other classes. SQLite calls these through native callbacks, where
// an exception would take the process down, so none of them lets one escape.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal static class Values
    {
        internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly CompareInfo Cmp = CultureInfo.InvariantCulture.CompareInfo;
        private static readonly CultureInfo EsAr = MakeCulture("es-AR");

        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "yyyyMMdd HH:mm", "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss", "d/M/yyyy H:mm:ss",
            "dd/MM/yyyy HH:mm", "d/M/yyyy H:mm", "dd-MM-yyyy", "d-M-yyyy", "yyyy/MM/dd",
            "yyyy/MM/dd HH:mm:ss"
        };

        private static CultureInfo MakeCulture(string name)
        {
            try { return CultureInfo.GetCultureInfo(name); }
            catch (Exception) { return CultureInfo.InvariantCulture; }
        }

        // SQL Server Compact's default collation: case-blind, accent-sensitive, and trailing
        // blanks do not count.
        internal static int CompareText(string a, string b)
        {
            a = (a ?? "").TrimEnd(' ');
            b = (b ?? "").TrimEnd(' ');
            int r = Cmp.Compare(a, b, CompareOptions.IgnoreCase);
            return r < 0 ? -1 : (r > 0 ? 1 : 0);
        }

        // Datetime columns keep this text; it sorts in date order.
        internal static string FormatDate(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
        }

        internal static bool TryParseDate(object v, out DateTime d)
        {
            d = DateTime.MinValue;
            if (v == null || v is DBNull) return false;
            if (v is DateTime) { d = (DateTime)v; return true; }
            if (v is long || v is int)
                v = Convert.ToInt64(v).ToString(Inv);
            string s = v as string;
            if (s == null) return false;
            s = s.Trim();
            if (s.Length == 0) return false;
            if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            string t = s.Replace("a. m.", "AM").Replace("p. m.", "PM").Replace("a.m.", "AM").Replace("p.m.", "PM");
            if (DateTime.TryParseExact(t, new[] { "d/M/yyyy h:mm:ss tt", "d/M/yyyy hh:mm:ss tt", "d/M/yyyy h:mm tt" }, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            if (DateTime.TryParse(s, EsAr, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
            return DateTime.TryParse(t, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        internal static bool TryParseNumber(string s, out decimal d)
        {
            return decimal.TryParse((s ?? "").Trim(), NumberStyles.Float, Inv, out d);
        }

        internal static decimal WithScale(decimal d, int scale)
        {
            if (scale < 0) return d;
            if (scale > 28) scale = 28;
            d = Math.Round(d, scale, MidpointRounding.AwayFromZero);
            // Adding a zero that has the wanted scale sets the scale (12.5 -> 12.50).
            return d + new decimal(0, 0, 0, false, (byte)scale);
        }

        internal static decimal ToDecimal(object v)
        {
            if (v is double) return (decimal)(double)v;
            if (v is float) return (decimal)(float)v;
            if (v is string)
            {
                decimal d;
                if (TryParseNumber((string)v, out d)) return d;
                throw new FormatException("Not a number: " + v);
            }
            return Convert.ToDecimal(v, Inv);
        }

        internal static string NumberText(object v)
        {
            if (v is double) return ((double)v).ToString("R", Inv);
            if (v is decimal) return ((decimal)v).ToString(Inv);
            if (v is IFormattable) return ((IFormattable)v).ToString(null, Inv);
            return Convert.ToString(v, Inv);
        }

        internal static bool IsNull(object v) { return v == null || v is DBNull; }
        internal static bool IsNumber(object v) { return v is long || v is int || v is double || v is decimal; }
    }

    // Text collation used on every nvarchar/nchar column.
    [SqliteFunction(Name = "CE", FuncType = FunctionType.Collation)]
    internal sealed class CeTextCollation : SqliteFunction
    {
        public override int Compare(string a, string b)
        {
            try { return Values.CompareText(a, b); }
            catch (Exception) { return string.CompareOrdinal(a, b); }
        }
    }

    // Collation of datetime columns: values that read as dates compare as dates, so
    // '20240105', '05/01/2024' and '2024-01-05 00:00:00.000' are the same day.
    [SqliteFunction(Name = "CEDATE", FuncType = FunctionType.Collation)]
    internal sealed class CeDateCollation : SqliteFunction
    {
        public override int Compare(string a, string b)
        {
            try
            {
                // Text written by this stand-in sorts as it is.
                if (Canonical(a) && Canonical(b)) return string.CompareOrdinal(a, b);
                DateTime x, y;
                bool okx = Values.TryParseDate(a, out x), oky = Values.TryParseDate(b, out y);
                if (okx && oky) return x.CompareTo(y);
                if (okx != oky) return okx ? -1 : 1;
                return string.CompareOrdinal(a, b);
            }
            catch (Exception) { return string.CompareOrdinal(a, b); }
        }

        private static bool Canonical(string s)
        {
            return s != null && s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[19] == '.';
        }
    }

    // a + b: joins when both sides are text (or the text side is not a number), adds otherwise.
    [SqliteFunction(Name = "ce_add", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class CeAddFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            try { return Add(args[0], args[1]); }
            catch (Exception) { return null; }
        }

        internal static object Add(object a, object b)
        {
            if (Values.IsNull(a) || Values.IsNull(b)) return null;
            decimal da, db;
            // When a number meets text that does not read as a number, the two are joined as text.
            // SQL Server Compact would instead convert the text to the number's type and raise a
            // conversion error. Any exception here yields NULL rather than an error.
            if ((!Values.IsNumber(a) && !Values.IsNumber(b)) || !TryNumber(a, out da) || !TryNumber(b, out db))
                return Text(a) + Text(b);
            decimal r = da + db;
            if (IsInteger(a) && IsInteger(b) && Math.Abs(r) < long.MaxValue) return (long)r;
            return (double)r;
        }

        private static string Text(object v)
        {
            return Values.IsNumber(v) ? Values.NumberText(v) : Convert.ToString(v, Values.Inv);
        }

        private static bool TryNumber(object v, out decimal d)
        {
            d = 0;
            if (v is string) return Values.TryParseNumber((string)v, out d);
            if (!Values.IsNumber(v)) return false;
            d = Values.ToDecimal(v);
            return true;
        }

        private static bool IsInteger(object v)
        {
            if (v is long || v is int) return true;
            string s = v as string;
            long l;
            return s != null && long.TryParse(s.Trim(), NumberStyles.Integer, Values.Inv, out l);
        }
    }

    // CAST(x AS nvarchar[(n)]): numbers keep the column's scale (numeric(18,2) 12.5 -> '12.50').
    [SqliteFunction(Name = "ce_str", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal sealed class CeStrFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            try
            {
                object v = args[0];
                if (Values.IsNull(v)) return null;
                int scale = Convert.ToInt32(args[1]), len = Convert.ToInt32(args[2]);
                string s;
                if (v is long && scale > 0) s = Values.WithScale((long)v, scale).ToString(Values.Inv);
                else if (v is double)
                    s = scale >= 0 ? Values.WithScale((decimal)(double)v, scale).ToString(Values.Inv)
                                   : ((double)v).ToString("0.###############", Values.Inv);
                else s = Convert.ToString(v, Values.Inv);
                if (len > 0 && s.Length > len) s = s.Substring(0, len);
                return s;
            }
            catch (Exception) { return null; }
        }
    }

    // CAST/CONVERT to a number, and any value stored into a numeric column: text is read with
    // '.' as the decimal point and the value is rounded to the scale (-1 = no rounding).
    [SqliteFunction(Name = "ce_num", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class CeNumFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            try { return ToNumber(args[0], Convert.ToInt32(args[1])); }
            catch (Exception) { return null; }
        }

        internal static object ToNumber(object v, int scale)
        {
            if (Values.IsNull(v)) return null;
            if (v is long) return v;
            decimal d;
            if (v is double)
            {
                if (scale < 0) return v;
                d = (decimal)(double)v;
            }
            else if (v is string)
            {
                // Text that is not a number gives NULL here, where SQL Server Compact raises a
                // conversion error. Any other failure in Invoke also becomes NULL.
                if (!Values.TryParseNumber((string)v, out d)) return null;
                if (scale < 0) return (double)d;
            }
            else return null;
            d = Math.Round(d, scale, MidpointRounding.AwayFromZero);
            if (scale == 0 && Math.Abs(d) < long.MaxValue) return (long)d;
            return (double)d;
        }
    }

    // Any value stored into a datetime column becomes 'yyyy-MM-dd HH:mm:ss.fff'; '' is
    // 1900-01-01 as in SQL Server Compact. Text that is no date is kept as it is.
    [SqliteFunction(Name = "ce_dt", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class CeDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            try
            {
                object v = args[0];
                if (Values.IsNull(v)) return null;
                if (v is string && ((string)v).Trim().Length == 0) return Values.FormatDate(new DateTime(1900, 1, 1));
                DateTime d;
                if (Values.TryParseDate(v, out d)) return Values.FormatDate(d);
                // SQL Server Compact rejects a value that is no date; this stub keeps it, and
                // CeDateCollation then sorts it after every value that reads as a date.
                return v is string ? v : Convert.ToString(v, Values.Inv);
            }
            catch (Exception) { return null; }
        }
    }

    // x LIKE pattern with SQL Server wildcards (% _ [set] [^set]), case-blind for all letters.
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class CeLikeFunction : SqliteFunction
    {
        private static readonly Dictionary<string, Regex> cache = new Dictionary<string, Regex>();

        /// <summary>
        /// Only the two-argument form is registered, so this function does not handle the ESCAPE
        /// clause that SQL Server Compact's LIKE accepts.
        /// </summary>
        public override object Invoke(object[] args)
        {
            try
            {
                // SQLite calls like(pattern, value).
                if (Values.IsNull(args[0]) || Values.IsNull(args[1])) return null;
                string pattern = Values.IsNumber(args[0]) ? Values.NumberText(args[0]) : Convert.ToString(args[0], Values.Inv);
                string value = Values.IsNumber(args[1]) ? Values.NumberText(args[1]) : Convert.ToString(args[1], Values.Inv);
                return GetRegex(pattern).IsMatch(value) ? 1L : 0L;
            }
            catch (Exception) { return null; }
        }

        private static Regex GetRegex(string pattern)
        {
            lock (cache)
            {
                Regex r;
                if (cache.TryGetValue(pattern, out r)) return r;
                if (cache.Count > 500) cache.Clear();
                StringBuilder sb = new StringBuilder("^");
                for (int i = 0; i < pattern.Length; i++)
                {
                    char c = pattern[i];
                    int close = c == '[' ? pattern.IndexOf(']', i + 2) : -1;
                    if (c == '%') sb.Append("(?:.|\\n)*");
                    else if (c == '_') sb.Append("(?:.|\\n)");
                    else if (c == '[' && close > 0)
                    {
                        string set = pattern.Substring(i + 1, close - i - 1);
                        sb.Append('[');
                        if (set.StartsWith("^")) { sb.Append('^'); set = set.Substring(1); }
                        foreach (char s in set)
                            sb.Append(s == '-' ? "-" : Regex.Escape(s.ToString()).Replace("]", "\\]"));
                        sb.Append(']');
                        i = close;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                sb.Append('$');
                r = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
                cache[pattern] = r;
                return r;
            }
        }
    }

    internal static class CeFunctions
    {
        private static bool registered;

        // Registers the functions once; Mono.Data.Sqlite binds them to every connection it opens.
        internal static void Register()
        {
            lock (typeof(CeFunctions))
            {
                if (registered) return;
                registered = true;
                Type[] types = { typeof(CeTextCollation), typeof(CeDateCollation), typeof(CeAddFunction), typeof(CeStrFunction),
                                 typeof(CeNumFunction), typeof(CeDateFunction), typeof(CeLikeFunction) };
                foreach (Type t in types) SqliteFunction.RegisterFunction(t);
            }
        }
    }
}
