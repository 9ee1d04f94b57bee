/*
 * Lets the user choose other measurements of the same node to overlay on a graph, and hands the
 * choice back through public properties once the form closes. On load it shows the main node's
 * full path, fetches that node's measurements and fills a checkbox list with one row per
 * measurement other than the one passed in. It uses ultrasound columns for extended ultrasonic
 * nodes and vibration columns for all other nodes. The Apply button puts the checked IDs into
 * SelectedMeasurementIdList, while Enter runs ApplySettings, which fills OverlayIDs and sets the
 * status to Completted. Each row's Tag carries the ID that these paths read back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Measurement;

using ZedGraph;


namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public class GraphOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the localized caption and text for the message box that ApplySettings shows
        /// when too many rows are checked.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager(
            "UltraWave_Suite.customUIControls.FrequencyDomainPanel.FrequencyDomainPanelStrings",
            System.Reflection.Assembly.GetExecutingAssembly()
        );

        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        private MeasurementNode _MainCategory;
        private List<MeasurementNode> _OverlayCategories;
        /// <summary>
        /// Filled only by ApplySettings, as the string form of each checked row's Tag.
        /// </summary>
        private List<string> _OverlayIDs = new List<string>();
        private BLShared.UIStatus _CurrentStatus;
        private List<MeasurementNode> _CategoryList;
        private bool _NewWindow;

        private bool m_hasLube;
        private bool m_hasUS;
        private bool m_hasVib;
        private bool m_hasHum;
        private List<MeasurementBase> m_measurementList;
        /// <summary>
        /// Measurement left out of the overlay list. The first constructor leaves it at 0, so only
        /// a measurement whose ID is 0 would be skipped.
        /// </summary>
        private int m_measurementId;
        /// <summary>
        /// Filled only by the Apply button handler, with the integer IDs of the checked rows.
        /// </summary>
        private List<int> m_selectedMeasurementIdList = new List<int>();
        /// <summary>
        /// Row whose check last changed. lstOverlay_ItemCheck uses it to keep a single row checked.
        /// </summary>
        private ListViewItem lastItemChecked;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMainCategory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdApplySetting;
        private System.Windows.Forms.ComboBox cmdPlot;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkNewWindow;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.CheckBox chkOnlyLoaded;
        private System.Windows.Forms.ListView lstOverlay;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Stores the main node and the overlay categories that fillLstOverlay pre-checks. Status
        /// starts as None, so a caller can tell the form was dismissed without applying.
        /// </summary>
        public GraphOptions(
            MeasurementNode MainCategory,
            List<MeasurementNode> OverlayCategories)
        {
            _MainCategory = MainCategory;
            _OverlayCategories = OverlayCategories;
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        /// <summary>
        /// Stores the main node and the measurement to exclude from the overlay list. The list
        /// itself is built later, in GraphOptions_Load.
        /// </summary>
        public GraphOptions(
            MeasurementNode MainCategory,
            int measurementId)
        {
            _MainCategory = MainCategory;
            m_measurementId = measurementId;
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }
        public UltraWave_Suite.Base_Classes.BLShared.UIStatus GetCurrentStatus
        {
            get { return _CurrentStatus; }
        }

        public List<int> SelectedMeasurementIdList
        {
            get { return m_selectedMeasurementIdList; }
        }

        public bool IsNewWindow
        {
            get { return _NewWindow; }
        }

        public List<string> OverlayIDs
        {
            get { return _OverlayIDs; }
        }

        private void GraphOptions_Load(object sender, EventArgs e)
        {
            // The main node's NodeID is converted to int both for the path lookup and for the
            // measurement query below.
            txtMainCategory.Text = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_MainCategory.NodeID), true);
            // Selects the first of the three plot entries that InitializeComponent loads from
            // resources.
            cmdPlot.SelectedIndex = 0;
            MeasurementBusinessLogic measurementBL = new MeasurementBusinessLogic(Convert.ToInt32(_MainCategory.NodeID));

            m_measurementList = measurementBL.RetrieveMeasurements(false, false, false, false);

            // A node must be both extended and ultrasonic to get the ultrasound columns. Every
            // other node is bound as vibration, and every measurement is then cast to
            // AcceleroDynamicMeasurement.
            if (_MainCategory.IsExtended && _MainCategory.IsUltraSonic)
            {
                BindListForDynamicUltrasoundMeasurement();
            }
            else
            {
                BindListForDynamicVibrationMeasurement();
            }

            // Widths are first fitted to cell text and then to header text. The second pass
            // decides the final widths.
            lstOverlay.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            lstOverlay.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Adds six columns, then one row per measurement, skipping m_measurementId. Each cast to
        /// ExtendedMeasurement throws InvalidCastException if a measurement is of another type.
        /// </summary>
        private void BindListForDynamicUltrasoundMeasurement()
        {
            lstOverlay.Columns.Add("Date");
            lstOverlay.Columns.Add("Time");
            lstOverlay.Columns.Add("RMS");
            lstOverlay.Columns.Add("MaxRMS");
            lstOverlay.Columns.Add("Peak");
            lstOverlay.Columns.Add("Length");

            for (int i = 0; i < m_measurementList.Count; i++)
            {
                if (m_measurementList[i].MeasurementID != m_measurementId)
                {
                    ExtendedMeasurement tempMeasurement = (ExtendedMeasurement)m_measurementList[i];
                    // Short date ("d") and short time ("t") come from the PCCulture format, not
                    // the UI culture.
                    string date = String.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture,
                            "{0:d}",
                            m_measurementList[i].MeasuredDateTime);
                    string time = String.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture,
                            "{0:t}",
                            m_measurementList[i].MeasuredDateTime);
                    // The "0.#" format keeps at most one decimal: 12.34 gives "12.3" and 5.0 gives
                    // "5".
                    string rms = Convert.ToDouble(((ExtendedMeasurement)m_measurementList[i]).MeasuredPrimeValue).ToString("0.#");
                    string peak = Convert.ToDouble(((ExtendedMeasurement)m_measurementList[i]).MeasuredPeakValue).ToString("0.#");
                    string maxRMS = Convert.ToDouble(((ExtendedMeasurement)m_measurementList[i]).RealPeakValue).ToString("0.#");
                    int dataLength = Convert.ToInt32(((ExtendedMeasurement)m_measurementList[i]).RecordTime);
                    string length = dataLength.ToString();

                    ListViewItem item = new ListViewItem(new String[] { date, time, rms, peak, maxRMS, length });
                    // The Tag holds the MeasurementID as an int. cmdApplySetting_Click and
                    // ApplySettings read it back.
                    item.Tag = m_measurementList[i].MeasurementID;
                    lstOverlay.Items.Add(item);
                }
            }

            // The designer starts the list in List view. Details view is needed for the added
            // columns to show.
            lstOverlay.View = View.Details;
        }

        /// <summary>
        /// Same shape as the ultrasound binding, but it reads acceleration RMS, real peak and Speed
        /// from AcceleroDynamicMeasurement and formats them the same way.
        /// </summary>
        private void BindListForDynamicVibrationMeasurement()
        {
            lstOverlay.Columns.Add("Date");
            lstOverlay.Columns.Add("Time");
            lstOverlay.Columns.Add("Acceleration RMS");
            lstOverlay.Columns.Add("Acceleration Peak");
            lstOverlay.Columns.Add("Velocity RMS");
            lstOverlay.Columns.Add("Length");

            for (int i = 0; i < m_measurementList.Count; i++)
            {
                if (m_measurementList[i].MeasurementID != m_measurementId)
                {
                    AcceleroDynamicMeasurement tempMeasurement = (AcceleroDynamicMeasurement)m_measurementList[i];

                    string date = String.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture,
                                    "{0:d}",
                                    m_measurementList[i].MeasuredDateTime);
                    string time = String.Format(UltraWave_Suite.Base_Classes.BLShared.PCCulture,
                                    "{0:t}",
                                    m_measurementList[i].MeasuredDateTime);
                    string accelRMS = Convert.ToDouble(((AcceleroDynamicMeasurement)m_measurementList[i]).MeasuredPrimeValue).ToString("0.#");
                    string accelPeak = Convert.ToDouble(((AcceleroDynamicMeasurement)m_measurementList[i]).RealPeakValue).ToString("0.#");
                    string velocityRMS = Convert.ToDouble(((AcceleroDynamicMeasurement)m_measurementList[i]).Speed).ToString("0.#");
                    int dataLength = Convert.ToInt32(((AcceleroDynamicMeasurement)m_measurementList[i]).RecordTime);
                    string length = dataLength.ToString();

                    ListViewItem item = new ListViewItem(new String[] { 
                        date,
                        time,
                        accelRMS,
                        accelPeak,
                        velocityRMS,
                        length});

                        item.Tag = m_measurementList[i].MeasurementID;
                        lstOverlay.Items.Add(item);
                }
            }

            // Switches to Details view so the six added columns are visible.
            lstOverlay.View = View.Details;
        }

        /// <summary>
        /// Runs on Enter. With more than three rows checked it shows the message and returns,
        /// leaving the form open and the status unchanged. Otherwise it records the new-window
        /// choice, appends each checked Tag as a string, sets Completted and closes.
        /// </summary>
        private void ApplySettings()
        {
            try
            {
                if (lstOverlay.CheckedItems.Count > 3 )
                {
                    MessageBox.Show(_ResManager.GetString("String23",
                        BLShared.CurrentUICulture), _ResManager.GetString("String15",
                        BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;

                }

                _NewWindow = chkNewWindow.Checked;

                for (int i = 0; i < lstOverlay.CheckedItems.Count; i++ )
                {
                    _OverlayIDs.Add(lstOverlay.CheckedItems[i].Tag.ToString());
                }

                _CurrentStatus = BLShared.UIStatus.Completted;
                Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a null Tag, is rethrown as GARRALIAException with the
                // message and this method's name.
                throw new GARRALIAException(ex.Message, "GraphOptions", "ApplySettings()");
            }
        }

        /// <summary>
        /// Adds each checked row's Tag, converted to int, to SelectedMeasurementIdList, saves the
        /// new-window choice and closes. It has no count limit and leaves the status as it was, so
        /// GetCurrentStatus still reads None after this path.
        /// </summary>
        private void cmdApplySetting_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstOverlay.CheckedItems.Count > 0)
                {
                       for (int i = 0; i < lstOverlay.CheckedItems.Count; i++)
                       {
                           // just need to assign the measurementId to the list.
                           m_selectedMeasurementIdList.Add(Convert.ToInt32(lstOverlay.CheckedItems[i].Tag));
                       }
                }

                _NewWindow = chkNewWindow.Checked;

                Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GraphOptions", "cmdApplySetting_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Rebuilds the list from _CategoryList with one full-path row per category. A category is
        /// left out if it is the main node or is extended. A kept row is pre-checked when its
        /// NodeID appears in _OverlayCategories.
        /// </summary>
        private void fillLstOverlay(string textFilter)
        {
            lstOverlay.Items.Clear();
            List<string> keywordList = BLShared.GetFilterKeywords(textFilter);

            for (int i = 0; i < _CategoryList.Count; i++)
            {
                // Local base category could not be part of filter
                if (_CategoryList[i].NodeID != _MainCategory.NodeID)
                {
                    // Not an extended category could be overlay
                    if (_CategoryList[i].IsExtended == false)
                    {
                        // Every keyword must occur in the full path. With keywords "Pump" and
                        // "Motor", "Plant/Pump/Motor" matches and "Plant/Pump" does not. An empty
                        // keyword list matches every category.
                        bool matching = true;
                        if (keywordList.Count > 0)
                        {
                            for (int j = 0; j < keywordList.Count; j++)
                            {
                                // string.Contains is case-sensitive, so "pump" does not match
                                // "Pump". The full path is fetched again for each keyword and once
                                // more for the row text.
                                if (NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true).Contains(keywordList[j]) == false)
                                {
                                    matching = false;
                                    break;
                                }
                            }
                        }
                        // Add item to the list if conditions match criteria
                        if (matching)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[i].NodeID), true);
                            // Here the Tag is the NodeID as a string, unlike the measurement rows,
                            // which hold an int.
                            item.Tag = _CategoryList[i].NodeID.ToString();
                            for (int j = 0; j < _OverlayCategories.Count; j++)
                            {
                                if (_OverlayCategories[j].NodeID == _CategoryList[i].NodeID)
                                {
                                    item.Checked = true;
                                }
                            }
                            lstOverlay.Items.Add(item);
                        }
                    }
                }
            }
        }


        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
        }



        private void tabOptions_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void chkOnlyLoaded_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even when a child
        /// control has focus. Escape closes without changing the status, and Enter goes through
        /// ApplySettings with its three-row check.
        /// </summary>
        private void GraphOptions_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    ApplySettings();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GraphOptions", "GraphOptions_KeyPress(object sender, KeyPressEventArgs e)");
            }
        }

        /// <summary>
        /// ItemCheck fires before the clicked row's state changes. If another row is still checked,
        /// it is unchecked first, so checking a new row clears the previous one.
        /// </summary>
        private void lstOverlay_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lastItemChecked != null && lastItemChecked.Checked)
            {
                // If the last item is not the same as the item
                // that triggered the event...
                if (lastItemChecked != lstOverlay.Items[e.Index])
                {
                    lastItemChecked.Checked = false;
                }
            }

            // The current row is recorded even when it is being unchecked, so the next check
            // compares against it.
            lastItemChecked = lstOverlay.Items[e.Index];
        }

        /// <summary>
        /// Disposes the designer's component container and then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and nests the controls and applies localized layout and text from the form's
        /// resources. lstOverlay starts with checkboxes, single selection and List view.
        /// chkNewWindow starts checked, so IsNewWindow is true unless the user clears it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOptions));
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.lstOverlay = new System.Windows.Forms.ListView();
            this.chkOnlyLoaded = new System.Windows.Forms.CheckBox();
            this.chkNewWindow = new System.Windows.Forms.CheckBox();
            this.cmdPlot = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMainCategory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdApplySetting = new System.Windows.Forms.Button();
            this.tabOptions.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Controls.Add(this.tabPage1);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabOptions_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.chkOnlyLoaded);
            this.groupBox1.Controls.Add(this.chkNewWindow);
            this.groupBox1.Controls.Add(this.cmdPlot);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtMainCategory);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panelFilter);
            this.panel1.Controls.Add(this.lstOverlay);
            this.panel1.Name = "panel1";
            // 
            // panelFilter
            // 
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Controls.Add(this.pictureBox1);
            this.panelFilter.Controls.Add(this.textBoxFilter);
            this.panelFilter.Name = "panelFilter";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = UltraWave_Suite.Properties.Resources.GARRALIA_Filter_Icon3;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // lstOverlay
            // 
            resources.ApplyResources(this.lstOverlay, "lstOverlay");
            this.lstOverlay.CheckBoxes = true;
            this.lstOverlay.FullRowSelect = true;
            this.lstOverlay.MultiSelect = false;
            this.lstOverlay.Name = "lstOverlay";
            this.lstOverlay.UseCompatibleStateImageBehavior = false;
            this.lstOverlay.View = System.Windows.Forms.View.List;
            this.lstOverlay.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstOverlay_ItemCheck);
            // 
            // chkOnlyLoaded
            // 
            resources.ApplyResources(this.chkOnlyLoaded, "chkOnlyLoaded");
            this.chkOnlyLoaded.Name = "chkOnlyLoaded";
            this.chkOnlyLoaded.UseVisualStyleBackColor = true;
            this.chkOnlyLoaded.CheckedChanged += new System.EventHandler(this.chkOnlyLoaded_CheckedChanged);
            // 
            // chkNewWindow
            // 
            resources.ApplyResources(this.chkNewWindow, "chkNewWindow");
            this.chkNewWindow.Checked = true;
            this.chkNewWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNewWindow.Name = "chkNewWindow";
            this.chkNewWindow.UseVisualStyleBackColor = true;
            // 
            // cmdPlot
            // 
            this.cmdPlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdPlot.FormattingEnabled = true;
            this.cmdPlot.Items.AddRange(new object[] {
                    resources.GetString("cmdPlot.Items"),
                    resources.GetString("cmdPlot.Items1"),
                    resources.GetString("cmdPlot.Items2")});
            resources.ApplyResources(this.cmdPlot, "cmdPlot");
            this.cmdPlot.Name = "cmdPlot";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMainCategory
            // 
            this.txtMainCategory.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtMainCategory, "txtMainCategory");
            this.txtMainCategory.Name = "txtMainCategory";
            this.txtMainCategory.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // cmdApplySetting
            // 
            resources.ApplyResources(this.cmdApplySetting, "cmdApplySetting");
            this.cmdApplySetting.Name = "cmdApplySetting";
            this.cmdApplySetting.UseVisualStyleBackColor = true;
            this.cmdApplySetting.Click += new System.EventHandler(this.cmdApplySetting_Click);
            // 
            // GraphOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdApplySetting);
            this.Controls.Add(this.tabOptions);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphOptions";
            this.Load += new System.EventHandler(this.GraphOptions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphOptions_KeyDown);
            this.tabOptions.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
