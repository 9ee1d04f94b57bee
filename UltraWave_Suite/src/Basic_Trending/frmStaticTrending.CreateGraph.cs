/*
 * Builds the static trending chart for one measuring point on the form's ZedGraph control. After
 * the setup check passes, it reads colour, axis and visibility settings from the graph manager's
 * lists and loads the main layer table. It then picks the block for the point's sensor group.
 * Inside that block, the curve named by _PriorAlarmCurve is added first, and the other columns
 * follow in a fixed order, each gated by its show flag. Overlays are then added on the same x axis
 * format, the panes are arranged or synchronized, and events, labels and colours are applied
 * before the control is repainted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Graph;
using ZedGraph;
using UltraWave_Suite.SystemConfig;
using Infragistics.Win.UltraWinToolTip;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Basic_Trending
{
	public partial class frmStaticTrending : Form
	{
		/// <summary>
		/// Builds the main trend chart for the selected measuring point, then adds overlays, event
		/// markers and colours. Returns false only when VerifyMeasurementNodes rejects the setup,
		/// and nothing is drawn in that case. Every other outcome returns true, including an empty
		/// chart. Any exception is rethrown as an GARRALIAException that carries only the message text.
		/// </summary>
		private bool CreateGraph(bool IsXAxisSynchronized)
		{
			// The early return and all drawing run inside this try. If a layer, overlay or drawing
			// call fails, the chart keeps whatever panes were cleared or added before the rethrow
			// in the catch below.
			try
			{
				// verify essential settings
				if (!VerifyMeasurementNodes())
				{
					// This return comes before CreateToolTip and ClearPanes, so the chart left
					// from any earlier call stays on the control untouched.
					return false;
				}
				// The tool tip is set up on every pass that gets past the setup check, before the
				// panes are cleared and rebuilt.
				CreateToolTip();

				// A new Graph wrapper is made on every call around the form's single
				// zedGraphControl. All later pane work in this method goes through this one
				// instance, including arranging, event labels, colours and the refresh.
				Graph.Graph GraphInstance = new Graph.Graph(this.zedGraphControl);
				// Panes are cleared before any layer is added. The layers added below and the pane
				// count checked at the end therefore reflect only this call.
				GraphInstance.ClearPanes();

				// retrieve generic settings
				List<SystemConfig.SysConfig> SettingsList = null;
				// The handler turns a settings list plus an enum member into one stored value, and
				// every setting read in this method goes through it.
				SysConfigBusinessLogic SysConfigHandler = new SysConfigBusinessLogic();
				// ScaleFormat stays empty, because nothing in this method assigns it before it is
				// copied into the x axis format.
				String ScaleFormat = string.Empty;
				// The flag is stored on the form before any layer or overlay method is called. The
				// parameter itself drives every decision made in this method.
				this._IsXAxisSynchronized = IsXAxisSynchronized;

				// SettingsList first points at the general settings, which supply only the
				// background colour. It is switched to the graph settings below, and every later
				// lookup reads from that second list, including all the show flags.
				SettingsList = _GraphManager.GeneralSettings;
				// ColorFromStored does not throw on an unknown name. It returns a colour whose ARGB
				// value is zero.
				Color GraphBackColor = Base_Classes.BLShared.ColorFromStored(SysConfigHandler.RetrieveStaticTrendingDefaultSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor));


				// retrieve graph layout settings
				SettingsList = _GraphManager.GraphSettings;
				// One AxisFormat instance is filled here, and the same object is passed to every
				// layer method and to CreateOverlay. Every curve in this pass is therefore given
				// the same x axis key, title, type, scale format and styling.
				Graph.Graph.AxisFormat XAxis = new Graph.Graph.AxisFormat();

				// The axis key is the main category ID as text, the same string that CatKeyStr
				// holds below.
				XAxis.Key = this._MainCategoryID.ToString();
				XAxis.Title = "Timestamp";
				// The x axis is a date axis. Its title is a fixed word, not a resource string
				// looked up in the UI culture the way the warning texts at the end are.
				XAxis.Type = AxisType.Date;
				XAxis.ScaleFormat = ScaleFormat;
				// The stored colour setting goes through the same conversion as the background
				// colour read above.
				XAxis.LineColor = Base_Classes.BLShared.ColorFromStored(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisLineColor));
				// Each flag is stored as a number. Convert.ToInt32 parses the setting, and any
				// nonzero result gives true, so "0" hides the grid lines and "1" or "2" shows
				// them. A value that cannot be parsed throws, and with no local catch it ends in
				// the outer catch.
				XAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMajorGridLines)));
				XAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMinorGridLines)));

				// The alarm and event flags use the same integer-to-boolean conversion with no
				// fallback, unlike the layer flags further down. _ShowMainLayerEvents is read
				// again before events are drawn.
				this._ShowMainLayerAlarms = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms)));
				this._ShowMainLayerEvents = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowEvents)));
				// The alarm-priority curve is looked up only when the x axis is not synchronized.
				// With synchronized axes, the switches below use whatever value _PriorAlarmCurve
				// already holds on the form.
				this._ShowPriorAlarm = !IsXAxisSynchronized;

				// CatKeyStr is the base key for every layer. CategoryKey starts empty and is set
				// again before each layer call, so its initial value is never passed on.
				String CatKeyStr = this._MainCategoryID.ToString();
				String CategoryKey = string.Empty;

				// The layer settings list and the layer table are both requested for the main
				// graph layer type. The list is passed unchanged to every Add method below.
				List<SystemConfig.SysConfig> GraphSettingList = _GraphManager.RetrieveGraphSettings(StatTrendBusinessLogic.LayerTypes.MainGraph);
				// A null table skips all layers, overlays and pane arranging. Events, labels,
				// colours and the empty-chart warning still run after this block.
				DataTable LayerDataTable = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.MainGraph);

				if (LayerDataTable != null)
				{
					// The export buffer is sized from the main table only when there are no
					// overlays: one row per data row and six columns, the date and one column for
					// each layer a point can show at once (RMS, max RMS or velocity, crest factor,
					// peak, grease quantity). With overlays present, the existing buffer and
					// _XlDateAdded are left as they are.
					if (_GraphManager.OverlayCategoryList.Count == 0)
					{
						myExcelData = new Object[LayerDataTable.Rows.Count, 6];
						_XlDateAdded = false;
					}

					// MostPriorAlarmCurve supplies the name the switches below match, such as
					// "USRMS" or "VibAccRMS". None of the switches has a default branch. A name
					// that matches no case in the active group, or a null name, therefore adds no
					// main layer at all.
					if (this._ShowPriorAlarm)
						_PriorAlarmCurve = this.MostPriorAlarmCurve();

					// Only one of the sensor-group blocks below can run for a given sensor.
					// Ultrasound_Basic is split by IsLubeSense between this block and the
					// LubeSense block.
					if ((_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic
						&& !_GraphManager.MainCategory.CategoryDetail.CategorySensor.IsLubeSense)
						|| _GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic)
					{
						// Each layer flag has its own try. A missing or unparsable setting turns
						// on only that one layer, while a stored "0" hides it.
						try
						{ _ShowUSRMSLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRMSAxis))); }
						catch (Exception)
						{ _ShowUSRMSLayer = true; }

						try
						{ _ShowUSMaxRMSLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSMaxRMSAxis))); }
						catch (Exception)
						{ _ShowUSMaxRMSLayer = true; }

						try
						{ _ShowUSPeakLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRealPeakAxis))); }
						catch (Exception)
						{ _ShowUSPeakLayer = true; }

						try
						{ _ShowUSCrestLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSCrestFacAxis))); }
						catch (Exception)
						{ _ShowUSCrestLayer = true; }

						// Every switch below follows the same pattern. The case names the curve
						// picked by alarm priority, and that curve is added first whatever its
						// show flag says. The other columns follow only when the table has them
						// and their flag is on. In the empty-string case no curve is forced, so
						// every layer obeys its flag.
						switch (_PriorAlarmCurve)
						{
							// RMS leads here, and _ShowUSRMSLayer is not consulted for it. The
							// priority curve is drawn even when the RMS layer is switched off in
							// the settings.
							case "USRMS":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
								{
									// CategoryKey is reset to the base key before each call, so a
									// suffix added for the previous layer never carries over.
									CategoryKey = CatKeyStr;
									// With a synchronized x axis, each layer gets its own key. For
									// a category ID of 17, this call uses "17-USRMS", while an
									// unsynchronized chart gives every layer the plain key "17".
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									// The first layer listed for each sensor group is the only one
									// passed MainCategory.IsUltraSonic. That flag is read from the
									// form's own MainCategory, not from
									// _GraphManager.MainCategory.
									AddMainUSRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								// The column check comes first in each condition. A table without
								// the column skips the layer whatever the flag says.
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainUSMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainUSPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainUSCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// This case adds the same four layers as "USRMS" in a different order:
							// max RMS, then peak, RMS and crest factor. Only the leading max RMS
							// layer ignores its show flag.
							case "USMaxRMS":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainUSMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainUSPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainUSRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainUSCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Peak leads here, followed by RMS, max RMS and crest factor, each
							// behind its own flag.
							case "USPeak":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainUSPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainUSRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainUSMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainUSCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Crest factor leads here. The switch label is "USCrest", while the
							// column name and key suffix are "USCrestFactor".
							case "USCrest":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainUSCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainUSRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainUSMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainUSPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// No curve was picked by alarm priority, so all four layers depend on
							// their flags. With every flag off, this group adds nothing to the
							// chart.
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainUSRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainUSMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainUSPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainUSCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
						}
					}
					// LubeSense points reuse the ultrasound column names and key suffixes. They
					// add a fifth layer for grease quantity from the GreaseQty column.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic
						&& _GraphManager.MainCategory.CategoryDetail.CategorySensor.IsLubeSense)
					{
						// Five flags are read here, one more than in the plain ultrasound block.
						// Each defaults to true if its lookup or conversion fails.
						try
						{ _ShowLubeSenseRMSLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseRMSAxis))); }
						catch (Exception)
						{ _ShowLubeSenseRMSLayer = true; }

						try
						{ _ShowLubeSenseMaxRMSLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseMaxRMSAxis))); }
						catch (Exception)
						{ _ShowLubeSenseMaxRMSLayer = true; }

						try
						{ _ShowLubeSensePeakLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseRealPeakAxis))); }
						catch (Exception)
						{ _ShowLubeSensePeakLayer = true; }

						try
						{ _ShowLubeSenseCrestLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseCrestFacAxis))); }
						catch (Exception)
						{ _ShowLubeSenseCrestLayer = true; }

						try
						{ _ShowLubeSenseGreaseQtyLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowLubeSenseGreaseQtyAxis))); }
						catch (Exception)
						{ _ShowLubeSenseGreaseQtyLayer = true; }

						// The selection rule is the same as in the ultrasound switch. No case
						// names grease quantity, so it is never the forced curve; it is always
						// added last and only behind its flag.
						switch (_PriorAlarmCurve)
						{
							case "USRMS":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainLubeSenseRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowLubeSenseMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainLubeSenseMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowLubeSensePeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainLubeSensePeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowLubeSenseCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainLubeSenseCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								// Grease quantity uses its own key suffix when synchronized, so
								// category 17 gives "17-GreaseQty".
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) && _ShowLubeSenseGreaseQtyLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-GreaseQty";
									AddMainLubeSenseGreaseQtyLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Max RMS leads, then peak, RMS, crest factor and grease quantity
							// follow behind their LubeSense flags.
							case "USMaxRMS":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainLubeSenseMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowLubeSensePeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainLubeSensePeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowLubeSenseRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainLubeSenseRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowLubeSenseCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainLubeSenseCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) && _ShowLubeSenseGreaseQtyLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-GreaseQty";
									AddMainLubeSenseGreaseQtyLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Peak leads, followed by RMS, max RMS, crest factor and grease
							// quantity.
							case "USPeak":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainLubeSensePeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowLubeSenseRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainLubeSenseRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowLubeSenseMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainLubeSenseMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowLubeSenseCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainLubeSenseCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) && _ShowLubeSenseGreaseQtyLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-GreaseQty";
									AddMainLubeSenseGreaseQtyLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Crest factor leads, followed by RMS, max RMS, peak and grease
							// quantity.
							case "USCrest":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainLubeSenseCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowLubeSenseRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainLubeSenseRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowLubeSenseMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainLubeSenseMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowLubeSensePeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainLubeSensePeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) && _ShowLubeSenseGreaseQtyLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-GreaseQty";
									AddMainLubeSenseGreaseQtyLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// With no priority curve, each of the five LubeSense layers follows
							// its flag, in the order RMS, max RMS, peak, crest factor, grease
							// quantity.
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowLubeSenseRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USRMS";
									AddMainLubeSenseRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowLubeSenseMaxRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USMaxRMS";
									AddMainLubeSenseMaxRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowLubeSensePeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USPeak";
									AddMainLubeSensePeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowLubeSenseCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-USCrestFactor";
									AddMainLubeSenseCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.GreaseQty.ToString()) && _ShowLubeSenseGreaseQtyLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-GreaseQty";
									AddMainLubeSenseGreaseQtyLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
						}
					}
					// Accelerometer points map to four columns: acceleration RMS, velocity RMS,
					// acceleration peak and acceleration crest factor. Their synchronized key
					// suffixes differ from the column names, such as "-RMSAcc" for VibAccRMS and
					// "-RMSSpeed" for VibVeloRMS.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
					{
						try
						{ _ShowVibAccRMSLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibAccRMSAxis))); }
						catch (Exception)
						{ _ShowVibAccRMSLayer = true; }

						// The peak and crest flags are read from the settings ShowVibPeakAxis and
						// ShowVibCrestFacAxis, while the fields they fill carry Acc in their
						// names.
						try
						{ _ShowVibAccPeakLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibPeakAxis))); }
						catch (Exception)
						{ _ShowVibAccPeakLayer = true; }

						try
						{ _ShowVibAccCrestLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibCrestFacAxis))); }
						catch (Exception)
						{ _ShowVibAccCrestLayer = true; }

						try
						{ _ShowVibVeloRMSLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibVeloRMSAxis))); }
						catch (Exception)
						{ _ShowVibVeloRMSLayer = true; }

						// The priority names for this group are "VibAccRMS", "VibVeloRMS",
						// "VibAccPeak" and "VibAccCrest". Whichever one matches leads its case,
						// and the rest follow their flags.
						switch (_PriorAlarmCurve)
						{
							// In this case velocity RMS comes second, ahead of peak and crest
							// factor.
							case "VibAccRMS":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSAcc";
									AddMainVibAccRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSSpeed";
									AddMainVibVeloRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-PeakAcc";
									AddMainVibAccPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-CrestAcc";
									AddMainVibAccCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Velocity RMS leads, then peak, acceleration RMS and crest factor.
							// Acceleration RMS is the only layer here passed the IsUltraSonic
							// flag.
							case "VibVeloRMS":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSSpeed";
									AddMainVibVeloRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-PeakAcc";
									AddMainVibAccPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSAcc";
									AddMainVibAccRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-CrestAcc";
									AddMainVibAccCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Peak leads, followed by acceleration RMS, velocity RMS and crest
							// factor.
							case "VibAccPeak":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-PeakAcc";
									AddMainVibAccPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSAcc";
									AddMainVibAccRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSSpeed";
									AddMainVibVeloRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-CrestAcc";
									AddMainVibAccCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// Crest factor leads, followed by acceleration RMS, velocity RMS and
							// peak.
							case "VibAccCrest":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-CrestAcc";
									AddMainVibAccCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSAcc";
									AddMainVibAccRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSSpeed";
									AddMainVibVeloRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-PeakAcc";
									AddMainVibAccPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							// With no priority curve, the order is acceleration RMS, velocity RMS,
							// peak and crest factor, each behind its flag.
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSAcc";
									AddMainVibAccRMSLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RMSSpeed";
									AddMainVibVeloRMSLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-PeakAcc";
									AddMainVibAccPeakLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-CrestAcc";
									AddMainVibAccCrestLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
						}
					}
					// Humidity points carry two columns, dry temperature and relative humidity.
					// When the axis is synchronized, their keys use the suffixes "-Dry" and
					// "-RelHum".
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
					{
						// Both humidity flags fall back to true on a failed lookup or conversion,
						// like the flags of the other groups.
						try
						{ _ShowHumDryTempLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis))); }
						catch (Exception)
						{ _ShowHumDryTempLayer = true; }

						try
						{ _ShowHumRelLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityRelValueAxis))); }
						catch (Exception)
						{ _ShowHumRelLayer = true; }

						// Only "HumDryTemp" and "HumRel" force a curve. The other humidity layer
						// is then added after it, if its column is present and its flag is on.
						switch (_PriorAlarmCurve)
						{
							case "HumDryTemp":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-Dry";
									AddMainHumidityDryTempLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) && _ShowHumRelLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RelHum";
									AddMainHumidityRelLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
							case "HumRel":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RelHum";
									AddMainHumidityRelLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) && _ShowHumDryTempLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-Dry";
									AddMainHumidityDryTempLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) && _ShowHumDryTempLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-Dry";
									AddMainHumidityDryTempLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) && _ShowHumRelLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RelHum";
									AddMainHumidityRelLayer(CategoryKey, LayerDataTable, XAxis, GraphSettingList);
								}
								break;
						}
					}
					// Temperature, RPM and mass flow points each have a single column. Their
					// switches only decide whether the layer's flag is checked.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
					{
						try
						{ _ShowTemperatureLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowTempValueAxis))); }
						catch (Exception)
						{ _ShowTemperatureLayer = true; }

						switch (_PriorAlarmCurve)
						{
							// With "Temp" as the priority curve, the temperature layer is drawn
							// even when _ShowTemperatureLayer is false.
							case "Temp":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-Temperature";
									AddMainTemperatureLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
							// Without a priority curve, the single layer is drawn only when its
							// flag is on. With the flag off, this block adds nothing.
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()) && _ShowTemperatureLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-Temperature";
									AddMainTemperatureLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
						}
					}
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
					{
						try
						{ _ShowRPMLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis))); }
						catch (Exception)
						{ _ShowRPMLayer = true; }

						switch (_PriorAlarmCurve)
						{
							// RPM follows the same two-case rule: "RPM" forces the layer, and ""
							// leaves it to _ShowRPMLayer.
							case "RPM":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RPM";
									AddMainRPMLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()) && _ShowRPMLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-RPM";
									AddMainRPMLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
						}
					}
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
					{
						try
						{ _ShowMFLLayer = Convert.ToBoolean(Convert.ToInt32(SysConfigHandler.RetrieveStaticTrendingGraphSetting(SettingsList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowMFLValueAxis))); }
						catch (Exception)
						{ _ShowMFLLayer = true; }

						switch (_PriorAlarmCurve)
						{
							// Mass flow follows the same rule: "MFL" forces the layer, "" leaves
							// it to _ShowMFLLayer, and any other name adds nothing.
							case "MFL":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-MFL";
									AddMainMFLLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
							case "":
								if (LayerDataTable.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()) && _ShowMFLLayer)
								{
									CategoryKey = CatKeyStr;
									if (IsXAxisSynchronized) CategoryKey = CatKeyStr + "-MFL";
									AddMainMFLLayer(CategoryKey, LayerDataTable, XAxis, MainCategory.IsUltraSonic, GraphSettingList);
								}
								break;
						}
					}

					// Overlays are added after all main layers. They receive the same base key and
					// the same x axis format object, so they share the main chart's date axis
					// settings.
					CreateOverlay(CatKeyStr, XAxis);
					// The overlay count is read after CreateOverlay has run. With overlays, the
					// panes are arranged together; otherwise only SyncXAxis is called, with the
					// same flag.
					if (_GraphManager.OverlayCategoryList.Count > 0)
						GraphInstance.ArrangePanes(IsXAxisSynchronized);
					else
						GraphInstance.SyncXAxis(IsXAxisSynchronized);
				}

				//---Draw events
				if (!IsXAxisSynchronized)
				{
					// Events are drawn only with an unsynchronized x axis and the events setting
					// on. A failure converting the parent ID ends in the outer catch. Event labels
					// are arranged on the next line in every case, with the synchronized flag
					// passed through.
					if (this._ShowMainLayerEvents)
						DrawEvents(CatKeyStr, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
				}
				//---Draw event labels
				GraphInstance.ArrangeEventLabels("event_lbl", true, 0.05, IsXAxisSynchronized);
				// The configured background colour is passed second, with fixed white first. Both
				// are applied after all layers, overlays and event labels have been added.
				GraphInstance.SetBackColor(Color.White, GraphBackColor);
				// The wrapper's refresh is followed by a refresh of the whole form, so the
				// controls around the chart are redrawn as well.
				GraphInstance.Refresh();
				this.Refresh();

				// The pane check runs after painting, so the user sees the blank chart behind the
				// warning. It counts what remains on the MasterPane after ClearPanes and all the
				// add calls above, including the case where the table was null.
				if (zedGraphControl.MasterPane.PaneList.Count == 0)
				{
					Log.Instance.LogMsg("no measurement data available. empty graph", Log.Level.Verbose);
					// Both texts come from resources in the current UI culture, the first as the
					// message and the second as the caption. The box is modal, so the user must
					// close it before CreateGraph returns true.
					System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String21", BLShared.CurrentUICulture), _ResManager.GetString("String22", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				return true;
			}
			catch (Exception exp)
			{
				// The form name and the method signature are passed as fixed strings along with
				// the message.
				throw new GARRALIAException(exp.Message, "frmStaticTrending", "CreateGraph(bool IsXAxisSynchronized)");
			}
		}
	}
}
