/*
 * Extends BasicFullMeasureView with lubrication data: grease shot count, quantity and type, and a
 * separate lube alarm icon and level name.
 */
using System;
using System.Resources;
using System.Drawing;
 using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Alarm;


namespace UltraWave_Suite.Views.Measurement
{
	public class LubeStaticFullMeasureView : BasicFullMeasureView
	{
		/// <summary>
		/// The shot count is a nullable double and the quantity a nullable int; both stay null
		/// until set.
		/// </summary>
		private System.Nullable<double> _NbGreaseShot;

		private System.Nullable<int> _GreaseQty;

		/// <summary>
		/// Kept apart from the base measurement alarm fields, so one view can show both alarm
		/// states.
		/// </summary>
		private Image _LubeAlarmIcon;

		private string _LubeAlarmLevelName = string.Empty;

		private string _GreaseType = string.Empty;

		public LubeStaticFullMeasureView()
		{
		}

		public System.Nullable<double> NbGreaseShot
		{
			get { return _NbGreaseShot; }
			set { _NbGreaseShot = value; }
		}

		public System.Nullable<int> GreaseQty
		{
			get { return _GreaseQty; }
			set { _GreaseQty = value; }
		}

		public Image LubeAlarmIcon
		{
			get { return _LubeAlarmIcon; }
			set { _LubeAlarmIcon = value; }
		}

		public string LubeAlarmLevelName
		{
			get { return _LubeAlarmLevelName; }
			set { _LubeAlarmLevelName = value; }
		}

		public string GreaseType
		{
			get { return _GreaseType; }
			set { _GreaseType = value; }
		}

	}
}
