namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Represents an Alarm Level Definition
    /// </summary>
    public class AlarmLevel
    {
        /// <summary>
        /// AbsoluteModeAlarm compares this against AlarmLevels enum values, so for warning, alert
        /// and danger it must hold the enum's integer.
        /// </summary>
        private int? _LevelID = null;
        /// <summary>
        /// Gets/Sets the ID of the alarm level
        /// </summary>
        public int? LevelID
        {
            get { return _LevelID; }
            set { _LevelID = value; }
        }

        private string _LevelName = string.Empty;
        /// <summary>
        /// Gets/Sets the name of the Alarm Level
        /// </summary>
        public string LevelName
        {
            get { return _LevelName; }
            set { _LevelName = value; }
        }

        /// <summary>
        /// Null until assigned; nothing here creates a default color.
        /// </summary>
        private AlarmColor _LevelColor;
        /// <summary>
        /// Gets the AlarmColor of Alarm Level
        /// </summary>
        public AlarmColor LevelColor
        {
            get { return _LevelColor; }
            set { _LevelColor = value; }
        }
    }
}
