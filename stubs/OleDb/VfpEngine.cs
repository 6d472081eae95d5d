// Stand-in for the Visual FoxPro OLE DB provider (VFPOLEDB), written for this project: it works
// directly on the free .dbf tables of sismue\. This file is the language: the ExecScript commands
// and the VFP SQL that WFInventario sends (SELECT with WHERE/ORDER BY/COUNT/SUM/CAST/RECNO(),
// INSERT ... VALUES with positional ? parameters, INSERT ... SELECT), with VFP's defaults
// SET DELETED ON, SET EXACT/ANSI OFF, SET DATE AMERICAN.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
    internal sealed class VfpTok
    {
        public char Kind;      // I ident, N number, S string, P '?', O operator/punctuation, E end
        public string Text;
        public override string ToString() { return Text; }
    }

    internal sealed class VfpLexer
    {
        readonly List<VfpTok> toks = new List<VfpTok>();
        int pos;

        public VfpLexer(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int st = i;
                if (char.IsLetter(c) || c == '_')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    Add('I', s.Substring(st, i - st));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                    if (i + 1 < s.Length && s[i] == '.' && char.IsDigit(s[i + 1])) { i++; while (i < s.Length && char.IsDigit(s[i])) i++; }
                    else if (i < s.Length && s[i] == '.' && (i + 1 == s.Length || !char.IsLetter(s[i + 1]))) i++;
                    Add('N', s.Substring(st, i - st));
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    char end = c == '[' ? ']' : c;
                    int e = s.IndexOf(end, i + 1);
                    if (e < 0) throw new OleDbException("Missing string delimiter: " + s.Substring(st));
                    Add('S', s.Substring(i + 1, e - i - 1));
                    i = e + 1;
                }
                else if (c == '?') { Add('P', "?"); i++; }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    // Only these operator characters are tokenized, so $ (contained in), %
                    // (modulus), ^, a lone ! for NOT, strict date literals in braces, a trailing
                    // && comment and ; line continuation all raise a syntax error here, while VFP
                    // accepts each of them.
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "==") { Add('O', two); i += 2; }
                    else if ("=<>#(),+-*/.".IndexOf(c) >= 0) { Add('O', c.ToString()); i++; }
                    else throw new OleDbException("Syntax error near '" + s.Substring(st) + "'.");
                }
            }
            Add('E', "");
        }

        void Add(char k, string t) { toks.Add(new VfpTok { Kind = k, Text = t }); }

        public VfpTok Peek { get { return toks[pos]; } }
        public VfpTok PeekAt(int n) { return toks[Math.Min(pos + n, toks.Count - 1)]; }
        public VfpTok Next() { return toks[pos < toks.Count - 1 ? pos++ : pos]; }
        public bool AtEnd { get { return Peek.Kind == 'E'; } }
        public string Rest { get { var sb = new StringBuilder(); for (int i = pos; i < toks.Count; i++) sb.Append(toks[i].Text).Append(' '); return sb.ToString().Trim(); } }

        /// <summary>Keyword test; VFP accepts a command word cut down to four letters.</summary>
        public static bool Is(VfpTok t, string kw)
        {
            if (t.Kind != 'I') return false;
            string w = t.Text.ToUpperInvariant();
            return w == kw || (w.Length >= 4 && kw.Length > 4 && kw.StartsWith(w, StringComparison.Ordinal));
        }
        public bool IsKw(string kw) { return Is(Peek, kw); }
        public bool Accept(string kw) { if (IsKw(kw)) { pos++; return true; } return false; }
        public bool AcceptOp(string op) { if (Peek.Kind == 'O' && Peek.Text == op) { pos++; return true; } return false; }
        public void ExpectOp(string op) { if (!AcceptOp(op)) throw new OleDbException("Syntax error: '" + op + "' expected near '" + Rest + "'."); }
        public void ExpectKw(string kw) { if (!Accept(kw)) throw new OleDbException("Syntax error: " + kw + " expected near '" + Rest + "'."); }
        public string Ident()
        {
            if (Peek.Kind != 'I') throw new OleDbException("Syntax error: name expected near '" + Rest + "'.");
            return Next().Text;
        }
    }

    /// <summary>Evaluation context: the current record of the current table, and the parameters.</summary>
    internal sealed class VfpCtx
    {
        public VfpTable Table;
        public byte[] Rec;
        public int Recno;
        public object[] Params;
    }

    internal abstract class VfpExpr
    {
        public abstract object Eval(VfpCtx c);
        public virtual Type ResultType(VfpTable t) { return typeof(object); }
        public virtual string ColumnName { get { return null; } }
        public virtual bool IsAggregate { get { return false; } }
    }

    internal sealed class VfpConst : VfpExpr
    {
        internal readonly object v;
        public VfpConst(object v) { this.v = v; }
        public override object Eval(VfpCtx c) { return v; }
        public override Type ResultType(VfpTable t) { return v == null ? typeof(object) : v.GetType(); }
    }

    internal sealed class VfpParam : VfpExpr
    {
        readonly int index;
        public VfpParam(int i) { index = i; }
        public override object Eval(VfpCtx c)
        {
            if (c.Params == null || index >= c.Params.Length)
                throw new OleDbException("SQL: Too few parameters supplied: '?' number " + (index + 1) + " has no value.");
            return c.Params[index];
        }
    }

    internal sealed class VfpFieldRef : VfpExpr
    {
        readonly string name;
        public VfpFieldRef(string n) { name = n.ToLowerInvariant(); }
        public override string ColumnName { get { return name; } }
        VfpField Resolve(VfpTable t)
        {
            VfpField f = t == null ? null : t.Field(name);
            if (f == null) throw new OleDbException("SQL: Column '" + name.ToUpperInvariant() + "' is not found.");
            return f;
        }
        public override object Eval(VfpCtx c) { return c.Table.Get(c.Rec, Resolve(c.Table)); }
        public override Type ResultType(VfpTable t) { return VfpEval.ClrType(Resolve(t)); }
    }

    internal sealed class VfpUnary : VfpExpr
    {
        readonly string op; readonly VfpExpr e;
        public VfpUnary(string op, VfpExpr e) { this.op = op; this.e = e; }
        public override object Eval(VfpCtx c)
        {
            object v = e.Eval(c);
            if (op == "NOT") return v is bool ? (object)!(bool)v : null;
            if (v == null) return null;
            return -VfpEval.Num(v);
        }
        public override Type ResultType(VfpTable t) { return op == "NOT" ? typeof(bool) : typeof(decimal); }
    }

    internal sealed class VfpBinary : VfpExpr
    {
        internal readonly string op; internal readonly VfpExpr l, r;
        public VfpBinary(string op, VfpExpr l, VfpExpr r) { this.op = op; this.l = l; this.r = r; }
        public override object Eval(VfpCtx c)
        {
            if (op == "AND")
            {
                object a = l.Eval(c);
                if (a is bool && !(bool)a) return false;
                object b = r.Eval(c);
                if (b is bool && !(bool)b) return false;
                return a is bool && b is bool ? (object)true : null;
            }
            if (op == "OR")
            {
                object a = l.Eval(c);
                if (a is bool && (bool)a) return true;
                object b = r.Eval(c);
                if (b is bool && (bool)b) return true;
                return a is bool && b is bool ? (object)false : null;
            }
            object x = l.Eval(c), y = r.Eval(c);
            switch (op)
            {
                case "+":
                    if (x == null || y == null) return null;
                    if (x is string && y is string) return (string)x + (string)y;
                    // Dates and datetimes both arrive as DateTime, so + always adds days; in VFP a
                    // number added to a datetime counts seconds, and only a date adds days.
                    if (x is DateTime) return ((DateTime)x).AddDays((double)VfpEval.Num(y));
                    return VfpEval.Num(x) + VfpEval.Num(y);
                // Num throws on a DateTime, so date - 1 and date1 - date2 raise a type mismatch in
                // this stub, whereas VFP gives a date and a day count.
                case "-": return x == null || y == null ? null : (object)(VfpEval.Num(x) - VfpEval.Num(y));
                case "*": return x == null || y == null ? null : (object)(VfpEval.Num(x) * VfpEval.Num(y));
                case "/": return x == null || y == null ? null : (object)(VfpEval.Num(x) / VfpEval.Num(y));
                default: return VfpEval.Compare(op, x, y);
            }
        }
        public override Type ResultType(VfpTable t)
        {
            if (op == "+" || op == "-" || op == "*" || op == "/")
            {
                Type a = l.ResultType(t);
                return a == typeof(string) || a == typeof(DateTime) ? a : typeof(decimal);
            }
            return typeof(bool);
        }
    }

    internal sealed class VfpBetween : VfpExpr
    {
        internal readonly VfpExpr x, a, b; internal readonly bool not;
        public VfpBetween(VfpExpr x, VfpExpr a, VfpExpr b, bool not) { this.x = x; this.a = a; this.b = b; this.not = not; }
        public override object Eval(VfpCtx c)
        {
            object v = x.Eval(c);
            object lo = VfpEval.Compare(">=", v, a.Eval(c)), hi = VfpEval.Compare("<=", v, b.Eval(c));
            if (!(lo is bool) || !(hi is bool)) return null;
            return ((bool)lo && (bool)hi) != not;
        }
        public override Type ResultType(VfpTable t) { return typeof(bool); }
    }

    internal sealed class VfpIsNull : VfpExpr
    {
        readonly VfpExpr x; readonly bool not;
        public VfpIsNull(VfpExpr x, bool not) { this.x = x; this.not = not; }
        public override object Eval(VfpCtx c) { return (x.Eval(c) == null) != not; }
        public override Type ResultType(VfpTable t) { return typeof(bool); }
    }

    internal sealed class VfpIn : VfpExpr
    {
        readonly VfpExpr x; readonly List<VfpExpr> list; readonly bool not;
        public VfpIn(VfpExpr x, List<VfpExpr> list, bool not) { this.x = x; this.list = list; this.not = not; }
        public override object Eval(VfpCtx c)
        {
            object v = x.Eval(c);
            if (v == null) return null;
            foreach (VfpExpr e in list) if (VfpEval.Compare("=", v, e.Eval(c)) as bool? == true) return !not;
            return not;
        }
        public override Type ResultType(VfpTable t) { return typeof(bool); }
    }

    internal sealed class VfpCast : VfpExpr
    {
        readonly VfpExpr x; readonly string type; readonly int width, dec;
        public VfpCast(VfpExpr x, string type, int width, int dec) { this.x = x; this.type = type; this.width = width; this.dec = dec; }
        public override string ColumnName { get { return x.ColumnName; } }
        public override object Eval(VfpCtx c)
        {
            object v = x.Eval(c);
            if (v == null) return null;
            switch (type)
            {
                case "I": return (int)decimal.Truncate(v is string ? VfpEval.Val((string)v) : VfpEval.Num(v));
                case "N": return Math.Round(v is string ? VfpEval.Val((string)v) : VfpEval.Num(v), dec);
                case "C":
                    {
                        string s = VfpEval.Str(v);
                        return width > 0 ? (s.Length > width ? s.Substring(0, width) : s.PadRight(width)) : s;
                    }
                case "D": return v is DateTime ? (object)((DateTime)v).Date : VfpEval.Ctod(VfpEval.Str(v));
                default: return v is DateTime ? v : VfpEval.Ctod(VfpEval.Str(v));
            }
        }
        public override Type ResultType(VfpTable t)
        {
            switch (type) { case "I": return typeof(int); case "N": return typeof(decimal); case "C": return typeof(string); default: return typeof(DateTime); }
        }
    }

    internal sealed class VfpFunc : VfpExpr
    {
        internal readonly string name; internal readonly List<VfpExpr> args;
        public VfpFunc(string name, List<VfpExpr> args)
        {
            this.name = name; this.args = args;
            int n = args.Count;
            bool ok;
            switch (name)
            {
                case "RECNO": ok = n <= 1; break;
                case "BETWEEN": ok = n == 3; break;
                // DATETIME() with no arguments is rejected here, while VFP returns the current
                // date and time for it.
                case "DATETIME": ok = n == 3 || n == 6; break;
                case "DATE": ok = n == 0 || n == 3; break;
                case "CTOD": case "CHR": case "VAL": ok = n == 1; break;
                // Only RECNO, BETWEEN, DATETIME, DATE, CTOD, CHR and VAL are accepted. Any other
                // name throws, including ALLTRIM, UPPER and the SQL aggregates MAX, MIN and AVG,
                // all of which VFP supports.
                default: throw new NotSupportedException("VFP stand-in: function " + name + "() is not supported.");
            }
            if (!ok) throw new OleDbException("Function argument value, type, or count is invalid: " + name + "().");
        }
        public override object Eval(VfpCtx c)
        {
            switch (name)
            {
                case "RECNO": return (decimal)c.Recno;
                case "BETWEEN":
                    {
                        object v = args[0].Eval(c);
                        object lo = VfpEval.Compare(">=", v, args[1].Eval(c)), hi = VfpEval.Compare("<=", v, args[2].Eval(c));
                        return lo is bool && hi is bool ? (object)((bool)lo && (bool)hi) : null;
                    }
                case "DATETIME":
                case "DATE":
                    {
                        if (args.Count == 0) return DateTime.Today;
                        int[] p = new int[6];
                        for (int i = 0; i < args.Count; i++) p[i] = (int)VfpEval.Num(args[i].Eval(c));
                        try { return new DateTime(p[0], p[1], p[2], p[3], p[4], p[5]); }
                        catch (ArgumentException) { throw new OleDbException("Invalid date in " + name + "()."); }
                    }
                case "CTOD": return VfpEval.Ctod(VfpEval.Str(args[0].Eval(c)));
                case "CHR":
                    {
                        int n = (int)VfpEval.Num(args[0].Eval(c));
                        if (n < 0 || n > 255) throw new OleDbException("CHR(): value out of range.");
                        return n < 128 ? ((char)n).ToString() : Encoding.GetEncoding(1252).GetString(new[] { (byte)n });
                    }
                default: return VfpEval.Val(VfpEval.Str(args[0].Eval(c)));
            }
        }
        public override Type ResultType(VfpTable t)
        {
            switch (name) { case "BETWEEN": return typeof(bool); case "CHR": return typeof(string); case "RECNO": case "VAL": return typeof(decimal); default: return typeof(DateTime); }
        }
    }

    internal sealed class VfpAggregate : VfpExpr
    {
        public readonly string Kind; public readonly VfpExpr Arg;   // Arg null = COUNT(*)
        public VfpAggregate(string kind, VfpExpr arg) { Kind = kind; Arg = arg; }
        public override bool IsAggregate { get { return true; } }
        public override string ColumnName { get { return Kind == "COUNT" ? "cnt" : "sum_" + (Arg.ColumnName ?? "exp"); } }
        public override object Eval(VfpCtx c) { throw new OleDbException("Invalid use of an aggregate function."); }
        public override Type ResultType(VfpTable t) { return Kind == "COUNT" ? typeof(int) : typeof(decimal); }
    }

    /// <summary>Value rules of VFP with its defaults (SET EXACT OFF, SET ANSI OFF, machine collation).</summary>
    internal static class VfpEval
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static Type ClrType(VfpField f)
        {
            switch (f.Type)
            {
                case 'N': case 'F': case 'Y': return typeof(decimal);
                case 'D': case 'T': return typeof(DateTime);
                case 'L': return typeof(bool);
                case 'I': return typeof(int);
                default: return f.Type == 'B' && f.Length == 8 ? typeof(double) : typeof(string);
            }
        }

        public static decimal Num(object v)
        {
            if (v is decimal) return (decimal)v;
            if (v is int || v is long || v is double || v is short || v is float) return Convert.ToDecimal(v, Inv);
            // Strings are read with VAL and logicals as 1 or 0. So "5" * 2 gives 10, and a string
            // compared with a number compares their VAL (see Compare's last branch). VFP raises
            // "Operator/operand type mismatch" for these mixed types.
            if (v is string) return Val((string)v);
            if (v is bool) return (bool)v ? 1 : 0;
            throw new OleDbException("Operator/operand type mismatch.");
        }

        /// <summary>VAL(): the leading number of a string, 0 when there is none.</summary>
        public static decimal Val(string s)
        {
            s = s.TrimStart();
            int i = 0;
            if (i < s.Length && (s[i] == '-' || s[i] == '+')) i++;
            while (i < s.Length && char.IsDigit(s[i])) i++;
            if (i < s.Length && s[i] == '.') { i++; while (i < s.Length && char.IsDigit(s[i])) i++; }
            decimal d;
            return decimal.TryParse(s.Substring(0, i), NumberStyles.Float, Inv, out d) ? d : 0m;
        }

        public static string Str(object v)
        {
            if (v is string) return (string)v;
            if (v is DateTime) return ((DateTime)v).ToString("MM/dd/yyyy", Inv);
            return Convert.ToString(v, Inv);
        }

        /// <summary>CTOD() under SET DATE AMERICAN: month, day, year; blank or invalid gives an empty date.</summary>
        public static object Ctod(string s)
        {
            string[] p = s.Split(new[] { '-', '/', '.', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int m, d, y;
            if (p.Length == 3 && int.TryParse(p[0], out m) && int.TryParse(p[1], out d) && int.TryParse(p[2], out y))
            {
                if (p[2].Length <= 2) y += 1900;
                if (m >= 1 && m <= 12 && y >= 1 && y <= 9999 && d >= 1 && d <= DateTime.DaysInMonth(y, m)) return new DateTime(y, m, d);
            }
            return DateTime.MinValue;
        }

        /// <summary>Comparison; null (SQL NULL) in, null out.</summary>
        public static object Compare(string op, object x, object y)
        {
            if (x == null || y == null) return null;
            int cmp; bool eq;
            if (x is string && y is string)
            {
                string a = (string)x, b = (string)y;
                // SET EXACT/ANSI OFF: '=' looks only as far as the right-hand string, so '' equals anything.
                eq = b.Length == 0 || string.CompareOrdinal(a.Length >= b.Length ? a.Substring(0, b.Length) : a.PadRight(b.Length), b) == 0;
                int n = Math.Max(a.Length, b.Length);
                cmp = string.CompareOrdinal(a.PadRight(n), b.PadRight(n));
            }
            else if (x is DateTime && y is DateTime) { cmp = ((DateTime)x).CompareTo((DateTime)y); eq = cmp == 0; }
            else if (x is bool && y is bool) { cmp = ((bool)x).CompareTo((bool)y); eq = cmp == 0; }
            else if (x is DateTime || y is DateTime || x is bool || y is bool) throw new OleDbException("Operator/operand type mismatch.");
            else { cmp = Num(x).CompareTo(Num(y)); eq = cmp == 0; }
            switch (op)
            {
                // == is handled exactly like =, with the right-hand prefix rule, whereas VFP's ==
                // demands an exact match whatever SET EXACT says.
                case "=": case "==": return eq;
                case "<>": case "!=": case "#": return !eq;
                case "<": return cmp < 0 && !eq;
                case ">": return cmp > 0 && !eq;
                case "<=": return cmp < 0 || eq;
                default: return cmp > 0 || eq;   // >=
            }
        }

        public static bool True(object v) { return v is bool && (bool)v; }
    }

    /// <summary>Recursive-descent parser for expressions, SELECT and INSERT.</summary>
    internal sealed class VfpParser
    {
        readonly VfpLexer lx;
        public int ParamCount;
        public VfpParser(VfpLexer lx) { this.lx = lx; }

        public VfpExpr Expr() { return Or(); }

        VfpExpr Or()
        {
            VfpExpr e = And();
            while (lx.Accept("OR")) e = new VfpBinary("OR", e, And());
            return e;
        }

        VfpExpr And()
        {
            VfpExpr e = Not();
            while (lx.Accept("AND")) e = new VfpBinary("AND", e, Not());
            return e;
        }

        VfpExpr Not()
        {
            if (lx.Accept("NOT") || lx.AcceptOp("!")) return new VfpUnary("NOT", Not());
            return Comparison();
        }

        VfpExpr Comparison()
        {
            VfpExpr e = Additive();
            VfpTok t = lx.Peek;
            if (t.Kind == 'O' && (t.Text == "=" || t.Text == "==" || t.Text == "<>" || t.Text == "!=" || t.Text == "#" ||
                                  t.Text == "<" || t.Text == ">" || t.Text == "<=" || t.Text == ">="))
            {
                lx.Next();
                return new VfpBinary(t.Text, e, Additive());
            }
            if (lx.Accept("IS"))
            {
                bool not = lx.Accept("NOT");
                lx.ExpectKw("NULL");
                return new VfpIsNull(e, not);
            }
            bool neg = false;
            if (lx.IsKw("NOT") && (VfpLexer.Is(lx.PeekAt(1), "BETWEEN") || VfpLexer.Is(lx.PeekAt(1), "IN"))) { lx.Next(); neg = true; }
            if (lx.Accept("BETWEEN"))
            {
                VfpExpr a = Additive();
                lx.ExpectKw("AND");
                return new VfpBetween(e, a, Additive(), neg);
            }
            if (lx.Accept("IN"))
            {
                lx.ExpectOp("(");
                List<VfpExpr> list = new List<VfpExpr> { Expr() };
                while (lx.AcceptOp(",")) list.Add(Expr());
                lx.ExpectOp(")");
                return new VfpIn(e, list, neg);
            }
            return e;
        }

        VfpExpr Additive()
        {
            VfpExpr e = Multiplicative();
            while (lx.Peek.Kind == 'O' && (lx.Peek.Text == "+" || lx.Peek.Text == "-"))
                e = new VfpBinary(lx.Next().Text, e, Multiplicative());
            return e;
        }

        VfpExpr Multiplicative()
        {
            VfpExpr e = Unary();
            while (lx.Peek.Kind == 'O' && (lx.Peek.Text == "*" || lx.Peek.Text == "/"))
                e = new VfpBinary(lx.Next().Text, e, Unary());
            return e;
        }

        VfpExpr Unary()
        {
            if (lx.AcceptOp("-")) return new VfpUnary("-", Unary());
            if (lx.AcceptOp("+")) return Unary();
            return Primary();
        }

        VfpExpr Primary()
        {
            VfpTok t = lx.Next();
            switch (t.Kind)
            {
                case 'N': return new VfpConst(decimal.Parse(t.Text.TrimEnd('.'), NumberStyles.Float, CultureInfo.InvariantCulture));
                case 'S': return new VfpConst(t.Text);
                case 'P': return new VfpParam(ParamCount++);
                case 'O':
                    if (t.Text == "(") { VfpExpr e = Expr(); lx.ExpectOp(")"); return e; }
                    if (t.Text == "." && lx.Peek.Kind == 'I' && lx.PeekAt(1).Text == ".")
                    {
                        string w = lx.Next().Text.ToUpperInvariant(); lx.Next();
                        if (w == "T") return new VfpConst(true);
                        if (w == "F") return new VfpConst(false);
                        if (w == "NULL") return new VfpConst(null);
                    }
                    break;
                case 'I':
                    {
                        string up = t.Text.ToUpperInvariant();
                        if (up == "NULL") return new VfpConst(null);
                        if (lx.AcceptOp("("))
                        {
                            if (up == "CAST") return Cast();
                            if (up == "COUNT" || up == "SUM")
                            {
                                VfpExpr arg = null;
                                // Only ALL is skipped inside COUNT or SUM. COUNT(DISTINCT x) reads
                                // DISTINCT as a column and then fails at the expected ')', while
                                // VFP supports it.
                                if (!(up == "COUNT" && lx.AcceptOp("*"))) { lx.Accept("ALL"); arg = Expr(); }
                                lx.ExpectOp(")");
                                return new VfpAggregate(up, arg);
                            }
                            List<VfpExpr> args = new List<VfpExpr>();
                            if (!lx.AcceptOp(")"))
                            {
                                args.Add(Expr());
                                while (lx.AcceptOp(",")) args.Add(Expr());
                                lx.ExpectOp(")");
                            }
                            return new VfpFunc(up, args);
                        }
                        if (lx.Peek.Kind == 'O' && lx.Peek.Text == "." && lx.PeekAt(1).Kind == 'I')
                        {
                            lx.Next();
                            return new VfpFieldRef(lx.Next().Text);   // alias.field: one table only
                        }
                        return new VfpFieldRef(t.Text);
                    }
            }
            throw new OleDbException("Syntax error near '" + t.Text + " " + lx.Rest + "'.");
        }

        VfpExpr Cast()
        {
            VfpExpr x = Expr();
            lx.ExpectKw("AS");
            string ty = lx.Ident().ToUpperInvariant();
            int w = 0, d = 0;
            if (lx.AcceptOp("("))
            {
                w = int.Parse(lx.Next().Text, CultureInfo.InvariantCulture);
                if (lx.AcceptOp(",")) d = int.Parse(lx.Next().Text, CultureInfo.InvariantCulture);
                lx.ExpectOp(")");
            }
            lx.ExpectOp(")");
            string k;
            switch (ty)
            {
                case "I": case "INT": case "INTEGER": k = "I"; break;
                case "N": case "NUMERIC": case "DECIMAL": case "DEC": k = "N"; break;
                case "C": case "CHAR": case "CHARACTER": case "V": case "VARCHAR": k = "C"; break;
                case "D": case "DATE": k = "D"; break;
                case "T": case "DATETIME": k = "T"; break;
                // Logical, currency, double, memo and the other VFP CAST targets throw here; only
                // integer, numeric, character, date and datetime are mapped.
                default: throw new NotSupportedException("VFP stand-in: CAST to " + ty + " is not supported.");
            }
            return new VfpCast(x, k, w, d);
        }

        // ---- statements ----------------------------------------------------------------------

        public sealed class SelectItem { public VfpExpr Expr; public string Alias; public bool Star; }
        public sealed class OrderItem { public VfpExpr Expr; public int Ordinal; public bool Desc; }
        public sealed class Select
        {
            public List<SelectItem> Items = new List<SelectItem>();
            public string Table; public VfpExpr Where; public List<OrderItem> Order = new List<OrderItem>();
        }
        public sealed class Insert { public string Table; public List<string> Columns; public List<VfpExpr> Values; public Select Query; }

        public Select ParseSelect()
        {
            lx.ExpectKw("SELECT");
            Select s = new Select();
            // SELECT DISTINCT and SELECT TOP n are valid in VFP but throw in this stub.
            if (lx.Accept("ALL")) { } else if (lx.IsKw("DISTINCT") || lx.IsKw("TOP")) throw new NotSupportedException("VFP stand-in: SELECT " + lx.Peek.Text + " is not supported.");
            do
            {
                SelectItem it = new SelectItem();
                if (lx.AcceptOp("*")) it.Star = true;
                else
                {
                    it.Expr = Expr();
                    if (lx.Accept("AS")) it.Alias = lx.Ident();
                    else if (lx.Peek.Kind == 'I' && !lx.IsKw("FROM")) it.Alias = lx.Ident();
                }
                s.Items.Add(it);
            } while (lx.AcceptOp(","));
            lx.ExpectKw("FROM");
            s.Table = lx.Ident();
            if (lx.Peek.Kind == 'I' && !lx.IsKw("WHERE") && !lx.IsKw("ORDER")) { lx.Accept("AS"); lx.Ident(); }
            if (lx.Accept("WHERE")) s.Where = Expr();
            if (lx.Accept("ORDER"))
            {
                lx.ExpectKw("BY");
                do
                {
                    OrderItem o = new OrderItem();
                    if (lx.Peek.Kind == 'N') o.Ordinal = int.Parse(lx.Next().Text, CultureInfo.InvariantCulture);
                    else o.Expr = Expr();
                    if (lx.Accept("DESC")) o.Desc = true; else lx.Accept("ASC");
                    s.Order.Add(o);
                } while (lx.AcceptOp(","));
            }
            // FROM takes a single table with an optional alias. A second table, JOIN, GROUP BY,
            // HAVING or UNION ends up here and throws, all of which VFP accepts.
            if (!lx.AtEnd) throw new NotSupportedException("VFP stand-in: SELECT clause not supported near '" + lx.Rest + "'.");
            return s;
        }

        public Insert ParseInsert()
        {
            lx.ExpectKw("INSERT");
            lx.ExpectKw("INTO");
            Insert ins = new Insert { Table = lx.Ident() };
            if (lx.AcceptOp("("))
            {
                ins.Columns = new List<string> { lx.Ident() };
                while (lx.AcceptOp(",")) ins.Columns.Add(lx.Ident());
                lx.ExpectOp(")");
            }
            if (lx.IsKw("SELECT")) { ins.Query = ParseSelect(); return ins; }
            lx.ExpectKw("VALUES");
            lx.ExpectOp("(");
            ins.Values = new List<VfpExpr> { Expr() };
            while (lx.AcceptOp(",")) ins.Values.Add(Expr());
            lx.ExpectOp(")");
            if (!lx.AtEnd) throw new OleDbException("Syntax error near '" + lx.Rest + "'.");
            return ins;
        }
    }

    /// <summary>A result set: column names, CLR types and rows.</summary>
    internal sealed class VfpResult
    {
        public List<string> Names = new List<string>();
        public List<Type> Types = new List<Type>();
        public List<object[]> Rows = new List<object[]>();
    }

    /// <summary>The state of one connection ("data session"): the folder, SET values and the USEd table.</summary>
    internal sealed class VfpSession
    {
        readonly string folder;
        bool exclusive, usedExclusive;
        string used;            // file of the table in the work area, null when none
        int current;            // current record number, 0 = none
        byte[] buffer;          // pending REPLACEs of the current record

        public VfpSession(string folder) { this.folder = folder; }

        public string TablePath(string name)
        {
            string file = name.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase) ? name : name + ".dbf";
            string p = VfpFiles.Find(folder, file);
            if (p == null) throw new OleDbException("File '" + file.ToLowerInvariant() + "' does not exist.");
            return p;
        }

        public void CloseAll() { used = null; current = 0; buffer = null; }

        // ---- ExecScript ----------------------------------------------------------------------

        public void ExecScript(string script)
        {
            VfpTable t = null;
            try
            {
                foreach (string raw in script.Split(new[] { "\r\n" }, StringSplitOptions.None))   // the code joins lines with CR LF
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith("*") || line.StartsWith("&&")) continue;
                    VfpLexer lx = new VfpLexer(line);
                    if (lx.Accept("SET"))
                    {
                        bool on;
                        // SET EXCLUSIVE and SET CENTURY are the only SET commands accepted here.
                        // CENTURY's value is read and discarded, and Str always writes four-digit
                        // years. In VFP, SET CENTURY changes how dates turn into text.
                        if (lx.Accept("EXCLUSIVE")) { on = OnOff(lx, line); exclusive = on; }
                        else if (lx.Accept("CENTURY")) OnOff(lx, line);
                        else throw NotSup(line);
                    }
                    else if (lx.Accept("USE"))
                    {
                        Release(ref t);
                        CloseAll();
                        if (lx.AtEnd) continue;
                        string name = lx.Ident();
                        bool excl = exclusive;
                        while (!lx.AtEnd)
                        {
                            // The work area after IN and the name after ALIAS are read and
                            // dropped, because this session has one work area and one unnamed
                            // table. VFP opens the table in the named area under that alias.
                            if (lx.Accept("EXCLUSIVE")) excl = true;
                            else if (lx.Accept("SHARED")) excl = false;
                            else if (lx.Accept("IN")) lx.Next();
                            else if (lx.Accept("ALIAS")) lx.Ident();
                            else throw NotSup(line);
                        }
                        used = TablePath(name);
                        // The exclusive choice is only checked by PACK and is never passed to
                        // VfpTable.Open, so it cannot make the file exclusive the way a VFP USE
                        // EXCLUSIVE does.
                        usedExclusive = excl;
                        t = VfpTable.Open(used);
                        current = t.RecCount > 0 ? 1 : 0;
                    }
                    else if (lx.Accept("CLOSE"))
                    {
                        if (!(lx.Accept("DATABASES") || lx.Accept("TABLES") || lx.Accept("ALL"))) throw NotSup(line);
                        lx.Accept("ALL");
                        Release(ref t);
                        CloseAll();
                    }
                    else if (lx.Accept("APPEND"))
                    {
                        lx.ExpectKw("BLANK");
                        Flush(ref t);
                        t = Table(t);
                        current = t.Append(t.Blank());
                    }
                    else if (lx.Accept("REPLACE"))
                    {
                        t = Table(t);
                        do
                        {
                            string fname = lx.Ident();
                            lx.ExpectKw("WITH");
                            VfpParser p = new VfpParser(lx);
                            VfpExpr e = p.Expr();
                            VfpField f = t.Field(fname);
                            if (f == null) throw new OleDbException("Variable '" + fname.ToUpperInvariant() + "' is not found.");
                            if (current == 0) continue;                       // at EOF REPLACE does nothing
                            if (buffer == null) buffer = t.Read(current);
                            object v = e.Eval(new VfpCtx { Table = t, Rec = buffer, Recno = current });
                            t.Set(buffer, f, v);
                        } while (lx.AcceptOp(","));
                        if (!lx.AtEnd) throw NotSup(line);
                    }
                    else if (lx.Accept("DELETE"))
                    {
                        Flush(ref t);
                        t = Table(t);
                        // Only DELETE and DELETE ALL are recognised; FOR, WHILE and scope clauses
                        // throw, though VFP accepts them. Commands not listed in this chain, such
                        // as RECALL, GO, SKIP or LOCATE, also throw.
                        if (lx.Accept("ALL")) t.DeleteAll();
                        else if (lx.AtEnd) { if (current > 0) { byte[] r = t.Read(current); r[0] = (byte)'*'; t.Write(current, r); } }
                        else throw NotSup(line);
                    }
                    else if (lx.Accept("PACK"))
                    {
                        Flush(ref t);
                        t = Table(t);
                        if (!usedExclusive) throw new OleDbException("File must be opened exclusively.");
                        t.Pack();
                        current = t.RecCount > 0 ? 1 : 0;
                    }
                    else throw NotSup(line);
                }
            }
            finally { Release(ref t); }
        }

        static bool OnOff(VfpLexer lx, string line)
        {
            if (lx.Accept("ON")) return true;
            if (lx.Accept("OFF")) return false;
            throw NotSup(line);
        }

        static NotSupportedException NotSup(string line)
        {
            return new NotSupportedException("VFP stand-in: ExecScript command not supported: " + line);
        }

        VfpTable Table(VfpTable t)
        {
            if (used == null) throw new OleDbException("No table is open in the current work area.");
            return t ?? VfpTable.Open(used);
        }

        void Release(ref VfpTable t)
        {
            Flush(ref t);
            if (t != null) t.Dispose();
            t = null;
        }

        void Flush(ref VfpTable t)
        {
            if (buffer != null && t != null && current > 0) t.Write(current, buffer);
            buffer = null;
        }

        // ---- SQL -----------------------------------------------------------------------------

        public VfpResult Query(string sql, object[] prms)
        {
            VfpParser p = new VfpParser(new VfpLexer(sql));
            VfpParser.Select s = p.ParseSelect();
            return RunSelect(s, prms);
        }

        public int NonQuery(string sql, object[] prms)
        {
            VfpLexer lx = new VfpLexer(sql);
            if (lx.IsKw("SELECT")) { Query(sql, prms); return -1; }
            // Only SELECT and INSERT run; SQL UPDATE and DELETE throw NotSupportedException, while
            // the VFP provider executes them.
            if (!lx.IsKw("INSERT")) throw new NotSupportedException("VFP stand-in: SQL statement not supported: " + sql);
            VfpParser p = new VfpParser(lx);
            VfpParser.Insert ins = p.ParseInsert();
            VfpResult src = ins.Query != null ? RunSelect(ins.Query, prms) : null;
            using (VfpTable t = VfpTable.Open(TablePath(ins.Table)))
            {
                List<VfpField> cols = new List<VfpField>();
                if (ins.Columns == null) cols.AddRange(t.Fields);
                else foreach (string c in ins.Columns)
                    {
                        VfpField f = t.Field(c);
                        if (f == null) throw new OleDbException("SQL: Column '" + c.ToUpperInvariant() + "' is not found.");
                        cols.Add(f);
                    }
                if (src == null)
                {
                    if (ins.Values.Count != cols.Count)
                        throw new OleDbException("SQL: " + (ins.Values.Count < cols.Count ? "Too few" : "Too many") + " values (" +
                            ins.Values.Count + " values for " + cols.Count + " columns).");
                    if (p.ParamCount > (prms == null ? 0 : prms.Length))
                        throw new OleDbException("SQL: Too few parameters supplied (" + p.ParamCount + " '?' markers, " + (prms == null ? 0 : prms.Length) + " parameters).");
                    VfpCtx ctx = new VfpCtx { Params = prms };
                    byte[] rec = t.Blank();
                    for (int i = 0; i < cols.Count; i++) t.Set(rec, cols[i], ins.Values[i].Eval(ctx));
                    t.Append(rec);
                    return 1;
                }
                if (src.Names.Count > cols.Count) throw new OleDbException("SQL: Too many columns in the SELECT for " + ins.Table + ".");
                foreach (object[] row in src.Rows)
                {
                    byte[] rec = t.Blank();
                    for (int i = 0; i < row.Length; i++) t.Set(rec, cols[i], row[i]);
                    t.Append(rec);
                }
                return src.Rows.Count;
            }
        }

        VfpResult RunSelect(VfpParser.Select s, object[] prms)
        {
            VfpResult res = new VfpResult();
            using (VfpTable t = VfpTable.Open(TablePath(s.Table)))
            {
                List<VfpExpr> exprs = new List<VfpExpr>();
                int n = 0;
                foreach (VfpParser.SelectItem it in s.Items)
                {
                    if (it.Star)
                    {
                        foreach (VfpField f in t.Fields) { exprs.Add(new VfpFieldRef(f.Name)); AddColumn(res, f.Name, VfpEval.ClrType(f)); }
                        continue;
                    }
                    n++;
                    exprs.Add(it.Expr);
                    AddColumn(res, (it.Alias ?? it.Expr.ColumnName ?? "exp_" + n).ToLowerInvariant(), it.Expr.ResultType(t));
                }
                bool agg = exprs.Exists(e => e.IsAggregate);
                int[] counts = new int[exprs.Count];
                decimal?[] sums = new decimal?[exprs.Count];
                object[] last = null;
                VfpCtx ctx = new VfpCtx { Table = t, Params = prms };
                int lo = 1, hi = int.MaxValue;
                if (s.Where != null) RecnoBounds(s.Where, ref lo, ref hi);
                int recno = Math.Max(lo, 1) - 1;
                foreach (byte[] rec in t.Scan(lo, hi))
                {
                    recno++;
                    if (VfpTable.IsDeleted(rec)) continue;                           // SET DELETED ON
                    ctx.Rec = rec; ctx.Recno = recno;
                    if (s.Where != null && !VfpEval.True(s.Where.Eval(ctx))) continue;
                    object[] row = new object[exprs.Count];
                    for (int i = 0; i < exprs.Count; i++)
                    {
                        VfpAggregate a = exprs[i] as VfpAggregate;
                        if (a == null) { row[i] = exprs[i].Eval(ctx); continue; }
                        object v = a.Arg == null ? (object)1 : a.Arg.Eval(ctx);
                        if (v == null) continue;
                        counts[i]++;
                        if (a.Kind == "SUM") sums[i] = (sums[i] ?? 0m) + VfpEval.Num(v);
                    }
                    if (agg) last = row; else res.Rows.Add(row);
                }
                if (agg)
                {
                    object[] row = last ?? new object[exprs.Count];
                    for (int i = 0; i < exprs.Count; i++)
                    {
                        VfpAggregate a = exprs[i] as VfpAggregate;
                        if (a != null) row[i] = a.Kind == "COUNT" ? (object)counts[i] : sums[i].HasValue ? (object)sums[i].Value : null;
                    }
                    res.Rows.Add(row);
                }
            }
            if (s.Order.Count > 0) Sort(res, s.Order);
            return res;
        }

        /// <summary>Narrows the scan to the RECNO() window that an AND-ed condition demands, so the
        /// program's windows of 1000/10000 records do not each read the whole table.</summary>
        static void RecnoBounds(VfpExpr e, ref int lo, ref int hi)
        {
            VfpBinary b = e as VfpBinary;
            VfpFunc f = e as VfpFunc;
            VfpBetween bw = e as VfpBetween;
            if (b != null && b.op == "AND") { RecnoBounds(b.l, ref lo, ref hi); RecnoBounds(b.r, ref lo, ref hi); }
            else if (f != null && f.name == "BETWEEN") Window(f.args[0], f.args[1], f.args[2], ref lo, ref hi);
            else if (bw != null && !bw.not) Window(bw.x, bw.a, bw.b, ref lo, ref hi);
            else if (b != null && IsRecno(b.l) && b.r is VfpConst)
            {
                decimal c; if (!Const(b.r, out c)) return;
                switch (b.op)
                {
                    case ">=": lo = Math.Max(lo, (int)Math.Ceiling(c)); break;
                    case ">": lo = Math.Max(lo, (int)Math.Floor(c) + 1); break;
                    case "<=": hi = Math.Min(hi, (int)Math.Floor(c)); break;
                    case "<": hi = Math.Min(hi, (int)Math.Ceiling(c) - 1); break;
                    case "=": case "==": lo = Math.Max(lo, (int)Math.Ceiling(c)); hi = Math.Min(hi, (int)Math.Floor(c)); break;
                }
            }
        }

        static void Window(VfpExpr x, VfpExpr a, VfpExpr b, ref int lo, ref int hi)
        {
            decimal ca, cb;
            if (!IsRecno(x) || !Const(a, out ca) || !Const(b, out cb)) return;
            lo = Math.Max(lo, (int)Math.Ceiling(ca));
            hi = Math.Min(hi, (int)Math.Floor(cb));
        }

        static bool IsRecno(VfpExpr e) { VfpFunc f = e as VfpFunc; return f != null && f.name == "RECNO" && f.args.Count == 0; }

        static bool Const(VfpExpr e, out decimal v)
        {
            VfpConst c = e as VfpConst;
            v = 0;
            if (c == null || !(c.v is decimal) || Math.Abs((decimal)c.v) > int.MaxValue - 1) return false;
            v = (decimal)c.v;
            return true;
        }

        static void AddColumn(VfpResult res, string name, Type type)
        {
            string n = name;
            for (int k = 1; res.Names.Contains(n); k++) n = name + "_" + k;
            res.Names.Add(n);
            res.Types.Add(type);
        }

        static void Sort(VfpResult res, List<VfpParser.OrderItem> order)
        {
            int[] idx = new int[order.Count];
            for (int k = 0; k < order.Count; k++)
            {
                VfpParser.OrderItem o = order[k];
                string col = o.Expr == null ? null : o.Expr.ColumnName;
                idx[k] = o.Expr == null ? o.Ordinal - 1 : res.Names.IndexOf(col ?? "");
                if (idx[k] < 0 || idx[k] >= res.Names.Count)
                    throw new OleDbException("SQL: ORDER BY clause is invalid (" + (col ?? o.Ordinal.ToString(CultureInfo.InvariantCulture)) + ").");
            }
            List<KeyValuePair<int, object[]>> rows = new List<KeyValuePair<int, object[]>>();
            for (int i = 0; i < res.Rows.Count; i++) rows.Add(new KeyValuePair<int, object[]>(i, res.Rows[i]));
            rows.Sort((a, b) =>
            {
                for (int k = 0; k < idx.Length; k++)
                {
                    object x = a.Value[idx[k]], y = b.Value[idx[k]];
                    int c = x == null ? (y == null ? 0 : -1) : y == null ? 1 : Cmp(x, y);
                    if (c != 0) return order[k].Desc ? -c : c;
                }
                return a.Key.CompareTo(b.Key);                                        // stable
            });
            res.Rows = rows.ConvertAll(r => r.Value);
        }

        static int Cmp(object x, object y)
        {
            if (x is string && y is string)
            {
                string a = (string)x, b = (string)y;
                int n = Math.Max(a.Length, b.Length);
                return string.CompareOrdinal(a.PadRight(n), b.PadRight(n));
            }
            if (x is DateTime && y is DateTime) return ((DateTime)x).CompareTo((DateTime)y);
            if (x is bool && y is bool) return ((bool)x).CompareTo((bool)y);
            return VfpEval.Num(x).CompareTo(VfpEval.Num(y));
        }
    }
}
