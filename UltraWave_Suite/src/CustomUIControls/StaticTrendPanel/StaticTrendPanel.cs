/*
 * Shows a static trend for one selected measurement node as a ProEssentials scientific graph, with
 * one overlapping Y axis per indicator. The constructor hooks LoadStaticTrend onto the selection
 * delegate and RefreshGraph onto the matrix panel's refresh delegate. Loading creates a
 * StaticTrendBusinessLogic holding curves, limit lines, events and overlay settings, and each
 * redraw runs CreateSimpleGraph and AddCustomMenu against that shared object. The graph's Overlay
 * menu item opens GraphOptions, writes the chosen layers into the business logic's settings lists
 * and redraws through RefreshGraph, which reads _GraphManager without a null check and so needs a
 * node loaded first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.Basic_Trending;
using UltraWave_Suite.SystemConfig;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Node;
using UltraWave_Suite.Base_Classes;
using Gigasoft.ProEssentials.EventArg;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// This class holds a static trend conditioning monitoring summary in graph form.
    /// </summary>
    public class StaticTrendPanel : UserControl
    {
        #region Variables
        /// <summary>
        /// Graph business logic
        /// </summary>
        private StaticTrendBusinessLogic _GraphManager;

        /// <summary>
        /// Designer components
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Trend graph control
        /// </summary>
        private Pesgo pesgo1;

        /// <summary>
        /// File name for the downloaded wav file
        /// </summary>
        private string m_wavFileName = string.Empty;

        /// <summary>
        /// List holding the multi-axis subset information
        /// </summary>
        private List<MultiAxisSubset> m_MultiAxisSubsetList = new List<MultiAxisSubset>();

        /// <summary>
        /// Processor string resource manager
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.customUIControls.StaticTrendPanel.StaticTrendStrings", System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        /// <summary>
        /// Construstor
        /// </summary>
        /// <param name="staticMeasurementSelectedDelegate">Delegate raised when a static measurement is selected</param>
        /// <param name="matrixPanel">Matrix panel requesting curve refreshes</param>
        public StaticTrendPanel(ref StaticMeasurementSelectedDelegate staticMeasurementSelectedDelegate, MatrixPanel.MatrixPanel matrixPanel)
        {
            // InitializeComponent runs before the handlers are attached, so pesgo1 exists by the
            // time either delegate can call into this control.
            InitializeComponent();
            // The delegate is passed by ref, so this += changes the caller's own delegate
            // variable; on a by-value parameter the handler would only be added to a local copy.
            staticMeasurementSelectedDelegate += LoadStaticTrend;
            // Redraw requests from the matrix panel go to RefreshGraph, which reuses the business
            // logic created by the last LoadStaticTrend call.
            matrixPanel.m_RefreshStaticTrendCurves += RefreshGraph;
        }

        /// <summary>
        /// Load the static trend graph
        /// </summary>
        /// <param name="staticMeasurementNode">Selected measurement node</param>
        private void LoadStaticTrend(Node.MeasurementNode staticMeasurementNode)
        {
            // The graph is reset before either branch, so selecting null leaves an empty, hidden
            // control rather than the previous node's trend.
            pesgo1.PeFunction.Reset();
            pesgo1.PeFunction.Reinitialize();

            if (staticMeasurementNode != null)
            {
                // A new business logic object is made for every selection, so curves, limit lines,
                // events and overlay choices all come from this node only.
                _GraphManager = new StaticTrendBusinessLogic(staticMeasurementNode);
                // LoadGraph fills the business logic's data before CreateSimpleGraph reads it, and
                // AddCustomMenu follows so the Overlay entry is set on the rebuilt graph.
                LoadGraph();
                CreateSimpleGraph();
                AddCustomMenu();
                pesgo1.PeLegend.Show = true;
                // ReinitializeResetImage applies the property values set above and rebuilds the
                // image; Invalidate then has the control repaint it.
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Invalidate();
                pesgo1.Visible = true;
            }
            else
            {
                pesgo1.Visible = false;
            }
        }

        /// <summary>
        /// Load the graph
        /// </summary>
        private bool LoadGraph()
        {
            // Returns false, loading nothing, when the business logic's node check fails;
            // otherwise loads with the indicator argument null.
            if (!_GraphManager.VerifyMeasurementNodes())
            {
                return false;
            }

            _GraphManager.LoadGraph(false, true, null);

            return true;
        }

        /// <summary>
        /// Refresh the static trend graph
        /// </summary>
        /// <param name="indicator">Criteria field</param>
        private void RefreshGraph(AlarmBusinessLogic.FieldsOnTrigger? indicator)
        {
            // Axis groupings and the business logic's curve and line lists are cleared before
            // reloading, so CreateSimpleGraph builds only from what this LoadGraph call leaves in
            // them.
            pesgo1.PeFunction.Reset();
            pesgo1.PeGrid.MultiAxesSubsets.Clear();
            pesgo1.PeGrid.OverlapMultiAxes.Clear();
            _GraphManager.CurveList.Clear();
            _GraphManager.HorizontalLineList.Clear();
            // Unlike the first load, the node check is skipped, the second flag is false, and the
            // indicator from the caller is passed through; the overlay path passes null.
            _GraphManager.LoadGraph(false, false, indicator);
            CreateSimpleGraph();
            AddCustomMenu();
            pesgo1.PeLegend.Show = true;
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Invalidate();
            pesgo1.Visible = true;
        }

        /// <summary>
        /// Add a custom menu to the graph.
        /// </summary>
        private void AddCustomMenu()
        {
            // Entry 0 is a bare "|" and entry 1 is "Overlay", both placed at the bottom of the
            // context menu.
            pesgo1.PeUserInterface.Menu.CustomMenuText[0] = "|";
            pesgo1.PeUserInterface.Menu.CustomMenuText[1] = "Overlay";
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[0] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[1] = CustomMenuLocation.Bottom;
        }

        /// <summary>
        /// Launch the overlay options UI when right clicking the graph
        /// and selecting the overlay menu item.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Event arguments</param>
        private void Pesgo1_PeCustomMenu(object sender, CustomMenuEventArgs e)
        {
            // Only index 1 is handled, matching where AddCustomMenu put "Overlay"; reordering the
            // menu entries needs this index changed with them.
            if (e.MenuIndex == 1)
            {
                Overlay();
            }
        }

        /// <summary>
        /// Load graph overlay options
        /// </summary>
        private void Overlay()
        {
            try
            {                
                // The dialog is seeded with the current main and overlay categories, and
                // ShowDialog blocks until the user closes it.
                GraphOptions overlayOptions = new GraphOptions(_GraphManager.MainCategory, _GraphManager.OverlayCategoryList);
                overlayOptions.ShowDialog();
                // Nothing is written unless the dialog reports completion and at least one overlay
                // ID was chosen; cancelling keeps the current overlays and graph.
                if (overlayOptions.GetCurrentStatus == BLShared.UIStatus.Completted && overlayOptions.OverlayIDs.Count > 0)
                {
                    SysConfigBusinessLogic logic = new SysConfigBusinessLogic();
                    NodeBusinessLogic businessLogic = new NodeBusinessLogic();
                    // The overlay list is replaced by the categories for the chosen IDs, in the
                    // order RetrieveCategories returns them, and that order decides which settings
                    // list each one uses.
                    _GraphManager.OverlayCategoryList = businessLogic.RetrieveCategories(overlayOptions.OverlayIDs.ToArray());

                    for (int i = 0; i < _GraphManager.OverlayCategoryList.Count; i++)
                    {
                        List<SysConfig> sysConfigList = null;

                        // Only positions 0, 1 and 2 map to a settings list; a fourth or later
                        // category leaves sysConfigList null and is skipped by the check below.
                        switch (i)
                        {
                            case 0:
                                sysConfigList = _GraphManager.OverlayOneSettings;
                                break;
                            case 1:
                                sysConfigList = _GraphManager.OverlayTwoSettings;
                                break;
                            case 2:
                                sysConfigList = _GraphManager.OverlayThreeSettings;
                                break;
                        }
                        
                        if (sysConfigList != null)
                        {
                            // The LubeSense test comes before the sensor group tests, so a
                            // LubeSense sensor gets only the lube settings whatever its group.
                            // Each flag is stored as "1" or "0" through Convert.ToInt32(bool); for
                            // example ShowLubeSenseRMSLayer false is written as "0".
                            if(_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.IsLubeSense)
                            {
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseRMSAxis, Convert.ToInt32(overlayOptions.ShowLubeSenseRMSLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseMaxRMSAxis, Convert.ToInt32(overlayOptions.ShowLubeSenseMaxRMSLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseRealPeakAxis, Convert.ToInt32(overlayOptions.ShowLubeSensePeakLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseCrestFacAxis, Convert.ToInt32(overlayOptions.ShowLubeSenseCrestLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowLubeSenseGreaseQtyAxis, Convert.ToInt32(overlayOptions.ShowLubeSenseGreaseQtyLayer).ToString());
                            }
                            else if(_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                            {
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(overlayOptions.ShowUSRMSLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(overlayOptions.ShowUSMaxRMSLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(overlayOptions.ShowUSPeakLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(overlayOptions.ShowUSCrestLayer).ToString());
                            }
                            else if (_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                            {
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis, Convert.ToInt32(overlayOptions.ShowVibAccRMSLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis, Convert.ToInt32(overlayOptions.ShowVibAccPeakLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis, Convert.ToInt32(overlayOptions.ShowVibAccCrestLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis, Convert.ToInt32(overlayOptions.ShowVibVeloRMSLayer).ToString());
                            }
                            else if (_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                            {
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis, Convert.ToInt32(overlayOptions.ShowHumDryTempLayer).ToString());
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis, Convert.ToInt32(overlayOptions.ShowHumRelLayer).ToString());
                            }
                            else if (_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                            {
                                // Temperature, RPM and mass flow each have one value axis, always
                                // written as "1" whatever was ticked in the dialog.
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis, Convert.ToInt32(true).ToString());
                            }
                            else if (_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
                            {
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis, Convert.ToInt32(true).ToString());
                            }
                            else if (_GraphManager.OverlayCategoryList[i].CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                            {
                                logic.UpdateStaticTrendingOverlayGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis, Convert.ToInt32(true).ToString());
                            }
                        }
                    }

                    // Redraws with no indicator so the updated overlay settings show; this only
                    // runs after the loop finishes without an exception.
                    RefreshGraph(null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, category lookup or settings update is shown with
                // a caption from the String15 resource and logged; settings already written stay
                // written and no redraw happens.
                MessageBox.Show(ex.Message,_ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        #region Graph Creation
        /// <summary>
        /// Create a trend graph using the passed in series and values.
        /// </summary>
        private void CreateSimpleGraph()
        {
            // Pushes the business logic's curves, limit lines and events into pesgo1 and sets its
            // look. The data loop writes MaxSize points per curve for every curve, so SubSetNb has
            // to cover the number of curves in CurveList.
            pesgo1.PePlot.Option.BarGlassEffect = true;
            pesgo1.PePlot.Option.AreaBevelStyle = BevelStyle.MediumSmooth;
            pesgo1.PePlot.Option.SplineBevelStyle = SplineBevelStyle.MediumSmooth;
            pesgo1.PePlot.Option.PointGradientStyle = PlotGradientStyle.VerticalAscentInverse;
            pesgo1.PeColor.PointBorderColor = Color.FromArgb(100, 0, 0, 0);
            pesgo1.PePlot.Option.LineSymbolThickness = 3;
            pesgo1.PePlot.Option.AreaBorder = 1;
            pesgo1.PeUserInterface.Dialog.AllowSvgExport = true;
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PeData.Subsets = _GraphManager.SubSetNb;
            pesgo1.PeData.Points = _GraphManager.MaxSize;
            // X values are doubles read as dates, the same OLE Automation scale the event lines
            // use through ToOADate.
            pesgo1.PeData.DateTimeMode = true;
            pesgo1.PeData.UsingXDataii = true;
            pesgo1.PeGrid.Option.MonthLabelType = MonthLabelType.UP_TO_EIGHT_CHARACTERS;
            pesgo1.PeGrid.Option.YearMonthDayPrompt = YearMonthDayPrompt.ALWAYS;
            pesgo1.PeGrid.Option.YearMonthDayStyle = YearMonthDayStyle.MONTH_ALWAYS_DAY_FIRST_OF_MONTH_YEAR_JAN1;
            // -999 marks empty X and Y points; the same values are passed by ref to PEvsetEx
            // below.
            double nullValueDbl = -999.0;
            float nullValueF = -999;
            pesgo1.PeData.NullDataValueX = nullValueDbl;
            pesgo1.PeData.NullDataValue = nullValueDbl;
            int startIndex = 0;
            // The list is a field reused by every redraw, so it is emptied before being rebuilt.
            m_MultiAxisSubsetList.Clear();

            // Sorting by Indicator makes curves that share an indicator consecutive, and OrderBy
            // is stable so they keep their original order; each Y axis then owns one contiguous
            // run of subsets.
            List<Curve> curveList = _GraphManager.CurveList.OrderBy(curve => curve.Indicator).ToList();

            // Counts curves per indicator in order of first appearance; indicators A, B, A sort to
            // A, A, B and give [{A,2},{B,1}].
            for (int i = 0; i < curveList.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < m_MultiAxisSubsetList.Count; j++)
                {
                    if (m_MultiAxisSubsetList[j].indicator == curveList[i].Indicator)
                    {
                        m_MultiAxisSubsetList[j].yAxisNumber = m_MultiAxisSubsetList[j].yAxisNumber + 1;
                        found = true;
                        break;
                    }                    
                }

                if (found == false)
                {
                    MultiAxisSubset subset = new MultiAxisSubset();
                    subset.indicator = curveList[i].Indicator;
                    subset.yAxisNumber = 1;
                    m_MultiAxisSubsetList.Add(subset);
                }
            }

            AlarmBusinessLogic.FieldsOnTrigger? lastFieldsOnTrigger = null;
            int curveAxis = -1;
            for (int i = 0; i < curveList.Count; i++)
            {
                // Each curve's X and Y arrays go into one flat buffer starting at startIndex,
                // MaxSize values per curve; with MaxSize 50, curve 0 fills 0–49 and curve 2 starts
                // at 100.
                Api.PEvsetEx(pesgo1.PeSpecial.HObject, 3013, startIndex, _GraphManager.MaxSize, curveList[i].XData.ToArray(), ref nullValueDbl);
                Api.PEvsetEx(pesgo1.PeSpecial.HObject, 2140, startIndex, _GraphManager.MaxSize, curveList[i].YData.ToArray(), ref nullValueF);
                startIndex = startIndex + _GraphManager.MaxSize;
                // A curve with the same indicator as the one before stays on the current axis. A
                // new indicator moves to the next axis and gives it the title and colour of that
                // group's first curve, so axis k lines up with entry k of m_MultiAxisSubsetList.
                pesgo1.PeGrid.WorkingAxis = curveAxis;
                if (curveList[i].Indicator != lastFieldsOnTrigger)
                {
                    curveAxis++;
                    lastFieldsOnTrigger = curveList[i].Indicator;
                    pesgo1.PeGrid.WorkingAxis = curveAxis;
                    pesgo1.PeGrid.Option.ShowTickMarkY = ShowTickMarks.BOTH;
                    pesgo1.PeGrid.Option.ShowTickMarkX = ShowTickMarks.BOTH;
                    pesgo1.PeString.YAxisLabel = curveList[i].YAxisTitle;
                    pesgo1.PeColor.YAxis = curveList[i].LineColor;
                }
                // Colour and legend label are set per curve, by its position in the sorted list,
                // not in CurveList.
                pesgo1.PeColor.SubsetColors[i] = curveList[i].LineColor;
                pesgo1.PePlot.Method = SGraphPlottingMethod.PointsPlusLine;
                pesgo1.PeString.SubsetLabels[i] = curveList[i].ToString();
            }

            for (int i = 0; i < m_MultiAxisSubsetList.Count; i ++)
            {
                // Each axis gets its curve count; counts [2,1] put subsets 0–1 on axis 0 and
                // subset 2 on axis 1.
                pesgo1.PeGrid.MultiAxesSubsets[i] = m_MultiAxisSubsetList[i].yAxisNumber;
            }

            // Setting the first overlap entry to the axis count draws all axes over one shared
            // plotting area instead of stacking them.
            pesgo1.PeGrid.OverlapMultiAxes[0] = m_MultiAxisSubsetList.Count;

            //Annotation horizontal alarm limit line
            pesgo1.PeAnnotation.Show = true;
            for (int i = 0; i < _GraphManager.HorizontalLineList.Count; i++)
            {
                // Each limit line is bound to the Y axis number stored with it, so its YValue is
                // read on that axis's scale.
                int axis = _GraphManager.HorizontalLineList[i].YAxisNumber;

                pesgo1.PeAnnotation.Line.YAxis[i] = _GraphManager.HorizontalLineList[i].YValue;
                pesgo1.PeAnnotation.Line.YAxisType[i] = LineAnnotationType.ThinSolid;
                pesgo1.PeAnnotation.Line.YAxisColor[i] = _GraphManager.HorizontalLineList[i].LineColor;
                pesgo1.PeAnnotation.Line.YAxisAxis[i] = axis;
            }

            //Annotation vertical event date line
            SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
            List<SysConfig> generalSetting = _GraphManager.GeneralSettings;
            // Every event line uses one colour, taken by name from the general settings; a name
            // that ColorFromStored does not know gives a colour whose ARGB components are all zero.
            Color defaultEventColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingDefaultSetting(generalSetting, SysConfigBusinessLogic.StaticTrendingDefaults.EventColor));
            for (int i = 0; i < _GraphManager.EventList.Count; i++)
            {
                Event.Event evt = _GraphManager.EventList[i];
                DateTime eventDate;

                // Converting the time to a string and back, then through "dd/MMM/yyyy", drops the
                // time of day, and both parses use the current culture; an event at 14:30 is drawn
                // at midnight of its date.
                DateTime eventDateTime = evt.EventDateTime;
                eventDateTime = Convert.ToDateTime(eventDateTime.ToString());
                eventDate = Convert.ToDateTime(eventDateTime.ToString("dd/MMM/yyyy"));

                // ToOADate puts the line on the same double date scale as the curves' X data.
                pesgo1.PeAnnotation.Line.XAxis[i] = eventDate.ToOADate();
                pesgo1.PeAnnotation.Line.XAxisType[i] = LineAnnotationType.ThinSolid;
                pesgo1.PeAnnotation.Line.XAxisColor[i] = defaultEventColor;
                pesgo1.PeAnnotation.Line.XAxisText[i] = "|t" + evt.EventDescription;
            }

            // Everything from here on sets appearance, interaction and export defaults and does
            // not depend on the data.
            pesgo1.PePlot.DataShadows = DataShadows.Shadows;
            pesgo1.PeUserInterface.Allow.FocalRect = false;
            pesgo1.PeGrid.LineControl = GridLineControl.Both;
            pesgo1.PeGrid.Style = GridStyle.Dot;
            pesgo1.PePlot.Allow.Ribbon = true;
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.FramedRect;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingY = true;
            pesgo1.PeFont.MainTitle.Font = "Verdana";
            pesgo1.PeFont.MainTitle.Bold = false;
            pesgo1.PeFont.SizeGlobalCntl = ((float)1.0);
            pesgo1.PeString.MainTitle = "";
            pesgo1.PeString.SubTitle = "";
            pesgo1.PeString.XAxisLabel = "";
            pesgo1.PeLegend.SimplePoint = true;
            pesgo1.PeLegend.SimpleLine = true;
            pesgo1.PeLegend.Style = LegendStyle.OneLineTopOfAxis;

            pesgo1.PeFont.Fixed = true;
            pesgo1.PeColor.BitmapGradientMode = true;
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;

            pesgo1.PePlot.Option.GradientBars = 8;
            pesgo1.PePlot.Option.LineShadows = true;
            pesgo1.ForeColor = Color.Black;
            pesgo1.PeFont.Label.Bold = true;
            pesgo1.PeFont.Label.Font = "Arial";            
            
            pesgo1.PeConfigure.TextShadows = TextShadows.NoShadows;
            pesgo1.PeColor.Text = Color.Black;
            pesgo1.PeData.Precision = DataPrecision.OneDecimal;
            pesgo1.PeLegend.Show = true;
            pesgo1.PePlot.MarkDataPoints = false;
            pesgo1.PeConfigure.ImageAdjustLeft = 20;
            pesgo1.PeConfigure.ImageAdjustRight = 20;
            pesgo1.PeConfigure.ImageAdjustTop = 10;
            pesgo1.PeSpecial.DpiX = 600;
            pesgo1.PeSpecial.DpiY = 600;
            // The export dialog defaults to a JPEG sent to the clipboard, 1280 by 768 at 300 dpi.
            pesgo1.PeUserInterface.Dialog.ExportSizeDef = ExportSizeDef.NoSizeOrPixel;
            pesgo1.PeUserInterface.Dialog.ExportTypeDef = ExportTypeDef.Jpeg;
            pesgo1.PeUserInterface.Dialog.ExportDestDef = ExportDestDef.Clipboard;
            pesgo1.PeUserInterface.Dialog.ExportUnitXDef = "1280";
            pesgo1.PeUserInterface.Dialog.ExportUnitYDef = "768";
            pesgo1.PeUserInterface.Dialog.ExportImageDpi = 300;
            pesgo1.PeUserInterface.Dialog.AllowSvgExport = true;
            pesgo1.PeConfigure.RenderEngine = RenderEngine.Direct2D;
            pesgo1.PeConfigure.AntiAliasGraphics = true;
            pesgo1.PeConfigure.AntiAliasText = true;
            pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;
            // Most built-in menu items are hidden; only the plot method item stays, limited by the
            // two Allow settings below to points plus line or points plus spline.
            pesgo1.PeUserInterface.Menu.ViewingStyle = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.BorderType = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.FontSize = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.DataPrecision = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.DataShadow = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridBold = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridInFront = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridLine = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridBands = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.CustomizeDialog = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.MarkDataPoints = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.PlotMethod = MenuControl.Show;
            pesgo1.PePlot.Allow.PointsPlusSpline = true;
            pesgo1.PePlot.Allow.PointsPlusLine = true;
            pesgo1.PeSpecial.AutoImageReset = true;
        }
        #endregion 

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; pesgo1 is in Controls and is disposed
            // by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticTrendPanel));
            this.pesgo1 = new Gigasoft.ProEssentials.Pesgo();
            this.SuspendLayout();
            // 
            // pesgo1
            // 
            resources.ApplyResources(this.pesgo1, "pesgo1");
            this.pesgo1.Name = "pesgo1";
            this.pesgo1.PeCustomMenu += new Gigasoft.ProEssentials.Pesgo.CustomMenuEventHandler(this.Pesgo1_PeCustomMenu);
            // 
            // StaticTrendPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pesgo1);
            this.DoubleBuffered = true;
            this.Name = "StaticTrendPanel";
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// One entry per distinct indicator, built in the same sorted order as the curves, so an
        /// entry's position in m_MultiAxisSubsetList is its Y axis index.
        /// </summary>
        private class MultiAxisSubset
        {
            /// <summary>
            /// Grouping key: all curves with this indicator share one Y axis.
            /// </summary>
            public AlarmBusinessLogic.FieldsOnTrigger indicator;
            /// <summary>
            /// Despite its name, this holds how many curves sit on the axis; it starts at 1 and
            /// goes up by one for each further curve with the same indicator.
            /// </summary>
            public int yAxisNumber;
        }
    }
}
