/*
 * Represents the database-level node of a node tree: it derives from NodeBase and marks itself as
 * a Database node whose children are tree nodes. Alongside an icon it carries lists of operators,
 * two groups of survey lists, greases and grease guns, plus a text amount per half stroke. Both
 * constructors set the node kinds after the base constructor has run, and the copying constructor
 * gives the new node its own list objects so that list membership can change without touching the
 * source.
 */
using System.Collections.Generic;
using static UltraWave_Suite.Node.NodeBusinessLogic;
using UltraWave_Suite.Operator;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Node {
    public class DatabaseNode : NodeBase {

        private SysImage _DatabaseIcon;
        /// <summary>
        /// The default constructor leaves each list empty rather than null, but the setters and the
        /// copying constructor can still store null here, so readers should check for it.
        /// </summary>
        private List<Operator.Operator> _Operators = new List<UltraWave_Suite.Operator.Operator>();
        private List<UltraWave_Suite.SurveyList.SurveyList> _GARRALIA170Surveys = new List<UltraWave_Suite.SurveyList.SurveyList>();
        private List<UltraWave_Suite.SurveyList.SurveyList> _GARRALIA270Surveys = new List<UltraWave_Suite.SurveyList.SurveyList>();
        private List<Grease.Grease> _GreaseList = new List<UltraWave_Suite.Grease.Grease>();
        private List<GreaseGun.GreaseGun> _GreaseGunList = new List<GreaseGun.GreaseGun>();

        /// <summary>
        /// Starts as an empty string rather than null; the amount is kept as text, so any
        /// conversion to a number is left to the code that reads it.
        /// </summary>
        private string _AmountGreaseHalfStroke = string.Empty;


        public DatabaseNode()
            : base() {
            TreeNodeType = TreeNodeTypes.Database;
            ChildNodeType = ChildNodeTypes.TreeNode;
        }
        /// <summary>
        /// Passes node to the base constructor first, then sets this type's node kinds again and
        /// rebuilds each list from the source.
        /// </summary>
        public DatabaseNode(DatabaseNode node)
            : base(node) {
            TreeNodeType = TreeNodeTypes.Database;
            ChildNodeType = ChildNodeTypes.TreeNode;
            // Each list is copied into a new List, so adding or removing entries on the copy
            // leaves the source untouched, though the entries themselves are not cloned; a null
            // list in the source stays null. Example: a source with three operators gives a copy
            // whose Operators holds those three entries in a separate list object.
            _Operators = node.Operators == null ? null : new List<Operator.Operator>(node.Operators);
            _GARRALIA170Surveys = node.GARRALIA170Surveys == null ? null : new List<UltraWave_Suite.SurveyList.SurveyList>(node.GARRALIA170Surveys);
            _GARRALIA270Surveys = node.GARRALIA270Surveys == null ? null : new List<UltraWave_Suite.SurveyList.SurveyList>(node.GARRALIA270Surveys);
            _GreaseList = node.GreaseList == null ? null : new List<Grease.Grease>(node.GreaseList);
            _GreaseGunList = node.GreaseGunList == null ? null : new List<GreaseGun.GreaseGun>(node.GreaseGunList);
            // Strings are immutable, so sharing the reference needs no separate copy.
            _AmountGreaseHalfStroke = node.AmountGreaseHalfStroke;
        }

        public SysImage DatabaseIcon {
            get {
                return _DatabaseIcon;
            }
            set {
                _DatabaseIcon = value;
            }
        }

        /// <summary>
        /// The setter stores the list reference it is given, so the caller and this node share one
        /// list and later changes by either side are seen by both.
        /// </summary>
        public List<Operator.Operator> Operators {
            get {
                return _Operators;
            }
            set {
                _Operators = value;
            }
        }

        public List<UltraWave_Suite.SurveyList.SurveyList> GARRALIA170Surveys {
            get {
                return _GARRALIA170Surveys;
            }
            set {
                _GARRALIA170Surveys = value;
            }
        }

        public List<UltraWave_Suite.SurveyList.SurveyList> GARRALIA270Surveys {
            get {
                return _GARRALIA270Surveys;
            }
            set {
                _GARRALIA270Surveys = value;
            }
        }

        public List<Grease.Grease> GreaseList {
            get {
                return _GreaseList;
            }
            set {
                _GreaseList = value;
            }
        }

        public List<GreaseGun.GreaseGun> GreaseGunList {
            get {
                return _GreaseGunList;
            }
            set {
                _GreaseGunList = value;
            }
        }

        public string AmountGreaseHalfStroke {
            get {
                return _AmountGreaseHalfStroke;
            }
            set {
                _AmountGreaseHalfStroke = value;
            }
        }

        /// <summary>
        /// Declared with new to hide an inherited className; static members are resolved by the
        /// type named in the call, so DatabaseNode.className yields this text.
        /// </summary>
        public static new string className {
            get {
                return "DatabaseNode";
            }
        }
    }
}
