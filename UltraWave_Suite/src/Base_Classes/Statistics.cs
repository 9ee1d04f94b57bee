/*
 * Collects counters of newly added items of each kind, together with two text reports. All
 * counters start at 0, and each setter simply overwrites its counter. DeletedNodeNames is likewise
 * replaced on each set, while SoftIDMissing accumulates.
 */
namespace UltraWave_Suite.Base_Classes
{
    public class Statistics
    {
        private int _Categories = 0;
        private int _Alarms = 0;
        private int _Operators = 0;
        private int _GreaseTypes = 0;
        private int _GreaseGunTypes = 0;
        private int _Surveys = 0;
        private int _TreeNodes = 0;
        private int _Measurements = 0;
        private int _Events = 0;
        private int _RescueNodes = 0;
        private string _SoftIDMissing = string.Empty;
        private string _DeletedNodeNames = string.Empty;

        /// <summary>
        /// Backed by _Categories; each New* property stores into the field of the same kind without
        /// the prefix.
        /// </summary>
        public int NewCategories
        { get { return _Categories; } set { _Categories = value; } }

        public int NewTreeNodes
        { get { return _TreeNodes; } set { _TreeNodes = value; } }

        /// <summary>
        /// Setting appends a newline and the value instead of replacing, so setting "A" then "B"
        /// gives "\nA\nB"; once set, the text always starts with a newline and never shrinks, and
        /// even setting "" adds one newline.
        /// </summary>
        public string SoftIDMissing
        { get { return _SoftIDMissing; } set { _SoftIDMissing += "\n" + value; } }

        public int NewAlarms
        { get { return _Alarms; } set { _Alarms = value; } }

        public int NewOperators
        { get { return _Operators; } set { _Operators = value; } }

        public int NewGreaseTypes
        { get { return _GreaseTypes; } set { _GreaseTypes = value; } }

        public int NewGreaseGunTypes
        { get { return _GreaseGunTypes; } set { _GreaseGunTypes = value; } }

        public int NewSurveys
        { get { return _Surveys; } set { _Surveys = value; } }

        public int NewMeasurements
        { get { return _Measurements; } set { _Measurements = value; } }

        public int NewEvents
        { get { return _Events; } set { _Events = value; } }

        public int NewRescueNodes
        { get { return _RescueNodes; } set { _RescueNodes = value; } }

        public string DeletedNodeNames
        { get { return _DeletedNodeNames; } set { _DeletedNodeNames = value; } }
    }

}
