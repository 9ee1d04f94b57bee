/*
 * Draws five kinds of overlay curve on the static trending graph: vibration velocity RMS,
 * acceleration peak, acceleration crest factor, dry temperature and relative humidity. Each method
 * reads one measure column from a DataTable of timestamped rows and turns each row into a ZedGraph
 * point with a tooltip. It then builds a secondary Y-axis format from the overlay settings and
 * adds the curve to the pane named by PaneKey, drawing into the form's zedGraphControl. All five
 * read the form fields _IsXAxisSynchronized, _ShowOverlayAlarms, _ShowOverlayEvents and
 * _ResManager. Any failure is rethrown as a GARRALIAException.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Alarm;
using System.Collections.Generic;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region Methods
        /// <summary>
        /// Adds a vibration velocity RMS curve to the pane named by PaneKey. Each row of LayerData
        /// becomes one point, with the measurement date on X and the VibVeloRMS column on Y. The
        /// axis and line style come from the overlay settings. Any failure inside is rethrown as an
        /// GARRALIAException that carries only the original message.
        /// </summary>
        private void AddOverlayVibVeloRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysconfigBL = new SysConfigBusinessLogic();
                // This is the caller's list itself, not a copy. Every setting lookup below reads
                // from it.
                List<SysConfig> OverlaySettings = Settings;
                NodeBusinessLogic NodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                ZedGraph.PointPairList SecondCurveValue = new ZedGraph.PointPairList();

                // The unit is the text before the first '-' in the sensor group's unit. For
                // example "abc-def" gives "abc", and a unit with no '-' is kept whole. It is used
                // in the tooltip, the axis title and the layer key.
                MeasureUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Double.MaxValue is ZedGraph's PointPair.Missing value. A row whose column is
                    // empty or DBNull (DBNull.ToString() is empty) therefore still adds a point,
                    // but as a gap in the curve rather than a plotted value.
                    double DataValue = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()].ToString() != string.Empty)
                    {
                        DataValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()]);
                    }
                    // Formatting the date as text and parsing it back drops the fraction of a
                    // second. For example 10:15:30.750 becomes 10:15:30, so points and tooltips
                    // agree to the second.
                    DateTime DataMeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // Date axes in ZedGraph take X as an XDate double (a day count), not as a
                    // DateTime.
                    double MeasureDate = (double)new ZedGraph.XDate(DataMeasureDate);
                    string tooltips = string.Empty;
                    // The tooltip has four lines: the full path of the parent node, the localized
                    // measure name, the value with its unit, and the date in the same pattern used
                    // for X.
                    tooltips = NodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                        this._ResManager.GetString("String30", BLShared.CurrentUICulture) + "\n" +
                        DataValue.ToString() + " " + MeasureUnit + "\n" +
                        DataMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    // The tooltip string goes into the point's Tag, so each point carries its own
                    // text.
                    SecondCurveValue.Add(MeasureDate, DataValue, tooltips);
                }

                Graph.Graph.AxisFormat SecondaryAxisFormat = new Graph.Graph.AxisFormat();
                // With unit "U" and PaneKey "P1" the key is "U-P1" when X axes are synchronized,
                // or "U-P1-VibVeloRMS" when they are not. In the synchronized case, two overlays
                // with the same unit on the same pane get the same key. The suffix keeps each
                // measure's key distinct otherwise.
                string LayerKey = MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    LayerKey += "-VibVeloRMS";
                }
                SecondaryAxisFormat.Key = LayerKey;
                SecondaryAxisFormat.Title = this._ResManager.GetString("String30", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // ColorFromStored does not throw on an unknown name. It returns a color with
                // all-zero ARGB, so a misspelled setting gives an invisible axis line rather than
                // an error.
                SecondaryAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor));
                // The stored flag must parse as an integer. "0" gives false and any other integer
                // gives true. Empty or non-numeric text throws a FormatException, which the catch
                // below rethrows.
                SecondaryAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines)));
                SecondaryAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines)));
                // Max is set only when a value is stored. Otherwise it keeps whatever AxisFormat
                // starts with.
                if (sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue) != string.Empty)
                {
                    SecondaryAxisFormat.Max = Convert.ToDouble(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue));
                }
                // This is the same setting used for the axis line, so the curve and its axis share
                // one color.
                Color overlayLineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor));
                // The stored integer is cast directly to the GDI+ DashStyle enum: 0 Solid, 1 Dash,
                // 2 Dot, 3 DashDot, 4 DashDotDot, 5 Custom. The cast itself does no range check.
                System.Drawing.Drawing2D.DashStyle UltrasonicDLineStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle));
                int overlayThickness = Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness));
                // The wrapper is built around the form's zedGraphControl, the one control that all
                // five methods draw into.
                Graph.Graph overlayGraph = new Graph.Graph(this.zedGraphControl);
                // Every overlay uses the XCross symbol. Only the data, key, axis format, color,
                // thickness and dash style differ between the five methods.
                overlayGraph.AddCurve(PaneKey, LayerKey, SecondCurveValue, xAxisFormat, SecondaryAxisFormat, ZedGraph.SymbolType.XCross, overlayLineColor, overlayThickness, UltrasonicDLineStyle);
                // Alarm lines are drawn only when the X axes are synchronized and the alarm toggle
                // is on. RMSSpeed selects which alarm field DrawAlarms uses for this measure.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                }
                // Events are looked up by the overlay category's ParentID, the same node whose
                // path appears in the tooltips.
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is passed on, together with text naming the form and method.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverVibVeloRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        
        /// <summary>
        /// Adds the vibration acceleration peak curve to the pane named by PaneKey. Y comes from
        /// the VibAccPeak column and X from MeasureDate, and styling comes from the VibPeak overlay
        /// settings. The steps match the velocity RMS overlay. Only the column, the resource
        /// string, the key suffix, the setting names and the alarm field differ.
        /// </summary>
        private void AddOverlayVibAccPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysconfigBL = new SysConfigBusinessLogic();
                List<SysConfig> OverlaySettings = Settings;
                NodeBusinessLogic NodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                ZedGraph.PointPairList SecondCurveValue = new ZedGraph.PointPairList();

                // The unit is the sensor group's unit up to its first '-', or the whole unit when
                // there is no '-'.
                MeasureUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // A missing or DBNull value stays at Double.MaxValue, which ZedGraph treats as
                    // a gap in the curve.
                    double DataValue = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()].ToString() != string.Empty)
                    {
                        DataValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()]);
                    }
                    // The text round trip truncates the time to whole seconds before it is
                    // converted to an XDate.
                    DateTime DataMeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double MeasureDate = (double)new ZedGraph.XDate(DataMeasureDate);
                    string tooltips = string.Empty;
                    // The tooltip is built the same way as in the other overlays but uses resource
                    // "String28": node path, measure name, value with unit, and date.
                    tooltips = NodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                        this._ResManager.GetString("String28", BLShared.CurrentUICulture) + "\n" +
                        DataValue.ToString() + " " + MeasureUnit + "\n" +
                        DataMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    SecondCurveValue.Add(MeasureDate, DataValue, tooltips);
                }

                Graph.Graph.AxisFormat SecondaryAxisFormat = new Graph.Graph.AxisFormat();
                // The "-VibAccPeak" suffix is added only when the X axes are not synchronized.
                // Otherwise the key is just unit and pane.
                string LayerKey =  MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    LayerKey += "-VibAccPeak";
                }
                SecondaryAxisFormat.Key = LayerKey;
                SecondaryAxisFormat.Title = this._ResManager.GetString("String28", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                SecondaryAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor));
                // Grid-line flags are stored as integers: 0 is off, any other integer is on, and
                // empty or non-numeric text throws.
                SecondaryAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines)));
                SecondaryAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines)));
                // An empty max setting leaves the axis Max at its AxisFormat default.
                if (sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue) != string.Empty)
                {
                    SecondaryAxisFormat.Max = Convert.ToDouble(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue));
                }
                Color overlayLineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor));
                // The stored integer is cast straight to DashStyle. For example 1 gives Dash.
                System.Drawing.Drawing2D.DashStyle UltrasonicDLineStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle));
                int overlayThickness = Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness));
                Graph.Graph overlayGraph = new Graph.Graph(this.zedGraphControl);
                overlayGraph.AddCurve(PaneKey, LayerKey, SecondCurveValue, xAxisFormat, SecondaryAxisFormat, ZedGraph.SymbolType.XCross, overlayLineColor, overlayThickness, UltrasonicDLineStyle);
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // PeakAcceleration is the alarm field passed to DrawAlarms for this overlay.
                    // Alarms are drawn only with synchronized X axes and the alarm toggle on.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                }
                // Events use the category's ParentID and are drawn only with synchronized X axes.
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // The original exception is rethrown as a GARRALIAException carrying only its
                // message.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverVibAccPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the acceleration crest factor curve from the VibAccCrestFactor column, styled by
        /// the VibCrestFac overlay settings. It follows the same steps as the other vibration
        /// overlays, except that the axis title has no unit in brackets.
        /// </summary>
        private void AddOverlayVibAccCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysconfigBL = new SysConfigBusinessLogic();
                List<SysConfig> OverlaySettings = Settings;
                NodeBusinessLogic NodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                // The unit is read before the point list is created. Order does not matter here,
                // because neither step uses the other.
                MeasureUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];
                ZedGraph.PointPairList SecondCurveValue = new ZedGraph.PointPairList();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // An empty cell leaves Double.MaxValue, ZedGraph's missing value, so the curve
                    // breaks at that row.
                    double DataValue = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        DataValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()]);
                    }
                    DateTime DataMeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double MeasureDate = (double)new ZedGraph.XDate(DataMeasureDate);
                    // The tooltip still shows MeasureUnit after the value, even though the axis
                    // title further down leaves the unit out.
                    string tooltips = NodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                        this._ResManager.GetString("String29", BLShared.CurrentUICulture) + "\n" +
                        DataValue.ToString() + " " + MeasureUnit + "\n" +
                        DataMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    SecondCurveValue.Add(MeasureDate, DataValue, tooltips);
                }

                Graph.Graph.AxisFormat SecondaryAxisFormat = new Graph.Graph.AxisFormat();
                // The key is "unit-PaneKey", with "-VibAccCrest" appended only when the X axes are
                // not synchronized.
                string LayerKey = MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    LayerKey += "-VibAccCrest";
                }
                SecondaryAxisFormat.Key = LayerKey;
                // Unlike the other four overlays, the title is only the localized name, with no "
                // (unit)" part.
                SecondaryAxisFormat.Title = this._ResManager.GetString("String29", BLShared.CurrentUICulture);
                SecondaryAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor));
                SecondaryAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines)));
                SecondaryAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines)));
                // The axis Max is overridden only when the VibCrestFacMaxYValue setting is
                // non-empty.
                if (sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue) != string.Empty)
                {
                    SecondaryAxisFormat.Max = Convert.ToDouble(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue));
                }
                Color overlayLineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor));
                // The DashStyle comes from an integer setting. Values outside the enum are not
                // rejected by the cast.
                System.Drawing.Drawing2D.DashStyle UltrasonicDLineStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle));
                int overlayThickness = Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness));
                Graph.Graph overlayGraph = new Graph.Graph(this.zedGraphControl);
                overlayGraph.AddCurve(PaneKey, LayerKey, SecondCurveValue, xAxisFormat, SecondaryAxisFormat, ZedGraph.SymbolType.XCross, overlayLineColor, overlayThickness, UltrasonicDLineStyle);
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // CrestFactorAcceleration selects the alarm field. Alarms are drawn only when
                    // the X axes are synchronized and the alarm toggle is on.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                }
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Failures surface as a GARRALIAException carrying the original message.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverVibAccCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the dry temperature curve from the HumidityDryTemp column, styled by the
        /// HumidityDryTempValue overlay settings. Unlike the other overlays, it takes its unit from
        /// the temperature unit rather than from the category's sensor group.
        /// </summary>
        private void AddOverlayHumidityDryTempLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {

                SysConfigBusinessLogic sysconfigBL = new SysConfigBusinessLogic();
                List<SysConfig> OverlaySettings = Settings;
                NodeBusinessLogic NodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();
                ZedGraph.PointPairList SecondCurveValue = new ZedGraph.PointPairList();
                string MeasureUnit = string.Empty;

                // The unit comes from a static call and does not depend on OverCategory. The layer
                // key therefore starts with the same unit for every category.
                MeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Double.MaxValue stands for a missing reading. ZedGraph leaves a gap there.
                    double DataValue = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                    {
                        DataValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()]);
                    }
                    // The date is truncated to whole seconds by formatting and parsing it again.
                    DateTime DataMeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double MeasureDate = (double)new ZedGraph.XDate(DataMeasureDate);
                    string tooltips = string.Empty;
                    // The tooltip is built from the node path, the "String32" name, the value with
                    // the temperature unit, and the date.
                    tooltips = NodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                        this._ResManager.GetString("String32", BLShared.CurrentUICulture) + "\n" +
                        DataValue.ToString() + " " + MeasureUnit + "\n" +
                        DataMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    SecondCurveValue.Add(MeasureDate, DataValue, tooltips);
                }

                Graph.Graph.AxisFormat SecondaryAxisFormat = new Graph.Graph.AxisFormat();
                // The title is set before the key here. The two do not depend on each other, so
                // the order has no effect.
                string LayerKey = MeasureUnit + "-" + PaneKey;
                SecondaryAxisFormat.Title = this._ResManager.GetString("String32", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // The "-HumDryTemp" suffix is added only when the X axes are not synchronized.
                if (!_IsXAxisSynchronized)
                {
                    LayerKey += "-HumDryTemp";
                }
                SecondaryAxisFormat.Key = LayerKey;
                SecondaryAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor));
                // The stored integer flags become booleans: 0 is false and other integers are
                // true.
                SecondaryAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines)));
                SecondaryAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines)));
                // The Y maximum applies only when HumidityDryTempValueMaxYValue has text.
                if (sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue) != string.Empty)
                {
                    SecondaryAxisFormat.Max = Convert.ToDouble(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue));
                }
                Color overlayLineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor));
                // The integer style setting is cast to DashStyle, for example 0 Solid or 2 Dot.
                System.Drawing.Drawing2D.DashStyle UltrasonicDLineStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle));
                int overlayThickness = Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness));
                Graph.Graph overlayGraph = new Graph.Graph(this.zedGraphControl);
                overlayGraph.AddCurve(PaneKey, LayerKey, SecondCurveValue, xAxisFormat, SecondaryAxisFormat, ZedGraph.SymbolType.XCross, overlayLineColor, overlayThickness, UltrasonicDLineStyle);
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // Dry is the alarm field for this overlay. It is drawn only with synchronized
                    // X axes and alarms enabled.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);
                }
                // Events for the parent node appear only with synchronized X axes and events
                // enabled.
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // The original exception's message is wrapped in a GARRALIAException.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayHumidityDryTempLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the relative humidity curve from the HumidityRel column, styled by the
        /// HumidityRelValue overlay settings. Its unit comes from the category's sensor group, the
        /// same way as in the vibration overlays.
        /// </summary>
        private void AddOverlayHumidityRelLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic sysconfigBL = new SysConfigBusinessLogic();
                List<SysConfig> OverlaySettings = Settings;
                NodeBusinessLogic NodeBL = new NodeBusinessLogic();
                SensorBusinessLogic sensorBL = new SensorBusinessLogic();

                ZedGraph.PointPairList SecondCurveValue = new ZedGraph.PointPairList();
                string MeasureUnit = string.Empty;
                // The unit is the text before the first '-' in the sensor group unit.
                MeasureUnit = sensorBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Rows with an empty or DBNull HumidityRel cell become ZedGraph missing points
                    // (Double.MaxValue), which show as gaps.
                    double DataValue = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                    {
                        DataValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()]);
                    }
                    // The parse-format-parse round trip keeps the date only to the second.
                    DateTime DataMeasureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double MeasureDate = (double)new ZedGraph.XDate(DataMeasureDate);
                    string tooltips = string.Empty;
                    // The tooltip uses "String31" for the measure name between the node path and
                    // the value line.
                    tooltips = NodeBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                        this._ResManager.GetString("String31", BLShared.CurrentUICulture) + "\n" + 
                        DataValue.ToString() + " " + MeasureUnit + "\n" + 
                        DataMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    SecondCurveValue.Add(MeasureDate, DataValue, tooltips);
                }

                Graph.Graph.AxisFormat SecondaryAxisFormat = new Graph.Graph.AxisFormat();
                string LayerKey = MeasureUnit + "-" + PaneKey;
                SecondaryAxisFormat.Title = this._ResManager.GetString("String31", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // The "-HumRel" suffix separates this layer's key only when the X axes are not
                // synchronized.
                if (!_IsXAxisSynchronized)
                {
                    LayerKey += "-HumRel";
                }
                SecondaryAxisFormat.Key = LayerKey;
                SecondaryAxisFormat.LineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor));
                // Each grid flag must be an integer string. Empty text throws and is rethrown as a
                // GARRALIAException.
                SecondaryAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines)));
                SecondaryAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines)));
                // The RH axis keeps its default Max unless HumidityRelValueMaxYValue is set.
                if (sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue) != string.Empty)
                {
                    SecondaryAxisFormat.Max = Convert.ToDouble(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue));
                }
                Color overlayLineColor = Base_Classes.BLShared.ColorFromStored(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor));
                // The DashStyle is cast directly from the stored integer.
                System.Drawing.Drawing2D.DashStyle UltrasonicDLineStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle));
                int overlayThickness = Convert.ToInt32(sysconfigBL.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness));
                Graph.Graph overlayGraph = new Graph.Graph(this.zedGraphControl);
                overlayGraph.AddCurve(PaneKey, LayerKey, SecondCurveValue, xAxisFormat, SecondaryAxisFormat, ZedGraph.SymbolType.XCross, overlayLineColor, overlayThickness, UltrasonicDLineStyle);
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // RelativeHumidity is the alarm field. Alarm lines are drawn only with
                    // synchronized X axes and alarms enabled.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                }
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    // Events for the category's parent node are added only with synchronized X
                    // axes and events enabled.
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // The failure is rethrown as a GARRALIAException carrying only its message.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayHumidityRelLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        #endregion
    }
}
