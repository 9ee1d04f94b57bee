/*
 * Shows a wave file's data as a ZedGraph chart in a form, in the time or frequency domain mode
 * chosen when it is built. Both constructors store the mode, display mode, special FFT function
 * and wave file, hide the three cursor toolbars and read the configured number of time-domain
 * points. The context-menu builder swaps ZedGraph's default entries for copy, save-image, page
 * setup, print preview and print items. In frequency-domain mode it also adds zoom items, which
 * keep a hashtable of x-axis titles per zoom depth in step with the pane's zoom stack. Copy, save
 * and print all take their picture from GetGraphImage, and RefreshGraph reloads the wave file
 * through VerifyWaveFile and then calls CreateGraph or closes the form.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.SystemConfig;
using ZedGraph;
using System.Collections;


namespace UltraWave_Suite.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        #region Properties
        /// <summary>
        /// Supplies the localized menu captions and error-box titles, looked up by key for
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.DomainGraphs.DomainStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private DynamicMode _CurrentMode;
        private DisplayMode _DisplayMode = DisplayMode.Graph;
        private SpecialFFTFunction _SpecialFFTFunction;
        private DragObject _dragObject = DragObject.None;
        /// <summary>
        /// The zoom handlers clear this list and refill it from a clone of originallist when a zoom
        /// step changed the unit, so the two must hold the same kind of points.
        /// </summary>
        ZedGraph.PointPairList list = new ZedGraph.PointPairList();
        ZedGraph.PointPairList originallist = new ZedGraph.PointPairList();
        /// <summary>
        /// Holds the points passed to the second constructor; the list object is the caller's own,
        /// not a copy.
        /// </summary>
        ZedGraph.PointPairList fftselected = new ZedGraph.PointPairList();
        /// <summary>
        /// Default of 10000 time-domain points, kept only when the configuration setting is empty.
        /// </summary>
        private int _tdpoints = 10000;
        /// <summary>
        /// True for a graph built by the first constructor, false for one built from a selected
        /// point list; exposed through IsFullFTTGraph.
        /// </summary>
        private bool fullfft = true;
        private string _xTitle = "xTitle";
        private string _yTitle = "yTitle";
        private int skipValue;
        static DateTime _startChrono;
        private ZedGraph.GraphPane myPane;
        private WaveFile _WaveFile;
        private System.Media.SoundPlayer sp;
        private bool _MouseDrag;
        private bool _MarkerOneShowed;
        private bool _MarkerTwoShowed;
        private bool _IsAddMarker;
        private ZedGraph.TextObj _MarkerOneText;
        private ZedGraph.ArrowObj _MarkerOneLine;
        private ZedGraph.TextObj _MarkerTwoText;
        private ZedGraph.ArrowObj _MarkerTwoLine;
        private string _MarkerOneComment = string.Empty;
        private string _MarkerTwoComment = string.Empty;
        private bool _DeltaShowed;
        private bool _IsAddDelta;
        private ZedGraph.TextObj _DeltaOneText;
        private ZedGraph.ArrowObj _DeltaOneLine;
        private ZedGraph.TextObj _DeltaTwoText;
        private ZedGraph.ArrowObj _DeltaTwoLine;
        private double _DeltaGrap;
        private bool _PeriodicShowed;
        private bool _IsAddPeriodic;
        private bool _IsAddComment;
        private int _CommentCnt;
        private int _CMovingIndex;
        private Hashtable _CommentLines = new Hashtable();
        private Hashtable _CommentDots = new Hashtable();
        private Hashtable _CommentTexts = new Hashtable();
        private ZedGraph.TextObj _POneText;
        private ZedGraph.ArrowObj _POneLine;
        private ZedGraph.TextObj _PTwoText;
        private ZedGraph.ArrowObj _PTwoLine;
        private ZedGraph.TextObj _PThreeText;
        private ZedGraph.ArrowObj _PThreeLine;
        private ZedGraph.TextObj _PFourText;
        private ZedGraph.ArrowObj _PFourLine;
        private ZedGraph.TextObj _PFiveText;
        private ZedGraph.ArrowObj _PFiveLine;
        private ZedGraph.TextObj _PSixText;
        private ZedGraph.ArrowObj _PSixLine;
        private int _PMovingIndex = 1;
        private double _PeriodOneLeft;
        private double _PeriodGap;
        /// <summary>
        /// The zoom handlers set this to true only when _OriginalfftUnit is exactly "kHz"; any
        /// other unit text gives false.
        /// </summary>
        private bool _IsfftUnitkHz;
        /// <summary>
        /// When true, both zoom handlers leave list and the axis title alone and only step the zoom
        /// stack.
        /// </summary>
        private bool _IsOriginalfft;
        private string _OriginalfftUnit = string.Empty;
        /// <summary>
        /// Maps a zoom depth (the value of myPane.ZoomStack.Count) to the x-axis title shown at
        /// that depth. The zoom handlers read entries count and count-1, so both must exist
        /// whenever the zoom stack is not empty, or ToString on a missing entry throws.
        /// </summary>
        private Hashtable _ZoomTitleStack = new Hashtable();
        /// <summary>
        /// DateTime.MinValue means the measurement date has not been loaded yet; GetGraphImage
        /// fetches it once and reuses it for every later image.
        /// </summary>
        private DateTime measureDateTime = DateTime.MinValue;
        private System.IO.Stream processedStream;
        private const double m_lsbValue = 4.096;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStripBtn;
        private System.Windows.Forms.ToolStripButton tbTDPlayWave;
        private System.Windows.Forms.ToolStripButton tpWaveStop;
        private System.Windows.Forms.ToolStripButton tbTDExportWave;
        private System.Windows.Forms.ToolStripButton tsFreqDomainFromTimeDomain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsAddMarker;
        private System.Windows.Forms.ToolStripButton tsDeltaCursor;
        private System.Windows.Forms.ToolStripButton tsPeriodicCursor;
        private System.Windows.Forms.ToolStripButton tsYAxisValues;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton tsShowTimeDomain;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem removeMarkerOneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeMarkerTwoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem removeDeltaCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem removePeriodicCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripButton tsPointComment;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripButton tsSaveCursors;
        private System.Windows.Forms.Panel pGraph;
        private ZedGraph.ZedGraphControl zedGraphControl;
        private System.Windows.Forms.ToolStrip tsTimeDomain;
        private System.Windows.Forms.ToolStripLabel lblMTimeOne;
        private System.Windows.Forms.ToolStripTextBox txtMOneTime;
        private System.Windows.Forms.ToolStripLabel lblM1XUnit;
        private System.Windows.Forms.ToolStripTextBox txtMOneValue;
        private System.Windows.Forms.ToolStripLabel lblM1YUnit;
        private System.Windows.Forms.ToolStripLabel lblMTimeTwo;
        private System.Windows.Forms.ToolStripTextBox txtMTwoTime;
        private System.Windows.Forms.ToolStripLabel lblM2XUnit;
        private System.Windows.Forms.ToolStripTextBox txtMTwoValue;
        private System.Windows.Forms.ToolStripLabel lblM2YUnit;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel lblPOne;
        private System.Windows.Forms.ToolStripTextBox txtPOne;
        private System.Windows.Forms.ToolStripTextBox txtPOneVal;
        private System.Windows.Forms.ToolStripLabel lblPTwo;
        private System.Windows.Forms.ToolStripTextBox txtPTwo;
        private System.Windows.Forms.ToolStripTextBox txtPTwoVal;
        private System.Windows.Forms.ToolStripLabel lblPThree;
        private System.Windows.Forms.ToolStripTextBox txtPThree;
        private System.Windows.Forms.ToolStripTextBox txtPThreeVal;
        private System.Windows.Forms.ToolStripLabel lblPFour;
        private System.Windows.Forms.ToolStripTextBox txtPFour;
        private System.Windows.Forms.ToolStripTextBox txtPFourVal;
        private System.Windows.Forms.ToolStripLabel lblPFive;
        private System.Windows.Forms.ToolStripTextBox txtPFive;
        private System.Windows.Forms.ToolStripTextBox txtPFiveVal;
        private System.Windows.Forms.ToolStripLabel lblPSix;
        private System.Windows.Forms.ToolStripTextBox txtPSix;
        private System.Windows.Forms.ToolStripTextBox txtPSixVal;
        private System.Windows.Forms.ToolStripLabel lblPSec;
        private System.Windows.Forms.ToolStripLabel lblPDt;
        private System.Windows.Forms.ToolStripTextBox txtPDt;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel lblDeltaTimeOne;
        private System.Windows.Forms.ToolStripTextBox txtDeltaTimeOne;
        private System.Windows.Forms.ToolStripLabel lblD1timeUnit;
        private System.Windows.Forms.ToolStripTextBox txtDeltaValueOne;
        private System.Windows.Forms.ToolStripLabel lblD1valueUnit;
        private System.Windows.Forms.ToolStripLabel lblDeltaTimeTwo;
        private System.Windows.Forms.ToolStripTextBox txtDeltaTimeTwo;
        private System.Windows.Forms.ToolStripLabel lblD2timeUnit;
        private System.Windows.Forms.ToolStripTextBox txtDeltaValueTwo;
        private System.Windows.Forms.ToolStripLabel lblD2valueUnit;
        private System.Windows.Forms.ToolStripLabel lblDeltaGap;
        private System.Windows.Forms.ToolStripTextBox txtDeltaGap;
        private System.Windows.Forms.ToolStripLabel lblDeltaOneUnit;
        private System.Windows.Forms.ToolStripLabel lbldelta2;
        private System.Windows.Forms.ToolStripTextBox txtdelta2;
        private System.Windows.Forms.ToolStripLabel lblFrequencyUnit;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printGraph;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.ToolStripButton tsVibrationVelocityFromTimeDomain;
        #endregion

        #region Constructors

        /// <summary>
        /// Builds a full graph for the given mode; fullfft is set to true here, in contrast with
        /// the point-list constructor.
        /// </summary>
        public frmDynamicTrending(DynamicMode GraphMode, WaveFile CurrentWaveFile, DisplayMode DisplayMode,SpecialFFTFunction specialFFTFunction)
        {
            _CurrentMode = GraphMode;
            _SpecialFFTFunction = specialFFTFunction;
            _WaveFile = CurrentWaveFile;
            _DisplayMode = DisplayMode;
            fullfft = true;

            // Must run before the toolbar lines below, because the toolbars and the graph control
            // are created inside InitializeComponent.
            InitializeComponent();

            // The time-domain, delta and periodic cursor toolbars start hidden whatever the mode.
            tsTimeDomain.Visible = false;
            toolStrip1.Visible = false;
            toolStrip2.Visible = false;

            //Set the number of time domain points used.
            SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();
            string tdpoints = objSysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            // An empty setting keeps the 10000 default; a non-numeric setting makes
            // Convert.ToInt32 throw FormatException out of the constructor.
            if (tdpoints != string.Empty)
            {
                _tdpoints = Convert.ToInt32(tdpoints);
            }

            // Lets MyContextMenuBuilder rewrite the graph's right-click menu each time ZedGraph
            // builds it.
            this.zedGraphControl.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }

        /// <summary>
        /// Always opens in frequency-domain mode and plots a selection of points supplied by the
        /// caller, so fullfft is false.
        /// </summary>
        public frmDynamicTrending(WaveFile CurrentWaveFile, DisplayMode DisplayMode, ZedGraph.PointPairList Points, SpecialFFTFunction specialFFTFunction)
        {
            _CurrentMode = DynamicMode.FrequencyDomain;
            _SpecialFFTFunction = specialFFTFunction;
            _WaveFile = CurrentWaveFile;
            _DisplayMode = DisplayMode;
            // Stores the reference, so later changes the caller makes to Points are seen through
            // fftselected.
            fftselected = Points;
            fullfft = false;

            InitializeComponent();

            tsTimeDomain.Visible = false;
            toolStrip1.Visible = false;
            toolStrip2.Visible = false;

            //Set the number of time domain points used.
            SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();
            string tdpoints = objSysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            if (tdpoints != string.Empty)
            {
                _tdpoints = Convert.ToInt32(tdpoints);
            }

            this.zedGraphControl.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(MyContextMenuBuilder);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read-only view of fullfft: true for the mode-based constructor, false for the point-list
        /// one.
        /// </summary>
        public Boolean IsFullFTTGraph
        {
            get{return fullfft;}
        }

        #endregion

        /// <summary>
        /// Edits ZedGraph's default menu by position, so every index below depends on the order
        /// ZedGraph gives its items. Four RemoveAt(0) calls drop the first four defaults, then
        /// seven items (five commands and two separators) are inserted at positions 0 to 6.
        /// </summary>
        private void MyContextMenuBuilder(ZedGraphControl control, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripSeparator SeparatorMenuItem = new ToolStripSeparator();
            ToolStripMenuItem sMenuItem = new ToolStripMenuItem();

            // Each RemoveAt(0) shifts the rest up, so four calls remove the four leading default
            // items.
            menuStrip.Items.RemoveAt(0);
            menuStrip.Items.RemoveAt(0);
            menuStrip.Items.RemoveAt(0);
            menuStrip.Items.RemoveAt(0);

            //Copy to Clipboard
            sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String3", BLShared.CurrentUICulture));
            sMenuItem.Click += new EventHandler(CopyToClipboard_Click);
            menuStrip.Items.Insert(0, sMenuItem);

            //save image as menuitem
            sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String4", BLShared.CurrentUICulture));
            sMenuItem.Click += new EventHandler(SaveImageAs_Click);
            menuStrip.Items.Insert(1, sMenuItem);

            //page setup menu item
            sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String5", BLShared.CurrentUICulture));
            sMenuItem.Click += new EventHandler(PageSetup_Click);
            menuStrip.Items.Insert(2, sMenuItem);

            SeparatorMenuItem = new ToolStripSeparator();
            menuStrip.Items.Insert(3, SeparatorMenuItem);

            //print preview menu item
            sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String6", BLShared.CurrentUICulture));
            sMenuItem.Click += new EventHandler(PrintPreview_Click);
            menuStrip.Items.Insert(4, sMenuItem);

            //print menu item
            sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String7", BLShared.CurrentUICulture));
            sMenuItem.Click += new EventHandler(Print_Click);
            menuStrip.Items.Insert(5, sMenuItem);

            SeparatorMenuItem = new ToolStripSeparator();
            menuStrip.Items.Insert(6, SeparatorMenuItem);


            // Seven items now sit in front of the remaining defaults, so index 10 is the fourth
            // remaining default item (index 3 among them).
            menuStrip.Items.RemoveAt(10);
            if (_CurrentMode == DynamicMode.FrequencyDomain)
            {
                // Index 9 is removed before index 8 so that the first removal does not shift the
                // item meant for the second.
                menuStrip.Items.RemoveAt(9);
                menuStrip.Items.RemoveAt(8);

                //zoom out menu item
                sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String32", BLShared.CurrentUICulture));
                sMenuItem.Click += new EventHandler(ZoomOut_Click);
                // Appended at the end, so these zoom items follow whatever default items remain.
                menuStrip.Items.Add(sMenuItem);

                //Undo all zoom menu item
                sMenuItem = new ToolStripMenuItem(_ResManager.GetString("String33", BLShared.CurrentUICulture));
                sMenuItem.Click += new EventHandler(UndoZoomAll_Click);
                menuStrip.Items.Add(sMenuItem);
            }

        }

        /// <summary>
        /// Returns to the unzoomed view in one step. When the graph is not the original FFT, list
        /// is restored from originallist and the axis title from _OriginalfftUnit before
        /// ZoomOutAll. The title hashtable is then cleared, because the pane's zoom stack becomes
        /// empty.
        /// </summary>
        private void UndoZoomAll_Click(object sender, EventArgs e)
        {

            // With no zoom applied there is nothing to undo, and the title lookups below would
            // find no entries.
            if (myPane.ZoomStack.Count > 0)
            {
                int count = myPane.ZoomStack.Count;
                string currentTitle = _ZoomTitleStack[count].ToString();
                string previousTitle = _ZoomTitleStack[count - 1].ToString();

                if (_IsOriginalfft == false)
                {
                    list.Clear();
                    list.AddRange(originallist.Clone());

                    myPane.XAxis.Title.Text = _OriginalfftUnit;
                    _xTitle = _OriginalfftUnit;
                    // Objects are redrawn only when the view being left was in Hz;
                    // ReDrawObjects(false) runs after the axis title and points have already been
                    // put back.
                    if (currentTitle == "Hz")
                    {
                        ReDrawObjects(false);
                    }
                    if (_OriginalfftUnit == "kHz")
                    {
                        _IsfftUnitkHz = true;
                    }
                    else
                    {
                        _IsfftUnitkHz = false;
                    }
                }
                _ZoomTitleStack.Clear();
                zedGraphControl.ZoomOutAll(myPane);
                // AxisChange recalculates the axis ranges for the restored points and the unzoomed
                // scale.
                zedGraphControl.AxisChange();
            }
        }

        /// <summary>
        /// Steps back one zoom level. The point list and unit are restored only when the level
        /// being left has a different axis title from the level below it. For example, with count
        /// 3, title[3] "Hz" and title[2] "kHz", list is rebuilt from originallist and
        /// ReDrawObjects(false) runs; with both "kHz" only the zoom changes.
        /// </summary>
        private void ZoomOut_Click(object sender, EventArgs e)
        {
            if (myPane.ZoomStack.Count > 0)
            {
                int count = myPane.ZoomStack.Count;
                string currentTitle = _ZoomTitleStack[count].ToString();
                string previousTitle = _ZoomTitleStack[count-1].ToString();

                if (currentTitle!=previousTitle)
                {
                    // An original FFT keeps its points at every zoom level, so only the zoom
                    // itself is undone.
                    if (_IsOriginalfft == false)
                    {
                        list.Clear();
                        list.AddRange(originallist.Clone());
                    
                        myPane.XAxis.Title.Text = _OriginalfftUnit;
                        _xTitle = _OriginalfftUnit;
                        if (currentTitle == "Hz")
                        {
                            ReDrawObjects(false);
                        }
                        if (_OriginalfftUnit == "kHz")
                        {
                            _IsfftUnitkHz = true;
                        }
                        else
                        {
                            _IsfftUnitkHz = false;
                        }
                    }  
     
                }
                // Both the current and the previous title entries are removed: ZoomOut raises
                // ZoomEvent, whose handler adds the previous level's entry again with the title
                // now shown (Hashtable.Add throws on a key that is still there).
                _ZoomTitleStack.Remove(count);
                _ZoomTitleStack.Remove(count - 1);
                zedGraphControl.ZoomOut(myPane);
                zedGraphControl.AxisChange();
            }
        }

        /// <summary>
        /// Fits the graph image on one page, keeping its aspect ratio, by using the smaller of the
        /// width and height scale factors.
        /// </summary>
        void printGraph_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Bitmap bmap = GetGraphImage();
            RectangleF rectSource = new RectangleF(0, 0, bmap.Width, bmap.Height);

            double PrintableHeight;
            double PrintableWidth;
            // In landscape the printable area's height and width are swapped before the scale
            // factors are worked out.
            if (printGraph.DefaultPageSettings.Landscape == true)
            {
                PrintableWidth = printGraph.DefaultPageSettings.PrintableArea.Height;
                PrintableHeight = printGraph.DefaultPageSettings.PrintableArea.Width;
            }
            else
            {
                PrintableHeight = printGraph.DefaultPageSettings.PrintableArea.Height;
                PrintableWidth = printGraph.DefaultPageSettings.PrintableArea.Width;
            }

            double scaleWidth = (PrintableWidth / Convert.ToDouble(bmap.Width));
            double scaleHeight = (PrintableHeight / Convert.ToDouble(bmap.Height));

            // For example, a 800×600 bitmap on an 827×1169 printable area gives scaleWidth 1.03375
            // and scaleHeight 1.948, so 1.03375 is used and the image is drawn 827×620.
            double scale = scaleWidth;
            if (scaleHeight < scaleWidth)
            {
                scale = scaleHeight;
            }

            RectangleF rectDest = new RectangleF(0, 0, Convert.ToInt32(Math.Round((bmap.Width * scale), 0)), Convert.ToInt32(Math.Round((bmap.Height * scale), 0)));
           // Drawn from the top-left of the page graphics; the source rectangle covers the whole
           // bitmap.
           e.Graphics.DrawImage(bmap, rectDest, rectSource, GraphicsUnit.Pixel);

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the page on screen with the settings last chosen in the print dialog; PrintPage
        /// makes the image through GetGraphImage.
        /// </summary>
        private void PrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                printGraph.PrinterSettings = printDialog1.PrinterSettings;
                printGraph.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printGraph_PrintPage);
                printPreviewDialog1.Document = printGraph;
                printPreviewDialog1.ShowDialog();

            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints only when the user confirms the print dialog; cancelling leaves the document
        /// untouched.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            try
            {
                System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();

                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    printerSettings = printDialog1.PrinterSettings;
                    printGraph.PrinterSettings = printerSettings;
                    printGraph.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printGraph_PrintPage);
                    printGraph.Print();

                }
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PageSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog edits the document's current default page settings, so the landscape
                // choice reaches printGraph_PrintPage.
                pageSetupDialog1.PageSettings = printGraph.DefaultPageSettings;
                // Set back through the property, so that Print and Preview, which assign new
                // PrinterSettings to the document, keep these page settings.
                if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
                    printGraph.DefaultPageSettings = pageSetupDialog1.PageSettings;
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs write rights for the current user and a loaded wave file; either missing ends the
        /// method without a message.
        /// </summary>
        private void SaveImageAs_Click(object sender, EventArgs e)
        {
            try
            {

                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                if (_WaveFile == null) return;

                saveFileDialog1.Filter = "Emf Format (*.emf)|*.emf|PNG Format (*.png)|*.png|Gif Format (*.gif)|*.gif|Jpeg Format (*.jpg)|*.jpg|Tiff Format (*.tif)|*.tif|Bmp Format (*.bmp)|*.bmp";
                // A cancelled dialog ends here without saving.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                // The image format follows the filter chosen in the dialog.
                if (saveFileDialog1.FileName != string.Empty)
                {
                    Cursor = Cursors.WaitCursor;
                    GetGraphImage().Save(saveFileDialog1.FileName, GetSaveImageFormat(saveFileDialog1.FilterIndex));
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// FilterIndex is 1-based and follows the order of the filter string in SaveImageAs_Click.
        /// Index 2 (PNG) and any index outside 1 to 6 fall to the default PNG format.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat GetSaveImageFormat(int filterIndex)
        {
            switch (filterIndex)
            {
                case 1: return System.Drawing.Imaging.ImageFormat.Emf;
                case 3: return System.Drawing.Imaging.ImageFormat.Gif;
                case 4: return System.Drawing.Imaging.ImageFormat.Jpeg;
                case 5: return System.Drawing.Imaging.ImageFormat.Tiff;
                case 6: return System.Drawing.Imaging.ImageFormat.Bmp;
                default: return System.Drawing.Imaging.ImageFormat.Png;
            }
        }

        private void CopyToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The clipboard gets the same picture that is saved or printed, header lines
                // included.
                Clipboard.SetImage(GetGraphImage());
                Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws the graph panel under a white header that holds the form's Tag text, wrapped at
        /// '/' boundaries, and the measurement date. The Tag must be set, or ToString throws. Any
        /// exception is logged and thrown again to the caller.
        /// </summary>
        private Bitmap GetGraphImage()
        {
            try
            {

                string wavefilename = this.Tag.ToString();
                // Characters per header line are estimated as the panel width divided by 6, using
                // integer division first; an 800 px panel gives 133.
                int perlinenum = (int)Math.Round((double)(pGraph.Width / 6));
                List<string> filenames = new List<string>();

                if (wavefilename.Length > perlinenum)
                {
                    char[] delimiter = new char[] { '/' };
                    string[] paths = wavefilename.Split(delimiter);
                    List<string> lines = new List<string>();
                    // Segments are gathered until the joined line plus the next segment (the
                    // joining '/' is not counted) would pass the limit. With a limit of 10,
                    // "abc/defgh/ij" gives "abc/defgh/" and "ij".
                    for (int i = 0; i < paths.Length; i++)
                    {
                        if ((string.Join("/", lines.ToArray()) + paths[i]).Length > perlinenum)
                        {
                            filenames.Add(string.Join("/", lines.ToArray())+"/");
                            lines.Clear();
                            lines.Add(paths[i]);
                        }
                        else
                        {
                            lines.Add(paths[i]);
                        }
                    }
                    // Adds the last partial line, which the loop never adds itself.
                    if (lines.Count > 0)
                        filenames.Add(string.Join("/", lines.ToArray()));
                }
                else
                {
                    filenames.Add(wavefilename);
                }


                // The header takes 10 px per text line plus 20 px for the date row and margin, so
                // two path lines give a 40 px strip above the graph.
                Bitmap vbmap = new Bitmap(pGraph.Width, pGraph.Height + 10 * filenames.Count + 20);
                // The panel is drawn below the header strip, and the white fill that follows
                // covers the strip.
                pGraph.DrawToBitmap(vbmap, new Rectangle(0, 10 * filenames.Count + 20, pGraph.Width, pGraph.Height + 10 * filenames.Count + 20));
                Graphics g = Graphics.FromImage(vbmap);
                g.FillRectangle(Brushes.White, 0, 0, vbmap.Width, 10 * filenames.Count + 20);
                for (int i = 0; i < filenames.Count; i++)
                {
                    // Each path line sits 10 px below the previous one, in a 7-point font of the
                    // x-axis title's family.
                    g.DrawString(filenames[i], new Font(myPane.XAxis.Title.FontSpec.Family, 7), Brushes.Black, new Point(20, 5 + i * 10));
                }

                if (measureDateTime == DateTime.MinValue)
                {
                    // Queried only on the first call for this form; later images reuse the cached
                    // date.
                    MeasurementBusinessLogic measureBL = new MeasurementBusinessLogic((int)_WaveFile.CategoryID);
                    measureDateTime = measureBL.RetrieveMeasurementDateTime((int)_WaveFile.MeasurementID);
                }
                // Placed 2 px below the last path line and formatted with BLShared.PCCulture
                // rather than the UI culture.
                g.DrawString(measureDateTime.ToString(BLShared.PCCulture), new Font(myPane.XAxis.Title.FontSpec.Family, 7), Brushes.Black, new Point(20, 5 + filenames.Count * 10 + 2));

                return vbmap;
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                throw (exc);
            }
        }

        /// <summary>
        /// Reloads the wave file; if it is still found the graph is rebuilt, otherwise the form
        /// closes. Errors are shown and logged here and are not passed on to the caller.
        /// </summary>
        public void RefreshGraph()
        {
            try
            {
                if (VerifyWaveFile())
                {
                    CreateGraph();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Any error from RefreshGraph is already shown and logged inside it, so this catch sees
        /// only errors raised outside that handling.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshGraph();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
            }
        }
        #region FTMSP2312-Second_Process_Graphs_Display
        /// <summary>
        /// Returns the wave file that VerifyWaveFile last loaded, which may be a different object
        /// from the one passed to the constructor.
        /// </summary>
        public WaveFile CurrentWaveFile
        {
            get { return _WaveFile; }
        }
        #endregion
        /// <summary>
        /// Looks the measurement's wave file up again by category and measurement ID. When it is
        /// found, it replaces _WaveFile and the method returns true; when the lookup returns null,
        /// _WaveFile is left as it was and the method returns false. Any exception is wrapped in a
        /// GARRALIAException naming this form and method.
        /// </summary>
        public bool VerifyWaveFile()
        {
            try
            {
                bool flag = false;
                MeasurementBusinessLogic objMeasurementBL = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                WaveFile objWaveFile = objMeasurementBL.RetrieveMeasurementWaveFile(Convert.ToInt32(_WaveFile.MeasurementID));
                if (objWaveFile != null)
                {
                    flag = true;    
                    _WaveFile = objWaveFile;
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "VerifyWaveFile()");
            }
        }
    }
}
