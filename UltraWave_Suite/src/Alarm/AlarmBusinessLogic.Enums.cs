namespace UltraWave_Suite.Alarm
{
    public partial class AlarmBusinessLogic
    {
        /// <summary>
        /// How many of the latest measurements an absolute level is checked on. frmAlarm keeps the
        /// numeric value in its combo boxes and casts it back.
        /// </summary>
        public enum ValidOn
        {
            One,
            Five,
            Ten,
            All
        }

        /// <summary>
        /// What frmAlarm was opened for.
        /// </summary>
        public enum AlarmUIModes
        {
            NewAlarm,
            EditAlarm,
            AttachAlarm,
            AttachWithNew
        }

        /// <summary>
        /// Direction of a relative level: a rise or a fall against the reference.
        /// </summary>
        public enum RelativeLevelTypes
        {
            GrowingUp,
            GrowingDown
        }

        /// <summary>
        /// What a relative alarm compares a new measurement with.
        /// </summary>
        public enum RelativeModes
        {
            ReferenceValue,
            PreviousValue,
            StartingValue,
            AvgLast2Days
        }
    }
}
