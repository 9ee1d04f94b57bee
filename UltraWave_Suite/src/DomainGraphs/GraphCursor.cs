/*
 * Holds one cursor placed on a domain graph: its position record id, node and measurement ids,
 * cursor type, time value and a comment. It only stores values, and the constructor that takes a
 * type is the only one that sets a field at creation.
 */
namespace UltraWave_Suite.DomainGraphs
{
    public class GraphCursor
    {
        /// <summary>
        /// With this constructor CursorType keeps the default value of the CursorTypes enum, which
        /// is its zero value, until it is set.
        /// </summary>
        public GraphCursor()
        {
        }

        public GraphCursor(DomainGraphBusinessLogic.CursorTypes CursorType)
        {
            this._CursorType = CursorType;
        }
            
        private int? _CursorPositionID;
        public int? CursorPositionID
        {
            get { return _CursorPositionID; }
            set { _CursorPositionID = value; }
        }

        private int? _NodeID;
        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        private int? _MeasurementID;
        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        private DomainGraphBusinessLogic.CursorTypes _CursorType;
        public DomainGraphBusinessLogic.CursorTypes CursorType
        {
            get { return _CursorType; }
            set { _CursorType = value; }
        }

        /// <summary>
        /// Null means no time position has been set yet; it is not the same as time zero.
        /// </summary>
        private double? _CursorTimeValue;
        public double? CursorTimeValue
        {
            get { return _CursorTimeValue; }
            set { _CursorTimeValue = value; }
        }

        /// <summary>
        /// Starts as an empty string instead of null, so callers can read it without a null check.
        /// </summary>
        private string _CursorComment = string.Empty;
        public string CursorComment
        {
            get { return _CursorComment; }
            set { _CursorComment = value; }
        }
    }
}
