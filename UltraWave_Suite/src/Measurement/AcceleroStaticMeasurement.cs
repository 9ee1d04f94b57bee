using System;
using System.Resources;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Represent a static accelero measurement in the Ultranalysis database.
    /// </summary>
    public class AcceleroStaticMeasurement : MeasurementBase
    {
        #region Private Data Members
        /// <summary>
        /// All readings are nullable, and null means "not recorded". CrestFactor and ToString skip
        /// missing values rather than treating them as zero.
        /// </summary>
        private Nullable<double> _RealPeakValue;
        private Nullable<double> _Speed;
        private Nullable<int> _RecordTime; //msec
        private Nullable<int> _Samplerate; //Hz
        private Nullable<double> _Sensitivity; //Mv/g
        private Nullable<int> _LPFilterFrequency;
        private Nullable<int> _ResonantFrequency;
        private Nullable<int> _MixerFrequency;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public AcceleroStaticMeasurement()
        { }

        #region Properties
        /// <summary>
        /// Gets or sets the real peak value property.
        /// </summary>
        public Nullable<double> RealPeakValue
        {
            get { return _RealPeakValue; }
            set { _RealPeakValue = value; }
        }

        /// <summary>
        /// Gets or sets the speed property.
        /// </summary>
        public Nullable<double> Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        /// <summary>
        /// Gets or sets the record time property.
        /// </summary>
        public Nullable<int> RecordTime
        {
            get { return _RecordTime; }
            set { _RecordTime = value; }
        }

        /// <summary>
        /// Gets or sets the sample rate property.
        /// </summary>
        public Nullable<int> Samplerate
        {
            get { return _Samplerate; }
            set { _Samplerate = value; }
        }

        /// <summary>
        /// Gets the crest factor property of the measurement
        /// </summary>
        public Nullable<double> CrestFactor
        {
            get
            {
                // Unlike BasicMeasurement, there is no dB-to-linear conversion here. The two
                // stored values are divided directly and the result is rounded to 2 decimals.
                // Example: 30 / 15 gives 2.00. The result is null when either value is missing or
                // the prime value is exactly zero.
                if (this._RealPeakValue.HasValue && this._MeasuredPrimeValue.HasValue)
                {
                    //Prevent divide by zero.
                    if (this._MeasuredPrimeValue == 0)
                    {
                        return null;
                    }
                    else
                    {
                        //Crest factor needs to be the log, db acc value. The log division will give the correct log result;
                        return Convert.ToDouble(Math.Round(Convert.ToDecimal(this._RealPeakValue / this._MeasuredPrimeValue), 2));
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sensitivity property.
        /// </summary>
        public Nullable<double> Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }

        /// <summary>
        /// Gets or sets the LP filter frequency property
        /// </summary>
        public Nullable<int> LPFilterFrequency
        {
            get { return _LPFilterFrequency; }
            set { _LPFilterFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the resonant frequency property
        /// </summary>
        public Nullable<int> ResonantFrequency
        {
            get { return _ResonantFrequency; }
            set { _ResonantFrequency = value; }
        }

        /// <summary>
        /// Gets or sets the mixer frequency property
        /// </summary>
        public Nullable<int> MixerFrequency
        {
            get { return _MixerFrequency; }
            set { _MixerFrequency = value; }
        }
        #endregion

        /// <summary>
        /// To String()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string retVal = string.Empty;
            retVal = base.ToString();

            // Lines appear only for values that are present, after the base class text.
            // RealPeakValue is printed under the label "Secondary Reading".
            if (this.RealPeakValue.HasValue)
            {
                retVal = retVal + " Secondary Reading - " + this.RealPeakValue.ToString() + "\n";
            }
            if (this.Speed.HasValue)
            {
                retVal = retVal + " Speed - " + this.Speed.ToString() + "\n";
            }

            return retVal;
        }
    }
}
