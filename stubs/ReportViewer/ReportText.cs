// Plain stand-in for the report viewer (Microsoft.Reporting.WinForms), written for this project.
// It does no report rendering: this only turns the first data source into a text listing
// (title, parameters, column header, one line per row) and writes it as tab text or a plain PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    internal sealed class ReportText
    {
        public string Title;
        public List<string> Parameters = new List<string>();
        public string[] Columns = new string[0];
        public List<string[]> Rows = new List<string[]>();

        public static ReportText Build(string title, IEnumerable<string> parameters, object data)
        {
            var t = new ReportText { Title = title };
            t.Parameters.AddRange(parameters);
            if (data is DataSet) data = ((DataSet)data).Tables.Count > 0 ? ((DataSet)data).Tables[0] : null;
            if (data is IListSource && !((IListSource)data).ContainsListCollection) data = ((IListSource)data).GetList();
            if (data == null) return t;
            var getters = new List<Func<object, object>>();
            var names = new List<string>();
            IEnumerable items = data is IEnumerable && !(data is string) ? (IEnumerable)data : new[] { data };
            if (data is ITypedList && data is IList)   // DataView (from a DataTable), BindingSource
            {
                foreach (PropertyDescriptor pd in ((ITypedList)data).GetItemProperties(null))
                {
                    if (typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue; // child relations
                    names.Add(pd.Name); var p = pd; getters.Add(o => p.GetValue(o));
                }
            }
            else
            {
                Type type = data is IEnumerable ? ElementType(data.GetType()) : data.GetType();
                if (type == null || type == typeof(object) || type.IsInterface)
                    type = items.Cast<object>().Where(o => o != null).Select(o => o.GetType()).FirstOrDefault() ?? typeof(object);
                foreach (var pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!pi.CanRead || pi.GetIndexParameters().Length > 0) continue;
                    names.Add(pi.Name); var p = pi; getters.Add(o => o == null ? null : p.GetValue(o, null));
                }
            }
            t.Columns = names.ToArray();
            foreach (var item in items)
                t.Rows.Add(getters.Select(g => Format(g(item))).ToArray());
            return t;
        }

        static Type ElementType(Type listType)
        {
            if (listType.IsArray) return listType.GetElementType();
            var ie = listType.GetInterfaces().Concat(new[] { listType })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return ie != null ? ie.GetGenericArguments()[0] : null;
        }

        static string Format(object v)
        {
            if (v == null || v is DBNull) return "";
            if (v is DateTime) { var d = (DateTime)v; return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString("g"); }
            return Convert.ToString(v, CultureInfo.CurrentCulture).Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
        }

        /// <summary>UTF-8 (with BOM) text: title, parameters, blank line, tab-separated header and rows.</summary>
        public byte[] ToTabText()
        {
            var sb = new StringBuilder();
            sb.Append(Title).Append("\r\n");
            foreach (var p in Parameters) sb.Append(p).Append("\r\n");
            sb.Append("\r\n").Append(string.Join("\t", Columns)).Append("\r\n");
            foreach (var r in Rows) sb.Append(string.Join("\t", r)).Append("\r\n");
            return Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(sb.ToString())).ToArray();
        }

        /// <summary>The width of each column: its longest text, at most 40.</summary>
        int[] Widths()
        {
            const int MaxWidth = 40;
            return Columns.Select((c, i) => Math.Min(MaxWidth, Math.Max(c.Length, Rows.Count == 0 ? 0 : Rows.Max(r => r[i].Length)))).ToArray();
        }

        /// <summary>Fixed-width lines: the column header (and its rule) and the data rows. Where the
        /// columns are wider than maxChars they go in bands, each band a line of its own.</summary>
        List<string[]> Table(int[] w, int maxChars, out string[] header, out string[] rule)
        {
            var band = new int[w.Length];
            for (int i = 1, used = w.Length == 0 ? 0 : w[0]; i < w.Length; i++)
            {
                used += 1 + w[i];
                if (used > maxChars) { band[i] = band[i - 1] + 1; used = w[i]; } else band[i] = band[i - 1];
            }
            Func<string[], string[]> line = cells => cells.Select((c, i) => new { c, i }).GroupBy(x => band[x.i])
                .Select(g => string.Join(" ", g.Select(x => (x.c.Length > w[x.i] ? x.c.Substring(0, w[x.i] - 1) + "~" : x.c).PadRight(w[x.i]))).TrimEnd()).ToArray();
            header = line(Columns);
            rule = line(w.Select(n => new string('-', n)).ToArray());
            return Rows.Select(line).ToList();
        }

        /// <summary>A plain PDF (A4, portrait or landscape, Courier) of the listing, paged.</summary>
        public byte[] ToPdf()
        {
            var w = Widths();
            var top = new List<string> { Title };
            top.AddRange(Parameters);
            top.Add("");
            int widest = Math.Max(w.Sum() + Math.Max(0, w.Length - 1), top.Max(s => s.Length));
            const double Margin = 36, MaxSize = 9, MinSize = 5;
            bool landscape = widest * 0.6 * MaxSize > 595 - 2 * Margin;
            double pw = landscape ? 842 : 595, ph = landscape ? 595 : 842;
            double size = Math.Max(MinSize, Math.Min(MaxSize, (pw - 2 * Margin) / (0.6 * Math.Max(1, widest))));
            int maxChars = (int)((pw - 2 * Margin) / (0.6 * size));
            double leading = size * 1.25;
            int perPage = (int)((ph - 2 * Margin) / leading) - 1;   // last line: page number
            string[] heads, rules;
            var body = Table(w, maxChars, out heads, out rules);

            var pages = new List<List<string>>();
            var cur = new List<string>(top);
            Action newPage = () => { for (int k = 0; k < rules.Length; k++) { cur.Add(heads[k]); cur.Add(rules[k]); } };
            newPage();
            foreach (var b in body)
            {
                var lines = b.ToList();
                if (lines.Count > 1) lines.Add("");
                if (cur.Count + lines.Count > perPage) { pages.Add(cur); cur = new List<string>(); newPage(); }
                cur.AddRange(lines);
            }
            pages.Add(cur);

            var pdf = new PdfWriter();
            int n = pages.Count, fontId = 3, firstPage = 4;   // 1 catalog, 2 pages, 3 font, then page + content pairs
            pdf.Obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
            pdf.Obj(2, "<< /Type /Pages /Count " + n + " /Kids [" + string.Join(" ", Enumerable.Range(0, n).Select(i => (firstPage + 2 * i) + " 0 R")) + "] >>");
            pdf.Obj(fontId, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < n; i++)
            {
                var cs = new StringBuilder();
                cs.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0:0.##} Tf {1:0.##} TL {2:0.##} {3:0.##} Td\n", size, leading, Margin, ph - Margin - size);
                foreach (var l in pages[i]) cs.Append('(').Append(PdfWriter.Escape(l.Length > maxChars ? l.Substring(0, maxChars) : l)).Append(") Tj T*\n");
                cs.Append("ET\n");
                string foot = string.Format("{0}  -  {1}/{2}", Title, i + 1, n);
                cs.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0:0.##} Tf {1:0.##} {2:0.##} Td ({3}) Tj ET\n", size, Margin, Margin - size, PdfWriter.Escape(foot));
                int pid = firstPage + 2 * i;
                pdf.Obj(pid, string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 {2} 0 R >> >> /Contents {3} 0 R >>", pw, ph, fontId, pid + 1));
                pdf.Stream(pid + 1, PdfWriter.Latin1(cs.ToString()));
            }
            return pdf.Finish(1, "(" + PdfWriter.Escape(Title) + ")");
        }
    }

    /// <summary>Minimal PDF file writer: numbered objects written in order, then xref and trailer.</summary>
    internal sealed class PdfWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        readonly SortedDictionary<int, long> offsets = new SortedDictionary<int, long>();

        public PdfWriter() { Raw("%PDF-1.4\n"); ms.Write(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' }, 0, 6); }

        void Raw(string s) { var b = Latin1(s); ms.Write(b, 0, b.Length); }

        public void Obj(int id, string body) { offsets[id] = ms.Position; Raw(id + " 0 obj\n" + body + "\nendobj\n"); }

        public void Stream(int id, byte[] data)
        {
            offsets[id] = ms.Position;
            Raw(id + " 0 obj\n<< /Length " + data.Length + " >>\nstream\n");
            ms.Write(data, 0, data.Length);
            Raw("\nendstream\nendobj\n");
        }

        public byte[] Finish(int rootId, string title)
        {
            int infoId = offsets.Keys.Max() + 1;
            Obj(infoId, "<< /Title " + title + " /Producer (ReportViewer stand-in) >>");
            long xref = ms.Position;
            int size = infoId + 1;
            var sb = new StringBuilder("xref\n0 " + size + "\n0000000000 65535 f \n");
            for (int i = 1; i < size; i++) sb.Append(offsets[i].ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size " + size + " /Root " + rootId + " 0 R /Info " + infoId + " 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            Raw(sb.ToString());
            return ms.ToArray();
        }

        /// <summary>Text as WinAnsi bytes: ASCII and Latin-1 (á, ñ, ...) as is; anything else '?'.</summary>
        public static byte[] Latin1(string s)
        {
            return s.Select(c => c < 0x80 || (c >= 0xA0 && c <= 0xFF) ? (byte)c : (byte)'?').ToArray();
        }

        public static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"); }
    }
}
