/*
 * Holds one safe-range row: its ID, range text and whether each end of the range is included.
 */
using System;
using UltraWave_Suite.Base_Classes;
using System.Resources;

namespace UltraWave_Suite.Views.Alarm
{
	public class AlarmSafeView
	{
		private System.Nullable<int> _SafeID;

		public AlarmSafeView()
		{

		}

		public System.Nullable<int> SafeID
		{
			get { return _SafeID; }
			set { _SafeID = value; }
		}

		private string _SafeRange = string.Empty;

		public string SafeRange
		{
			get { return _SafeRange; }
			set { _SafeRange = value; }
		}

		/// <summary>
		/// Both bounds are included unless a caller clears them, so a new row describes a closed
		/// range.
		/// </summary>
		private bool _InluedLowerBound = true;

		public bool InluedLowerBound
		{
			get { return _InluedLowerBound; }
			set { _InluedLowerBound = value; }
		}

		private bool _InluedUpperBound = true;

		public bool InluedUpperBound
		{
			get { return _InluedUpperBound; }
			set { _InluedUpperBound = value; }
		}
	}
}
