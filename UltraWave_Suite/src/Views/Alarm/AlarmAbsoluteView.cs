/*
 * Holds one absolute alarm level for display: its ID, level name and icon, threshold text and
 * validity text.
 */
using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;
using System.Drawing;

namespace UltraWave_Suite.Views.Alarm
{
	public class AlarmAbsoluteView
	{
		private System.Nullable<int> _AbosuluteID;

		private Image _LevelIcon;

		public AlarmAbsoluteView()
		{
		}

		public System.Nullable<int> AbosuluteID
		{
			get { return _AbosuluteID; }
			set { _AbosuluteID = value; }
		}

		/// <summary>
		/// The string properties start empty, except ThValue, which starts null.
		/// </summary>
		private string _LevelName = string.Empty;

		public string LevelName
		{
			get { return _LevelName; }
			set { _LevelName = value; }
		}

		public Image LevelIcon
		{
			get { return _LevelIcon; }
			set { _LevelIcon = value; }
		}

		private string _ThValue;

		public string ThValue
		{
			get { return _ThValue; }
			set { _ThValue = value; }
		}

		private string _ValidOn = string.Empty;

		public string ValidOn
		{
			get { return _ValidOn; }
			set { _ValidOn = value; }
		}
	}
}
