/*
 * Holds one event row: its ID, node ID, date-time text and description.
 */
using System;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Views.Event
{
	public class EventView
	{
		private System.Nullable<int> _EventID;
        private System.Nullable<int> _NodeID;       
		/// <summary>
		/// The date-time is kept as text, so nothing here parses or validates it.
		/// </summary>
		private string _EventDateTime = string.Empty;
		private string _EventDescription = string.Empty;

		public EventView()
		{
		}

		public System.Nullable<int> EventID
		{
			get { return _EventID; }
			set { _EventID = value; }
		}

		public System.Nullable<int> NodeID
		{
			get { return _NodeID; }
			set { _NodeID = value; }
		}

		public string EventDateTime
		{
			get { return _EventDateTime; }
			set { _EventDateTime = value; }
		}

		public string EventDescription
		{
			get { return _EventDescription; }
			set { _EventDescription = value; }
		}
	}
}
