using System;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Represent a measurement in the Ultranalysis Suite. A measurement is what is written to the database.
    /// </summary>
    public class BasicMeasurement : MeasurementBase
    {
        #region Private Data Members
        //Mandatory
        private Nullable<double> _MeasuredPeakValue;
        private Nullable<double> _RealPeakValue;
        private Nullable<int> _RecordTime; //msec
        private Nullable<int> _Samplerate; //Hz

        //Optional
        private Nullable<int> _LPFilterFrequency;
        private Nullable<int> _ResonantFrequency;
        private Nullable<int> _MixerFrequency;
        private Nullable<double> _NbGreaseShot;
        private Nullable<int> _LubeAlarmStatus;
        private UltraWave_Suite.Grease.Grease _Grease;
        private UltraWave_Suite.GreaseGun.GreaseGun _GreaseGun;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public BasicMeasurement()
        { }
        
        #region Properties
        /// <summary>
        /// Gets or sets the measured peak value property. Measured PeakValue can be used only when Lube Alarm Status is on. (Only for Accelero/ Decibel category)
        /// </summary>
        public Nullable<double> MeasuredPeakValue
        {
            get { return _MeasuredPeakValue; }
            set { _MeasuredPeakValue = value; }
        }

        /// <summary>
        /// Gets or sets the real peak value property. Real PeakValue can be used only when Lube Alarm Status is on. (Only for Accelero/ Decibel category)
        /// </summary>
        public Nullable<double> RealPeakValue
        {
            get { return _RealPeakValue; }
            set { _RealPeakValue = value; }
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
                // Needs both the real peak and the base class's measured prime value. If either is
                // missing, the result is null.
                if (this._RealPeakValue.HasValue && this._MeasuredPrimeValue.HasValue)
                {
                    // Both stored values are in dB. Each is converted to a linear amplitude with
                    // 10^(dB/20), rounded to 2 decimals as a decimal (midpoint to even), and only
                    // then divided. Example: real peak 40 dB gives 100.00, prime 20 dB gives
                    // 10.00, so the crest factor is 10.00. Values above about 578 dB exceed the
                    // decimal range, and Convert.ToDecimal throws.
                    double _MeasuredPrimeValue = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, this._MeasuredPrimeValue.Value / 20)), 2));

                    //Prevent divide by zero.
                    if (_MeasuredPrimeValue == 0)
                    {
                        // Besides a true zero, a prime value at or below about -46 dB also rounds
                        // to 0.00 and ends up here.
                        return null;
                    }
                    else
                    {
                        double _RealPeakValue = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, this._RealPeakValue.Value / 20)), 2));
                        return Convert.ToDouble(Math.Round(Convert.ToDecimal(_RealPeakValue / _MeasuredPrimeValue), 2));
                    }
                }
                else
                {
                    return null;
                }
            }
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
        
        /// <summary>
        /// The number of shots used to lube the machine point of measure.
        /// </summary>
        public Nullable<double> NbGreaseShot
        {
            get { return this._NbGreaseShot; }
            set { this._NbGreaseShot = value; }
        }

        /// <summary>
        /// The amoung of grease, in gramme, that was released in the bearing.
        /// </summary>
        public Nullable<int> GreaseQty
        {
            get
            { 
                // Quantity in grams is the shot count times the gun's AmountOfGreaseHalfStroke,
                // rounded to a whole number (midpoint to even). Example: 3.5 shots × 1.2 = 4.2,
                // which gives 4.
                Nullable<double> _qtyPerShot = null;

                if (_GreaseGun != null)
                    _qtyPerShot = _GreaseGun.AmountOfGreaseHalfStroke;

                // Null when no grease gun is set or the shot count is missing.
                if (_NbGreaseShot.HasValue && _qtyPerShot.HasValue)
                    return Convert.ToInt32(Math.Round(_NbGreaseShot.Value * _qtyPerShot.Value));
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets or sets the lube alarm status (0 Off, 1 On).
        /// </summary>
        public Nullable<int> LubeAlarmStatus
        {
            get { return this._LubeAlarmStatus; }
            set { this._LubeAlarmStatus = value; }
        }

        /// <summary>
        /// Grease used for the point of measure
        /// </summary>
        public UltraWave_Suite.Grease.Grease Grease
        {
            get { return this._Grease; }
            set { this._Grease = value; }
        }

        /// <summary>
        /// Greasegun used for the grease of the point of measure
        /// </summary>
        public UltraWave_Suite.GreaseGun.GreaseGun GreaseGun
        {
            get { return this._GreaseGun; }
            set { this._GreaseGun = value; }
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

            // A line is added after the base class text only for each value that is present, and
            // each line ends in "\n".
            if (this.MeasuredPeakValue.HasValue)
            {
                retVal = retVal + " Secondary Reading - " + this.MeasuredPeakValue.ToString() + "\n";
            }

            if (this.RealPeakValue.HasValue)
            {
                retVal = retVal + " Real Peak value - " + this.RealPeakValue.ToString() + "\n";
            }

            return retVal;
        }
    }
}
