/*
 * Lets the user check database nodes and, optionally, a date range, then fetches a list of
 * LubeConsumption records for them through LubeConsumptionPeriodBusinessLogic and either shows it
 * as a report or saves it as an XML file. Load fills the checked list with nodes and links the two
 * date pickers. The view and export buttons both require at least one checked node and then call
 * CreateLubeConsumptionList. That call replaces the shared _LubeConsumptionList field, which
 * ShowReport or the XML writer then reads. Changing the From picker keeps the To picker from
 * falling below it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.Reports.Lube.ConsumptionByPeriod;
using UltraWave_Suite.Node;
using UltraWave_Suite.Base_Classes;
using Infragistics.Win.UltraWinTree;
using System.IO;
using System.Xml.Serialization;

namespace UltraWave_Suite.Reports
{
    public partial class FrmLubeConsumptionPeriod : Form
    {
        #region Resource Managers
        /// <summary>
        /// Resource manager
        /// </summary>
        private System.Resources.ResourceManager _ResManagerReport =
            new System.Resources.ResourceManager("UltraWave_Suite.Reports.ReportStrings",
                System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Resource manager
        /// </summary>
        private System.Resources.ResourceManager _ResManager =
            new System.Resources.ResourceManager("UltraWave_Suite.Reports.Lube.ConsumptionByPeriod.ConsumptionByPeriodStrings",
                System.Reflection.Assembly.GetExecutingAssembly());

        #endregion

        #region Declaration
        //Objects for accessing Node Manager
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// business logic
        /// </summary>
        private LubeConsumptionPeriodBusinessLogic _LubeConsumptionPeriodManager =
            new LubeConsumptionPeriodBusinessLogic();
        /// <summary>
        /// list
        /// </summary>
        public List<LubeConsumption> _LubeConsumptionList = new List<LubeConsumption>();
        #endregion

        #region Constructor
        public FrmLubeConsumptionPeriod()
        {
            // Builds the designer controls; the node list stays empty until the Load handler runs.
            InitializeComponent();
        }
        #endregion

        #region Event Handler
        private void cmdView_Click(object sender, EventArgs e)
        {
            // With no checked node the comma-separated ID list would be empty, so the user gets a
            // message instead of a query.
            if (checkedListBox_tree.CheckedItems.Count == 0)
            {
                MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture),
                    _ResManager.GetString("String2", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }

            // CreateLubeConsumptionList shows its own error and returns false on failure, so the
            // report opens only after the list was refilled.
            if (CreateLubeConsumptionList())
            {
                ShowReport();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// display the report
        /// </summary>
        private void ShowReport()
        {
            // The current database ID is stored as text-convertible data; the node found is only
            // used for its NodeName in the report header.
            DatabaseNode db = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
            UltraWave_Suite.SystemConfig.SysConfigBusinessLogic sm = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();
            // The paper size setting is read as a stored default, converted to int and cast to the
            // enum. Only A4 and Letter are handled below; any other value opens no report and
            // shows no message.
            UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.PaperSizes paperSize =
                (UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.PaperSizes)
                Convert.ToInt32(sm.RetrieveDefaultSetting(UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));

            if (paperSize == UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.PaperSizes.A4)
            {
                // A4 layout; the Letter branch sets the same parameters on a different report
                // class, so a change to one branch usually needs the same change in the other.
                repLubeConsumptionPeriod lubeConsumptionPeriod = new repLubeConsumptionPeriod();

                // The data source is the list that CreateLubeConsumptionList filled just before
                // this call.
                lubeConsumptionPeriod.SetDataSource(_LubeConsumptionList);
                // The company name is a fixed literal here, not read from settings.
                lubeConsumptionPeriod.SetParameterValue("CompanyName", "GARRALIA");
                // DbName is a localized prefix joined directly to the node name, with no separator
                // added.
                lubeConsumptionPeriod.SetParameterValue("DbName", _ResManagerReport.GetString("String22", BLShared.CurrentUICulture) + db.NodeName);
                lubeConsumptionPeriod.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                // The print date uses the PC culture's short date pattern "d", the same culture
                // the date pickers display with.
                lubeConsumptionPeriod.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                lubeConsumptionPeriod.SetParameterValue("reptitle", _ResManager.GetString("String1", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("repdate", _ResManager.GetString("String7", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("Text_YAxisTitle", _ResManager.GetString("String4", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("Text_XAxisTitle", _ResManager.GetString("String5", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("Text_GraphTitle", _ResManager.GetString("String6", BLShared.CurrentUICulture));

                // Show is modeless, so this form stays open and usable and each click opens
                // another viewer.
                frmReportViewer reportViewer = new frmReportViewer();
                reportViewer.ReportViewer.ReportSource = lubeConsumptionPeriod;
                reportViewer.Show();
            }
            else if (paperSize == UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.PaperSizes.Letter)
            {
                // Letter-sized variant of the same report, filled the same way as the A4 one.
                repLubeConsumptionPeriod_Letter lubeConsumptionPeriod = new repLubeConsumptionPeriod_Letter();

                lubeConsumptionPeriod.SetDataSource(_LubeConsumptionList);
                lubeConsumptionPeriod.SetParameterValue("CompanyName", "GARRALIA");
                lubeConsumptionPeriod.SetParameterValue("DbName", _ResManagerReport.GetString("String22", BLShared.CurrentUICulture) + db.NodeName);
                lubeConsumptionPeriod.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                lubeConsumptionPeriod.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
                lubeConsumptionPeriod.SetParameterValue("reptitle", _ResManager.GetString("String1", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("repdate", _ResManager.GetString("String7", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("Text_YAxisTitle", _ResManager.GetString("String4", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("Text_XAxisTitle", _ResManager.GetString("String5", BLShared.CurrentUICulture));
                lubeConsumptionPeriod.SetParameterValue("Text_GraphTitle", _ResManager.GetString("String6", BLShared.CurrentUICulture));

                frmReportViewer reportViewer = new frmReportViewer();
                reportViewer.ReportViewer.ReportSource = lubeConsumptionPeriod;
                reportViewer.Show();
            }
        }



        /// <summary>
        /// Create the lube consumption list based on the parameter supplyed by user.
        /// </summary>
        /// <returns></returns>
        private bool CreateLubeConsumptionList()
        {
            try
            {
                //add criteria based on nodes selected
                string strCSVNodes = string.Empty;
                // Builds a comma-separated ID list; for checked IDs 3, 7 and 12 the loop gives "3,
                // 7, 12", since the separator is added after every item but the last.
                for (int iCnt = 0; iCnt < checkedListBox_tree.CheckedItems.Count; iCnt++)
                {
                    // The cast holds because Load adds only DatabaseNode objects to the list.
                    DatabaseNode node = (DatabaseNode)checkedListBox_tree.CheckedItems[iCnt];

                    strCSVNodes += node.NodeID.Value.ToString();

                    if (iCnt < checkedListBox_tree.CheckedItems.Count - 1)
                    {
                        strCSVNodes += ", ";
                    }
                }

                // The date filter is passed as a SQL fragment that starts with "and", so the
                // business logic must append it after an existing condition. Without the range it
                // gets an empty string, which means all dates. Both bounds are formatted as
                // dd/MMM/yyyy with the invariant month abbreviation and no time part, and the
                // upper bound is exclusive at midnight of the day after the "To" day.
                if (chkDateRange.Checked)
                {
                    //Filter the Date & Time between the specified range    
                    _LubeConsumptionList = _LubeConsumptionPeriodManager.GetOVerallLubeConsumptionByPeriodPerLubeType
                        ("and mes_datetime >='" + Convert.ToDateTime((dtpFromDate.Value).ToString()).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' " +
                        "and mes_datetime < '" + Convert.ToDateTime((dtpToDate.Value).ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'", strCSVNodes);
                }
                else
                {
                    //all
                    _LubeConsumptionList = _LubeConsumptionPeriodManager.GetOVerallLubeConsumptionByPeriodPerLubeType
                        (string.Empty, strCSVNodes);
                }

                // True means _LubeConsumptionList now holds the result for the current node and
                // date choice.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from building the ID list or from the business logic is shown and
                // swallowed; since the assignment never ran, the field keeps its previous list.
                MessageBox.Show(ex.Message,
                    _ResManagerReport.GetString("String17", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        #endregion

        #region Methods and Events

        /// <summary>
        /// Loads the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmLubeConsumptionPeriod_Load(object sender, EventArgs e)
        {
            // Fetches every DatabaseNode through the persistence facade, ordered by node_id, so
            // the list shows nodes in ID order.
            try
            {
                //populate the Nodes into the list
                List<object> databaseNodeList = UltraWave_Suite.Persistency.DAL.PersistenceFacade.GetInstance.Get(
                                                                new DatabaseNode(),
                                                                new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_id),
                                                                DatabaseNode.className);

                for (int iCnt = 0; iCnt < databaseNodeList.Count; iCnt++)
                {
                    // Whole node objects are added, not names, so CreateLubeConsumptionList can
                    // read NodeID from CheckedItems later.
                    checkedListBox_tree.Items.Add((DatabaseNode)databaseNodeList[iCnt]);
                    // DisplayMember makes the list show NodeName while each item stays a
                    // DatabaseNode.
                    checkedListBox_tree.DisplayMember = "NodeName";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Both pickers format with the PC culture, while the query text is built with the
            // invariant culture, so display and SQL formats are independent.
            dtpFromDate.FormatProvider = BLShared.PCCulture;
            dtpToDate.FormatProvider = BLShared.PCCulture;
            // Applies the To-not-before-From rule to the pickers' initial values.
            SetMinimumDate();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group only blocks editing; CreateLubeConsumptionList decides on the
            // checkbox, so the dates are ignored while it is unchecked.
            groupBox1.Enabled = chkDateRange.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            //check if there is at least one item in the tree for selection
           //must be selected
            if (checkedListBox_tree.CheckedItems.Count == 0)
            {
                // Same guard and message as the view button.
                MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture),
                    _ResManager.GetString("String2", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //fill the list and save the xml
            if (CreateLubeConsumptionList())
            {
                // With DefaultExt set, a file name typed without an extension gets ".xml".
                saveFileDialog1.DefaultExt = "xml";
                DialogResult result = saveFileDialog1.ShowDialog();

                // Cancelling the dialog or leaving the name empty skips writing, though the list
                // was still refilled.
                if (result == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                {
                    try
                    {
                        //serialize the list to the file
                        XmlSerializer serializer = new XmlSerializer(typeof(List<LubeConsumption>));

                        // StreamWriter creates the file or overwrites an existing one.
                        TextWriter textWriter = new StreamWriter(saveFileDialog1.FileName);
                        // XmlSerializer writes the whole list with List<LubeConsumption> as the
                        // root, which needs LubeConsumption to be public with a parameterless
                        // constructor.
                        serializer.Serialize(textWriter, _LubeConsumptionList);
                        textWriter.Close();
                    }
                    catch (Exception ex)
                    {
                        // Write errors are shown to the user; the list in memory is unchanged.
                        MessageBox.Show(ex.Message,
                            _ResManagerReport.GetString("String17", BLShared.CurrentUICulture),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void FrmLubeConsumptionPeriod_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on for this form, so Escape reaches this handler whichever control
                // has focus.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Wraps the error with the form and method names.
                throw new GARRALIAException(ex.Message, "FrmLubeConsumptionPeriod",
                    "FrmLubeConsumptionPeriod_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        #endregion

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every change of the From value, so the To limit always follows it.
                SetMinimumDate();
            }
            catch (Exception ex)
            {
                // Errors here are only logged, not shown.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// The To picker is moved up first and its minimum raised second, so it never holds a value
        /// below its minimum; for example, From on day 10 and To on day 5 leaves both on day 10
        /// with the minimum at day 10.
        /// </summary>
        private void SetMinimumDate()
        {
            try
            {
                //the 'To' Date cannot be less than the 'From' date
                if (dtpToDate.DateTime < dtpFromDate.DateTime)
                {
                    dtpToDate.DateTime = dtpFromDate.DateTime;
                }

                // MinDate follows From in both directions, so moving From earlier also lowers the
                // limit.
                dtpToDate.MinDate = dtpFromDate.DateTime;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void btn_selectAll_Click(object sender, EventArgs e)
        {
            // Checks every item by index; with an empty list the loop does nothing.
            for (int i = 0; i < checkedListBox_tree.Items.Count; i++)
            {
                checkedListBox_tree.SetItemChecked(i, true);
            }
        }

        private void btn_diselectAll_Click(object sender, EventArgs e)
        {
            // Unchecks every item the same way, which leaves the view and export buttons showing
            // the no-selection message.
            for (int i = 0; i < checkedListBox_tree.Items.Count; i++)
            {
                checkedListBox_tree.SetItemChecked(i, false);
            }
        }
    }
}
