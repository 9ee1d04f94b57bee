/*
 * Hosts a Crystal Reports viewer and replaces its built-in export button with one that runs a
 * custom export. When the viewer loads, SetCustomExportHandler copies the look of the toolbar's
 * export button onto a new button wired to ExportReport_Click, then hides the original. The click
 * handler asks for a file with a save dialog, maps the chosen filter to an export format and
 * writes the current report to disk.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Reports
{
    /// <summary>
    /// Report viewer Form
    /// </summary>
    public partial class frmReportViewer : Form
    {
        /// <summary>
        /// The dialog title and the confirmation text come from this resource set, looked up in
        /// BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Reports.ReportStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Constructor
        /// </summary>
        public frmReportViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the handler for the Export event
        /// </summary>
        private void SetCustomExportHandler()
        {
            // get the ToolStrip from the viewer.
            foreach (Control control in this.ReportViewer.Controls)
            {
                // Exact type checks: only the first control whose type is ToolStrip itself is
                // searched. Within it, only the first plain ToolStripButton with image index 8 is
                // copied.
                if (control.GetType() == typeof(ToolStrip))
                {
                    ToolStrip ts = control as ToolStrip;
                    foreach (ToolStripItem item in ts.Items)
                    {
                        if (item.GetType() == typeof(ToolStripButton) && item.ImageIndex == 8)
                        {
                            ToolStripButton orgButton = item as ToolStripButton;

                            // if the item is the export button then create our own and overlay the original.
                            ToolStripButton newbtn = new ToolStripButton();
                            newbtn.Size = orgButton.Size;
                            newbtn.Padding = orgButton.Padding;
                            newbtn.Margin = orgButton.Margin;
                            newbtn.TextImageRelation = orgButton.TextImageRelation;
                            newbtn.Text = orgButton.Text;
                            newbtn.ToolTipText = orgButton.ToolTipText;
                            newbtn.ImageScaling = orgButton.ImageScaling;
                            newbtn.ImageAlign = orgButton.ImageAlign;
                            newbtn.ImageIndex = orgButton.ImageIndex;
                            newbtn.Click += new EventHandler(ExportReport_Click);
                            // Inserted at position 0, so the replacement appears first on the
                            // toolbar rather than where the original stood.
                            ts.Items.Insert(0, newbtn);
                            break;
                        }
                    }
                    break;
                }
            }
            // Runs even when no button matched, in which case the viewer is left with no export
            // button at all.
            this.ReportViewer.ShowExportButton = false;
        }

        /// <summary>
        /// Show user a dialog so he may export a report
        /// </summary>
        /// <param name="sender">Export button</param>
        /// <param name="e">EventArgs</param>
        private void ExportReport_Click(object sender, EventArgs e)
        {
            // Only a ReportDocument source can be exported; with any other source the click does
            // nothing.
            ReportDocument document = ReportViewer.ReportSource as ReportDocument;
            if (document != null)
            {
                // Cleared first, so a cancelled dialog leaves the name empty and nothing is
                // exported.
                fdExport.FileName = string.Empty;
                fdExport.FilterIndex = 1;
                fdExport.Title = _ResManager.GetString("String1",BLShared.CurrentUICulture);
                fdExport.Filter = "Adobe Acrobat (*.pdf)|*.pdf|Microsoft Excel (*.xls)|*.xls|Microsoft Excel Data Only (*.xls)|*.xls|Microsoft Word (*.doc)|*.doc|Rich Text Format (*.rtf)|*.rtf";
                fdExport.ShowDialog();
                if (fdExport.FileName != string.Empty)
                {
                    ExportFormatType exportFormatType = ExportFormatType.NoFormat;
                    // FilterIndex is 1-based and follows the order of the Filter string above, so
                    // the two must change together; both Excel entries share the .xls extension.
                    switch (fdExport.FilterIndex)
                    {
                        case 1:
                            exportFormatType = ExportFormatType.PortableDocFormat;
                            break;
                        case 2:
                            exportFormatType = ExportFormatType.Excel;
                            break;
                        case 3:
                            exportFormatType = ExportFormatType.ExcelRecord;
                            break;
                        case 4:
                            exportFormatType = ExportFormatType.WordForWindows;
                            break;
                        case 5:
                            exportFormatType = ExportFormatType.RichText;
                            break;
                    }
                    document.ExportToDisk(exportFormatType, fdExport.FileName);
                    System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String2", BLShared.CurrentUICulture), _ResManager.GetString("String1", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        private void ReportViewer_Load(object sender, EventArgs e)
        {
            // Wired to the viewer's Load event in InitializeComponent.
            SetCustomExportHandler();
        }
    } 
}
