using System;
using System.Collections.Generic;
using System.Linq;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Views.Alarm;
using FieldReading = UltraWave_Suite.Measurement.MeasurementDataAccess.FieldReading;

namespace UltraWave_Suite.Alarm
{
    public partial class AlarmBusinessLogic
    {
        #region Levels, alarms and references

        public AlarmLevel RetrieveAlarmLevel(int LevelID)
        {
            return _DataAccess.GetAlarmLevel(LevelID);
        }

        public AlarmLevel RetrieveAlarmLevel(AlarmLevels Level)
        {
            return _DataAccess.GetAlarmLevel((int)Level);
        }

        public List<AlarmLevel> RetrieveAlarmLevels()
        {
            return _DataAccess.GetAlarmLevels();
        }

        public Alarm RetrieveAlarm(int AlarmID)
        {
            return _DataAccess.GetAlarm(AlarmID);
        }

        public List<Alarm> RetrieveAlarmsByCategoryID(int CategoryID)
        {
            return _DataAccess.GetAlarmsByCategoryID(CategoryID);
        }

        public bool SaveAlarm(Alarm CurrentAlarm)
        {
            return _DataAccess.SaveAlarm(CurrentAlarm) != null;
        }

        /// <summary>
        /// Saves the alarm and reads it back by its new id; null when nothing was stored.
        /// </summary>
        public Alarm SaveAndRetrieveAlarm(Alarm CurrentAlarm)
        {
            int? AlarmID = _DataAccess.SaveAlarm(CurrentAlarm);
            return AlarmID.HasValue ? _DataAccess.GetAlarm(AlarmID.Value) : null;
        }

        public bool UpdateAlarm(Alarm CurrentAlarm)
        {
            return _DataAccess.UpdateAlarm(CurrentAlarm);
        }

        public bool AttachAlarm(int CategoryID, int AlarmID)
        {
            return _DataAccess.AttachAlarm(CategoryID, AlarmID);
        }

        public bool AttachAlarm(string[] CategoryIDs, int AlarmID)
        {
            foreach (string CategoryID in CategoryIDs)
                _DataAccess.AttachAlarm(Convert.ToInt32(CategoryID), AlarmID);
            return true;
        }

        public bool IsAttached(int AlarmID)
        {
            return _DataAccess.IsAttached(AlarmID);
        }

        public AlarmReference RetrieveAlarmReference(FieldsOnTrigger TriggerField, int ReferenceID)
        {
            return _DataAccess.GetAlarmReference(TriggerField, ReferenceID);
        }

        public List<AlarmReferenceView> RetrieveAlarmReferenceViews(FieldsOnTrigger TriggerField, string SoftID)
        {
            return _DataAccess.GetAlarmReferenceViews(TriggerField, SoftID);
        }

        #endregion

        #region Alarm evaluation

        /// <summary>
        /// The level the newest reading of the category reaches on its attached alarms: Normal
        /// when none fires, null when it has no alarm or no reading.
        /// </summary>
        public AlarmLevel RetrieveCategoryAlarmLevel(MeasurementNode Category)
        {
            int Level = 0;
            bool Read = false;
            foreach (Alarm CurrentAlarm in Category.AttachedAlarms)
            {
                List<FieldReading> Readings = GetReadings(Convert.ToInt32(Category.NodeID), CurrentAlarm, Category.CategoryDetail?.CategorySensor);
                if (Readings.Count == 0)
                    continue;
                Read = true;
                Level = Math.Max(Level, Evaluate(CurrentAlarm, Readings, Readings.Count - 1, null));
            }
            return Read ? RetrieveAlarmLevel(Math.Max(Level, (int)AlarmLevels.Normal)) : null;
        }

