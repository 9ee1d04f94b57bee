/*
 * Carries one sensor's identifiers and its group's ID, name, unit and type. Every string starts
 * empty and the IDs are nullable, so an unset ID is null rather than zero.
 */
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Sensor;
using static UltraWave_Suite.Sensor.SensorBusinessLogic;

namespace UltraWave_Suite.Views.Sensor
{
    public class SensorView
    {
        #region variables and propertires
        private int? _SensorID;
        public int? SensorID
        {
            get { return _SensorID; }
            set { _SensorID = value; }
        }

        private string _SensorName = string.Empty;
        public string SensorName
        {
            get { return _SensorName; }
            set { _SensorName = value; }
        }

        private string _SoftID = string.Empty;
        public string SoftID
        {
            get { return _SoftID; }
            set { _SoftID = value; }
        }

        private string _HardID = string.Empty;
        public string HardID
        {
            get { return _HardID; }
            set { _HardID = value; }
        }


        private int? _SensorGroupID;
        public int? SensorGroupID
        {
            get { return _SensorGroupID; }
            set { _SensorGroupID = value; }
        }

        private string _SensorGroupName = string.Empty;
        public string SensorGroupName
        {
            get { return _SensorGroupName; }
            set { _SensorGroupName = value; }
        }

        private string _SensorGroupUnit = string.Empty;
        public string SensorGroupUnit
        {
            get { return _SensorGroupUnit; }
            set { _SensorGroupUnit = value; }
        }



        /// <summary>
        /// SensorGroups comes from SensorBusinessLogic through the using static directive. Until
        /// assigned, this field holds the enum's zero value, since an enum field cannot be null.
        /// </summary>
        private SensorGroups _SensorGroupType;
        public SensorGroups SensorGroupType
        {
            get { return _SensorGroupType; }
            set { _SensorGroupType = value; }
        }





        #endregion variables and propertires
    }
}
