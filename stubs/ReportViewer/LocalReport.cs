// Plain stand-in for the report viewer (Microsoft.Reporting.WinForms), written for this project.
// It does no report rendering: no .rdlc is read; ReportPath is only a name, and the first data
// source's rows are listed as text (see ReportText).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public sealed class ReportParameter
    {
        public ReportParameter() { Values = new List<string>(); }
        public ReportParameter(string name) : this() { Name = name; }
        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }
        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values) { Name = name; Values = values; }
        public string Name { get; private set; }
        public IList<string> Values { get; private set; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
        /// <summary>The parameter with this name (case-insensitive), or null.</summary>
        public ReportParameterInfo this[string name]
        {
            get { return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        /// <summary>A DataTable, DataView, DataSet or list of plain objects.</summary>
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name] { get { return this.FirstOrDefault(d => d.Name == name); } }
    }

    public sealed class Warning
    {
        internal Warning(string code, string message) { Code = code; Message = message; }
        public string Code { get; private set; }
        public string Message { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, IList<string> dataSourceNames, ReportParameterInfoCollection parameters)
        {
            ReportPath = reportPath; DataSourceNames = dataSourceNames; Parameters = parameters;
            DataSources = new ReportDataSourceCollection();
        }
        public string ReportPath { get; private set; }
        public IList<string> DataSourceNames { get; private set; }
        public ReportParameterInfoCollection Parameters { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public sealed class LocalReport
    {
        readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public LocalReport() { DataSources = new ReportDataSourceCollection(); }

        /// <summary>Only its file name (without extension) is used, as the report title.</summary>
        public string ReportPath { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }

        // Kept for the callers; there are no subreports without a report definition, so it is never raised.
#pragma warning disable 0067
        public event SubreportProcessingEventHandler SubreportProcessing;
#pragma warning restore 0067

        /// <summary>Adds the parameters, replacing the values of any already set with the same name.</summary>
        public void SetParameters(IEnumerable<ReportParameter> newParameters)
        {
            foreach (var p in newParameters)
            {
                if (p == null) continue;
                parameters.RemoveAll(q => string.Equals(q.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                parameters.Add(p);
            }
        }

        public void SetParameters(ReportParameter parameter) { SetParameters(new[] { parameter }); }

        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(parameters.Select(p => new ReportParameterInfo(p.Name, p.Values.AsReadOnly())).ToList());
        }

        /// <summary>The report name: file name of ReportPath (either slash) without extension.</summary>
        public string ReportName
        {
            get
            {
                string s = ReportPath ?? "";
                s = s.Substring(Math.Max(s.LastIndexOf('/'), s.LastIndexOf('\\')) + 1);
                int dot = s.LastIndexOf('.');
                return dot > 0 ? s.Substring(0, dot) : s;
            }
        }

        internal ReportText GetText()
        {
            return ReportText.Build(ReportName, parameters.Select(p => p.Name + " = " + string.Join(", ", p.Values)),
                                    DataSources.Count > 0 ? DataSources[0].Value : null);
        }

        /// <summary>"PDF" gives a plain text-listing PDF; any other format (Excel, Word, ...) gives the
        /// same content as UTF-8 tab-separated text with an extension and mime type fitting the format.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
                             out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            var text = GetText();
            string f = (format ?? "").ToUpperInvariant();
            streams = new string[0];
            warnings = new Warning[0];
            if (f == "PDF")
            {
                mimeType = "application/pdf"; encoding = null; fileNameExtension = "pdf";
                return text.ToPdf();
            }
            encoding = "utf-8";
            if (f.StartsWith("EXCEL")) { mimeType = "application/vnd.ms-excel"; fileNameExtension = "xls"; }
            else if (f.StartsWith("WORD")) { mimeType = "application/msword"; fileNameExtension = "doc"; }
            else { mimeType = "text/plain"; fileNameExtension = "txt"; }
            return text.ToTabText();
        }

        public byte[] Render(string format)
        {
            string m, e, x; string[] s; Warning[] w;
            return Render(format, null, out m, out e, out x, out s, out w);
        }
    }
}
