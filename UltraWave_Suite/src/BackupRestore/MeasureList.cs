using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.BackupRestore
{
    /// <summary>
    ///measurement list resource
    /// </summary>
    public class MeasureList
    {
        #region "Attributes"

        /// <summary>
        /// basic ultrasound measurement list
        /// </summary>
        private List<Measurement.BasicMeasurement> _UltrsoundBasic = new List<Measurement.BasicMeasurement>();

        /// <summary>
        /// basic accelerometer measurement list
        /// </summary>
        private List<Measurement.AcceleroStaticMeasurement> _AcceleroBasic = new List<Measurement.AcceleroStaticMeasurement>();

        /// <summary>
        /// extended accelerometer measurement list
        /// </summary>
        private List<Measurement.AcceleroDynamicMeasurement> _AcceleroExtended = new List<Measurement.AcceleroDynamicMeasurement>();

        /// <summary>
        /// extended ultrasound measurement list
        /// </summary>
        private List<Measurement.ExtendedMeasurement> _UltrasoundExtended = new List<Measurement.ExtendedMeasurement>();

        /// <summary>
        /// basic acoustic measurement list
        /// </summary>
        private List<Measurement.BasicMeasurement> _AcousticBasic = new List<Measurement.BasicMeasurement>();

        /// <summary>
        /// humidity measurement list
        /// </summary>
        private List<Measurement.HumidityMeasurement> _Humidity = new List<Measurement.HumidityMeasurement>();
        
        /// <summary>
        /// extended acoustic measurement list
        /// </summary>
        private List<Measurement.ExtendedMeasurement> _AcousticExtended = new List<Measurement.ExtendedMeasurement>();

        /// <summary>
        /// RPM measurement list
        /// </summary>
        private List<Measurement.RPMMeasurement> _RPM = new List<Measurement.RPMMeasurement>();

        /// <summary>
        /// tempreture measurement list
        /// </summary>
        private List<Measurement.TemperatureMeasurement> _Tempreture = new List<Measurement.TemperatureMeasurement>();

        /// <summary>
        /// Mass Flow measurement list
        /// </summary>
        private List<Measurement.MFLMeasurement> _MassFlow = new List<Measurement.MFLMeasurement>();
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public MeasureList()
        {
        }
        #endregion

        #region "Classs Properties"

        /// <summary>
        /// Ultrasound can basic measurement list
        /// </summary>
        public List<Measurement.BasicMeasurement> UltrasoundBasicMeasurements
        {
            // Returns the stored list itself, so items a caller adds or removes change this
            // object.
            get
            {
                return _UltrsoundBasic;
            }
            set
            {
                // Replaces the list outright. A null value is stored as given, and later reads
                // return null.
                _UltrsoundBasic = value;
            }
        }

        /// <summary>
        /// accelerometer basic measurement list
        /// </summary>
        public List<Measurement.AcceleroStaticMeasurement> AccelerometerStaticMeasurements
        {
            get
            {
                // Backed by _AcceleroBasic, although the element type is
                // AcceleroStaticMeasurement.
                return _AcceleroBasic;
            }
            set
            {
                _AcceleroBasic = value;
            }
        }

        /// <summary>
        /// ultrasound can extended measurement list
        /// </summary>
        public List<Measurement.ExtendedMeasurement> UltrasoundExtendedMeasurements
        {
            get
            {
                return _UltrasoundExtended;
            }
            set
            {
                _UltrasoundExtended = value;
            }
        }

        /// <summary>
        /// accelerometer extended measurement list
        /// </summary>
        public List<Measurement.AcceleroDynamicMeasurement> AccelerometerDynamicMeasurements
        {
            get
            {
                // Backed by _AcceleroExtended, although the element type is
                // AcceleroDynamicMeasurement.
                return _AcceleroExtended;
            }
            set
            {
                _AcceleroExtended = value;
            }
        }

        /// <summary>
        /// acoustic basic measurement list
        /// </summary>
        public List<Measurement.BasicMeasurement> AcousticBasicMeasurements
        {
            get
            {
                // This list has the same element type as UltrasoundBasicMeasurements. Only the
                // property used tells ultrasound and acoustic readings apart.
                return _AcousticBasic;
            }
            set
            {
                _AcousticBasic = value;
            }
        }

        /// <summary>
        /// humidity measurement list
        /// </summary>
        public List<Measurement.HumidityMeasurement> HumidityMeasurements
        {
            get
            {
                return _Humidity;
            }
            set
            {
                _Humidity = value;
            }
        }

        /// <summary>
        /// acoustic extended measurement list
        /// </summary>
        public List<Measurement.ExtendedMeasurement> AcousticExtendedMeasurements
        {
            get
            {
                // This list has the same element type as UltrasoundExtendedMeasurements. Only the
                // property used tells ultrasound and acoustic readings apart.
                return _AcousticExtended;
            }
            set
            {
                _AcousticExtended = value;
            }
        }

        /// <summary>
        /// RPM measurement list
        /// </summary>
        public List<Measurement.RPMMeasurement> RPMMeasurements
        {
            get
            {
                return _RPM;
            }
            set
            {
                _RPM = value;
            }
        }

        /// <summary>
        /// tempreture measurement list
        /// </summary>
        public List<Measurement.TemperatureMeasurement> TempretureMeasurements
        {
            get
            {
                // Like the other lists, this one starts empty rather than null until a setter
                // replaces it.
                return _Tempreture;
            }
            set
            {
                _Tempreture = value;
            }
        }

        /// <summary>
        /// Mass Flow measurement list
        /// </summary>
        public List<Measurement.MFLMeasurement> MassFlowMeasurements
        {
            get
            {
                return _MassFlow;
            }
            set
            {
                _MassFlow = value;
            }
        }
        #endregion
    }
}
