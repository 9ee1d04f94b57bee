/*
 * Holds one event record as plain properties with no logic. The ID fields are nullable, so an
 * event can have no EventID, while the date and description start as DateTime.MinValue and an
 * empty string rather than null.
 */
using System;

namespace UltraWave_Suite.Event
{
    public class Event
    {
        #region Member Variables
        int? _EventID;
        int? _NodeID;
        DateTime _EventDateTime = DateTime.MinValue;
        string _EventDescription = string.Empty;
        #endregion

        #region Public Properties
        public int? EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }

        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public DateTime EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }

        public string EventDescription
        {
            get { return _EventDescription; }
            set { _EventDescription = value; }
        }

        #endregion
    }
}
