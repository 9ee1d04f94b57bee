/*
 * Holds the data for one category node in the tree: an optional interval value, its interval type,
 * the linked sensor and an extended flag, added to the IDs, names, order and child list from
 * NodeBaseView.
 */
using static UltraWave_Suite.Node.NodeBusinessLogic;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Views.TreeView
{
    /// <summary>
    /// Category tree node. The constructor replaces the None type set by the base constructor with
    /// Category.
    /// </summary>
    public class CategoryView:NodeBaseView
    {
        private int? _CategoryIntervel;
        /// <summary>
        /// Until it is set, this holds the CategoryIntervels member whose value is zero.
        /// </summary>
        private CategoryIntervels _IntervelType;
        /// <summary>
        /// Fully qualified because the name Sensor alone would resolve to the
        /// UltraWave_Suite.Views.Sensor namespace here. It stays null until a sensor is assigned.
        /// </summary>
        private UltraWave_Suite.Sensor.Sensor _CategorySensor;
        private bool _IsExtended;

        public CategoryView()
        {
            this.TreeNodeType = TreeNodeTypes.Category;
        }   

        public int? CategoryIntervel
        {
            get { return _CategoryIntervel; }
            set { _CategoryIntervel = value; }
        }

        public CategoryIntervels IntervelType
        {
            get { return _IntervelType; }
            set { _IntervelType = value; }
        }

        public UltraWave_Suite.Sensor.Sensor CategorySensor
        {
            get { return _CategorySensor; }
            set { _CategorySensor = value; }
        }

        public bool IsExtended
        {
            get { return _IsExtended; }
            set { _IsExtended = value; }
        }
    }
}
