/*
 * Reads and writes rows of tbl_mast_events through the parameterised helpers InsertParamSQL,
 * ExecuteParamSQL and ExecuteParamReader, where {n} in the SQL text is replaced by the n-th
 * argument. Both public lookups share one private reader that turns each row into an Event. Dates
 * go through DbDateValue on the way in and DbDate on the way out.
 */
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.Event
{
    public partial class EventDataAccess
    {
        public bool SaveEvent(Event CurrentEvent)
        {
            // The id returned by the insert is stored on the passed Event, so the caller's object
            // gets its new key.
            CurrentEvent.EventID = InsertParamSQL("insert into tbl_mast_events (node_id, event_date, event_desc) values ({0},{1},{2});",
                CurrentEvent.NodeID, DbDateValue(CurrentEvent.EventDateTime), CurrentEvent.EventDescription);
            // Success means that the insert yielded an id.
            return CurrentEvent.EventID != null;
        }

        public bool UpdateEvent(Event CurrentEvent)
        {
            // Placeholders go by index, not position: {0} is EventID even though it appears last
            // in the text. The result is true only if at least one row matched that id.
            return ExecuteParamSQL("update tbl_mast_events set node_id={1}, event_date={2}, event_desc={3} where event_id={0};",
                CurrentEvent.EventID, CurrentEvent.NodeID, DbDateValue(CurrentEvent.EventDateTime), CurrentEvent.EventDescription) > 0;
        }

        /// <summary>
        /// The event with this id, or null.
        /// </summary>
        public Event GetEvent(int EventID)
        {
            // The condition and its trailing semicolon are appended to the shared select, with
            // EventID bound as {0}.
            List<Event> Found = GetEvents("event_id={0};", EventID);
            // Only the first row is used; no match gives null.
            return Found.Count > 0 ? Found[0] : null;
        }

        /// <summary>
        /// The events of one node in date order.
        /// </summary>
        public List<Event> GetEvents(int NodeID)
        {
            // Sorting by event_id after the date keeps events with the same timestamp in a fixed
            // order.
            return GetEvents("node_id={0} order by event_date, event_id;", NodeID);
        }

        private List<Event> GetEvents(string Where, int ID)
        {
            List<Event> Events = new List<Event>();
            // Where is appended to the select as text; ID is the only bound parameter and fills
            // {0}.
            IDataReader Rdr = ExecuteParamReader("select event_id, node_id, event_date, event_desc from tbl_mast_events where " + Where, ID);
            try
            {
                while (Rdr.Read())
                {
                    Event CurrentEvent = new Event();
                    CurrentEvent.EventID = DbInt(Rdr["event_id"]);
                    CurrentEvent.NodeID = DbInt(Rdr["node_id"]);
                    CurrentEvent.EventDateTime = DbDate(Rdr["event_date"]);
                    CurrentEvent.EventDescription = Rdr["event_desc"].ToString();
                    Events.Add(CurrentEvent);
                }
            }
            finally
            {
                // The reader is closed even when a column conversion throws partway through.
                Rdr.Close();
            }
            return Events;
        }
    }
}
