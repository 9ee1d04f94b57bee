/*
 * Models a measurement category node in the tree. Both constructors fix its tree type to Category
 * with no child type. The sensor group of its CategoryDetail drives IsExtended and IsUltraSonic,
 * and through IsExtended it decides which Korrelation node kind GetTreeNodeType340 reports.
 * ToString adds the sensor name and soft id when a sensor is attached.
 */
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Represent the structure of the Measurement Node
    /// </summary>
    public partial class MeasurementNode : NodeBase
    {

        #region Private Variables

        /// <summary>
        /// Set through the CategoryDetail property or taken by the copy constructor. IsExtended and
        /// IsUltraSonic read its CategorySensor directly, so both need it and its sensor set before
        /// they are read.
        /// </summary>
        private CategoryDetail _CategoryDetail;
        /// <summary>
        /// Only the IsExtended getter writes this field, and it recomputes it on every read. It
        /// therefore holds just the last answer, and the copy constructor does not carry it over.
        /// </summary>
        private bool _IsExtended;
        #endregion


        #region Constructors

        public MeasurementNode()
        {
            TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Category;
            ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }

        /// <summary>
        /// Copies base node state through NodeBase, takes the source's CategoryDetail, and resets
        /// both node types to the category values whatever the source held.
        /// </summary>
        public MeasurementNode(MeasurementNode node)
            : base(node)
        {
            _CategoryDetail = node._CategoryDetail;
            TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Category;
            ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }

        #endregion



        #region Public Properties

        public CategoryDetail CategoryDetail
        {
            get { return _CategoryDetail; }
            set { _CategoryDetail = value; }
        }

        public bool IsExtended
        {
            get
            {
                // Example: a sensor in Acoustic_Extended gives true, while Ultrasound_Basic falls
                // to default and gives false.
                switch (_CategoryDetail.CategorySensor.SensorGroupType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        _IsExtended = true;
                        break;
                    default:
                        _IsExtended = false;
                        break;
                }
                return _IsExtended;
            }
        }

        public bool IsUltraSonic
        {
            get
            {
                bool isUltraSonic = false;
                // True for exactly the six listed groups, which include Accelerometer_Basic and
                // Humidity_Temperature but not Accelerometer_Extended. Any other group keeps the
                // false default.
                switch (_CategoryDetail.CategorySensor.SensorGroupType)
                {
                    case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        isUltraSonic = true;
                        break;
                }

                return isUltraSonic;
            }
        }
        #endregion

        #region overrided properties
        /// <summary>
        /// Used to get the node type identified by the Korrelation System.
        /// </summary>
        /// <returns></returns>
        public override NodeBusinessLogic.TreeNodeTypes340 GetTreeNodeType340()
        {
            // Child type is checked before tree type. A node left as the constructors set it
            // (TreeNodeType Category, ChildNodeType None) skips the Asset branch and reaches the
            // IsExtended branch, which needs CategoryDetail and its sensor.
            if (_ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category) //that means we are going two level up to the tree of K2 system
            {
                // Any node whose child type is Category maps here, whatever its tree type.
                return NodeBusinessLogic.TreeNodeTypes340.PointOfMeasure;
            }
            else if (_ChildNodeType == NodeBusinessLogic.ChildNodeTypes.None && _TreeNodeType != NodeBusinessLogic.TreeNodeTypes.Category)
            {
                // Reached for a childless node that is not a category, e.g. TreeNodeType TreeNode
                // with ChildNodeType None.
                return NodeBusinessLogic.TreeNodeTypes340.Asset;
            }
            else if (_TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode) //that means we are going one level up to the tree of K2 system
            {
                // Only reachable when the child type is neither Category nor None, because both of
                // those cases returned above.
                return NodeBusinessLogic.TreeNodeTypes340.PointOfMeasure;
            }
            else if (_TreeNodeType == NodeBusinessLogic.TreeNodeTypes.None)
            {
                return NodeBusinessLogic.TreeNodeTypes340.Location;
            }
            else if (_TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
            {
                // Example: a freshly constructed node with an Accelerometer_Extended sensor
                // returns PointOfMeasureDynamic, and with Ultrasound_Basic it returns
                // PointOfMeasureStatic.
                if (IsExtended)
                {
                    return NodeBusinessLogic.TreeNodeTypes340.PointOfMeasureDynamic;
                }
                else
                {
                    return NodeBusinessLogic.TreeNodeTypes340.PointOfMeasureStatic;
                }
            }
            else
            {
                // Any tree type not tested above ends here.
                return NodeBusinessLogic.TreeNodeTypes340.None;
            }

        }
        #endregion


        #region public methods

        public static string className
        {
            get { return  "MeasurementNode"; }
        }

        public override string ToString()
        {
            //print the huamn readable sensor name as the node name

            if (_CategoryDetail != null)
            {
                if (_CategoryDetail.CategorySensor != null)
                {
                    // Needs both CategoryDetail and its sensor; if either is missing, only the
                    // base text is returned.
                    return base.ToString() + " sensor = " + _CategoryDetail.CategorySensor.SensorName + " softid = " + _CategoryDetail.CategorySensor.SoftID;
                }
                else
                {
                    return base.ToString();
                }
            }
            else
            {
                return base.ToString();
            }


        }
        #endregion
    }

}
