/*
 * Turns a scope choice and an output choice into a listing of measurement nodes. cmdOk_Click or
 * the Return key calls ShowReport, which loads the nodes of the whole database or of the selected
 * node into ListNodes and then calls CreateList. CreateList reads ListNodes and writes it as XML,
 * as a tab-separated text file, as clipboard text or as a printable report. ListNodes is shared
 * state: ShowReport must fill it before CreateList reads it. The scope buttons and the format
 * buttons sit in separate group boxes, so one of each can be checked at the same time.
 */
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Reports;
using UltraWave_Suite.SystemConfig;
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace UltraWave_Suite.Listings
{
    public partial class frmTreeStructure : Form
    {
        /// <summary>
        /// Localized texts come from the ListingStrings resources in this assembly, always looked
        /// up with BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Listings.ListingStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Rebuilt on each ShowReport call and read by CreateList. It is the list that is
        /// serialized, written out or bound to the report.
        /// </summary>
        private List<NodeList> ListNodes = new List<NodeList>();
        /// <summary>
        /// Stays null when the parameterless constructor is used, which disables the selected-node
        /// scope on load.
        /// </summary>
        private int? _SelectedNodeID;
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        public frmTreeStructure()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the node ID before InitializeComponent, so the Load handler sees it.
        /// </summary>
        public frmTreeStructure(int SelectedNodeID)
        {
            _SelectedNodeID = SelectedNodeID;
            InitializeComponent();
        }
        private void frmTreeStructure_Load(object sender, EventArgs e)
        {
            // Without a node, only the entire-tree scope is usable.
            if(!_SelectedNodeID.HasValue)
            {
                optSelect.Enabled = false;
            }
        }
        private void ShowReport() 
        {
            try
            {
                // The finally block restores the cursor on every exit, including the early return
                // below and any exception.
                Cursor = Cursors.WaitCursor;
                List<MeasurementNode> Nodes = new List<MeasurementNode>();
                if(optEntireTree.Checked)
                {
                    // The whole tree is fetched from the current database ID.
                    Nodes = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
                }
                else if(optSelect.Checked)
                {
                    // A second guard for the case where the selected-node scope is reached without
                    // an ID. Returning here means CreateList never runs with a missing ID.
                    if(!_SelectedNodeID.HasValue)
                    {
                        MessageBox.Show(_ResManager.GetString("String69", BLShared.CurrentUICulture),_ResManager.GetString("String70", BLShared.CurrentUICulture),MessageBoxButtons.OK,MessageBoxIcon.Information);
                        return;
                    }
                    Nodes = _NodeManager.RetrieveAllCategories(Convert.ToInt32(_SelectedNodeID));
                }
                // If neither scope button is checked, Nodes stays empty. ListNodes is then
                // cleared, and the output holds only its header lines.
                ListNodes.Clear();
                for(int i=0;i<Nodes.Count;i++)
                {
                    NodeList nList = new NodeList();
                    nList.NodeID = Convert.ToInt32(Nodes[i].NodeID);
                    nList.NodeName = Nodes[i].NodeName;
                    // Each node costs one extra RetrieveNodeFullPath call to build its path
                    // column.
                    nList.NodePath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(Nodes[i].NodeID));
                    ListNodes.Add(nList);
                }
                CreateList();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Only one format button can be checked. optReport starts checked, so without a user
        /// choice a report is produced.
        /// </summary>
        private void CreateList() 
        {
            string FileName = "";
            if (optXML.Checked)
            {
                SaveFileDialog.DefaultExt = "xml";
                // Clearing the name first makes an empty FileName after the dialog mean the user
                // cancelled. The dialog result itself is not checked.
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Xml File|*.xml|All Files|*.*";
                SaveFileDialog.ShowDialog();
                if (SaveFileDialog.FileName == string.Empty)
                {
                    return;
                }
                FileName = SaveFileDialog.FileName;
                // Serializes the whole List<NodeList> as a single XML document.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<NodeList>));
                TextWriter textWriter = new StreamWriter(FileName);
                xmlSerializer.Serialize(textWriter, ListNodes);
                textWriter.Close();
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (optText.Checked)
            {
                SaveFileDialog.DefaultExt = "txt";
                // The same reset-then-check pattern detects a cancelled dialog.
                SaveFileDialog.FileName = string.Empty;
                SaveFileDialog.Filter = "Text File|*.txt|All Files|*.*";
                SaveFileDialog.ShowDialog();
                if (SaveFileDialog.FileName == string.Empty)
                {
                    return;
                }
                FileName = SaveFileDialog.FileName;
                TextWriter textWriter = new StreamWriter(FileName);
                // WriteLine already ends each line, so the extra "\r\n" leaves a blank line after
                // each header line.
                textWriter.WriteLine(_ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID))+ "\r\n");
                if(optSelect.Checked)
                {
                // This branch runs only when ShowReport has already checked that _SelectedNodeID
                // has a value.
                textWriter.WriteLine(_ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)) + "\r\n");
                }
                else
                {
                    textWriter.WriteLine(_ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID))+ "\r\n");
                }
                // The column header puts five tabs between its two titles.
                textWriter.WriteLine(_ResManager.GetString("String27", BLShared.CurrentUICulture) + "\t\t\t\t\t" +  _ResManager.GetString("String72", BLShared.CurrentUICulture));
                for(int i=0;i<ListNodes.Count;i++)
                {
                    string[] StringArray={ListNodes[i].NodePath,ListNodes[i].NodeName};
                    // Rows are joined with two tabs. For path P and name N, the line is "P\t\tN".
                    string str = string.Join("\t\t", StringArray);
                    textWriter.WriteLine(str);
                }
                textWriter.Close();
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture) + FileName + ".", _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (optClipboard.Checked)
            {
                string Result = string.Empty;
                // The clipboard text builds the same header as the text file, but without the
                // blank lines between header lines.
                Result = _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                if (optSelect.Checked)
                {
                    Result += _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)) + "\r\n";
                }
                else
                {
                    Result += _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)) + "\r\n";
                }
                Result += _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\t\t\t\t\t" +  _ResManager.GetString("String72", BLShared.CurrentUICulture) + "\r\n";
                for (int i = 0; i < ListNodes.Count; i++)
                {
                    string[] StringArray = { ListNodes[i].NodePath, ListNodes[i].NodeName };
                    // Clipboard rows use a single tab, so path P and name N become "P\tN\r\n".
                    string str = string.Join("\t", StringArray);
                    Result += str + "\r\n";
                }
                // The clipboard text replaces whatever the clipboard held.
                Clipboard.SetData(DataFormats.Text, Result);
                MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if(optReport.Checked)
            {
                SysConfigBusinessLogic w_SysConfigManager = new SysConfigBusinessLogic();
                // The stored default setting is converted to an int and cast to the PaperSizes
                // enum. A value that is neither A4 nor Letter shows no report and no message.
                SysConfigBusinessLogic.PaperSizes w_PaperSize = (SysConfigBusinessLogic.PaperSizes)(Convert.ToInt32(w_SysConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize)));
                if (w_PaperSize == SysConfigBusinessLogic.PaperSizes.A4)
                {
                    rptNodeList NodeListReport = new rptNodeList();
                    // The report is bound to ListNodes itself.
                    NodeListReport.SetDataSource(ListNodes);
                    NodeListReport.SetParameterValue("CompanyName", "GARRALIA");
                    NodeListReport.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));
                    if (optSelect.Checked)
                    {
                        NodeListReport.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)));
                    }
                    else
                    {
                        NodeListReport.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));
                    }
                    NodeListReport.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    // "{0:d}" formats today with the short date pattern of BLShared.PCCulture.
                    NodeListReport.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                    NodeListReport.SetParameterValue("reptitle", _ResManager.GetString("String73", BLShared.CurrentUICulture));
                    NodeListReport.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    NodeListReport.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    NodeListReport.SetParameterValue("measurement", _ResManager.GetString("String64", BLShared.CurrentUICulture));
                    //Show the report,
                    frmReportViewer ReportDlg = new frmReportViewer();
                    // The viewer is shown modeless, so this form stays open and another listing
                    // can be produced.
                    ReportDlg.ReportViewer.ReportSource = NodeListReport;
                    ReportDlg.Show();
                }
                else if (w_PaperSize == SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // The Letter branch sets the same data and parameters as the A4 branch on the
                    // Letter-sized report class. A parameter change made in one branch has to be
                    // repeated in the other.
                    rptNodeList_Letter NodeListReport = new rptNodeList_Letter();
                    NodeListReport.SetDataSource(ListNodes);
                    NodeListReport.SetParameterValue("CompanyName", "GARRALIA");
                    NodeListReport.SetParameterValue("DbName", _ResManager.GetString("String15", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));
                    if (optSelect.Checked)
                    {
                        NodeListReport.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_SelectedNodeID)));
                    }
                    else
                    {
                        NodeListReport.SetParameterValue("SelectedNode", _ResManager.GetString("String71", BLShared.CurrentUICulture) + _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(BLShared.CurrentDatabaseID)));
                    }
                    NodeListReport.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    NodeListReport.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                    NodeListReport.SetParameterValue("reptitle", _ResManager.GetString("String73", BLShared.CurrentUICulture));
                    NodeListReport.SetParameterValue("repdate", _ResManager.GetString("String50", BLShared.CurrentUICulture));
                    NodeListReport.SetParameterValue("path", _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    NodeListReport.SetParameterValue("measurement", _ResManager.GetString("String64", BLShared.CurrentUICulture));
                    //Show the report,
                    frmReportViewer ReportDlg = new frmReportViewer();
                    ReportDlg.ReportViewer.ReportSource = NodeListReport;
                    ReportDlg.Show();
                }
            }
        }
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void cmdOk_Click(object sender, EventArgs e)
        {
            ShowReport();
        }
        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even when a child
        /// control has focus.
        /// </summary>
        private void frmTreeStructure_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Return runs the same path as the OK button.
                    ShowReport();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown as the application's exception type, carrying the
                // original message plus the form and handler names.
                throw new GARRALIAException(ex.Message, "frmTreeStructure", "frmTreeStructure_KeyDown(object sender, KeyEventArgs e)");
            }
        }
    }
}
