/*
 * Each of the four methods turns one measurement column of the main category's layer table into a
 * curve on a named pane, drawn through a Graph wrapper around zedGraphControl; the columns are
 * ultrasonic RMS, max RMS, peak and crest factor. Row by row they read the value and measure date,
 * plot the date as an XDate with a tooltip, and copy date and value into the myExcelData export
 * grid while no overlay categories are loaded. The first method to run with no overlays writes the
 * date column and then sets _XlDateAdded, so later ones write only their own value column at the
 * same row index i. Axis styling comes from the settings list passed in, and alarm, prior-alarm or
 * event markers are added last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Event;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Node;
using UltraWave_Suite.Measurement;
using System.Resources;
using ZedGraph;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Builds the ultrasonic RMS curve for the main category on the given pane, styles its Y
        /// axis from the saved settings, fills the export grid when no overlays are shown, and then
        /// adds alarm, prior-alarm or event markers. Any failure is rethrown as a GARRALIAException
        /// carrying only the original message.
        /// </summary>
        private void AddMainUSRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                // Every setting below is looked up in this caller-supplied list, so the caller
                // decides which saved configuration applies.
                List<SysConfig> objSysConfigList = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                PointPairList objPointPairList = new PointPairList();
                string USRMS = string.Empty;

                // The unit is the SensorGroupUnit of the main category's sensor group. It is
                // appended to each tooltip value, used in the axis title and starts the axis key,
                // so layers with different units get different keys.
                USRMS = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                #region Generate USRMS graph data

                // Rows are read in table order and row i maps to export row i, so the grid stays
                // aligned with LayerData even where cells are empty. An empty table gives an empty
                // curve but still sets _XlDateAdded below when there are no overlays.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // double.MaxValue is the starting value; a parsed cell is written to the grid
                    // only if it differs from it.
                    double USRMSValue = double.MaxValue;

                    // A row whose RMS cell is empty is skipped entirely: it gets no point and no
                    // export date or value. DBNull also counts as empty, because its ToString
                    // gives an empty string.
                    if (LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USRMS)].ToString() != string.Empty)
                    {
                        USRMSValue = Convert.ToDouble(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USRMS)]);

                        // Formatting to "dd/MMM/yyyy HH:mm:ss" and parsing back drops the
                        // sub-second part, e.g. 10:15:30.750 becomes 10:15:30. Both steps use the
                        // current culture, so the month abbreviation round-trips.
                        DateTime mdDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.MeasureDate)]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        // XDate converts to an OLE Automation date: a day count with the time of
                        // day as the fraction, so noon adds 0.5. This double is the X value
                        // ZedGraph plots.
                        double dateTCstampOADate = new XDate(mdDate);
                        string tooltip = string.Empty;

                        // The tooltip has four newline-separated parts: the full path of the main
                        // category's parent node, the localized layer label, the value with its
                        // unit, and the truncated timestamp. RetrieveNodeFullPath runs once for
                        // each plotted row.
                        tooltip = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String20", BLShared.CurrentUICulture) + "\n" + USRMSValue.ToString() + " " + USRMS + "\n" + mdDate.ToString("dd/MMM/yyyy HH:mm:ss");

                        // The tooltip string is stored as the point's tag.
                        objPointPairList.Add(dateTCstampOADate, USRMSValue, tooltip);

                        // The export grid is filled only for a single-category view; with any
                        // overlay category loaded, nothing is written here.
                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            // Only the first layer to run with no overlays writes the date column.
                            // _XlDateAdded stays false for that layer's whole loop and is set
                            // after it.
                            if (!_XlDateAdded)
                            {
                                myExcelData[i, 0] = mdDate;
                            }
                            
                            if (USRMSValue != double.MaxValue)
                            {
                                // Column 1 holds RMS; the other layers use column 2 for max RMS, 3
                                // for crest factor and 4 for peak.
                                myExcelData[i, 1] = USRMSValue;
                            }
                        }
                    }
                }

                // The flag is set after the loop rather than inside it, so this layer writes dates
                // for all its rows before later layers are barred from doing so.
                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                {
                    _XlDateAdded = true;
                }

                #endregion

                #region Graph Settings for USRMS Axis

                Graph.Graph.AxisFormat USRMSAxis = new Graph.Graph.AxisFormat();
                // Example: unit "dB" and pane "P1" give "dB-P1", and with an unsynchronized X axis
                // the suffix makes it "dB-P1-USRMS". When the axis is synchronized, every layer
                // here builds the same key for the same unit and pane.
                string USRMSAxisKey = USRMS + "-" + PaneKey;
                USRMSAxis.Title = _ResManager.GetString("String20", BLShared.CurrentUICulture) + " (" + USRMS + ")";
                
                if (!_IsXAxisSynchronized)
                {
                    USRMSAxisKey += "-USRMS";
                }

                USRMSAxis.Key = USRMSAxisKey;
                
                // The axis line and the curve (see curveColor below) read the same colour setting,
                // so the axis matches its curve. ColorFromStored with a name it does not know gives
                // a colour with zero components instead of throwing.
                USRMSAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor));
                // Stored flags are integer text: "0" maps to false, any other integer maps to
                // true, and non-integer text throws.
                USRMSAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines)));
                USRMSAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines)));

                // An empty max setting leaves Max at the AxisFormat default; otherwise the stored
                // number sets the top of the Y axis.
                if (objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSMaxYValue) != string.Empty)
                {
                    USRMSAxis.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSMaxYValue));
                }

                #endregion

                Color curveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor));
                // The stored integer is cast straight to DashStyle without a range check, e.g. 0
                // is Solid and 1 is Dash.
                System.Drawing.Drawing2D.DashStyle style = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisStyle));
                int thickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisThikness));

                #region Draw USRMS curve

                // A new Graph wrapper is built around the form's zedGraphControl on each call.
                Graph.Graph PageOneGraph = new Graph.Graph(zedGraphControl);
                // The curve goes onto pane PaneKey with XCross symbols, on the Y axis keyed
                // USRMSAxisKey, sharing the caller's xAxisFormat.
                PageOneGraph.AddCurve(PaneKey, USRMSAxisKey, objPointPairList, xAxisFormat, USRMSAxis, SymbolType.XCross, curveColor, thickness, style);

                #endregion

                // Markers follow a fixed priority. If prior alarms are shown for this curve, only
                // they are drawn. Otherwise main-layer alarms are drawn when enabled, provided the
                // X axis is synchronized or there are no overlay categories.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USRMS")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                }
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                }

                // Events do not depend on the alarm choice above; they are drawn only with a
                // synchronized X axis, for the main category's parent node.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSRMSLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Builds the max RMS curve in the same steps as AddMainUSRMSLayer, with its own setting
        /// keys, export column 2, axis-key suffix "-USMaxRMS" and prior-alarm name "USMaxRMS". The
        /// error is rewrapped the same way, keeping only the message.
        /// </summary>
        private void AddMainUSMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objSysConfigList = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                string USRMSMAX = string.Empty;
                PointPairList objPointPairList = new PointPairList();

                // The unit comes from the same sensor group as the RMS layer, so with a
                // synchronized X axis both layers build the same axis key on a pane.
                USRMSMAX = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                #region Generate USRMSMAX graph data

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double USMaxRMSValue = double.MaxValue;

                    // A row with an empty USMaxRMS cell is skipped; rows after it are still
                    // read. The skipped row still gets its date if this layer writes the dates.
                    if (LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS)].ToString() == string.Empty)
                    {
                        // The date goes through the same truncating round trip as for plotted
                        // rows, so a skipped row's export date has the same form.
                        if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                            myExcelData[i, 0] = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.MeasureDate)]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        continue;
                    }

                    // This line is reached only for a non-empty cell; non-numeric text throws here
                    // and aborts the layer through the catch.
                    USMaxRMSValue = Convert.ToDouble(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS)]);

                    DateTime mdDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.MeasureDate)]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double dateTCStampOADate = new XDate(mdDate);
                    string tooltip = string.Empty;

                    tooltip = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String24", BLShared.CurrentUICulture) + "\n" + USMaxRMSValue.ToString() + " " + USRMSMAX + "\n" + mdDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // Rows with empty cells add no point, so the curve may have fewer points than
                    // LayerData has rows.
                    objPointPairList.Add(dateTCStampOADate, USMaxRMSValue, tooltip);

                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (!_XlDateAdded)
                        {
                                myExcelData[i, 0] = mdDate;
                        }
                        
                        // Column 2 holds max RMS.
                        if (USMaxRMSValue != double.MaxValue)
                            myExcelData[i, 2] = USMaxRMSValue;
                    }

                }

                // After this point, no later layer here writes dates while the flag stays true.
                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                {
                    _XlDateAdded = true;
                }
                #endregion

                #region Graph Settings for USRMSMAX Axis

                Graph.Graph.AxisFormat USRMSMAXAxis = new Graph.Graph.AxisFormat();
                string USRMSMAXAxisKey = USRMSMAX + "-" + PaneKey;

                if (!_IsXAxisSynchronized)
                {
                    // Without synchronization, the suffix gives this layer its own key even when
                    // its unit matches another layer's.
                    USRMSMAXAxisKey += "-USMaxRMS";
                }

                USRMSMAXAxis.Key = USRMSMAXAxisKey;

                // The title is the localized label with the unit in parentheses.
                USRMSMAXAxis.Title = _ResManager.GetString("String24", BLShared.CurrentUICulture) + " (" + USRMSMAX + ")";
                
                USRMSMAXAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor));
                USRMSMAXAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines)));
                USRMSMAXAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines)));

                if (objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSMaxYValue) != string.Empty)
                {
                    USRMSMAXAxis.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSMaxYValue));
                }

                #endregion

                // The curve colour reads the same USMaxRMSAxisLineColor setting as the axis line
                // above, so the two match.
                Color curveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor));
                System.Drawing.Drawing2D.DashStyle style = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisStyle));
                int thickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisThikness));

                #region Draw USRMSMAX curve

                Graph.Graph PageOneGraph = new Graph.Graph(zedGraphControl);
                // The curve is added with the same symbol and the caller's X axis format, on the
                // axis keyed USRMSMAXAxisKey.
                PageOneGraph.AddCurve(PaneKey, USRMSMAXAxisKey, objPointPairList, xAxisFormat, USRMSMAXAxis, SymbolType.XCross, curveColor, thickness, style);

                #endregion

                // Prior alarms replace main-layer alarms only when _PriorAlarmCurve is exactly
                // "USMaxRMS"; the string comparison is case-sensitive.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USMaxRMS")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // FieldsOnTrigger.USMaxRMS selects which alarm field DrawAlarms uses for this
                    // layer.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }

                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    // As in the other layers, events are drawn for the main category's parent node
                    // only when the X axis is synchronized.
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSMaxRMSLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }

        /// <summary>
        /// Builds the peak curve from the USPeak column in the same steps as AddMainUSRMSLayer.
        /// Axis and curve styling come from the USRealPeak settings, values go to export column 4,
        /// the axis-key suffix is "-USPeak" and the prior-alarm name is "USPeak". The error is
        /// rewrapped the same way, keeping only the message.
        /// </summary>
        private void AddMainUSPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objSysConfigList = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                string USPeak = string.Empty;
                
                PointPairList objPointPairList = new PointPairList();

                // The same sensor-group unit is used as in the other layers, so with a
                // synchronized X axis they share a key prefix on a pane.
                USPeak = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                #region Generate USPeak graph data

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double USPeakValue = double.MaxValue;

                    // An empty peak cell skips the row entirely, including its export date; the
                    // max RMS layer is the one that writes dates for such rows.
                    if (LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USPeak)].ToString() != string.Empty)
                    {
                        USPeakValue = Convert.ToDouble(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USPeak)]);

                        DateTime mdDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.MeasureDate)]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dateTCstampOADate = new XDate(mdDate);
                        string tooltip = string.Empty;
                        // The tooltip is built like the RMS one, with the label taken from the
                        // String25 resource.
                        tooltip = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String25", BLShared.CurrentUICulture) + "\n" + USPeakValue.ToString() + " " + USPeak + "\n" + mdDate.ToString("dd/MMM/yyyy HH:mm:ss");

                        objPointPairList.Add(dateTCstampOADate, USPeakValue, tooltip);

                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                            {
                                myExcelData[i, 0] = mdDate;
                            }

                            if (USPeakValue != double.MaxValue)
                            {
                                // Column 4 holds peak values.
                                myExcelData[i, 4] = USPeakValue;
                            }
                        }
                    }
                }

                // Runs even when every cell was empty, so this layer can claim the date column
                // while having written no dates for skipped rows.
                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                {
                    _XlDateAdded = true;
                }

                #endregion

                #region Graph Settings for USPeak Axis

                Graph.Graph.AxisFormat USPeakAxis = new Graph.Graph.AxisFormat();
                // Example: unit "dB" on pane "P1" gives "dB-P1", or "dB-P1-USPeak" when the X axis
                // is not synchronized.
                string USPeakAxisKey = USPeak + "-" + PaneKey;
                
                if (!_IsXAxisSynchronized)
                {
                    USPeakAxisKey += "-USPeak";
                }

                USPeakAxis.Key = USPeakAxisKey;
                
                USPeakAxis.Title = _ResManager.GetString("String25", BLShared.CurrentUICulture) + " (" + USPeak + ")";
                
                // The peak axis reads the USRealPeak-named settings, not settings named after the
                // USPeak column.
                USPeakAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor));
                USPeakAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines)));
                USPeakAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines)));
                
                if (objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakMaxYValue) != string.Empty)
                {
                    // A non-numeric max setting throws here and aborts the layer.
                    USPeakAxis.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakMaxYValue));
                }

                #endregion

                // The curve colour uses the same setting as the axis line, so the two match.
                Color curveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor));
                System.Drawing.Drawing2D.DashStyle style = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisStyle));
                int thickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisThikness));

                #region Draw USPeak curve

                Graph.Graph PageOneGraph = new Graph.Graph(zedGraphControl);
                // The curve is drawn on the Y axis keyed USPeakAxisKey.
                PageOneGraph.AddCurve(PaneKey,USPeakAxisKey, objPointPairList, xAxisFormat, USPeakAxis, SymbolType.XCross, curveColor, thickness, style);

                #endregion
                
                // Prior alarms are drawn instead of main-layer alarms only when _PriorAlarmCurve
                // equals "USPeak".
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USPeak")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // FieldsOnTrigger.USPeak selects the alarm field for this layer.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }

                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    // Events are drawn only with a synchronized X axis.
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSPeakLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }

        /// <summary>
        /// Builds the crest factor curve from the USCrestFactor column in the same steps as
        /// AddMainUSRMSLayer. It uses the USCrestFac settings, export column 3, axis-key suffix
        /// "-USCrest" and prior-alarm name "USCrest". The error is rewrapped the same way, keeping
        /// only the message.
        /// </summary>
        private void AddMainUSCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objSysConfigList = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                // The sensor-group unit is still read here: it goes into the tooltip and the axis
                // key, although the crest axis title leaves it out.
                string USCrest = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                
                PointPairList objPointPairList = new PointPairList();

                #region Generate USCrest graph data

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double USCrestValue = double.MaxValue;

                    // An empty crest factor cell skips the row, leaving both its export date and
                    // its value unwritten by this layer.
                    if (LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor)].ToString() != string.Empty)
                    {
                        USCrestValue = Convert.ToDouble(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor)]);

                        DateTime mdDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][Convert.ToString(StatTrendBusinessLogic.LayerDataColumns.MeasureDate)]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        double dateTCStampOADate = new XDate(mdDate);
                        string tooltip = string.Empty;
                        // The tooltip is built like the RMS one, with the label taken from the
                        // String26 resource.
                        tooltip = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String26", BLShared.CurrentUICulture) + "\n" + USCrestValue.ToString() + " " + USCrest + "\n" + mdDate.ToString("dd/MMM/yyyy HH:mm:ss");

                        objPointPairList.Add(dateTCStampOADate, USCrestValue, tooltip);

                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                            {
                                myExcelData[i, 0] = mdDate;
                            }

                            if (USCrestValue != double.MaxValue)
                            {
                                // Column 3 holds crest factor values.
                                myExcelData[i, 3] = USCrestValue;
                            }
                        }
                    }
                }

                // As in the other layers, the flag is set once after the loop when no overlays are
                // loaded.
                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                {
                    _XlDateAdded = true;
                }

                #endregion

                #region Graph Settings for USCrest Axis

                Graph.Graph.AxisFormat USCrestAxis = new Graph.Graph.AxisFormat();
                // The key starts with the sensor unit, so with a synchronized X axis it equals the
                // other layers' keys for the same pane.
                string USCrestAxisKey = USCrest + "-" + PaneKey;
                
                if (!_IsXAxisSynchronized)
                {
                    USCrestAxisKey += "-USCrest";
                }

                USCrestAxis.Key = USCrestAxisKey;

                // Unlike the other three titles, this one has no unit in parentheses.
                USCrestAxis.Title = _ResManager.GetString("String26", BLShared.CurrentUICulture);
                
                USCrestAxis.LineColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor));
                USCrestAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines)));
                USCrestAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines)));

                // The max Y value is applied only when the stored setting is non-empty.
                if (objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacMaxYValue) != string.Empty)
                {
                    USCrestAxis.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacMaxYValue));
                }

                #endregion

                Color curveColor = Base_Classes.BLShared.ColorFromStored(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor));
                // The dash style is cast from the stored integer in the same way as in the other
                // layers.
                System.Drawing.Drawing2D.DashStyle style = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisStyle));
                int thickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(objSysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisThikness));

                #region Draw USCrest curve

                Graph.Graph PageOneGraph = new Graph.Graph(zedGraphControl);
                // The curve is drawn on the Y axis keyed USCrestAxisKey.
                PageOneGraph.AddCurve(PaneKey, USCrestAxisKey, objPointPairList, xAxisFormat, USCrestAxis, SymbolType.XCross, curveColor, thickness, style);

                #endregion

                // The prior-alarm name checked here is "USCrest", while the alarm field below is
                // USCrestFactor.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USCrest")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // FieldsOnTrigger.USCrestFactor selects the alarm field for this layer.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }

                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    // Events are drawn only with a synchronized X axis, for the main category's
                    // parent node.
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSCrestLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }
    }
}
