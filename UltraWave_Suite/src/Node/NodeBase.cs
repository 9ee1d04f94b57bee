/*
 * Holds one tree node's identity (ID, parent ID, GUID, order), two display names that are cut
 * short when read, two type flags and a list of child nodes. The copy constructor copies the
 * identity and names but resets both type flags to None and starts with an empty child list. Clone
 * instead makes a shallow copy. GetTreeNodeType340 turns the two type flags into the second
 * classification.
 */
using System;
using System.Collections.Generic;

using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Node {
    public class NodeBase : DatabaseItem , ICloneable {

        protected List<NodeBase> _ChildNodes = new List<NodeBase>();
        protected List<MeasurementNode> _CategoryList = new List<MeasurementNode>();

        private int? _ParentID = null;
        private int? _NodeID = null;
        private string _NodeName;
        private string _NodeName170;
        private int? _NodeOrder = null;
        protected NodeBusinessLogic.TreeNodeTypes _TreeNodeType;

        protected NodeBusinessLogic.ChildNodeTypes _ChildNodeType;

        protected NodeBase _NodeFound;
        protected bool _Found;

        /// <summary>
        /// Stays Guid.Empty until the setter is called, because neither constructor assigns it.
        /// </summary>
        private System.Guid _guid = System.Guid.Empty;

        public NodeBase() {
            _TreeNodeType = NodeBusinessLogic.TreeNodeTypes.None;
            _ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }

        /// <summary>
        /// The names are copied through their getters, so a 60-character NodeName arrives here
        /// already cut to 50. The child list is a fresh empty list from the field initializer.
        /// </summary>
        public NodeBase(NodeBase node)
            : base(node) {

            NodeID = node.NodeID;
            NodeName = node.NodeName;
            NodeName170 = node.NodeName170;
            NodeOrder = node.NodeOrder;
            _ParentID = node._ParentID;
            _TreeNodeType = NodeBusinessLogic.TreeNodeTypes.None;
            _ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }

        /// <summary>
        /// The checks run in a fixed order and ChildNodeType is tested first. For example,
        /// ChildNodeType None with TreeNodeType TreeNode returns Asset, and the TreeNode test is
        /// never reached.
        /// </summary>
        public virtual NodeBusinessLogic.TreeNodeTypes340 GetTreeNodeType340() {
            if (_ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category) { return NodeBusinessLogic.TreeNodeTypes340.PointOfMeasure; }
            if (_ChildNodeType == NodeBusinessLogic.ChildNodeTypes.None) { return NodeBusinessLogic.TreeNodeTypes340.Asset; }
            if (_TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode) { return NodeBusinessLogic.TreeNodeTypes340.PointOfMeasure; }
            if (_TreeNodeType == NodeBusinessLogic.TreeNodeTypes.None) { return NodeBusinessLogic.TreeNodeTypes340.Location; }
            return NodeBusinessLogic.TreeNodeTypes340.None;
        }


        public int? NodeID {
            get {
                return _NodeID;
            }
            set {
                _NodeID = value;
            }
        }

        public Guid Guid {
            get {
                return _guid;
            }
            set {
                _guid = value;
            }
        }

        public int? ParentID {
            get {
                return _ParentID;
            }
            set {
                _ParentID = value;
            }
        }

        public string NodeName {
            get {
                // Only the returned value is cut to 50 characters; the field keeps the full text,
                // and null is returned as is.
                if (_NodeName != null && _NodeName.Length > 50) {
                    return _NodeName.Substring(0, 50);
                }
                else {
                    return _NodeName;
                }
            }
            set {
                _NodeName = value;
            }
        }

        public string NodeName170 {
            get {
                // Cut to 12 characters on read; for example, a 15-character value returns its
                // first 12.
                if (_NodeName170 != null && _NodeName170.Length > 12) {
                    return _NodeName170.Substring(0, 12);
                }
                else {
                    return _NodeName170;
                }
            }
            set {
                _NodeName170 = value;
            }
        }

        public int? NodeOrder {
            get {
                return _NodeOrder;
            }
            set {
                _NodeOrder = value;
            }
        }
      
        public NodeBusinessLogic.TreeNodeTypes TreeNodeType {
            get { return _TreeNodeType; }
            set { _TreeNodeType = value; }
        }


        public List<NodeBase> ChildNodes {
            get { return _ChildNodes; }
            // Replaces the list reference itself rather than copying the items into the existing
            // list.
            set { _ChildNodes = value; }
        }

        public NodeBusinessLogic.ChildNodeTypes ChildNodeType {
            get { return _ChildNodeType; }
            set { _ChildNodeType = value; }
        }

        public static string className {
            get { return "NodeBase"; }
        }

        public override string ToString() {
            // A null int? turns into an empty string here, so a missing ID or parent ID prints as
            // nothing after the label.
            return "node id = " + NodeID.ToString() + " node name = " + NodeName + " parent id = " + ParentID.ToString() + " " + base.ToString();
        }

        public object Clone() {
            // A shallow copy: the clone shares the same _ChildNodes and _CategoryList instances,
            // and it keeps the type flags, unlike the copy constructor.
            return this.MemberwiseClone();
        }
    }
}
