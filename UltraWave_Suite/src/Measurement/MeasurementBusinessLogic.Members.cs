using System;
using System.Collections.Generic;
using System.Linq;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementBusinessLogic
    {
        /// <summary>
        /// Basic readings are read newest first with this tail when only the last one is wanted.
        /// </summary>
        private const string NewestFirst = "order by mes_datetime desc, mes_id desc limit 1";

        /// <summary>
        /// Converts a temperature difference, such as a relative alarm level, between the stored
        /// and the display unit. Unlike a temperature, a difference has no offset: 10 °C apart is
        /// 18 °F apart.
        /// </summary>
        public static double ConvertTemperaturePercentage(double Difference, bool InsertToDB)
        {
            return ConvertTemperatureValue(Difference, InsertToDB) - ConvertTemperatureValue(0, InsertToDB);
        }

        /// <summary>
        /// Date of the newest reading of the category, or DateTime.MinValue when it has none.
        /// </summary>
        public DateTime RetrieveLastMeasurementDateTime()
        {
            int? LastID = GetLastMeasurementId();
            return LastID.HasValue ? _DataAccess.GetMeasurementDateTime(LastID.Value, _CurrentType) : DateTime.MinValue;
        }

        /// <summary>
        /// The newest reading of the category, or null when it has none.
        /// </summary>
        public MeasurementBase RetrieveLastMeasurement()
        {
            List<MeasurementBase> Basic = RetrieveBasicMeasurements(NewestFirst);
            if (Basic != null)
                return Basic.FirstOrDefault();

            int? LastID = GetLastMeasurementId();
            return LastID.HasValue ? RetrieveMeasurement(LastID.Value) : null;
        }

        /// <summary>
        /// The highest stored value of the trigger field among the RecordCount newest readings of
        /// the category. As in MaximumMeasurementValue, a RecordCount of 0 takes the oldest
        /// reading instead. Null when no reading holds the field.
        /// </summary>
        public double? RetrieveMaximumMeasurementValue(AlarmBusinessLogic.FieldsOnTrigger TriggerField, int RecordCount)
        {
            List<MeasurementDataAccess.FieldReading> Readings = _DataAccess.GetFieldReadings(Convert.ToInt32(_CategoryID), TriggerField, _CurrentType);
            if (Readings.Count == 0)
                return null;
            if (RecordCount == 0)
                return Readings[0].Value;
            return Readings.Skip(Math.Max(0, Readings.Count - RecordCount)).Max(r => r.Value);
        }

        public List<BasicMeasurement> RetrieveUltrasoundBasicMeasurements(string FilterConditions)
        {
            return _DataAccess.GetBasicMeasurements<BasicMeasurement>("tbl_tran_measur_ultrabasic", _CategoryIDsString, FilterConditions);
        }

        public List<BasicMeasurement> RetrieveUltrasoundBasicMeasurements()
        {
            return RetrieveUltrasoundBasicMeasurements(string.Empty);
        }

        public List<BasicMeasurement> RetrieveAcousticBasicMeasurements(string FilterConditions)
        {
            return _DataAccess.GetBasicMeasurements<BasicMeasurement>("tbl_tran_measur_acousticbasic", _CategoryIDsString, FilterConditions);
        }

        public List<BasicMeasurement> RetrieveAcousticBasicMeasurements()
        {
            return RetrieveAcousticBasicMeasurements(string.Empty);
        }

        public List<AcceleroStaticMeasurement> RetrieveAcceleroStaticMeasurements(string FilterConditions)
        {
            return _DataAccess.GetBasicMeasurements<AcceleroStaticMeasurement>("tbl_tran_measur_accelerobasic", _CategoryIDsString, FilterConditions);
        }

        public List<AcceleroStaticMeasurement> RetrieveAcceleroStaticMeasurements()
        {
            return RetrieveAcceleroStaticMeasurements(string.Empty);
        }

        /// <summary>
        /// The readings of a basic category, or null for the other groups.
        /// </summary>
        private List<MeasurementBase> RetrieveBasicMeasurements(string FilterConditions)
        {
            switch (_CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return RetrieveUltrasoundBasicMeasurements(FilterConditions).Cast<MeasurementBase>().ToList();
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return RetrieveAcousticBasicMeasurements(FilterConditions).Cast<MeasurementBase>().ToList();
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return RetrieveAcceleroStaticMeasurements(FilterConditions).Cast<MeasurementBase>().ToList();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Saves one reading of the category taken by an instrument: the value as measured, in
        /// stored units, under the default operator. IsAttach runs it inside the caller's
        /// transaction.
        /// </summary>
        public bool SaveMeasurement(DateTime MeasuredDateTime, double PrimeValue, bool IsAttach, bool IsManuallyEntered, int? InstrumentSerial)
        {
            MeasurementBase CurrentMeasurement;
            switch (_CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    CurrentMeasurement = new ExtendedMeasurement(); break;
                case SensorBusinessLogic.SensorGroups.RPM: CurrentMeasurement = new RPMMeasurement(); break;
                case SensorBusinessLogic.SensorGroups.Tempreture: CurrentMeasurement = new TemperatureMeasurement(); break;
                case SensorBusinessLogic.SensorGroups.MassFlow: CurrentMeasurement = new MFLMeasurement(); break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature: CurrentMeasurement = new HumidityMeasurement(); break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic: CurrentMeasurement = new AcceleroStaticMeasurement(); break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended: CurrentMeasurement = new AcceleroDynamicMeasurement(); break;
                default: CurrentMeasurement = new BasicMeasurement(); break;
            }
            CurrentMeasurement.CategoryID = _CategoryID;
            CurrentMeasurement.Sensor = _Category.CategoryDetail.CategorySensor;
            CurrentMeasurement.MeasuredDateTime = MeasuredDateTime;
            CurrentMeasurement.MeasuredPrimeValue = PrimeValue;
            CurrentMeasurement.IsManuallyEntered = IsManuallyEntered;
            CurrentMeasurement.InstrumentSerial = InstrumentSerial;
            CurrentMeasurement.Operator = new OperatorBusinessLogic().RetrieveDefaultOperator();

            return SaveMeasurementAndRetrieveLastID(CurrentMeasurement, IsAttach, false) != null;
        }
    }
}
