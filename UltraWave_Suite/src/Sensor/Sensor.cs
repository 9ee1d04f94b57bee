/*
 * Holds one sensor's IDs, group, name, soft and hard IDs and four optional integer parameters.
 * They are filled either through the setters or from one data reader row. The flag properties
 * classify the sensor each time they are read. IsExtended is worked out from the group type, and
 * the other flags from fixed lists of SoftID codes that must match exactly. No flag keeps state
 * between reads, so changing SoftID or SensorGroupType through a setter changes the flags at once.
 * A static method runs the dynamic heterodyned test on a bare soft ID string without needing an
 * instance.
 */
namespace UltraWave_Suite.Sensor
{
    #region NameSpaces

    using System;
    using DataReaderExtensions;
    using static SensorBusinessLogic;

    #endregion NameSpaces

    /// <summary>
    /// Sensor Entity class handles sensor attributes and logic
    /// </summary>
    public class Sensor
    {
        #region Variable Declarations

        /// <summary>
        /// _SensorID
        /// </summary>
        private int? _SensorID;

        /// <summary>
        /// _SensorGroupID
        /// </summary>
        private int? _SensorGroupID;

        /// <summary>
        /// _ParaOne
        /// </summary>
        private int? _ParaOne;

        /// <summary>
        /// _ParaTwo
        /// </summary>
        private int? _ParaTwo;

        /// <summary>
        /// _ParaThree
        /// </summary>
        private int? _ParaThree;

        /// <summary>
        /// _ParaFour
        /// </summary>
        private int? _ParaFour;

        /// <summary>
        /// _SensorGroupType
        /// </summary>
        private SensorGroups _SensorGroupType;

        /// <summary>
        /// _SensorName
        /// </summary>
        private string _SensorName = string.Empty;

        /// <summary>
        /// _SoftID
        /// </summary>
        private string _SoftID = string.Empty;

        /// <summary>
        /// _HardID
        /// </summary>
        private string _HardID = string.Empty;

        /// <summary>
        /// _IsExtended
        /// </summary>
        private bool _IsExtended;

        /// <summary>
        /// _IsDynamicHeterodyned
        /// </summary>
        private bool _IsDynamicHeterodyned;

        /// <summary>
        /// _IsStaticHeterodyned
        /// </summary>
        private bool _IsStaticHeterodyned;

        /// <summary>
        /// _IsDynamicRaw
        /// </summary>
        private bool _IsDynamicRaw;

        /// <summary>
        /// _IsDynamicFocUS
        /// </summary>
        private bool _IsDynamicFocUS;

        /// <summary>
        /// _IsStaticRaw
        /// </summary>
        private bool _IsStaticRaw;

        /// <summary>
        /// _IsLubeSens
        /// </summary>
        private bool _IsLubeSens;

        #endregion Variable Declarations

        #region Constructors

        /// <summary>
        ///  public constructor
        /// </summary>
        public Sensor()
        {
            // Only this constructor sets the group explicitly. The reader constructor leaves it at
            // the enum's default value when sen_id is DBNull or st_key is absent or DBNull.
            _SensorGroupType = SensorGroups.None;
        }

