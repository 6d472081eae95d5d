// Stand-in for SQL Server Compact written for this project, over SQLite (Mono.Data.Sqlite).
// Rewrites the program's SQL Server Compact statements into SQLite statements that give the
// same results. The program's SQL text is left as written; only what runs in SQLite changes:
//   ALTER TABLE t ADD CONSTRAINT n PRIMARY KEY|UNIQUE (c)  -> CREATE UNIQUE INDEX
//   column types: n/varchar, n/char get COLLATE CE; datetime becomes "DATETIME TEXT COLLATE
//   CEDATE"; int IDENTITY(s,i) becomes INTEGER PRIMARY KEY AUTOINCREMENT
//   [name] -> "name"; a trailing ';' is dropped; @name -> @pN
//   INFORMATION_SCHEMA.TABLES / INDEXES -> subqueries over sqlite_master
//   a + b -> ce_add(a, b); CAST/CONVERT -> ce_str / ce_num / ce_dt
//   values stored into datetime / numeric columns -> ce_dt(v) / ce_num(v, scale)
//   ORDER BY / GROUP BY on a computed text term -> COLLATE CE
//   nvarchar column compared with a number (literal or numeric parameter) -> ce_num(col, -1)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    internal enum ColKind { Unknown, Text, Int, BigInt, Decimal, Float, DateTime, Bool }

    // The SQL Server Compact type of a column or expression.
    internal struct ColType
    {
        public ColKind Kind;
        public int Scale;

        public ColType(ColKind kind, int scale) { Kind = kind; Scale = scale; }

        public static readonly ColType Unknown = new ColType(ColKind.Unknown, -1);
        public bool IsNumeric { get { return Kind == ColKind.Int || Kind == ColKind.BigInt || Kind == ColKind.Decimal || Kind == ColKind.Float; } }

        // From a declared type such as "numeric(18,2)", "nvarchar(50)", "DATETIME TEXT", "int".
        public static ColType FromDecl(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return Unknown;
            string d = decl.Trim().ToLowerInvariant();
            int cut = d.IndexOfAny(new[] { '(', ' ' });
            string b = cut < 0 ? d : d.Substring(0, cut);
            switch (b)
            {
                case "nvarchar": case "varchar": case "nchar": case "char": case "ntext": case "text": case "national":
                    return new ColType(ColKind.Text, -1);
                case "datetime": case "date": case "smalldatetime":
                    return new ColType(ColKind.DateTime, -1);
                case "int": case "integer": case "smallint": case "tinyint":
                    return new ColType(ColKind.Int, 0);
                case "bigint":
                    return new ColType(ColKind.BigInt, 0);
                case "float": case "real": case "double":
                    return new ColType(ColKind.Float, -1);
                case "money":
                    return new ColType(ColKind.Decimal, 4);
                case "bit":
                    return new ColType(ColKind.Bool, -1);
                case "numeric": case "decimal":
                    int open = d.IndexOf('('), comma = d.IndexOf(','), close = d.IndexOf(')');
                    int scale = 0;
                    if (open >= 0 && comma > open && close > comma)
                        int.TryParse(d.Substring(comma + 1, close - comma - 1).Trim(), out scale);
                    return new ColType(ColKind.Decimal, scale);
                default:
                    return Unknown;
            }
        }
    }

    internal enum TokKind { Ws, Word, Quoted, Str, Num, Param, Op, Raw }

    internal sealed class Tok
    {
        public TokKind Kind;
        public string Text;   // as written (Quoted: the bare name)

        public Tok(TokKind kind, string text) { Kind = kind; Text = text; }

        public bool IsSpace { get { return Kind == TokKind.Ws; } }
        public bool IsIdent { get { return (Kind == TokKind.Word && !SqlTranslator.IsKeyword(Text)) || Kind == TokKind.Quoted; } }
        public bool Is(string s)
        {
            return (Kind == TokKind.Word || Kind == TokKind.Op) && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
        }
    }

    internal sealed class Translation
    {
        public string Sql;
        public List<string> ParamNames = new List<string>();   // @p0, @p1 ... in this order
        public List<ColType> ResultTypes;                       // null when unknown
        public bool ChangesSchema;
    }

    // Column types of the tables, read from SQLite and kept until the schema changes.
    internal sealed class SchemaCache
    {
        private readonly SqliteConnection conn;
        private readonly Dictionary<string, Dictionary<string, string>> tables =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        private long version = -1;

        public SchemaCache(SqliteConnection conn) { this.conn = conn; }

        public void Invalidate() { tables.Clear(); }

        // Another connection may have changed the schema since the last statement.
        public void Refresh()
        {
            using (SqliteCommand c = new SqliteCommand("PRAGMA schema_version", conn))
            {
                long v = Convert.ToInt64(c.ExecuteScalar());
                if (v != version) { tables.Clear(); version = v; }
            }
        }

        public Dictionary<string, string> Columns(string table)
        {
            Dictionary<string, string> cols;
            if (tables.TryGetValue(table, out cols)) return cols;
            cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (SqliteCommand c = new SqliteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", conn))
            using (SqliteDataReader r = c.ExecuteReader())
                while (r.Read())
                    cols[Convert.ToString(r.GetValue(1))] = r.IsDBNull(2) ? "" : Convert.ToString(r.GetValue(2));
            tables[table] = cols;
            return cols;
        }

        public ColType ColumnType(string table, string column)
        {
            string decl;
            return Columns(table).TryGetValue(column, out decl) ? ColType.FromDecl(decl) : ColType.Unknown;
        }

        // "table", "index" or null for a name in sqlite_master (case-blind).
        public string ObjectType(string name)
        {
            using (SqliteCommand c = new SqliteCommand("SELECT type FROM sqlite_master WHERE name = @n COLLATE NOCASE", conn))
            {
                c.Parameters.Add(new SqliteParameter("@n", name));
                object o = c.ExecuteScalar();
                return o == null || o is DBNull ? null : Convert.ToString(o);
            }
        }
    }

    internal sealed class SqlTranslator
    {
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER",
            "FULL", "CROSS", "GROUP", "ORDER", "BY", "HAVING", "UNION", "ALL", "DISTINCT", "CASE", "WHEN", "THEN",
            "ELSE", "END", "IS", "IN", "LIKE", "BETWEEN", "EXISTS", "INSERT", "INTO", "VALUES", "UPDATE", "SET",
            "DELETE", "ASC", "DESC", "ESCAPE", "COLLATE", "TOP", "LIMIT", "OFFSET", "NULL", "CREATE", "TABLE",
            "INDEX", "DROP", "ALTER", "ADD", "CONSTRAINT", "PRIMARY", "KEY", "UNIQUE"
        };

        /// <summary>
        /// Only table_name and table_type exist, and table_type is always 'TABLE'; other columns of
        /// SQL Server Compact's INFORMATION_SCHEMA.TABLES, such as TABLE_CATALOG or TABLE_SCHEMA,
        /// are missing, so a query that selects them fails.
        /// </summary>
        private const string TablesView =
            "(SELECT name COLLATE NOCASE AS table_name, 'TABLE' AS table_type FROM sqlite_master " +
            "WHERE type = 'table' AND substr(name, 1, 7) <> 'sqlite_')";
        /// <summary>
        /// Only four columns exist; SQL Server Compact's INDEXES view also has columns such as
        /// PRIMARY_KEY and UNIQUE. A key declared inside CREATE TABLE gets an index whose name
        /// starts with sqlite_, and that index is filtered out, whereas SQL Server Compact lists
        /// it.
        /// </summary>
        private const string IndexesView =
            "(SELECT m.tbl_name COLLATE NOCASE AS table_name, m.name COLLATE NOCASE AS index_name, " +
            "c.name COLLATE NOCASE AS column_name, c.seqno + 1 AS ordinal_position FROM sqlite_master AS m, " +
            "pragma_index_info(m.name) AS c WHERE m.type = 'index' AND substr(m.name, 1, 7) <> 'sqlite_')";

        private readonly SchemaCache schema;
        private readonly Func<string, bool> paramIsNumber;
        private readonly Dictionary<string, ColType> selectAliases = new Dictionary<string, ColType>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> tablesInStatement = new List<string>();

        private SqlTranslator(SchemaCache schema, Func<string, bool> paramIsNumber)
        {
            this.schema = schema;
            this.paramIsNumber = paramIsNumber ?? (n => false);
        }

        internal static bool IsKeyword(string w) { return Keywords.Contains(w); }

        // paramIsNumber tells whether the value bound to @name is a number.
        public static Translation Translate(string sql, SchemaCache schema, Func<string, bool> paramIsNumber)
        {
            return new SqlTranslator(schema, paramIsNumber).Run(sql ?? "");
        }

        private Translation Run(string sql)
        {
            schema.Refresh();
            List<Tok> t = Tokenize(sql);
            while (t.Count > 0 && (t[t.Count - 1].IsSpace || t[t.Count - 1].Is(";"))) t.RemoveAt(t.Count - 1);
            Translation tr = new Translation();
            int f = NextSig(t, 0);
            string first = f < t.Count ? t[f].Text.ToUpperInvariant() : "";
            if (first == "ALTER" || first == "CREATE" || first == "DROP")
            {
                tr.ChangesSchema = true;
                // Only ALTER TABLE ... ADD CONSTRAINT with PRIMARY KEY or UNIQUE is rewritten.
                // Other ALTER forms, such as ALTER COLUMN, DROP CONSTRAINT or a FOREIGN KEY
                // constraint, reach SQLite as written, and SQLite's ALTER TABLE has no such
                // clauses. Every DROP also goes through as written, so SQL Server Compact's DROP
                // INDEX t.i reaches SQLite, which reads the part before the dot as a database
                // name.
                if (first == "ALTER") t = TranslateAlter(t);
                else if (first == "CREATE") t = TranslateCreate(t);
            }
            else
            {
                ReplaceInformationSchema(t);
                CollectTables(t);
                if (first == "INSERT") WrapInsertValues(t);
                if (first == "UPDATE") WrapUpdateValues(t);
                if (first == "SELECT") tr.ResultTypes = SelectListTypes(t);
                AddOrderCollation(t);
                t = Rewrite(t);
            }
            tr.Sql = Emit(t, tr.ParamNames);
            return tr;
        }

        // ---------------------------------------------------------------- tokens

        internal static List<Tok> Tokenize(string s)
        {
            List<Tok> list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int st = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Tok(TokKind.Ws, s.Substring(st, i - st)));
                }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    list.Add(new Tok(TokKind.Ws, " "));
                }
                else if (c == '\'')
                {
                    i++;
                    while (i < n && (s[i] != '\'' || (i + 1 < n && s[i + 1] == '\''))) i += s[i] == '\'' ? 2 : 1;
                    i = Math.Min(i + 1, n);
                    list.Add(new Tok(TokKind.Str, s.Substring(st, i - st)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    int e = s.IndexOf(close, i + 1);
                    if (e < 0) e = n;
                    list.Add(new Tok(TokKind.Quoted, s.Substring(i + 1, e - i - 1)));
                    i = Math.Min(e + 1, n);
                }
                else if (c == '@' && i + 1 < n && IsWordChar(s[i + 1]))
                {
                    i++;
                    while (i < n && IsWordChar(s[i])) i++;
                    list.Add(new Tok(TokKind.Param, s.Substring(st + 1, i - st - 1)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Tok(TokKind.Num, s.Substring(st, i - st)));
                }
                else if (IsWordChar(c))
                {
                    while (i < n && IsWordChar(s[i])) i++;
                    list.Add(new Tok(TokKind.Word, s.Substring(st, i - st)));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" || two == "==")
                    {
                        list.Add(new Tok(TokKind.Op, two));
                        i += 2;
                    }
                    else
                    {
                        list.Add(new Tok(TokKind.Op, c.ToString()));
                        i++;
                    }
                }
            }
            return list;
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$'; }

        private static string Emit(List<Tok> t, List<string> paramNames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Tok k in t)
            {
                if (k.Kind == TokKind.Quoted) sb.Append('"').Append(k.Text.Replace("\"", "\"\"")).Append('"');
                else if (k.Kind == TokKind.Param)
                {
                    int idx = paramNames.FindIndex(p => string.Equals(p, k.Text, StringComparison.OrdinalIgnoreCase));
                    if (idx < 0) { idx = paramNames.Count; paramNames.Add(k.Text); }
                    sb.Append("@p").Append(idx);
                }
                else sb.Append(k.Text);
            }
            return sb.ToString();
        }

        private static int NextSig(List<Tok> t, int i)
        {
            while (i < t.Count && t[i].IsSpace) i++;
            return i;
        }

        private static int PrevSig(List<Tok> t, int i)
        {
            while (i >= 0 && t[i].IsSpace) i--;
            return i;
        }

        // Index of the ")" that closes the "(" at i (or t.Count - 1 if unbalanced).
        private static int Match(List<Tok> t, int i)
        {
            int depth = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].Is("(")) depth++;
                else if (t[j].Is(")") && --depth == 0) return j;
            }
            return t.Count - 1;
        }

        // Splits [from, to) at commas outside parentheses; returns start/end pairs.
        private static List<int[]> SplitCommas(List<Tok> t, int from, int to)
        {
            List<int[]> parts = new List<int[]>();
            int depth = 0, st = from;
            for (int j = from; j < to; j++)
            {
                if (t[j].Is("(")) depth++;
                else if (t[j].Is(")")) depth--;
                else if (depth == 0 && t[j].Is(","))
                {
                    parts.Add(new[] { st, j });
                    st = j + 1;
                }
            }
            parts.Add(new[] { st, to });
            return parts;
        }

        private static List<Tok> Sig(List<Tok> t, int from, int to)
        {
            List<Tok> r = new List<Tok>();
            for (int j = from; j < to; j++) if (!t[j].IsSpace) r.Add(t[j]);
            return r;
        }

        private static List<Tok> Range(List<Tok> t, int from, int to)
        {
            return t.GetRange(from, Math.Max(0, to - from));
        }

        private static string Q(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        // ---------------------------------------------------------------- DDL

        // ALTER TABLE t ADD CONSTRAINT name PRIMARY KEY (cols) | UNIQUE (cols)
        private List<Tok> TranslateAlter(List<Tok> t)
        {
            List<Tok> s = Sig(t, 0, t.Count);
            if (s.Count < 8 || !s[1].Is("TABLE") || !s[3].Is("ADD") || !s[4].Is("CONSTRAINT")) return t;
            string table = s[2].Text, name = s[5].Text;
            int k = 6;
            string suffix;
            // The primary key becomes a plain unique index. Unlike a primary key in SQL Server
            // Compact, that index does not refuse NULL, and SQLite lets several rows hold NULL in
            // it.
            if (s[k].Is("PRIMARY") && k + 1 < s.Count && s[k + 1].Is("KEY")) { k += 2; suffix = "_pk"; }
            else if (s[k].Is("UNIQUE")) { k += 1; suffix = "_uq"; }
            else return t;
            while (k < s.Count && (s[k].Is("CLUSTERED") || s[k].Is("NONCLUSTERED"))) k++;
            if (k >= s.Count || !s[k].Is("(")) return t;
            List<Tok> cols = s.GetRange(k + 1, s.Count - k - 2);
            // An index may not share its name with a table (the [sismue] constraint of SISMUE).
            string idx = name;
            // When a table already has the constraint's name, the index is given another name. For
            // a constraint Orders on a database with a table Orders, the index becomes Orders_pk,
            // or Orders_pk2 if Orders_pk is also a table. INFORMATION_SCHEMA.INDEXES and DROP
            // INDEX then see that name, not the one written.
            for (int n = 1; schema.ObjectType(idx) == "table"; n++) idx = name + suffix + (n > 1 ? n.ToString() : "");
            StringBuilder sb = new StringBuilder("CREATE UNIQUE INDEX " + Q(idx) + " ON " + Q(table) + " (");
            for (int j = 0; j < cols.Count; j++)
            {
                if (j > 0 && !cols[j].Is(",") && !cols[j - 1].Is(",")) sb.Append(' ');
                sb.Append(cols[j].Kind == TokKind.Quoted ? Q(cols[j].Text) : cols[j].Text);
            }
            sb.Append(')');
            return new List<Tok> { new Tok(TokKind.Raw, sb.ToString()) };
        }

        private List<Tok> TranslateCreate(List<Tok> t)
        {
            int i = NextSig(t, NextSig(t, 0) + 1);
            if (i < t.Count && t[i].Is("UNIQUE")) i = NextSig(t, i + 1);
            if (i < t.Count && t[i].Is("INDEX"))
            {
                int n = NextSig(t, i + 1);
                if (n < t.Count && t[n].IsIdent && schema.ObjectType(t[n].Text) == "table")
                    t[n] = new Tok(TokKind.Quoted, t[n].Text + "_ix");
                return t;
            }
            if (i >= t.Count || !t[i].Is("TABLE")) return t;
            int open = i;
            while (open < t.Count && !t[open].Is("(")) open++;
            if (open >= t.Count) return t;
            int close = Match(t, open);
            List<Tok> result = Range(t, 0, open + 1);
            foreach (int[] part in SplitCommas(t, open + 1, close))
            {
                if (result.Count > open + 1) result.Add(new Tok(TokKind.Op, ","));
                result.AddRange(ColumnDefinition(Range(t, part[0], part[1])));
            }
            result.AddRange(Range(t, close, t.Count));
            return result;
        }

        // "NAME type[(n)] [IDENTITY(s,i)] [NOT] NULL" with the SQLite type and collation.
        private static List<Tok> ColumnDefinition(List<Tok> d)
        {
            int nameAt = NextSig(d, 0);
            if (nameAt >= d.Count || d[nameAt].Is("CONSTRAINT") || d[nameAt].Is("PRIMARY") || d[nameAt].Is("UNIQUE")) return d;
            int typeAt = NextSig(d, nameAt + 1);
            if (typeAt >= d.Count || d[typeAt].Kind != TokKind.Word) return d;
            int end = typeAt + 1;
            int next = NextSig(d, end);
            if (next < d.Count && d[next].Is("(")) end = Match(d, next) + 1;
            string typeText = Emit(Range(d, typeAt, end), new List<string>());
            string b = d[typeAt].Text.ToLowerInvariant();
            next = NextSig(d, end);
            string repl = typeText;
            if (next < d.Count && d[next].Is("IDENTITY"))
            {
                end = next + 1;
                int p = NextSig(d, end);
                if (p < d.Count && d[p].Is("(")) end = Match(d, p) + 1;
                // The seed and increment are dropped. SQLite numbers from 1 upward, one past the
                // largest key used so far, so IDENTITY(100,10) gives 1, 2, 3 here where SQL Server
                // Compact gives 100, 110, 120.
                repl = "INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            else if (b == "nvarchar" || b == "varchar" || b == "nchar" || b == "char" || b == "ntext" || b == "text")
                repl = typeText + " COLLATE CE";
            else if (b == "datetime" || b == "smalldatetime" || b == "date")
                repl = "DATETIME TEXT COLLATE CEDATE";
            List<Tok> r = Range(d, 0, typeAt);
            r.Add(new Tok(TokKind.Raw, repl));
            r.AddRange(Range(d, end, d.Count));
            return r;
        }

        // ---------------------------------------------------------------- DML

        private static void ReplaceInformationSchema(List<Tok> t)
        {
            for (int i = 0; i + 2 < t.Count; i++)
            {
                if (!t[i].Is("INFORMATION_SCHEMA") || !t[i + 1].Is(".")) continue;
                string view = t[i + 2].Text.ToUpperInvariant();
                string sub = view == "TABLES" ? TablesView : view == "INDEXES" ? IndexesView : null;
                // Other INFORMATION_SCHEMA views, COLUMNS among them, stay as written, and SQLite
                // has no such table.
                if (sub == null) continue;
                t.RemoveRange(i, 3);
                t.Insert(i, new Tok(TokKind.Raw, sub));
            }
        }

        // Table names and aliases after FROM, JOIN, INTO and UPDATE.
        private void CollectTables(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!(t[i].Is("FROM") || t[i].Is("JOIN") || t[i].Is("INTO") || t[i].Is("UPDATE"))) continue;
                bool fromList = t[i].Is("FROM");
                int j = NextSig(t, i + 1);
                while (j < t.Count && t[j].IsIdent)
                {
                    string table = t[j].Text;
                    if (!tablesInStatement.Contains(table)) tablesInStatement.Add(table);
                    if (!aliases.ContainsKey(table)) aliases[table] = table;
                    int a = NextSig(t, j + 1);
                    if (a < t.Count && t[a].Is("AS")) a = NextSig(t, a + 1);
                    if (a < t.Count && t[a].IsIdent)
                    {
                        if (!aliases.ContainsKey(t[a].Text)) aliases[t[a].Text] = table;
                        a = NextSig(t, a + 1);
                    }
                    if (!fromList || a >= t.Count || !t[a].Is(",")) break;
                    j = NextSig(t, a + 1);
                }
            }
        }

        private ColType LookupColumn(string qualifier, string column)
        {
            try
            {
                string table;
                if (qualifier != null)
                    return aliases.TryGetValue(qualifier, out table) ? schema.ColumnType(table, column) : ColType.Unknown;
                foreach (string tb in tablesInStatement)
                {
                    ColType ct = schema.ColumnType(tb, column);
                    if (ct.Kind != ColKind.Unknown) return ct;
                }
            }
            catch (SqliteException) { }
            return ColType.Unknown;
        }

        // INSERT INTO t (c1, c2) VALUES (v1, v2): v stored into datetime / numeric columns is
        // wrapped so SQLite keeps it the way SQL Server Compact would.
        private void WrapInsertValues(List<Tok> t)
        {
            int into = NextSig(t, NextSig(t, 0) + 1);
            if (into >= t.Count || !t[into].Is("INTO")) return;
            int tb = NextSig(t, into + 1);
            if (tb >= t.Count || !t[tb].IsIdent) return;
            int open = NextSig(t, tb + 1);
            if (open >= t.Count || !t[open].Is("(")) return;
            int close = Match(t, open);
            int values = NextSig(t, close + 1);
            if (values >= t.Count || !t[values].Is("VALUES")) return;
            int vopen = NextSig(t, values + 1);
            if (vopen >= t.Count || !t[vopen].Is("(")) return;
            int vclose = Match(t, vopen);
            List<int[]> cols = SplitCommas(t, open + 1, close);
            List<int[]> vals = SplitCommas(t, vopen + 1, vclose);
            if (cols.Count != vals.Count) return;
            for (int k = cols.Count - 1; k >= 0; k--)
            {
                List<Tok> c = Sig(t, cols[k][0], cols[k][1]);
                if (c.Count == 1) WrapValue(t, vals[k][0], vals[k][1], LookupColumn(t[tb].Text, c[0].Text));
            }
        }

        // UPDATE t SET c = v, ... WHERE ...
        private void WrapUpdateValues(List<Tok> t)
        {
            int tb = NextSig(t, NextSig(t, 0) + 1);
            if (tb >= t.Count || !t[tb].IsIdent) return;
            int set = NextSig(t, tb + 1);
            if (set >= t.Count || !t[set].Is("SET")) return;
            int end = set + 1, depth = 0;
            for (; end < t.Count; end++)
            {
                if (t[end].Is("(")) depth++;
                else if (t[end].Is(")")) depth--;
                else if (depth == 0 && t[end].Is("WHERE")) break;
            }
            List<int[]> parts = SplitCommas(t, set + 1, end);
            for (int k = parts.Count - 1; k >= 0; k--)
            {
                int a = NextSig(t, parts[k][0]);
                int eq = NextSig(t, a + 1);
                if (eq < parts[k][1] && t[eq].Is(".")) { a = NextSig(t, eq + 1); eq = NextSig(t, a + 1); }
                if (a >= parts[k][1] || eq >= parts[k][1] || !t[eq].Is("=")) continue;
                WrapValue(t, eq + 1, parts[k][1], LookupColumn(t[tb].Text, t[a].Text));
            }
        }

        private static void WrapValue(List<Tok> t, int from, int to, ColType target)
        {
            string fn;
            int scale = 0;
            if (target.Kind == ColKind.DateTime) fn = "ce_dt";
            else if (target.Kind == ColKind.Decimal) { fn = "ce_num"; scale = target.Scale; }
            else if (target.Kind == ColKind.Int || target.Kind == ColKind.BigInt) fn = "ce_num";
            else return;
            int a = NextSig(t, from), b = PrevSig(t, to - 1);
            if (a > b) return;
            if (fn == "ce_dt") t.Insert(b + 1, new Tok(TokKind.Op, ")"));
            else t.InsertRange(b + 1, new[] { new Tok(TokKind.Op, ","), new Tok(TokKind.Num, scale.ToString(CultureInfo.InvariantCulture)), new Tok(TokKind.Op, ")") });
            t.InsertRange(a, new[] { new Tok(TokKind.Word, fn), new Tok(TokKind.Op, "(") });
        }

        // ORDER BY / GROUP BY terms that are computed text get SQL Server Compact's collation.
        private void AddOrderCollation(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!(t[i].Is("ORDER") || t[i].Is("GROUP"))) continue;
                int by = NextSig(t, i + 1);
                if (by >= t.Count || !t[by].Is("BY")) continue;
                int end = by + 1, depth = 0;
                for (; end < t.Count; end++)
                {
                    if (t[end].Is("(")) depth++;
                    else if (t[end].Is(")") && --depth < 0) break;
                    else if (depth == 0 && (t[end].Is("HAVING") || t[end].Is("ORDER") || t[end].Is("UNION") || t[end].Is("LIMIT"))) break;
                }
                List<int[]> terms = SplitCommas(t, by + 1, end);
                for (int k = terms.Count - 1; k >= 0; k--)
                {
                    int a = NextSig(t, terms[k][0]), b = PrevSig(t, terms[k][1] - 1);
                    if (b >= a && (t[b].Is("ASC") || t[b].Is("DESC"))) b = PrevSig(t, b - 1);
                    if (a > b) continue;
                    List<Tok> term = Range(t, a, b + 1);
                    List<Tok> sig = Sig(term, 0, term.Count);
                    if (sig.Count == 1 && sig[0].Kind == TokKind.Num) continue;
                    bool simple = sig.Count == 1 || (sig.Count == 3 && sig[1].Is("."));
                    ColType ct = ColType.Unknown;
                    bool computedAlias = sig.Count == 1 && selectAliases.TryGetValue(sig[0].Text, out ct);
                    if (!computedAlias) ct = InferType(term);
                    if (ct.Kind != ColKind.Unknown && ct.Kind != ColKind.Text) continue;
                    if (simple && ct.Kind == ColKind.Text && !computedAlias) continue;   // a text column already has it
                    t.Insert(b + 1, new Tok(TokKind.Raw, " COLLATE CE"));
                    if (!simple)
                    {
                        t.Insert(b + 1, new Tok(TokKind.Op, ")"));
                        t.Insert(a, new Tok(TokKind.Op, "("));
                    }
                }
                i = by;
            }
        }

        // ---------------------------------------------------------------- expressions

        private abstract class Item { }
        private sealed class Atom : Item { public List<Tok> Toks; public Atom(List<Tok> t) { Toks = t; } }
        private sealed class Sep : Item { public Tok Tok; public Sep(Tok t) { Tok = t; } }

        private static bool IsArith(Item it)
        {
            Sep s = it as Sep;
            return s != null && s.Tok.Kind == TokKind.Op && "+-*/%".IndexOf(s.Tok.Text, StringComparison.Ordinal) >= 0 && s.Tok.Text.Length == 1;
        }

        // Rewrites "+" between operands into ce_add(), and CAST / CONVERT into the stand-in's
        // functions, at every depth.
        private List<Tok> Rewrite(List<Tok> t)
        {
            List<Item> items = new List<Item>();
            int i = 0;
            while (i < t.Count)
            {
                Tok k = t[i];
                if (k.IsSpace) { items.Add(new Sep(k)); i++; continue; }
                if (k.Is("("))
                {
                    int j = Match(t, i);
                    List<Tok> a = new List<Tok> { k };
                    a.AddRange(Rewrite(Range(t, i + 1, j)));
                    if (j > i && j < t.Count) a.Add(t[j]);
                    items.Add(new Atom(a));
                    i = j + 1;
                    continue;
                }
                if (k.Is("CASE"))
                {
                    int j = MatchEnd(t, i);
                    List<Tok> a = new List<Tok> { k };
                    a.AddRange(Rewrite(Range(t, i + 1, j)));
                    if (j < t.Count) a.Add(t[j]);
                    items.Add(new Atom(a));
                    i = j + 1;
                    continue;
                }
                if (k.IsIdent || k.Kind == TokKind.Raw)
                {
                    int p = NextSig(t, i + 1);
                    if (k.Kind == TokKind.Word && p < t.Count && t[p].Is("("))
                    {
                        int j = Match(t, p);
                        List<Tok> args = Range(t, p + 1, j);
                        string fn = k.Text.ToUpperInvariant();
                        if (fn == "CAST") items.Add(new Atom(RewriteCast(args)));
                        else if (fn == "CONVERT") items.Add(new Atom(RewriteConvert(args)));
                        else
                        {
                            List<Tok> a = Range(t, i, p + 1);
                            a.AddRange(Rewrite(args));
                            if (j < t.Count) a.Add(t[j]);
                            items.Add(new Atom(a));
                        }
                        i = j + 1;
                        continue;
                    }
                    int e = i;
                    while (true)
                    {
                        int dot = NextSig(t, e + 1);
                        if (dot >= t.Count || !t[dot].Is(".")) break;
                        int nx = NextSig(t, dot + 1);
                        if (nx >= t.Count || !(t[nx].IsIdent || t[nx].Is("*"))) break;
                        e = nx;
                    }
                    items.Add(new Atom(Range(t, i, e + 1)));
                    i = e + 1;
                    continue;
                }
                if (k.Kind == TokKind.Str || k.Kind == TokKind.Num || k.Kind == TokKind.Param || k.Is("NULL"))
                {
                    items.Add(new Atom(new List<Tok> { k }));
                    i++;
                    continue;
                }
                items.Add(new Sep(k));
                i++;
            }
            CompareTextWithNumber(items);
            return Chains(items);
        }

        // SQL Server Compact compares an nvarchar column with a number as numbers ('05' = 5);
        // SQLite would compare them as text. The column is read as a number in that case.
        private void CompareTextWithNumber(List<Item> items)
        {
            for (int k = 0; k < items.Count; k++)
            {
                Sep op = items[k] as Sep;
                if (op == null || op.Tok.Kind != TokKind.Op || !(op.Tok.Is("=") || op.Tok.Is("<>") || op.Tok.Is("!=") ||
                    op.Tok.Is("<") || op.Tok.Is(">") || op.Tok.Is("<=") || op.Tok.Is(">="))) continue;
                int l = k - 1, r = k + 1;
                while (l >= 0 && items[l] is Sep && ((Sep)items[l]).Tok.IsSpace) l--;
                while (r < items.Count && items[r] is Sep && ((Sep)items[r]).Tok.IsSpace) r++;
                if (l < 0 || r >= items.Count) continue;
                int before = l - 1;
                while (before >= 0 && items[before] is Sep && ((Sep)items[before]).Tok.IsSpace) before--;
                if (before >= 0 && items[before] is Sep && (((Sep)items[before]).Tok.Is("SET") || ((Sep)items[before]).Tok.Is(","))) continue;   // an assignment
                int r2 = r;
                if (items[r] is Sep && (((Sep)items[r]).Tok.Is("-") || ((Sep)items[r]).Tok.Is("+")))
                    for (r2 = r + 1; r2 < items.Count && items[r2] is Sep && ((Sep)items[r2]).Tok.IsSpace; r2++) { }
                if (r2 >= items.Count || !(items[l] is Atom) || !(items[r2] is Atom)) continue;
                if (!Standalone(items, l, r2)) continue;
                List<Tok> left = ((Atom)items[l]).Toks, right = ((Atom)items[r2]).Toks;
                if (IsTextColumn(left) && IsNumber(right))
                    items[l] = new Atom(Call("ce_num", left, "-1"));
                else if (r2 == r && IsNumber(left) && IsTextColumn(right))
                    items[r] = new Atom(Call("ce_num", right, "-1"));
            }
        }

        // Neither operand is part of an arithmetic chain.
        private static bool Standalone(List<Item> items, int l, int r)
        {
            int b = l - 1, a = r + 1;
            while (b >= 0 && items[b] is Sep && ((Sep)items[b]).Tok.IsSpace) b--;
            while (a < items.Count && items[a] is Sep && ((Sep)items[a]).Tok.IsSpace) a++;
            return (b < 0 || !IsArith(items[b])) && (a >= items.Count || !IsArith(items[a]));
        }

        private bool IsTextColumn(List<Tok> atom)
        {
            List<Tok> s = Sig(atom, 0, atom.Count);
            if (!IsColumnRef(s)) return false;
            ColType ct = s.Count == 1 ? LookupColumn(null, s[0].Text) : LookupColumn(s[0].Text, s[2].Text);
            return ct.Kind == ColKind.Text;
        }

        private bool IsNumber(List<Tok> atom)
        {
            List<Tok> s = Sig(atom, 0, atom.Count);
            if (s.Count != 1) return false;
            return s[0].Kind == TokKind.Num || (s[0].Kind == TokKind.Param && paramIsNumber(s[0].Text));
        }

        // Index of the END that closes the CASE at i.
        private static int MatchEnd(List<Tok> t, int i)
        {
            int depth = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].Is("CASE")) depth++;
                else if (t[j].Is("END") && --depth == 0) return j;
            }
            return t.Count;
        }

        private static List<Tok> Chains(List<Item> items)
        {
            List<Tok> output = new List<Tok>();
            int i = 0;
            while (i < items.Count)
            {
                // operand = [unary sign] atom
                int end;
                List<Tok> first = Operand(items, i, out end);
                if (first == null)
                {
                    Sep s = (Sep)items[i];
                    output.Add(s.Tok);
                    i++;
                    continue;
                }
                List<List<Tok>> operands = new List<List<Tok>> { first };
                List<string> ops = new List<string>();
                int last = end;
                while (true)
                {
                    int o = SkipSpaceItems(items, last);
                    if (o >= items.Count || !IsArith(items[o])) break;
                    int next;
                    List<Tok> operand = Operand(items, SkipSpaceItems(items, o + 1), out next);
                    if (operand == null) break;
                    ops.Add(((Sep)items[o]).Tok.Text);
                    operands.Add(operand);
                    last = next;
                }
                if (ops.Contains("+")) output.AddRange(BuildChain(operands, ops));
                else
                    for (int j = i; j < last; j++)
                    {
                        if (items[j] is Atom) output.AddRange(((Atom)items[j]).Toks);
                        else output.Add(((Sep)items[j]).Tok);
                    }
                i = last;
            }
            return output;
        }

        private static int SkipSpaceItems(List<Item> items, int i)
        {
            while (i < items.Count && items[i] is Sep && ((Sep)items[i]).Tok.IsSpace) i++;
            return i;
        }

        // An operand starting at i (a unary sign may come first); null if none.
        private static List<Tok> Operand(List<Item> items, int i, out int end)
        {
            end = i;
            if (i >= items.Count) return null;
            if (items[i] is Atom) { end = i + 1; return ((Atom)items[i]).Toks; }
            Sep s = (Sep)items[i];
            if (s.Tok.Is("-") || s.Tok.Is("+"))
            {
                int a = SkipSpaceItems(items, i + 1);
                if (a < items.Count && items[a] is Atom)
                {
                    end = a + 1;
                    List<Tok> r = new List<Tok> { s.Tok };
                    r.AddRange(((Atom)items[a]).Toks);
                    return r;
                }
            }
            return null;
        }

        // Left to right, with * / % first: a + b - c * d -> ce_add(a, b) - c * d
        private static List<Tok> BuildChain(List<List<Tok>> operands, List<string> ops)
        {
            List<List<Tok>> terms = new List<List<Tok>>();
            List<string> addOps = new List<string>();
            List<Tok> cur = new List<Tok>(operands[0]);
            for (int k = 0; k < ops.Count; k++)
            {
                if (ops[k] == "+" || ops[k] == "-")
                {
                    terms.Add(cur);
                    addOps.Add(ops[k]);
                    cur = new List<Tok>(operands[k + 1]);
                }
                else
                {
                    cur.Add(new Tok(TokKind.Raw, " " + ops[k] + " "));
                    cur.AddRange(operands[k + 1]);
                }
            }
            terms.Add(cur);
            List<Tok> acc = terms[0];
            for (int k = 0; k < addOps.Count; k++)
            {
                List<Tok> n = new List<Tok>();
                if (addOps[k] == "+")
                {
                    n.Add(new Tok(TokKind.Raw, "ce_add("));
                    n.AddRange(acc);
                    n.Add(new Tok(TokKind.Raw, ", "));
                    n.AddRange(terms[k + 1]);
                    n.Add(new Tok(TokKind.Raw, ")"));
                }
                else
                {
                    n.Add(new Tok(TokKind.Raw, "("));
                    n.AddRange(acc);
                    n.Add(new Tok(TokKind.Raw, " - "));
                    n.AddRange(terms[k + 1]);
                    n.Add(new Tok(TokKind.Raw, ")"));
                }
                acc = n;
            }
            return acc;
        }

        // CAST(x AS type)
        private List<Tok> RewriteCast(List<Tok> args)
        {
            int depth = 0, asAt = -1;
            for (int j = 0; j < args.Count; j++)
            {
                if (args[j].Is("(")) depth++;
                else if (args[j].Is(")")) depth--;
                else if (depth == 0 && args[j].Is("AS")) asAt = j;
            }
            if (asAt < 0) return Wrap("CAST", Rewrite(args));
            return ConvertTo(Range(args, asAt + 1, args.Count), Range(args, 0, asAt));
        }

        // CONVERT(type, x [, style])
        private List<Tok> RewriteConvert(List<Tok> args)
        {
            List<int[]> parts = SplitCommas(args, 0, args.Count);
            if (parts.Count < 2) return Wrap("CONVERT", Rewrite(args));
            // A third part, the style, is ignored here, while SQL Server Compact uses it to choose
            // the date or number format of the result.
            return ConvertTo(Range(args, parts[0][0], parts[0][1]), Range(args, parts[1][0], parts[1][1]));
        }

        private List<Tok> ConvertTo(List<Tok> typeToks, List<Tok> expr)
        {
            List<Tok> x = Rewrite(expr);
            List<Tok> ts = Sig(typeToks, 0, typeToks.Count);
            string b = ts.Count > 0 ? ts[0].Text.ToLowerInvariant() : "";
            List<int> size = new List<int>();
            foreach (Tok k in ts)
            {
                int v;
                if (k.Kind == TokKind.Num && int.TryParse(k.Text, out v)) size.Add(v);
            }
            ColType target = ColType.FromDecl(Emit(typeToks, new List<string>()).Trim());
            switch (target.Kind)
            {
                case ColKind.Text:
                    {
                        ColType src = InferType(expr);
                        int scale = src.Kind == ColKind.Decimal ? src.Scale : src.Kind == ColKind.Int || src.Kind == ColKind.BigInt ? 0 : -1;
                        int len = ts.Count > 1 && ts[1].Is("(") && ts.Count > 2 && ts[2].Is("max") ? 0 : size.Count > 0 ? size[0] : 30;
                        return Call("ce_str", x, scale.ToString(CultureInfo.InvariantCulture), len.ToString(CultureInfo.InvariantCulture));
                    }
                case ColKind.Decimal:
                    return Call("ce_num", x, (size.Count > 1 ? size[1] : b == "money" ? 4 : 0).ToString(CultureInfo.InvariantCulture));
                case ColKind.Float:
                    return Call("ce_num", x, "-1");
                case ColKind.DateTime:
                    return Call("ce_dt", x);
                case ColKind.Int:
                case ColKind.BigInt:
                case ColKind.Bool:
                    // Int and bit targets both become CAST(... AS INTEGER), so CAST(5 AS bit)
                    // gives 5 here, where SQL Server Compact gives 1.
                    List<Tok> r = new List<Tok> { new Tok(TokKind.Raw, "CAST(") };
                    r.AddRange(x);
                    r.Add(new Tok(TokKind.Raw, " AS INTEGER)"));
                    return r;
                default:
                    List<Tok> d = new List<Tok> { new Tok(TokKind.Raw, "CAST(") };
                    d.AddRange(x);
                    d.Add(new Tok(TokKind.Raw, " AS "));
                    d.AddRange(typeToks);
                    d.Add(new Tok(TokKind.Raw, ")"));
                    return d;
            }
        }

        private static List<Tok> Call(string fn, List<Tok> arg, params string[] more)
        {
            List<Tok> r = new List<Tok> { new Tok(TokKind.Raw, fn + "(") };
            r.AddRange(arg);
            foreach (string m in more) r.Add(new Tok(TokKind.Raw, ", " + m));
            r.Add(new Tok(TokKind.Raw, ")"));
            return r;
        }

        private static List<Tok> Wrap(string fn, List<Tok> inner)
        {
            List<Tok> r = new List<Tok> { new Tok(TokKind.Word, fn), new Tok(TokKind.Op, "(") };
            r.AddRange(inner);
            r.Add(new Tok(TokKind.Op, ")"));
            return r;
        }

        // ---------------------------------------------------------------- result types

        // Types of the first SELECT's columns, as SQL Server Compact would report them.
        // A UNION's column takes the widest numeric type of its SELECTs, as in SQL CE.
        private List<ColType> SelectListTypes(List<Tok> t)
        {
            List<ColType> types = SelectListTypes(t, 0);
            int depth = 0;
            for (int i = 0; types != null && i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")")) depth--;
                else if (depth == 0 && t[i].Is("UNION"))
                {
                    int st = NextSig(t, i + 1);
                    if (st < t.Count && t[st].Is("ALL")) st = NextSig(t, st + 1);
                    List<ColType> otro = SelectListTypes(t, st);
                    if (otro == null || otro.Count != types.Count) return types;
                    for (int c = 0; c < types.Count; c++) types[c] = Wider(types[c], otro[c]);
                }
            }
            return types;
        }

        private static ColType Wider(ColType a, ColType b)
        {
            if (!a.IsNumeric || !b.IsNumeric) return a.Kind == ColKind.Unknown ? b : a;
            if (a.Kind == ColKind.Float || b.Kind == ColKind.Float) return new ColType(ColKind.Float, -1);
            if (a.Kind == ColKind.Decimal || b.Kind == ColKind.Decimal)
                return new ColType(ColKind.Decimal, Math.Max(a.Kind == ColKind.Decimal ? a.Scale : 0, b.Kind == ColKind.Decimal ? b.Scale : 0));
            return a.Kind == ColKind.BigInt || b.Kind == ColKind.BigInt ? new ColType(ColKind.BigInt, 0) : a;
        }

        private List<ColType> SelectListTypes(List<Tok> t, int desde)
        {
            int sel = NextSig(t, desde);
            if (sel >= t.Count || !t[sel].Is("SELECT")) return null;
            int st = NextSig(t, sel + 1);
            if (st < t.Count && (t[st].Is("DISTINCT") || t[st].Is("ALL"))) st = NextSig(t, st + 1);
            int end = st, depth = 0;
            for (; end < t.Count; end++)
            {
                if (t[end].Is("(")) depth++;
                else if (t[end].Is(")")) depth--;
                else if (depth == 0 && (t[end].Is("FROM") || t[end].Is("UNION"))) break;
            }
            List<ColType> types = new List<ColType>();
            foreach (int[] part in SplitCommas(t, st, end))
            {
                List<Tok> s = Sig(t, part[0], part[1]);
                if (s.Count == 0) return null;
                if (s[s.Count - 1].Is("*")) return null;
                string alias = null;
                if (s.Count >= 3 && s[s.Count - 2].Is("AS")) { alias = s[s.Count - 1].Text; s.RemoveRange(s.Count - 2, 2); }
                else if (s.Count >= 2 && s[s.Count - 1].IsIdent && !s[s.Count - 2].Is(".") && !IsOperator(s[s.Count - 2]))
                {
                    alias = s[s.Count - 1].Text;
                    s.RemoveAt(s.Count - 1);
                }
                ColType ct = InferType(s);
                types.Add(ct);
                // An alias of a computed term; ORDER BY on it sorts by the computed value.
                if (alias != null && !IsColumnRef(s) && !selectAliases.ContainsKey(alias)) selectAliases[alias] = ct;
            }
            return types;
        }

        private static bool IsColumnRef(List<Tok> sig)
        {
            return (sig.Count == 1 && sig[0].IsIdent) || (sig.Count == 3 && sig[0].IsIdent && sig[1].Is(".") && sig[2].IsIdent);
        }

        private static bool IsOperator(Tok k)
        {
            return k.Kind == TokKind.Op && !k.Is(")");
        }

        private ColType InferType(List<Tok> expr)
        {
            List<Tok> s = Sig(expr, 0, expr.Count);
            while (s.Count >= 2 && s[0].Is("(") && Match(s, 0) == s.Count - 1) s = s.GetRange(1, s.Count - 2);
            if (s.Count == 0) return ColType.Unknown;
            if (s.Count == 1)
            {
                Tok k = s[0];
                if (k.Kind == TokKind.Str) return new ColType(ColKind.Text, -1);
                if (k.Kind == TokKind.Num)
                {
                    int dot = k.Text.IndexOf('.');
                    return dot < 0 ? new ColType(ColKind.Int, 0) : new ColType(ColKind.Decimal, k.Text.Length - dot - 1);
                }
                if (k.IsIdent) return LookupColumn(null, k.Text);
                return ColType.Unknown;
            }
            if (s.Count == 3 && s[0].IsIdent && s[1].Is(".") && s[2].IsIdent) return LookupColumn(s[0].Text, s[2].Text);
            if (s.Count == 2 && (s[0].Is("-") || s[0].Is("+"))) return InferType(s.GetRange(1, 1));
            if (s[0].Kind == TokKind.Word && s[1].Is("(") && Match(s, 1) == s.Count - 1)
            {
                string fn = s[0].Text.ToUpperInvariant();
                List<Tok> args = s.GetRange(2, s.Count - 3);
                List<int[]> parts = SplitCommas(args, 0, args.Count);
                switch (fn)
                {
                    case "COUNT": return new ColType(ColKind.Int, 0);
                    case "SUM": case "MAX": case "MIN": case "AVG":
                        return InferType(args);
                    case "COALESCE": case "ISNULL":
                        foreach (int[] p in parts)
                        {
                            ColType a = InferType(Range(args, p[0], p[1]));
                            if (a.Kind != ColKind.Unknown) return a;
                        }
                        return ColType.Unknown;
                    case "CAST":
                        {
                            int asAt = -1, depth = 0;
                            for (int j = 0; j < args.Count; j++)
                            {
                                if (args[j].Is("(")) depth++;
                                else if (args[j].Is(")")) depth--;
                                else if (depth == 0 && args[j].Is("AS")) asAt = j;
                            }
                            return asAt < 0 ? ColType.Unknown : ColType.FromDecl(Emit(Range(args, asAt + 1, args.Count), new List<string>()).Trim());
                        }
                    case "CONVERT":
                        return ColType.FromDecl(Emit(Range(args, parts[0][0], parts[0][1]), new List<string>()).Trim());
                    case "SUBSTRING": case "SUBSTR": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "REPLACE":
                        return new ColType(ColKind.Text, -1);
                    case "LEN": case "CHARINDEX":
                        return new ColType(ColKind.Int, 0);
                    default: return ColType.Unknown;
                }
            }
            if (s[0].Is("CASE") && MatchEnd(s, 0) == s.Count - 1)
            {
                // Type of the first THEN branch, or of ELSE.
                int depth = 0;
                for (int j = 1; j < s.Count - 1; j++)
                {
                    if (s[j].Is("(") || s[j].Is("CASE")) depth++;
                    else if (s[j].Is(")") || s[j].Is("END")) depth--;
                    else if (depth == 0 && (s[j].Is("THEN") || s[j].Is("ELSE")))
                    {
                        int e = j + 1, d2 = 0;
                        for (; e < s.Count - 1; e++)
                        {
                            if (s[e].Is("(") || s[e].Is("CASE")) d2++;
                            else if (s[e].Is(")") || s[e].Is("END")) d2--;
                            else if (d2 == 0 && (s[e].Is("WHEN") || s[e].Is("ELSE"))) break;
                        }
                        ColType a = InferType(s.GetRange(j + 1, e - j - 1));
                        if (a.Kind != ColKind.Unknown) return a;
                    }
                }
                return ColType.Unknown;
            }
            // a + b + c: text if any operand is text, otherwise a number.
            List<List<Tok>> operands = new List<List<Tok>>();
            int d = 0, st = 0;
            bool plus = false;
            for (int j = 0; j < s.Count; j++)
            {
                if (s[j].Is("(") || s[j].Is("CASE")) d++;
                else if (s[j].Is(")") || s[j].Is("END")) d--;
                else if (d == 0 && j > st && (s[j].Is("+") || s[j].Is("-")))
                {
                    plus |= s[j].Is("+");
                    operands.Add(s.GetRange(st, j - st));
                    st = j + 1;
                }
                else if (d == 0 && s[j].Kind == TokKind.Word && IsKeyword(s[j].Text)) return ColType.Unknown;
            }
            if (operands.Count == 0) return ColType.Unknown;
            operands.Add(s.GetRange(st, s.Count - st));
            ColType result = new ColType(ColKind.Int, 0);
            foreach (List<Tok> o in operands)
            {
                ColType a = InferType(o);
                if (a.Kind == ColKind.Text && plus) return a;
                if (!a.IsNumeric) return ColType.Unknown;
                if (a.Kind == ColKind.Float || result.Kind == ColKind.Float) result = new ColType(ColKind.Float, -1);
                else if (a.Kind == ColKind.Decimal) result = new ColType(ColKind.Decimal, Math.Max(a.Scale, result.Kind == ColKind.Decimal ? result.Scale : 0));
            }
            return result;
        }
    }
}
