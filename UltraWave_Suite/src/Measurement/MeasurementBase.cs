/*
 * Holds the record of one measurement: its ids, a manual-entry flag, a time stamp, a sensitivity
 * and prime reading, the sensor and operator involved, and serial numbers with matching LC
 * date-times. Most properties just read and write their private backing fields, so no order of
 * calls is needed and every value starts out null, false or DateTime.MinValue. PrimeValueIsRMS
 * derives its answer from the attached Sensor's group, and ToString builds a line-per-field text
 * summary from whichever values are set.
 */
using System;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementBase
    {
        private int? _MeasurementID;
        private int? _CategoryID;
        private bool _IsManuallyEntered;
        /// <summary>
        /// MinValue marks a time stamp that has not been set, and ToString prints it as is.
        /// </summary>
        private DateTime _MeasuredDateTime = DateTime.MinValue;
        private double? _Sensitivity;
        private Sensor.Sensor _Sensor;
        /// <summary>
        /// Protected, so derived measurement types can set the prime reading directly without going
        /// through the MeasuredPrimeValue setter.
        /// </summary>
        protected double? _MeasuredPrimeValue;
        private int? _SensorSerial;
        private int? _InstrumentSerial;
        private DateTime _SensorLCDateTime;
        private DateTime _InstrumentLCDateTime;
        private Operator.Operator _Operator;

        public MeasurementBase()
        {
        }

        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        public bool IsManuallyEntered
        {
            get { return _IsManuallyEntered; }
            set { _IsManuallyEntered = value; }
        }

        public double? Sensitivity
        {
            get { return _Sensitivity; }
            set { _Sensitivity = value; }
        }

        public Sensor.Sensor Sensor
        {
            get { return _Sensor; }
            set { _Sensor = value; }
        }

        public double? MeasuredPrimeValue
        {
            get { return _MeasuredPrimeValue; }
            set { _MeasuredPrimeValue = value; }
        }

        /// <summary>
        /// True only for the acoustic, accelerometer and ultrasound sensor
        /// groups. Any other group, or no sensor at all, gives false.
        /// </summary>
        public bool PrimeValueIsRMS
        {
            get
            {
                bool isRMS = false;
                if (this.Sensor != null)
                {
                    // Each of the six listed SensorGroups members is checked by equality, so a
                    // group that is not listed here falls through to false.
                    if (this.Sensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                        this.Sensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Extended ||
                        this.Sensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic ||
                        this.Sensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended ||
                        this.Sensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                        this.Sensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        isRMS = true;
                    }
                }
                return isRMS;
            }
        }

        public DateTime MeasuredDateTime
        {
            get { return _MeasuredDateTime; }
            set { _MeasuredDateTime = value; }
        }

        public int? SensorSerial
        {
            get { return _SensorSerial; }
            set { _SensorSerial = value; }
        }

        public int? InstrumentSerial
        {
            get { return _InstrumentSerial; }
            set { _InstrumentSerial = value; }
        }

        public DateTime SensorLCDateTime
        {
            get { return _SensorLCDateTime; }
            set { _SensorLCDateTime = value; }
        }

        public DateTime InstrumentLCDateTime
        {
            get { return _InstrumentLCDateTime; }
            set { _InstrumentLCDateTime = value; }
        }

        public UltraWave_Suite.Operator.Operator Operator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }

        public override string ToString()
        {
            // Each field that has a value adds one line, starting with a space and ending with
            // "\n", and fields without a value are left out. For example, ID 5, no category and a
            // prime reading of 1.5 give " Data ID - 5\n Prime Reading - 1.5\n TimeStamp - ...\n".
            string returnString = string.Empty;
            if (this.MeasurementID.HasValue == true)
                returnString += " Data ID - " + this.MeasurementID.ToString() + "\n";
            if (this.CategoryID.HasValue == true)
                returnString += " Measurement Node ID - " + this.CategoryID.ToString() + "\n";
            if (this.MeasuredPrimeValue.HasValue == true)
                returnString += " Prime Reading - " + this.MeasuredPrimeValue.ToString() + "\n";            
                // This line is not guarded by the prime-reading check above it, so the timestamp
                // line is added on every call.
                returnString += " TimeStamp - " + this.MeasuredDateTime.ToString()+ "\n";
            // The sensor line appears only when a Sensor object is attached, and it shows that
            // sensor's name.
            if (this.Sensor != null)
                returnString += " Sensor - " + this.Sensor.SensorName.ToString() +"\n";

            return returnString;
        }
    }
}
