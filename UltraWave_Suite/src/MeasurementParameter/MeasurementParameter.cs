/*
 * Holds one in-memory copy of the saved measurement-parameter settings. These are a
 * measurement-range choice with its text, plus an All/Selected choice with a list of column names
 * for each of nine column groups and for sensors. MesParaDataAccess.SaveMeasureParameter turns
 * these properties into rows of tbl_mast_measurepara. GetMeasureParameter builds a fresh instance
 * and fills it from those rows. Every enum-typed property starts at 0, which is All in each of its
 * enums, so a new instance reads as "no restriction", the same state an empty table loads back as.
 */
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.MeasurementParameter
{
    /// <summary>
    /// A property bag with no behaviour. The data-access class creates it on load and consumes it
    /// on save, so a new property also needs a para_key value in
    /// MesParaBusinessLogic.ParameterTypes and matching branches in both the save and load methods.
    /// </summary>
    public class MeasurementParameter
    {

        private string _MeasureLimit = string.Empty;
        /// <summary>
        /// Each list starts empty so GetMeasureParameter can Add split names straight into the
        /// getter's list without a null check; a loaded instance therefore holds only what the
        /// table rows supplied.
        /// </summary>
        private List<string> _StaticUSColumnLimit = new List<string>();
        private List<string> _StaticLubeColumnLimit = new List<string>();
        private List<string> _DynamicUSColumnLimit = new List<string>();
        private List<string> _StaticVibrationColumnLimit = new List<string>();
        private List<string> _StaticHumidityColumnLimit = new List<string>();
        private List<string> _DynamicVibrationColumnLimit = new List<string>();
        private List<string> _RPMColumnLimit = new List<string>();
        private List<string> _MFLColumnLimit = new List<string>();
        private List<string> _TemperatureColumnLimit = new List<string>();
        private List<string> _SensorLimit = new List<string>();


        #region Properties

        /// <summary>
        /// Neither SaveMeasureParameter nor GetMeasureParameter copies this value, so it stays null
        /// on loaded instances; para_id in the table identifies a single row, while this object
        /// spans many rows.
        /// </summary>
        private int? _ParameterID;
        /// <summary>
        /// PK
        /// </summary>
        public int? ParameterID
        {
            get { return _ParameterID; }
            set { _ParameterID = value; }
        }

        /// <summary>
        /// Stored as para_option of the MeasureLimit row (para_key 0), with MeasureLimit as its
        /// para_value.
        /// </summary>
        private MesParaBusinessLogic.MeasurementLimits _MeasureLimitType;
        public MesParaBusinessLogic.MeasurementLimits MeasureLimitType
        {
            get { return _MeasureLimitType; }
            set { _MeasureLimitType = value; }
        }

        public string MeasureLimit
        {
            get { return _MeasureLimit; }
            set { _MeasureLimit = value; }
        }

        /// <summary>
        /// Each ColumnLimits type chooses between All, saved with an empty para_value, and
        /// Selected, saved with the matching list joined by commas; on load the list is refilled
        /// only when para_value is non-empty.
        /// </summary>
        private MesParaBusinessLogic.ColumnLimits _StaticUSColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticUSColumnLimitType
        {
            get { return _StaticUSColumnLimitType; }
            set { _StaticUSColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _StaticLubeColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticLubeColumnLimitType
        {
            get { return _StaticLubeColumnLimitType; }
            set { _StaticLubeColumnLimitType = value; }
        }


        private MesParaBusinessLogic.ColumnLimits _DynamicUSColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits DynamicUSColumnLimitType
        {
            get { return _DynamicUSColumnLimitType; }
            set { _DynamicUSColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _StaticVibrationColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticVibrationColumnLimitType
        {
            get { return _StaticVibrationColumnLimitType; }
            set { _StaticVibrationColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _StaticHumidityColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits StaticHumidityColumnLimitType
        {
            get { return _StaticHumidityColumnLimitType; }
            set { _StaticHumidityColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _DynamicVibrationColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits DynamicVibrationColumnLimitType
        {
            get { return _DynamicVibrationColumnLimitType; }
            set { _DynamicVibrationColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _RPMColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits RPMColumnLimitType
        {
            get { return _RPMColumnLimitType; }
            set { _RPMColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _MFLColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits MFLColumnLimitType
        {
            get { return _MFLColumnLimitType; }
            set { _MFLColumnLimitType = value; }
        }

        private MesParaBusinessLogic.ColumnLimits _TemperatureColumnLimitType;
        public MesParaBusinessLogic.ColumnLimits TemperatureColumnLimitType
        {
            get { return _TemperatureColumnLimitType; }
            set { _TemperatureColumnLimitType = value; }
        }


        /// <summary>
        /// When the matching type is not All, the list must be non-null, since SaveMeasureParameter
        /// calls ToArray on it, and names must not contain commas because they are joined and later
        /// split on ','. Example: ["A","B"] saves as 'A,B' and loads back as two entries.
        /// </summary>
        public List<string> StaticUSColumnLimit
        {
            get { return _StaticUSColumnLimit; }
            set { _StaticUSColumnLimit = value; }
        }

        public List<string> StaticLubeColumnLimit
        {
            get { return _StaticLubeColumnLimit; }
            set { _StaticLubeColumnLimit = value; }
        }


        public List<string> DynamicUSColumnLimit
        {
            get { return _DynamicUSColumnLimit; }
            set { _DynamicUSColumnLimit = value; }
        }

        public List<string> StaticVibrationColumnLimit
        {
            get { return _StaticVibrationColumnLimit; }
            set { _StaticVibrationColumnLimit = value; }
        }

        public List<string> StaticHumidityColumnLimit
        {
            get { return _StaticHumidityColumnLimit; }
            set { _StaticHumidityColumnLimit = value; }
        }

        public List<string> DynamicVibrationColumnLimit
        {
            get { return _DynamicVibrationColumnLimit; }
            set { _DynamicVibrationColumnLimit = value;  }
        }

        public List<string> RPMColumnLimit
        {
            get { return _RPMColumnLimit; }
            set { _RPMColumnLimit = value; }
        }


        public List<string> MFLColumnLimit
        {
            get { return _MFLColumnLimit; }
            set { _MFLColumnLimit = value; }
        }


        public List<string> TemperatureColumnLimit
        {
            get { return _TemperatureColumnLimit; }
            set { _TemperatureColumnLimit = value; }
        }

        /// <summary>
        /// Uses the separate SensorLimits enum, but with the same 0/1 numbering and the same save
        /// rule as the column groups, under para_key 2.
        /// </summary>
        private MesParaBusinessLogic.SensorLimits _SensorLimitType;
        public MesParaBusinessLogic.SensorLimits SensorLimitType
        {
            get { return _SensorLimitType; }
            set { _SensorLimitType = value; }
        }

        public List<string> SensorLimit
        {
            get { return _SensorLimit; }
            set { _SensorLimit = value; }
        }


        #endregion
    }
}
