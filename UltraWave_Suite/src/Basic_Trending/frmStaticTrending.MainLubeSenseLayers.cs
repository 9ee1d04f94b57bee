/*
 * Plots four measures of the main category, taken from the USRMS, USMaxRMS, USPeak and
 * USCrestFactor columns, each as one curve in a ZedGraph pane, and copies their values into the
 * form's myExcelData export grid. Every method follows the same path: it reads one column of the
 * layer DataTable and turns each non-empty row into a point with a date x value and a multi-line
 * tooltip. It then styles the y axis and curve from the stored static-trending settings, adds the
 * curve, and draws prior alarm, alarm or event markers according to the form's flags. The methods
 * share _XlDateAdded, so whichever runs first with no overlay categories writes the date column,
 * and later ones add only their own value column. Any exception is rethrown as a GARRALIAException
 * that names the method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using Infragistics.Win.UltraWinTree;
using GARRALIA;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Event;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Draws the USRMS column of LayerData as a curve in pane PaneKey and writes its values to
        /// Excel column 1. LayerData must have USRMS and MeasureDate columns. xAxisFormat is passed
        /// to AddCurve unchanged, and Settings supplies the stored axis and curve styling.
        /// </summary>
        private void AddMainLubeSenseRMSLayer(string PaneKey, System.Data.DataTable LayerData, UltraWave_Suite.Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfigSettings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                PointPairList yAxisData = new PointPairList();
                string sensorGroupUnit = string.Empty;

                // The unit comes from the sensor group of the main category's sensor, not from
                // LayerData. It is appended to each tooltip value and to the axis title, and it
                // starts the curve key.
                sensorGroupUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                // The Excel row is the DataTable row index, so the columns written by the
                // different layer methods line up only when each receives its rows in the same
                // order and count.
                for (int dtIndx = 0; dtIndx < LayerData.Rows.Count; dtIndx++)
                {
                    double value = System.Double.MaxValue;
                    // DBNull converts to an empty string, so a row with no value in this column is
                    // skipped entirely: no point, no tooltip and no Excel entry, rather than a
                    // zero point.
                    if (LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        value = Convert.ToDouble(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()]);
                        // Formatting to whole seconds and parsing back drops the fractional
                        // seconds, so 10:15:30.750 becomes 10:15:30. Both the formatting and the
                        // parse use the current culture, so the month name round-trips.
                        DateTime tooltipdt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        // ZedGraph's XDate converts to an OLE automation day number with the time
                        // as a fraction, so noon adds 0.5 to the day. That number is the x value
                        // of the point.
                        double dtOADate = (double)new XDate(tooltipdt);
                        string tooltip = string.Empty;
                        // The tooltip has four lines: the node path of the main category's parent,
                        // the localised layer label, the value with its unit (12.5 becomes "12.5
                        // U" for unit U), and the truncated date. The path lookup runs again for
                        // every plotted row with the same parent ID.
                        tooltip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String20", BLShared.CurrentUICulture) + "\n" + value.ToString() + " " + sensorGroupUnit + "\n" + tooltipdt.ToString("dd/MMM/yyyy HH:mm:ss");

                        // The tooltip string travels with the point as its tag.
                        yAxisData.Add(dtOADate, value, tooltip);

                        #region Adding to Excel Data
                        // Only a main category without overlay categories feeds the export grid.
                        // With any overlay present, this method leaves myExcelData untouched.
                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            // Column 0 is written only while the shared flag is still clear, that
                            // is, by the first layer method to run.
                            if (!_XlDateAdded)
                            {
                                myExcelData[dtIndx, 0] = tooltipdt;
                            }

                            if (value != System.Double.MaxValue)
                            {
                                // Column 1 holds RMS. Columns 2 to 5 are written by the other
                                // layer methods, and column 0 holds the date.
                                myExcelData[dtIndx, 1] = value;
                            }
                        }
                        #endregion
                    }
                }

                // The flag is set after the loop rather than inside it, so this layer writes dates
                // for all its rows before later layers are stopped. It is set even when no row had
                // a value, and from then on only the value columns are filled.
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                    {
                        _XlDateAdded = true;
                    }
                }

                #region Add Curve
                UltraWave_Suite.Graph.Graph.AxisFormat GraphAxisFormat = new UltraWave_Suite.Graph.Graph.AxisFormat();

                // With unit U and pane P1 the key is "U-P1" when the x axis is synchronized, and
                // "U-P1-USRMS" otherwise. In synchronized mode, layers with the same unit and pane
                // therefore share a key, while unsynchronized each layer keeps its own.
                string key = sensorGroupUnit + "-" + PaneKey;
                // The localised label followed by the unit in brackets, for example "label (U)".
                GraphAxisFormat.Title = _ResManager.GetString("String20", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                if (!_IsXAxisSynchronized)
                {
                    key += "-USRMS";
                }
                GraphAxisFormat.Key = key;
                // ColorFromStored accepts a stored colour name. An unknown name gives a colour
                // whose ARGB value is 0 rather than an exception.
                GraphAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisLineColor));
                // Flags are stored as integer strings: "0" gives false and any other integer gives
                // true. A non-numeric value throws a FormatException, which reaches the catch.
                GraphAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisShowMajorGridLines)));
                GraphAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisShowMinorGridLines)));
                // An empty maximum setting leaves Max at the AxisFormat default, so this code
                // fixes the axis top only when a value is stored.
                if (sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSMaxYValue) != string.Empty)
                {
                    GraphAxisFormat.Max = Convert.ToDouble(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSMaxYValue));
                }

                // This reads the same setting as the axis line colour, so the curve and its axis
                // always share one colour.
                Color curveColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisLineColor));
                // The stored integer is cast straight to DashStyle (0 Solid, 1 Dash, 2 Dot, 3
                // DashDot, 4 DashDotDot), and the cast does no range check.
                DashStyle curveStyle = (DashStyle)Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisStyle));
                int curveWidth = Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRMSAxisThikness));

                // A new Graph wrapper is made on each call, over the form's single
                // zedGraphControl.
                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(zedGraphControl);
                // The same key is given to AddCurve and set on GraphAxisFormat, and every point is
                // marked with an XCross symbol.
                graph.AddCurve(PaneKey, key, yAxisData, xAxisFormat, GraphAxisFormat, ZedGraph.SymbolType.XCross, curveColor, curveWidth, curveStyle);
                #endregion

                // A prior alarm takes precedence when it is enabled and names this curve.
                // Otherwise, normal alarms are considered, so both are never drawn for the same
                // layer here.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USRMS")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                }
                else
                {
                    // When unsynchronized, main-layer alarms are drawn only when no overlay
                    // categories are shown. With overlays and separate axes, this layer gets no
                    // alarm markers.
                    if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    {
                        DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                    }
                }

                // Events are drawn only in synchronized mode, whichever alarm branch ran above.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents((string)PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried into the
                // GARRALIAException, together with this form and method signature.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainLubeSenseRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Follows the same steps as the RMS layer for the USMaxRMS column. It uses label String24,
        /// Excel column 2, the LubeSenseMaxRMS settings, the key suffix -USMaxRMS and the
        /// prior-alarm name "USMaxRMS".
        /// </summary>
        private void AddMainLubeSenseMaxRMSLayer(string PaneKey, System.Data.DataTable LayerData, UltraWave_Suite.Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfigSettings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string sensorGroupUnit = string.Empty;
                PointPairList yAxisData = new PointPairList();

                // This unit lookup repeats the one in each layer method, because each method is
                // self-contained.
                sensorGroupUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int dtIndx = 0; dtIndx < LayerData.Rows.Count; dtIndx++)
                {
                    double value = System.Double.MaxValue;
                    // Empty cells are skipped here too, so the Max RMS curve can have fewer points
                    // than the RMS curve drawn from the same table.
                    if (LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        value = Convert.ToDouble(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()]);
                        // The same whole-second round trip as the RMS layer, so dates written by
                        // any layer to column 0 agree.
                        DateTime tooltipdt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dtOADate = (double)new XDate(tooltipdt);
                        string tooltip = string.Empty;
                        // String24 is the Max RMS label, and it is shared with the axis title
                        // below.
                        tooltip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String24", BLShared.CurrentUICulture) + "\n" + value.ToString() + " " + sensorGroupUnit + "\n" + tooltipdt.ToString("dd/MMM/yyyy HH:mm:ss");

                        yAxisData.Add(dtOADate, value, tooltip);

                        #region Adding to Excel Data
                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                            {
                                myExcelData[dtIndx, 0] = tooltipdt;
                            }

                            if (value != System.Double.MaxValue)
                            {
                                // Max RMS sits in column 2, between RMS in column 1 and Crest
                                // Factor in column 3.
                                myExcelData[dtIndx, 2] = value;
                            }
                        }
                        #endregion
                    }
                }

                // If an earlier layer already set the flag, this block does nothing.
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                    {
                        _XlDateAdded = true;
                    }
                }

                #region Add Curve
                UltraWave_Suite.Graph.Graph.AxisFormat GraphAxisFormat = new UltraWave_Suite.Graph.Graph.AxisFormat();

                // For example, "U-P1" when synchronized and "U-P1-USMaxRMS" otherwise.
                string key = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    key += "-USMaxRMS";
                }
                GraphAxisFormat.Key = key;
                GraphAxisFormat.Title = _ResManager.GetString("String24", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                // The colour, grid and maximum settings all come from the LubeSenseMaxRMS group,
                // independent of the RMS layer's settings.
                GraphAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisLineColor));
                GraphAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisShowMajorGridLines)));
                GraphAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisShowMinorGridLines)));
                if (sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSMaxYValue) != string.Empty)
                {
                    GraphAxisFormat.Max = Convert.ToDouble(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSMaxYValue));
                }

                Color curveColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisLineColor));
                // The style and width settings are converted in the same way as for RMS, with an
                // unchecked DashStyle cast.
                DashStyle curveStyle = (DashStyle)Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisStyle));
                int curveWidth = Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseMaxRMSAxisThikness));

                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(zedGraphControl);
                graph.AddCurve(PaneKey, key, yAxisData, xAxisFormat, GraphAxisFormat, ZedGraph.SymbolType.XCross, curveColor, curveWidth, curveStyle);
                #endregion

                // The prior alarm is drawn only when _PriorAlarmCurve equals "USMaxRMS" exactly.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USMaxRMS")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }
                else
                {
                    // This branch has the same overlay rule as the RMS layer.
                    if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    {
                        DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                    }
                }

                // Events are tied to the main category's parent ID, the same as the node path in
                // the tooltip.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents((string)PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                // Only the message survives, so the original stack trace is not carried.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainLubeSenseMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Follows the same steps as the RMS layer for the USPeak column. It uses label String25,
        /// Excel column 4, the settings named LubeSenseRealPeak, the key suffix -USPeak and the
        /// prior-alarm name "USPeak".
        /// </summary>
        private void AddMainLubeSensePeakLayer(string PaneKey, System.Data.DataTable LayerData, UltraWave_Suite.Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfigSettings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string sensorGroupUnit = string.Empty;
                PointPairList yAxisData = new PointPairList();

                sensorGroupUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int dtIndx = 0; dtIndx < LayerData.Rows.Count; dtIndx++)
                {
                    double value = System.Double.MaxValue;
                    // Rows with an empty USPeak cell add neither a point nor an Excel value.
                    if (LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        value = Convert.ToDouble(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()]);
                        // Fractional seconds are dropped before the date becomes the x value and
                        // the tooltip text.
                        DateTime tooltipdt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dtOADate = (double)new XDate(tooltipdt);
                        string tooltip = string.Empty;
                        // The tooltip layout matches the other layers, with String25 as the label
                        // line.
                        tooltip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String25", BLShared.CurrentUICulture) + "\n" + value.ToString() + " " + sensorGroupUnit + "\n" + tooltipdt.ToString("dd/MMM/yyyy HH:mm:ss");

                        yAxisData.Add(dtOADate, value, tooltip);

                        #region Adding to Excel Data
                        // Only a main category without overlays writes to the export grid.
                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                            {
                                myExcelData[dtIndx, 0] = tooltipdt;
                            }

                            if (value != System.Double.MaxValue)
                            {
                                // Peak values are written to column 4.
                                myExcelData[dtIndx, 4] = value;
                            }
                        }
                        #endregion
                    }
                }

                // This marks the date column as written for all later layers.
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                    {
                        _XlDateAdded = true;
                    }
                }

                #region Add Curve
                UltraWave_Suite.Graph.Graph.AxisFormat GraphAxisFormat = new UltraWave_Suite.Graph.Graph.AxisFormat();

                // For example, "U-P1" when synchronized and "U-P1-USPeak" otherwise.
                string key = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    key += "-USPeak";
                }
                GraphAxisFormat.Key = key;
                GraphAxisFormat.Title = _ResManager.GetString("String25", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                // The settings come from the LubeSenseRealPeak group, and the colour is read again
                // below for the curve.
                GraphAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisLineColor));
                GraphAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisShowMajorGridLines)));
                GraphAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisShowMinorGridLines)));
                // When this setting is empty, Max is left at the AxisFormat default.
                if (sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakMaxYValue) != string.Empty)
                {
                    GraphAxisFormat.Max = Convert.ToDouble(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakMaxYValue));
                }

                Color curveColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisLineColor));
                // The stored integer is cast to DashStyle without validation.
                DashStyle curveStyle = (DashStyle)Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisStyle));
                int curveWidth = Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseRealPeakAxisThikness));

                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(zedGraphControl);
                // The curve is added under the same PaneKey as the other layers.
                graph.AddCurve(PaneKey, key, yAxisData, xAxisFormat, GraphAxisFormat, ZedGraph.SymbolType.XCross, curveColor, curveWidth, curveStyle);
                #endregion

                // The prior alarm is drawn only when _PriorAlarmCurve equals "USPeak".
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USPeak")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Alarm markers use the USPeak trigger field.
                    DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }
                else
                {
                    if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    {
                        DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                    }
                }

                // Events are drawn only in synchronized mode.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents((string)PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                // Only the message and the method signature are carried into the rethrown
                // exception.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainLubeSensePeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Follows the same steps as the RMS layer for the USCrestFactor column. It uses label
        /// String26, Excel column 3, the LubeSenseCrestFac settings and the key suffix -USCrest,
        /// and its prior-alarm name is "USCrest", not the column name.
        /// </summary>
        private void AddMainLubeSenseCrestLayer(string PaneKey, System.Data.DataTable LayerData, UltraWave_Suite.Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> SysConfigSettings = Settings;
                NodeBusinessLogic nodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string sensorGroupUnit = string.Empty;
                PointPairList yAxisData = new PointPairList();

                sensorGroupUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int dtIndx = 0; dtIndx < LayerData.Rows.Count; dtIndx++)
                {
                    double value = System.Double.MaxValue;
                    // Empty crest-factor cells are skipped like the other layers.
                    if (LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        value = Convert.ToDouble(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()]);
                        DateTime tooltipdt = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[dtIndx][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dtOADate = (double)new XDate(tooltipdt);
                        string tooltip = string.Empty;
                        // The tooltip still appends the sensor group unit after the value, even
                        // though the axis title below omits it.
                        tooltip = nodeBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String26", BLShared.CurrentUICulture) + "\n" + value.ToString() + " " + sensorGroupUnit + "\n" + tooltipdt.ToString("dd/MMM/yyyy HH:mm:ss");

                        yAxisData.Add(dtOADate, value, tooltip);

                        #region Adding to Excel Data
                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                            {
                                myExcelData[dtIndx, 0] = tooltipdt;
                            }

                            if (value != System.Double.MaxValue)
                            {
                                // Crest factor goes to column 3.
                                myExcelData[dtIndx, 3] = value;
                            }
                        }
                        #endregion
                    }
                }

                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                    {
                        _XlDateAdded = true;
                    }
                }

                #region Add Curve
                UltraWave_Suite.Graph.Graph.AxisFormat GraphAxisFormat = new UltraWave_Suite.Graph.Graph.AxisFormat();

                // The key still begins with the unit, so in synchronized mode it equals the key of
                // the other layers with the same unit and pane.
                string key = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    key += "-USCrest";
                }
                GraphAxisFormat.Key = key;
                // This is the only layer whose axis title has no unit in brackets.
                GraphAxisFormat.Title = _ResManager.GetString("String26", BLShared.CurrentUICulture);
                GraphAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisLineColor));
                GraphAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisShowMajorGridLines)));
                GraphAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisShowMinorGridLines)));
                // A stored maximum fixes the crest-factor axis top.
                if (sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacMaxYValue) != string.Empty)
                {
                    GraphAxisFormat.Max = Convert.ToDouble(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacMaxYValue));
                }

                Color curveColor = Base_Classes.BLShared.ColorFromStored(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisLineColor));
                // The stored integer is cast to DashStyle without validation.
                DashStyle curveStyle = (DashStyle)Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisStyle));
                int curveWidth = Convert.ToInt32(sysConfigBL.RetrieveStaticTrendingGraphSetting(SysConfigSettings, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseCrestFacAxisThikness));

                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(zedGraphControl);
                graph.AddCurve(PaneKey, key, yAxisData, xAxisFormat, GraphAxisFormat, ZedGraph.SymbolType.XCross, curveColor, curveWidth, curveStyle);
                #endregion

                // The prior-alarm match uses "USCrest", while the alarm trigger field below is
                // USCrestFactor, so a setting of "USCrestFactor" would not match here.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USCrest")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }
                else
                {
                    // This branch has the same overlay rule as the other layers.
                    if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    {
                        DrawAlarms((string)PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                    }
                }

                // Events are drawn only when the x axis is synchronized.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents((string)PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                // The exception is rethrown with this method's signature.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainLubeSenseCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)");
            }
        }
    }
}
