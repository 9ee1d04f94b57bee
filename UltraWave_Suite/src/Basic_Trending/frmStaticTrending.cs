/*
 * Shows a static trend chart in a ZedGraph control for one main measurement category, optionally
 * with overlay categories. It keeps that chart's categories and settings lists in a
 * StatTrendBusinessLogic instance held in _GraphManager. Each constructor builds that manager,
 * then hooks MyContextMenuBuilder so each right-click menu gains export, axis-synchronization,
 * options, overlay, legend and refresh entries. Most handlers follow one pattern: open a dialog
 * and, if the user completes it, update the manager and rebuild the chart through CreateGraph with
 * the shared _IsXAxisSynchronized flag. If the rebuild reports false, the form closes. Most
 * handler errors are shown in a message box and logged, while the helper methods rethrow them as
 * GARRALIAException.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using ZedGraph;

using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region . variables .

        /// <summary>
        /// Holds the categories and settings lists that every handler reads. It is only assigned by
        /// the constructors that take arguments, so a form built with the parameterless constructor
        /// has no manager.
        /// </summary>
        StatTrendBusinessLogic _GraphManager;

        /// <summary>
        /// Writer for the file chosen in ShowSaveAsForExportCSV. It stays referenced after an
        /// export, and that method's finally block closes and disposes it.
        /// </summary>
        private StreamWriter m_CSVWriter;

        /// <summary>
        /// Nullable because the parameterless constructor never sets it. Every other constructor
        /// fills it from an int or from the main category's NodeID.
        /// </summary>
        private int? _MainCategoryID;

        private Object[,] myExcelData;
        bool _XlDateAdded = false;

        private System.ComponentModel.IContainer components;
        private ZedGraphControl zedGraphControl;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Localized menu captions and message texts come from this resource set in the executing
        /// assembly. Each lookup passes BLShared.CurrentUICulture, so strings follow the
        /// application's chosen culture rather than the thread's.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Basic_Trending.BasicTrendStrings", Assembly.GetExecutingAssembly());

        #endregion

        #region . properties .

        bool _ShowOverlayAlarms;
        bool _ShowOverlayEvents;
        bool _IsXAxisSynchronized;
        bool _ShowMainLayerAlarms;
        bool _ShowMainLayerEvents;
        bool _ShowPriorAlarm;
        //us
        bool _ShowUSRMSLayer = true;
        bool _ShowUSMaxRMSLayer = true;
        bool _ShowUSPeakLayer = true;
        bool _ShowUSCrestLayer = true;
        bool _ShowOverlayUSRMSLayer = true;
        bool _ShowOverlayUSMaxRMSLayer = true;
        bool _ShowOverlayUSPeakLayer = true;
        bool _ShowOverlayUSCrestLayer = true;
        //lubesense
        bool _ShowLubeSenseRMSLayer = true;
        bool _ShowLubeSenseMaxRMSLayer = true;
        bool _ShowLubeSensePeakLayer = true;
        bool _ShowLubeSenseCrestLayer = true;
        bool _ShowOverlayLubeSenseRMSLayer = true;
        bool _ShowOverlayLubeSenseMaxRMSLayer = true;
        bool _ShowOverlayLubeSensePeakLayer = true;
        bool _ShowOverlayLubeSenseCrestLayer = true;
        bool _ShowLubeSenseGreaseQtyLayer = true;
        bool _ShowOverlayLubeSenseGreaseQtyLayer = true;
        //vibsense
        bool _ShowVibAccRMSLayer = true;
        bool _ShowVibAccPeakLayer = true;
        bool _ShowVibAccCrestLayer = true;
        bool _ShowVibVeloRMSLayer = true;
        bool _ShowOverlayVibAccRMSLayer = true;
        bool _ShowOverlayVibAccPeakLayer = true;
        bool _ShowOverlayVibAccCrestLayer = true;
        bool _ShowOverlayVibVeloRMSLayer = true;
        //humsense
        bool _ShowHumDryTempLayer = true;
        bool _ShowHumRelLayer = true;
        bool _ShowOverlayHumDryTempLayer = true;
        bool _ShowOverlayHumRelLayer = true;
        //Flux
        bool _ShowRPMLayer = true;
        bool _ShowOverlayRPMLayer = true;
        bool _ShowMFLLayer = true;
        bool _ShowOverlayMFLLayer = true;
        bool _ShowTemperatureLayer = true;
        bool _ShowOverlayTemperatureLayer = true;


        string _PriorAlarmPaneKey = string.Empty;
        string _PriorAlarmYTitle = string.Empty;
        string _PriorAlarmCurve = string.Empty;

        Hashtable _LastZooms = new Hashtable();
        Hashtable _PaneStatus = new Hashtable();

        /// <summary>
        /// Set as a side effect of MostPriorAlarmCurve, which stores the alarm it fetches here
        /// before mapping it to a curve key.
        /// </summary>
        Alarm.Alarm _MostPriorAlarm;

        /// <summary>
        /// Before returning the manager, the getter copies the form's Tag into GraphTag, so the
        /// manager always carries the current tooltip text. Tag must be non-null when this property
        /// is read; CreateToolTip and the copy constructor set it.
        /// </summary>
        public StatTrendBusinessLogic GraphManager
        {
            get 
            {
                _GraphManager.GraphTag = this.Tag.ToString();
                return _GraphManager; 
            }
        }
        #endregion

        #region . Constructors .

        /// <summary>
        /// Leaves _GraphManager and _MainCategoryID unset. Any handler that touches the manager
        /// needs one of the other constructors.
        /// </summary>
        public frmStaticTrending()
        {
            InitializeComponent();
            // Attaching the builder here means ZedGraph calls MyContextMenuBuilder each time it
            // assembles the right-click menu, so the custom items are rebuilt for every menu
            // shown.
            this.zedGraphControl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }

        public frmStaticTrending(int MainCategoryID)
        {
            this._MainCategoryID = MainCategoryID;
            // The manager is created before InitializeComponent, so it already exists when
            // designer-wired events such as Load can fire.
            _GraphManager = new StatTrendBusinessLogic(MainCategoryID);
            InitializeComponent();
            this.zedGraphControl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }

        /// <summary>
        /// Builds a new manager from the lists and categories of an existing one, so this window
        /// can be rebuilt separately from the source window. It keeps the source's synchronization
        /// flag.
        /// </summary>
        public frmStaticTrending(StatTrendBusinessLogic GraphManager)
        {
            this._MainCategoryID = Convert.ToInt32(GraphManager.MainCategory.NodeID);
            this._IsXAxisSynchronized = GraphManager.IsXAxisSynchronized;
            _GraphManager = new StatTrendBusinessLogic(GraphManager.MainCategory, GraphManager.OverlayCategoryList,
                                        GraphManager.GeneralSettings, GraphManager.GraphSettings, GraphManager.OverlayOneSettings,
                                        GraphManager.OverlayTwoSettings, GraphManager.OverlayThreeSettings);
            InitializeComponent();
            this.zedGraphControl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
            // Copies the new manager's GraphTag into Tag so that the GraphManager getter, which
            // writes Tag back into GraphTag, round-trips the same value.
            this.Tag = _GraphManager.GraphTag;
        }

        public frmStaticTrending(MeasurementNode MainCategory, List<MeasurementNode> OverlayCategoryList,
                                        List<SysConfig> GeneralSettings, List<SysConfig> GraphSettings,
                                        List<SysConfig> FirstOverlaySettings, List<SysConfig> SecondOverlaySettings,
                                        List<SysConfig> ThirdOverlaySettings)
        {
            this._MainCategoryID = Convert.ToInt32(MainCategory.NodeID);
            _GraphManager = new StatTrendBusinessLogic(MainCategory, OverlayCategoryList, GeneralSettings, GraphSettings,
                                                FirstOverlaySettings, SecondOverlaySettings, ThirdOverlaySettings);
            InitializeComponent();
            this.zedGraphControl.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }

        #endregion

        #region . Public Methods and Properties .

        public void DisableGraph()
        {
            this.zedGraphControl.Enabled = false;
        }

        public int MainCategoryID
        {
            // Convert.ToInt32 receives the boxed nullable, so an unset ID (parameterless
            // constructor) converts to 0 rather than throwing.
            get { return Convert.ToInt32(_MainCategoryID); }
        }

        public MeasurementNode MainCategory
        {
            get { return _GraphManager.MainCategory; }
        }

        #endregion

        #region . Rightclick Custom Menu Events .
        /// <summary>
        /// Edits ZedGraph's default menu in place. Each insert at index 2 pushes earlier inserts
        /// down, so the final top block is in reverse insertion order: items 0 and 1, a separator,
        /// the sync-axis item, a separator, Export CSV, the hidden XL item (only without overlays),
        /// a separator, and then the remaining defaults.
        /// </summary>
        void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip,
        Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripMenuItem tempMenuItem;
            ToolStripSeparator tempSeperator;

            //remove unecessary menus
            menuStrip.Items.RemoveAt(7);

            tempSeperator = new ToolStripSeparator();
            menuStrip.Items.Insert(2, tempSeperator);


            tempMenuItem = new ToolStripMenuItem();
            tempMenuItem.Name = "Export Data as CSV";
            tempMenuItem.Tag = "export_data_csv";
            tempMenuItem.Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);
            tempMenuItem.Click += new EventHandler(ShowSaveAsForExportCSV);
            menuStrip.Items.Insert(2, tempMenuItem);

            if (_GraphManager.OverlayCategoryList.Count == 0)
            {
                tempMenuItem = new ToolStripMenuItem(_ResManager.GetString("String4", BLShared.CurrentUICulture));
                tempMenuItem.Click += new EventHandler(ExportXL_Click);
                // Added without overlays but kept hidden, so it takes a menu slot at index 3, just
                // below Export CSV, without being offered to the user.
                tempMenuItem.Visible = false;
                menuStrip.Items.Insert(3, tempMenuItem);
            }

            tempSeperator = new ToolStripSeparator();
            menuStrip.Items.Insert(2, tempSeperator);

            tempMenuItem = new ToolStripMenuItem();
            tempMenuItem.Name = "arrange_panes";
            // With CheckOnClick, the check mark flips before Click fires. ShowGraphWithSyncXAxis
            // therefore reads the new state from Checked, and the menu always opens showing
            // _IsXAxisSynchronized.
            tempMenuItem.CheckOnClick = true;
            tempMenuItem.Checked = _IsXAxisSynchronized;
            tempMenuItem.Tag = "syncrhonized_x_axis";
            // The caption depends on whether overlays exist (String5 with overlays, String6
            // without), but both captions drive the same handler.
            if (_GraphManager.OverlayCategoryList.Count > 0)
            {
                tempMenuItem.Text = _ResManager.GetString("String5", BLShared.CurrentUICulture);
            }
            else
            {
                tempMenuItem.Text = _ResManager.GetString("String6", BLShared.CurrentUICulture);
            }
            tempMenuItem.Click += new EventHandler(ShowGraphWithSyncXAxis);
            menuStrip.Items.Insert(2, tempMenuItem);

            tempSeperator = new ToolStripSeparator();
            menuStrip.Items.Insert(2, tempSeperator);

            // add new separator
            tempSeperator = new ToolStripSeparator();
            // Items from here on are appended after the remaining defaults, giving the bottom
            // block: separator, graph options, overlay, legend, separator, refresh.
            menuStrip.Items.Add(tempSeperator);


            tempMenuItem = new ToolStripMenuItem(_ResManager.GetString("String7", BLShared.CurrentUICulture));
            tempMenuItem.Click += new System.EventHandler(GraphOptions_Click);
            menuStrip.Items.Add(tempMenuItem);


            tempMenuItem = new ToolStripMenuItem(_ResManager.GetString("String8", BLShared.CurrentUICulture));
            tempMenuItem.Click += new System.EventHandler(Overlay_Click);
                        menuStrip.Items.Add(tempMenuItem);

            tempMenuItem = new ToolStripMenuItem(_ResManager.GetString("String9", BLShared.CurrentUICulture));
            tempMenuItem.Click += new System.EventHandler(ShowLegend_Click);
            menuStrip.Items.Add(tempMenuItem);

            tempSeperator = new ToolStripSeparator();
            menuStrip.Items.Add(tempSeperator);

            tempMenuItem = new ToolStripMenuItem(_ResManager.GetString("String10", BLShared.CurrentUICulture));
            tempMenuItem.Click += new EventHandler(Refresh_Click);
            menuStrip.Items.Add(tempMenuItem);
            
        }

        void Refresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                // RefreshGraph catches its own exceptions, so this outer handler only sees
                // failures from outside RefreshGraph.
                RefreshGraph();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        public void RefreshGraph()
        {
            try
            {
                // Reloads the categories from storage before rebuilding, so the chart reflects
                // nodes or measurements changed elsewhere. If CreateGraph returns false, the whole
                // window closes rather than showing an empty chart.
                _GraphManager.ReloadMeasurementNodes();
                if (!CreateGraph(_IsXAxisSynchronized))
                    Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }        
        }

        private void ShowLegend_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Passes the manager's current categories and the graph and overlay settings
                // lists, so the legend dialog matches the chart as it is currently configured.
                frmLegends frmLegendsUI = new frmLegends(_GraphManager.MainCategory, _GraphManager.OverlayCategoryList,
                                                                _GraphManager.GraphSettings, _GraphManager.OverlayOneSettings,
                                                                _GraphManager.OverlayTwoSettings, _GraphManager.OverlayThreeSettings);
                frmLegendsUI.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void Overlay_Click(object sender, System.EventArgs e)
        {
            try
            {
                GraphOptions frmOverlay = new GraphOptions(_GraphManager.MainCategory, _GraphManager.OverlayCategoryList);
                frmOverlay.ShowDialog();

                // Acts only when the dialog was completed and at least one overlay was picked.
                // Cancelling, or completing with no overlays, changes nothing.
                if (frmOverlay.GetCurrentStatus == BLShared.UIStatus.Completted
                    && frmOverlay.OverlayIDs.Count > 0)
                {
                    SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                    // Writes the same four ultrasound visibility choices (RMS, max RMS, peak,
                    // crest factor) into each of the three overlay settings lists. This block and
                    // the next two differ only in which list they target.
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayOneSettings,
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(frmOverlay.ShowUSRMSLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayOneSettings,
                      SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(frmOverlay.ShowUSMaxRMSLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayOneSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(frmOverlay.ShowUSPeakLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayOneSettings,
                      SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(frmOverlay.ShowUSCrestLayer).ToString());

                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayTwoSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(frmOverlay.ShowUSRMSLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayTwoSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(frmOverlay.ShowUSMaxRMSLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayTwoSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(frmOverlay.ShowUSPeakLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayTwoSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(frmOverlay.ShowUSCrestLayer).ToString());

                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayThreeSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(frmOverlay.ShowUSRMSLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayThreeSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(frmOverlay.ShowUSMaxRMSLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayThreeSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(frmOverlay.ShowUSPeakLayer).ToString());
                    sysConfigBL.UpdateStaticTrendingOverlayGraphSetting(_GraphManager.OverlayThreeSettings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(frmOverlay.ShowUSCrestLayer).ToString());


                    NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                    // A new window gets the chosen overlays while this window keeps its own.
                    // Otherwise this window's overlay list is replaced and the chart rebuilt.
                    if (frmOverlay.IsNewWindow)
                    {
                        List<MeasurementNode> OverlayCategories = nodeBL.RetrieveCategories(frmOverlay.OverlayIDs.ToArray());

                        // Passes this form's main category and settings lists to the new window,
                        // then registers it in TrendingGraph.Overlay_StatTrend before showing it
                        // maximized under the same MDI parent.
                        frmStaticTrending frmStaticTrending = new frmStaticTrending(_GraphManager.MainCategory, OverlayCategories,
                                                                                    _GraphManager.GeneralSettings, _GraphManager.GraphSettings,
                                                                                    _GraphManager.OverlayOneSettings, _GraphManager.OverlayTwoSettings, _GraphManager.OverlayThreeSettings);
                        frmStaticTrending.MdiParent = this.MdiParent;
                        frmStaticTrending.WindowState = FormWindowState.Maximized;
                        TrendingGraph.Overlay_StatTrend.Add(frmStaticTrending);
                        frmStaticTrending.Show();
                    }
                    else
                    {
                        _GraphManager.OverlayCategoryList = nodeBL.RetrieveCategories(frmOverlay.OverlayIDs.ToArray());
                        if (!CreateGraph(_IsXAxisSynchronized))
                            Close();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void GraphOptions_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Captures the current X-axis scales before the options dialog opens, so the
                // user's zoomed range can be put back once the chart is rebuilt with the new
                // settings.
                UltraWave_Suite.Graph.Graph _objUAS_Graph = new UltraWave_Suite.Graph.Graph(zedGraphControl);
                Hashtable scales = _objUAS_Graph.GetXAxisScales();
                frmBasicTrendingDefaults frmBasicTrendingDef = new frmBasicTrendingDefaults(_GraphManager.MainCategory, _GraphManager.GeneralSettings,
                                                                                                _GraphManager.GraphSettings, _GraphManager.OverlayOneSettings,
                                                                                                _GraphManager.OverlayTwoSettings, _GraphManager.OverlayThreeSettings);
                frmBasicTrendingDef.ShowDialog();
                if (frmBasicTrendingDef.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    // Scales are restored only after a successful rebuild. A false result closes
                    // the form instead.
                    if (!CreateGraph(_IsXAxisSynchronized))
                        Close();
                    else
                        _objUAS_Graph.PreserveXAxisScales(scales);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        #endregion

        #region . Export - CSV .
        private void ShowSaveAsForExportCSV(object sender, System.EventArgs e)
        {
            try
            {
                // Resetting the filter each time keeps the dialog limited to .csv files. A cancel
                // or an empty file name leaves without creating a writer.
                saveFileDialog1.Filter = "CSV files (*.csv)|*.csv";
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                if (saveFileDialog1.FileName == string.Empty)
                    return;
                m_CSVWriter = new StreamWriter(saveFileDialog1.FileName);


                // With overlays, the export goes through WriteToCSV_CurveSeperated. A lone main
                // category goes through WriteToCSV_CurveCombined. Both write through m_CSVWriter.
                if (_GraphManager.OverlayCategoryList.Count > 0)
                {
                    WriteToCSV_CurveSeperated();
                }
                else
                {
                    WriteToCSV_CurveCombined();
                }
                m_CSVWriter.Close();
                MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture),
                    _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex)
            {
                // Resource strings store line breaks as the two characters backslash and n.
                // Replace turns them into real newlines before the exception text is appended.
                MessageBox.Show(_ResManager.GetString("String18", BLShared.CurrentUICulture).Replace("\\n","\n") + ex.Message
                    , _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg("Error - " + ex.Message + " Location - frmStaticTrending function - " +
                    "ShowSaveAsForExportCSV(object sender, System.EventArgs e)", Log.Level.Error);
            }
            finally
            {
                // Runs on success, failure and early return, so the file handle is released even
                // when writing throws partway.
                if (m_CSVWriter != null)
                {
                    m_CSVWriter.Close();
                    m_CSVWriter.Dispose();
                }
            }
        }

        private void ShowGraphWithSyncXAxis(object sender, System.EventArgs e)
        {
            try
            {
                // The sender must be the sync-axis menu item, since the cast assumes it. Its
                // already-toggled Checked value becomes the new flag on both the form and the
                // manager.
                ToolStripMenuItem syncrhonizeXAxis = (ToolStripMenuItem)sender;
                this._IsXAxisSynchronized = syncrhonizeXAxis.Checked;
                _GraphManager.IsXAxisSynchronized = _IsXAxisSynchronized;

                UltraWave_Suite.Graph.Graph _UAS_Graph = new UltraWave_Suite.Graph.Graph(zedGraphControl);
                
                // Panes are cleared first so the rebuilt layout does not sit on top of the
                // previous arrangement. Unlike the other rebuild paths, a false result from
                // CreateGraph does not close the form here, and errors are only logged.
                _UAS_Graph.ClearPanes();
                CreateGraph(_IsXAxisSynchronized);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error - " + ex.Message + " Location - frmStaticTrending function - " +
                    "ShowGraphWithSyncXAxis(object sender, System.EventArgs e)", Log.Level.Error);
            }
        }

        /// <summary>
        /// Quotes a field when it contains a comma, quote, carriage return or newline, doubling any
        /// embedded quotes. For example, He said "hi", becomes "He said ""hi"","; text without
        /// those characters is returned unchanged.
        /// </summary>
        private string CheckCSVString(string _string)
        {
            string newString = _string;
            char[] charactersThatMustBeQuoted = { ',', '"', '\n', '\r' };

            if (_string.IndexOfAny(charactersThatMustBeQuoted) > -1)
            {
                newString = "\"" + _string.Replace("\"", "\"\"") + "\"";
            }
            return newString;
        }
        #endregion

        /// <summary>
        /// Builds the chart with whatever synchronization flag the constructor set: the source
        /// manager's flag for the copy constructor, otherwise false. The return value is not used
        /// on load.
        /// </summary>
        private void frmStaticTrending_Load(object sender, EventArgs e)
        {
            try
            {
                CreateGraph(_IsXAxisSynchronized);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            
        }

        /// <summary>
        /// Returns a key naming the curve tied to the main category's highest-priority alarm, or an
        /// empty string. For example, a trigger field of USPeak yields "USPeak" and Value yields
        /// "RMS".
        /// </summary>
        private string MostPriorAlarmCurve()
        {
            try
            {
                string _str = string.Empty;
                _MostPriorAlarm = NodeBusinessLogic.GetMostPriorAlarm((CategoryView)NodeBusinessLogic.GetNodeView(_GraphManager.MainCategory));

                // The trigger field is read only when at least one of the safe, absolute or
                // relative mode alarms exists. With none, the result stays empty.
                if (_MostPriorAlarm.SafeModeAlarm != null || _MostPriorAlarm.AbsoluteModeAlarm != null 
                    || _MostPriorAlarm.RelativeModeAlarm != null)
                {
                    switch (_MostPriorAlarm.TriggerField)
                    {
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.Value:
                            {
                                _str = ("RMS");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                            {
                                _str = ("Temp");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM:
                            {
                                _str = ("RPM");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL:
                            {
                                _str = ("MFL");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry:
                            {
                                _str = ("HumDryTemp");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                            {
                                _str = ("HumRel");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                            {
                                _str = ("USRMS");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                            {
                                _str = ("USMaxRMS");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                            {
                                _str = ("USPeak");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                            {
                                _str = ("USCrest");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                            {
                                _str = ("VibAccRMS");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                            {
                                _str = ("VibAccPeak");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                            {
                                _str = ("VibAccCrest");
                                break;
                            }
                        case Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                            {
                                _str = ("VibVeloRMS");
                                break;
                            }
                        // Trigger fields without a curve mapping also yield an empty string, the
                        // same as having no alarm.
                        default:
                            {
                                _str = string.Empty;
                                break;
                            }
                    }
                }
                return _str;
            }
            catch (Exception ex)
            {
                // Any failure, including a null alarm returned by GetMostPriorAlarm, is rethrown
                // as GARRALIAException with this method as its location.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "MostPriorAlarmCurve()");
            }

        }

        /// <summary>
        /// Checks in order: the main category has an ID, that node still exists, and it has
        /// measurements. Each failure logs a message and returns false. Overlays are only checked
        /// and pruned when all three pass.
        /// </summary>
        public bool VerifyMeasurementNodes()
        {
            try
            {
                bool result = true;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                if (!_GraphManager.MainCategory.NodeID.HasValue)
                {
                    Log.Instance.LogMsg("No measurement node id to show the graph. id is null.", Log.Level.Error);
                    result = false;
                }
                else if (nodeBL.RetrieveNode(Convert.ToInt32(_GraphManager.MainCategory.NodeID)) == null)
                {
                    Log.Instance.LogMsg("No measurement node found in the database to show the graph.", Log.Level.Error);
                    result = false;
                }
                else
                {
                    MeasurementBusinessLogic measureBL = new MeasurementBusinessLogic(Convert.ToInt32(_GraphManager.MainCategory.NodeID));
                    if (!measureBL.IsMeasurementAvailable())
                    {
                        Log.Instance.LogMsg("No measurements under main measurement node to show the graph.", Log.Level.Error);
                        result = false;
                    }
                    else
                    {
                        List<MeasurementNode> _removelst = new List<MeasurementNode>();
                        for (int i = 0; i < _GraphManager.OverlayCategoryList.Count; i++)
                        {
                            // Missing overlays are collected first and removed after the loop, so
                            // the indexed loop never walks a list that is shrinking under it.
                            if (nodeBL.RetrieveNode(Convert.ToInt32(_GraphManager.OverlayCategoryList[i].NodeID)) == null)
                            {
                                // This log line reads the public GraphManager property, which
                                // copies Tag into GraphTag, so Tag must be set before verification
                                // reaches a missing overlay.
                                Log.Instance.LogMsg("overlay measurement node not found in the database." + GraphManager.OverlayCategoryList[i].NodeID.ToString() +
                                                        " - " + GraphManager.OverlayCategoryList[i].NodeName, Log.Level.Error);
                                _removelst.Add(_GraphManager.OverlayCategoryList[i]);
                            }
                        }
                        //removing unwanted
                        _GraphManager.OverlayCategoryList.RemoveAll(new Predicate<MeasurementNode>(mnode => { return _removelst.Contains(mnode); }));
                        
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "VerifyMeasurementNodes()");
            }
           
        }

        /// <summary>
        /// Stores the window's descriptive text in Tag, which the GraphManager getter later copies
        /// into GraphTag.
        /// </summary>
        public void CreateToolTip()
        {
            try
            {
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                string ToolTipString = string.Empty;
                // A single category shows its full node path from storage. With overlays, the
                // names are joined instead: main "Pump" with overlays "Motor" and "Fan" gives
                // "Pump/Motor/Fan".
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    ToolTipString = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.NodeID));
                }
                else
                {
                    //buildup the tip
                    List<string> lst = new List<string>();
                    lst.Add(_GraphManager.MainCategory.NodeName);
                    for (int i = 0; i < _GraphManager.OverlayCategoryList.Count; i++)
                    {
                        lst.Add(_GraphManager.OverlayCategoryList[i].NodeName);
                    }
                    ToolTipString = string.Join("/", lst.ToArray());
                }
                this.Tag = ToolTipString;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "CreateToolTip()");
            }
          
        }

    }
}
