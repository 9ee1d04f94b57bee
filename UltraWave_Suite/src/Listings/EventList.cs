/*
 * Describes one node event by event id, node id and path, description and timestamp. The timestamp
 * defaults to DateTime.MinValue, and EventDate is a read-only view that formats it as a short
 * date.
 */
using System;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Listings
{
    public class EventList
    {
        int _EventID;
        int _NodeID;
        string _NodePath = string.Empty;
        string _EventDescription = string.Empty;
        DateTime _EventDateTime = DateTime.MinValue;

        public int EventID
        {
            get { return _EventID; }
            set { _EventID = value; }
        }

        public int NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public string NodePath
        {
            get { return _NodePath; }
            set { _NodePath = value; }
        }

        /// <summary>
        /// Has no setter and changes only through EventDateTime. It uses the "d" short-date pattern
        /// of BLShared.PCCulture, so an unset event under an en-US culture reads 1/1/0001.
        /// </summary>
        public string EventDate
        {
            get { return string.Format(BLShared.PCCulture, "{0:d}", _EventDateTime); }
        }

        public string EventDescription
        {
            get { return _EventDescription; }
            set { _EventDescription = value; }
        }

        public DateTime EventDateTime
        {
            get { return _EventDateTime; }
            set { _EventDateTime = value; }
        }
    }
}