        /// <summary>
        /// The level one stored reading reaches on the alarms of its category, Normal when none
        /// fires; null when the category has no alarm.
        /// </summary>
        public AlarmLevel RetrieveMeasurementAlarmLevel(MeasurementBase CurrentMeasurement)
        {
            int CategoryID = Convert.ToInt32(CurrentMeasurement.CategoryID);
            List<Alarm> Alarms = RetrieveAlarmsByCategoryID(CategoryID);
            if (Alarms.Count == 0)
                return null;

            Sensor.Sensor CategorySensor = CurrentMeasurement.Sensor ?? new NodeBusinessLogic().RetrieveCategory(CategoryID).CategoryDetail.CategorySensor;
            int Level = (int)AlarmLevels.Normal;
            foreach (Alarm CurrentAlarm in Alarms)
            {
                List<FieldReading> Readings = GetReadings(CategoryID, CurrentAlarm, CategorySensor);
                int Index = Readings.FindIndex(r => r.MeasurementID == CurrentMeasurement.MeasurementID);
                if (Index >= 0)
                    Level = Math.Max(Level, Evaluate(CurrentAlarm, Readings, Index, null));
            }
            return RetrieveAlarmLevel(Level);
        }

        /// <summary>
        /// For each alarm attached to the category, how many of its readings fired each mode and
        /// level.
        /// </summary>
        public List<AlarmModeCountView> RetrieveAlarmModeCounts(MeasurementNode Category)
        {
            List<AlarmModeCountView> Counts = new List<AlarmModeCountView>();
            foreach (Alarm CurrentAlarm in Category.AttachedAlarms)
            {
                AlarmModeCountView Count = new AlarmModeCountView();
                Count._Alarm = CurrentAlarm;
                List<FieldReading> Readings = GetReadings(Convert.ToInt32(Category.NodeID), CurrentAlarm, Category.CategoryDetail?.CategorySensor);
                for (int i = 0; i < Readings.Count; i++)
                    Evaluate(CurrentAlarm, Readings, i, Count);
                Counts.Add(Count);
            }
            return Counts;
        }

        /// <summary>
        /// The attached alarm on which the newest reading reaches the highest level, the first
        /// attached one when none fires, and an alarm without modes when there is none.
        /// </summary>
        public Alarm RetrieveMostPriorAlarm(int CategoryID)
        {
            MeasurementNode Category = new NodeBusinessLogic().RetrieveCategory(CategoryID);
            Alarm MostPrior = null;
            int MostPriorLevel = -1;
            foreach (Alarm CurrentAlarm in Category.AttachedAlarms)
            {
                List<FieldReading> Readings = GetReadings(CategoryID, CurrentAlarm, Category.CategoryDetail?.CategorySensor);
                int Level = Readings.Count == 0 ? 0 : Evaluate(CurrentAlarm, Readings, Readings.Count - 1, null);
                if (Level > MostPriorLevel)
                {
                    MostPrior = CurrentAlarm;
                    MostPriorLevel = Level;
                }
            }
            return MostPrior ?? new Alarm();
        }

        private static List<FieldReading> GetReadings(int CategoryID, Alarm CurrentAlarm, Sensor.Sensor CategorySensor)
        {
            if (CategorySensor == null)
                return new List<FieldReading>();
            return new MeasurementDataAccess().GetFieldReadings(CategoryID, CurrentAlarm.TriggerField, CategorySensor.SensorGroupType);
        }

