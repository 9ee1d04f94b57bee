using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Represent an alarm.  Holds the alarm settings for an alarm, defined either in absolute, safe, or relative mode
    /// </summary>
    public class Alarm : AlarmBase
    {


        /// <summary>
        /// Each mode holder starts null and none is created here, so readers must handle null for
        /// modes that were never set.
        /// </summary>
        private AbsoluteModeAlarm _AbsoluteModeAlarm;
        /// <summary>
        /// Gets/Sets the alarm settings for the absolute mode
        /// </summary>
        public AbsoluteModeAlarm AbsoluteModeAlarm
        {
            get { return _AbsoluteModeAlarm; }
            set { _AbsoluteModeAlarm = value; }
        }


        private SafeModeAlarm _SafeModeAlarm;
        /// <summary>
        /// Gets/Sets the alarm settings for the safe mode
        /// </summary>
        public SafeModeAlarm SafeModeAlarm
        {
            get { return _SafeModeAlarm; }
            set { _SafeModeAlarm = value; }
        }


        private RelativeModeAlarm _RelativeModeAlarm;
        /// <summary>
        /// Gets/Sets the alarm settings for the relative mode
        /// </summary>
        public RelativeModeAlarm RelativeModeAlarm
        {
            get { return _RelativeModeAlarm; }
            set { _RelativeModeAlarm = value; }
        }
    }
}
