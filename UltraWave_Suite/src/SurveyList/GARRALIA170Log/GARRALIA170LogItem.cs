/*
 * Holds one GARRALIA170 log item, tied to its record only through LogRecordID. GARRALIA170Logrec
 * keeps these items in its LogItems list.
 */
namespace UltraWave_Suite.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// One item line within an GARRALIA170 log record; every ID stays null until it is assigned.
    /// </summary>
    public class GARRALIA170LogItem
    {

        private int? _LogItemID = null;
        private int? _LogrecID = null;
        private int? _ItemID = null;
        private int? _NodeID = null;
        /// <summary>
        /// Starts as an empty string rather than null, unlike the IDs, though the setter accepts
        /// null.
        /// </summary>
        private string _ItemName = string.Empty;

        public int? LogItemID
        {
            get { return _LogItemID; }
            set { _LogItemID = value; }
        }

        /// <summary>
        /// Nothing here copies this from the owning record; it stays null until assigned.
        /// </summary>
        public int? LogRecordID
        {
            get { return _LogrecID; }
            set { _LogrecID = value; }
        }

        public int? ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }

        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
    }
}
