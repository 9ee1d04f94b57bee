/*
 * Draws the main measurement point's curves on the static trending graph: grease quantity, RMS
 * acceleration, RMS velocity and peak acceleration. Each method reads the rows of a layer
 * DataTable. It turns each measurement date into a ZedGraph x value and each reading into a y
 * value with a multi-line tooltip tag. When no overlay categories are shown, it also writes dates
 * and readings into the shared myExcelData export array. It then builds a y-axis format from the
 * stored graph settings, passes points and axes to Graph.AddCurve on zedGraphControl, and draws
 * alarm or event markers depending on form flags. The methods share _XlDateAdded, so the first one
 * to run without overlays fills the date column and later ones add only their own reading column.
 */
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using ZedGraph;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.SystemConfig;
using System.Collections.Generic;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Alarm;
using System.Drawing.Printing;
using UltraWave_Suite.Basic_Trending;
using UltraWave_Suite.Event;
using UltraWave_Suite.Sensor;
using System.Resources;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region Graph layers

        /// <summary>
        /// Adds the grease-quantity curve for the main measurement point to the pane PaneKey and,
        /// when only the main point is shown, fills column 5 of the export table. Unlike the
        /// vibration layers, rows with an empty grease value are skipped entirely, so they produce
        /// no point and no table entry.
        /// </summary>
        void AddMainLubeSenseGreaseQtyLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                // Each call creates its own settings helper and reads values from the Settings
                // list passed in, not from a form field.
                SysConfigBusinessLogic oSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> oAppConfigs = Settings;

                NodeBusinessLogic oDeviceBL = new NodeBusinessLogic();
                // The unit is fetched once. It is used in every point's tag, in the axis title and
                // as the first part of the curve key.
                string MeasureUnit = SensorBusinessLogic.GreaseMeasureUnit();
                PointPairList PointList = new PointPairList();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double MainAccRMS = double.MaxValue;

                    // A DBNull cell also converts to empty text, so missing readings take the else
                    // branch and add no point.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()].ToString() != string.Empty)
                    {
                        MainAccRMS = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()]);



                        // Formatting to text and parsing back drops fractions of a second, so
                        // 10:15:30.750 becomes 10:15:30. The x value and the tooltip date then
                        // agree to the second. Both conversions use the current culture for the
                        // month abbreviation.
                        DateTime measDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                        // XDate stores the date as a day count with the time as a fraction, so six
                        // hours after midnight adds 0.25 to the x value.
                        double x = (double)new ZedGraph.XDate(measDate);


                        // The tag has four lines: the node path of the main category's parent, a
                        // localized label, the reading with its unit, and the date. ParentID is
                        // turned into text and then into an int, so a non-numeric ID throws and is
                        // rethrown below.
                        string strTag = oDeviceBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" +
                                        _ResManager.GetString("String36", BLShared.CurrentUICulture) + "\n" +
                                        MainAccRMS.ToString() + " " + MeasureUnit + "\n" +
                                        measDate.ToString("dd/MMM/yyyy HH:mm:ss");
                        PointList.Add(x, MainAccRMS, strTag);

                        // Export cells are written only when the graph shows the main point alone.
                        // myExcelData must have at least as many rows as LayerData and at least
                        // six columns.
                        if (_GraphManager.OverlayCategoryList.Count == 0) //only single record
                        {
                            // Only the first layer to run in a drawing pass writes dates, because
                            // the flag is set after that layer's loop ends.
                            if (_XlDateAdded == false)
                            {
                                myExcelData[i, 0] = measDate;
                            }
                            if (MainAccRMS != double.MaxValue)
                            {
                                myExcelData[i, 5] = MainAccRMS;
                            }
                        }
                    }
                    else if ((_GraphManager.OverlayCategoryList.Count == 0) && (_XlDateAdded == false))
                    {
                        // Rows without a grease reading still get their date in column 0. This
                        // keeps the export's date column aligned with row index i, while column 5
                        // stays unset for those rows.
                        myExcelData[i, 0] = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    }
                }

                // The flag is set only after the whole loop, so every row of this layer gets its
                // date first. It is set only when this layer wrote dates, that is, with no
                // overlays.
                if ((_GraphManager.OverlayCategoryList.Count == 0) && (_XlDateAdded == false))
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxis = new Graph.Graph.AxisFormat();

                // The key combines unit and pane. When x axes are synchronized, layers with the
                // same unit on the same pane get the same key. Otherwise the layer suffix keeps
                // each key distinct, e.g. unit "-" pane "-GreaseQty".
                string Key = MeasureUnit + "-" + PaneKey;
                if (_IsXAxisSynchronized == false)
                {
                    Key = Key + "-GreaseQty";
                }
                yAxis.Key = Key;
                yAxis.Title = _ResManager.GetString("String36", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // The axis line colour and the curve colour further down come from the same
                // setting, so axis and curve always match.
                yAxis.LineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisLineColor));
                // Grid-line settings are stored as integer text, "0" or "1". Non-numeric text
                // throws here and is rethrown below as GARRALIAException.
                yAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisShowMajorGridLines)));
                yAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisShowMinorGridLines)));
                // An empty max setting leaves Max at the AxisFormat default. Any other text must
                // parse as a double or the whole layer fails.
                if (oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyMaxYValue) != string.Empty)
                {
                    yAxis.Max = Convert.ToDouble(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyMaxYValue));
                }

                Color MainLubeSenseGreaseQtyAxisLineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisLineColor));
                // The stored integer is cast straight to System.Drawing.Drawing2D.DashStyle, so
                // "0" is Solid and "1" is Dash.
                System.Drawing.Drawing2D.DashStyle MainAccRMSAxisStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisStyle));
                int MainAccRMSAxisThikness = Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.LubeSenseGreaseQtyAxisThikness));
                Graph.Graph g = new Graph.Graph(zedGraphControl);
                // The curve is added even when PointList is empty, for example when every grease
                // cell is blank.
                g.AddCurve(PaneKey, Key, PointList,
                            xAxisFormat, yAxis, SymbolType.XCross, MainLubeSenseGreaseQtyAxisLineColor,
                            MainAccRMSAxisThikness, MainAccRMSAxisStyle);
                // The grease layer draws no alarm markers. Event markers appear only when x axes
                // are synchronized and main-layer events are enabled.
                if ((_IsXAxisSynchronized == true && _ShowMainLayerEvents == true))
                {
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Every failure, including bad settings or unparsable row values, surfaces as
                // GARRALIAException carrying the original message.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainLubeSenseGreaseQtyLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)");
            }

        }

        /// <summary>
        /// Adds the main point's RMS acceleration curve and, when no overlays are shown, fills
        /// export column 1. Unlike the grease layer, every row becomes a point, and an empty
        /// reading is plotted at double.MaxValue with that value in its tag. Afterwards it draws
        /// the prior alarm, the main category's alarms or events, depending on the form flags.
        /// </summary>
        void AddMainVibAccRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic oSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> oAppConfigs = Settings;

                NodeBusinessLogic oDeviceBL = new NodeBusinessLogic();
                SensorBusinessLogic oSensorBL = new SensorBusinessLogic();
                PointPairList PointList = new PointPairList();
                string MeasureUnit = string.Empty;



                // Both this layer and the peak acceleration layer use the acceleration unit, so
                // with synchronized x axes their keys on the same pane are identical.
                MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();


                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // double.MaxValue marks a missing reading. It is kept as the point's y value
                    // and used below to skip the export cell.
                    double MainAccRMS = double.MaxValue;

                    // DBNull converts to empty text, so null cells also keep the marker value.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()].ToString() != string.Empty)
                    {
                        MainAccRMS = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()]);
                    }


                    // The round trip through text drops fractions of a second, so the plotted x
                    // and the tag's date match.
                    DateTime measDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double x = (double)new ZedGraph.XDate(measDate);
                    string strTag = string.Empty;
                    strTag = oDeviceBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" +
                                     _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\n" +
                                    MainAccRMS.ToString() + " " + MeasureUnit + "\n" +
                                     measDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // A point is added for every row, so PointList.Count always equals
                    // LayerData.Rows.Count.
                    PointList.Add(x, MainAccRMS, strTag);

                    // Export cells are written only when no overlays are shown. Dates go to column
                    // 0 on the first layer of the pass, and this layer's readings go to column 1.
                    if (_GraphManager.OverlayCategoryList.Count == 0) //only single record
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = measDate;
                        }
                        // Rows with the missing-reading marker leave column 1 unset, so the export
                        // shows a blank rather than double.MaxValue.
                        if (MainAccRMS != double.MaxValue)
                        {
                            myExcelData[i, 1] = MainAccRMS;
                        }
                    }
                }


                // Set after the loop so that later layers in the same pass skip column 0.
                if ((_GraphManager.OverlayCategoryList.Count == 0) && (_XlDateAdded == false))
                {
                    _XlDateAdded = true;
                }



                Graph.Graph.AxisFormat yAxis = new Graph.Graph.AxisFormat();

                // With unsynchronized x axes the suffix gives this curve a key of its own, e.g.
                // unit "-" pane "-VibAccRMS".
                string Key = MeasureUnit + "-" + PaneKey;
                yAxis.Title = _ResManager.GetString("String27", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                if (_IsXAxisSynchronized == false)
                {
                    Key = Key + "-VibAccRMS";
                }
                yAxis.Key = Key;
                yAxis.LineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor));
                // Any nonzero stored integer turns grid lines on, so "2" counts as true.
                // Non-numeric text throws.
                yAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines)));
                yAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines)));
                if (oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSMaxYValue) != string.Empty)
                {
                    yAxis.Max = Convert.ToDouble(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSMaxYValue));
                }

                Color MainAccRMSAxisLineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor));
                // The stored integer maps directly to a DashStyle value, e.g. "2" gives Dot.
                System.Drawing.Drawing2D.DashStyle MainAccRMSAxisStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisStyle));
                int MainAccRMSAxisThikness = Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisThikness));
                Graph.Graph g = new Graph.Graph(zedGraphControl);
                g.AddCurve(PaneKey, Key, PointList,
                            xAxisFormat, yAxis, SymbolType.XCross, MainAccRMSAxisLineColor,
                            MainAccRMSAxisThikness, MainAccRMSAxisStyle);

                // The prior alarm wins whenever it is enabled and was chosen for this curve. The
                // general alarm branches below are then skipped even if main-layer alarms are on.
                if ((_ShowPriorAlarm == true) && (_PriorAlarmCurve == "VibAccRMS"))
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if ((_IsXAxisSynchronized == true) && (_ShowMainLayerAlarms == true))
                {
                    // With synchronized axes, alarms on the RMS acceleration field are drawn
                    // whether or not overlays are shown.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }
                else if ((_IsXAxisSynchronized == false) && (_GraphManager.OverlayCategoryList.Count == 0) && (_ShowMainLayerAlarms == true))
                {
                    // With separate axes, alarms are drawn only when the main point is shown
                    // alone.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }

                // Events are checked separately from alarms, so a pane can show both the prior
                // alarm and events.
                if ((_IsXAxisSynchronized == true) && (_ShowMainLayerEvents == true))
                {
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Any failure in reading rows, parsing settings or drawing is rethrown as
                // GARRALIAException with the original message.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibAccRMSLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }

        }

        /// <summary>
        /// Adds the main point's RMS velocity curve using the velocity unit. When no overlays are
        /// shown it fills export column 2, and alarms are matched on the RMS speed trigger field.
        /// Empty readings are plotted at double.MaxValue, as in the acceleration layer.
        /// </summary>
        void AddMainVibVeloRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic oSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> oAppConfigs = Settings;

                NodeBusinessLogic oDeviceBL = new NodeBusinessLogic();
                SensorBusinessLogic oSensorBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                PointPairList PointList = new PointPairList();

                MeasureUnit = SensorBusinessLogic.VelocityMeasureUnit();


                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // The double.MaxValue marker stands for an empty or DBNull reading and stops
                    // it from being written to the export.
                    double MainRMSVelocity = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()].ToString() != string.Empty)
                    {
                        MainRMSVelocity = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()]);
                    }


                    // Parsing the formatted text back truncates the time to whole seconds before
                    // the XDate conversion.
                    DateTime measDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double x = (double)new ZedGraph.XDate(measDate);
                    string strTag = string.Empty;
                    // The node path is looked up for each row, although every row uses the same
                    // main category parent.
                    strTag = oDeviceBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" +
                                         _ResManager.GetString("String30", BLShared.CurrentUICulture) + "\n" +
                                        MainRMSVelocity.ToString() + " " + MeasureUnit + "\n" +
                                         measDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    PointList.Add(x, MainRMSVelocity, strTag);
                    // Dates fill column 0 only if no earlier layer in this pass set _XlDateAdded.
                    // This layer writes its readings to column 2.
                    if (_GraphManager.OverlayCategoryList.Count == 0) //only single record
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = measDate;
                        }
                        if (MainRMSVelocity != double.MaxValue)
                        {
                            myExcelData[i, 2] = MainRMSVelocity;
                        }
                    }
                }


                // The flag changes only when dates were actually written here, i.e. no overlays
                // and not already set.
                if ((_GraphManager.OverlayCategoryList.Count == 0) && (_XlDateAdded == false))
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxis = new Graph.Graph.AxisFormat();

                // With synchronized axes the key is unit plus pane only, so a velocity curve
                // shares its key only with other velocity-unit curves on that pane.
                string Key = MeasureUnit + "-" + PaneKey;
                if (_IsXAxisSynchronized == false)
                {
                    Key = Key + "-VibVeloRMS";
                }
                yAxis.Key = Key;
                yAxis.Title = _ResManager.GetString("String30", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                yAxis.LineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor));
                yAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines)));
                yAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines)));
                // An empty max leaves the axis maximum at the AxisFormat default. Any other text
                // must parse as a double.
                if (oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSMaxYValue) != string.Empty)
                {
                    yAxis.Max = Convert.ToDouble(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSMaxYValue));
                }

                Color MainRMSVelocityAxisLineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor));
                // A stored "0" gives Solid. The integer is cast without a range check.
                System.Drawing.Drawing2D.DashStyle MainRMSVelocityAxisStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisStyle));
                int MainRMSVelocityAxisThikness = Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisThikness));
                Graph.Graph g = new Graph.Graph(zedGraphControl);
                g.AddCurve(PaneKey, Key, PointList,
                            xAxisFormat, yAxis, SymbolType.XCross, MainRMSVelocityAxisLineColor,
                            MainRMSVelocityAxisThikness, MainRMSVelocityAxisStyle);
                // The prior alarm is drawn only when _PriorAlarmCurve names this layer. Otherwise
                // the alarm branches below apply.
                if ((_ShowPriorAlarm == true) && (_PriorAlarmCurve == "VibVeloRMS"))
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if ((_IsXAxisSynchronized == true) && (_ShowMainLayerAlarms == true))
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                }
                else if ((_IsXAxisSynchronized == false) && (_GraphManager.OverlayCategoryList.Count == 0) && (_ShowMainLayerAlarms == true))
                {
                    // With unsynchronized axes, alarms appear only when no overlay categories are
                    // shown, which keeps them to the single-point view.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                }

                if ((_IsXAxisSynchronized == true) && (_ShowMainLayerEvents == true))
                {
                    // Event markers depend only on synchronization and the main-layer events flag,
                    // not on overlays.
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibVeloRMSLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }

        }

        /// <summary>
        /// Adds the main point's peak acceleration curve, filling export column 4 when no overlays
        /// are shown. Alarms are matched on the peak acceleration trigger field. It uses the
        /// acceleration unit, so with synchronized x axes its key equals the RMS acceleration
        /// layer's key on the same pane.
        /// </summary>
        void AddMainVibAccPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic oSysConfigBL = new SysConfigBusinessLogic();
                List<SysConfig> oAppConfigs = Settings;

                NodeBusinessLogic oDeviceBL = new NodeBusinessLogic();
                SensorBusinessLogic oSensorBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                PointPairList PointList = new PointPairList();


                // The acceleration unit here matches the RMS acceleration layer's unit, so with
                // synchronized axes the two share the key built below.
                MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();


                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Empty or DBNull readings keep double.MaxValue, which is plotted and skipped
                    // in the export.
                    double MainPeakAcceleration = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()].ToString() != string.Empty)
                    {
                        MainPeakAcceleration = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()]);
                    }


                    // Whole-second truncation keeps x values and tooltip dates consistent.
                    DateTime measDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double x = (double)new ZedGraph.XDate(measDate);
                    string strTag = string.Empty;
                    strTag = oDeviceBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" +
                                         _ResManager.GetString("String28", BLShared.CurrentUICulture) + "\n" +
                                        MainPeakAcceleration.ToString() + " " + MeasureUnit + "\n" +
                                         measDate.ToString("dd/MMM/yyyy HH:mm:ss");

                    // Every row adds a point, including rows with the missing-reading marker.
                    PointList.Add(x, MainPeakAcceleration, strTag);

                    if (_GraphManager.OverlayCategoryList.Count == 0) //only single record
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = measDate;
                        }
                        // Column 4 holds peak acceleration. Rows with the marker value leave it
                        // unset.
                        if (MainPeakAcceleration != double.MaxValue)
                        {
                            myExcelData[i, 4] = MainPeakAcceleration;
                        }
                    }
                }


                // Marks the date column as filled so later layers in this pass write only their
                // reading columns.
                if ((_GraphManager.OverlayCategoryList.Count == 0) && (_XlDateAdded == false))
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxis = new Graph.Graph.AxisFormat();

                // With unsynchronized axes the "-VibAccPeak" suffix gives this curve its own key,
                // separate from the RMS acceleration key.
                string Key = MeasureUnit + "-" + PaneKey;
                if (_IsXAxisSynchronized == false)
                {
                    Key = Key + "-VibAccPeak";
                }
                yAxis.Key = Key;
                yAxis.Title = _ResManager.GetString("String28", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // Colour, grid lines, max, dash style and thickness come from the VibPeak settings
                // group, separate from the RMS settings.
                yAxis.LineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor));
                yAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines)));
                yAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines)));
                // Max is set only when the stored value is non-empty, and then it must parse as a
                // double.
                if (oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakMaxYValue) != string.Empty)
                {
                    yAxis.Max = Convert.ToDouble(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakMaxYValue));
                }

                Color MainPeakAccelerationAxisLineColor = Base_Classes.BLShared.ColorFromStored(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor));
                System.Drawing.Drawing2D.DashStyle MainPeakAccelerationAxisStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisStyle));
                int MainPeakAccelerationAxisThikness = Convert.ToInt32(oSysConfigBL.RetrieveStaticTrendingGraphSetting(oAppConfigs, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisThikness));
                Graph.Graph g = new Graph.Graph(zedGraphControl);
                g.AddCurve(PaneKey, Key, PointList,
                            xAxisFormat, yAxis, SymbolType.XCross, MainPeakAccelerationAxisLineColor,
                            MainPeakAccelerationAxisThikness, MainPeakAccelerationAxisStyle);
                // The prior alarm replaces the general alarm drawing when it targets this curve.
                if ((_ShowPriorAlarm == true) && (_PriorAlarmCurve == "VibAccPeak"))
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if ((_IsXAxisSynchronized == true) && (_ShowMainLayerAlarms == true))
                {
                    // With synchronized axes, peak acceleration alarms for the main category are
                    // drawn whenever main-layer alarms are enabled.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                }
                else if ((_IsXAxisSynchronized == false) && (_GraphManager.OverlayCategoryList.Count == 0) && (_ShowMainLayerAlarms == true))
                {
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                }

                if ((_IsXAxisSynchronized == true) && (_ShowMainLayerEvents == true))
                {
                    // Events are drawn for the main category's parent node and need synchronized
                    // axes.
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibAccPeakLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }

        }

        #endregion
    }
}
