/*
 * A WinForms user control that shows the frequency-domain view of a measurement's wave data, with
 * markers, delta and periodic cursors, point comments and a highest-peaks list. A host either
 * passes a wave-file selection delegate, which the first constructor hooks to LoadFrequencyDomain,
 * or uses the constructor without a delegate. Each load calls Init to reset cursor and marker
 * state, stores the inputs and sets which acceleration/velocity switch button is visible. It then
 * stops any chart build still running, reads sensitivity, measurement facts, peak comments and
 * unit settings on the calling thread, and starts a new thread that runs CreateChart with those
 * values. The two ManualResetEvents are shared between the loader and that chart thread, and they
 * are reset before each new thread starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : System.Windows.Forms.UserControl
    {
        #region Fields

        public int chunkLength;
        public int channel;
        public int samplerate;
        public double bitspersample;
        public double length;
        public double avgbytes;
        public double secs;
        public double pointsec;
        /// <summary>
        /// Supplies the localized tooltip texts read in SetlToolTips; the base name must match the
        /// embedded resource name exactly, or every lookup finds nothing.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager(
            "UltraWave_Suite.customUIControls.FrequencyDomainPanel.FrequencyDomainPanelStrings",
            System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Index of the first marker, with -1 meaning it is not placed; Init sets it back to -1 on
        /// every load.
        /// </summary>
        private int m_marker1Index = -1;

        /// <summary>
        /// Same -1 "not placed" rule as the first marker index, also reset by Init.
        /// </summary>
        private int m_marker2Index = -1;

        private string m_markerTxt = string.Empty;

        private UltraWave_Suite.LiveTileView.LiveTileViewForm m_lifeTileViewForm;

        private double dMaxAct;

        /// <summary>
        /// Starts at -1; Init puts it back to -1 on each load, along with the delta index below.
        /// </summary>
        private int m_periodicOneIndex = -1;

        /// <summary>
        /// Starts at -1 and is reset to -1 by Init, so a new load never inherits the previous
        /// measurement's delta cursor position.
        /// </summary>
        private int m_deltaOneIndex = -1;

        /// <summary>
        /// Starts at -1; Init does not reset this one or the next, so they keep whatever value they
        /// last held across loads.
        /// </summary>
        private int m_D1PointNb = -1;

        private int m_D2PointNb = -1;

        /// <summary>
        /// Starts at 1; Init leaves both gap coefficients unchanged.
        /// </summary>
        private int m_periodicGapCoef = 1;

        private int m_deltaGapCoef = 1;

        private int n;

        /// <summary>
        /// Init replaces this and the three lists below with new empty instances instead of
        /// clearing them, so any other reference to an old list keeps its old contents.
        /// </summary>
        private List<PointF> m_markersCoord = new List<PointF>();

        private List<PointF> m_deltaCursorsCoord = new List<PointF>();

        private List<PointF> m_periodicCursorsCoord = new List<PointF>();

        private List<int> m_pointCommentsList = new List<int>();

        /// <summary>
        /// Fixed at ten slots, one for each of the ten highest-peak label groups (label_highPeak1
        /// to label_highPeak10); Init does not recreate it.
        /// </summary>
        private PointF[] m_highestPeaksInAllSamplesArray = new PointF[10];

        private int nu;

        private int m_vertLinesCounter;

        private int m_commentCounter;

        private bool m_markerOneShowed;

        private bool m_markerTwoShowed;

        private int m_markerCounter;

        private bool m_addingMarker;

        private bool m_addingAnnotation;

        private bool m_addingDeltaCursor;

        private bool m_addingPeriodicCursor;

        private bool m_deltaCursorShowed;

        private bool m_periodicCursorShowed;

        private float m_periodicGap;

        private float m_deltaGap;

        /// <summary>
        /// Replaced with a fresh Hashtable by Init on each load, together with the resetting of
        /// m_vertLinesCounter to 0.
        /// </summary>
        private Hashtable vertLinesIndex = new Hashtable();

        private int m_highestPeakIndex;

        /// <summary>
        /// Starts true and is exposed read-only through IsFullFTTGraph.
        /// </summary>
        private bool m_fullFFT = true;

        private double m_maxY;

        /// <summary>
        /// Both coefficients start at 1.0.
        /// </summary>
        private double m_cpgCoef = 1.0;

        private double m_enbwCoef = 1.0;

        private string sWindowType = string.Empty;

        private List<float> MyXData = new List<float>();

        private List<float> MyYData = new List<float>();

        /// <summary>
        /// These four heights start at fixed pixel-style values, while m_panelIndicatorsHeigth
        /// further down starts at 0.
        /// </summary>
        private int m_panelHighestPeaksHeigth = 301;

        private int m_panelMarkersHeigth = 98;

        private int m_panelDeltaCursorsHeigth = 111;

        private int m_panelPeriodicCursorsHeigth = 213;

        private double m_cursorTextBoxValue;

        /// <summary>
        /// Set on every load and returned by GetSpecialFFTFunction; its GetHashCode, which for an
        /// int-based enum is the underlying value, selects which peak comments are fetched.
        /// </summary>
        private FrequencyDomainPanel.SpecialFFTFunction m_SpecialFFTFunction;

        private int m_measurementId;

        /// <summary>
        /// Nullable: peak comments are fetched only when it has a value.
        /// </summary>
        private int? m_wavefileId;

        private int m_numberOfSamples;

        /// <summary>
        /// Nullable result of MeasurementBusinessLogic.RetrieveSensitivity for the loaded
        /// measurement.
        /// </summary>
        private double? m_amplification;

        private bool m_isManual;

        private DateTime m_measurementDateTime;

        /// <summary>
        /// Both constructors set this to true; the IsShowedAsWidget setter lets the host change it
        /// afterwards.
        /// </summary>
        private bool m_isShowedAsWidget;

        private Keys m_keyPressed;

        /// <summary>
        /// Defaults used until a stream is loaded; LoadFrequencyDomain then overwrites the unit
        /// type and unit text from the system settings, and this type value is also passed to
        /// CreateChart.
        /// </summary>
        private string m_FrequencyUnitType = "0"; 

        private string m_FrequencyUnitValue = "Hz"; 

        /// <summary>
        /// Starts at 1 and is not changed by LoadFrequencyDomain.
        /// </summary>
        private int m_FrequencyUnitCoef = 1; 

        private Infragistics.Win.Misc.UltraPanel ultraPanel1;

        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;

        private Gigasoft.ProEssentials.Pesgo pesgo1;

        private Button btn_addPeriodicCursor;

        private FlowLayoutPanel flowLayoutPanel1;

        private Panel panel_markers;

        private Panel panel_deltaCursors;

        private Panel panel_periodicCursors;

        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_markers;

        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;

        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_DeltaCursors;

        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;

        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_PeriodicCursors;

        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker3_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker3_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_markerLine2;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker2_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker2_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_markerLine1;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker1_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker1_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor6_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor6_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursorLine5;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor5_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor5_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursorLine4;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor4_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor4_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursorLine3;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor3_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor3_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursorLine2;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor2_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor2_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursorLine1;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor1_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor1_label;

        private TextBox textBox_periodicCursor1_valueX;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor6_valueX;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor5_valueX;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor4_valueX;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor3_valueX;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor2_valueX;

        private TextBox textBox_marker3_valueX;

        private TextBox textBox_marker2_valueX;

        private TextBox textBox_marker1_valueX;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta1_unit_X;

        private TextBox textBox_delta1_valueX;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta1_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaLine1;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta2_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_RMSdeltaF_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaF_Unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_RMSdeltaF;

        private TextBox textBox_deltaCursor_deltaF_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaF;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_RMSdeltaF_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaT_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaT_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaF_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaT;

        private TextBox textBox_periodicCursor_deltaF_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaF;

        private Infragistics.Win.Misc.UltraLabel label_marker1_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker1_unit_Y;

        private Infragistics.Win.Misc.UltraLabel textBox_delta2_valueX;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta2_unit_X;

        private Infragistics.Win.Misc.UltraLabel label_marker3_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker3_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_marker2_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker2_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_delta2_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta2_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_delta1_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta1_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor6_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor6_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor5_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor5_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor4_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor4_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor3_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor3_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor2_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor2_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_periodicCursor1_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor1_unit_Y;

        private Button btn_TimeDomainFromFreqDomain;

        private Infragistics.Win.Misc.UltraButton btnBackToLiveTileView;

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

        private CheckBox checkBox_showDataPoints;

        private CheckBox checkBox_showCursor;

        private SaveFileDialog saveFileDialog1;

        private Panel panel_highestPeaks;

        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_highestPeaks;

        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;

        private Infragistics.Win.Misc.UltraLabel label_highPeak10_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak10_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak9_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak9_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak8_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak8_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak7_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak7_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak6_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak6_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak10_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak9_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak8_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak7_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak6_valueX;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak10_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel47;

        private Infragistics.Win.Misc.UltraLabel ultraLabel48;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak9_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel50;

        private Infragistics.Win.Misc.UltraLabel ultraLabel51;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak8_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel53;

        private Infragistics.Win.Misc.UltraLabel ultraLabel54;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak7_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel56;

        private Infragistics.Win.Misc.UltraLabel ultraLabel57;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak6_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel59;

        private Infragistics.Win.Misc.UltraLabel ultraLabel30;

        private Infragistics.Win.Misc.UltraLabel label_highPeak5_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak5_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak4_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak4_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak3_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak3_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak2_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak2_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak1_valueY;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak1_unit_Y;

        private Infragistics.Win.Misc.UltraLabel label_highPeak5_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak4_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak3_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak2_valueX;

        private Infragistics.Win.Misc.UltraLabel label_highPeak1_valueX;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak5_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel17;

        private Infragistics.Win.Misc.UltraLabel ultraLabel18;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak4_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel20;

        private Infragistics.Win.Misc.UltraLabel ultraLabel21;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak3_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel23;

        private Infragistics.Win.Misc.UltraLabel ultraLabel24;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak2_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel26;

        private Infragistics.Win.Misc.UltraLabel ultraLabel27;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_highPeak1_unit_X;

        private Infragistics.Win.Misc.UltraLabel ultraLabel29;

        private ToolStripSplitButton toolStripSplitButton1;

        private ToolStripMenuItem removeAllCursorsToolStripMenuItem;

        private ToolStripMenuItem removeAllPointCommentsToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripMenuItem removeMarker1ToolStripMenuItem;

        private ToolStripMenuItem removeMarker2ToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripMenuItem removeDeltaCursorsToolStripMenuItem;

        private ToolStripSeparator toolStripSeparator3;

        private ToolStripMenuItem removePeriodicCursorToolStripMenuItem;

        private ToolStripButton tsSavePointComments;

        private ToolStripButton tsYAxisValues;

        private RadioButton radbtn_OrderByFrequency;

        private RadioButton radbtn_orderByEnergy;

        private Panel panel_indicators;

        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_indicators;

        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;

        private Infragistics.Win.Misc.UltraLabel ultraLabel4;

        private Infragistics.Win.Misc.UltraLabel ultraLabel3;

        private Infragistics.Win.Misc.UltraLabel ultraLabel2;

        private Infragistics.Win.Misc.UltraLabel ultraLabel1;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator4_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator2_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator3_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator1_unit;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator2_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator1_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator4_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator3_value;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator4_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator2_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator3_label;

        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator1_label;

        /// <summary>
        /// The delegate is taken by ref because delegates are immutable: += builds a new combined
        /// delegate, and only through ref does the caller's variable end up holding it, so later
        /// invocations reach LoadFrequencyDomain.
        /// </summary>
        public FrequencyDomainPanel(
            ref WavFileCopySelectedDelegate wavFileCopySelectedDelegate,
            LiveTileViewForm liveTileViewForm)
        {
            // Must run first, because SetLoadingPicturePosition and SetlToolTips read and write
            // designer-created controls.
            this.InitializeComponent();

            wavFileCopySelectedDelegate += this.LoadFrequencyDomain;

            // Both events start unsignaled; being readonly, they can only be created in a
            // constructor, so each constructor has to create them.
            this.stopThread_CreateChart = new ManualResetEvent(false);
            this.thread_CreateChart_Stopped = new ManualResetEvent(false);

            m_lifeTileViewForm = liveTileViewForm;

            this.m_isShowedAsWidget = true;

            // Centers the loading picture once, using the sizes the designer gave the panel and
            // picture box.
            this.SetLoadingPicturePosition();

            SetlToolTips();
        }

        /// <summary>
        /// Same setup as the other constructor but without subscribing to a wave-file selection
        /// delegate, so this constructor wires up no way to trigger a load.
        /// </summary>
        public FrequencyDomainPanel(LiveTileViewForm liveTileViewForm)
        {
            this.InitializeComponent();

            this.stopThread_CreateChart = new ManualResetEvent(false);
            this.thread_CreateChart_Stopped = new ManualResetEvent(false);

            m_lifeTileViewForm = liveTileViewForm;

            this.m_isShowedAsWidget = true;

            this.SetLoadingPicturePosition();

            SetlToolTips();
        }

        // Required designer variable.
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private Panel panel_buttons;

        private Button btn_AddMarker;

        private Button btn_deleteMarker1;

        private Button btn_addDeltaCursor;

        private Button btn_addAnnotation;
        
        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Runs on the finalizer thread when the garbage collector reclaims the control; it only
        /// empties and drops the two chart data lists.
        /// </summary>
        ~FrequencyDomainPanel()
        {
            if (MyXData != null)
            {
                MyXData.Clear();
                MyXData = null;
            }

            if (MyYData != null)
            {
                MyYData.Clear();
                MyYData = null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the node stored by the last LoadFrequencyDomain call, or null if no load has
        /// happened yet.
        /// </summary>
        public Node.MeasurementNode MeasurementNode_P
        {
            get
            {
                return m_dynamicMeasurementNode;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps resource keys String2 through String10 to the nine toolbar buttons in order, looked
        /// up in BLShared.CurrentUICulture; a missing key makes ResourceManager.GetString return
        /// null.
        /// </summary>
        private void SetlToolTips()
        {
            tsbtn_BackToLiveTileView.ToolTipText = _ResManager.GetString("String2", BLShared.CurrentUICulture);
            tsbtn_ExportWav.ToolTipText = _ResManager.GetString("String3", BLShared.CurrentUICulture);
            tsbtn_FreqDomainAcceleration.ToolTipText = _ResManager.GetString("String4", BLShared.CurrentUICulture);
            tsbtn_FreqDomainVelocity.ToolTipText = _ResManager.GetString("String5", BLShared.CurrentUICulture);
            tsbtn_TimeDomainFromFreqDomain.ToolTipText = _ResManager.GetString("String6", BLShared.CurrentUICulture);
            tsbtn_AddMarker.ToolTipText = _ResManager.GetString("String7", BLShared.CurrentUICulture);
            tsbtn_AddDeltaCursor.ToolTipText = _ResManager.GetString("String8", BLShared.CurrentUICulture);
            tsbtn_AddPeriodicCursor.ToolTipText = _ResManager.GetString("String9", BLShared.CurrentUICulture);
            tsbtn_AddPointComment.ToolTipText = _ResManager.GetString("String10", BLShared.CurrentUICulture);
        }

        /// <summary>
        /// Centers the picture box inside ultraPanel1 using integer division. For example, a
        /// 400×300 panel and a 100×50 picture give x = 200 − 50 = 150 and y = 150 − 25 = 125.
        /// </summary>
        private void SetLoadingPicturePosition()
        {
            int x = (this.ultraPanel1.Width / 2) - (this.ultraPictureBox1.Width / 2);
            int y = (this.ultraPanel1.Height / 2) - (this.ultraPictureBox1.Height / 2);

            this.ultraPictureBox1.Location = new Point(x, y);
        }


        /// <summary>
        /// Called at the start of every load so that marker, cursor, comment and vertical-line
        /// state from the previous measurement is cleared before the new chart is built.
        /// </summary>
        private void Init()
        {
            m_vertLinesCounter = 0;
            m_commentCounter = 0;
            m_markerOneShowed = false;
            m_markerTwoShowed = false;
            m_marker1Index = -1;
            m_marker2Index = -1;
            m_markerCounter = 0;
            m_deltaCursorShowed = false;
            m_periodicCursorShowed = false;
            m_periodicOneIndex = -1;
            m_deltaOneIndex = -1;
            m_highestPeakIndex = 0;

            m_markersCoord = new List<PointF>();
            m_deltaCursorsCoord = new List<PointF>();
            m_periodicCursorsCoord = new List<PointF>();
            m_pointCommentsList = new List<int>();

            vertLinesIndex = new Hashtable();
        }

        /// <summary>
        /// Matches the wave-file selection delegate signature. It resets the state, records the
        /// inputs, sets button visibility, then either starts a chart-building thread or, with no
        /// stream, hides the main layout.
        /// </summary>
        private void LoadFrequencyDomain(
            Stream waveFileStream,
            FFTMeasurement fftData,
            Node.MeasurementNode dynamicMeasurementNode,
            int measurementId,
            int numberOfSamples,
            SpecialFFTFunction specialFFTFunction,
            int? waveId)
        {
            // Must come before anything that adds markers or comments for the new measurement,
            // since it replaces the lists those use.
            this.Init();

            m_dynamicMeasurementNode = dynamicMeasurementNode;

            m_waveFileStream = waveFileStream;

            m_fftData = fftData;

            m_measurementId = measurementId;

            m_wavefileId = waveId;

            m_SpecialFFTFunction = specialFFTFunction;

            // Ultrasonic measurements and non-Acc1k sensors hide both switch buttons. For Acc1k,
            // only the button for the other view is shown: loading VibrationAcceleration shows the
            // velocity button. Any other function value leaves both buttons as they were.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                this.tsbtn_FreqDomainAcceleration.Visible = false;
                this.tsbtn_FreqDomainVelocity.Visible = false;
            }
            else
            {
                if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.IsAcc1k == false)
                {
                    this.tsbtn_FreqDomainAcceleration.Visible = false;
                    this.tsbtn_FreqDomainVelocity.Visible = false;
                }
                else
                {
                    if (specialFFTFunction == SpecialFFTFunction.VibrationAcceleration)
                    {
                        this.tsbtn_FreqDomainAcceleration.Visible = false;
                        this.tsbtn_FreqDomainVelocity.Visible = true;
                    }
                    else if (specialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                    {
                        this.tsbtn_FreqDomainVelocity.Visible = false;
                        this.tsbtn_FreqDomainAcceleration.Visible = true;
                    }
                }
            }

            // A chart build that is still running is stopped before the events are reset and a new
            // thread is started, so two builds never run at once against the shared fields.
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                StopThread_CreateChart();
            }

            if (waveFileStream != null)
            {
                this.ShowLoading();

                this.ShowIndicatorValues();

                // Puts both events back to unsignaled after any earlier build has been stopped, so
                // the new thread starts with no stop request pending and with "stopped" not yet
                // signaled.
                this.stopThread_CreateChart.Reset();
                this.thread_CreateChart_Stopped.Reset();

                // Sensitivity, manual flag and measurement time are read here, on the calling
                // thread, before the chart thread starts.
                MeasurementBusinessLogic mBl = new MeasurementBusinessLogic(dynamicMeasurementNode);
                m_amplification = mBl.RetrieveSensitivity(measurementId);
                m_isManual = mBl.IsManualMeasurement(measurementId);

                m_measurementDateTime = mBl.RetrieveMeasurementDateTime(m_measurementId);

                // When there is no wave file id, m_CmtList is not assigned on this load.
                if (m_wavefileId.HasValue)
                {
                    DomainGraphBusinessLogic blDomainGraph = new DomainGraphBusinessLogic();
                    // Convert.ToInt32 unwraps the nullable id that was just checked for a value;
                    // the enum's hash code is its underlying value, so comments are filtered per
                    // FFT function.
                    m_CmtList = blDomainGraph.RetrievePeakComments(Convert.ToInt32(m_wavefileId), m_SpecialFFTFunction.GetHashCode());
                }

                SysConfigBusinessLogic sys = new SysConfigBusinessLogic();

                // Unit settings are read here and passed to CreateChart as arguments, so the chart
                // thread does not query settings itself.
                string _VelocityUnitType =
                    sys.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
                string _AccelerationUnitType =
                    sys.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

                string _VelocityUnitValue = SensorBusinessLogic.VelocityMeasureUnit();
                string _AccelerationUnitValue = SensorBusinessLogic.AccelerationMeasureUnit();

                // These overwrite the "0"/"Hz" defaults; the unit type read here is also one of
                // the values passed to CreateChart.
                m_FrequencyUnitType = sys.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
                m_FrequencyUnitValue = SensorBusinessLogic.FrequencyUnit();

                // Prepare chart
                this.m_CreateChartThread = new Thread(
                    () =>
                        {
                            // The lambda captures the local parameters and unit strings by
                            // closure; the thread is created with default options, so it is a
                            // foreground thread.
                            this.CreateChart(
                                waveFileStream,
                                dynamicMeasurementNode,
                                measurementId,
                                numberOfSamples,
                                _VelocityUnitType,
                                _AccelerationUnitType,
                                m_FrequencyUnitType,
                                    _VelocityUnitValue,
                                    _AccelerationUnitValue,
                                specialFFTFunction);
                        });
                this.m_CreateChartThread.Start();
            }
            else
            {
                // With no stream there is nothing to chart, so the layout holding the chart and
                // cursor panels is hidden.
                this.tableLayoutPanel1.Visible = false;
            }


        }

        #endregion

        /// <summary>
        /// Read-only access to the FFT function chosen by the last load.
        /// </summary>
        public SpecialFFTFunction GetSpecialFFTFunction
        {
            get { return m_SpecialFFTFunction; }
        }

        public bool IsShowedAsWidget
        {
            get { return m_isShowedAsWidget; }
            set { m_isShowedAsWidget = value; }
        }

        /// <summary>
        /// Reports m_fullFFT, which starts true.
        /// </summary>
        public bool IsFullFTTGraph
        {
            get { return m_fullFFT; }
        }

        /// <summary>
        /// Assigned by LoadFrequencyDomain on every load; exposed through MeasurementNode_P.
        /// </summary>
        private MeasurementNode m_dynamicMeasurementNode;

        /// <summary>
        /// Holds the stream from the last load; the same stream is also passed directly to
        /// CreateChart.
        /// </summary>
        private Stream m_waveFileStream;

        /// <summary>
        /// Peak comments for the current wave file and FFT function, assigned only when the load
        /// has a wave file id.
        /// </summary>
        private List<PeakComment> m_CmtList;

        private FFTMeasurement m_fftData;

        private double[] fWindow;

        private int m_panelIndicatorsHeigth = 0;

        private bool vertLineDragging = false;

        private bool annotationDragging = false;

        private int nDragIndexA = 0;

        private Stream fs;

        private BinaryReader r;

        private Thread m_CreateChartThread;

        /// <summary>
        /// Both events are readonly and created in the constructors, then reset at the start of
        /// each chart build in LoadFrequencyDomain.
        /// </summary>
        private readonly ManualResetEvent stopThread_CreateChart;

        private readonly ManualResetEvent thread_CreateChart_Stopped;

        private DateTime m_timeSpend;

        private const double m_lsbValue = 4.096;
    }
}
