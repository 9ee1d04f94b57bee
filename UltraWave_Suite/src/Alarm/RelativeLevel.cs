/*
 * Holds one relative alarm level as plain data: its type, an optional ID and optional warning and
 * danger differences, with no checks between these values.
 */
using static UltraWave_Suite.Alarm.AlarmBusinessLogic;

namespace UltraWave_Suite.Alarm {
    public class RelativeLevel {

        #region Constructors
        /// <summary>
        /// Leaves LevelType at the enum's default value.
        /// </summary>
        public RelativeLevel() { 
        }

        /// <summary>
        /// Sets only the type, so the ID and both differences stay null.
        /// </summary>
        public RelativeLevel(RelativeLevelTypes CurrentType) {
            _LevelType = CurrentType;
        }
        #endregion Constructors


        #region Public Properties

        public RelativeLevelTypes LevelType {
            get { return _LevelType; }
            set { _LevelType = value; }
        }
        /// <summary>
        /// The setter stores any value it is given and does not check that it is a defined member
        /// of the enum.
        /// </summary>
        private RelativeLevelTypes _LevelType;

        /// <summary>
        /// Null means no ID has been assigned yet.
        /// </summary>
        public int? RelativeLevelID {
            get { return _RelativeLevelID; }
            set { _RelativeLevelID = value; }
        }
        private int? _RelativeLevelID;


        /// <summary>
        /// WarningDifference and DangerDifference are nullable and stay null until they are set.
        /// </summary>
        public double? WarningDifference {
            get { return _WarningDifference; }
            set { _WarningDifference = value; }
        }
        private double? _WarningDifference;


        /// <summary>
        /// No code ties this to WarningDifference, so either can be set without the other and no
        /// order between the two is enforced.
        /// </summary>
        public double? DangerDifference {
            get { return _DangerDifference; }
            set { _DangerDifference = value; }
        }
        private double? _DangerDifference;


        #endregion Public Properties
    }
}
