/*
 * Builds Event objects from separate field values and hands them to _DataAccess, returning
 * whatever it returns. Reads pass an id straight through.
 */
using System;
using System.Collections.Generic;

namespace UltraWave_Suite.Event
{
    public partial class EventBusinessLogic
    {
        public Event RetrieveEvent(int EventID)
        {
            return _DataAccess.GetEvent(EventID);
        }

        public List<Event> RetrieveEvents(int NodeID)
        {
            return _DataAccess.GetEvents(NodeID);
        }

        public bool SaveEvent(int NodeID, DateTime EventDateTime, string EventDescription)
        {
            // No EventID is set here; SaveEvent in the data layer assigns the new id to this
            // object.
            Event CurrentEvent = new Event();
            CurrentEvent.NodeID = NodeID;
            CurrentEvent.EventDateTime = EventDateTime;
            CurrentEvent.EventDescription = EventDescription;
            return _DataAccess.SaveEvent(CurrentEvent);
        }

        public bool UpdateEvent(int EventID, int NodeID, DateTime EventDateTime, string EventDescription)
        {
            // The EventID picks which row is overwritten; every other field is replaced with the
            // given values.
            Event CurrentEvent = new Event();
            CurrentEvent.EventID = EventID;
            CurrentEvent.NodeID = NodeID;
            CurrentEvent.EventDateTime = EventDateTime;
            CurrentEvent.EventDescription = EventDescription;
            return _DataAccess.UpdateEvent(CurrentEvent);
        }
    }
}
