/*
 * Holds a relative alarm header: its ID, the CompareWith text and four threshold strings for
 * warning and danger in each direction.
 */
using System;
using UltraWave_Suite.Base_Classes;
using System.Resources;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.Views.Alarm
{
	public class AlarmRelativeHeaderView
	{
		private System.Nullable<int> _RelativeHeaderID;

		public AlarmRelativeHeaderView()
		{
		}

		public System.Nullable<int> RelativeHeaderID
		{
			get { return _RelativeHeaderID; }
			set { _RelativeHeaderID = value; }
		}

		private string _CompareWith = string.Empty;

		public string CompareWith
		{
			get { return _CompareWith; }
			set { _CompareWith = value; }
		}

		private string _GrowUpWarning = string.Empty;

		/// <summary>
		/// The four threshold properties add a "Value" suffix to their field names. Each starts as
		/// an empty string.
		/// </summary>
		public string GrowUpWarningValue
		{
			get { return _GrowUpWarning; }
			set { _GrowUpWarning = value; }
		}

		private string _GrowDownWarning = string.Empty;

		public string GrowDownWarningValue
		{
			get { return _GrowDownWarning; }
			set { _GrowDownWarning = value; }
		}

		private string _GrowUpDanger = string.Empty;

		public string GrowUpDangerValue
		{
			get { return _GrowUpDanger; }
			set { _GrowUpDanger = value; }
		}

		private string _GrowDownDanger = string.Empty;

		public string GrowDownDangerValue
		{
			get { return _GrowDownDanger; }
			set { _GrowDownDanger = value; }
		}
	}
}
