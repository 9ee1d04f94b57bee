using System;
using System.Collections.Generic;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Represents an alarm defined under Absolute alarm mode
    /// </summary>
    public class AbsoluteModeAlarm
    {
        private List<AbsoluteLevel> _AbsoluteLevels = new List<AbsoluteLevel>();
        /// <summary>
        /// Gets/Sets a collecion of different absolute levels an alarm could have
        /// </summary>
        public List<AbsoluteLevel> AbsoluteLevels
        {
            get { return _AbsoluteLevels; }
            // Replacing the list does not reset the cached warning, alert and danger levels. Those
            // keep pointing at items of the old list.
            set { _AbsoluteLevels = value; }
        }

        private AbsoluteLevel _WarningLevel;
        /// <summary>
        /// Gets the absolute warning level under the absolute mode
        /// </summary>
        public AbsoluteLevel AbsoluteWarningLevel
        {
            get
            {
                // Cached on first read. When no level matches, null is stored and the search runs
                // again on the next read.
                if (_WarningLevel == null)
                {
                    _WarningLevel = GetLevel(AlarmBusinessLogic.AlarmLevels.Warning);
                }

                return _WarningLevel;
            }
        }

        private AbsoluteLevel _AlertLevel;
        /// <summary>
        /// Gets the absolute Alert level under the absolute mode
        /// </summary>
        public AbsoluteLevel AbsoluteAlertLevel
        {
            get
            {
                if (_AlertLevel == null)
                {
                    _AlertLevel = GetLevel(AlarmBusinessLogic.AlarmLevels.Alert);
                }

                return _AlertLevel;
            }
        }


        private AbsoluteLevel _DangerLevel;
        /// <summary>
        /// Gets the absolute Danger level under the absolute mode
        /// </summary>
        public AbsoluteLevel AbsoluteDangerLevel
        {
            get
            {
                if (_DangerLevel == null)
                {
                    _DangerLevel = GetLevel(AlarmBusinessLogic.AlarmLevels.Danger);
                }

                return _DangerLevel;
            }
        }

        /// <summary>
        /// Gets a level under an absolute alarm mode based on the selected Level name
        /// </summary>
        /// <param name="AlarmLevel">Type of Alarm Level to Search for</param>
        /// <returns>An Absolute level withing the absolute alarm mode.  Or null.</returns>
        private AbsoluteLevel GetLevel(AlarmBusinessLogic.AlarmLevels AlarmLevel)
        {
            // Matches on the enum's hash code, which for an enum is its underlying integer, so
            // LevelID must equal the enum value. Returns the first match or null.
            return _AbsoluteLevels.Find(delegate(AbsoluteLevel Level) { return (Level.AbsoluteAlarmLevel.LevelID == AlarmLevel.GetHashCode()); });
        }
    }
}
