/*
 * These methods turn a DataTable of timed measurements into ultrasonic overlay curves on the
 * form's ZedGraph control, one method per metric: RMS, max RMS, peak, crest factor and LubeSense
 * RMS. Each follows the same path. It reads the unit of the category's sensor group and builds a
 * PointPairList with one (time, value, tooltip) point per row. It then fills a Y AxisFormat from
 * the caller's overlay settings and passes the points and axis to Graph.Graph.AddCurve. They share
 * the form fields _IsXAxisSynchronized, _ShowOverlayAlarms, _ShowOverlayEvents, _ResManager and
 * zedGraphControl. The synchronization flag decides both the Y axis key suffix and whether alarms
 * and events are drawn, always after the curve is added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using ZedGraph;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region Process Overlay

        #region ZedGraph Add Axis And Curve Methods

        /// <summary>
        /// Builds one ultrasonic RMS overlay curve on the pane PaneKey from LayerData, with one
        /// point per row, and styles its Y axis from the USRMS overlay settings. When time axes are
        /// synchronized, it can also add alarm and event markers for that pane. Any failure is
        /// rethrown as GARRALIAException carrying only the original message.
        /// </summary>
        private void AddOverlayUSRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
                                          MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                // In this method the business object is used only through
                // RetrieveGraphOverlaySetting, which is handed the caller's Settings list with
                // each overlay setting key.
                SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();

                // This copies the reference, not the list, so GraphSettings and Settings are the
                // same list object.
                List<SysConfig> GraphSettings = Settings;

                // Supplies the node path that opens every tooltip label built in the loop below.
                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();

                UltraWave_Suite.Sensor.SensorBusinessLogic objSBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                // Filled with one point per row of LayerData, in the table's row order; nothing
                // here sorts the points by time.
                PointPairList YaxisData = new PointPairList();
                string YaxisUnit = string.Empty;
                // The unit appears in three places: every tooltip, the axis title and the axis
                // key. Convert.ToInt32 throws on a SensorGroupID that is not numeric, and that
                // exception lands in the catch at the end.
                YaxisUnit = objSBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                #region Y Axis PointPairList
                // An empty LayerData gives an empty point list, but the axis is still built and
                // AddCurve is still called, so the pane still gets the axis and an empty curve.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // A row whose USRMS cell prints as empty (a DBNull cell does) keeps
                    // double.MaxValue. ZedGraph uses that value as PointPair.Missing, so the row
                    // keeps its time but is treated as a missing point. Its tooltip text still
                    // shows the number.
                    double USRMS = double.MaxValue;
                    // Graph Y Axis Data
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        USRMS = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()]);
                    }
                    // Graph X Axis Data
                    DateTime xAxisMeasuredDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // The line above formats MeasureDate to whole seconds and parses it back, so a
                    // time such as 10:15:30.750 becomes 10:15:30. XDate then turns it into
                    // ZedGraph's double day number, which is the X coordinate.
                    double xAxisMeasuredDateData = new XDate(xAxisMeasuredDate);

                    // Create the label string to hold Nodepath and value
                    string tooltipLabel = string.Empty;
                    // The label has four lines: the full path of the parent node, the localized
                    // metric name, the value with its unit, and the measured time. The path lookup
                    // repeats for every row even though ParentID stays the same, so that first
                    // line is identical on all points.
                    tooltipLabel = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                                   _ResManager.GetString("String20", Base_Classes.BLShared.CurrentUICulture) + "\n"
                                   + USRMS.ToString() + " " + YaxisUnit + "\n" + xAxisMeasuredDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // The label is stored as the point's Tag, next to its X time and Y value.
                    YaxisData.Add(xAxisMeasuredDateData, USRMS, tooltipLabel);
                }
                #endregion

                #region Y Axis
                // A fresh AxisFormat per call; any property not set below keeps that type's
                // default, including Max when no maximum is configured.
                Graph.Graph.AxisFormat USRMS_YAxis = new Graph.Graph.AxisFormat();
                // With unit "u" and pane "A" the key is "u-A". Layers with the same unit on the
                // same pane therefore produce the same key when time axes are synchronized.
                string YAxisKey = YaxisUnit + "-" + PaneKey;
                USRMS_YAxis.Title = _ResManager.GetString("String20", Base_Classes.BLShared.CurrentUICulture) + " (" + YaxisUnit + ")";
                // Without synchronization the metric name is appended, for example "u-A-USRMS", so
                // this layer's key differs from those of the other metrics on that pane.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == false)
                {
                    YAxisKey += "-USRMS";
                }
                USRMS_YAxis.Key = YAxisKey;
                // The colour is read from the overlay settings list; the same setting is read
                // again below for the curve.
                USRMS_YAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor));
                // The stored value is integer text: Convert.ToInt32 then Convert.ToBoolean maps
                // "0" to false and any other number to true. Non-numeric text throws.
                USRMS_YAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines)));
                USRMS_YAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines)));
                // An empty setting leaves Max unset; otherwise it must parse as a double or the
                // layer fails.
                if (objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue) != string.Empty)
                {
                    USRMS_YAxis.Max = Convert.ToDouble(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue));
                }
                // The curve reuses the axis line colour setting, so the curve and its axis are
                // always drawn in the same colour. ColorFromStored does not throw on an unknown
                // name; it returns a colour that is not a known colour.
                Color CurveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor));
                // The stored integer is cast straight to DashStyle without a range check. In
                // System.Drawing.Drawing2D, 0 is Solid, 1 Dash, 2 Dot, 3 DashDot, 4 DashDotDot and
                // 5 Custom.
                DashStyle CurveAxisStyle = (DashStyle)Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle));
                // Pen width for the curve, taken as a whole number from the setting text.
                int Thickness = Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness));
                #endregion

                // Wraps the form's zedGraphControl for this one call; the wrapper is not kept
                // after the method returns.
                Graph.Graph objZedGraph = new Graph.Graph(zedGraphControl);
                // The pane and Y axis are picked by PaneKey and YAxisKey; every point is marked
                // with an XCross symbol in the curve colour, width and dash style read above.
                objZedGraph.AddCurve(PaneKey,
                                     YAxisKey,
                                     YaxisData,
                                     xAxisFormat,
                                     USRMS_YAxis,
                                     SymbolType.XCross,
                                     CurveColor,
                                     Thickness,
                                     CurveAxisStyle);

                // Alarm and event markers are drawn only with synchronized time axes, and only
                // after the curve has been added.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == true)
                {
                    if (Convert.ToBoolean(_ShowOverlayAlarms) == true)
                    {
                        // Alarm markers are asked for on the USRMS trigger field of this category.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                    }
                    if (Convert.ToBoolean(_ShowOverlayEvents) == true)
                    {
                        // Events are looked up by the parent node ID, not by metric. Every overlay
                        // layer of the same node on a pane, with events shown, therefore draws the
                        // same events.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception err)
            {
                // Only err.Message goes into the new exception; the inner exception and its stack
                // trace are not passed on. The two strings name the form and a method signature.
                throw new GARRALIAException(err.Message,
                                       "frmStaticTrending",
                                       "AddOverlayUSRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the ultrasonic max RMS overlay in the same steps as AddOverlayUSRMSLayer. It
        /// differs in the USMaxRMS column, the String24 label and title, the USMaxRMS settings
        /// keys, the "-USMaxRMS" key suffix and the USMaxRMS alarm field.
        /// </summary>
        private void AddOverlayUSMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
                                           MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> GraphSettings = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();

                UltraWave_Suite.Sensor.SensorBusinessLogic objSBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                string YaxisUnit = string.Empty;
                PointPairList YaxisData = new PointPairList();
                // The unit again comes from the category's sensor group, so this layer and the RMS
                // layer of the same category share a unit and, when synchronized, an axis key.
                YaxisUnit = objSBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                #region Y Axis PointPairList

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Empty cells keep double.MaxValue, the ZedGraph missing value, as in the RMS
                    // layer.
                    double USMaxRMS = double.MaxValue;
                    // Graph Y Axis Data
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        // A non-numeric cell throws here and ends the whole layer in the catch
                        // below.
                        USMaxRMS = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()]);
                    }
                    // Graph X Axis Data
                    DateTime xAxisMeasuredDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xAxisMeasuredDateData = new XDate(xAxisMeasuredDate);

                    // Create the label string to hold Nodepath and value
                    string tooltipLabel = string.Empty;
                    // The tooltip layout matches the RMS layer; only the localized name (String24)
                    // and the value differ.
                    tooltipLabel = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                                   _ResManager.GetString("String24", Base_Classes.BLShared.CurrentUICulture) + "\n"
                                   + USMaxRMS.ToString() + " " + YaxisUnit + "\n" + xAxisMeasuredDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    YaxisData.Add(xAxisMeasuredDateData, USMaxRMS, tooltipLabel);
                }
                #endregion

                #region Y Axis
                Graph.Graph.AxisFormat USMaxRMS_YAxis = new Graph.Graph.AxisFormat();
                string YAxisKey = YaxisUnit + "-" + PaneKey;
                // With unit "u" and pane "A" the unsynchronized key is "u-A-USMaxRMS"; when
                // synchronized it is "u-A", the same key as the RMS layer's.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == false)
                {
                    YAxisKey += "-USMaxRMS";
                }
                USMaxRMS_YAxis.Key = YAxisKey;
                // Title is the localized name plus the unit in brackets, for example "(u)".
                USMaxRMS_YAxis.Title = _ResManager.GetString("String24", Base_Classes.BLShared.CurrentUICulture) + " (" + YaxisUnit + ")";
                USMaxRMS_YAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor));
                // The grid flags follow the same integer-to-bool rule: "0" is off, any other
                // number is on.
                USMaxRMS_YAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines)));
                USMaxRMS_YAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines)));
                // No Max is set when the USMaxRMSMaxYValue setting is empty.
                if (objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue) != string.Empty)
                {
                    USMaxRMS_YAxis.Max = Convert.ToDouble(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue));
                }
                // The curve colour comes from the same USMaxRMS line-colour setting as the axis
                // line.
                Color CurveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor));
                // The integer is cast to DashStyle without validation, as in the RMS layer.
                DashStyle CurveAxisStyle = (DashStyle)Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle));
                int Thickness = Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness));
                #endregion

                Graph.Graph objZedGraph = new Graph.Graph(zedGraphControl);
                // Same AddCurve call shape as the other layers; only the key, points and styling
                // values change.
                objZedGraph.AddCurve(PaneKey,
                                     YAxisKey,
                                     YaxisData,
                                     xAxisFormat,
                                     USMaxRMS_YAxis,
                                     SymbolType.XCross,
                                     CurveColor,
                                     Thickness,
                                     CurveAxisStyle);

                // Markers are skipped entirely when time axes are not synchronized.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == true)
                {
                    if (Convert.ToBoolean(_ShowOverlayAlarms) == true)
                    {
                        // Alarms are requested on the USMaxRMS trigger field of this category.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                    }
                    if (Convert.ToBoolean(_ShowOverlayEvents) == true)
                    {
                        // Events are again per parent node, shared with the other layers of that
                        // node.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception err)
            {
                // Rethrown with only the message, the form name and a signature string.
                throw new GARRALIAException(err.Message,
                                       "frmStaticTrending",
                                       "AddOverlayUSMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the ultrasonic peak overlay from the USPeak column in the same steps as
        /// AddOverlayUSRMSLayer. Its axis and curve styling come from the USRealPeak settings keys,
        /// and its label is String25.
        /// </summary>
        private void AddOverlayUSPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
                                         MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> GraphSettings = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();

                UltraWave_Suite.Sensor.SensorBusinessLogic objSBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                string YaxisUnit = string.Empty;
                PointPairList YaxisData = new PointPairList();
                // Sensor-group unit for tooltips, axis title and key.
                YaxisUnit = objSBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                #region Y Axis PointPairList

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // double.MaxValue stays for empty USPeak cells, so those rows become missing
                    // points.
                    double USPeak = double.MaxValue;
                    // Graph Y Axis Data
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        USPeak = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()]);
                    }
                    // Graph X Axis Data
                    DateTime xAxisMeasuredDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // X is the whole-second measured time as an XDate day number.
                    double xAxisMeasuredDateData = new XDate(xAxisMeasuredDate);

                    // Create the label string to hold Nodepath and value
                    string tooltipLabel = string.Empty;
                    // Four-line tooltip: node path, String25 name, value with unit, and time.
                    tooltipLabel = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                                   _ResManager.GetString("String25", Base_Classes.BLShared.CurrentUICulture) + "\n"
                                   + USPeak.ToString() + " " + YaxisUnit + "\n" + xAxisMeasuredDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // The label travels as the point's Tag.
                    YaxisData.Add(xAxisMeasuredDateData, USPeak, tooltipLabel);
                }
                #endregion

                #region Y Axis
                Graph.Graph.AxisFormat USPeak_YAxis = new Graph.Graph.AxisFormat();
                string YAxisKey = YaxisUnit + "-" + PaneKey;
                // When unsynchronized the suffix is "-USPeak", which matches the column name, not
                // the USRealPeak settings names.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == false)
                {
                    YAxisKey += "-USPeak";
                }
                USPeak_YAxis.Key = YAxisKey;
                USPeak_YAxis.Title = _ResManager.GetString("String25", Base_Classes.BLShared.CurrentUICulture) + " (" + YaxisUnit + ")";
                // The settings keys used from here on are the USRealPeak ones, while the data
                // column and alarm field are USPeak.
                USPeak_YAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor));
                USPeak_YAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines)));
                USPeak_YAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines)));
                // Max applies only when USRealPeakMaxYValue is not empty.
                if (objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue) != string.Empty)
                {
                    USPeak_YAxis.Max = Convert.ToDouble(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue));
                }
                // The curve colour reuses the USRealPeak axis line-colour setting.
                Color CurveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor));
                // The integer is cast to DashStyle unchecked; 0 gives Solid.
                DashStyle CurveAxisStyle = (DashStyle)Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle));
                // Curve width comes from the USRealPeakAxisThikness setting.
                int Thickness = Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness));
                #endregion

                Graph.Graph objZedGraph = new Graph.Graph(zedGraphControl);
                // The curve goes on the axis keyed by YAxisKey on pane PaneKey.
                objZedGraph.AddCurve(PaneKey,
                                     YAxisKey,
                                     YaxisData,
                                     xAxisFormat,
                                     USPeak_YAxis,
                                     SymbolType.XCross,
                                     CurveColor,
                                     Thickness,
                                     CurveAxisStyle);

                // Markers only with synchronized time axes.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == true)
                {
                    if (Convert.ToBoolean(_ShowOverlayAlarms) == true)
                    {
                        // Alarms are requested on the USPeak trigger field.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                    }
                    if (Convert.ToBoolean(_ShowOverlayEvents) == true)
                    {
                        // Events are drawn for the parent node ID.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception err)
            {
                // Only the message survives; the original exception is not attached.
                throw new GARRALIAException(err.Message,
                                       "frmStaticTrending",
                                       "AddOverlayUSPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the ultrasonic crest factor overlay from the USCrestFactor column in the same
        /// steps as AddOverlayUSRMSLayer. It uses the USCrestFac settings keys and the String26
        /// label, and its axis title carries no unit.
        /// </summary>
        private void AddOverlayUSCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
                                          MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> GraphSettings = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();

                UltraWave_Suite.Sensor.SensorBusinessLogic objSBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                // The unit is still read: the tooltip and the axis key use it, even though the
                // title below leaves it out.
                string YaxisUnit = objSBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                PointPairList YaxisData = new PointPairList();

                #region Y Axis PointPairList

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Empty crest cells keep double.MaxValue and are treated as missing points.
                    double USCrest = double.MaxValue;
                    // Graph Y Axis Data
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        USCrest = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()]);
                    }
                    // Graph X Axis Data
                    DateTime xAxisMeasuredDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // Same whole-second time as the X value.
                    double xAxisMeasuredDateData = new XDate(xAxisMeasuredDate);

                    // Create the label string to hold Nodepath and value

                    string tooltipLabel = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                                   _ResManager.GetString("String26", Base_Classes.BLShared.CurrentUICulture) + "\n"
                                   + USCrest.ToString() + " " + YaxisUnit + "\n" + xAxisMeasuredDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // The tooltip string goes into the point's Tag.
                    YaxisData.Add(xAxisMeasuredDateData, USCrest, tooltipLabel);
                }
                #endregion

                #region Y Axis
                Graph.Graph.AxisFormat USCrest_YAxis = new Graph.Graph.AxisFormat();
                // The key keeps the unit prefix, so with synchronized axes a crest layer shares
                // "u-A" with the other layers of the same unit and pane.
                string YAxisKey = YaxisUnit + "-" + PaneKey;
                if (Convert.ToBoolean(_IsXAxisSynchronized) == false)
                {
                    // Unsynchronized suffix "-USCrest" gives crest factor its own key, for example
                    // "u-A-USCrest".
                    YAxisKey += "-USCrest";
                }
                USCrest_YAxis.Key = YAxisKey;
                // Unlike the other layers, the title is only the localized name, with no bracketed
                // unit.
                USCrest_YAxis.Title = _ResManager.GetString("String26", Base_Classes.BLShared.CurrentUICulture);
                // The axis line colour comes from USCrestFacAxisLineColor, which the curve colour
                // below also reads.
                USCrest_YAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor));
                USCrest_YAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines)));
                USCrest_YAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines)));
                // Max is set only for a non-empty USCrestFacMaxYValue; text that is not a number
                // throws.
                if (objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue) != string.Empty)
                {
                    USCrest_YAxis.Max = Convert.ToDouble(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue));
                }
                Color CurveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor));
                // The DashStyle cast is unchecked, as in the other layers.
                DashStyle CurveAxisStyle = (DashStyle)Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle));
                int Thickness = Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness));
                #endregion

                Graph.Graph objZedGraph = new Graph.Graph(zedGraphControl);
                // Added on pane PaneKey under YAxisKey with XCross markers.
                objZedGraph.AddCurve(PaneKey,
                                     YAxisKey,
                                     YaxisData,
                                     xAxisFormat,
                                     USCrest_YAxis,
                                     SymbolType.XCross,
                                     CurveColor,
                                     Thickness,
                                     CurveAxisStyle);

                // Alarms and events are drawn only with synchronized time axes.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == true)
                {
                    if (Convert.ToBoolean(_ShowOverlayAlarms) == true)
                    {
                        // Alarms are requested on the USCrestFactor trigger field.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                    }
                    if (Convert.ToBoolean(_ShowOverlayEvents) == true)
                    {
                        // Events are drawn for the category's parent node ID.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception err)
            {
                // Rethrown with the message, the form name and a signature string.
                throw new GARRALIAException(err.Message,
                                       "frmStaticTrending",
                                       "AddOverlayUSCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Builds the LubeSense RMS overlay. It reads the same USRMS column, label, key suffix and
        /// alarm field as AddOverlayUSRMSLayer, and its styling comes from the LubeSenseRMS
        /// settings keys.
        /// </summary>
        private void AddOverlayLubeSenseRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, 
            MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBL = new SysConfigBusinessLogic();
                
                // Same list reference as Settings, not a copy.
                List<SysConfig> GraphSettings = Settings;

                NodeBusinessLogic objNodeBL = new NodeBusinessLogic();

                UltraWave_Suite.Sensor.SensorBusinessLogic objSBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                
                PointPairList YaxisData = new PointPairList();
                string YaxisUnit = string.Empty;
                // The unit comes from the category's sensor group, like the other layers.
                YaxisUnit = objSBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                #region Y Axis PointPairList
                // One point per row in table order; an empty table still adds the axis and an
                // empty curve.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Empty USRMS cells keep double.MaxValue, the ZedGraph missing value.
                    double USRMS = double.MaxValue;
                    // Graph Y Axis Data
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        USRMS = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()]);
                    }
                    // Graph X Axis Data
                    DateTime xAxisMeasuredDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // X is the whole-second measured time as an XDate day number.
                    double xAxisMeasuredDateData = new XDate(xAxisMeasuredDate);

                    // Create the label string to hold Nodepath and value
                    string tooltipLabel = string.Empty;
                    // The tooltip uses String20, the same name as the ultrasonic RMS layer, so the
                    // two layers' labels can only be told apart by node path, value and time.
                    tooltipLabel = objNodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                                   _ResManager.GetString("String20", Base_Classes.BLShared.CurrentUICulture) + "\n"
                                   + USRMS.ToString() + " " + YaxisUnit + "\n" + xAxisMeasuredDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    YaxisData.Add(xAxisMeasuredDateData, USRMS, tooltipLabel);
                }
                #endregion

                #region Y Axis
                Graph.Graph.AxisFormat USRMS_YAxis = new Graph.Graph.AxisFormat();
                // The same unit and pane give the same "u-A" key as the other layers when
                // synchronized.
                string YAxisKey = YaxisUnit + "-" + PaneKey;
                USRMS_YAxis.Title = _ResManager.GetString("String20", Base_Classes.BLShared.CurrentUICulture) + " (" + YaxisUnit + ")";

                if (Convert.ToBoolean(_IsXAxisSynchronized) == false)
                {
                    // The suffix is "-USRMS", as in AddOverlayUSRMSLayer, so for the same unit and
                    // pane both methods produce an identical key even when not synchronized.
                    YAxisKey += "-USRMS";
                }
                USRMS_YAxis.Key = YAxisKey;
                // From here the styling reads the LubeSenseRMS settings keys, not the USRMS ones.
                USRMS_YAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisLineColor));
                USRMS_YAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisShowMajorGridLines)));
                USRMS_YAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisShowMinorGridLines)));
                // Max applies only when LubeSenseRMSMaxYValue is not empty.
                if (objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSMaxYValue) != string.Empty)
                {
                    USRMS_YAxis.Max = Convert.ToDouble(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSMaxYValue));
                }
                // The curve colour reuses the LubeSense RMS axis line-colour setting.
                Color CurveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisLineColor));
                // The integer is cast to DashStyle without a range check.
                DashStyle CurveAxisStyle = (DashStyle)Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisStyle));
                int Thickness = Convert.ToInt32(objSysConfigBL.RetrieveGraphOverlaySetting(GraphSettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.LubeSenseRMSAxisThikness));
                #endregion

                Graph.Graph objZedGraph = new Graph.Graph(zedGraphControl);
                // Same AddCurve call as the other layers, with XCross markers.
                objZedGraph.AddCurve(PaneKey,
                                     YAxisKey,
                                     YaxisData,
                                     xAxisFormat,
                                     USRMS_YAxis,
                                     SymbolType.XCross,
                                     CurveColor,
                                     Thickness,
                                     CurveAxisStyle);

                // Markers appear only with synchronized time axes.
                if (Convert.ToBoolean(_IsXAxisSynchronized) == true)
                {
                    if (Convert.ToBoolean(_ShowOverlayAlarms) == true)
                    {
                        // Alarms are requested on the USRMS trigger field, the same field the
                        // ultrasonic RMS layer uses.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                    }
                    if (Convert.ToBoolean(_ShowOverlayEvents) == true)
                    {
                        // Events are drawn for the parent node ID, as in every layer.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception err)
            {
                // The signature string here lists the method's actual parameters; only err.Message
                // is carried over.
                throw new GARRALIAException(err.Message,
                                       "frmStaticTrending",
                                       "AddOverlayLubeSenseRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }      

        #endregion

        #endregion
    }
}
