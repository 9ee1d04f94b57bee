/*
 * Holds one accelerometer static measurement for display. The peak, crest and speed values are
 * kept as preformatted strings, and the sensor and recording settings as nullable numbers. All of
 * them are read and written through plain properties, with no checks or conversion.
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
	/// <summary>
	/// Accelerometer static measurement row; it adds a speed value and has no MeasuredPeak, unlike
	/// BasicFullMeasureView.
	/// </summary>
	public class AcceleroStaticFullMeasureView : BasicMeasureView
	{
		/// <summary>
		/// This is stored as text, so whoever sets it fixes the rounding and units; nothing here
		/// parses it.
		/// </summary>
		private string _MeasuredRealPeak;

		private string _CrestFactor;

		/// <summary>
		/// Kept as a preformatted string like the other displayed values.
		/// </summary>
		private string _Speed;

		/// <summary>
		/// Null stands for a missing value rather than zero, and the double keeps fractional
		/// sensitivities.
		/// </summary>
		private System.Nullable<double> _Sensitivity;

		private System.Nullable<int> _ResonantFrequency;

		private System.Nullable<int> _MixerFrequency;

		private System.Nullable<int> _Recordtime;

		private System.Nullable<int> _Samplerate;

		/// <summary>
		/// Every field starts null, and callers fill the properties after construction.
		/// </summary>
		public AcceleroStaticFullMeasureView()
		{
		}

		public string MeasuredRealPeak
		{
			get { return _MeasuredRealPeak; }
			set { _MeasuredRealPeak = value; }
		}

		public string CrestFactor
		{
			get { return _CrestFactor; }
			set { _CrestFactor = value; }
		}

		public string Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}

		public System.Nullable<double> Sensitivity
		{
			get { return _Sensitivity; }
			set { _Sensitivity = value; }
		}

		public System.Nullable<int> ResonantFrequency
		{
			get { return _ResonantFrequency; }
			set { _ResonantFrequency = value; }
		}

		public System.Nullable<int> MixerFrequency
		{
			get { return _MixerFrequency; }
			set { _MixerFrequency = value; }
		}

		/// <summary>
		/// The setter accepts any int, including zero or negative, without range checks.
		/// </summary>
		public System.Nullable<int> Recordtime
		{
			get { return _Recordtime; }
			set { _Recordtime = value; }
		}

		public System.Nullable<int> Samplerate
		{
			get { return _Samplerate; }
			set { _Samplerate = value; }
		}
	}
}
