/*
 * A WinForms user control that shows a frequency-domain chart in a Pesgo graph, with side panels
 * for markers, delta cursors, periodic cursors and the highest peaks. LoadFrequencyDomain stores
 * the measurement identity and decides which acceleration and velocity toolbar buttons to show. It
 * then stops any chart thread still running, shows the loading picture and starts a new thread
 * that runs CreateChart. Sensitivity, the manual flag and the unit settings are read on the
 * calling thread before that thread starts. ShowAsWidget and ShowAsFull resize the layout's
 * toolbar row and side column and set the widget flag that ShowLoading reads. The marker buttons
 * and the cursor checkbox work on the chart's annotations and its data-cross cursor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Resources;
using System.Reflection;

using Gigasoft.ProEssentials;
using FSM.DotNetSSH;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using static UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.FrequencyDomainPanel;

using UltraWave_Suite.Base_Classes;

using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;


using UltraWave_Suite.FFT;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Sensor;

using System.Windows.Forms;
using System.IO;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ZedGraph;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    public partial class OverlayFrequencyDomainPanel : UserControl
    {
		public int channel;
		public int samplerate;
		public double bitspersample;
		public double length;
		public double avgbytes;
		public double secs;
		public double pointsec;

		/// <summary>
		/// Supplies the localized tooltip texts; SetlToolTips reads keys String2 to String10 from
		/// it in BLShared.CurrentUICulture.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.customUIControls.OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanelStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Form passed to the constructor and kept for the panel's lifetime.
        /// </summary>
        private LiveTileViewForm m_lifeTileViewForm;

        /// <summary>
        /// Label for the marker being added, built as "M" plus the next marker number, a newline
        /// and the dialog comment. It stays in this field after the dialog closes, so it is still
        /// there while m_addingMarker waits for a point to be picked.
        /// </summary>
        private string m_markerTxt = string.Empty;

        double dMaxAct;
        int n;
        int nu;

        #region Measurement General Variables

        private Node.MeasurementNode m_dynamicMeasurementNode;

        /// <summary>
        /// Index of the next vertical annotation line; btn_AddMarker_Click passes it to
        /// DrawVertLine and then increments it.
        /// </summary>
        private int m_vertLinesCounter = 0;
        /// <summary>
        /// Number of markers added so far; the next marker's label uses this value plus one.
        /// </summary>
        private int m_markerCounter = 0;
        /// <summary>
        /// Set when a marker comment was entered but no data-cross cursor was active, so the marker
        /// still needs a point on the graph.
        /// </summary>
        private bool m_addingMarker = false;
        private bool m_addingAnnotation = false;

        private bool m_addingDeltaCursor = false;
        private bool m_addingPeriodicCursor = false;
        private bool m_deltaCursorShowed = false;
        private bool m_periodicCursorShowed = false;

        /// <summary>
        /// Both delta point numbers start at -1, which is outside any valid point index.
        /// </summary>
        private int m_D1PointNb = -1;
        private int m_D2PointNb = -1;

        private int m_periodicOneIndex;
        private float m_periodicGap;
        /// <summary>
        /// Gap multiplier that starts at 1, so an unscaled gap is used until it is changed.
        /// </summary>
        private int m_periodicGapCoef = 1;

        private int m_deltaOneIndex;
        private float m_deltaGap;
        private int m_deltaGapCoef = 1;

        private int m_highestPeakIndex;

        double m_maxY;

        List<PointF> m_markersCoord = new List<PointF>();
        List<PointF> m_deltaCursorsCoord = new List<PointF>();
        List<PointF> m_periodicCursorsCoord = new List<PointF>();

        /// <summary>
        /// Ten slots, one for each of the highPeak1 to highPeak10 label rows in the highest-peaks
        /// panel.
        /// </summary>
        PointF[] m_highestPeaksInAllSamplesArray = new PointF[10];

        double m_cursorTextBoxValue;

        #region Annotations Variables

        /// <summary>
        /// Maps a marker key such as "M1" to the index of its vertical annotation line.
        /// Hashtable.Add throws on a duplicate key; the keys made in btn_AddMarker_Click stay
        /// unique because m_markerCounter only ever grows there.
        /// </summary>
        Hashtable vertLinesIndex = new Hashtable();

        #endregion Annotations Variables

        /// <summary>
        /// The frequency unit coefficient and the window coefficients start at 1, so they leave
        /// values unchanged until they are set.
        /// </summary>
        private int m_FrequencyUnitCoef = 1;
        private bool m_fullFFT = true;
        private double m_cpgCoef = 1;
        private double m_enbwCoef = 1;
        private string sWindowType = string.Empty;

        #region Panels height

        /// <summary>
        /// Default heights of the four collapsible result panels.
        /// </summary>
        private int m_panelHighestPeaksHeigth = 254;
        private int m_panelMarkersHeigth = 98;
        private int m_panelDeltaCursorsHeigth = 111;
        private int m_panelPeriodicCursorsHeigth = 213;

        #endregion

        /// <summary>
        /// Default frequency unit setting and its display text.
        /// </summary>
        private string m_FrequencyUnitType = "0";

        string m_FrequencyUnitValue = "Hz";
        #endregion

        #region General Variables

        SpecialFFTFunction m_SpecialFFTFunction = SpecialFFTFunction.None;

        /// <summary>
        /// Window and chart data arrays; the finalizer drops the references to the two chart
        /// arrays.
        /// </summary>
        private double[] fWindow;

        float[] MyXData;
        float[] MyYData;

        /// <summary>
        /// Measurement and wave file ids stored by LoadFrequencyDomain; the wave file id is
        /// nullable, so it may be absent.
        /// </summary>
        private Int32 m_measurementId;
        private Int32? m_wavefileId;
        private Int32 m_numberOfSamples;

        /// <summary>
        /// Sensor sensitivity read in LoadFrequencyDomain; it is nullable because
        /// RetrieveSensitivity may give no value.
        /// </summary>
        private double? m_amplification;

        private bool m_isManual;

        /// <summary>
        /// Chooses the layout ShowLoading applies: true for widget layout, false for full layout.
        /// </summary>
        private bool m_isShowedAsWidget;

        #endregion

        #region Add/Delete and Edit Marker

        private Keys m_keyPressed;
        #endregion Add/Delete and Edit Marker

        private int m_maxSize;

        #region process file

        const double m_lsbValue = 4.096;

        #endregion process file

        #region Annotation Change/Drag/Edit

        private bool vertLineDragging = false;

        private bool annotationDragging = false;

        private int nDragIndexA;

        #endregion Annotation Change/Drag/Edit

        #region Threading

        /// <summary>
        /// The thread that builds the chart, with two events. The constructor creates both events
        /// unsignaled, and LoadFrequencyDomain resets both before each new thread starts.
        /// </summary>
        private Thread m_CreateChartThread;
        private readonly ManualResetEvent stopThread_CreateChart;
        private readonly ManualResetEvent thread_CreateChart_Stopped;

        private Stream fs;
        private BinaryReader r;

        #endregion Threading

        #region Controls

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel_buttons;
        private Button btn_AddMarker;
        private Button btn_deleteMarker1;
        private Button btn_addDeltaCursor;
        private Button btn_addAnnotation;
        private CheckBox checkBox_showDataPoints;
        private CheckBox checkBox_showCursor;
        private UltraPanel ultraPanel1;
        private UltraPictureBox ultraPictureBox1;
        private Pesgo pesgo1;
        private Button btn_addPeriodicCursor;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel_markers;
        private Panel panel_deltaCursors;
        private Panel panel_periodicCursors;
        private UltraExpandableGroupBox ultraExpandableGroupBox_markers;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private UltraExpandableGroupBox ultraExpandableGroupBox_DeltaCursors;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private UltraExpandableGroupBox ultraExpandableGroupBox_PeriodicCursors;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private UltraLabel ultraLabel_marker3_unit_X;
        private UltraLabel ultraLabel_marker3_label;
        private UltraLabel ultraLabel_markerLine2;
        private UltraLabel ultraLabel_marker2_unit_X;
        private UltraLabel ultraLabel_marker2_label;
        private UltraLabel ultraLabel_markerLine1;
        private UltraLabel ultraLabel_marker1_unit_X;
        private UltraLabel ultraLabel_marker1_label;
        private UltraLabel ultraLabel_periodicCursor6_unit_X;
        private UltraLabel ultraLabel_periodicCursor6_label;
        private UltraLabel ultraLabel_periodicCursorLine5;
        private UltraLabel ultraLabel_periodicCursor5_unit_X;
        private UltraLabel ultraLabel_periodicCursor5_label;
        private UltraLabel ultraLabel_periodicCursorLine4;
        private UltraLabel ultraLabel_periodicCursor4_unit_X;
        private UltraLabel ultraLabel_periodicCursor4_label;
        private UltraLabel ultraLabel_periodicCursorLine3;
        private UltraLabel ultraLabel_periodicCursor3_unit_X;
        private UltraLabel ultraLabel_periodicCursor3_label;
        private UltraLabel ultraLabel_periodicCursorLine2;
        private UltraLabel ultraLabel_periodicCursor2_unit_X;
        private UltraLabel ultraLabel_periodicCursor2_label;
        private UltraLabel ultraLabel_periodicCursorLine1;
        private UltraLabel ultraLabel_periodicCursor1_unit_X;
        private UltraLabel ultraLabel_periodicCursor1_label;
        private TextBox textBox_periodicCursor1_valueX;
        private UltraLabel label_periodicCursor6_valueX;
        private UltraLabel label_periodicCursor5_valueX;
        private UltraLabel label_periodicCursor4_valueX;
        private UltraLabel label_periodicCursor3_valueX;
        private UltraLabel label_periodicCursor2_valueX;
        private TextBox textBox_marker3_valueX;
        private TextBox textBox_marker2_valueX;
        private TextBox textBox_marker1_valueX;
        private UltraLabel ultraLabel_delta1_unit_X;
        private TextBox textBox_delta1_valueX;
        private UltraLabel ultraLabel_delta1_label;
        private UltraLabel ultraLabel_deltaLine1;
        private UltraLabel ultraLabel_delta2_label;
        private UltraLabel ultraLabel_deltaCursor_RMSdeltaF_unit;
        private UltraLabel ultraLabel_deltaCursor_deltaF_Unit;
        private UltraLabel ultraLabel_deltaCursor_RMSdeltaF;
        private TextBox textBox_deltaCursor_deltaF_value;
        private UltraLabel ultraLabel_deltaCursor_deltaF;
        private UltraLabel ultraLabel_deltaCursor_RMSdeltaF_value;
        private UltraLabel ultraLabel_periodicCursor_deltaT_value;
        private UltraLabel ultraLabel_periodicCursor_deltaT_unit;
        private UltraLabel ultraLabel_periodicCursor_deltaF_unit;
        private UltraLabel ultraLabel_periodicCursor_deltaT;
        private TextBox textBox_periodicCursor_deltaF_value;
        private UltraLabel ultraLabel_periodicCursor_deltaF;
        private UltraLabel label_marker1_valueY;
        private UltraLabel ultraLabel_marker1_unit_Y;
        private UltraLabel textBox_delta2_valueX;
        private UltraLabel ultraLabel_delta2_unit_X;
        private UltraLabel label_marker3_valueY;
        private UltraLabel ultraLabel_marker3_unit_Y;
        private UltraLabel label_marker2_valueY;
        private UltraLabel ultraLabel_marker2_unit_Y;
        private UltraLabel label_delta2_valueY;
        private UltraLabel ultraLabel_delta2_unit_Y;
        private UltraLabel label_delta1_valueY;
        private UltraLabel ultraLabel_delta1_unit_Y;
        private UltraLabel label_periodicCursor6_valueY;
        private UltraLabel ultraLabel_periodicCursor6_unit_Y;
        private UltraLabel label_periodicCursor5_valueY;
        private UltraLabel ultraLabel_periodicCursor5_unit_Y;
        private UltraLabel label_periodicCursor4_valueY;
        private UltraLabel ultraLabel_periodicCursor4_unit_Y;
        private UltraLabel label_periodicCursor3_valueY;
        private UltraLabel ultraLabel_periodicCursor3_unit_Y;
        private UltraLabel label_periodicCursor2_valueY;
        private UltraLabel ultraLabel_periodicCursor2_unit_Y;
        private UltraLabel label_periodicCursor1_valueY;
        private UltraLabel ultraLabel_periodicCursor1_unit_Y;
        private Button btn_TimeDomainFromFreqDomain;
        private UltraButton btnBackToLiveTileView;
        private Button btn_edit_marker1;
        private Button btn_edit_marker3;
        private Button btn_edit_marker2;
        private Button btn_edit_deltaCursor_deltaFreq;
        private Button btn_edit_delta1;
        private Button btn_edit_periodicCursor_deltaF;
        private Button btn_edit_periodic1;
        private Button btn_VelocityFFT;
        private Button btn_AccFFT;
        private ToolStripButton tsbtn_BackToLiveTileView;
        private ToolStripButton tsbtn_ExportWav;
        private ToolStripButton tsbtn_FreqDomainAcceleration;
        private ToolStripButton tsbtn_FreqDomainVelocity;
        private ToolStripButton tsbtn_AddMarker;
        private ToolStripButton tsbtn_AddDeltaCursor;
        private ToolStripButton tsbtn_AddPeriodicCursor;
        private ToolStripButton tsbtn_AddPointComment;
        private ToolStripButton tsbtn_TimeDomainFromFreqDomain;
        private SaveFileDialog saveFileDialog1;
        private Panel panel_highestPeaks;
        private UltraExpandableGroupBox ultraExpandableGroupBox_highestPeaks;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private UltraLabel label_highPeak10_valueY;
        private UltraLabel ultraLabel_highPeak10_unit_Y;
        private UltraLabel label_highPeak9_valueY;
        private UltraLabel ultraLabel_highPeak9_unit_Y;
        private UltraLabel label_highPeak8_valueY;
        private UltraLabel ultraLabel_highPeak8_unit_Y;
        private UltraLabel label_highPeak7_valueY;
        private UltraLabel ultraLabel_highPeak7_unit_Y;
        private UltraLabel label_highPeak6_valueY;
        private UltraLabel ultraLabel_highPeak6_unit_Y;
        private UltraLabel label_highPeak10_valueX;
        private UltraLabel label_highPeak9_valueX;
        private UltraLabel label_highPeak8_valueX;
        private UltraLabel label_highPeak7_valueX;
        private UltraLabel label_highPeak6_valueX;
        private UltraLabel ultraLabel_highPeak10_unit_X;
        private UltraLabel ultraLabel47;
        private UltraLabel ultraLabel48;
        private UltraLabel ultraLabel_highPeak9_unit_X;
        private UltraLabel ultraLabel50;
        private UltraLabel ultraLabel51;
        private UltraLabel ultraLabel_highPeak8_unit_X;
        private UltraLabel ultraLabel53;
        private UltraLabel ultraLabel54;
        private UltraLabel ultraLabel_highPeak7_unit_X;
        private UltraLabel ultraLabel56;
        private UltraLabel ultraLabel57;
        private UltraLabel ultraLabel_highPeak6_unit_X;
        private UltraLabel ultraLabel59;
        private UltraLabel ultraLabel30;
        private UltraLabel label_highPeak5_valueY;
        private UltraLabel ultraLabel_highPeak5_unit_Y;
        private UltraLabel label_highPeak4_valueY;
        private UltraLabel ultraLabel_highPeak4_unit_Y;
        private UltraLabel label_highPeak3_valueY;
        private UltraLabel ultraLabel_highPeak3_unit_Y;
        private UltraLabel label_highPeak2_valueY;
        private UltraLabel ultraLabel_highPeak2_unit_Y;
        private UltraLabel label_highPeak1_valueY;
        private UltraLabel ultraLabel_highPeak1_unit_Y;
        private UltraLabel label_highPeak5_valueX;
        private UltraLabel label_highPeak4_valueX;
        private UltraLabel label_highPeak3_valueX;
        private UltraLabel label_highPeak2_valueX;
        private UltraLabel label_highPeak1_valueX;
        private UltraLabel ultraLabel_highPeak5_unit_X;
        private UltraLabel ultraLabel17;
        private UltraLabel ultraLabel18;
        private UltraLabel ultraLabel_highPeak4_unit_X;
        private UltraLabel ultraLabel20;
        private UltraLabel ultraLabel21;
        private UltraLabel ultraLabel_highPeak3_unit_X;
        private UltraLabel ultraLabel23;
        private UltraLabel ultraLabel24;
        private UltraLabel ultraLabel_highPeak2_unit_X;
        private UltraLabel ultraLabel26;
        private UltraLabel ultraLabel27;
        private UltraLabel ultraLabel_highPeak1_unit_X;
        private UltraLabel ultraLabel29;

        #endregion Controls

        /// <summary>
        /// Takes the hosting live tile view form and starts in widget layout.
        /// </summary>
        public OverlayFrequencyDomainPanel(LiveTileViewForm liveTileViewForm)
        {
            // Must run first, because SetLoadingPicturePosition and SetlToolTips use controls that
            // this call creates.
            InitializeComponent();

            // Both events are readonly, so they can only be created here.
            stopThread_CreateChart = new ManualResetEvent(false);
            thread_CreateChart_Stopped = new ManualResetEvent(false);

            m_lifeTileViewForm = liveTileViewForm;
            m_isShowedAsWidget = true;

            //adjust the loading bitmap position to center
            this.SetLoadingPicturePosition();
            SetlToolTips();
        }

        /// <summary>
        /// Finalizer that sets the X and Y chart data arrays to null; it runs on the finalizer
        /// thread, not the UI thread.
        /// </summary>
        ~OverlayFrequencyDomainPanel()
        {
            if (MyXData != null)
            {
                MyXData = null;
            }

            if (MyYData != null)
            {
                MyYData = null;
            }
        }

        /// <summary>
        /// Sets each toolbar button's tooltip from the resource strings. ResourceManager.GetString
        /// returns null for a missing key, which would leave that button with no tooltip.
        /// </summary>
        private void SetlToolTips()
        {
            tsbtn_BackToLiveTileView.ToolTipText = _ResManager.GetString("String2",
                  BLShared.CurrentUICulture);
            tsbtn_ExportWav.ToolTipText = _ResManager.GetString("String3",
                 BLShared.CurrentUICulture);
            tsbtn_FreqDomainAcceleration.ToolTipText = _ResManager.GetString("String4",
                 BLShared.CurrentUICulture);
            tsbtn_FreqDomainVelocity.ToolTipText = _ResManager.GetString("String5",
               BLShared.CurrentUICulture);
            tsbtn_TimeDomainFromFreqDomain.ToolTipText = _ResManager.GetString("String6",
               BLShared.CurrentUICulture);
            tsbtn_AddMarker.ToolTipText = _ResManager.GetString("String7",
                BLShared.CurrentUICulture);
            tsbtn_AddDeltaCursor.ToolTipText = _ResManager.GetString("String8",
               BLShared.CurrentUICulture);
            tsbtn_AddPeriodicCursor.ToolTipText = _ResManager.GetString("String9",
              BLShared.CurrentUICulture);
            tsbtn_AddPointComment.ToolTipText = _ResManager.GetString("String10",
             BLShared.CurrentUICulture);
        }
                
        /// <summary>
        /// Centers the loading picture inside ultraPanel1 using integer division. For example, a
        /// 400-pixel-wide panel and a 100-pixel-wide picture give x = 200 - 50 = 150. It is called
        /// after every layout switch because the panel size changes.
        /// </summary>
        private void SetLoadingPicturePosition()
        {
            int x = ultraPanel1.Width / 2 - ultraPictureBox1.Width / 2;
            int y = ultraPanel1.Height / 2 - ultraPictureBox1.Height / 2;
            ultraPictureBox1.Location = new Point(x, y);
        }

        /// <summary>
        /// Prepares the panel for one measurement and starts building its chart in the background.
        /// If the stream is null, the whole layout is hidden instead and no thread starts.
        /// </summary>
        private void LoadFrequencyDomain(Stream waveFileStream, Node.MeasurementNode dynamicMeasurementNode, int measurementId, int numberOfSamples, SpecialFFTFunction specialFFTFunction, int? waveFileId)
        {
            m_dynamicMeasurementNode = dynamicMeasurementNode;
            m_measurementId = measurementId;
            m_wavefileId = waveFileId;

            // Ultrasound measurement
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                tsbtn_FreqDomainAcceleration.Visible = false;
                tsbtn_FreqDomainVelocity.Visible = false;
            }
            //not vibration
            else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID != "0x0E01")
            {
                tsbtn_FreqDomainAcceleration.Visible = false;
                tsbtn_FreqDomainVelocity.Visible = false;
            }
            //Acceleration
            else if (specialFFTFunction == SpecialFFTFunction.None)
            {
                tsbtn_FreqDomainAcceleration.Visible = false;
                tsbtn_FreqDomainVelocity.Visible = true;
            }
            //Velocity
            else if (specialFFTFunction == SpecialFFTFunction.VibrationVelocity)
            {
                tsbtn_FreqDomainVelocity.Visible = false;
                tsbtn_FreqDomainAcceleration.Visible = true;
            }

            //if thread is creating graph, stop it
            if (m_CreateChartThread != null)
            {
                if (m_CreateChartThread.IsAlive)
                {
                    StopThread_CreateChart();
                }

            }

            if (waveFileStream != null)
            {
                // Shows the loading picture before the slower database reads and before the thread
                // starts.
                ShowLoading();

                // Clears any stop request and stopped signal left from the previous thread, so the
                // new thread starts unsignaled.
                stopThread_CreateChart.Reset();
                thread_CreateChart_Stopped.Reset();


                // Sensitivity and the manual flag are read here on the calling thread and stored
                // in fields for the chart code to use.
                MeasurementBusinessLogic m = new MeasurementBusinessLogic(Convert.ToInt32(dynamicMeasurementNode.NodeID));

                m_amplification = m.RetrieveSensitivity(measurementId);
                m_isManual = m.IsManualMeasurement(measurementId);

                SysConfigBusinessLogic sysConfiguration = new SysConfigBusinessLogic();

                // The unit settings are read into locals so that the lambda below passes them to
                // CreateChart as arguments.
                string _VelocityUnitType = sysConfiguration.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
                string _AccelerationUnitType = sysConfiguration.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
                string _VelocityUnitValue = SensorBusinessLogic.VelocityMeasureUnit();
                string _AccelerationUnitValue = SensorBusinessLogic.AccelerationMeasureUnit();


                // The lambda captures the method's parameters, so the thread works on this call's
                // stream and node even if LoadFrequencyDomain runs again.
                m_CreateChartThread = new Thread(() => CreateChart(waveFileStream, dynamicMeasurementNode, measurementId,
                    numberOfSamples, _VelocityUnitType, _AccelerationUnitType, _VelocityUnitValue, 
                    _AccelerationUnitValue, specialFFTFunction));
                m_CreateChartThread.Start();
            }
            else
            {
                tableLayoutPanel1.Visible = false;
            }
        }

        /// <summary>
        /// Returns the special FFT function stored in m_SpecialFFTFunction, which starts as None.
        /// </summary>
        public SpecialFFTFunction GetSpecialFFTFunction
        {
            get
            {
                return m_SpecialFFTFunction;
            }
        }

        public bool IsShowedAsWidget
        {
            get
            {
                return m_isShowedAsWidget;
            }
            set
            {
                m_isShowedAsWidget = value;
            }
        }

        /// <summary>
        /// True when the graph shows the full FFT; the field starts as true.
        /// </summary>
        public bool IsFullFTTGraph
        {
            get
            {
                return m_fullFFT;
            }
        }

        /// <summary>
        /// Applies the current layout, then hides the chart and shows the loading picture.
        /// BeginInvoke needs the control's window handle to exist and posts Refresh to the UI
        /// thread's message queue instead of running it now.
        /// </summary>
        public void ShowLoading()
        {
            if (m_isShowedAsWidget)
            {
                ShowAsWidget();
            }
            else
            {
                ShowAsFull();
            }

            //loading picture visible, and chart invisible, will hide picture, and show chart when finished loading data
            pesgo1.Visible = false;
            ultraPictureBox1.Enabled = true;
            ultraPictureBox1.Visible = true;

            this.BeginInvoke((MethodInvoker)Refresh);
        }

        /// <summary>
        /// Reverses ShowLoading: hides the loading picture and shows the chart again.
        /// </summary>
        public void StopLoading()
        {
            ultraPictureBox1.Visible = false;
            pesgo1.Visible = true;
        }

        /// <summary>
        /// Collapses the toolbar row and the side column to zero, so only the chart area stays
        /// visible. Unlike ShowAsFull, it does not change the row's SizeType and does not call
        /// Refresh.
        /// </summary>
        public void ShowAsWidget()
        {
            tableLayoutPanel1.RowStyles[0].Height = 0;
            tableLayoutPanel1.ColumnStyles[1].Width = 0;

            tableLayoutPanel1.Visible = true;
            m_isShowedAsWidget = true;

            //adjust the loading bitmap position to center
            this.SetLoadingPicturePosition();
        }

        public void ShowAsFull()
        {
            // SizeType is set to Absolute so that the height of 54 counts as pixels. The side
            // column for the result panels is restored to a width of 307.
            tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel1.RowStyles[0].Height = 54;
            tableLayoutPanel1.ColumnStyles[1].Width = 307;

            m_isShowedAsWidget = false;

            //adjust the loading bitmap position to center
            this.SetLoadingPicturePosition();
            // The layout is shown only after the loading picture has been centered for the new
            // size.
            tableLayoutPanel1.Visible = true;
            Refresh();
        }

        private void btn_AddMarker_Click(object sender, EventArgs e)
        {
            frmMarkerComments frm = new frmMarkerComments();
            frm.ShowDialog();

            if (frm.CommentAdded)
            {
                m_markerTxt = "M" + (m_markerCounter + 1).ToString() + "\n" + frm.Comment;

                if (pesgo1.PeUserInterface.Cursor.Mode == CursorMode.DataCross)
                {
                    DrawVertLine(m_markerTxt, pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point], m_vertLinesCounter);

                    // The marker counter is incremented before the key is built, so the key uses
                    // the same number as the label.
                    m_markerCounter = m_markerCounter + 1;

                    vertLinesIndex.Add("M" + m_markerCounter.ToString(), m_vertLinesCounter);

                    m_vertLinesCounter = m_vertLinesCounter + 1;
                }
                else
                {
                    //user should select a point on the graph to add annotation
                    m_addingMarker = true;
                }

            }

            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Switches the chart between the data-cross cursor and no cursor. btn_AddMarker_Click
        /// checks for the data-cross mode to decide whether it can place a marker right away.
        /// ReinitializeResetImage followed by Refresh redraws the chart with the new mode.
        /// </summary>
        private void checkBox_showCursor_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_showCursor.Checked)
            {
                pesgo1.PeUserInterface.Cursor.Mode = CursorMode.DataCross;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
            else
            {
                pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
        }

        /// <summary>
        /// Finds the first vertical annotation whose text contains "|HM1" and moves it to X = -1,
        /// then stops searching; if none matches, nothing changes. The entry stays in the
        /// annotation arrays, so the indexes of the other lines, such as those kept in
        /// vertLinesIndex, do not shift.
        /// </summary>
        private void btn_deleteMarker1_Click(object sender, EventArgs e)
        {
            for (int k = 0; k < pesgo1.PeAnnotation.Line.XAxisText.Length(); k++)
            {
                if (pesgo1.PeAnnotation.Line.XAxisText[k].Contains("|HM1"))
                {
                    pesgo1.PeAnnotation.Line.XAxis[k] = -1;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                    break;
                }
            }
        }
    }
}
