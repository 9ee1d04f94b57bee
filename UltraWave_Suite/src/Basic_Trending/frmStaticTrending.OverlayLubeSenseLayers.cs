/*
 * Builds overlay curves on the form's ZedGraph control for one measurement node, with one method
 * per plotted quantity: LubeSense max RMS, peak, crest factor, grease quantity and vibration
 * acceleration RMS. Each method turns the rows of LayerData into time-stamped points with
 * tooltips, then reads axis colour, grid lines, optional Y maximum, dash style and width from the
 * passed settings list. It hands the points and both axis formats to Graph.AddCurve under a key
 * built from unit and pane. The form fields _IsXAxisSynchronized, _ShowOverlayAlarms and
 * _ShowOverlayEvents decide the key suffix and whether alarms and events are drawn on the same
 * pane. Failures are rethrown as GARRALIAException with the form and method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using MySql.Data.MySqlClient;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Event;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using ZedGraph;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Plots the USMaxRMS column of LayerData as one curve on pane PaneKey. It uses xAxisFormat
        /// as given and builds a Y axis from the LubeSenseMaxRMS entries in Settings. OverCategory
        /// supplies the sensor group for the unit and the parent node for tooltips and events, and
        /// it is passed to DrawAlarms. Each row becomes one point, in row order.
        /// </summary>
        private void AddOverlayLubeSenseMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                // settings is the same list object as Settings; every overlay setting below is
                // read through bl from this list.
                List<SysConfig> settings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string SensorUnit = string.Empty;
                PointPairList pointPairList = new PointPairList();

                // The unit comes from the sensor group of the category's sensor and feeds
                // tooltips, the axis title and the layer key. A null CategoryDetail or
                // CategorySensor raises NullReferenceException, which the catch below rethrows.
                SensorUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                // An empty LayerData gives an empty point list, but AddCurve is still called and
                // alarms and events are still drawn.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // double.MaxValue is ZedGraph's PointPair.Missing value. A row whose USMaxRMS
                    // cell is empty stays in the list but plots as a gap. DBNull.ToString() also
                    // returns an empty string, so null cells take this path too.
                    double maxrms = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        // A non-empty cell that is not numeric throws here, and the whole layer
                        // fails through the catch rather than skipping the row.
                        maxrms = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()]);
                    }

                    // Formatting the measure date to whole seconds and parsing it back drops any
                    // fractional part, so 12:30:15.750 becomes 12:30:15 for both the X value and
                    // the tooltip time.
                    DateTime dt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // XDate turns the DateTime into the double date value that ZedGraph plots on a
                    // date-type axis.
                    double xDate = new ZedGraph.XDate(dt);
                    string toolTip = string.Empty;
                    // The tooltip has four lines: the full path of the parent node, the localized
                    // label, the value with unit, and the trimmed time. A missing value shows here
                    // as double.MaxValue in text form. The path lookup runs once per row with the
                    // same ParentID.
                    toolTip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String24", BLShared.CurrentUICulture) + "\n" + maxrms.ToString() + " " + SensorUnit + "\n" + dt.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointPairList.Add(xDate, maxrms, toolTip);
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // In synchronized mode every layer with the same unit on the same pane gets one
                // shared key; for unit "U" on pane "P1" that is "U-P1". Otherwise the metric
                // suffix gives "U-P1-USMaxRMS", so each metric keeps its own key. The same string
                // is used as the axis key and the curve key.
                string LayerKey = SensorUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    LayerKey += "-USMaxRMS";

                yAxisFormat.Key = LayerKey;
                yAxisFormat.Title = _ResManager.GetString("String24", BLShared.CurrentUICulture) + " (" + SensorUnit + ")";
                // The axis colour and the curve colour both come from the same saved setting, so
                // the axis matches its curve. ColorFromStored gives an empty colour for a name it
                // does not know rather than throwing.
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisLineColor));
                // Grid-line flags are stored as integer text. ToInt32 followed by ToBoolean turns
                // "0" into false and any other number into true. Non-numeric text, including an
                // empty string, throws FormatException and is rethrown by the catch.
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisShowMinorGridLines)));

                // The Y maximum is optional. An empty setting leaves Max at the AxisFormat
                // default; otherwise the text is parsed as a double, so "50" sets Max to 50.
                if (bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSMaxYValue));
                }

                Color color = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisLineColor));
                // The stored style is an integer cast to DashStyle, so 0 gives Solid and 1 gives
                // Dash. The cast does not check the range.
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisStyle));
                // Line width is integer text parsed like the grid flags, so an empty setting
                // throws as well.
                int lineWidth = Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseMaxRMSAxisThikness));
                // Each call makes a new Graph wrapper over the shared zedGraphControl, so curves
                // from separate layer calls end up on the same control and are told apart by
                // PaneKey and LayerKey.
                Graph.Graph graph = new Graph.Graph(this.zedGraphControl);
                graph.AddCurve(
                    PaneKey,
                    LayerKey,
                    pointPairList,
                    xAxisFormat,
                    yAxisFormat,
                    SymbolType.XCross,
                    color,
                    lineWidth,
                    lineStyle);

                // Alarm markers are added only when X axes are synchronized and the overlay-alarm
                // option is on. FieldsOnTrigger.USMaxRMS selects the alarm field for this metric.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    // Events are looked up by the parent node ID, the same node whose path appears
                    // in the tooltips.
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Every exception from the body, including settings parse errors, reaches the
                // caller as GARRALIAException with the original message, the form name and this
                // method's signature text.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayLubeSenseMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        /// <summary>
        /// Follows the same steps as AddOverlayLubeSenseMaxRMSLayer, but plots the USPeak column
        /// using the LubeSenseRealPeak settings, label String25, key suffix "-USPeak" and alarm
        /// field USPeak.
        /// </summary>
        private void AddOverlayLubeSensePeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                List<SysConfig> settings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string SensorUnit = string.Empty;
                PointPairList pointPairList = new PointPairList();

                SensorUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // An empty USPeak cell leaves the point at the Missing value, so the curve
                    // shows a gap at that time.
                    double peak = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        peak = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()]);
                    }

                    // Parsing the date back from whole-second text drops fractional seconds, as in
                    // the max RMS layer.
                    DateTime dt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xDate = new ZedGraph.XDate(dt);
                    string toolTip = string.Empty;
                    toolTip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String25", BLShared.CurrentUICulture) + "\n" + peak.ToString() + " " + SensorUnit + "\n" + dt.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointPairList.Add(xDate, peak, toolTip);
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                string LayerKey = SensorUnit + "-" + PaneKey;

                // Without synchronized X axes the "-USPeak" suffix keeps this layer's key separate
                // from a max RMS layer with the same unit and pane.
                if (!_IsXAxisSynchronized)
                    LayerKey += "-USPeak";

                yAxisFormat.Key = LayerKey;
                yAxisFormat.Title = _ResManager.GetString("String25", BLShared.CurrentUICulture) + " (" + SensorUnit + ")";
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisShowMinorGridLines)));

                // An empty LubeSenseRealPeakMaxYValue leaves Max unset; any other value must parse
                // as a double.
                if (bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakMaxYValue));
                }

                Color color = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisLineColor));
                // The style integer maps straight onto DashStyle without a range check.
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisStyle));
                int lineWidth = Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRealPeakAxisThikness));
                Graph.Graph graph = new Graph.Graph(this.zedGraphControl);
                graph.AddCurve(
                    PaneKey,
                    LayerKey,
                    pointPairList,
                    xAxisFormat,
                    yAxisFormat,
                    SymbolType.XCross,
                    color,
                    lineWidth,
                    lineStyle);

                // Alarms for this layer use the USPeak trigger field and appear only in
                // synchronized mode with overlay alarms on.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayLubeSensePeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        /// <summary>
        /// Follows the same steps for the USCrestFactor column, using the LubeSenseCrestFac
        /// settings, label String26, key suffix "-USCrest" and alarm field USCrestFactor. Unlike
        /// the other layers, its axis title carries no unit.
        /// </summary>
        private void AddOverlayLubeSenseCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                List<SysConfig> settings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                // The unit is still fetched from the sensor group because the tooltip and layer
                // key use it, even though the axis title leaves it out.
                string SensorUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                PointPairList pointPairList = new PointPairList();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // An empty crest cell stays double.MaxValue and plots as a gap.
                    double crest = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        crest = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()]);
                    }

                    DateTime dt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xDate = new ZedGraph.XDate(dt);
                    string toolTip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String26", BLShared.CurrentUICulture) + "\n" + crest.ToString() + " " + SensorUnit + "\n" + dt.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointPairList.Add(xDate, crest, toolTip);
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // In synchronized mode this key equals that of any other layer on the pane with
                // the same sensor unit.
                string LayerKey = SensorUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    LayerKey += "-USCrest";

                yAxisFormat.Key = LayerKey;
                // Only the localized label is shown, without the " (unit)" part that the other
                // layers add.
                yAxisFormat.Title = _ResManager.GetString("String26", BLShared.CurrentUICulture);
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisShowMinorGridLines)));

                // An empty LubeSenseCrestFacMaxYValue leaves Max unset; other text must parse as a
                // double.
                if (bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacMaxYValue));
                }

                Color color = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisLineColor));
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisStyle));
                int lineWidth = Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseCrestFacAxisThikness));
                Graph.Graph graph = new Graph.Graph(this.zedGraphControl);
                graph.AddCurve(
                    PaneKey,
                    LayerKey,
                    pointPairList,
                    xAxisFormat,
                    yAxisFormat,
                    SymbolType.XCross,
                    color,
                    lineWidth,
                    lineStyle);

                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // Crest alarms use the USCrestFactor trigger field.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayLubeSenseCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        /// <summary>
        /// Plots the GreaseQty column using the LubeSenseGreaseQty settings and label String36. It
        /// takes its unit from SensorBusinessLogic.GreaseMeasureUnit() rather than the sensor
        /// group, and it draws events but no alarms.
        /// </summary>
        private void AddOverlayLubeSenseGreaseQtyLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                List<SysConfig> settings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                // No sensor group is read here, so OverCategory only supplies the parent node for
                // the tooltip path and events.
                string SensorUnit = SensorBusinessLogic.GreaseMeasureUnit();
                PointPairList pointPairList = new PointPairList();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // An empty GreaseQty cell leaves the point at the Missing value, which gives a
                    // gap in the curve.
                    double GreaseQty = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()].ToString() != string.Empty)
                    {
                        GreaseQty = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()]);
                    }

                    DateTime dt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xDate = new ZedGraph.XDate(dt);
                    string toolTip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String36", BLShared.CurrentUICulture) + "\n" + GreaseQty.ToString() + " " + SensorUnit + "\n" + dt.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointPairList.Add(xDate, GreaseQty, toolTip);
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();

                // Layers that share the grease unit and pane share this key in synchronized mode;
                // otherwise "-GreaseQty" is appended.
                string LayerKey = SensorUnit + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                    LayerKey += "-GreaseQty";

                yAxisFormat.Key = LayerKey;
                yAxisFormat.Title = _ResManager.GetString("String36", BLShared.CurrentUICulture) + " (" + SensorUnit + ")";
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisShowMinorGridLines)));

                // An empty LubeSenseGreaseQtyMaxYValue leaves Max unset; other text must parse as
                // a double.
                if (bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyMaxYValue));
                }

                Color color = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisLineColor));
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisStyle));
                int lineWidth = Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseGreaseQtyAxisThikness));
                Graph.Graph graph = new Graph.Graph(this.zedGraphControl);
                graph.AddCurve(
                    PaneKey,
                    LayerKey,
                    pointPairList,
                    xAxisFormat,
                    yAxisFormat,
                    SymbolType.XCross,
                    color,
                    lineWidth,
                    lineStyle);

                // There is no DrawAlarms call for this layer, so _ShowOverlayAlarms has no effect
                // on it. Events still need synchronized X axes.
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayLubeSenseGreaseQtyLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        /// <summary>
        /// Plots the VibAccRMS column using the VibAccRMS settings, label String27 and alarm field
        /// RMSAcceleration. Its unit is cut from the sensor group unit rather than taken whole.
        /// </summary>
        private void AddOverlayVibAccRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                List<SysConfig> settings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                PointPairList pointPairList = new PointPairList();
                string SensorUnit = string.Empty;
                // Only the text before the first '-' is used, so "A-B" gives "A", and a unit with
                // no '-' is used whole. This shortened unit feeds the tooltip, title and key, so
                // in synchronized mode the layer shares its key with any layer on the pane whose
                // unit is "A".
                SensorUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // An empty VibAccRMS cell stays double.MaxValue and is drawn as a gap.
                    double vibAccRMS = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()].ToString() != string.Empty)
                    {
                        vibAccRMS = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()]);
                    }

                    // The measure date is trimmed to whole seconds here too.
                    DateTime dt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xDate = new ZedGraph.XDate(dt);
                    string toolTip = string.Empty;
                    toolTip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\n" + vibAccRMS.ToString() + " " + SensorUnit + "\n" + dt.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointPairList.Add(xDate, vibAccRMS, toolTip);
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                string LayerKey = SensorUnit + "-" + PaneKey;
                yAxisFormat.Title = _ResManager.GetString("String27", BLShared.CurrentUICulture) + " (" + SensorUnit + ")";

                if (!_IsXAxisSynchronized)
                    LayerKey += "-VibAccRMS";

                yAxisFormat.Key = LayerKey;
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines)));

                // An empty VibAccRMSMaxYValue leaves Max unset; other text must parse as a double.
                if (bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue));
                }

                Color color = Base_Classes.BLShared.ColorFromStored(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor));
                // The style integer is cast to DashStyle unchecked, and the width below is integer
                // text.
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle));
                int lineWidth = Convert.ToInt32(bl.RetrieveGraphOverlaySetting(settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness));
                Graph.Graph graph = new Graph.Graph(this.zedGraphControl);
                graph.AddCurve(
                    PaneKey,
                    LayerKey,
                    pointPairList,
                    xAxisFormat,
                    yAxisFormat,
                    SymbolType.XCross,
                    color,
                    lineWidth,
                    lineStyle);

                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // Vibration alarms use the RMSAcceleration trigger field and appear only in
                    // synchronized mode with overlay alarms on.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Failures are wrapped like those of the other layers, with this method's message
                // text and signature string.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayVibAccRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
    }
}
