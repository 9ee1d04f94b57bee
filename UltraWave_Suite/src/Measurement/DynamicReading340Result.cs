/*
 * Holds one dynamic reading as plain values: every property reads and writes its own backing field
 * with no checks, conversion or events. Measured quantities, serial numbers and the record time
 * are nullable, so an absent value stays null. The two point-of-measure ids and the three DateTime
 * values are not nullable, so any left unset read back as 0 or DateTime.MinValue. Nothing in the
 * class ties the fields to each other, so keeping them consistent is up to whoever fills the
 * object.
 */
using System;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Measurement
{
    public class DynamicReading340Result
    {
        #region Fields
        /// <summary>
        /// Not nullable, so a new instance reports 0 here until a value is assigned.
        /// </summary>
        private int _readingPointOfMeasureDynamic;
        private int _pointOfMeasureDynamic;
        /// <summary>
        /// The measured values down to the sensitivity are nullable doubles, so null, not zero,
        /// marks a value the reading did not provide.
        /// </summary>
        private double? _rms;
        private double? _maxRms;
        private double? _peak;
        private double? _rmsVelocity;
        private double? _rmsAcc;
        private double? _peakAcc;
        /// <summary>
        /// Stored exactly as given; nothing in this class scales the other values with it.
        /// </summary>
        private double? _sensivity;
        /// <summary>
        /// Defaults to DateTime.MinValue, so an unset time cannot be told apart from a real one by
        /// checking for null.
        /// </summary>
        private DateTime _readingDateTime;
        /// <summary>
        /// Both serial numbers are nullable ints, so a missing serial stays null rather than
        /// becoming 0.
        /// </summary>
        private int? _sensorSerialNumber;
        private int? _deviceSerialNumber;
        /// <summary>
        /// Both calibration dates stay DateTime.MinValue when they are never set.
        /// </summary>
        private DateTime _sensorLastCalibDate;
        private DateTime _deviceLastCalibDate;
        /// <summary>
        /// Nullable int, stored as given and null when absent.
        /// </summary>
        private int? _recordTime;
        #endregion

        public int ReadingPointOfMeasureDynamic
        {
            get
            {
                return _readingPointOfMeasureDynamic;
            }
            set
            {
                _readingPointOfMeasureDynamic = value;
            }
        }

        public int PointOfMeasureDynamic
        {
            get
            {
                return _pointOfMeasureDynamic;
            }
            set
            {
                _pointOfMeasureDynamic = value;
            }
        }

        public double? Rms
        {
            get
            {
                return _rms;
            }
            set
            {
                _rms = value;
            }
        }

        public double? MaxRms
        {
            get
            {
                return _maxRms;
            }
            set
            {
                _maxRms = value;
            }
        }

        public double? Peak
        {
            get
            {
                return _peak;
            }
            set
            {
                _peak = value;
            }
        }

        public double? RmsVelocity
        {
            get
            {
                return _rmsVelocity;
            }
            set
            {
                _rmsVelocity = value;
            }
        }

        public double? RmsAcc
        {
            get
            {
                return _rmsAcc;
            }
            set
            {
                _rmsAcc = value;
            }
        }

        public double? PeakAcc
        {
            get
            {
                return _peakAcc;
            }
            set
            {
                _peakAcc = value;
            }
        }

        public double? Sensivity
        {
            get
            {
                return _sensivity;
            }
            set
            {
                _sensivity = value;
            }
        }

        public DateTime ReadingDateTime
        {
            get
            {
                return _readingDateTime;
            }
            set
            {
                _readingDateTime = value;
            }
        }

        public int? SensorSerialNumber
        {
            get
            {
                return _sensorSerialNumber;
            }
            set
            {
                _sensorSerialNumber = value;
            }
        }

        public int? DeviceSerialNumber
        {
            get
            {
                return _deviceSerialNumber;
            }
            set
            {
                _deviceSerialNumber = value;
            }
        }

        public DateTime SensorLastCalibDate
        {
            get
            {
                return _sensorLastCalibDate;
            }
            set
            {
                _sensorLastCalibDate = value;
            }
        }

        public DateTime DeviceLastCalibDate
        {
            get
            {
                return _deviceLastCalibDate;
            }
            set
            {
                _deviceLastCalibDate = value;
            }
        }

        public int? RecordTime
        {
            get
            {
                return _recordTime;
            }
            set
            {
                _recordTime = value;
            }
        }
    }
}
