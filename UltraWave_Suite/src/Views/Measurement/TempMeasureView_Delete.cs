/*
 * Adds a nullable double MeasuredValue to BasicMeasureViewBase; it stays null until a caller
 * assigns it.
 */
using System;
using System.Resources;
 using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.Views.Measurement
{
	public class TempMeasureView_Delete : BasicMeasureViewBase
	{
		private System.Nullable<double> _MeasuredValue;

		public TempMeasureView_Delete()
		{
		}

		public System.Nullable<double> MeasuredValue
		{
			get { return _MeasuredValue; }
			set { _MeasuredValue = value; }
		}
	}
}
