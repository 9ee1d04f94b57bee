/*
 * Builds a legend image for a trend graph and shows it in a dialog that can copy it to the
 * clipboard. The six-argument constructor stores the inputs: the main measurement point, a list of
 * overlay points, one settings list for the main graph and one each for the first three overlays.
 * On Load the form looks up each point's full node path and sizes a bitmap from the longest path
 * and the number of points. CreateLegends then draws one row per axis that the settings mark as
 * shown. A single yPos counter, passed by reference, stacks the main point's rows first and each
 * overlay's rows after them in list order. The finished bitmap is shown in a PictureBox inside the
 * pLegends panel, and the copy button and the Enter key put that same bitmap on the clipboard.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;
using ZedGraph;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
#endregion
namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmLegends : Form
    {
        #region Field Region
        /// <summary>
        /// Main measurement point of the graph. Load expects it to be set, because RetrievePaths
        /// reads its NodeID before any null test. CreateLegends tests it for null and, if so, draws
        /// no main rows.
        /// </summary>
        private Node.MeasurementNode _MainCategory;
        /// <summary>
        /// Overlay points in display order. Index i pairs with _OverlayCatPaths[i] and with the
        /// settings list that the switch in CreateLegends picks for i. Its Count also sets how many
        /// 125 px bands the bitmap height gets.
        /// </summary>
        private List<MeasurementNode> _OverlayCategories;
        /// <summary>
        /// Settings of the main graph. CreateLegends reads them through
        /// RetrieveStaticTrendingGraphSetting with StaticTrendingGraphSettings keys to decide, for
        /// the main point, which axes get a row and with what line colour and dash style.
        /// </summary>
        private List<SysConfig> _GraphSettings;
        /// <summary>
        /// Settings for overlay index 0. CreateLegends reads this list through
        /// RetrieveGraphOverlaySetting with the StaticTrendingOverlaySettings keys, not the
        /// main-graph accessor and keys.
        /// </summary>
        private List<SysConfig> _FirstOverlaySettings;
        /// <summary>
        /// Settings for overlay index 1, chosen by case 1 of the switch in CreateLegends.
        /// </summary>
        private List<SysConfig> _SecondOverlaySettings;
        /// <summary>
        /// Settings for overlay index 2. There are only three overlay settings fields, so any
        /// overlay at index 3 or later gets no list of its own and is handled with a null
        /// _OverlaySet.
        /// </summary>
        private List<SysConfig> _ThirdOverlaySettings;

        /// <summary>
        /// Looks up localised strings in the BasicTrendStrings resources of this assembly. Every
        /// lookup passes BLShared.CurrentUICulture, so the legend labels and the message box text
        /// follow whatever culture that property holds at the time of the call.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Basic_Trending.BasicTrendStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Used only by RetrievePaths, which turns each point's node ID into its full path string.
        /// </summary>
        Node.NodeBusinessLogic _NodeManager = new Node.NodeBusinessLogic();
        /// <summary>
        /// Reads individual values out of the SysConfig lists by key. Only CreateLegends uses it.
        /// </summary>
        SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();

        /// <summary>
        /// Full node path of the main point. It starts empty, is replaced by RetrievePaths, and
        /// then prefixes every main-point row label.
        /// </summary>
        private string _MainCatPath = string.Empty;
        /// <summary>
        /// Full paths of the overlay points, one per entry of _OverlayCategories and in the same
        /// order. RetrievePaths appends to this list instead of replacing it, so it must run
        /// exactly once per form for index i here to keep matching overlay i.
        /// </summary>
        private List<string> _OverlayCatPaths = new List<string>();
        /// <summary>
        /// Length in characters of the longest path seen by RetrievePaths. It starts at 0 and only
        /// grows. Load multiplies it into the bitmap width.
        /// </summary>
        private int _MaxPathLength;

        /// <summary>
        /// Legend image, created in Load and then shared by the PictureBox that displays it and by
        /// CopyToClipboard. It stays null until Load has run, and CopyToClipboard checks for that
        /// case.
        /// </summary>
        private Bitmap bmp;
        #endregion
        #region Constructor Region
        /// <summary>
        /// Builds only the designer controls. It leaves _MainCategory, _OverlayCategories and the
        /// four settings lists at null, because none of them are assigned here.
        /// </summary>
        public frmLegends()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores references to the caller's lists, not copies, so any change the caller makes to
        /// them before the form is shown is what Load and CreateLegends see. The three overlay
        /// settings lists are matched to overlays by position only: the first goes with
        /// _OverlayCategories[0], the second with [1], the third with [2].
        /// </summary>
        public frmLegends(Node.MeasurementNode MainCategory
            , List<MeasurementNode> OverlayCategories
            , List<SysConfig> GraphSettings
            , List<SysConfig> FirstOverlaySettings
            , List<SysConfig> SecondOverlaySettings
            , List<SysConfig> ThirdOverlaySettings)
        {
            _MainCategory = MainCategory;
            _OverlayCategories = OverlayCategories;
            _GraphSettings = GraphSettings;
            _FirstOverlaySettings = FirstOverlaySettings;
            _SecondOverlaySettings = SecondOverlaySettings;
            _ThirdOverlaySettings = ThirdOverlaySettings;
            // The fields are assigned before InitializeComponent wires the Load, KeyDown and Click
            // handlers. Load only fires when the form is shown, so the data is in place before any
            // handler reads it.
            InitializeComponent();
        }
        #endregion
        #region Method Region

        /// <summary>
        /// Fetches the full node path of the main point and of each overlay point, and keeps track
        /// of the longest one. The main path comes first and the overlays follow in list order, so
        /// _OverlayCatPaths[i] belongs to _OverlayCategories[i]. Example: paths of 32, 47 and 40
        /// characters take _MaxPathLength from 0 to 32, then to 47, and the 40 leaves it at 47.
        /// </summary>
        private void RetrievePaths()
        {
            _MainCatPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_MainCategory.NodeID));
            // A strict greater-than comparison, so a path exactly as long as the current maximum
            // leaves it unchanged, which gives the same width either way.
            if ((_MainCatPath.Length > _MaxPathLength))
            {
                _MaxPathLength = _MainCatPath.Length;
            }
            // With an empty overlay list the loop does not run, and the width depends only on the
            // main path.
            for (int i = 0; i < _OverlayCategories.Count; i++)
            {
                string _OverlayCatPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_OverlayCategories[i].NodeID));
                if (_OverlayCatPath.Length > _MaxPathLength)
                {
                    _MaxPathLength = _OverlayCatPath.Length;
                }
                // Each overlay path is added whether or not it set a new maximum, so every overlay
                // gets exactly one entry at its own index.
                _OverlayCatPaths.Add(_OverlayCatPath);
            }
        }

        /// <summary>
        /// Does all the drawing once, when the form first loads. It fetches the paths, creates a
        /// bitmap sized for them, draws every legend row into it and puts the result in the panel.
        /// Nothing else in the form calls RetrievePaths or CreateLegends, so the image is never
        /// redrawn after this.
        /// </summary>
        private void frmLegends_Load(System.Object sender, System.EventArgs e)
        {
            // One band for the main point plus one per overlay. For example, two overlays give 3,
            // which the height formula below turns into 395 px.
            int _OverlayCount = (_OverlayCategories.Count + 1);
            // Has to run before the bitmap is created, because the width depends on
            // _MaxPathLength. It also has to run before CreateLegends, which reads _MainCatPath
            // and _OverlayCatPaths.
            RetrievePaths();
            // Width is (longest path length + 30) * 9 pixels. The +30 leaves room for the line
            // swatch and the axis name that follows the path, and 9 is an approximate pixel width
            // per character. For example, a 40-character path gives (40 + 30) * 9 = 630 px. Each
            // legend row takes 25 px, the first row starts at y = 20, and a point shows at most five
            // axes (a LubeSense point), so height allows 125 px for each point plus those 20 px. A
            // main point with two overlays gives 3 * 125 + 20 = 395 px, and the last row fits.
            bmp = new Bitmap(((_MaxPathLength + 30)
                              * 9), ((_OverlayCount * 125) + 20), PixelFormat.Format32bppPArgb);
            // A Graphics object over the bitmap itself, so everything CreateLegends draws ends up
            // in bmp rather than on the screen. The same pixels are later shown and copied.
            Graphics _bitmapGraphics = Graphics.FromImage(bmp);
            // Clearing to white gives the image, and so the clipboard copy, a solid white
            // background behind the swatches and text.
            _bitmapGraphics.Clear(Color.White);
            CreateLegends(_bitmapGraphics);
            // The PictureBox is created at run time rather than in the designer, because its size
            // is only known once the bitmap exists.
            PictureBox picLegend = new PictureBox();
            // Sized exactly to the bitmap. With the PictureBox's default SizeMode the image is
            // drawn unscaled from the top-left corner, so matching the size shows all of it with
            // no empty margin.
            picLegend.Height = bmp.Height;
            picLegend.Width = bmp.Width;
            picLegend.Image = bmp;
            picLegend.Left = 0;
            picLegend.Top = 0;
            // Added to pLegends, whose back colour the designer sets to white, so any part of the
            // panel not covered by the image matches the image background.
            pLegends.Controls.Add(picLegend);
        }

        /// <summary>
        /// Draws one legend row at the current yPos and moves yPos down by one row. The row is a 5
        /// px wide line from x = 20 to x = 130 in the axis colour and dash style, followed by the
        /// title text starting at x = 150. Because yPos is passed by ref, consecutive calls in
        /// CreateLegends stack rows without tracking positions themselves, and a row that is never
        /// drawn takes no space.
        /// </summary>
        private void AddLegendItem(Graphics g
            , Color AxisLineColor
            , DashStyle AxisStyle
            , ref int yPos
            , string LegentItemTitle)
        {
            // The font and the black brush are the same for every row. Only the line colour, dash
            // style and title change between rows.
            Font font1 = new Font("Thahoma", 10);
            Brush brush1 = Brushes.Black;
            // ColorFromStored returns an empty, fully transparent colour for a name it does not
            // recognise, and it does not throw. So an unknown colour setting produces an invisible
            // line rather than an error.
            Pen p = new Pen(AxisLineColor, 5);
            // The style arrives as a stored integer cast straight to DashStyle, so the number
            // follows that enum's member order. For example, a stored 0 gives Solid and 1 gives
            // Dash.
            p.DashStyle = AxisStyle;

            // The swatch spans 110 px. With a 5 px pen centred on yPos it covers about yPos - 2.5
            // to yPos + 2.5.
            g.DrawLine(p, 20, yPos, 130, yPos);
            // DrawString puts the text's top-left corner at (150, yPos), so the label starts 20 px
            // past the swatch end and hangs below the swatch's centre line. The width of this text
            // is what the path-based bitmap width in frmLegends_Load has to hold.
            g.DrawString(LegentItemTitle, font1, brush1, 150, yPos);
            // 25 px per row is the step that the 125 px per-point height in frmLegends_Load is
            // based on. If this step is changed, that height has to be checked as well.
            yPos += 25;
        }

        /// <summary>
        /// Draws every legend row onto g: first the main point's rows from _GraphSettings, then
        /// each overlay's rows from that overlay's own settings list. For each point the sensor
        /// group decides which axes can appear, and a Show setting decides whether each of them
        /// gets a row. Each label is the point's full path, a dash separator and a localised axis
        /// name. The ultrasound blocks are split on IsLubeSense and the other blocks test different
        /// group values, so at most one block runs for any point.
        /// </summary>
        private void CreateLegends(Graphics g)
        {
            Font font1 = new Font("Thahoma", 10);
            Brush brush1 = Brushes.Black;
            // Starts at 20 to match the 20 px top margin in the bitmap height. This one counter
            // then runs through all main and overlay rows.
            int yPos = 20;

            // When there is no main point, this whole section is skipped and the overlay rows
            // start at y = 20.
            if (!(_MainCategory == null))
            {
                // RMS / Max RMS / Real Peak / Crest Factor (for 2 types of sensor)
                if (_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                        == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic
                    && (_MainCategory.CategoryDetail.CategorySensor.IsLubeSense == false))
                {
                    // Each Show setting goes through Convert.ToInt32 and then Convert.ToBoolean,
                    // so any non-zero integer shows the row and 0 hides it. For a plain ultrasound
                    // point with all four axes shown, the rows land at y = 20, 45, 70 and 95, and
                    // yPos leaves this block at 120.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRMSAxis))))
                    {
                        // Colour and dash style are read from the same settings list as the Show
                        // flag, under this axis's own LineColor and Style keys. The colour is
                        // mapped by ColorFromStored and the style is cast to DashStyle.
                        AddLegendItem(g
                            , Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .USRMSAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String20", BLShared.CurrentUICulture));
                    }
                    // The Max RMS row is checked on its own, so its position depends on the row
                    // above: y = 45 when RMS is shown and y = 20 when RMS is hidden.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSMaxRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .USMaxRMSAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String24", BLShared.CurrentUICulture));
                    }
                    // The Real Peak row. Each of the four flags is tested separately, so any
                    // subset of the axes can appear, always in this order and with no gaps.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRealPeakAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .USRealPeakAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String25", BLShared.CurrentUICulture));
                    }
                    // The Crest Factor row, the last of the plain ultrasound axes. Whatever yPos
                    // holds after it is where the next block or the first overlay starts.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSCrestFacAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .USCrestFacAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String26", BLShared.CurrentUICulture));
                    }
                }
                // A LubeSense ultrasound point uses the LubeSense keys and has a fifth axis,
                // grease quantity. Only the IsLubeSense test separates this block from the one
                // above, so an ultrasound point runs exactly one of the two.
                if ((_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                    && (_MainCategory.CategoryDetail.CategorySensor.IsLubeSense == true))
                {
                    // The RMS, Max RMS, Real Peak and Crest Factor rows here reuse resource keys
                    // String20, String24, String25 and String26 from the plain ultrasound rows.
                    // The two kinds of point therefore share axis names and differ only in the
                    // settings keys read.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .LubeSenseRMSAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String20", BLShared.CurrentUICulture));
                    }
                    // The Max RMS row falls at y = 45 when the RMS row is shown and at y = 20 when
                    // it is hidden.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseMaxRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .LubeSenseMaxRMSAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String24", BLShared.CurrentUICulture));
                    }
                    // The Real Peak row for a LubeSense point, read from the LubeSenseRealPeakAxis
                    // colour and style keys.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseRealPeakAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .LubeSenseRealPeakAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String25", BLShared.CurrentUICulture));
                    }
                    // The Crest Factor row for a LubeSense point. Its label matches the plain
                    // ultrasound Crest Factor row because both use String26.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseCrestFacAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .LubeSenseCrestFacAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String26", BLShared.CurrentUICulture));
                    }
                    // The grease quantity row is the only axis unique to LubeSense points and the
                    // only use of String36. With all five rows shown they sit at y = 20, 45, 70,
                    // 95 and 120, and yPos ends at 145: exactly one 125 px band plus the 20 px top
                    // margin.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseGreaseQtyAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .LubeSenseGreaseQtyAxisStyle)))), ref yPos, _MainCatPath + " -  " + _ResManager.GetString("String36", BLShared.CurrentUICulture));
                    }
                }
                // RMS / Peak / Crest Factor / Velo RMS 
                if ((_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic))
                {
                    // An accelerometer point can get up to four rows (RMS, Peak, Crest Factor and
                    // Velo RMS), labelled with String27 to String30 in that order. There is no
                    // IsLubeSense test here, so every accelerometer point runs this block.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibAccRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .VibAccRMSAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    }
                    // The Peak row sits directly under the RMS row, or at the start of this block
                    // if RMS is hidden.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibPeakAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .VibPeakAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String28", BLShared.CurrentUICulture));
                    }
                    // The Crest Factor row, using the VibCrestFacAxis colour and style keys and
                    // labelled with String29.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibCrestFacAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .VibCrestFacAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String29", BLShared.CurrentUICulture));
                    }
                    // The Velo RMS row, the last accelerometer axis. With all four shown, this
                    // block ends 100 px below where it started.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibVeloRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .VibVeloRMSAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String30", BLShared.CurrentUICulture));
                    }
                }
                // A humidity/temperature point has two axes, each with its own Show key, so this
                // block adds at most 50 px of rows.
                if ((_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature))
                {
                    // The relative value row, labelled with String31 and drawn with the
                    // HumidityRelValueAxis colour and style.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityRelValueAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .HumidityRelValueAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String31", BLShared.CurrentUICulture));
                    }
                    // The dry temperature row, labelled with String32. It moves up to the first
                    // row position of this block if the relative value row is hidden.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                , SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                             , SysConfigBusinessLogic
                                                                                                                   .StaticTrendingGraphSettings
                                                                                                                   .HumidityDryTempValueAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String32", BLShared.CurrentUICulture));
                    }
                }
                // For the single-axis groups the Show test is joined to the group test with &&.
                // Because && short-circuits, the Show setting is only read when the point is in
                // that group.
                if ((_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                    && (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                        , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowTempValueAxis)))))
                {
                    // The temperature row, labelled with String33 and drawn with the TempValueAxis
                    // colour and style.
                    AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor))
                        , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                         , SysConfigBusinessLogic
                                                                                                               .StaticTrendingGraphSettings
                                                                                                               .TempValueAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String33", BLShared.CurrentUICulture));
                }
                // An RPM point also has one axis, gated by ShowRPMValueAxis.
                if ((_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.RPM)
                    && (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                        , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis)))))
                {
                    // The RPM row, labelled with String34.
                    AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor))
                        , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                         , SysConfigBusinessLogic
                                                                                                               .StaticTrendingGraphSettings
                                                                                                               .RPMValueAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String34", BLShared.CurrentUICulture));
                }
                // A mass flow point has one axis, gated by ShowMFLValueAxis. A point whose group
                // matches none of these blocks draws no rows, yet frmLegends_Load has still
                // reserved a 125 px band for it.
                if ((_MainCategory.CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                    && (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                        , SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowMFLValueAxis)))))
                {
                    // The mass flow row, labelled with String35. This is the last possible
                    // main-point row, so the overlay loop continues from whatever yPos holds after
                    // it.
                    AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                            , SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor))
                        , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings
                                                                                                         , SysConfigBusinessLogic
                                                                                                               .StaticTrendingGraphSettings
                                                                                                               .MFLValueAxisStyle)))), ref yPos, _MainCatPath + " - " + _ResManager.GetString("String35", BLShared.CurrentUICulture));
                }
            }
            // Overlays are drawn in list order, each one straight after the previous point's rows,
            // with no heading and no gap. yPos is not reset per point, so each point uses only the
            // space its shown rows need, and the rows are not aligned to the 125 px bands counted
            // in frmLegends_Load.
            for (int i = 0; i < _OverlayCategories.Count; i++)
            {
                // Starts as null and is replaced only for indexes 0 to 2, the three overlay
                // settings lists passed to the constructor. Any later index keeps null.
                List<SysConfig> _OverlaySet = null;
                switch (i)
                {
                    // Index 0 takes FirstOverlaySettings. This means the order of
                    // _OverlayCategories has to match the order in which the caller passed the
                    // three settings lists.
                    case 0:
                        _OverlaySet = _FirstOverlaySettings;
                        break;
                    case 1:
                        _OverlaySet = _SecondOverlaySettings;
                        break;
                    case 2:
                        _OverlaySet = _ThirdOverlaySettings;
                        break;
                }
                // RMS / Max RMS / Real Peak / Crest Factor (for 2 types of sensor)
                if (_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                        == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic
                    && (_OverlayCategories[i].CategoryDetail.CategorySensor.IsLubeSense == false))
                {
                    // Overlay rows read their settings through RetrieveGraphOverlaySetting with
                    // StaticTrendingOverlaySettings keys, but follow the same pattern as the main
                    // rows: an integer Show value where non-zero means shown, then a colour and a
                    // dash style. The label prefix is _OverlayCatPaths[i], filled by RetrievePaths
                    // at the same index.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis))))
                    {
                        AddLegendItem(g
                            , Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .USRMSAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String20", BLShared.CurrentUICulture));
                    }
                    // The Max RMS row for this overlay. As with the main rows, a hidden axis
                    // leaves no gap.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .USMaxRMSAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String24", BLShared.CurrentUICulture));
                    }
                    // The Real Peak row for this overlay, labelled with String25.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .USRealPeakAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String25", BLShared.CurrentUICulture));
                    }
                    // The Crest Factor row, labelled with String26. It is the last of the plain
                    // ultrasound axes for this overlay.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .USCrestFacAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String26", BLShared.CurrentUICulture));
                    }
                }
                // A LubeSense overlay point gets the same five axes as the main LubeSense block,
                // read from the LubeSense overlay keys in this overlay's settings list.
                if (_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                        == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic
                    && (_OverlayCategories[i].CategoryDetail.CategorySensor.IsLubeSense == true))
                {
                    // The RMS row is labelled with String20, the same label as the plain
                    // ultrasound overlay RMS row.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseRMSAxis))))
                    {
                        AddLegendItem(g
                            , Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .LubeSenseRMSAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String20", BLShared.CurrentUICulture));
                    }
                    // The Max RMS row for a LubeSense overlay, labelled with String24.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseMaxRMSAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .LubeSenseMaxRMSAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String24", BLShared.CurrentUICulture));
                    }
                    // The Real Peak row for a LubeSense overlay, labelled with String25.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseRealPeakAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .LubeSenseRealPeakAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String25", BLShared.CurrentUICulture));
                    }
                    // The Crest Factor row for a LubeSense overlay, labelled with String26.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseCrestFacAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .LubeSenseCrestFacAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String26", BLShared.CurrentUICulture));
                    }
                    // The grease quantity overlay row, labelled with String36. A LubeSense overlay
                    // with all five rows shown uses 125 px, a full band of the bitmap height.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseGreaseQtyAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .LubeSenseGreaseQtyAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String36", BLShared.CurrentUICulture));
                    }
                }
                // The accelerometer overlay block. Like the main one, it has no IsLubeSense test.
                if ((_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic))
                {
                    // Example: a main ultrasound point with all four rows ends at yPos = 120. An
                    // accelerometer overlay that shows only RMS and Peak then draws them at y =
                    // 120 and 145 and leaves yPos at 170 for the next overlay.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis))))
                    {
                        AddLegendItem(g
                            , Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .VibAccRMSAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String27", BLShared.CurrentUICulture));
                    }
                    // The Peak overlay row, labelled with String28.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .VibPeakAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String28", BLShared.CurrentUICulture));
                    }
                    // The Crest Factor overlay row, labelled with String29.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .VibCrestFacAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String29", BLShared.CurrentUICulture));
                    }
                    // The Velo RMS overlay row, labelled with String30, the last accelerometer
                    // axis.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis))))
                    {
                        AddLegendItem(g
                            , Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .VibVeloRMSAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String30", BLShared.CurrentUICulture));
                    }
                }
                // The humidity/temperature overlay block, with two independently shown axes.
                if ((_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature))
                {
                    // The relative value overlay row, labelled with String31.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .HumidityRelValueAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String31", BLShared.CurrentUICulture));
                    }
                    // The dry temperature overlay row, labelled with String32.
                    if (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis))))
                    {
                        AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                , SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor))
                            , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                      , SysConfigBusinessLogic
                                                                                                            .StaticTrendingOverlaySettings
                                                                                                            .HumidityDryTempValueAxisStyle))))
                            , ref yPos
                            , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String32", BLShared.CurrentUICulture));
                    }
                }
                // The single-axis overlay groups use the same && short-circuit, so the overlay
                // Show setting is read only when the group matches.
                if ((_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                    && (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                        , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis)))))
                {
                    // The temperature overlay row, labelled with String33.
                    AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor))
                        , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                  , SysConfigBusinessLogic
                                                                                                        .StaticTrendingOverlaySettings
                                                                                                        .TempValueAxisStyle))))
                        , ref yPos
                        , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String33", BLShared.CurrentUICulture));
                }
                // An RPM overlay, gated by the overlay's ShowRPMValueAxis setting.
                if ((_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.RPM)
                    && (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                        , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis)))))
                {
                    // The RPM overlay row, labelled with String34.
                    AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor))
                        , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                  , SysConfigBusinessLogic
                                                                                                        .StaticTrendingOverlaySettings
                                                                                                        .RPMValueAxisStyle))))
                        , ref yPos
                        , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String34", BLShared.CurrentUICulture));
                }
                // A mass flow overlay, gated by ShowMFLValueAxis. It is the last group tested for
                // each overlay before the loop moves to the next index.
                if ((_OverlayCategories[i].CategoryDetail.CategorySensor.SensorGroupType
                     == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                    && (Convert.ToBoolean(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                        , SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis)))))
                {
                    // The mass flow overlay row, labelled with String35.
                    AddLegendItem(g, Base_Classes.BLShared.ColorFromStored(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                            , SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor))
                        , ((DashStyle)(Convert.ToInt32(_ConfigManager.RetrieveGraphOverlaySetting(_OverlaySet
                                                                                                  , SysConfigBusinessLogic
                                                                                                        .StaticTrendingOverlaySettings
                                                                                                        .MFLValueAxisStyle))))
                        , ref yPos
                        , _OverlayCatPaths[i] + " -  " + _ResManager.GetString("String35", BLShared.CurrentUICulture));
                }
            }
        }

        /// <summary>
        /// Closes the dialog. Escape, handled in frmLegends_KeyDown, does the same.
        /// </summary>
        private void cmdClose_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Puts the legend bitmap on the clipboard and confirms with a message box whose text and
        /// caption come from the resources. A null bitmap, which means Load has not run, makes it
        /// return without copying anything or showing a message. The copy button and the Enter key
        /// both call it.
        /// </summary>
        private void CopyToClipboard()
        {
            try
            {
                if ((bmp == null))
                {
                    return;
                }
                // Clipboard.SetImage needs the calling thread to be in single-threaded apartment
                // mode, as the Windows Forms UI thread normally is. It places the whole image,
                // including the white background and every drawn row.
                Clipboard.SetImage(bmp);
                // The confirmation is shown only after SetImage returns, so it does not appear
                // when the copy throws.
                MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture)
                    , _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK
                    , MessageBoxIcon.Asterisk);
            }
            catch (Exception exc)
            {
                // Failures are wrapped in GARRALIAException, together with the form name and the
                // method name, and rethrown. The original exception is not passed as the inner
                // exception; only its message is kept.
                throw new GARRALIAException(exc.Message, "frmLegends", "CopyToClipboard()");
            }
        }
        #endregion
        #region Event Handler Region

        /// <summary>
        /// Calls CopyToClipboard and wraps any failure again under this handler's own name.
        /// CopyToClipboard already wraps its own errors, so what leaves here carries only the
        /// message text of that inner wrapper.
        /// </summary>
        private void cmdCopyClipboard_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                CopyToClipboard();
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmLegends", "cmdCopyClipboard_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The form receives keys before the focused button does, because the designer sets
        /// KeyPreview. Escape closes the form, and Return (the same key value as Enter) copies the
        /// image. Other keys are ignored.
        /// </summary>
        private void frmLegends_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.KeyCode == Keys.Escape))
                {
                    this.Close();
                }
                else if ((e.KeyCode == Keys.Return))
                {
                    CopyToClipboard();
                }
            }
            catch (Exception exc)
            {
                // Failures from Close or from the copy are wrapped under this handler's name, and
                // only their message text is passed on.
                throw new GARRALIAException(exc.Message, "frmLegends", "frmLegends_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        #endregion
    }
}
