using System.Collections.Generic;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.Node
{
    public partial class MeasurementNode
    {
        private AlarmLevel _AlarmLevel;
        private bool _AlarmLevelLoaded;
        private List<Alarm.Alarm> _AttachedAlarms;

        /// <summary>
        /// The level the newest reading reaches on the attached alarms: Normal when none fires,
        /// null when the node has no alarm or no reading. Worked out from the database on first
        /// use.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AlarmLevel AlarmLevel
        {
            get
            {
                if (!_AlarmLevelLoaded && NodeID.HasValue)
                {
                    _AlarmLevel = new AlarmBusinessLogic().RetrieveCategoryAlarmLevel(this);
                    _AlarmLevelLoaded = true;
                }
                return _AlarmLevel;
            }
            set
            {
                _AlarmLevel = value;
                _AlarmLevelLoaded = true;
            }
        }

        /// <summary>
        /// The alarms attached to this node, read on first use. A node without an id has none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Alarm.Alarm> AttachedAlarms
        {
            get
            {
                if (_AttachedAlarms == null)
                {
                    _AttachedAlarms = NodeID.HasValue ? new AlarmBusinessLogic().RetrieveAlarmsByCategoryID(NodeID.Value) : new List<Alarm.Alarm>();
                }
                return _AttachedAlarms;
            }
            set { _AttachedAlarms = value; }
        }
    }
}
