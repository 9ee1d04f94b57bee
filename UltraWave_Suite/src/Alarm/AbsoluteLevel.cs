namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Represents A Level Under An Absolute Mode Alarm
    /// </summary>
    public class AbsoluteLevel
    {

        /// <summary>
        /// Null until the level has a stored id.
        /// </summary>
        private int? _AbsoluteLevelID = null;
        /// <summary>
        /// Gets/Sets the Absolute Level id Under Sensor-Machine Absolute Mode
        /// </summary>
        public int? AbsoluteLevelID
        {
            get { return _AbsoluteLevelID; }
            set { _AbsoluteLevelID = value; }
        }

        /// <summary>
        /// Must be set before the level is added to an AbsoluteModeAlarm, because GetLevel reads
        /// its LevelID and throws on null.
        /// </summary>
        private AlarmLevel _AbsoluteAlarmLevel;
        /// <summary>
        /// Gets/Sets the Absolute Alarm level under an Absolute Mode
        /// </summary>
        public AlarmLevel AbsoluteAlarmLevel
        {
            get { return _AbsoluteAlarmLevel; }
            set { _AbsoluteAlarmLevel = value; }
        }


        /// <summary>
        /// Null means no threshold has been set for this level.
        /// </summary>
        private double? _ThresholdValue;
        /// <summary>
        /// Gets/Sets the absolute value of the alarm level under an absolute mode
        /// </summary>
        public double? ThresholdValue
        {
            get { return _ThresholdValue; }
            set { _ThresholdValue = value; }
        }


        private AlarmBusinessLogic.ValidOn _ValidOn;
        /// <summary>
        /// Represents which measurement to check (actually current measurement), When a new measurement is added to the department,
        /// the absolute level associated with this measurement will be compared with (the one related to this field) to verify if any alarm danger,
        /// safe or warning conditions are pushed 
        /// </summary>
        public AlarmBusinessLogic.ValidOn ValidOn
        {
            get { return _ValidOn; }
            set { _ValidOn = value; }
        }
    }
}
