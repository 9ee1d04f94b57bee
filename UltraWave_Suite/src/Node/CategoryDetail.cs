/*
 * Holds the settings of one category detail as a plain data record: its identifier, owning
 * category, an interval value with its interval type, a linked sensor object and numeric settings
 * such as emissivity, the mk1 and mk2 filter and mixer values, record time, sample rate, Sensivity
 * and volume. Each property reads and writes its backing field directly with no validation, so any
 * range checks belong to the code that fills or reads the record.
 */
using static UltraWave_Suite.Node.NodeBusinessLogic;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node {
    public partial class CategoryDetail {
        /// <summary>
        /// The numeric fields are nullable and start as null, so a setting that was never assigned
        /// can be told apart from zero; readers must check HasValue before using them.
        /// </summary>
        private int? _DetailID;
        private int? _CategoryID;
        private int? _CategoryIntervel;
        /// <summary>
        /// Unlike the other fields this enum cannot be null, so its unset state is the None member
        /// that the constructor assigns.
        /// </summary>
        private CategoryIntervels _IntervelType;
        private Sensor.Sensor _CategorySensor;
        private double? _emissivity;
        private int? _filter_mk1;
        private int? _mixer_mk1;
        private int? _filter_mk2;
        private int? _mixer_mk2;
        private int? _recordtime;
        private int? _samplerate;
        private int? _sensivity;
        private int? _volume;

        /// <summary>
        /// Only the interval type is set here; every nullable field and the sensor reference keep
        /// their default of null until assigned.
        /// </summary>
        public CategoryDetail() {
            _IntervelType = NodeBusinessLogic.CategoryIntervels.None;
        }
        public int? DetailID {
            get {
                return _DetailID;
            }
            set {
                _DetailID = value;
            }
        }
        public int? CategoryID {
            get {
                return _CategoryID;
            }
            set {
                _CategoryID = value;
            }
        }
        public int? CategoryIntervel {
            get {
                return _CategoryIntervel;
            }
            set {
                _CategoryIntervel = value;
            }
        }
        public CategoryIntervels IntervelType {
            get {
                return _IntervelType;
            }
            set {
                _IntervelType = value;
            }
        }
        /// <summary>
        /// Stores the reference exactly as given, so changes made to that sensor object elsewhere
        /// show through this property; null is accepted.
        /// </summary>
        public Sensor.Sensor CategorySensor {
            get {
                return _CategorySensor;
            }
            set {
                _CategorySensor = value;
            }
        }
        /// <summary>
        /// This is the only floating-point setting; it stays null until a value is assigned.
        /// </summary>
        public double? Emissivity {
            get {
                return _emissivity;
            }
            set {
                _emissivity = value;
            }
        }
        /// <summary>
        /// The mk1 and mk2 filter and mixer values are stored independently, and nothing here keeps
        /// a filter value consistent with its matching mixer value.
        /// </summary>
        public int? Filter_mk1 {
            get {
                return _filter_mk1;
            }
            set {
                _filter_mk1 = value;
            }
        }
        public int? Mixer_mk1 {
            get {
                return _mixer_mk1;
            }
            set {
                _mixer_mk1 = value;
            }
        }
        public int? Filter_mk2 {
            get {
                return _filter_mk2;
            }
            set {
                _filter_mk2 = value;
            }
        }
        public int? Mixer_mk2 {
            get {
                return _mixer_mk2;
            }
            set {
                _mixer_mk2 = value;
            }
        }
        public int? Recordtime {
            get {
                return _recordtime;
            }
            set {
                _recordtime = value;
            }
        }
        public int? Samplerate {
            get {
                return _samplerate;
            }
            set {
                _samplerate = value;
            }
        }
        public int? Sensivity {
            get {
                return _sensivity;
            }
            set {
                _sensivity = value;
            }
        }
        public int? Volume {
            get {
                return _volume;
            }
            set {
                _volume = value;
            }
        }
    }
}
