/*
 * Holds a reference entry's ID with its category path and value. Both strings start empty, and the
 * ID stays null until it is set.
 */
using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.Views.Alarm
{
	public class AlarmReferenceView
	{
		private System.Nullable<int> _ReferenceID;

		public AlarmReferenceView()
		{
		}

		public System.Nullable<int> ReferenceID
		{
			get { return _ReferenceID; }
			set { _ReferenceID = value; }
		}

		private string _CategoryPath = string.Empty;

		public string CategoryPath
		{
			get { return _CategoryPath; }
			set { _CategoryPath = value; }
		}

		private string _ReferenceValue = string.Empty;

		public string ReferenceValue
		{
			get { return _ReferenceValue; }
			set { _ReferenceValue = value; }
		}
	}
}