        /// <summary>
        /// The level id reading Index reaches on the alarm, 0 when nothing fires. Values, limits
        /// and differences are all in stored units. Safe mode fires Danger outside its active
        /// limits. An absolute level fires when its ValidOn count of newest readings up to this one
        /// all reach the threshold. A relative level compares with the reference of its mode (the
        /// reference reading, the previous, the first, or the mean of the two days before) and
        /// fires when the reading moves past it by the difference: an amount for temperature,
        /// mass flow, RPM, humidity and basic vibration, a percentage otherwise, as the trend
        /// graph draws it. Counts, when given, is increased for each mode level that fires.
        /// </summary>
        private static int Evaluate(Alarm CurrentAlarm, List<FieldReading> Readings, int Index, AlarmModeCountView Counts)
        {
            const int Danger = (int)AlarmLevels.Danger, Warning = (int)AlarmLevels.Warning, Alert = (int)AlarmLevels.Alert;
            double Value = Readings[Index].Value;
            int Level = 0;

            SafeModeAlarm Safe = CurrentAlarm.SafeModeAlarm;
            if (Safe != null && ((Safe.IncludeLowerLimit && Value < Safe.LowerLimit) || (Safe.IncludeUpperLimit && Value > Safe.UpperLimit)))
            {
                Level = Danger;
                if (Counts != null) Counts._SafeDangerCnt++;
            }

            if (CurrentAlarm.AbsoluteModeAlarm != null)
            {
                int Reached = 0;
                foreach (AbsoluteLevel Absolute in CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels)
                {
                    int Span = Absolute.ValidOn == ValidOn.One ? 1 : Absolute.ValidOn == ValidOn.Five ? 5 : Absolute.ValidOn == ValidOn.Ten ? 10 : Index + 1;
                    if (Absolute.ThresholdValue == null || Absolute.AbsoluteAlarmLevel == null || Span > Index + 1)
                        continue;
                    if (Readings.Skip(Index + 1 - Span).Take(Span).All(r => r.Value >= Absolute.ThresholdValue.Value))
                        Reached = Math.Max(Reached, Convert.ToInt32(Absolute.AbsoluteAlarmLevel.LevelID));
                }
                if (Counts != null)
                {
                    if (Reached == Danger) Counts._AbosluteDangerCnt++;
                    else if (Reached == Warning) Counts._AbosluteWarningCnt++;
                    else if (Reached == Alert) Counts._AbosluteAlertCnt++;
                }
                Level = Math.Max(Level, Reached);
            }

            RelativeModeAlarm Relative = CurrentAlarm.RelativeModeAlarm;
            double? Reference = Relative == null ? null : RelativeReference(Relative, Readings, Index);
            if (Reference.HasValue)
            {
                SensorBusinessLogic.SensorGroups Group = CurrentAlarm.AlarmSensor == null ? SensorBusinessLogic.SensorGroups.None : CurrentAlarm.AlarmSensor.SensorGroupType;
                bool Amount = Group == SensorBusinessLogic.SensorGroups.Tempreture || Group == SensorBusinessLogic.SensorGroups.MassFlow ||
                    Group == SensorBusinessLogic.SensorGroups.RPM || Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature ||
                    Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic;
                foreach (RelativeLevel RelLevel in Relative.RelativeLevels)
                {
                    bool Up = RelLevel.LevelType == RelativeLevelTypes.GrowingUp;
                    Func<double?, bool> Past = Difference =>
                    {
                        if (!Difference.HasValue) return false;
                        double Step = Amount ? Difference.Value : Reference.Value * Difference.Value / 100;
                        return Up ? Value >= Reference.Value + Step : Value <= Reference.Value - Step;
                    };
                    int Reached = Past(RelLevel.DangerDifference) ? Danger : Past(RelLevel.WarningDifference) ? Warning : 0;
                    if (Counts != null && Reached != 0)
                    {
                        if (Up && Reached == Danger) Counts._RelateUpDangerCnt++;
                        else if (Up) Counts._RelateUpWarningCnt++;
                        else if (Reached == Danger) Counts._RelateDownDangerCnt++;
                        else Counts._RelateDownWarningCnt++;
                    }
                    Level = Math.Max(Level, Reached);
                }
            }
            return Level;
        }

        private static double? RelativeReference(RelativeModeAlarm Relative, List<FieldReading> Readings, int Index)
        {
            switch (Relative.Mode)
            {
                case RelativeModes.ReferenceValue:
                    return Relative.Reference == null ? null : Relative.Reference.ReferenceValue;
                case RelativeModes.PreviousValue:
                    return Index > 0 ? Readings[Index - 1].Value : (double?)null;
                case RelativeModes.StartingValue:
                    return Index > 0 ? Readings[0].Value : (double?)null;
                default:
                    DateTime From = Readings[Index].MeasuredDateTime.AddDays(-2);
                    List<double> Recent = Readings.Take(Index).Where(r => r.MeasuredDateTime >= From).Select(r => r.Value).ToList();
                    return Recent.Count > 0 ? Recent.Average() : (double?)null;
            }
        }

        #endregion
    }
}
