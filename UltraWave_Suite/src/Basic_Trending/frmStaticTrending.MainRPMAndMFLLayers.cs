/*
 * Builds the main category's RPM or MFL trend curve on a ZedGraph pane from a measurement table,
 * styled by stored static-trending settings. Both methods follow the same path: each row becomes a
 * plotted point with a multi-line tooltip, and the rows are also copied into the shared
 * myExcelData grid when no overlay categories are present. An axis format is then built from the
 * settings, and the curve is added through the Graph wrapper. Prior-alarm, alarm and event markers
 * are drawn last. The form fields _XlDateAdded, _IsXAxisSynchronized, _GraphManager and the
 * alarm/event flags decide which of these side effects happen, so their state at call time
 * matters.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Resources;
using System.Management;


#endregion

namespace UltraWave_Suite.Basic_Trending 
{
    public partial class frmStaticTrending: System.Windows.Forms.Form
    {
        #region private methods

        /// <summary>
        /// Plots the RPMValue column against MeasureDate for the main category on the pane named
        /// PaneKey. It also writes to myExcelData, may set _XlDateAdded, and draws alarm and event
        /// markers according to the form's flags.
        /// </summary>
        private void AddMainRPMLayer(string PaneKey, System.Data.DataTable LayerData,Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<UltraWave_Suite.SystemConfig.SysConfig> Settings)
        {
            try
            {
                UltraWave_Suite.SystemConfig.SysConfigBusinessLogic SysConfigBusinessLogic = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();
                List<UltraWave_Suite.SystemConfig.SysConfig> SysConfigCollection = Settings;
                UltraWave_Suite.Node.NodeBusinessLogic NodeBusinessLogic = new UltraWave_Suite.Node.NodeBusinessLogic();
                UltraWave_Suite.Sensor.SensorBusinessLogic SensorBusinessLogic = new UltraWave_Suite.Sensor.SensorBusinessLogic();

                ZedGraph.PointPairList PointList = new ZedGraph.PointPairList();
                string SensorGroupUnit = string.Empty;
                // The unit comes from the main category's sensor group and is read once, before
                // the loop. It is used in every tooltip, in the axis title and in the curve key.
                SensorGroupUnit = SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int Count = 0; Count < LayerData.Rows.Count; Count++)
                {
                    // An empty cell leaves the value at double.MaxValue, which ZedGraph treats as
                    // a missing point (PointPair.Missing), so the curve shows a gap there instead
                    // of a zero.
                    double RPMValue = double.MaxValue;
                    if (LayerData.Rows[Count][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                    {
                        RPMValue = Convert.ToDouble(LayerData.Rows[Count][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()]);
                    }
                    // Formatting to whole seconds and parsing back drops fractional seconds, so
                    // 10:15:30.750 becomes 10:15:30. The parse uses the current culture, which has
                    // to accept the "dd/MMM/yyyy" month abbreviation it produces.
                    DateTime XDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[Count][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // Converts the timestamp to the numeric day-based value that ZedGraph plots on
                    // a date axis.
                    double XValue = (double)new ZedGraph.XDate(XDate);

                    string PointInformation = string.Empty;

                    // The tooltip has four lines: the parent node's full path, the localized RPM
                    // label, the value followed by the unit, and the timestamp.
                    PointInformation = NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) // Category Full Path

                        // Level 1 Add New Line
                        + "\n" +

                        _ResManager.GetString("String34", Base_Classes.BLShared.CurrentUICulture) +
                        "\n" +
                        RPMValue.ToString() +
                        " " + SensorGroupUnit +
                        "\n" +
                        XDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // The tooltip text is stored as the point's Tag, so it travels with the point
                    // into the curve.
                    PointList.Add(XValue, RPMValue, PointInformation);

                    // Export data is captured only for a single-category view. Row Count of the
                    // layer maps to row Count of myExcelData, with column 0 holding the date and
                    // column 1 holding the value.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Only the first layer written while _XlDateAdded is false supplies the
                        // date column, so later layers do not overwrite it.
                        if (_XlDateAdded == false)
                        {
                            myExcelData[Count, 0] = XDate;
                        }
                        // Missing readings leave their export cell untouched rather than writing
                        // the double.MaxValue sentinel.
                        if (RPMValue != double.MaxValue)
                        {
                            myExcelData[Count, 1] = RPMValue;
                        }
                    }
                }

                // The flag is set after the loop, so every row of this layer gets its date before
                // later calls skip the date column.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                {
                    _XlDateAdded = true;
                }

                //Add points to chart.
                Graph.Graph.AxisFormat AxisFormat = new UltraWave_Suite.Graph.Graph.AxisFormat();
                // For example, unit "U" and pane "P1" give "U-P1". When the X axes are not
                // synchronized this becomes "U-P1-RPM", which keeps the key distinct from other
                // curves in the same pane.
                string CurvesKey = SensorGroupUnit + "-" + PaneKey;
                AxisFormat.Title = _ResManager.GetString("String34", Base_Classes.BLShared.CurrentUICulture) + " (" + SensorGroupUnit + ")";
                if (!_IsXAxisSynchronized)
                {
                    CurvesKey = CurvesKey + "-RPM";
                }
                AxisFormat.Key = CurvesKey;
                AxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor));
                // The grid-line settings are stored as integer text: "0" becomes false, and any
                // other integer becomes true.
                AxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines)));
                AxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines)));

                // The Y maximum is applied only when the setting is non-empty. Otherwise
                // AxisFormat.Max keeps its default.
                if (SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue) != string.Empty)
                {
                    AxisFormat.Max = Convert.ToDouble(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue));
                }

                // The curve colour reads the same RPMValueAxisLineColor setting as the axis, so
                // the line and its axis always match.
                Color ThresholdLineColor = Base_Classes.BLShared.ColorFromStored(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor));
                // The stored integer is cast directly to a GDI+ DashStyle value, for example 0
                // becomes Solid.
                DashStyle ThresholdLineDashStyle = (DashStyle)(Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisStyle)));
                int ThresholdLineThikness = Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisThikness));

                // A new Graph wrapper is created around the form's chart control for each layer.
                // The curve is drawn with X-cross symbols using the key, colour, thickness and
                // dash style built above.
                Graph.Graph UpdateGraph = new Graph.Graph(this.zedGraphControl);
                UpdateGraph.AddCurve(PaneKey, CurvesKey, PointList, xAxisFormat, AxisFormat, ZedGraph.SymbolType.XCross, ThresholdLineColor, ThresholdLineThikness , ThresholdLineDashStyle);

                // A prior alarm aimed at the RPM curve takes precedence, and the ordinary alarm
                // markers are skipped in that case.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "RPM")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else
                {
                    // Alarms are drawn whenever the axes are synchronized. When they are not,
                    // alarms are drawn only if no overlay categories share the chart, provided
                    // main-layer alarms are enabled.
                    if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    {
                        DrawAlarms(PaneKey, _GraphManager.MainCategory, UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM);

                    }
                    else if (_IsXAxisSynchronized == false && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    {
                        DrawAlarms(PaneKey, _GraphManager.MainCategory, UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM);
                    }
                }

                // Event markers for the parent node are drawn only on synchronized axes.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception Ex)
            {
                // Any failure is rethrown as GARRALIAException, which carries only the original
                // message plus the form and method labels given here.
                throw new GARRALIAException(Ex.Message, "frmStaticTrending", "AddMainRPMLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Mirrors the RPM layer for the MFLValue column. It uses the MFL settings, the "String35"
        /// label, the "-MFL" key suffix and the MFL alarm trigger field, and it touches the same
        /// shared state in the same order.
        /// </summary>
        private void AddMainMFLLayer(string PaneKey, System.Data.DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<UltraWave_Suite.SystemConfig.SysConfig> Settings)
        {
            try
            {
                UltraWave_Suite.SystemConfig.SysConfigBusinessLogic SysConfigBusinessLogic = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();
                List<UltraWave_Suite.SystemConfig.SysConfig> SysConfigCollection = Settings;
                UltraWave_Suite.Node.NodeBusinessLogic NodeBusinessLogic = new UltraWave_Suite.Node.NodeBusinessLogic();
                UltraWave_Suite.Sensor.SensorBusinessLogic SensorBusinessLogic = new UltraWave_Suite.Sensor.SensorBusinessLogic();

                ZedGraph.PointPairList PointList = new ZedGraph.PointPairList();
                string SensorGroupUnit = string.Empty;
                SensorGroupUnit = SensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int Count = 0; Count < LayerData.Rows.Count; Count++)
                {
                    // As in the RPM layer, an empty cell stays double.MaxValue and is shown as a
                    // gap in the curve.
                    double MFLValue = double.MaxValue;
                    if (LayerData.Rows[Count][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                    {
                        MFLValue = Convert.ToDouble(LayerData.Rows[Count][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()]);
                    }
                    // The timestamp is truncated to whole seconds by the same format and parse
                    // round trip used in the RPM layer.
                    DateTime XDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[Count][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double XValue = (double)new ZedGraph.XDate(XDate);

                    string PointInformation = string.Empty;

                    PointInformation = NodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) // Category Full Path

                        // Level 1 Add New Line
                        + "\n" +

                        _ResManager.GetString("String35", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture) +
                        "\n" +
                        MFLValue.ToString() +
                        " " + SensorGroupUnit +
                        "\n" +
                        XDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    PointList.Add(XValue, MFLValue, PointInformation);

                    // Writes into the same myExcelData columns as the RPM layer, so whichever
                    // layer runs with no overlays fills column 1.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[Count, 0] = XDate;
                        }
                        if (MFLValue != double.MaxValue)
                        {
                            myExcelData[Count, 1] = MFLValue;
                        }
                    }
                }

                // Marks the date column as filled once this layer's rows are written, but only in
                // the single-category case.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                {
                    _XlDateAdded = true;
                }

                //Add points to chart.
                Graph.Graph.AxisFormat AxisFormat = new Graph.Graph.AxisFormat();
                string CurvesKey = SensorGroupUnit + "-" + PaneKey;
                AxisFormat.Title = _ResManager.GetString("String35", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture) + " (" + SensorGroupUnit + ")";
                // The "-MFL" suffix applies only when the X axes are not synchronized. For
                // example, "U-P1" becomes "U-P1-MFL".
                if (!_IsXAxisSynchronized)
                {
                    CurvesKey = CurvesKey + "-MFL";
                }
                AxisFormat.Key = CurvesKey;
                AxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor));
                AxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines)));
                AxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines)));

                // A blank MFLValueMaxYValue setting leaves the axis maximum at its default.
                if (SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueMaxYValue) != string.Empty)
                {
                    AxisFormat.Max = Convert.ToDouble(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueMaxYValue));
                }

                // The MFL curve also reuses its axis line colour setting for the line itself.
                Color ThresholdLineColor = Base_Classes.BLShared.ColorFromStored(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor));
                DashStyle ThresholdLineDashStyle = (DashStyle)(Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisStyle)));
                int ThresholdLineThikness = Convert.ToInt32(SysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(SysConfigCollection, SystemConfig.SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisThikness));

                Graph.Graph UpdateGraph = new Graph.Graph(this.zedGraphControl);
                UpdateGraph.AddCurve(PaneKey, CurvesKey, PointList, xAxisFormat, AxisFormat, ZedGraph.SymbolType.XCross, ThresholdLineColor, ThresholdLineThikness, ThresholdLineDashStyle);

                // The prior alarm replaces the normal MFL alarms only when _PriorAlarmCurve is
                // "MFL".
                if (_ShowPriorAlarm && _PriorAlarmCurve == "MFL")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else
                {
                    // Same alarm rule as the RPM layer: alarms are always drawn on synchronized
                    // axes, and on unsynchronized axes only without overlays.
                    if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    {
                        DrawAlarms(PaneKey, _GraphManager.MainCategory, UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL);

                    }
                    else if (_IsXAxisSynchronized == false && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    {
                        DrawAlarms(PaneKey, _GraphManager.MainCategory, UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL);
                    }
                }

                // Events are keyed by the main category's parent node and appear only on
                // synchronized axes.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception Ex)
            {
                // Failures are wrapped the same way as in the RPM layer, with only the message
                // carried over.
                throw new GARRALIAException(Ex.Message, "frmStaticTrending", "AddMainMFLLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }
        #endregion
    }
}
