using UltraWave_Suite.Sensor;


namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// Simple Alarm Information.  Same properties for all alarm modes
    /// </summary>
    public class AlarmBase
    {

        private int? _AlarmID = null;
        /// <summary>
        /// Gets/Sets the CousinID representing the SensorMachineAlarmID
        /// </summary>
        public int? AlarmID
        {
            get { return _AlarmID; }
            set { _AlarmID = value; }
        }


        private string _AlarmName = string.Empty;
        /// <summary>
        /// Gets/Sets the Alarm Name
        /// </summary>
        public string AlarmName
        {
            get { return _AlarmName; }
            set { _AlarmName = value; }
        }


        private AlarmBusinessLogic.FieldsOnTrigger _TriggerField;
        /// <summary>
        /// Gets/Sets the trigger field
        /// </summary>
        public AlarmBusinessLogic.FieldsOnTrigger TriggerField
        {
            get { return _TriggerField; }
            set { _TriggerField = value; }
        }

        private Sensor.Sensor _AlarmSensor;
        /// <summary>
        /// Gets/Sets the Sensora associated to the Alarm
        /// </summary>
        public Sensor.Sensor AlarmSensor
        {
            get { return _AlarmSensor; }
            set { _AlarmSensor = value; }
        }



        /// <summary>
        /// Gets the display name for the alarm, usefull when trigger field on the alarm is one of the fields PeakTime and PeakFrequency
        /// </summary>
        public string AlarmDisplayName
        {
            // Builds Name\Sensor\Field. For example, alarm "Pump1" with sensor "S3" and field
            // RMSSpeed on a basic accelerometer gives "Pump1\S3\RMS Velocity". AlarmSensor must be
            // set first or this throws.
            get
            {
                //We Are Going To Get The Proper Display Name Depending On The Sensor Being Used
                string TriggerOn = TriggerField.ToString();

                if (_AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    if(_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
                    {
                        TriggerOn = "Dry Temperature";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity)
                    {
                        TriggerOn = "Relative Humidity";
                    }
                }
                else if (_AlarmSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                {
                    if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)
                    {
                        TriggerOn = "RMS Acceleration";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration)
                    {
                        TriggerOn = "Peak Acceleration";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration)
                    {
                        TriggerOn = "Crest Factor Acceleration";
                    }
                    else if (_TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
                    {
                        TriggerOn = "RMS Velocity";
                    }
                }

                // The separator is a single backslash. Fields not mapped above keep their enum
                // name.
                return (_AlarmName) + "\\" + (_AlarmSensor.SensorName) + "\\" + TriggerOn;
            }
        }
    }
}
