/*
 * Partial Windows Forms user control that holds the state and setup for a time-domain chart panel.
 * The panel carries two markers, delta and periodic cursors, a ten-row highest-peak table, and
 * threads for chart building and playback. Both constructors build the designer controls first,
 * then create the four thread signalling events and keep the live tile view form. They also load
 * every output device plugin found by reflection, center the loading picture and set localized
 * tool tips. The Load handler later appends an optimized-view check box to the playback tool strip
 * and ties the reset and save-cursor buttons to it, while Init returns all marker and cursor
 * bookkeeping to its empty state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using System.IO;
using System.Reflection;
using System.Media;
using System.Threading;
using System.Resources;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Utils;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using UltraWave_Suite.Filters;
using NAudio.Wave;
using NAudio.Dsp;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : UserControl
    {
        /// <summary>
        /// Counter for vertical chart lines; it starts at 1 and Init puts it back to 1 rather than
        /// 0.
        /// </summary>
        private int m_vertLinesCounter = 1;
        /// <summary>
        /// Chart indices of the two markers, where -1 is the empty value that Init restores; code
        /// reading them has to check for -1 before using either as an array index.
        /// </summary>
        private int m_marker1Index = -1;
        private int m_marker2Index = -1;
        private string m_markerTxt = string.Empty;

        /// <summary>
        /// Index of the first periodic cursor and of the first delta cursor, with -1 meaning none
        /// placed, matching the reset values in Init.
        /// </summary>
        private int m_periodicOneIndex = -1;
        private int m_deltaOneIndex = -1;

        /// <summary>
        /// Both coefficients start at 1 and Init does not reset them, so a value set before a reset
        /// carries over after it.
        /// </summary>
        private int m_periodicGapCoef = 1;
        private int m_deltaGapCoef = 1;

        /// <summary>
        /// Flags for the two markers being on the chart; Init clears both together with the marker
        /// indices, so flag and index are reset in step.
        /// </summary>
        private bool m_markerOneShowed;
        private bool m_markerTwoShowed;

        /// <summary>
        /// Count of markers placed; Init sets it back to 0.
        /// </summary>
        private int m_markerCounter = 0;

        /// <summary>
        /// Flags named for the pending add-marker, add-annotation, add-delta-cursor and
        /// add-periodic-cursor actions; all start false and Init does not reset them.
        /// </summary>
        private bool m_addingMarker;
        private bool m_addingAnnotation;
        private bool m_addingDeltaCursor;
        private bool m_addingPeriodicCursor;

        /// <summary>
        /// Init clears both flags at the same time as it replaces m_deltaCursorsCoord and
        /// m_periodicCursorsCoord, keeping each flag and its coordinate list in step.
        /// </summary>
        private bool m_deltaCursorShowed;
        private bool m_periodicCursorShowed;

        /// <summary>
        /// Both constructors set this to true.
        /// </summary>
        private bool m_isShowedAsWidget;

        private MeasurementBase m_Measurement;

        #region Liste de coordonnées Point pour le tableau des Plus hauts pics

        /// <summary>
        /// Coordinate lists for markers, delta cursors and periodic cursors; Init swaps in new
        /// empty lists instead of clearing these, so a reference taken to an old list still sees
        /// its old points.
        /// </summary>
        List<PointF> m_markersCoord = new List<PointF>();
        List<PointF> m_deltaCursorsCoord = new List<PointF>();
        List<PointF> m_periodicCursorsCoord = new List<PointF>();
        /// <summary>
        /// Two fixed ten-slot peak tables, one for all samples and one for positive samples only;
        /// ten matches the ten rows of highest-peak value labels declared with the controls.
        /// </summary>
        private PointF[] m_highestPeaksInAllSamplesArray = new PointF[10];
        private PointF[] m_highestPeaksInPositiveSamplesArray = new PointF[10];

        /// <summary>
        /// Chart cursor objects for the markers and the delta cursors; neither constructor creates
        /// them, so each stays null until assigned.
        /// </summary>
        private GraphCursor m_GraphCursorMarker1;
        private GraphCursor m_GraphCursorMarker2;

        private GraphCursor m_GraphCursorDelta1;
        private GraphCursor m_GraphCursorDelta2;

        /// <summary>
        /// Untyped Hashtable, so keys and values come back as object and need casts; Init replaces
        /// it with a new empty table.
        /// </summary>
        private Hashtable vertLinesIndex = new Hashtable();

        /// <summary>
        /// Chart data as float Y values and double X values; neither the constructors nor Init fill
        /// them, so they are null until assigned.
        /// </summary>
        private float[] MyYData;
        private double[] MyXData;

        /// <summary>
        /// Init sets this to 0, not -1 as it does for the marker and cursor indices.
        /// </summary>
        private int m_highestPeakIndex;
        /// <summary>
        /// Reference to the peak table in use; the constructors point it at
        /// m_highestPeaksInAllSamplesArray, and because arrays are reference types, writing through
        /// it writes into that same array, not a copy.
        /// </summary>
        private PointF[] m_highestPeaksArray;

        private double m_cursorTextBoxValue;

        /// <summary>
        /// Gaps between periodic and between delta cursors; with no initializer both start at 0.
        /// </summary>
        private float m_periodicGap;
        private float m_deltaGap;

        /// <summary>
        /// Drag state flags, both false at start and not touched by Init.
        /// </summary>
        private bool vertLineDragging = false;
        private bool annotationDragging = false;

        int nDragIndexA;

        /// <summary>
        /// Fixed heights for the highest-peak, marker, delta-cursor and periodic-cursor panels; the
        /// indicator height has no initializer and starts at 0.
        /// </summary>
        private int m_panelHighestPeaksHeight = 301;
        private int m_panelMarkersHeigth = 98;
        private int m_panelDeltaCursorsHeigth = 111;
        private int m_panelPeriodicCursorsHeigth = 213;
        private int m_panelIndicatorsHeigth;
        #endregion

        /// <summary>
        /// Public fields with no initializer, so each reads 0 until set.
        /// </summary>
        public double avgbytes;
        public double secs;
        public double pointsec;
        public double dataLength;
        public double realPointsec;
        public double realDatalength;

        /// <summary>
        /// Live tile view form passed to both constructors and stored with no null check, so a null
        /// argument only shows up when the field is used.
        /// </summary>
        private LiveTileViewForm m_lifeTileViewForm;

        #region Song Variables

        /// <summary>
        /// File stream and binary reader pair; both start null.
        /// </summary>
        FileStream fs;
        BinaryReader r;
        /// <summary>
        /// Each worker thread has a pair of ManualResetEvent objects, one to ask it to stop and one
        /// to report that it has stopped. They are readonly, so only a constructor can create them;
        /// that is why both constructors build all four, and a constructor that skipped one would
        /// leave it null for the life of the control.
        /// </summary>
        Thread m_CreateChartThread;
        Thread m_PlaybackThread;
        readonly ManualResetEvent stopThread_CreateChart;
        readonly ManualResetEvent thread_CreateChart_Stopped;
        readonly ManualResetEvent stopThread_Playback;
        readonly ManualResetEvent thread_Playback_Stopped;
        private bool isPlayingSong;
        private WaveFile m_WaveFile;
        private MeasurementNode m_dynamicMeasurementNode;

        /// <summary>
        /// Fields named after the RIFF/WAVE header: chunk id, format and chunk name, then the fmt
        /// chunk values. In that format blockAlign equals channels times bitsPerSample divided by
        /// 8, and byteRate equals sample rate times blockAlign; for 2 channels of 16-bit audio at
        /// 44100 Hz, blockAlign is 4 and byteRate is 176400.
        /// </summary>
        private string chunk_id;
        private string format;
        private string chunkName;

        private int chunkLength;
        private short compressionCode;
        private short numberOfchannels;
        private int _SampleRate;
        private int byteRate;
        private short blockAlign;
        private short bitsPerSample;

        private Stream m_AudioStream;
        /// <summary>
        /// Filled by both constructors with one instance of each IOutputDevicePlugin type that
        /// ReflectionHelper finds; typed as IEnumerable, so it can be enumerated but not indexed.
        /// </summary>
        private IEnumerable<IOutputDevicePlugin> m_OutputDevicePluginCollection;
        /// <summary>
        /// NAudio player and stream, both null until assigned; setVolumeDelegate takes the volume
        /// as a float.
        /// </summary>
        private IWavePlayer waveOut;
        private WaveStream audioFileReader;
        private Action<float> setVolumeDelegate;
        private Keys m_keyPressed;
        private double nbSamplesPlayed;
        /// <summary>
        /// Nullable amplification, null until set.
        /// </summary>
        private double? m_amplification;
        private bool m_isManual;

        /// <summary>
        /// Four nullable indicator values, one per indicator label row, each null until set.
        /// </summary>
        private double? m_indicator1Value;
        private double? m_indicator2Value;
        private double? m_indicator3Value;
        private double? m_indicator4Value;
        private bool m_unsavedModifiedTimeSignal = false;

        /// <summary>
        /// Processed stream, null until assigned.
        /// </summary>
        private Stream m_streamProcessed = null;
        #endregion

        /// <summary>
        /// Starts null, so it has to be checked before being invoked.
        /// </summary>
        private CursorRepositionDelegate m_CursorRepositionDelegate = null;

        private DateTime m_timeSpend;

        #region Conversion en mètres/s
        private const double m_lsbValue = 6.250095368886855e-05;
        #endregion

        /// <summary>
        /// ResourceManager that every localized string here comes from, always asked with
        /// BLShared.CurrentUICulture. It loads resource sets on demand, so a base name that does
        /// not match an embedded resource fails with MissingManifestResourceException at the first
        /// GetString call, not when this field is created.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager(
         "UltraWave_Suite.customUIControls.TimeDomainPanel.TimeDomainStrings",
         Assembly.GetExecutingAssembly()
     );

        /// <summary>
        /// Built in the Load handler rather than by the designer, so it is null until Load has run.
        /// </summary>
        private CheckBox _CBDownSampleView;

        #region Controls

        /// <summary>
        /// Designer-created controls; InitializeComponent assigns them, which is why it is the
        /// first call in both constructors.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Gigasoft.ProEssentials.Pesgo pesgo1;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_buttons;
        private System.Windows.Forms.Button btn_addPeriodicCursor;
        private System.Windows.Forms.CheckBox checkBox_showDataPoints;
        private System.Windows.Forms.CheckBox checkBox_showCursor;
        private System.Windows.Forms.Button btn_addAnnotation;
        private System.Windows.Forms.Button btn_addDeltaCursor;
        private System.Windows.Forms.Button btn_deleteMarker1;
        private System.Windows.Forms.Button btn_AddMarker;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel_markers;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_markers;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraLabel label_marker3_valueY;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker3_unit_Y;
        private Infragistics.Win.Misc.UltraLabel label_marker2_valueY;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker2_unit_Y;
        private Infragistics.Win.Misc.UltraLabel label_marker1_valueY;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker1_unit_Y;
        private System.Windows.Forms.TextBox textBox_marker3_valueX;
        private System.Windows.Forms.TextBox textBox_marker2_valueX;
        private System.Windows.Forms.TextBox textBox_marker1_valueX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker3_unit_X;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker3_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_markerLine2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker2_unit_X;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker2_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_markerLine1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker1_unit_X;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_marker1_label;
        private System.Windows.Forms.Panel panel_deltaCursors;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_DeltaCursors;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraLabel label_delta2_valueY;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta2_unit_Y;
        private Infragistics.Win.Misc.UltraLabel label_delta1_valueY;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta1_unit_Y;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaF_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaF_unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaT_Unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaF;
        private System.Windows.Forms.TextBox textBox_deltaCursor_deltaT_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaCursor_deltaT;
        private Infragistics.Win.Misc.UltraLabel textBox_delta2_valueX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta1_unit_X;
        private System.Windows.Forms.TextBox textBox_delta1_valueX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta1_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta2_unit_X;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_deltaLine1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_delta2_label;
        private System.Windows.Forms.Panel panel_periodicCursors;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_PeriodicCursors;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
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
        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaF_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor1_unit_Y;
        private Infragistics.Win.Misc.UltraLabel label_periodicCursor6_valueX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaT_unit;
        private Infragistics.Win.Misc.UltraLabel label_periodicCursor5_valueX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaF_unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaT;
        private Infragistics.Win.Misc.UltraLabel label_periodicCursor4_valueX;
        private System.Windows.Forms.TextBox textBox_periodicCursor_deltaT_value;
        private Infragistics.Win.Misc.UltraLabel label_periodicCursor3_valueX;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_periodicCursor_deltaF;
        private Infragistics.Win.Misc.UltraLabel label_periodicCursor2_valueX;
        private System.Windows.Forms.TextBox textBox_periodicCursor1_valueX;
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
        private System.Windows.Forms.Button btn_FreqDomainFromTimeDomain;
        private System.Windows.Forms.Button btn_raz;
        private System.Windows.Forms.Button btn_saveRAZ;
        private Infragistics.Win.Misc.UltraButton btnBackToLiveTileView;
        private System.Windows.Forms.Panel panel_indicators;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_indicators;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator2_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator1_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator4_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator3_value;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator4_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator2_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator3_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator1_label;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator2_unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator3_unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator1_unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel_indicator4_unit;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.Button btn_VelocityFFT;
        private System.Windows.Forms.Button btn_edit_marker1;
        private System.Windows.Forms.Button btn_edit_marker3;
        private System.Windows.Forms.Button btn_edit_marker2;
        private System.Windows.Forms.Button btn_edit_deltaCursor_deltaFreq;
        private System.Windows.Forms.Button btn_edit_delta1;
        private System.Windows.Forms.Button btn_edit_periodicCursor_deltaT;
        private System.Windows.Forms.Button btn_edit_periodic1;
        private System.Windows.Forms.ToolStripButton tsbtn_BackToLiveTileView;
        private System.Windows.Forms.ToolStripButton tsbtn_AddMarker;
        private System.Windows.Forms.ToolStripButton tsbtn_AddDeltaCursor;
        private System.Windows.Forms.ToolStripButton tsbtn_AddPeriodicCursor;
        private System.Windows.Forms.ToolStripButton tsbtn_Play;
        private System.Windows.Forms.ToolStripButton tsbtn_Stop;
        private System.Windows.Forms.ToolStripButton tsbtn_ExportWav;
        private System.Windows.Forms.ToolStripButton tsbtn_FreqDomainAccelerationFromTimeDomain;
        private System.Windows.Forms.ToolStripButton tsbtn_FreqDomainVelocityFromTimeDomain;
        private System.Windows.Forms.ToolStripButton tsbtn_FreqDomainUSFromTimeDomain;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panel_highestPeaks;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox_highestPeaks;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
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
        private System.Windows.Forms.RadioButton radbtn_positiveValues;
        private System.Windows.Forms.RadioButton radbtn_allValues;
        private System.Windows.Forms.ToolStripButton tsbtn_raz;
        private System.Windows.Forms.ToolStripButton tsSaveCursors;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem removeAllCursorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem removeMarker1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeMarker2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem removeDeltaCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem removePeriodicCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsYAxisValues;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for use with a WavFileSelectedDelegate: besides the shared setup it hooks
        /// LoadTimeDomain into the caller's delegate.
        /// </summary>
        public TimeDomainPanel(ref WavFileSelectedDelegate wavFileSelectedDelegate, LiveTileViewForm liveTileViewForm)
        {
            // Has to run first, since SetLoadingPicturePosition and SetlToolTips read designer
            // controls that are null before it.
            InitializeComponent();

            // The extra tool strip control is added in this handler, so it only appears once the
            // control is loaded.
            Load += TimeDomainPanel_Load;
            // Delegates are immutable and += builds a new combined delegate, so the parameter is
            // taken by ref; without ref the new delegate would only reach the local copy and the
            // caller's delegate would never call LoadTimeDomain.
            wavFileSelectedDelegate += LoadTimeDomain;

            // All four start unsignaled (false): no stop has been asked and no thread has reported
            // stopping.
            stopThread_CreateChart = new ManualResetEvent(false);
            thread_CreateChart_Stopped = new ManualResetEvent(false);
            stopThread_Playback = new ManualResetEvent(false);
            thread_Playback_Stopped = new ManualResetEvent(false);

            m_lifeTileViewForm = liveTileViewForm;

            // Creates one instance of each IOutputDevicePlugin implementation through
            // ReflectionHelper.
            m_OutputDevicePluginCollection = ReflectionHelper.CreateAllInstancesOf<IOutputDevicePlugin>();

            m_isShowedAsWidget = true;

            // Centers the loading picture using the panel size at construction time; nothing here
            // recenters it when the panel is resized.
            SetLoadingPicturePosition();

            // Tool tips use the culture current at construction; a later change of
            // BLShared.CurrentUICulture does not update them unless SetlToolTips runs again.
            SetlToolTips();

            // Starts the peak table reference on the all-samples array.
            m_highestPeaksArray = m_highestPeaksInAllSamplesArray;
        }

        /// <summary>
        /// Same setup as the other constructor, step for step, except that no
        /// WavFileSelectedDelegate is subscribed, so LoadTimeDomain is not wired here.
        /// </summary>
        public TimeDomainPanel(LiveTileViewForm liveTileViewForm)
        {
            InitializeComponent();

            Load += TimeDomainPanel_Load;

            stopThread_CreateChart = new ManualResetEvent(false);
            thread_CreateChart_Stopped = new ManualResetEvent(false);
            stopThread_Playback = new ManualResetEvent(false);
            thread_Playback_Stopped = new ManualResetEvent(false);

            m_lifeTileViewForm = liveTileViewForm;

            m_OutputDevicePluginCollection = ReflectionHelper.CreateAllInstancesOf<IOutputDevicePlugin>();

            m_isShowedAsWidget = true;

            SetLoadingPicturePosition();

            SetlToolTips();

            m_highestPeaksArray = m_highestPeaksInAllSamplesArray;
        }

        /// <summary>
        /// Adds the optimized-view check box to the playback tool strip when the control loads, and
        /// sets the reset and save-cursor buttons to the opposite of its checked state.
        /// </summary>
        private void TimeDomainPanel_Load(object sender, EventArgs e)
        {
            // Built here in code rather than by the designer; its text comes from the
            // "OptimizedView" resource key.
            _CBDownSampleView = new CheckBox();
            _CBDownSampleView.Text = _ResManager.
                     GetString($"OptimizedView", BLShared.CurrentUICulture);

            SysConfigBusinessLogic _SCBL = new SysConfigBusinessLogic();

            // Checked is set before CheckedChanged is subscribed, so OptimizedViewCheckedChanged
            // does not fire for this starting value.
            _CBDownSampleView.Checked = true;
            _CBDownSampleView.CheckedChanged += OptimizedViewCheckedChanged;

            // Wrapped in a ToolStripControlHost because a tool strip holds ToolStripItems, not
            // plain controls.
            ToolStripControlHost c = new ToolStripControlHost(_CBDownSampleView);

            // GetCurrentParent returns the tool strip holding tsbtn_Play, and inserting at
            // Items.Count appends the host after its last item.
            tsbtn_Play.GetCurrentParent().Items.Insert(tsbtn_Play.GetCurrentParent().Items.Count, c);

            // Both buttons start disabled because the check box starts checked; their Enabled
            // state is the inverse of Checked.
            tsbtn_raz.Enabled = !_CBDownSampleView.Checked;
            tsSaveCursors.Enabled = !_CBDownSampleView.Checked;
        }
        #endregion

        #region Song Methods

        /// <summary>
        /// Finalizer that only acts when the chart thread exists and is still alive;
        /// StopThread_CreateChart then runs on the finalizer thread, not the UI thread.
        /// </summary>
        ~TimeDomainPanel()
        {
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                StopThread_CreateChart();
            }
        }

        /// <summary>
        /// Read-only access to m_dynamicMeasurementNode; with no setter it can only change inside
        /// the class, and it starts null.
        /// </summary>
        public MeasurementNode MeasurementNode_P
        {
            get
            {
                return m_dynamicMeasurementNode;
            }
        }

        #endregion

        /// <summary>
        /// Resets the marker, cursor and peak bookkeeping to empty: indices back to -1, counters to
        /// their start values, flags off, new coordinate lists and a new line table. Chart data,
        /// peak tables, gap coefficients, the add and drag flags and the threads are left as they
        /// are.
        /// </summary>
        private void Init()
        {
            m_vertLinesCounter = 1;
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

            vertLinesIndex = new Hashtable();

            // Hides the reset and save-cursor buttons; the Load handler only sets their Enabled
            // state, so after Init they stay hidden whatever the optimized-view check box says.
            tsbtn_raz.Visible = false;
            tsSaveCursors.Visible = false;
        }

        /// <summary>
        /// Sets tool tips on eleven tool strip buttons from numbered resource keys.
        /// ResourceManager.GetString returns null for a key it does not find, which leaves that
        /// button with no tool tip rather than throwing.
        /// </summary>
        void SetlToolTips()
        {
            tsbtn_Play.ToolTipText = _ResManager.
                GetString("String3", BLShared.CurrentUICulture);
            tsbtn_Stop.ToolTipText = _ResManager.
                GetString("String4", BLShared.CurrentUICulture);
            tsbtn_ExportWav.ToolTipText = _ResManager.
                GetString("String5", BLShared.CurrentUICulture);
            tsbtn_FreqDomainAccelerationFromTimeDomain.ToolTipText = _ResManager.
                GetString("String6", BLShared.CurrentUICulture);
            tsbtn_FreqDomainVelocityFromTimeDomain.ToolTipText = _ResManager.
                GetString("String7", BLShared.CurrentUICulture);
            tsbtn_AddMarker.ToolTipText = _ResManager.
                GetString("String8", BLShared.CurrentUICulture);
            tsbtn_AddDeltaCursor.ToolTipText = _ResManager.
                GetString("String9", BLShared.CurrentUICulture);
            tsbtn_AddPeriodicCursor.ToolTipText = _ResManager.
                GetString("String10", BLShared.CurrentUICulture);
            tsbtn_FreqDomainUSFromTimeDomain.ToolTipText = _ResManager.
                GetString("String11", BLShared.CurrentUICulture);
            tsbtn_raz.ToolTipText = _ResManager.
                GetString("String15", BLShared.CurrentUICulture);
            tsbtn_BackToLiveTileView.ToolTipText = _ResManager.
                GetString("String12", BLShared.CurrentUICulture);
        }

        /// <summary>
        /// Centers the loading picture inside ultraPanel1 using integer division. For a 400×300
        /// panel and a 100×50 picture the location is (150, 125); with a 401-wide panel, 401 / 2
        /// rounds down to 200, so X is still 150. A picture larger than the panel gives negative
        /// coordinates and sits partly outside it.
        /// </summary>
        void SetLoadingPicturePosition()
        {
            int xPos = ((ultraPanel1.Width / 2) - (this.ultraPictureBox1.Width / 2));
            int yPos = ((ultraPanel1.Height / 2) - (this.ultraPictureBox1.Height / 2));
            this.ultraPictureBox1.Location = new System.Drawing.Point(xPos, yPos);
        }
    }
}
