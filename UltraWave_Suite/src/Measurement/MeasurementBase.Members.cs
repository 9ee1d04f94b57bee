using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementBase
    {
        private AlarmLevel _MeasurementAlarmLevel;
        private bool _MeasurementAlarmLevelLoaded;

        /// <summary>
        /// The highest level this reading reaches on the alarms attached to its category, Normal
        /// when none fires; null when the category has no alarm. Worked out on first use.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AlarmLevel MeasurementAlarmLevel
        {
            get
            {
                if (!_MeasurementAlarmLevelLoaded && MeasurementID.HasValue && CategoryID.HasValue)
                {
                    _MeasurementAlarmLevel = new AlarmBusinessLogic().RetrieveMeasurementAlarmLevel(this);
                    _MeasurementAlarmLevelLoaded = true;
                }
                return _MeasurementAlarmLevel;
            }
            set
            {
                _MeasurementAlarmLevel = value;
                _MeasurementAlarmLevelLoaded = true;
            }
        }
    }
}
