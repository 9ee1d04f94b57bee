// Stand-in for the Crystal Reports WinForms viewer (CrystalDecisions.Windows.Forms.CrystalReportViewer): a toolbar and the report's rows in a grid.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        // The export slot callers look for (a ToolStripButton with ImageIndex 8); the form puts its own export button beside it.
        private readonly ToolStripButton _exportButton = new ToolStripButton("Export") { ImageIndex = 8 };
        private object _reportSource;

        public CrystalReportViewer()
        {
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(_exportButton);
            Controls.Add(_grid);
            Controls.Add(toolStrip);
        }

        /// <summary>A ReportDocument, or an ICachedReport that makes one; the grid shows its first table.</summary>
        public object ReportSource
        {
            get { return _reportSource; }
            set
            {
                ICachedReport cached = value as ICachedReport;
                _reportSource = cached != null ? cached.CreateReport() : value;
                ReportDocument document = _reportSource as ReportDocument;
                _grid.DataSource = document != null && document.Data.Tables.Count > 0 ? document.Data.Tables[0] : null;
            }
        }

        public bool ShowExportButton
        {
            get { return _exportButton.Available; }
            set { _exportButton.Available = value; }
        }

        public int ActiveViewIndex { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
    }
}
