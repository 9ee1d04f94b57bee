/*
 * Carries one sensor configuration row: hardware and software ids, a type code, sampling and
 * filter settings, a maximum record time, a display name and an active flag. Each property is a
 * plain get/set over a field with no validation. Rows are filled through object initializers in
 * the parameter table.
 */
namespace UltraWave_Suite.Sensor
{
    public class SensorsParameters340
    {
        #region Private Members

        private string _sensorHardId = string.Empty;
        private string _softId = string.Empty;
        /// <summary>
        /// This field is not nullable, so a row that never sets it reads 0, and no row in the
        /// parameter table uses 0.
        /// </summary>
        private int _softIdType = 0;
        /// <summary>
        /// The nullable settings stay null unless set, and the table leaves them null on rows that
        /// have no such value.
        /// </summary>
        private int? _sampleRate = null;
        private int? _filter = null;
        private int? _mixer = null;
        private int? _rawFilter = null;
        private int? _maxRecordTime = null;
        private int? _filterDisplay = null;
        private string _configName = string.Empty;
        /// <summary>
        /// This field defaults to true, so table rows that omit Active count as active.
        /// </summary>
        private bool _active = true;

        #endregion

        #region Public Properties

        public string SensorHardId
        {
            get { return _sensorHardId; }
            set { _sensorHardId = value; }
        }

        public string SoftId
        {
            get { return _softId; }
            set { _softId = value; }
        }

        public int SoftIdType
        {
            get { return _softIdType; }
            set { _softIdType = value; }
        }

        public int? SampleRate
        {
            get { return _sampleRate; }
            set { _sampleRate = value; }
        }

        public int? Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }

        public int? Mixer
        {
            get { return _mixer; }
            set { _mixer = value; }
        }

        public int? RawFilter
        {
            get { return _rawFilter; }
            set { _rawFilter = value; }
        }

        public int? MaxRecordTime
        {
            get { return _maxRecordTime; }
            set { _maxRecordTime = value; }
        }

        public int? FilterDisplay
        {
            get { return _filterDisplay; }
            set { _filterDisplay = value; }
        }

        public string ConfigName
        {
            get { return _configName; }
            set { _configName = value; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        #endregion
    }
}
