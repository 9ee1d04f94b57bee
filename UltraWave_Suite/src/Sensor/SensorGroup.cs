/*
 * Holds a sensor group's id, name, unit, type and list of sensors as plain get/set properties with
 * no checks. A new instance starts with empty strings, a null id and an empty, non-null sensor
 * list.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.Sensor
{
    public class SensorGroup
    {
        #region Private Members

        private string _SensorGroupName = string.Empty;
        private string _SensorGroupUnit = string.Empty;
        private int? _SensorGroupID = null;
        /// <summary>
        /// This field has no initializer, so until it is set it holds the zero value of the
        /// SensorGroups enum.
        /// </summary>
        private SensorBusinessLogic.SensorGroups _SensorGroupType;
        private List<Sensor> _SensorList = new List<Sensor>();

        #endregion

        #region Public Properties

        public int? SensorGroupID
        {
            get { return _SensorGroupID; }
            set { _SensorGroupID = value; }
        }

        public string SensorGroupName
        {
            get { return _SensorGroupName; }
            set { _SensorGroupName = value; }
        }

        public string SensorGroupUnit
        {
            get { return _SensorGroupUnit; }
            set { _SensorGroupUnit = value; }
        }

        public SensorBusinessLogic.SensorGroups SensorGroupType
        {
            get { return _SensorGroupType; }
            set { _SensorGroupType = value; }
        }

        /// <summary>
        /// The setter replaces the list reference, so a null list can be stored after construction.
        /// </summary>
        public List<Sensor> Sensors
        {
            get { return _SensorList; }
            set { _SensorList = value; }
        }

        #endregion
    }
}
