/*
 * Holds one system configuration row: an optional record ID, a config type ID, a setting ID and a
 * string value. The enum-based constructors derive both IDs from enum members through GetHashCode,
 * which for an int-based enum returns its numeric value, and they leave the record ID null. The
 * four-int constructor instead sets all four fields directly.
 */
namespace UltraWave_Suite.SystemConfig
{
    public class SysConfig
    {
        /// <summary>
        /// Stays null unless set through the property or the four-int constructor.
        /// </summary>
        int? _SysConfigID;
        int? _SysConfigTypeID;
        int? _ConfigSettingTypeID;
        /// <summary>
        /// Starts as an empty string, so the parameterless constructor never yields a null value,
        /// though any constructor may store a null passed in.
        /// </summary>
        string _ConfigValue = string.Empty;

        public SysConfig()
        {

        }

        /// <summary>
        /// The four enum overloads differ only in which setting enum they accept, so all of them
        /// store the same pair of numbers.
        /// </summary>
        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType,
                         SysConfigBusinessLogic.DefaultSettings CurrentSettingType,
                         string Value)
        {
            // For an int-based enum, a member declared as 3 gives ID 3.
            this._SysConfigTypeID = SysConfigType.GetHashCode();
            this._ConfigSettingTypeID = CurrentSettingType.GetHashCode();
            this._ConfigValue = Value;
        }

        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType,
                         SysConfigBusinessLogic.StaticTrendingDefaults CurrentSettingType,
                         string Value)
        {
            this._SysConfigTypeID = SysConfigType.GetHashCode();
            this._ConfigSettingTypeID = CurrentSettingType.GetHashCode();
            this._ConfigValue = Value;
        }

        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType,
                         SysConfigBusinessLogic.StaticTrendingGraphSettings CurrentSettingType,
                         string Value)
        {
            this._SysConfigTypeID = SysConfigType.GetHashCode();
            this._ConfigSettingTypeID = CurrentSettingType.GetHashCode();
            this._ConfigValue = Value;
        }

        public SysConfig(SysConfigBusinessLogic.SysConfigTypes SysConfigType,
                         SysConfigBusinessLogic.StaticTrendingOverlaySettings CurrentSettingType,
                         string Value)
        {
            this._SysConfigTypeID = SysConfigType.GetHashCode();
            this._ConfigSettingTypeID = CurrentSettingType.GetHashCode();
            this._ConfigValue = Value;
        }

        public int? SysConfigID
        {
            get { return _SysConfigID; }
            set { _SysConfigID = value; }
        }

        public int? SysConfigTypeID
        {
            get { return _SysConfigTypeID; }
            set { _SysConfigTypeID = value; }
        }

        /// <summary>
        /// Exposes the _ConfigSettingTypeID field under a different name.
        /// </summary>
        public int? SysConfigSettingID
        {
            get { return _ConfigSettingTypeID; }
            set { _ConfigSettingTypeID = value; }
        }

        public string ConfigValue
        {
            get { return _ConfigValue; }
            set { _ConfigValue = value; }
        }

        /// <summary>
        /// Unlike the enum overloads, this one also sets the record ID.
        /// </summary>
        public SysConfig(int SysConfigID, int SysConfigSeTypeID, int CurrentSettingTypeID, string Value)
        {
            this._SysConfigID = SysConfigID;
            this._SysConfigTypeID = SysConfigSeTypeID;
            this._ConfigSettingTypeID = CurrentSettingTypeID;
            this._ConfigValue = Value;
        }
    }
}