        /// <summary>
        /// public constructor
        /// </summary>
        /// <param name="_Reader">_Reader</param>
        public Sensor(System.Data.IDataReader _Reader)
        {
            // A row whose sen_id is DBNull yields a sensor with every field at its default: null
            // IDs and parameters, empty strings and the default group value. Values are read
            // through ToString and then parsed, so a number stored as text converts the same way
            // as an integer column.
            if (_Reader["sen_id"] != DBNull.Value)
            {
                _SensorID = Convert.ToInt32(_Reader["sen_id"].ToString());
                // Unlike the para columns, st_id gets no empty check. A DBNull st_id reads as an
                // empty string, and Convert.ToInt32 then throws FormatException.
                _SensorGroupID = Convert.ToInt32(_Reader["st_id"].ToString());
                // DBNull.ToString() gives an empty string, so a null name, soft ID or hard ID
                // becomes empty rather than null, matching the field initialisers.
                _SensorName = _Reader["sen_name"].ToString();
                _SoftID = _Reader["soft_id"].ToString();
                _HardID = _Reader["hard_id"].ToString();

                // The para columns are optional. DBNull reads as an empty string, the conversion
                // is skipped and the parameter stays null. Text such as "12" becomes 12, while
                // non-numeric or out-of-range text makes Convert.ToInt32 throw.
                if (_Reader["para_one"].ToString() != string.Empty)
                {
                    _ParaOne = Convert.ToInt32(_Reader["para_one"].ToString());
                }

                if (_Reader["para_two"].ToString() != string.Empty)
                {
                    _ParaTwo = Convert.ToInt32(_Reader["para_two"].ToString());
                }

                if (_Reader["para_three"].ToString() != string.Empty)
                {
                    _ParaThree = Convert.ToInt32(_Reader["para_three"].ToString());
                }

                if (_Reader["para_four"].ToString() != string.Empty)
                {
                    _ParaFour = Convert.ToInt32(_Reader["para_four"].ToString());
                }

                // The HasColumn check lets a reader whose query leaves out st_key still build a
                // sensor; the group type then keeps its default value.
                if (_Reader.HasColumn("st_key"))
                {
                    if (_Reader["st_key"] != DBNull.Value)
                    {
                        // The enum cast accepts any integer, including one that names no
                        // SensorGroups member. Such a value is stored as it is and makes
                        // IsExtended return false.
                        _SensorGroupType = (SensorGroups)Convert.ToInt32(_Reader["st_key"].ToString());
                    }
                }
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the __SensorID
        /// </summary>
        public int? SensorID
        {
            get
            {
                return _SensorID;
            }

            set
            {
                _SensorID = value;
            }
        }

        /// <summary>
        /// Gets or sets the __SensorGroupID.
        /// </summary>
        public int? SensorGroupID
        {
            get
            {
                return _SensorGroupID;
            }

            set
            {
                _SensorGroupID = value;
            }
        }

        /// <summary>
        /// Gets or sets the __SensorName.
        /// </summary>
        public string SensorName
        {
            get
            {
                return _SensorName;
            }

            set
            {
                _SensorName = value;
            }
        }

        /// <summary>
        /// Gets or sets the __SoftID.
        /// </summary>
        public string SoftID
        {
            get
            {
                return _SoftID;
            }

            set
            {
                // Every flag property except IsExtended reads SoftID, so setting it here
                // reclassifies the sensor. The comparisons are exact and case-sensitive, so
                // "0x0e01" would not match "0x0E01".
                _SoftID = value;
            }
        }

        /// <summary>
        /// Gets or sets the __HardID.
        /// </summary>
        public string HardID
        {
            get
            {
                return _HardID;
            }

            set
            {
                _HardID = value;
            }
        }

        /// <summary>
        /// Gets or sets the __SensorGroupType.
        /// </summary>
        public SensorGroups SensorGroupType
        {
            get
            {
                return _SensorGroupType;
            }

            set
            {
                // IsExtended is worked out again from this value on every read, so no separate
                // update is needed after setting it.
                _SensorGroupType = value;
            }
        }

        /// <summary>
        /// Gets or sets the __ParaOne.
        /// </summary>
        public int? ParameterOne
        {
            get
            {
                return _ParaOne;
            }

            set
            {
                _ParaOne = value;
            }
        }

        /// <summary>
        /// Gets or sets the __ParaTwo.
        /// </summary>
        public int? ParameterTwo
        {
            get
            {
                return _ParaTwo;
            }

            set
            {
                _ParaTwo = value;
            }
        }

        /// <summary>
        /// Gets or sets the __ParaThree.
        /// </summary>
        public int? ParameterThree
        {
            get
            {
                return _ParaThree;
            }

            set
            {
                _ParaThree = value;
            }
        }

        /// <summary>
        /// Gets or sets the __ParaFour.
        /// </summary>
        public int? ParameterFour
        {
            get
            {
                return _ParaFour;
            }

            set
            {
                _ParaFour = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsExtended.
        /// </summary>
        public bool IsExtended
        {
            get
            {
                // The three extended group members give true, and every other value, including
                // None, gives false. The result is also written to _IsExtended, which is read only
                // by this getter's own return.
                switch (_SensorGroupType)
                {
                    case SensorGroups.Ultrasound_Extended:
                    case SensorGroups.Acoustic_Extended:
                    case SensorGroups.Accelerometer_Extended:
                        _IsExtended = true;
                        break;
                    default:
                        _IsExtended = false;
                        break;
                }

                return _IsExtended;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsDynamicHeterodyned.
        /// </summary>
        public bool IsDynamicHeterodyned
        {
            get
            {
                // SoftID is matched against the listed codes by ordinal string equality, and a
                // null or empty SoftID falls to the default and returns false. The
                // _IsDynamicHeterodyned field only mirrors the last result. Codes 0x0222 and
                // 0x0322 are also in the IsLubeSense list, so such a sensor reports both flags.
                switch (SoftID)
                {
                    case "0x0000":
                    case "0x0201":
                    case "0x0211":
                    case "0x0212":
                    case "0x0214":
                    case "0x0215":
                    case "0x0216":
                    case "0x0217":
                    case "0x0220":
                    case "0x0221":
                    case "0x0222":
                    case "0x0223":
                    case "0x0225":
                    case "0x0230":
                    case "0x0232":
                    case "0x0311":
                    case "0x0312":
                    case "0x0314":
                    case "0x0315":
                    case "0x0316":
                    case "0x0317":
                    case "0x0320":
                    case "0x0321":
                    case "0x0322":
                    case "0x0323":
                    case "0x0325":
                    case "0x0330":
                    case "0x0332":
                        _IsDynamicHeterodyned = true;
                        break;
                    default:
                        _IsDynamicHeterodyned = false;
                        break;
                }

                return _IsDynamicHeterodyned;
            }
        }
        /// <summary>
        /// static function to find __IsDynamicHeterodyned.
        /// </summary>
        public static bool IsSensorDynamicHeterodyned(string softId)
        {
            // This list is the same as the one in IsDynamicHeterodyned, so the two checks agree.
            switch (softId)
            {
                case "0x0000":
                case "0x0201":
                case "0x0211":
                case "0x0212":
                case "0x0214":
                case "0x0215":
                case "0x0216":
                case "0x0217":
                case "0x0220":
                case "0x0221":
                case "0x0222":
                case "0x0223":
                case "0x0225":
                case "0x0230":
                case "0x0232":
                case "0x0311":
                case "0x0312":
                case "0x0314":
                case "0x0315":
                case "0x0316":
                case "0x0317":
                case "0x0320":
                case "0x0321":
                case "0x0322":
                case "0x0323":
                case "0x0325":
                case "0x0330":
                case "0x0332":
                    // There is no instance here, so the result is returned directly instead of
                    // being cached. A null softId reaches the default case and returns false.
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsStaticHeterodyned.
        /// </summary>
        public bool IsStaticHeterodyned
        {
            get
            {
                // Exactly one code makes this flag true. The test uses the string == operator, so
                // a null SoftID gives false rather than throwing.
                if (SoftID == "0x9999")
                {
                    _IsStaticHeterodyned = true;
                }
                else
                {
                    _IsStaticHeterodyned = false;
                }

                return _IsStaticHeterodyned;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsDynamicRaw.
        /// </summary>
        public bool IsDynamicRaw
        {
            get
            {
                // These six codes are exactly the IsAcc1k codes plus the IsAcc10k codes, so any
                // dynamic raw sensor is also one of those two kinds, and the reverse also holds.
                switch (SoftID)
                {
                    case "0x0E01":
                    case "0x0E02":
                    case "0x0E04":
                    case "0x0E05":
                    case "0x0E06":
                    case "0x0E07":
                        _IsDynamicRaw = true;
                        break;
                    default:
                        _IsDynamicRaw = false;
                        break;
                }

                return _IsDynamicRaw;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsStaticRaw.
        /// </summary>
        public bool IsStaticRaw
        {
            get
            {
                // This single code differs from the IsStaticHeterodyned one, so at most one of the
                // two static flags is true for any SoftID.
                if (SoftID == "0x8888")
                {
                    _IsStaticRaw = true;
                }
                else
                {
                    _IsStaticRaw = false;
                }

                return _IsStaticRaw;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsDynamicFocUS.
        /// </summary>
        public bool IsDynamicFocUS
        {
            get
            {
                // Codes 0x0422 and 0x0522 also appear in IsLubeSense, so those sensors report both
                // flags. None of these codes is in the dynamic heterodyned or dynamic raw lists,
                // so this flag never overlaps them.
                switch (SoftID)
                {
                    case "0x0414":
                    case "0x0514":
                    case "0x0415":
                    case "0x0515":
                    case "0x0416":
                    case "0x0516":
                    case "0x0417":
                    case "0x0517":
                    case "0x0421":
                    case "0x0521":
                    case "0x0422":
                    case "0x0522":
                        _IsDynamicFocUS = true;
                        break;
                    default:
                        _IsDynamicFocUS = false;
                        break;
                }

                return _IsDynamicFocUS;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the __IsLubeSense.
        /// </summary>
        public bool IsLubeSense
        {
            get
            {
                // Each of these four codes is also in either the dynamic heterodyned list (0x0222,
                // 0x0322) or the FocUS list (0x0422, 0x0522). IsLubeSense is therefore true only
                // together with one of those two flags.
                switch (SoftID)
                {
                    case "0x0222":
                    case "0x0322":
                    case "0x0422":
                    case "0x0522":
                        _IsLubeSens = true;
                        break;
                    default:
                        _IsLubeSens = false;
                        break;
                }

                return _IsLubeSens;
            }
        }

        /// <summary>
        /// Private two-code subset of the IsAcc1k codes. IsAcc1k lists its four codes directly
        /// rather than calling this property and IsAcc10_1k, so changing one list does not change
        /// the other.
        /// </summary>
        private bool IsAcc5_1k
        {
            get
            {
                return SoftID == "0x0E01" || SoftID == "0x0E02";
            }
        }

        /// <summary>
        /// The other private two-code subset of IsAcc1k. Together with IsAcc5_1k it gives exactly
        /// the four codes that IsAcc1k tests.
        /// </summary>
        private bool IsAcc10_1k
        {
            get
            {
                return SoftID == "0x0E04" || SoftID == "0x0E05";
            }
        }

        public bool IsAcc1k
        {
            get
            {
                // True for the union of the IsAcc5_1k and IsAcc10_1k codes. It never overlaps
                // IsAcc10k, and the two together cover every IsDynamicRaw code.
                return SoftID == "0x0E01" || SoftID == "0x0E02" ||
                    SoftID == "0x0E04" || SoftID == "0x0E05";
            }
        }

        public bool IsAcc10k
        {
            get
            {
                // The remaining pair of codes from the IsDynamicRaw list. A dynamic raw sensor is
                // therefore either IsAcc1k or IsAcc10k, never both.
                return SoftID == "0x0E06" || SoftID == "0x0E07";
            }
        }
        #endregion Properties
    }
}
