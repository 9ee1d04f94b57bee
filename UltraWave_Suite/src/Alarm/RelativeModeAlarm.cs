/*
 * Holds the settings of a relative-mode alarm: a nullable ID, a mode value, a reference and a list
 * of levels. Every property reads and writes its backing field directly, with no checks.
 */
using System.Collections.Generic;
using static UltraWave_Suite.Alarm.AlarmBusinessLogic;

namespace UltraWave_Suite.Alarm {
    public class RelativeModeAlarm {

        #region Public Properties

        public int? RelativeModeID {
            get { return _RelativeModeID; }
            set { _RelativeModeID = value; }
        }
        private int? _RelativeModeID;

        public List<RelativeLevel> RelativeLevels {
            get { return _RelativeLevels; }
            set { _RelativeLevels = value; }
        }



        /// <summary>
        /// Starts as an empty list, so a new object can take levels without a null check. The
        /// setter can still replace it with null.
        /// </summary>
        private List<RelativeLevel> _RelativeLevels = new List<RelativeLevel>();

        public RelativeModes Mode {
            get { return _Mode; }
            set { _Mode = value; }
        }
        private RelativeModes _Mode;

        public AlarmReference Reference {
            get { return _Reference; }
            set { _Reference = value; }
        }
        private AlarmReference _Reference;


        #endregion Public Properties
    }
}
