/*
 * Lets the user pick databases and the lube measurements under them, optionally limit a date
 * range, and then either show a Crystal report or save the same records as XML. On Load the
 * database list is filled. Each check change in that list reloads the measurement list and caches
 * it in _LubeMeasurementViewList, which the text filter then narrows without querying again.
 * CreateLubeConsumptionComparisonList fills _LubeConsumptionComparisonList, which ShowReport and
 * the XML export read, so both paths must validate and load before they use it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model.Filters;
using UltraWave_Suite.Reports.Lube.ConsumptionComparison;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.Reports
{
    public partial class FrmLubeConsumptionComparison : Form
    {
        public FrmLubeConsumptionComparison()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stops at the first empty list and shows its message: databases are checked before
        /// measurements. Both the view and export handlers call this before any data is loaded.
        /// </summary>
        private bool ValidateSelection()
        {
            if (checkedListBox_tree.CheckedItems.Count == 0)
            {
                MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (listView_LubeMeasurement.CheckedItems.Count == 0)
            {
                MessageBox.Show(_ResManager.GetString("String5", BLShared.CurrentUICulture), _ResManager.GetString("String4", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The report is shown only if loading succeeded; a failed load has already shown its own
        /// error message.
        /// </summary>
        private void cmdView_Click(object sender, EventArgs e)
        {
            if (!ValidateSelection())
            {
                return;
            }
            if (CreateLubeConsumptionComparisonList())
            {
                ShowReport();
            }
        }

        private void ShowReport()
        {
            // The stored paper-size setting is converted to an integer and cast to the PaperSizes
            // enum. A4 and Letter each pick a report layout, and any other value returns without
            // showing a report.
            DatabaseNode database = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
            SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
            SysConfigBusinessLogic.PaperSizes paperSize = (SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(sysConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));

            ReportDocument report;
            if (paperSize == SysConfigBusinessLogic.PaperSizes.A4)
            {
                report = new repLubeConsumptionComparison();
            }
            else if (paperSize == SysConfigBusinessLogic.PaperSizes.Letter)
            {
                report = new repLubeConsumptionComparison_Letter();
            }
            else
            {
                return;
            }

            // The data source is whatever the last CreateLubeConsumptionComparisonList call
            // stored, so this method must run after that call succeeds.
            report.SetDataSource(_LubeConsumptionComparisonList);
            report.SetParameterValue("CompanyName", "GARRALIA");
            report.SetParameterValue("DbName", _ResManagerReport.GetString("String22", BLShared.CurrentUICulture) + database.NodeName);
            report.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
            // The "d" format gives the short date pattern of PCCulture, not of the UI culture.
            report.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
            report.SetParameterValue("reptitle", _ResManager.GetString("String1", BLShared.CurrentUICulture));
            report.SetParameterValue("repdate", _ResManager.GetString("String6", BLShared.CurrentUICulture));
            report.SetParameterValue("Text_YAxisTitle", _ResManager.GetString("String7", BLShared.CurrentUICulture));
            report.SetParameterValue("Text_XAxisTitle", _ResManager.GetString("String8", BLShared.CurrentUICulture));
            report.SetParameterValue("Text_GraphTitle", _ResManager.GetString("String9", BLShared.CurrentUICulture));

            // Show opens the viewer modelessly, so this form stays usable and can open further
            // viewers.
            frmReportViewer viewer = new frmReportViewer();
            viewer.ReportViewer.ReportSource = report;
            viewer.Show();
        }

        /// <summary>
        /// Produces the checked items' Tag strings joined by comma and space; tags 3 and 7 give "3,
        /// 7", and no checked items give an empty string. Every checked item needs a non-null Tag.
        /// </summary>
        private static string JoinCheckedTags(ListView listView)
        {
            return string.Join(", ", listView.CheckedItems.Cast<ListViewItem>().Select(item => item.Tag.ToString()));
        }

        /// <summary>
        /// Returns false and shows the exception text if the data access throws; the list from an
        /// earlier successful load then stays in place.
        /// </summary>
        private bool CreateLubeConsumptionComparisonList()
        {
            try
            {
                string rootIds = JoinCheckedTags(checkedListBox_tree);
                string measurementIds = JoinCheckedTags(listView_LubeMeasurement);

                if (chkDateRange.Checked)
                {
                    // The bounds are formatted as text and spliced into the filter clause with a
                    // leading "and"; the "dd/MMM/yyyy" pattern uses the invariant month names.
                    // The upper bound is exclusive at midnight of the day after the end day, so
                    // every reading on the end day is included.
                    string period = "and mes_datetime >='" + Convert.ToDateTime(dtpFromDate.Value).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                        + "' and mes_datetime < '" + Convert.ToDateTime(dtpToDate.Value).Date.AddDays(1).ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'";
                    // An end day of the 9th gives an upper bound of midnight on the 10th.
                    _LubeConsumptionComparisonList = _LubeConsumptionComparisonManager.GetLubeConsumptionComparisonByPeriod(period, rootIds, measurementIds);
                }
                else
                {
                    // Without a date range, an empty period string is passed where the date clause
                    // would go.
                    _LubeConsumptionComparisonList = _LubeConsumptionComparisonManager.GetLubeConsumptionComparisonByPeriod(string.Empty, rootIds, measurementIds);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManagerReport.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Items are added unchecked here, unlike in FillLubeMeasurementList. The cached list is
        /// replaced only when at least one database is checked, so with none checked the list view
        /// is empty but the cache still holds the previous result.
        /// </summary>
        private void FillLubeMeasurementListView()
        {
            string rootIds = JoinCheckedTags(checkedListBox_tree);

            listView_LubeMeasurement.Items.Clear();
            if (rootIds != string.Empty)
            {
                // Kept so the text filter can rebuild the list without another query.
                _LubeMeasurementViewList = _LubeConsumptionComparisonManager.GetLubeMeasurementsForSelectedRoots(rootIds);
                foreach (LubeMeasurementView view in _LubeMeasurementViewList)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = view.LubeMeasurementId;
                    item.Text = view.LubeMeasurementPath;
                    listView_LubeMeasurement.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Databases come in node_id order, and each item's Tag holds the node ID as a string,
        /// which JoinCheckedTags later turns into the root ID list. SetMinimumDate runs last so the
        /// date pickers start in a valid order.
        /// </summary>
        private void FrmLubeConsumptionComparison_Load(object sender, EventArgs e)
        {
            List<object> databases = PersistenceFacade.GetInstance.Get(new DatabaseNode(), new OrderFilter(OrderBy.node_id), DatabaseNode.className);
            checkedListBox_tree.Items.Clear();
            foreach (object entry in databases)
            {
                DatabaseNode database = (DatabaseNode)entry;
                ListViewItem item = new ListViewItem();
                item.Tag = database.NodeID.Value.ToString();
                item.Text = database.NodeName;
                checkedListBox_tree.Items.Add(item);
            }

            dtpFromDate.FormatProvider = BLShared.PCCulture;
            dtpToDate.FormatProvider = BLShared.PCCulture;
            SetMinimumDate();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers can be edited only while the date range is switched on.
            groupBox1.Enabled = chkDateRange.Checked;
        }

        /// <summary>
        /// Uses the same validation and loading as the report path, then serializes the list to the
        /// chosen file. Cancelling the dialog writes nothing, and serialization errors are shown in
        /// a message box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!ValidateSelection())
            {
                return;
            }
            if (CreateLubeConsumptionComparisonList())
            {
                saveFileDialog1.DefaultExt = "xml";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(List<LubeConsumptionComparison>));
                        TextWriter writer = new StreamWriter(saveFileDialog1.FileName);
                        serializer.Serialize(writer, _LubeConsumptionComparisonList);
                        writer.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, _ResManagerReport.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even when a child control
        /// has focus.
        /// </summary>
        private void FrmLubeConsumptionComparison_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Rethrows the error with the class and method names attached.
                throw new GARRALIAException(ex.Message, "FrmLubeConsumptionComparison", "FrmLubeConsumptionComparison_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Errors here are logged rather than shown, so changing a date never interrupts the user.
        /// </summary>
        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetMinimumDate();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Keeps the end date no earlier than the start date. For example, if the start moves to
        /// the 10th while the end is the 8th, the end becomes the 10th. The value is moved before
        /// MinDate is raised, so it is never below the new minimum when that is set.
        /// </summary>
        private void SetMinimumDate()
        {
            try
            {
                if (dtpToDate.DateTime < dtpFromDate.DateTime)
                {
                    dtpToDate.DateTime = dtpFromDate.DateTime;
                }
                dtpToDate.MinDate = dtpFromDate.DateTime;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// For the database list, each change raises ItemChecked, so selecting all reloads the
        /// measurement list once per database.
        /// </summary>
        private static void SetAllChecked(ListView listView, bool isChecked)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = isChecked;
            }
        }

        private void btn_selectAll_Click(object sender, EventArgs e)
        {
            SetAllChecked(checkedListBox_tree, true);
        }

        private void btn_diselectAll_Click(object sender, EventArgs e)
        {
            SetAllChecked(checkedListBox_tree, false);
        }

        /// <summary>
        /// Every check or uncheck of a database rebuilds the measurement list, which clears the
        /// checks the user had set on measurements.
        /// </summary>
        private void checkedListBox_tree_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            FillLubeMeasurementListView();
        }

        /// <summary>
        /// Checks every measurement.
        /// </summary>
        private void ultraButton2_Click(object sender, EventArgs e)
        {
            SetAllChecked(listView_LubeMeasurement, true);
        }

        /// <summary>
        /// Unchecks every measurement.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            SetAllChecked(listView_LubeMeasurement, false);
        }

        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            // The list is rebuilt from the cache on every keystroke.
            FillLubeMeasurementList(textBoxFilter.Text);
        }

        /// <summary>
        /// Keeps the cached entries whose path contains every keyword, matched case-sensitively.
        /// For example, the keywords "North" and "Pump" keep "North/Pump1" but drop "South/Pump2".
        /// With no keywords, All returns true and every entry is shown. Entries are added already
        /// checked.
        /// </summary>
        private void FillLubeMeasurementList(string textFilter)
        {
            listView_LubeMeasurement.Items.Clear();
            List<string> keywords = BLShared.GetFilterKeywords(textFilter);
            foreach (LubeMeasurementView view in _LubeMeasurementViewList)
            {
                if (keywords.All(keyword => view.LubeMeasurementPath.Contains(keyword)))
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = view.LubeMeasurementId.ToString();
                    item.Text = view.LubeMeasurementPath;
                    item.Checked = true;
                    listView_LubeMeasurement.Items.Add(item);
                }
            }
        }
    }
}
