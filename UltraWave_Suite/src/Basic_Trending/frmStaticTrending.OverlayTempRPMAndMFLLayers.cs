/*
 * Builds the temperature, RPM and MFL overlay curves of the static trending form, and clears the
 * form's registrations when it closes. Each overlay method turns the rows of a layer DataTable
 * into a ZedGraph point list. Each point uses the measure date as x and carries a tooltip. The
 * method then reads the axis and curve look from the overlay settings list and hands both to the
 * Graph wrapper around zedGraphControl. The curve key joins the measure unit and the pane key. The
 * shared field _IsXAxisSynchronized decides whether a layer suffix is added to that key and
 * whether alarms and events are drawn on the pane afterwards. The overlay methods rethrow failures
 * as GARRALIAException, while the close handler only logs them.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZedGraph;

using GARRALIA;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Event;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;

#endregion

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {

        #region @Methods

        /// <summary>
        /// Adds the temperature overlay to the pane named by PaneKey. LayerData must carry the
        /// TemperatureValue and MeasureDate columns, OverCategory supplies the parent node used for
        /// tooltips, alarms and events, and Settings supplies every axis and curve option.
        /// xAxisFormat is passed straight through to AddCurve, so the caller decides the time axis.
        /// </summary>
        private void AddOverlayTemperatureLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
             MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                // Every option below is read from SettingLst through RetrieveGraphOverlaySetting,
                // keyed by a member of StaticTrendingOverlaySettings.
                SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> SettingLst = Settings;

                NodeBusinessLogic NBL = new NodeBusinessLogic();
                UltraWave_Suite.Sensor.SensorBusinessLogic SBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                PointPairList pointPairsList = new PointPairList();
                string measureUnit = string.Empty;

                // Temperature takes its unit from one static call, whereas the RPM and MFL layers
                // read it from the category's sensor group. The unit feeds the tooltips, the axis
                // title and the curve key.
                measureUnit = UltraWave_Suite.Sensor.SensorBusinessLogic.TemperatureMeasureUnit();


                // One point is added per row, in row order. An empty table gives an empty list,
                // and the curve is still added with it.
                for (int RI = 0; RI < LayerData.Rows.Count; RI++)
                {
                    // Double.MaxValue is ZedGraph's PointPair.Missing value, so a row whose cell
                    // prints as empty (as a DBNull cell does) becomes a missing point rather than
                    // a zero.
                    double dutVal = Double.MaxValue;
                    if (LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                    {
                        dutVal = Convert.ToDouble(LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()]);
                    }
                    // Formatting to whole seconds and parsing back drops fractions of a second, so
                    // 10:15:30.750 becomes 10:15:30, and rows within the same second share one x
                    // value. The parse uses the current culture, which also wrote the MMM month
                    // name.
                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // XDate converts implicitly to a double day number, which is the x value
                    // ZedGraph date axes plot.
                    double tDate = new XDate(measureDate);

                    string tip = string.Empty;

                    // The tooltip has four lines: the full path of the parent node, the localized
                    // String33 text, the value with its unit, and the truncated timestamp.
                    tip = NBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) +
                        "\n" + _ResManager.GetString("String33", BLShared.CurrentUICulture) +
                        "\n" + dutVal.ToString() + " " + measureUnit +
                        "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // The tip string is stored as the point's tag, so each point carries its own
                    // tooltip text.
                    pointPairsList.Add(tDate, dutVal, tip);
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // With unit U and pane key P1 the key is U-P1, or U-P1-Temp when the x axis is not
                // synchronized. Without the suffix, a temperature layer and an RPM or MFL layer
                // reporting the same unit on one pane get the same key.
                string key = measureUnit + "-" + PaneKey;
              
                // The axis title reuses the tooltip label and adds the unit in brackets, giving
                // for example "label (U)".
                yAxisFormat.Title = _ResManager.GetString("String33", BLShared.CurrentUICulture) + " (" + measureUnit + ")";

                if (!_IsXAxisSynchronized)
                {
                    key += "-Temp";
                }

                // The same key goes into the y-axis format and, as the second AddCurve argument,
                // to the curve.
                yAxisFormat.Key = key;
                // ColorFromStored does not throw on an unknown name. It returns a colour whose ARGB
                // components are all zero.
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                               SettingLst,
                                                                                               SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor));

                // Grid-line flags are stored as integer text: 0 turns them off and any other
                // integer turns them on. Text that is not an integer throws.
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                    SettingLst,
                                                                                                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines)));

                // A maximum is applied only when one is stored. An empty setting leaves Max at the
                // value AxisFormat starts with.
                if (sysConfigBusinessLogic.RetrieveGraphOverlaySetting(SettingLst,
                                                                       SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(SettingLst,
                                                                       SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue));
                }

                // The curve reads the same stored colour as the axis line, so the curve and its y
                // axis share one colour.
                Color curveLineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                               SettingLst,
                                                                                               SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor));

                // The stored integer is cast straight to DashStyle (0 Solid, 1 Dash, 2 Dot, 3
                // DashDot, 4 DashDotDot, 5 Custom). The cast itself accepts any integer.
                DashStyle curveLineStyle = (DashStyle)Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle));

                // The thickness is read as a whole number and given to AddCurve as it is stored.
                int curveLineThiknessConfigValue = Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                   SettingLst,
                                                                                                                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness));

                // Each layer wraps the form's single zedGraphControl in a new Graph object, and
                // AddCurve picks the target pane by PaneKey.
                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(this.zedGraphControl);

                // All three overlay layers in this file use square markers.
                graph.AddCurve(PaneKey,
                                key,
                                pointPairsList,
                                xAxisFormat,
                                yAxisFormat,
                                SymbolType.Square,
                                curveLineColor,
                                curveLineThiknessConfigValue,
                                curveLineStyle
                                );

                // Alarms are drawn only while the x axis is synchronized. The Temperature trigger
                // field tells DrawAlarms which measured field this layer shows.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms == true)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents == true)
                {
                    // Events are looked up by the same parent ID that built the tooltips, and
                    // likewise only for a synchronized x axis.
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Only the message is carried into the GARRALIAException, along with the form name and
                // a signature text for locating the failure.
                throw new GARRALIAException(ex.Message, "frmStaticTrending",
                    "AddOverlayTemperatureLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the RPM overlay in the same steps as the temperature layer. It reads the RPMValue
        /// column, the String34 label and the RPMValue settings, and uses -RPM as the key suffix
        /// when the axis is not synchronized.
        /// </summary>
        private void AddOverlayRPMLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
             MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> SettingLst = Settings;

                NodeBusinessLogic NBL = new NodeBusinessLogic();
                UltraWave_Suite.Sensor.SensorBusinessLogic SBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                PointPairList pointPairsList = new PointPairList();
                string measureUnit = string.Empty;

                // The unit comes from the sensor group of the category's sensor. A null
                // CategoryDetail, CategorySensor or returned group throws here and is rewrapped by
                // the catch block.
                measureUnit =
                    SBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.
                                            CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int RI = 0; RI < LayerData.Rows.Count; RI++)
                {
                    // An empty RPM cell becomes a ZedGraph missing point, as in the temperature
                    // layer.
                    double dutVal = Double.MaxValue;
                    if (LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                    {
                        dutVal = Convert.ToDouble(LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()]);
                    }
                    // The round trip through text truncates each timestamp to whole seconds before
                    // it becomes the x value.
                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double tDate = new XDate(measureDate);

                    string tip = string.Empty;

                    // The RPM tooltip uses String34 in its second line, the same text as the RPM
                    // axis title.
                    tip = NBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) +
                        "\n" + _ResManager.GetString("String34", BLShared.CurrentUICulture) +
                        "\n" + dutVal.ToString() + " " + measureUnit +
                        "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    pointPairsList.Add(tDate, dutVal, tip);
                }
               

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // Unit U and pane P1 give U-P1, or U-P1-RPM with an unsynchronized x axis. With
                // synchronization on, temperature and RPM layers that share a unit both get U-P1.
                string key = measureUnit + "-" + PaneKey;
             
                yAxisFormat.Title = _ResManager.GetString("String34", BLShared.CurrentUICulture) + " (" + measureUnit + ")";

                if (!_IsXAxisSynchronized)
                {
                    key += "-RPM";
                }
                
                yAxisFormat.Key = key;
                // The axis colour uses ColorFromStored in the same way as the temperature axis,
                // here reading RPMValueAxisLineColor.
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                               SettingLst,
                                                                                               SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor));

                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines)));

                // No maximum is set when RPMValueMaxYValue is stored as empty text.
                if (sysConfigBusinessLogic.RetrieveGraphOverlaySetting(SettingLst,
                                                                       SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(SettingLst,
                                                                       SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue));
                }

                // The RPM curve takes the RPM axis line colour, so the curve matches its axis.
                Color curveLineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                               SettingLst,
                                                                                               SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor));

                // The RPM line style is cast from an integer to DashStyle with the same mapping as
                // the temperature style.
                DashStyle curveLineStyle = (DashStyle)Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle));

                int curveLineThiknessConfigValue = Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                   SettingLst,
                                                                                                                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness));

                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(this.zedGraphControl);

                // The RPM curve goes into the same PaneKey pane as any other layer added for that
                // pane.
                graph.AddCurve(PaneKey,
                                 key,
                                pointPairsList,
                                xAxisFormat,
                                yAxisFormat,
                                SymbolType.Square,
                                curveLineColor,
                                curveLineThiknessConfigValue,
                                curveLineStyle
                                );

                if (_IsXAxisSynchronized && _ShowOverlayAlarms == true)
                {
                    // The RPM trigger field makes DrawAlarms target the RPM field of OverCategory.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RPM);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents == true)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending",
                    "AddOverlayRPMLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the MFL overlay in the same steps as the other two layers. It reads the MFLValue
        /// column, the String35 label and the MFLValue settings, and uses -MFL as the key suffix
        /// when the axis is not synchronized.
        /// </summary>
        private void AddOverlayMFLLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,
             MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> SettingLst = Settings;

                NodeBusinessLogic NBL = new NodeBusinessLogic();
                UltraWave_Suite.Sensor.SensorBusinessLogic SBL = new UltraWave_Suite.Sensor.SensorBusinessLogic();
                PointPairList pointPairsList = new PointPairList();
                string measureUnit = string.Empty;

                // The MFL unit is taken from the category's sensor group, as for RPM, so both fail
                // the same way when that chain is null.
                measureUnit =
                    SBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.
                                            CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int RI = 0; RI < LayerData.Rows.Count; RI++)
                {
                    double dutVal = Double.MaxValue;
                    if (LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                    {
                        dutVal = Convert.ToDouble(LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()]);
                    }
                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[RI][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double tDate = new XDate(measureDate);

                    string tip = string.Empty;

                    // The MFL tooltip uses String35, the same text as the MFL axis title.
                    tip = NBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) +
                        "\n" + _ResManager.GetString("String35", BLShared.CurrentUICulture) +
                        "\n" + dutVal.ToString() + " " + measureUnit +
                        "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    pointPairsList.Add(tDate, dutVal, tip);
                }
                

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // Unit U and pane P1 give U-P1, or U-P1-MFL with an unsynchronized x axis.
                string key = measureUnit + "-" + PaneKey;
             
                yAxisFormat.Title = _ResManager.GetString("String35", BLShared.CurrentUICulture) + " (" + measureUnit + ")";

                if (!_IsXAxisSynchronized)
                {
                    key += "-MFL";
                }
                
                yAxisFormat.Key = key;
                yAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                               SettingLst,
                                                                                               SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor));

                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                    SettingLst,
                                                                                                                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines)));

                // The MFL maximum applies only when MFLValueMaxYValue is not empty. A stored value
                // that does not parse throws and ends the layer.
                if (sysConfigBusinessLogic.RetrieveGraphOverlaySetting(SettingLst,
                                                                       SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(SettingLst,
                                                                       SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue));
                }

                Color curveLineColor = Base_Classes.BLShared.ColorFromStored(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                               SettingLst,
                                                                                               SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor));

                // The MFL style uses the same integer-to-DashStyle cast as the other layers.
                DashStyle curveLineStyle = (DashStyle)Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                     SettingLst,
                                                                                                                     SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle));

                int curveLineThiknessConfigValue = Convert.ToInt32(sysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                                                                                                   SettingLst,
                                                                                                                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness));

                Graph.Graph graph = new UltraWave_Suite.Graph.Graph(this.zedGraphControl);

                graph.AddCurve(PaneKey,
                                key,
                                pointPairsList,
                                xAxisFormat,
                                yAxisFormat,
                                SymbolType.Square,
                                curveLineColor,
                                curveLineThiknessConfigValue,
                                curveLineStyle
                                );

                if (_IsXAxisSynchronized && _ShowOverlayAlarms == true)
                {
                    // The MFL trigger field makes DrawAlarms target the MFL field of OverCategory.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.MFL);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents == true)
                {
                    // Each layer draws events for its parent on its own, so two synchronized
                    // layers on one pane each call DrawEvents.
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending",
                    "AddOverlayMFLLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

      
        /// <summary>
        /// Runs after the form closes and removes it from the shared TrendingGraph registries, so
        /// they stop referring to a closed form.
        /// </summary>
        private void frmStaticTrending_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The form is removed from the graph list first and then from the overlay list. If
                // the first call throws, the second is skipped, and the failure is only logged.
                TrendingGraph.RemoveGraph_StatTrend(this);
                TrendingGraph.Overlay_StatTrend.Remove(this);

                // QuickView is cleared only when it is this form. The null check comes first, so
                // Equals is never called on a null reference.
                if (TrendingGraph.QuickView != null && TrendingGraph.QuickView.Equals(this))
                {
                    TrendingGraph.QuickView = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failure here does not escape the FormClosed event.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Draw the prioritary Alarm 
        /// </summary>
        private void DrawPriorAlarm(string paneKey)
        {
            try
            {
                // Draws the stored _MostPriorAlarm against the main category. If _MainCategoryID
                // cannot be converted to an int, the exception is caught and rewrapped in a
                // GARRALIAException.
                DrawAlarm(paneKey, _MostPriorAlarm, Convert.ToInt32(_MainCategoryID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "DrawPriorAlarm(string paneKey)");
            }
        }
        #endregion
    }
}
