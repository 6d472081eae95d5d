// Plain stand-in for the report viewer (Microsoft.Reporting.WinForms), written for this project.
// It does no report rendering: RefreshReport shows the report name, its parameters and the rows
// of the first data source in a read-only grid.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        readonly Label title = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 26, TextAlign = ContentAlignment.MiddleLeft };
        readonly Label info = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 0 };
        readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, RowHeadersVisible = false, BackgroundColor = SystemColors.Window,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ProcessingMode = ProcessingMode.Local;
            title.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            Controls.Add(grid);   // Fill first, so the docked labels take the top
            Controls.Add(info);
            Controls.Add(title);
        }

        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get; private set; }

        /// <summary>Shows the current name, parameters and first data source's rows.</summary>
        public void RefreshReport()
        {
            var t = LocalReport.GetText();
            title.Text = t.Title;
            info.Text = string.Join("\n", t.Parameters);
            info.Height = t.Parameters.Count == 0 ? 0 : t.Parameters.Count * (Font.Height + 2) + 6;
            grid.Rows.Clear();
            grid.Columns.Clear();
            foreach (var c in t.Columns)
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = c, SortMode = DataGridViewColumnSortMode.NotSortable });
            if (t.Columns.Length > 0) foreach (var r in t.Rows) grid.Rows.Add((object[])r);
        }
    }
}
