/*
 * Data holders for a measurement's heading details and its measured values. MeasureViewBase keeps
 * the shared heading fields, and each subclass adds the values one kind of measurement reports,
 * held as strings rather than numbers. MeasurementView gathers one category's measurements into a
 * separate typed list per kind. No member computes anything; every property reads and writes its
 * backing field directly.
 */
using System.Collections.Generic;

using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Views.Measurement
{
    /// <summary>
    /// Heading fields shared by every measurement view. Text fields start as empty strings except
    /// SoftID, which stays null until set. IDs and serials are nullable, so an unset value is null
    /// rather than zero.
    /// </summary>
    public class MeasureViewBase
    {
        #region Heading information

        private int? _MeasurementID;
        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }



        private int? _CategoryID;
        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        private string _SoftID;
        public string SoftID
        {
            get { return _SoftID; }
            set { _SoftID = value; }
        }

        private string _SensorName = string.Empty;
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        private string _MeasurementDate = string.Empty;
        public string MeasurementDate
        {
            get { return _MeasurementDate; }
            set { _MeasurementDate = value; }
        }

        private string _MeasurementTime = string.Empty;
        public string MeasurementTime
        {
            get { return _MeasurementTime; }
            set { _MeasurementTime = value; }
        }

        /// <summary>
        /// Defaults to true, so a view built without setting this flag counts as manual.
        /// </summary>
        private bool _IsMannual = true;
        public bool IsMannual
        {
            get { return _IsMannual; }
            set { _IsMannual = value; }
        }

        /// <summary>
        /// Serials are nullable doubles, so a missing serial is null instead of 0.
        /// </summary>
        private double? _SensorSerial;
        public double? SensorSerial
        {
            get { return _SensorSerial; }
            set { _SensorSerial = value; }
        }

        private double? _InstrumentSerial;
        public double? InstrumentSerial
        {
            get { return _InstrumentSerial; }
            set { _InstrumentSerial = value; }
        }

        private string _SensorLCDateTime = string.Empty;
        public string SensorLCDateTime
        {
            get { return _SensorLCDateTime; }
            set { _SensorLCDateTime = value; }
        }

        private string _InstrumentLCDateTime = string.Empty;
        public string InstrumentLCDateTime
        {
            get { return _InstrumentLCDateTime; }
            set { _InstrumentLCDateTime = value; }
        }

        private string _OperatorName = string.Empty;
        public string OperatorName
        {
            get { return _OperatorName; }
            set { _OperatorName = value; }
        }

        #endregion Heading information
    }


    /// <summary>
    /// Adds a single measured value kept as text. Unlike the one in ExtMeasureView, it starts as
    /// null, not an empty string.
    /// </summary>
    public class BasicMeasureView : MeasureViewBase
    {
        private string _MeasuredPrimeValue;
        public string MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }
    }


    /// <summary>
    /// Carries measured values together with signal details. Its measured-value strings start as
    /// null while WaveFileName starts empty, and the numeric signal fields are nullable.
    /// </summary>
    public class AcceleroDynamicMeasureView : MeasureViewBase
    {
        private string _MeasuredPrimeValue;
        public string MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }

        private string _MeasuredRealPeak;
        public string MeasuredRealPeak
        {
            get { return _MeasuredRealPeak; }
            set { _MeasuredRealPeak = value; }
        }

        private string _CrestFactor;
        public string CrestFactor
        {
            get { return _CrestFactor; }
            set { _CrestFactor = value; }
        }



        private string _Speed;
        public string Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        private string _WaveFileName = string.Empty;
        public string WaveFileName
        {
            get { return _WaveFileName; }
            set { _WaveFileName = value; }
        }

        private int? _SampleRate;
        public int? SampleRate
        {
            get { return _SampleRate; }
            set { _SampleRate = value; }
        }

        private int? _NoOfSamples;
        public int? NoOfSamples
        {
            get { return _NoOfSamples; }
            set { _NoOfSamples = value; }
        }

        private int? _BitsPerSample;
        public int? BitsPerSample
        {
            get { return _BitsPerSample; }
            set { _BitsPerSample = value; }
        }

        private double? _Sensitivity;
        public double? Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }

        private int? _ResonantFrequency;
        public int? ResonantFrequency
        {
            get { return _ResonantFrequency; }
            set { _ResonantFrequency = value; }
        }

        private int? _MixerFrequency;
        public int? MixerFrequency
        {
            get { return _MixerFrequency; }
            set { _MixerFrequency = value; }
        }

        /// <summary>
        /// The property is named LengthInSeconds while its field is _Seconds; both hold the same
        /// value.
        /// </summary>
        private double? _Seconds;
        public double? LengthInSeconds
        {
            get { return _Seconds; }
            set { _Seconds = value; }
        }


    }
    /// <summary>
    /// Inherits MeasuredPrimeValue from BasicMeasureView and adds emissivity as text, which starts
    /// as null.
    /// </summary>
    public class TemperatureFullMeasureView : BasicMeasureView
    {
        private string _Emissivity;
        public string Emissivity
        {
            get { return _Emissivity; }
            set { _Emissivity = value; }
        }
    }
    /// <summary>
    /// Adds no members. As a separate type, it lets MeasurementView keep these measurements in
    /// their own typed list.
    /// </summary>
    public class MFLFullMeasureView : BasicMeasureView
    {

    }
    /// <summary>
    /// Adds no members; its own type gives it a separate list in MeasurementView.
    /// </summary>
    public class RPMFullMeasureView : BasicMeasureView
    {

    }

    /// <summary>
    /// Adds dew point and relative humidity, both kept as text that starts as null.
    /// </summary>
    public class HumidityFullMeasureView : BasicMeasureView
    {
        private string _DewPointValue;
        public string DewPointValue
        {
            get { return _DewPointValue; }
            set { _DewPointValue = value; }
        }

        private string _MeasuredRelativeHumidityValue;
        public string MeasuredRelativeHumidityValue
        {
            get { return _MeasuredRelativeHumidityValue; }
            set { _MeasuredRelativeHumidityValue = value; }
        }
    }


    /// <summary>
    /// Carries the same signal fields as AcceleroDynamicMeasureView plus MeasuredPeak, but no
    /// Speed. Every string here starts as an empty string rather than null.
    /// </summary>
    public class ExtMeasureView : MeasureViewBase
    {

        private string _MeasuredPrimeValue=string.Empty;
        public string MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }

        private string _MeasuredPeak = string.Empty;
        public string MeasuredPeak
        {
            get { return _MeasuredPeak; }
            set { _MeasuredPeak = value; }
        }
        private string _MeasuredRealPeak = string.Empty;
        public string MeasuredRealPeak
        {
            get { return _MeasuredRealPeak; }
            set { _MeasuredRealPeak = value; }
        }

        private string _CrestFactor = string.Empty;
        public string CrestFactor
        {
            get { return _CrestFactor; }
            set { _CrestFactor = value; }
        }

        private string _WaveFileName = string.Empty;
        public string WaveFileName
        {
            get { return _WaveFileName; }
            set { _WaveFileName = value; }
        }


        private int? _SampleRate;
        public int? SampleRate
        {
            get { return _SampleRate; }
            set { _SampleRate = value; }
        }

        private int? _NoOfSamples;
        public int? NoOfSamples
        {
            get { return _NoOfSamples; }
            set { _NoOfSamples = value; }
        }

        private int? _BitsPerSample;
        public int? BitsPerSample
        {
            get { return _BitsPerSample; }
            set { _BitsPerSample = value; }
        }

        private double? _Sensitivity;
        public double? Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }

        private int? _ResonantFrequency;
        public int? ResonantFrequency
        {
            get { return _ResonantFrequency; }
            set { _ResonantFrequency = value; }
        }

        private int? _MixerFrequency;
        public int? MixerFrequency
        {
            get { return _MixerFrequency; }
            set { _MixerFrequency = value; }
        }

        private double? _Seconds;
        public double? LengthInSeconds
        {
            get { return _Seconds; }
            set { _Seconds = value; }
        }


    }

    /// <summary>
    /// Groups the measurements of one category. Each list starts empty, so items can be added
    /// without a null check, but the setters accept any list, null included. A plain
    /// BasicMeasureView has no list of its own here.
    /// </summary>
    public class MeasurementView
    {
        private int? _CategoryID;
        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        private string _CategoryName = string.Empty;
        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }

        private List<HumidityFullMeasureView> _BasicFullHumidityViewList = new List<HumidityFullMeasureView>();
        public List<HumidityFullMeasureView> BasicFullHumidityViewList
        {
            get { return _BasicFullHumidityViewList; }
            set { _BasicFullHumidityViewList = value; }
        }

        private List<RPMFullMeasureView> _RPMFullViewList = new List<RPMFullMeasureView>();
        public List<RPMFullMeasureView> RPMFullViewList
        {
            get { return _RPMFullViewList; }
            set { _RPMFullViewList = value; }
        }

        private List<MFLFullMeasureView> _MFLFullViewList = new List<MFLFullMeasureView>();
        public List<MFLFullMeasureView> MFLFullViewList
        {
            get { return _MFLFullViewList; }
            set { _MFLFullViewList = value; }
        }
        private List<TemperatureFullMeasureView> _TemperatureFullViewList = new List<TemperatureFullMeasureView>();
        public List<TemperatureFullMeasureView> TemperatureFullViewList
        {
            get { return _TemperatureFullViewList; }
            set { _TemperatureFullViewList = value; }
        }

        private List<ExtMeasureView> _ExtMeasureViewList = new List<ExtMeasureView>();
        public List<ExtMeasureView> ExtMeasureViewList
        {
            get { return _ExtMeasureViewList; }
            set { _ExtMeasureViewList = value; }
        }

        private List<AcceleroDynamicMeasureView> _AcceleroDynamicMeasureViewList = new List<AcceleroDynamicMeasureView>();
        public List<AcceleroDynamicMeasureView> AcceleroDynamicMeasureViewList
        {
            get { return _AcceleroDynamicMeasureViewList; }
            set { _AcceleroDynamicMeasureViewList = value; }
        }
    }

}
