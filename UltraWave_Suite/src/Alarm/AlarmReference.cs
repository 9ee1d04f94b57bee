namespace UltraWave_Suite.Alarm
{
    /// <summary>
    /// A reference to a <see cref="UltraWave_Suite.Sensor.Sensor"/> stored in database
    /// </summary>
    public class AlarmReference
    {
        /// <summary>
        /// Ids are null until loaded from or saved to the database.
        /// </summary>
        private int? _ReferenceID = null;
        /// <summary>
        /// A Reference to a reference on database
        /// </summary>
        public int? ReferenceID
        {
            get { return _ReferenceID; }
            set { _ReferenceID = value; }
        }

        private int? _MeasurementID;
        /// <summary>
        /// A reference to a measurement stored on database
        /// </summary>
        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        private int? _NodeID;
        /// <summary>
        /// The network node associated with the sensor reference
        /// </summary>
        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }


        /// <summary>
        /// Null means no reference value is recorded for the sensor.
        /// </summary>
        private double? _ReferenceValue;
        /// <summary>
        /// Gets/Sets the reference value associated with a sensors reference in MAlarm
        /// </summary>
        public double? ReferenceValue
        {
            get { return _ReferenceValue; }
            set { _ReferenceValue = value; }
        }


        /// <summary>
        /// Held as a whole object alongside the ids. Nothing here keeps it in step with
        /// MeasurementID or NodeID.
        /// </summary>
        private UltraWave_Suite.Sensor.Sensor _Sensor;
        /// <summary>
        /// Gets/Sets the sensor associated with the reference in MAlarm
        /// </summary>
        public UltraWave_Suite.Sensor.Sensor Sensor
        {
            get { return _Sensor; }
            set { _Sensor = value; }
        }
    }
}
