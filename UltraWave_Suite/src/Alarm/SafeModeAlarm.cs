/*
 * Holds the bounds of a safe-mode alarm: a nullable ID, a nullable lower and upper limit, and a
 * boolean flag for each limit. Properties only store and return values, and nothing checks that
 * the lower limit lies below the upper one.
 */
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Alarm {
    public class SafeModeAlarm {
        #region Public Properties

        public int? SafeModeID {
            get { return _SafeModeID; }
            set { _SafeModeID = value; }
        }
        private int? _SafeModeID;

        /// <summary>
        /// Either limit can be left null, so a reader must handle a missing bound on each side
        /// separately.
        /// </summary>
        public double? LowerLimit {
            get { return _LowerLimit; }
            set { _LowerLimit = value; }
        }
        private double? _LowerLimit;

        public double? UpperLimit {
            get { return _UpperLimit; }
            set { _UpperLimit = value; }
        }
        private double? _UpperLimit;

        /// <summary>
        /// On a new object both flags start false and both limits start null.
        /// </summary>
        public bool IncludeLowerLimit {
            get { return _IncludeLowerLimit; }
            set { _IncludeLowerLimit = value; }
        }
        private bool _IncludeLowerLimit;

        public bool IncludeUpperLimit {
            get { return _IncludeUpperLimit; }
            set { _IncludeUpperLimit = value; }
        }
        private bool _IncludeUpperLimit;



        public double? RealLowerLimt {
            get { 
                if (_IncludeLowerLimit) {
                    return _LowerLimit;
                }
                else {
                    return _LowerLimit;
                }
            }
        }

        public double? RealUpperLimit {
            get {
                if (_IncludeUpperLimit) {
                    return _UpperLimit;
                }
                else {
                    return _UpperLimit;
                }
            }
        }
        #endregion Public Properties
    }
}
