/*
 * Shows measurement nodes for a given set of category IDs, filtered by alarm level, and then lets
 * the user build an alarm-mode report or add the listed nodes to survey lists. The constructor
 * stores the category IDs and a main-form reference. The View button or the Enter key runs
 * ViewData, which fetches the categories, keeps those whose alarm level name matches a checked
 * box, and fills the list view with one row per node ID. The report button reads the selected
 * rows' keys and combines each node's last measurement, sensor unit and alarm counters into report
 * rows, bound to a layout picked by the default paper size. The explorer-bar items pass the
 * selected rows' tags to survey-list dialogs and then refresh the main form, so they act only on
 * rows that ViewData has already loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using Infragistics.Win.UltraWinListView;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Listings;
using UltraWave_Suite.Reports;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Views.TreeView;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.UASUpdate;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Summary description for frmCategoryAlarm.
    /// </summary>
    public class frmCategoryAlarm : Form
    {
        /// <summary>
        /// Category IDs handed to RetrieveCategories by ViewData; they are set only by the
        /// two-argument constructor and stay null with the parameterless one.
        /// </summary>
        private string[] _CategoryIDs;
        /// <summary>
        /// Looks up message and caption texts by key; each lookup passes BLShared.CurrentUICulture,
        /// so texts follow the culture current at call time.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Main form whose survey lists are refreshed after a survey dialog completes; it is null
        /// with the parameterless constructor, and every use checks for null first.
        /// </summary>
        private MainForm _MainFormRef;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each row's Key and Tag hold the node ID as a string, its Value holds the alarm level
        /// name, and its kCategory sub item holds the node's full path; the report and survey
        /// actions read the IDs back from Key and Tag.
        /// </summary>
        private Infragistics.Win.UltraWinListView.UltraListView ulvCategoryAlarms;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// The three level filters start checked, because the designer code sets Checked to true,
        /// so the first view shows Alert, Warning and Danger nodes.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkWarning;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDanger;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlert;
        /// <summary>
        /// Runs ViewData through cmdView_Click.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton cmdView;
        /// <summary>
        /// Holds the four survey actions keyed kAddExisting270, kAddNew270, kAddExisting170 and
        /// kAddNew170, all dispatched by ueBottomPaneGroup_ItemClick.
        /// </summary>
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ueBottomPaneGroup;
        /// <summary>
        /// Starts the alarm-mode report for the selected rows through ultraButton1_Click.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ultraButton1;

        /// <summary>
        /// Leaves _CategoryIDs and _MainFormRef null, so a later ViewData passes null to
        /// RetrieveCategories and the survey actions skip the main-form refresh.
        /// </summary>
        public frmCategoryAlarm()
        {
            this.InitializeComponent();
        }

        public frmCategoryAlarm(string[] CategoryIDs, MainForm MainFormRef)
        {
            // Both fields are assigned before InitializeComponent wires the event handlers, so
            // every handler sees them set.
            this._MainFormRef = MainFormRef;
            this._CategoryIDs = CategoryIDs;
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the list from the current category IDs and check boxes; a row is added only
        /// when the node has an alarm level and that level's name matches a checked box.
        /// </summary>
        private void ViewData()
        {
            try
            {
                // With no level selected, a message is shown and the method returns before the
                // list is cleared, so any rows from an earlier view stay visible.
                if (chkWarning.Checked == false && chkAlert.Checked == false && chkDanger.Checked == false)
                {
                    MessageBox.Show(_ResManager.GetString("String10", BLShared.CurrentUICulture), _ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The categories are fetched again on every call, so a second View picks up alarm
                // levels that changed since the first.
                NodeBusinessLogic MasterData = new NodeBusinessLogic();
                List<UltraWave_Suite.Node.MeasurementNode> AlarmLevelCategory = MasterData.RetrieveCategories(this._CategoryIDs);

                // Clearing first keeps repeated views from stacking duplicate rows for the same
                // node.
                this.ulvCategoryAlarms.Items.Clear();

                for (int CategoryCnt = 0; CategoryCnt < AlarmLevelCategory.Count; CategoryCnt++)
                {
                    // Reset for each node, so one node's match cannot carry over to the next.
                    bool AlarmLevelPassed = false;
                    // A node with no alarm level is skipped entirely, whatever boxes are checked.
                    if (AlarmLevelCategory[CategoryCnt].AlarmLevel != null)
                    {
                        // The match is an exact, case-sensitive string compare; any other level
                        // name goes to the default branch and is not listed. For example, a
                        // "Warning" node is listed only while chkWarning is checked.
                        switch (AlarmLevelCategory[CategoryCnt].AlarmLevel.LevelName)
                        {
                            case "Alert":
                                if (chkAlert.Checked == true)
                                {
                                    AlarmLevelPassed = true;
                                }
                                break;
                            case "Warning":
                                if (chkWarning.Checked == true)
                                {
                                    AlarmLevelPassed = true;
                                }
                                break;
                            case "Danger":
                                if (chkDanger.Checked == true)
                                {
                                    AlarmLevelPassed = true;
                                }
                                break;
                            default:
                                AlarmLevelPassed = false;
                                break;
                        }
                        if (AlarmLevelPassed == true)
                        {
                            UltraListViewSubItem NodeDescItem = new UltraListViewSubItem();
                            // The full path is built from the node ID and goes into the single
                            // kCategory sub item.
                            NodeDescItem.Value = MasterData.RetrieveNodeFullPath(Convert.ToInt32(AlarmLevelCategory[CategoryCnt].NodeID));

                            UltraListViewSubItem[] SubItems = new UltraListViewSubItem[] {
                                NodeDescItem
                                };

                            // The item text is the node ID string, and the sub-item array lines up
                            // with the one sub-item column created in InitializeComponent.
                            UltraListViewItem catItem = new UltraListViewItem(AlarmLevelCategory[CategoryCnt].NodeID.ToString(), SubItems);
                            // The level name is stored as the item value, and the level's colour
                            // icon is shown as the row image.
                            catItem.Value = AlarmLevelCategory[CategoryCnt].AlarmLevel.LevelName;
                            catItem.Appearance.Image = AlarmLevelCategory[CategoryCnt].AlarmLevel.LevelColor.ColorIcon.OriginalSystemImage;
                            // Tag and Key both carry the node ID string: ultraButton1_Click reads
                            // Key, while ueBottomPaneGroup_ItemClick reads Tag.
                            catItem.Tag = AlarmLevelCategory[CategoryCnt].NodeID.ToString();
                            catItem.Key = AlarmLevelCategory[CategoryCnt].NodeID.ToString();

                            ulvCategoryAlarms.Items.Add(catItem);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Wraps any failure with the form and method names. Callers receive GARRALIAException,
                // not the original type.
                throw new GARRALIAException(Ex.Message, "frmCategoryAlarm", "ViewData()");
            }
        }

        /// <summary>
        /// Stretches the path column to fill the form beside the icon column, with 32 pixels left
        /// over. For example, a 600-pixel form with the 100-pixel main column gives the kCategory
        /// column 600 - (100 + 32) = 468.
        /// </summary>
        private void frmCategoryAlarm_Resize(object sender, EventArgs e)
        {
            this.ulvCategoryAlarms.SubItemColumns["kCategory"].Width = this.Width - (this.ulvCategoryAlarms.MainColumn.Width + 32);
        }

        /// <summary>
        /// The exception thrown by ViewData is wrapped once more here, with this handler's name and
        /// the same message.
        /// </summary>
        private void cmdView_Click(object sender, EventArgs e)
        {
            try
            {
                this.ViewData();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmCategoryAlarm", "cmdView_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while a
        /// child control has focus: Escape closes the form and Return runs the same view as the
        /// button.
        /// </summary>
        private void frmCategoryAlarm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    this.ViewData();
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmCategoryAlarm", "frmCategoryAlarm_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Builds the alarm-mode report for the selected rows. Failures anywhere in here are caught
        /// at the end and shown in a message box instead of being rethrown.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            try
            {
                NodeBusinessLogic MasterData = new NodeBusinessLogic();
                List<string> NodeIDs = new List<string>();
                List<MeasurementNode> MeasuredNodes = new List<MeasurementNode>();
                UltraWave_Suite.Sensor.SensorBusinessLogic SensorManager = new SensorBusinessLogic();

                // Without a selection, the method shows a message and returns before any data is
                // fetched.
                if (this.ulvCategoryAlarms.SelectedItems.Count == 0)
                {
                    MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture), _ResManager.GetString("String13", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Each selected row's Key is its node ID string, as set in ViewData.
                for (int SelectedCnt = 0; SelectedCnt < this.ulvCategoryAlarms.SelectedItems.Count; SelectedCnt++)
                {
                    string nodeID = this.ulvCategoryAlarms.SelectedItems[SelectedCnt].Key;
                    NodeIDs.Add(nodeID);
                }

                // The selected IDs go through the same lookup ViewData uses, and the nodes are
                // ordered by alarm level ID descending, then node ID, then node order. For
                // example, nodes with level IDs 3, 1 and 3 and node IDs 9, 4 and 5 come out as 5,
                // 9, then 4.
                IOrderedEnumerable<MeasurementNode> SortedNodes = MasterData.RetrieveCategories(NodeIDs.ToArray()).OrderByDescending(c => c.AlarmLevel.LevelID.Value).ThenBy(c => c.NodeID.Value).ThenBy(c => c.NodeOrder);

                // NodeIDs is rebuilt in sorted order so that it and MeasuredNodes line up index by
                // index for the loop below.
                NodeIDs.Clear();
                foreach (MeasurementNode item in SortedNodes)
                {
                    NodeIDs.Add(item.NodeID.ToString());
                    MeasuredNodes.Add(item);
                }

                // The summary is keyed by node ID string, and each value is the list of alarm-mode
                // counter views for that node (see the cast below).
                Hashtable AlarmModeSummary = MasterData.GetAlarmLevelCount(NodeIDs);

                List<AlarmModeCountList> ReportItems = new List<AlarmModeCountList>();
                for (int NodeCount = 0; NodeCount < MeasuredNodes.Count; NodeCount++)
                {
                    // Both stay empty when the node has no last measurement; PrimeValue also stays
                    // empty when the reading has no prime value.
                    string PrimeValue = string.Empty;
                    string ReadingDate = string.Empty;
                    MeasurementBusinessLogic MeasurementManager = new MeasurementBusinessLogic(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));

                    // Only the most recent measurement of each node feeds the report's value and
                    // date columns.
                    MeasurementBase FReading = MeasurementManager.RetrieveLastMeasurement();
                    if (FReading != null)
                    {
                        if (FReading.MeasuredPrimeValue.HasValue)
                        {
                            double dValue = FReading.MeasuredPrimeValue.Value;
                            // Temperature readings are converted before rounding, so the value
                            // matches the temperature unit chosen further down.
                            if (FReading.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                            {
                                dValue = MeasurementBusinessLogic.ConvertTemperatureValue(dValue, false);
                            }

                            // The label prefix depends on the RMS flag and the sensor group, and
                            // the value is rounded to 2 decimals in BLShared.CurrentCulture. For
                            // example, an RMS reading of 1.23456 from an Accelerometer_Basic
                            // sensor becomes "Acceleration 1.23", and a non-RMS reading becomes
                            // "Value 1.23".
                            if (FReading.PrimeValueIsRMS)
                            {
                                if (FReading.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                                {
                                    PrimeValue = "Humidity " + Math.Round(dValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                else if (FReading.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                                {
                                    PrimeValue = "Acceleration " + Math.Round(dValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                else
                                {
                                    PrimeValue = "RMS " + Math.Round(dValue, 2).ToString(BLShared.CurrentCulture);
                                }
                            }
                            else
                            {
                                PrimeValue = "Value " + Math.Round(dValue, 2).ToString(BLShared.CurrentCulture);
                            }
                        }
                        // The date is filled whenever a reading exists, even if its prime value is
                        // missing.
                        ReadingDate = FReading.MeasuredDateTime.ToString(BLShared.CurrentCulture);
                    }

                    // The sensor group comes from the category's configured sensor, not from the
                    // measurement, so the unit is found even for nodes with no readings.
                    SensorGroup SelectedSensorGroup = SensorManager.RetrieveSensorGroup(Convert.ToInt32(MeasuredNodes[NodeCount].CategoryDetail.CategorySensor.SensorGroupID));
                    string MeasureUnit = SelectedSensorGroup.SensorGroupUnit;
                    // Temperature groups use the unit from TemperatureMeasureUnit, matching the
                    // converted value above; the two other listed groups keep only the text before
                    // the first '-' of the stored unit, so "A-B" becomes "A".
                    if (SelectedSensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        MeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                    }
                    else if (SelectedSensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature ||
                        SelectedSensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        MeasureUnit = SelectedSensorGroup.SensorGroupUnit.Substring(0, SelectedSensorGroup.SensorGroupUnit.IndexOf('-', 0));
                    }

                    // The counter views for this node are looked up with the same node ID string
                    // that was passed to GetAlarmLevelCount.
                    List<UltraWave_Suite.Views.Alarm.AlarmModeCountView> AlarmModeCounts = AlarmModeSummary[MeasuredNodes[NodeCount].NodeID.ToString()] as List<UltraWave_Suite.Views.Alarm.AlarmModeCountView>;
                    // Each counter view can add up to seven report rows, one for each nonzero
                    // counter; the rows share the node, path, unit, date and value and differ in
                    // mode text, level name, count and narrative.
                    for (int AlarmModeCnt = 0; AlarmModeCnt < AlarmModeCounts.Count; AlarmModeCnt++)
                    {
                        UltraWave_Suite.Views.Alarm.AlarmModeCountView tmpAMCView = AlarmModeCounts[AlarmModeCnt];

                        // The safe-mode Danger counter gives a row whose mode text is String14 and
                        // whose narrative is String15. For example, a count of 3 produces
                        // ModeCount "3" with LevelName "Danger".
                        if (tmpAMCView._SafeDangerCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            // The full path is looked up again for every row added, so one node
                            // with several nonzero counters repeats this lookup.
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String14", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Danger";
                            ReportItem.ModeCount = tmpAMCView._SafeDangerCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // The absolute Danger, Warning and Alert counters all share mode text
                        // String16, but each has its own level name and narrative.
                        if (tmpAMCView._AbosluteDangerCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Danger";
                            ReportItem.ModeCount = tmpAMCView._AbosluteDangerCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // An absolute Warning count gives a "Warning" row with narrative String18.
                        if (tmpAMCView._AbosluteWarningCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Warning";
                            ReportItem.ModeCount = tmpAMCView._AbosluteWarningCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String18", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // An absolute Alert count gives an "Alert" row with narrative String19.
                        if (tmpAMCView._AbosluteAlertCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String16", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Alert";
                            ReportItem.ModeCount = tmpAMCView._AbosluteAlertCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String19", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // The relative-up counters share mode text String20; Danger uses narrative
                        // String21.
                        if (tmpAMCView._RelateUpDangerCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Danger";
                            ReportItem.ModeCount = tmpAMCView._RelateUpDangerCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // A relative-up Warning count gives a "Warning" row with narrative
                        // String22.
                        if (tmpAMCView._RelateUpWarningCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Warning";
                            ReportItem.ModeCount = tmpAMCView._RelateUpWarningCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // The relative-down counters share mode text String23; Danger uses
                        // narrative String24.
                        if (tmpAMCView._RelateDownDangerCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Danger";
                            ReportItem.ModeCount = tmpAMCView._RelateDownDangerCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String24", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }

                        // A relative-down Warning count gives a "Warning" row with narrative
                        // String25.
                        if (tmpAMCView._RelateDownWarningCnt > 0)
                        {
                            AlarmModeCountList ReportItem = new AlarmModeCountList();
                            ReportItem.NodeID = MeasuredNodes[NodeCount].NodeID.Value;
                            ReportItem.NodePath = MasterData.RetrieveNodeFullPath(Convert.ToInt32(MeasuredNodes[NodeCount].NodeID));
                            ReportItem.NodeAlarmLevel = MeasuredNodes[NodeCount].AlarmLevel.LevelName;
                            ReportItem.Unit = MeasureUnit;
                            ReportItem.DateTime = ReadingDate;
                            ReportItem.PrimeValue = PrimeValue;
                            ReportItem.AlarmName = tmpAMCView._Alarm.AlarmName;
                            ReportItem.AlarmMode = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                            ReportItem.LevelName = "Warning";
                            ReportItem.ModeCount = tmpAMCView._RelateDownWarningCnt.ToString();
                            ReportItem.Narrative = _ResManager.GetString("String25", BLShared.CurrentUICulture);
                            ReportItems.Add(ReportItem);
                        }
                    }
                }
                #region Company Name....
                // The current database node's name becomes the dbname report parameter; it stays
                // empty when no database node is found.
                string cmpyName = string.Empty;
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();
                DatabaseNode dbNode = NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                if (dbNode != null)
                {
                    cmpyName = dbNode.NodeName;
                }
                #endregion
                SysConfigBusinessLogic SysConfigManager = new SysConfigBusinessLogic();
                // The stored default report paper size is converted to the PaperSizes enum, and
                // that value picks between the A4 and Letter layouts below.
                SysConfigBusinessLogic.PaperSizes paperSize = (SysConfigBusinessLogic.PaperSizes)Convert.ToInt32(SysConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.ReportPaperSize));

                // The report runtime is checked before any report object is created; when it is
                // missing, the user is offered a download and no report is shown.
                if (!BLShared.CheckIfCrystalReportForVS2015IsInstalled())
                {
                    // The resource texts hold literal backslash-n pairs, and Replace turns them
                    // into real line breaks for the message box.
                    string caption = _ResManager.GetString("crystalReport_caption", BLShared.CurrentUICulture).Replace("\\n","\n");
                    DialogResult result = System.Windows.Forms.MessageBox.Show(_ResManager.GetString("crystalReport_msg", BLShared.CurrentUICulture).Replace("\\n", "\n"), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        DownloadToolsForm.GetInstance(@"CRRuntime_64bit_13_0_17.msi",@"http://ftp.vendor.example/pub/Software/Ultranalysis Suite lite/Tools/", null).Show();
                    }
                }
                else if (paperSize == SysConfigBusinessLogic.PaperSizes.A4)
                {
                    rptAlarmModeCount rptReportObj = new rptAlarmModeCount();

                    // The report rows built above are the report's only data source.
                    rptReportObj.SetDataSource(ReportItems);

                    #region Assigning values to Parameters
                    rptReportObj.SetParameterValue("CompanyName", "Example Vendor");
                    // Company, database, user and print-date values fill the header; the print
                    // date uses the short date pattern of BLShared.PCCulture.
                    rptReportObj.SetParameterValue("dbname", cmpyName);
                    rptReportObj.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    rptReportObj.SetParameterValue("PrintDate", String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));

                    #region ADD NEW PARAMETER
                    // Column and title captions are passed as fixed English strings, not as
                    // resource lookups.
                    rptReportObj.SetParameterValue("reptitle", "Alarm Fired");
                    rptReportObj.SetParameterValue("repdate", "Report Date");
                    rptReportObj.SetParameterValue("path", "Path");
                    rptReportObj.SetParameterValue("alarmlevel", "Alarm Level");
                    rptReportObj.SetParameterValue("date", "Date");
                    rptReportObj.SetParameterValue("levelname", "Level Name");
                    rptReportObj.SetParameterValue("alarmname", "Alarm Name");
                    rptReportObj.SetParameterValue("alarmmode", "Alarm Mode");
                    rptReportObj.SetParameterValue("alarmmodedetail", "Alarm Mode Detail");
                    #endregion
                    #endregion

                    // The viewer is opened modeless, so this form stays usable while the report is
                    // open.
                    frmReportViewer frmReportObj = new frmReportViewer();
                    frmReportObj.ReportViewer.ReportSource = rptReportObj;
                    frmReportObj.Show();
                }
                else if (paperSize == SysConfigBusinessLogic.PaperSizes.Letter)
                {
                    // The Letter layout receives the same data source and the same parameters as
                    // the A4 branch.
                    rptAlarmModeCount_Letter rptObj = new rptAlarmModeCount_Letter();

                    rptObj.SetDataSource(ReportItems);

                    #region Assigning values to Parameters
                    rptObj.SetParameterValue("CompanyName", "Example Vendor");
                    rptObj.SetParameterValue("dbname", cmpyName);
                    rptObj.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
                    rptObj.SetParameterValue("PrintDate", String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));

                    #region ADD NEW PARAMETER
                    rptObj.SetParameterValue("reptitle", "Alarm Fired");
                    rptObj.SetParameterValue("repdate", "Report Date");
                    rptObj.SetParameterValue("path", "Path");
                    rptObj.SetParameterValue("alarmlevel", "Alarm Level");
                    rptObj.SetParameterValue("date", "Date");
                    rptObj.SetParameterValue("levelname", "Level Name");
                    rptObj.SetParameterValue("alarmname", "Alarm Name");
                    rptObj.SetParameterValue("alarmmode", "Alarm Mode");
                    rptObj.SetParameterValue("alarmmodedetail", "Alarm Mode Detail");
                    #endregion
                    #endregion

                    frmReportViewer frmReportObj = new frmReportViewer();
                    frmReportObj.ReportViewer.ReportSource = rptObj;
                    frmReportObj.Show();
                }                
            }
            catch (Exception Ex)
            {
                // The error is reported to the user here and not rethrown, unlike the view
                // handlers, which wrap and rethrow.
                MessageBox.Show(Ex.Message, _ResManager.GetString("String26", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the survey action picked in the explorer bar on the selected rows. The 270 actions
        /// use the rows' node IDs, while the 170 actions use each row's parent ID taken from the
        /// tree.
        /// </summary>
        private void ueBottomPaneGroup_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            try
            {
                // With an empty list there is nothing to select, so every action returns at once.
                if (this.ulvCategoryAlarms.Items.Count == 0)
                {
                    return;
                }

                List<string> SelectedNodeIDs = new List<string>();
                string SelectedItemKey = e.Item.Key;
                switch (SelectedItemKey)
                {
                    case "kAddExisting270":
                        // Each action first requires write rights for the current user and returns
                        // silently without them.
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;
                        #region kAddExisting270....
                        // A current database ID is required before any IDs are collected.
                        if (!BLShared.CurrentDatabaseID.HasValue)
                        {
                            return;
                        }

                        // The selected rows' Tag values are node ID strings set in ViewData.
                        for (int SelectedItemCnt = 0; SelectedItemCnt < this.ulvCategoryAlarms.Items.Count; SelectedItemCnt++)
                        {
                            if (this.ulvCategoryAlarms.Items[SelectedItemCnt].IsSelected)
                            {
                                SelectedNodeIDs.Add(this.ulvCategoryAlarms.Items[SelectedItemCnt].Tag.ToString());
                            }
                        }

                        if (SelectedNodeIDs.Count > 0)
                        {
                            // The chosen node IDs are passed to the existing-lists dialog, which
                            // is shown modally; the main form's 270 list is refreshed only if the
                            // dialog ends Completted.
                            frmSurveyLists frmSurveyLists = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270, SelectedNodeIDs.ToArray());
                            frmSurveyLists.ShowDialog();

                            if (frmSurveyLists.CurrentStatus == BLShared.UIStatus.Completted && _MainFormRef != null)
                            {
                                _MainFormRef.FillSurveyListGARRALIA270();
                            }
                        }
                        else
                        {
                            // Reached when no row is selected.
                            MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture));
                        }
                        #endregion
                        break;
                    case "kAddExisting170":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;
                        #region kAddExisting170....
                        if (!BLShared.CurrentDatabaseID.HasValue)
                        {
                            return;
                        }

                        for (int SelectedItemCnt = 0; SelectedItemCnt < this.ulvCategoryAlarms.Items.Count; SelectedItemCnt++)
                        {
                            if (this.ulvCategoryAlarms.Items[SelectedItemCnt].IsSelected)
                            {
                                // The row's node ID indexes NodeBusinessLogic.TreeNodes; entries
                                // that are not a CategoryView are skipped.
                                CategoryView catview = NodeBusinessLogic.TreeNodes[Convert.ToInt32(this.ulvCategoryAlarms.Items[SelectedItemCnt].Tag.ToString())] as CategoryView;
                                if (catview != null)
                                {
                                    // Parent IDs are de-duplicated. For example, two selected
                                    // categories under parent 12 add "12" just once.
                                    if (SelectedNodeIDs.IndexOf(catview.ParentID.ToString()) < 0)
                                    {
                                        SelectedNodeIDs.Add(catview.ParentID.ToString());
                                    }
                                }
                            }
                        }
                        if (SelectedNodeIDs.Count > 0)
                        {
                            // The 170 dialog receives the parent IDs, not the row node IDs.
                            frmSurveyLists frmSurveyLists = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170, SelectedNodeIDs.ToArray());
                            frmSurveyLists.ShowDialog();

                            if (frmSurveyLists.CurrentStatus == BLShared.UIStatus.Completted && _MainFormRef != null)
                            {
                                _MainFormRef.FillSurveyListGARRALIA170();
                            }
                        }
                        else
                        {
                            MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture));
                        }
                        #endregion
                        break;
                    case "kAddNew270":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;
                        #region kAddNew270....
                        if (!BLShared.CurrentDatabaseID.HasValue)
                        {
                            return;
                        }

                        for (int SelectedItemCnt = 0; SelectedItemCnt < this.ulvCategoryAlarms.Items.Count; SelectedItemCnt++)
                        {
                            if (this.ulvCategoryAlarms.Items[SelectedItemCnt].IsSelected)
                            {
                                SelectedNodeIDs.Add(this.ulvCategoryAlarms.Items[SelectedItemCnt].Tag.ToString());
                            }
                        }

                        if (SelectedNodeIDs.Count > 0)
                        {
                            // The new-list dialog creates the list first, and the selected node
                            // IDs are saved into it afterwards.
                            frmSurveyList frmSurveyList = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                            SurveyListBusinessLogic SurveyListManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);

                            frmSurveyList.ShowDialog();

                            // Because && short-circuits, the items are saved only after the dialog
                            // completes, into the ID it reports as last saved, and the main form
                            // is refreshed only when that save returns true.
                            if (frmSurveyList.CurrentStatus == BLShared.UIStatus.Completted &&
                                SurveyListManager.SaveSurveyListItemsForSurvey270(Convert.ToInt32(frmSurveyList.LastSavedListID), SelectedNodeIDs.ToArray()) &&
                                this._MainFormRef != null)
                            {
                                this._MainFormRef.FillSurveyListGARRALIA270();
                                // After a new list is created, LoadAndCreate_AddToListMeanu is
                                // also called on the main form, which the existing-list branches
                                // do not do.
                                this._MainFormRef.LoadAndCreate_AddToListMeanu();
                            }
                        }
                        else
                        {
                            MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture));
                        }
                        #endregion
                        break;
                    case "kAddNew170":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;
                        #region kAddNew170....
                        if (!BLShared.CurrentDatabaseID.HasValue)
                        {
                            return;
                        }

                        for (int SelectedItemCnt = 0; SelectedItemCnt < this.ulvCategoryAlarms.Items.Count; SelectedItemCnt++)
                        {
                            if (this.ulvCategoryAlarms.Items[SelectedItemCnt].IsSelected)
                            {
                                // Same parent-ID collection as kAddExisting170: non-CategoryView
                                // entries are skipped and duplicate parents are added once.
                                CategoryView catview = NodeBusinessLogic.TreeNodes[Convert.ToInt32(this.ulvCategoryAlarms.Items[SelectedItemCnt].Tag.ToString())] as CategoryView;
                                if (catview != null)
                                {
                                    if (SelectedNodeIDs.IndexOf(catview.ParentID.ToString()) < 0)
                                    {
                                        SelectedNodeIDs.Add(catview.ParentID.ToString());
                                    }
                                }
                            }

                        }
                        if (SelectedNodeIDs.Count > 0)
                        {
                            frmSurveyList frmSurveyList = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                            SurveyListBusinessLogic SurveyListManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);

                            frmSurveyList.ShowDialog();

                            // Same order as the 270 branch: dialog completed, then items saved
                            // under LastSavedListID, then main-form refresh.
                            if (frmSurveyList.CurrentStatus == BLShared.UIStatus.Completted &&
                                SurveyListManager.SaveSurveyListItemsForSurvey170(Convert.ToInt32(frmSurveyList.LastSavedListID), SelectedNodeIDs.ToArray()) &&
                                this._MainFormRef != null)
                            {
                                this._MainFormRef.FillSurveyListGARRALIA170();
                                this._MainFormRef.LoadAndCreate_AddToListMeanu();
                            }
                        }
                        else
                        {
                            MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture));
                        }
                        #endregion
                        break;
                }
            }
            catch (Exception Ex)
            {
                // The raw exception message is logged together with this method's name, while the
                // user sees only the localized String71 text.
                string msg = "Error occured with frmCategoryAlarm inside ueBottomPaneGroup_ItemClick \n";
                msg +=Ex.Message;
                Log.Instance.LogMsg(msg, Log.Level.Error);
                msg = _ResManager.GetString("String71", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string strCaption = _ResManager.GetString("String72", BLShared.CurrentUICulture);
                System.Windows.Forms.MessageBox.Show(msg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components container when disposing managed resources,
            // then lets the base form release the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryAlarm));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kCategory");
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.ulvCategoryAlarms = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.cmdView = new Infragistics.Win.Misc.UltraButton();
            this.chkDanger = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkAlert = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkWarning = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ueBottomPaneGroup = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            ((System.ComponentModel.ISupportInitialize)(this.ulvCategoryAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDanger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // ulvCategoryAlarms
            // 
            resources.ApplyResources(this.ulvCategoryAlarms, "ulvCategoryAlarms");
            this.ulvCategoryAlarms.BorderStyle = ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Dotted | Infragistics.Win.UIElementBorderStyle.Etched)
                        | Infragistics.Win.UIElementBorderStyle.Rounded1)));
            this.ulvCategoryAlarms.ItemSettings.HideSelection = false;
            this.ulvCategoryAlarms.ItemSettings.SubItemsVisibleInToolTipByDefault = true;
            this.ulvCategoryAlarms.MainColumn.Key = "kAlarmIcon";
            this.ulvCategoryAlarms.MainColumn.Text = resources.GetString("ulvCategoryAlarms.MainColumn.Text");
            this.ulvCategoryAlarms.MainColumn.Width = 100;
            this.ulvCategoryAlarms.Name = "ulvCategoryAlarms";
            ultraListViewSubItemColumn1.Key = "kCategory";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.Width = 400;
            this.ulvCategoryAlarms.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1});
            this.ulvCategoryAlarms.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.ulvCategoryAlarms.ViewSettingsDetails.FullRowSelect = true;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ultraButton1);
            this.ultraGroupBox1.Controls.Add(this.cmdView);
            this.ultraGroupBox1.Controls.Add(this.chkDanger);
            this.ultraGroupBox1.Controls.Add(this.chkAlert);
            this.ultraGroupBox1.Controls.Add(this.chkWarning);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // cmdView
            // 
            resources.ApplyResources(this.cmdView, "cmdView");
            this.cmdView.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.cmdView.Name = "cmdView";
            this.cmdView.Click += new System.EventHandler(this.cmdView_Click);
            // 
            // chkDanger
            // 
            this.chkDanger.BackColor = System.Drawing.Color.White;
            this.chkDanger.BackColorInternal = System.Drawing.Color.White;
            this.chkDanger.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.chkDanger.Checked = true;
            this.chkDanger.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkDanger, "chkDanger");
            this.chkDanger.Name = "chkDanger";
            // 
            // chkAlert
            // 
            this.chkAlert.BackColor = System.Drawing.Color.White;
            this.chkAlert.BackColorInternal = System.Drawing.Color.White;
            this.chkAlert.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.chkAlert.Checked = true;
            this.chkAlert.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkAlert, "chkAlert");
            this.chkAlert.Name = "chkAlert";
            // 
            // chkWarning
            // 
            this.chkWarning.BackColor = System.Drawing.Color.White;
            this.chkWarning.BackColorInternal = System.Drawing.Color.White;
            this.chkWarning.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.chkWarning.Checked = true;
            this.chkWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkWarning, "chkWarning");
            this.chkWarning.Name = "chkWarning";
            // 
            // ueBottomPaneGroup
            // 
            this.ueBottomPaneGroup.BorderStyle = ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Dotted | Infragistics.Win.UIElementBorderStyle.Etched)
                        | Infragistics.Win.UIElementBorderStyle.Rounded1)));
            resources.ApplyResources(this.ueBottomPaneGroup, "ueBottomPaneGroup");
            ultraExplorerBarItem1.Key = "kAddExisting270";
            appearance2.Image = global::UltraWave_Suite.Properties.Resources.IconInsertPoint;
            ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(ultraExplorerBarItem1, "ultraExplorerBarItem1");
            ultraExplorerBarItem1.ForceApplyResources = "";
            ultraExplorerBarItem2.Key = "kAddNew270";
            appearance3.Image = global::UltraWave_Suite.Properties.Resources.GARRALIA_270Survey_IconNw;
            ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(ultraExplorerBarItem2, "ultraExplorerBarItem2");
            ultraExplorerBarItem2.ForceApplyResources = "";
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2});
            ultraExplorerBarGroup1.Key = "kSurveys";
            resources.ApplyResources(ultraExplorerBarGroup1, "ultraExplorerBarGroup1");
            ultraExplorerBarGroup1.ForceApplyResources = "";
            ultraExplorerBarItem3.Key = "kAddExisting170";
            appearance4.Image = global::UltraWave_Suite.Properties.Resources.IconInsertPoint;
            ultraExplorerBarItem3.Settings.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(ultraExplorerBarItem3, "ultraExplorerBarItem3");
            ultraExplorerBarItem3.ForceApplyResources = "";
            ultraExplorerBarItem4.Key = "kAddNew170";
            appearance5.Image = global::UltraWave_Suite.Properties.Resources.GARRALIA_270Survey_IconNw;
            ultraExplorerBarItem4.Settings.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(ultraExplorerBarItem4, "ultraExplorerBarItem4");
            ultraExplorerBarItem4.ForceApplyResources = "";
            ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem3,
            ultraExplorerBarItem4});
            ultraExplorerBarGroup2.Key = "k170Surveys";
            resources.ApplyResources(ultraExplorerBarGroup2, "ultraExplorerBarGroup2");
            ultraExplorerBarGroup2.ForceApplyResources = "";
            this.ueBottomPaneGroup.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2});
            this.ueBottomPaneGroup.GroupSettings.HeaderButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.ueBottomPaneGroup.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.ueBottomPaneGroup.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Standard;
            this.ueBottomPaneGroup.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Standard;
            this.ueBottomPaneGroup.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ItemSettings.HotTrackBorderStyle = ((Infragistics.Win.UIElementBorderStyle)(((Infragistics.Win.UIElementBorderStyle.Dotted | Infragistics.Win.UIElementBorderStyle.Etched)
                        | Infragistics.Win.UIElementBorderStyle.Rounded1)));
            this.ueBottomPaneGroup.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.Standard;
            this.ueBottomPaneGroup.Name = "ueBottomPaneGroup";
            this.ueBottomPaneGroup.SettingsKey = "MainForm.ueBottomPaneGroup";
            this.ueBottomPaneGroup.ShowDefaultContextMenu = false;
            this.ueBottomPaneGroup.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
            this.ueBottomPaneGroup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ueBottomPaneGroup.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XP;
            this.ueBottomPaneGroup.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ueBottomPaneGroup_ItemClick);
            // 
            // frmCategoryAlarm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ulvCategoryAlarms);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ueBottomPaneGroup);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategoryAlarm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategoryAlarm_KeyDown);
            this.Resize += new System.EventHandler(this.frmCategoryAlarm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ulvCategoryAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDanger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ueBottomPaneGroup)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
