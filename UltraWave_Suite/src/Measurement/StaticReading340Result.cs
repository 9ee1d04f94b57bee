/*
 * Holds one static reading row as plain values, with pass-through properties and no logic.
 * StaticReadings340DataAccess fills one of these per row: ReadingPointOfMeasureStatic from the row
 * id, Value from valuedouble, Param1 only when that column exists, and the reading time from the
 * joined asset row. Nullable members stay null when their column is empty. The calibration dates
 * are not nullable, so they stay DateTime.MinValue in that case.
 */
using System;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Measurement
{
    public class StaticReading340Result
    {
        #region Fields
        private int _readingPointOfMeasureStatic;
        private int _pointOfMeasureStatic;
        /// <summary>
        /// Null when valuedouble was empty in the database, so a 0 here is a real reading.
        /// </summary>
        private double? _value;
        /// <summary>
        /// Stays null both when the param1 column is empty and when the table has no param1 column
        /// at all.
        /// </summary>
        private double? _param1;
        private DateTime _readingDateTime;
        private int? _sensorSerialNumber;
        private int? _deviceSerialNumber;
        /// <summary>
        /// DateTime.MinValue in either calibration date means the column was empty or the date was
        /// never set.
        /// </summary>
        private DateTime _sensorLastCalibDate;
        private DateTime _deviceLastCalibDate;
        #endregion

        public int ReadingPointOfMeasureStatic
        {
            get
            {
                return _readingPointOfMeasureStatic;
            }
            set
            {
                _readingPointOfMeasureStatic = value;
            }
        }

        public int PointOfMeasureStatic
        {
            get
            {
                return _pointOfMeasureStatic;
            }
            set
            { 
                _pointOfMeasureStatic = value;
            }
        }

        public double? Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public double? Param1
        {
            get
            {
                return _param1;
            }
            set
            {
                _param1 = value;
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
    }
}
