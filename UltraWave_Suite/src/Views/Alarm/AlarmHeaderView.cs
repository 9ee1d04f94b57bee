/*
 * Groups an alarm's ID, category, name and trigger text with its absolute, safe and relative level
 * rows for display.
 */
using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;
using System.Collections.Generic;
using System.Resources;

namespace UltraWave_Suite.Views.Alarm
{
	public class AlarmHeaderView
	{
		private System.Nullable<int> _AlarmID;

		private System.Nullable<int> _CategoryID;

		public System.Nullable<int> AlarmID
		{
			get { return _AlarmID; }
			set { _AlarmID = value; }
		}

		public System.Nullable<int> CategoryID
		{
			get { return _CategoryID; }
			set { _CategoryID = value; }
		}

		private string _AlarmName = string.Empty;

		public string AlarmName
		{
			get { return _AlarmName; }
			set { _AlarmName = value; }
		}

		private string _TriggerOn = string.Empty;

		public string TriggerOn
		{
			get { return _TriggerOn; }
			set { _TriggerOn = value; }
		}

		/// <summary>
		/// Each list starts empty. The setters replace the whole list object, so a caller that
		/// assigns null leaves that property null.
		/// </summary>
		private List<AlarmAbsoluteView> _AbsoluteLevels = new List<AlarmAbsoluteView>();

		public List<AlarmAbsoluteView> AbsoluteLevels
		{
			get { return _AbsoluteLevels; }
			set { _AbsoluteLevels = value; }
		}

		private List<AlarmSafeView> _SafeAlarm = new List<AlarmSafeView>();

		public List<AlarmSafeView> SafeAlarm
		{
			get { return _SafeAlarm; }
			set { _SafeAlarm = value; }
		}

		private List<AlarmRelativeHeaderView> _RelativeAlarm = new List<AlarmRelativeHeaderView>();

		public List<AlarmRelativeHeaderView> RelativeAlarm
		{
			get { return _RelativeAlarm; }
			set { _RelativeAlarm = value; }
		}
	}
}
