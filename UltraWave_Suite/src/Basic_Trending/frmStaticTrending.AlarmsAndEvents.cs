/*
 * Draws alarm thresholds and recorded events onto the static trending chart, and handles the
 * form's keyboard and zoom input. DrawAlarms picks the measurement node's alarms whose trigger
 * field matches the plotted field and passes each one to DrawAlarm. DrawAlarm turns the alarm's
 * safe, absolute or relative settings into horizontal lines at the threshold values, converted for
 * display. DrawEvents adds a vertical line and a small tagged label at each event's time. Each
 * drawing method collects its objects in a list and hands them in one call to a Graph wrapper
 * around zedGraphControl for the given pane key; the KeyUp handler later finds the labels by their
 * "event_lbl" tag.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Node;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Base_Classes;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using System.Collections.Generic;
using System.Resources;
using Infragistics.Win.UltraWinListView;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Basic_Trending;
using Program = System.Windows.Forms.Application;
using Application = System.Windows.Forms.Application;
using ZedGraph;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Event;

namespace UltraWave_Suite.Basic_Trending
{
	public partial class frmStaticTrending : System.Windows.Forms.Form
	{
		static private string _CompanyLabel = "GARRALIA";


		#region Methods

		/// <summary>
		/// Builds one full-width horizontal line per threshold of CurrentAlarm and adds them to the
		/// pane named paneKey. CategoryID is used only in relative mode, to build the measurement
		/// logic that supplies the reference value.
		/// </summary>
		private void DrawAlarm(string paneKey, Alarm.Alarm CurrentAlarm, int CategoryID)
		{
			try
			{
				// Despite its name, true means relative differences are added as plain offsets.
				// The sensor groups listed below set it to false, which makes the differences
				// percentages of the reference value instead.
				bool _IsRelative = true;

				System.Collections.Generic.List<ZedGraph.GraphObj> _AlarmObjs = new System.Collections.Generic.List<ZedGraph.GraphObj>();

				if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture ||
					CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow ||
					CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM ||
					CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature ||
					CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
				{
					_IsRelative = false;
				}

				// The modes are tested in the order safe, absolute, relative, and only the first
				// one that is non-null is drawn, even if the alarm carries more than one.
				if (CurrentAlarm.SafeModeAlarm != null)
				{
					UltraWave_Suite.Alarm.AlarmBusinessLogic _AlarmManager = new Alarm.AlarmBusinessLogic();

					// Both safe-mode lines, lower and upper, use the colour of the Normal alarm
					// level rather than a per-line colour.
					UltraWave_Suite.Alarm.AlarmLevel _AlarmLevel = _AlarmManager.RetrieveAlarmLevel(Alarm.AlarmBusinessLogic.AlarmLevels.Normal);

					ZedGraph.ArrowObj _AlarmObj;
					double _AlarmValue = Convert.ToDouble(CurrentAlarm.SafeModeAlarm.RealLowerLimt);

					// The same conversion chain is repeated for every threshold below. Temperature
					// sensors are always converted, humidity-temperature sensors only for the Dry
					// field, and basic accelerometers with either the acceleration or the velocity
					// conversion depending on the field. Any other sensor and field combination is
					// drawn at the stored value.
					if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
						CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
						(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
						CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
						CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
					}

					// X runs from 0 to 1 and both Y values are the threshold, so the arrow is a
					// flat line at that value.
					_AlarmObj = new ZedGraph.ArrowObj(_AlarmLevel.LevelColor.LevelColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
					_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
					_AlarmObj.IsVisible = true;
					_AlarmObj.IsClippedToChartRect = true;
					// In this frame X is a fraction of the chart width and Y is in axis units, so
					// the line spans the whole chart at any zoom while staying at the threshold
					// height.
					_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
					_AlarmObjs.Add(_AlarmObj);

					_AlarmValue = Convert.ToDouble(CurrentAlarm.SafeModeAlarm.RealUpperLimit);

					if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
						CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
						(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
						CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
						CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
					{
						_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
					}

					_AlarmObj = new ZedGraph.ArrowObj(_AlarmLevel.LevelColor.LevelColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
					_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
					_AlarmObj.IsVisible = true;
					_AlarmObj.IsClippedToChartRect = true;
					_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
					_AlarmObjs.Add(_AlarmObj);

				}
				else if (CurrentAlarm.AbsoluteModeAlarm != null)
				{
					// Each absolute level is drawn in its own level colour instead of a fixed one.
					for (int i = 0; i < CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count; i++)
					{
						double _AlarmValue = Convert.ToDouble(CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue);

						if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
						{
							_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
						}
						else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
							CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
						{
							_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
						}
						else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
							(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
							CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
						{
							_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
						}
						else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
							CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
						{
							_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
						}

						ZedGraph.ArrowObj _AlarmObj = new ZedGraph.ArrowObj(CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelColor.LevelColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
						_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
						_AlarmObj.IsVisible = true;
						_AlarmObj.IsClippedToChartRect = true;
						_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;

						// An earlier line at exactly the same converted height is hidden, so the
						// level that comes later in the list wins. For example, levels at 5 then 5
						// leave only the second line visible.
						for (int j = 0; j < _AlarmObjs.Count; j++)
						{
							if (_AlarmObjs[j].Location.Y1 == _AlarmObj.Location.Y1)
							{
								_AlarmObjs[j].IsVisible = false;
							}
						}
						_AlarmObjs.Add(_AlarmObj);
					}
				}
				else if (CurrentAlarm.RelativeModeAlarm != null)
				{
					UltraWave_Suite.Alarm.AlarmBusinessLogic _AlarmManager = new Alarm.AlarmBusinessLogic();

					UltraWave_Suite.Alarm.AlarmLevel _WarningLevel = _AlarmManager.RetrieveAlarmLevel(Alarm.AlarmBusinessLogic.AlarmLevels.Warning);

					UltraWave_Suite.Alarm.AlarmLevel _DangerLevel = _AlarmManager.RetrieveAlarmLevel(Alarm.AlarmBusinessLogic.AlarmLevels.Danger);

					Color _WarningColor = _WarningLevel.LevelColor.LevelColor;
					Color _DangerColor = _DangerLevel.LevelColor.LevelColor;

					ZedGraph.ArrowObj _AlarmObj;

					// The reference stays 0 for any other mode, and also when a retrieval below
					// returns null.
					double _RefValue = 0;

					if (CurrentAlarm.RelativeModeAlarm.Mode == Alarm.AlarmBusinessLogic.RelativeModes.ReferenceValue)
					{
						_RefValue = Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.Reference.ReferenceValue);
					}
					else if (CurrentAlarm.RelativeModeAlarm.Mode == Alarm.AlarmBusinessLogic.RelativeModes.AvgLast2Days)
					{
						Measurement.MeasurementBusinessLogic _MeasurementManager = new Measurement.MeasurementBusinessLogic(CategoryID);

						// AvgLast2Days and StartingValue both ask the measurement logic for
						// CategoryID for a value of the trigger field; they differ only in the
						// second argument, 1 here and 0 below.
						double? _LastAverage = _MeasurementManager.RetrieveMaximumMeasurementValue(CurrentAlarm.TriggerField, 1);

						if (_LastAverage != null)
						{
							_RefValue = Convert.ToDouble(_LastAverage);
						}
					}
					else if (CurrentAlarm.RelativeModeAlarm.Mode == Alarm.AlarmBusinessLogic.RelativeModes.StartingValue)
					{
						Measurement.MeasurementBusinessLogic _MeasurementManager = new Measurement.MeasurementBusinessLogic(CategoryID);

						double? _Baseline = _MeasurementManager.RetrieveMaximumMeasurementValue(CurrentAlarm.TriggerField, 0);

						if (_Baseline != null)
						{
							_RefValue = Convert.ToDouble(_Baseline);
						}

					}

					int i;
					// Each relative level adds two lines, danger first and then warning. GrowingUp
					// places them above the reference, GrowingDown below it, and any other level
					// type adds nothing.
					for (i = 0; i < CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count; i++)
					{
						if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
						{
							double _AlarmValue = 0;

							// Worked example with reference 50, danger difference 20 and warning
							// difference 10. As offsets the lines fall at 70 and 60; as
							// percentages they fall at 50 + 50*20/100 = 60 and 50 + 50*10/100 =
							// 55.
							if (_IsRelative)
							{
								_AlarmValue = _RefValue + Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference);
							}
							else
							{
								// Here .Value throws on a null difference; the catch at the end of
								// the method rethrows that as a GARRALIAException.
								_AlarmValue = _RefValue + (_RefValue * (double)CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value / 100);
							}

							// The conversion runs after the offset is applied, so the reference
							// and the differences are combined in stored units.
							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
							}

							// Danger and warning colours come from the shared alarm levels fetched
							// above, not from the relative level itself.
							_AlarmObj = new ZedGraph.ArrowObj(_DangerColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
							_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
							_AlarmObj.IsVisible = true;
							_AlarmObj.IsClippedToChartRect = true;
							_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							_AlarmObjs.Add(_AlarmObj);


							if (_IsRelative)
							{
								_AlarmValue = _RefValue + Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference);
							}
							else
							{
								_AlarmValue = _RefValue + (_RefValue * (double)CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value / 100);
							}

							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
							}

							_AlarmObj = new ZedGraph.ArrowObj(_WarningColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
							_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
							_AlarmObj.IsVisible = true;
							_AlarmObj.IsClippedToChartRect = true;
							_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							_AlarmObjs.Add(_AlarmObj);
						}
						else if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
						{
							// Mirrors the GrowingUp branch with subtraction. With reference 50 and
							// percentage differences 20 and 10, the lines fall at 40 and 45.
							double _AlarmValue = 0;

							if (_IsRelative)
							{
								_AlarmValue = _RefValue - Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference);
							}
							else
							{
								_AlarmValue = _RefValue - (_RefValue * (double)CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value / 100);
							}

							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
							}

							_AlarmObj = new ZedGraph.ArrowObj(_DangerColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
							_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
							_AlarmObj.IsVisible = true;
							_AlarmObj.IsClippedToChartRect = true;
							_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							_AlarmObjs.Add(_AlarmObj);


							if (_IsRelative)
							{
								_AlarmValue = _RefValue - Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference);
							}
							else
							{
								_AlarmValue = _RefValue - (_RefValue * (double)CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value / 100);
							}

							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								(CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration ||
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(_AlarmValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic &&
								CurrentAlarm.TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								_AlarmValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(_AlarmValue, false);
							}

							_AlarmObj = new ZedGraph.ArrowObj(_WarningColor, 1f, 0, _AlarmValue, 1, _AlarmValue);
							_AlarmObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
							_AlarmObj.IsVisible = true;
							_AlarmObj.IsClippedToChartRect = true;
							_AlarmObj.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							_AlarmObjs.Add(_AlarmObj);
						}
					}
				}

				// The graph wrapper is only created when there is at least one line to add; an
				// alarm with no usable settings draws nothing.
				if (_AlarmObjs.Count > 0)
				{
					Graph.Graph _GraphManager = new Graph.Graph(this.zedGraphControl);
					_GraphManager.AddObject(paneKey, _AlarmObjs);
				}
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a GARRALIAException with the original message plus
				// the form and method names for the caller to report.
				throw new GARRALIAException(ex.Message, "frmStaticTrending", "DrawAlarm(string paneKey,Alarm.Alarm CurrentAlarm)");
			}
		}

		/// <summary>
		/// Draws every alarm attached to MeasurementNode whose TriggerField equals the field being
		/// plotted on paneKey. Alarms are drawn one at a time, each with its own AddObject call.
		/// </summary>
		private void DrawAlarms(string paneKey, MeasurementNode MeasurementNode, UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger TriggerField)
		{
			try
			{
				for (int i = 0; i < MeasurementNode.AttachedAlarms.Count; i++)
				{
					if (MeasurementNode.AttachedAlarms[i].TriggerField.Equals(TriggerField))
					{
						// The node id is passed as the category id that relative-mode alarms use
						// to look up their reference measurement.
						DrawAlarm(paneKey, MeasurementNode.AttachedAlarms[i], Convert.ToInt32(MeasurementNode.NodeID));
					}
				}
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "frmStaticTrending", "DrawAlarms(string paneKey, MeasurementNode MeasurementNode, Alarm.AlarmBusinessLogic.FieldsOnTrigger TriggerField)");
			}
		}

		/// <summary>
		/// Draws each event belonging to ParentID as a vertical line across the pane with its
		/// description as a label. The labels are tagged so that the KeyUp handler can move them
		/// later.
		/// </summary>
		private void DrawEvents(string paneKey, int ParentID)
		{
			try
			{
				List<GraphObj> _Objs = new List<GraphObj>();

				Event.EventBusinessLogic _EventManager = new Event.EventBusinessLogic();

				List<UltraWave_Suite.Event.Event> _Events = _EventManager.RetrieveEvents(ParentID);

				SystemConfig.SysConfigBusinessLogic _SysConfigManager = new SysConfigBusinessLogic();

				// The event colour is read from the general settings held by
				// _GraphManager.GeneralSettings.
				List<SysConfig> _Settings = _GraphManager.GeneralSettings;

				// The marker colour comes from the static trending settings as a colour name.
				// ColorFromStored does not throw on an unknown name; it returns a colour with no
				// ARGB value.
				Color _Color = Base_Classes.BLShared.ColorFromStored(_SysConfigManager.RetrieveStaticTrendingDefaultSetting(_Settings, SysConfigBusinessLogic.StaticTrendingDefaults.EventColor));

				for (int i = 0; i < _Events.Count; i++)
				{
					// XDate turns the event time into the double that ZedGraph's date axis uses,
					// so the line sits at the event's time on the X scale.
					double _XVal = new XDate(_Events[i].EventDateTime);

					// Y runs from 0 to 1 in chart fraction, so the line covers the full chart
					// height at that time.
					ArrowObj _EventObj = new ArrowObj(_Color, 1f, _XVal, 0, _XVal, 1);
					_EventObj.ZOrder = ZedGraph.ZOrder.H_BehindAll;
					_EventObj.IsVisible = true;
					_EventObj.IsClippedToChartRect = true;
					_EventObj.Location.CoordinateFrame = ZedGraph.CoordType.XScaleYChartFraction;

					// In chart-fraction Y, 0 is the top edge; with left and top alignment the text
					// starts at the event line and hangs down from the top of the chart.
					TextObj _EventLabel = new TextObj(_Events[i].EventDescription, _XVal, 0, ZedGraph.CoordType.XScaleYChartFraction, ZedGraph.AlignH.Left, ZedGraph.AlignV.Top);
					// MoveEventLabels in the KeyUp handler locates these labels by this tag, so
					// the two strings must stay identical.
					_EventLabel.Tag = "event_lbl";
					_EventLabel.IsClippedToChartRect = true;
					_EventLabel.FontSpec.IsItalic = true;
					_EventLabel.FontSpec.Size = 7;


					// The line and its label are always added as a pair, one after the other.
					_Objs.Add(_EventObj);
					_Objs.Add(_EventLabel);
				}

				// Nothing is handed to the graph when there are no events for ParentID.
				if (_Objs.Count > 0)
				{
					Graph.Graph _GraphManager = new UltraWave_Suite.Graph.Graph(this.zedGraphControl);
					_GraphManager.AddObject(paneKey, _Objs);
				}
			}
			catch (Exception ex)
			{
				// Wraps any failure, including from event retrieval or settings lookup, in a
				// GARRALIAException naming this method.
				throw new GARRALIAException(ex.Message, "frmStaticTrending", "DrawEvents()");
			}
		}

		#endregion

		#region Events


		/// <summary>
		/// Plus or minus keys adjust the chart. With Ctrl held they move the tagged event labels
		/// one way or the other, and without Ctrl they change the axis gap. KeyPreview is set in
		/// InitializeComponent, so these keys reach the form even while the graph control has
		/// focus.
		/// </summary>
		private void frmStaticTrending_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				Graph.Graph _GraphManager = new UltraWave_Suite.Graph.Graph(this.zedGraphControl);

				// Both the main keyboard key and the numeric keypad key are accepted for each
				// direction.
				if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
				{
					if (e.Control == true)
					{
						// The third argument picks the direction, true for plus and false for
						// minus. The current X-axis synchronisation flag is passed on to the graph
						// wrapper.
						_GraphManager.MoveEventLabels("event_lbl", true, true, _IsXAxisSynchronized);
					}
					else
					{
						_GraphManager.AxisGap(true);
					}
				}
				else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
				{
					if (e.Control == true)
					{
						_GraphManager.MoveEventLabels("event_lbl", true, false, _IsXAxisSynchronized);
					}
					else
					{
						_GraphManager.AxisGap(false);
					}
				}

				// The graph and the form are refreshed after every key release, including keys
				// that changed nothing.
				_GraphManager.Refresh();
				this.Refresh();
			}
			catch (Exception ex)
			{
				// Errors are shown to the user with a localised caption and logged, and are not
				// rethrown from the event handler.
				System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// After any zoom, AxisChange recalculates the axis scales so that tick marks and labels
		/// match the new range.
		/// </summary>
		private void zedGraphControl_ZoomEvent(ZedGraph.ZedGraphControl sender, ZoomState oldState, ZoomState newState)
		{
			try
			{
				zedGraphControl.AxisChange();
			}
			catch (Exception ex)
			{
				// A failure here is only logged, so a failed recalculation does not interrupt the
				// zoom for the user.
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}
		#endregion

		/// <summary>
		/// Disposes the designer component container when disposing is true, then lets the base
		/// form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the graph control and the save dialog, applies the localised layout resources,
		/// sets every scroll range to 0, and wires the zoom, load, close and key-up handlers. It
		/// also turns on KeyPreview, which the KeyUp handler depends on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStaticTrending));
			this.zedGraphControl = new ZedGraph.ZedGraphControl();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// zedGraphControl
			// 
			this.zedGraphControl.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.zedGraphControl, "zedGraphControl");
			this.zedGraphControl.IsShowCopyMessage = false;
			this.zedGraphControl.IsShowPointValues = true;
			this.zedGraphControl.Name = "zedGraphControl";
			this.zedGraphControl.ScrollGrace = 0D;
			this.zedGraphControl.ScrollMaxX = 0D;
			this.zedGraphControl.ScrollMaxY = 0D;
			this.zedGraphControl.ScrollMaxY2 = 0D;
			this.zedGraphControl.ScrollMinX = 0D;
			this.zedGraphControl.ScrollMinY = 0D;
			this.zedGraphControl.ScrollMinY2 = 0D;
			this.zedGraphControl.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedGraphControl_ZoomEvent);
			// 
			// frmStaticTrending
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Controls.Add(this.zedGraphControl);
			this.KeyPreview = true;
			this.Name = "frmStaticTrending";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStaticTrending_FormClosed);
			this.Load += new System.EventHandler(this.frmStaticTrending_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmStaticTrending_KeyUp);
			this.ResumeLayout(false);
		}
	}
}
