namespace UltraWave_Suite.Alarm
{
    public class AlarmInNode
    {
        private int _an_id;

        private int _ah_id;

        private int _node_id;

        /// <summary>
        /// All three ids are required at construction and none is nullable, unlike the other alarm
        /// records.
        /// </summary>
        public AlarmInNode(int An_id, int Ah_id, int Node_id)
        { 
            _an_id = An_id; 
            _ah_id = Ah_id; 
            _node_id = Node_id;
        }
        #region Public Properties
        /// <summary>
        /// <i>Class Data Member</i> : accesses An_id field.
        /// </summary>
        /// <remarks>
        /// Represents Alarm Node ID
        /// </remarks>
        public int An_id
        {
            get { return _an_id; }
            set
            {
                _an_id = value;
            }
		}

        /// <remarks>
        /// Represents a unique id to an alarm (even in other networks)
        /// </remarks>

        public int Ah_id
        {
            get { return _ah_id; }
            set
            {
                _ah_id = value;
            }
		}

        public int Node_id
        {
            get { return _node_id; }
            set
            {
                _node_id = value;
            }
		}

        /// <summary>
        /// <i>Class Member</i> : accesses class name.
        /// </summary>
        public static string className
		{
			// Fixed text matching the type name. It does not follow a rename of the class.
			get { return "AlarmInNode"; }
		}

        #endregion
    }
}
