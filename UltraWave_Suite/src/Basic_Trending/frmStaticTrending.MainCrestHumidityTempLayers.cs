/*
 * Builds the main-category curves of the static trending form for crest factor, dry temperature,
 * relative humidity and temperature. Each method walks the rows of a layer DataTable, turns each
 * MeasureDate into a ZedGraph x value with a tooltip string, and collects the points. With no
 * overlay categories, the same loop also fills the form's myExcelData export grid. It then reads
 * axis and line styling from the settings list, adds the curve through a Graph wrapper over
 * zedGraphControl, and draws prior alarms, alarms or events according to the form's flags. The
 * shared _XlDateAdded flag lets only the first layer that runs fill the date column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Event;
using System.Drawing.Drawing2D;
using ZedGraph;
using UltraWave_Suite.Graph;
using UltraWave_Suite.Database;
using WebserviceInterface;

namespace UltraWave_Suite.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Plots the main category's acceleration crest factor as one curve in pane PaneKey and
        /// stores its values in export column 3. LayerData must hold a MeasureDate column and a
        /// VibAccCrestFactor column. Any exception from row parsing, settings conversion or drawing
        /// is wrapped and rethrown.
        /// </summary>
        private void AddMainVibAccCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorLogic = new SensorBusinessLogic();
                
                string MeasureUnit = string.Empty;
                // The acceleration unit is used only in the axis key below. The axis title and the
                // tooltip of this layer carry no unit text.
                MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                PointPairList pointList = new PointPairList();
                for (int MeasureIndex = 0; MeasureIndex < LayerData.Rows.Count; MeasureIndex++)
                {
                    // Double.MaxValue is ZedGraph's PointPair.Missing marker, so rows with no
                    // crest value still add a point that the curve shows as a gap. The export step
                    // below also checks for this value to leave such cells unset.
                    double ScaleFactor = Double.MaxValue;
                    if (LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        ScaleFactor = Convert.ToDouble(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()]);
                    }
                    // Formatting to "dd/MMM/yyyy HH:mm:ss" and parsing back drops fractions of a
                    // second. The plotted x value, the tooltip and the exported date therefore all
                    // agree to the whole second. For example, 10:15:30.750 becomes 10:15:30.
                    DateTime xDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // XDate converts implicitly to a double day count, which is the x coordinate
                    // ZedGraph uses for date axes.
                    double xValue = new XDate(xDate);
                    // The tooltip has four lines: the node's full path, the localized layer name,
                    // the value, and the date. The value prints as Double.MaxValue's text for
                    // empty rows. The unit slot after the value is an empty string here.
                    string MoreData = _NodeLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String29", BLShared.CurrentUICulture) + "\n" + ScaleFactor.ToString() + " " + "" + "\n" +
                                            xDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    // The third argument becomes the point's tag, which holds the tooltip text.
                    pointList.Add(xValue, ScaleFactor, MoreData);

                    // Export rows are indexed by MeasureIndex. Every layer therefore assumes the
                    // same row count and order as the layer that wrote the dates. Nothing is
                    // exported while any overlay category is present.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Only the first layer to run since the flag was cleared writes column 0.
                        // Later layers leave the dates alone and add only their own value column.
                        if (_XlDateAdded == false)
                        {
                            myExcelData[MeasureIndex, 0] = xDate;
                        }
                        if (ScaleFactor != Double.MaxValue)
                        {
                            // Crest factor goes to export column 3. Dry temperature and
                            // temperature write column 1 and relative humidity column 2.
                            myExcelData[MeasureIndex, 3] = ScaleFactor;
                        }
                    }
                }
                // The flag is set even when LayerData has no rows. In that case no date was
                // written, yet later layers still skip column 0.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat ScaleFactorformat = new Graph.Graph.AxisFormat();
                // With the x axis synchronized, the key is the unit plus the pane, for example
                // "U-P1". Otherwise the layer name is appended, giving "U-P1-VibAccCrest", so each
                // layer gets its own axis key.
                string Key = MeasureUnit + "-" + PaneKey;
                if (_IsXAxisSynchronized == false)
                    Key += "-VibAccCrest";
                ScaleFactorformat.Key = Key;
                ScaleFactorformat.Title = _ResManager.GetString("String29", BLShared.CurrentUICulture);
                // Every style value comes from the Settings list passed in by the caller; only the
                // lookup helper is new per call.
                ScaleFactorformat.LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor));
                // Stored flags are numeric strings. "0" gives false and any other integer gives
                // true, while a non-numeric string throws and is wrapped below.
                ScaleFactorformat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines)));
                ScaleFactorformat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines)));
                // An upper Y limit is applied only when a maximum is configured. Otherwise Max
                // keeps the AxisFormat default.
                if (_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacMaxYValue) != string.Empty)
                    ScaleFactorformat.Max = Convert.ToDouble(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacMaxYValue));
                Color LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor));
                // The stored integer is cast directly to a System.Drawing DashStyle. For example,
                // 0 is Solid and 1 is Dash.
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisStyle));
                int LineWidth = Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisThikness));

                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);
                // The curve uses an XCross symbol at each point. The same key also names the value
                // axis format, which links the curve to its Y axis.
                _Graph.AddCurve(PaneKey, Key, pointList, xAxisFormat, ScaleFactorformat, SymbolType.XCross, LineColor, LineWidth, LineStyle);

                // A pending prior-alarm request for this curve takes precedence over normal
                // alarms. Otherwise, alarm lines are drawn when the x axis is synchronized, or
                // when it is not synchronized and there are no overlays, in both cases only if
                // main-layer alarms are enabled.
                if (this._ShowPriorAlarm && this._PriorAlarmCurve == "VibAccCrest")
                {
                    this.DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);

                // Events are drawn only on a synchronized x axis, for the main category's parent
                // node.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException, carrying only the message plus the
                // form and method label. The label text is a fixed string and does not follow this
                // method's actual parameters.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibAccCrestLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }
        /// <summary>
        /// Plots the main category's humidity dry temperature in pane PaneKey with the temperature
        /// unit, and exports it to column 1. LayerData must hold MeasureDate and HumidityDryTemp
        /// columns. The IsUltraSonic argument is not read by this method.
        /// </summary>
        private void AddMainHumidityDryTempLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorLogic = new SensorBusinessLogic();

                
                PointPairList pointList = new PointPairList();
                string MeasureUnit = string.Empty;

                // This is the same unit source as AddMainTemperatureLayer. When the x axis is
                // synchronized, both layers therefore build the same axis key for a pane.
                MeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                for (int MeasureIndex = 0; MeasureIndex < LayerData.Rows.Count; MeasureIndex++)
                {
                    // The variable holds the dry temperature. Double.MaxValue marks an empty cell
                    // and becomes a gap on the curve.
                    Double _Temperature = Double.MaxValue;
                    if (LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                    {
                        _Temperature = Convert.ToDouble(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()]);

                    }
                    //add a data point to point list
                    DateTime xDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = new XDate(xDate);

                    string MoreData = string.Empty;
                    // Unlike the crest factor tooltip, this one appends the temperature unit after
                    // the value.
                    MoreData = _NodeLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n"
                                + _ResManager.GetString("String32", BLShared.CurrentUICulture) + "\n" + _Temperature.ToString() + " " + MeasureUnit + "\n" + xDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointList.Add(xValue, _Temperature, MoreData);

                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Column 0 is written only if no earlier layer has already filled the
                        // dates.
                        if (_XlDateAdded == false)
                        {
                            myExcelData[MeasureIndex, 0] = xDate;
                        }
                        if (_Temperature != Double.MaxValue)
                        {
                            // Dry temperature shares export column 1 with the other single-value
                            // layers; relative humidity, shown beside it, has column 2.
                            myExcelData[MeasureIndex, 1] = _Temperature;
                        }
                    }
                }
                // Marks the dates as written once this layer has run without overlays, even if it
                // had no rows.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                {
                    _XlDateAdded = true;
                }
                
                Graph.Graph.AxisFormat HumDryTempformat = new Graph.Graph.AxisFormat();
                string Key = MeasureUnit + "-" + PaneKey;
                // The axis title adds the unit in brackets after the localized layer name.
                HumDryTempformat.Title = _ResManager.GetString("String32", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // The "-HumDryTemp" suffix keeps this axis apart from the plain temperature axis
                // when the x axis is not synchronized.
                if (_IsXAxisSynchronized == false)
                    Key += "-HumDryTemp";
                HumDryTempformat.Key = Key;
                HumDryTempformat.LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor));
                HumDryTempformat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines)));
                HumDryTempformat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines)));
                // The configured maximum is parsed twice, once to test and once to convert. An
                // empty value leaves the axis maximum unset.
                if (_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue) != string.Empty)
                    HumDryTempformat.Max = Convert.ToDouble(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue));
                Color LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor));
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle));
                int LineWidth =Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness));

                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);
                _Graph.AddCurve(PaneKey, Key, pointList, xAxisFormat, HumDryTempformat, SymbolType.XCross, LineColor, LineWidth, LineStyle);

                // The prior alarm wins only when its stored curve name is "HumDryTemp". Otherwise,
                // dry temperature alarms follow the same synchronized or no-overlay rule as the
                // other layers.
                if (this._ShowPriorAlarm && this._PriorAlarmCurve == "HumDryTemp")
                {
                    this.DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);

                // Main-layer events are added only when the panes share a synchronized x axis.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainHumidityDryTempLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }
        /// <summary>
        /// Plots the main category's relative humidity in pane PaneKey and exports it to column 2.
        /// Its unit comes from the sensor group of the main category's sensor, not from a fixed
        /// unit helper.
        /// </summary>
        private void AddMainHumidityRelLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic _NodeLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorLogic = new SensorBusinessLogic();


                PointPairList pointList = new PointPairList();
                string MeasureUnit = string.Empty;

                // Only the text before the first '-' in the group unit is kept. For example, "A-B"
                // gives "A", and a unit with no '-' is used whole.
                MeasureUnit = _SensorLogic.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-')[0];

                for (int MeasureIndex = 0; MeasureIndex < LayerData.Rows.Count; MeasureIndex++)
                {
                    // Despite its name, this variable holds relative humidity. Double.MaxValue
                    // marks an empty cell.
                    Double _Temperature = Double.MaxValue;
                    if (LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                    {
                            _Temperature = Convert.ToDouble(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()]);

                    }
                    //add a data point to point list
                    DateTime xDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = new XDate(xDate);

                    string MoreData = string.Empty;
                    // The tooltip line shows the sensor group unit after the value.
                    MoreData = _NodeLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n"
                                + _ResManager.GetString("String31", BLShared.CurrentUICulture) + "\n" + _Temperature.ToString() + " " + MeasureUnit + "\n" + xDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointList.Add(xValue, _Temperature, MoreData);

                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Dates are added here only when this layer is the first to run with no
                        // overlays.
                        if (_XlDateAdded == false)
                        {
                            myExcelData[MeasureIndex, 0] = xDate;
                        }
                        if (_Temperature != Double.MaxValue)
                        {
                            // Relative humidity goes to export column 2, beside the dry
                            // temperature in column 1.
                            myExcelData[MeasureIndex, 2] = _Temperature;
                        }
                    }
                }
                // Once set, the flag stops the following layers from rewriting column 0.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat HumRelformat = new Graph.Graph.AxisFormat();
                // The key is built from the sensor group unit. Under a synchronized x axis it
                // therefore coincides only with layers that share that unit text.
                string Key = MeasureUnit + "-" + PaneKey;
                HumRelformat.Title = _ResManager.GetString("String31", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // When the axes are not synchronized, the "-HumRel" suffix gives relative humidity
                // its own axis key.
                if (_IsXAxisSynchronized == false)
                    Key += "-HumRel";
                HumRelformat.Key = Key;
                HumRelformat.LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor));
                HumRelformat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines)));
                HumRelformat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines)));
                // The relative humidity Y maximum is applied only when that setting holds text.
                if (_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueMaxYValue) != string.Empty)
                    HumRelformat.Max = Convert.ToDouble(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueMaxYValue));
                Color LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor));
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisStyle));
                int LineWidth = Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisThikness));

                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);
                _Graph.AddCurve(PaneKey, Key, pointList, xAxisFormat, HumRelformat, SymbolType.XCross, LineColor, LineWidth, LineStyle);

                // A prior alarm is drawn instead of normal alarms when its curve name is "HumRel".
                // The normal alarms use the relative humidity trigger field.
                if (this._ShowPriorAlarm && this._PriorAlarmCurve == "HumRel")
                {
                    this.DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);

                // As with the other layers, events need a synchronized x axis and the main-layer
                // events flag.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainHumidityRelLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }
        /// <summary>
        /// Plots the main category's temperature value in pane PaneKey with the temperature unit,
        /// and exports it to column 1. LayerData must hold MeasureDate and TemperatureValue
        /// columns. The IsUltraSonic argument is not read by this method.
        /// </summary>
        private void AddMainTemperatureLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat,bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic _SysConfigLogic = new SysConfigBusinessLogic();
                List<SysConfig> _Settings =  Settings;
                NodeBusinessLogic _NodeLogic = new NodeBusinessLogic();
                SensorBusinessLogic _SensorLogic = new SensorBusinessLogic();


                PointPairList pointList = new PointPairList();
                string MeasureUnit = string.Empty;

                MeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                for (int MeasureIndex = 0; MeasureIndex < LayerData.Rows.Count; MeasureIndex++)
                {
                    // Double.MaxValue stands for an empty temperature cell. The curve skips it as
                    // a missing point, and the export skips it too.
                    Double _Temperature = Double.MaxValue;
                    if (LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                    {
                            _Temperature = Convert.ToDouble(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()]);

                    }
                    //add a data point to point list
                    DateTime xDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[MeasureIndex][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = new XDate(xDate);

                    string MoreData = string.Empty;
                    // The tooltip lists the node path, the localized name, the value with its
                    // unit, and the date.
                    MoreData = _NodeLogic.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n"
                                + _ResManager.GetString("String33", BLShared.CurrentUICulture) + "\n" + _Temperature.ToString() + " " + MeasureUnit + "\n" + xDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    pointList.Add(xValue, _Temperature, MoreData);

                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (_XlDateAdded == false)
                        {
                            // This writes the export dates only when no earlier layer has filled
                            // column 0.
                            myExcelData[MeasureIndex, 0] = xDate;
                        }
                        if (_Temperature != Double.MaxValue)
                        {
                            // Dry temperature also writes column 1. If both layers run with no
                            // overlays, the later one overwrites the cells where it has a value.
                            myExcelData[MeasureIndex, 1] = _Temperature;
                        }
                    }
                }
                // After this, column 0 counts as filled for every later layer, even when this
                // layer had no rows.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat Tempformat = new Graph.Graph.AxisFormat();
                string Key = MeasureUnit + "-" + PaneKey;
                // The title shows the localized name with the temperature unit in brackets.
                Tempformat.Title = _ResManager.GetString("String33", BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // The "-Temp" suffix separates this axis from the dry temperature axis when each
                // layer has its own x axis.
                if (_IsXAxisSynchronized == false)
                    Key += "-Temp";
                Tempformat.Key = Key;
                Tempformat.LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor));
                Tempformat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines)));
                Tempformat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines)));
                // The temperature Y maximum is applied only when it is configured.
                if (_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueMaxYValue) != string.Empty)
                    Tempformat.Max = Convert.ToDouble(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueMaxYValue));
                Color LineColor = Base_Classes.BLShared.ColorFromStored(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor));
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisStyle));
                int LineWidth = Convert.ToInt32(_SysConfigLogic.RetrieveStaticTrendingGraphSetting(_Settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisThikness));

                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);
                _Graph.AddCurve(PaneKey, Key, pointList, xAxisFormat, Tempformat, SymbolType.XCross, LineColor, LineWidth, LineStyle);

                // A prior alarm for "Temp" replaces normal alarm drawing. Otherwise,
                // temperature-trigger alarms follow the synchronized or no-overlay rule.
                if (this._ShowPriorAlarm && this._PriorAlarmCurve == "Temp")
                {
                    this.DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);
                else if (!_IsXAxisSynchronized && _GraphManager.OverlayCategoryList.Count == 0 && _ShowMainLayerAlarms)
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);

                // Events for the main category's parent node are drawn only with a synchronized x
                // axis.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainTemperatureLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }
    }
}
