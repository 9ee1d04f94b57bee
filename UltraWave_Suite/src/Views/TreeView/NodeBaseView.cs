/*
 * Common data for a tree node: its ID, parent ID, order, two node types, a list of child IDs and
 * two names. The constructor sets both node types to None. The name getters shorten on read, while
 * the stored value keeps its full length.
 */
using static UltraWave_Suite.Node.NodeBusinessLogic;
using System.Collections.Generic;
using System;

namespace UltraWave_Suite.Views.TreeView
{
    public class NodeBaseView:ICloneable
    {
        private int? _ParentID;
        private int? _NodeID;
        private int? _NodeOrder;
        private TreeNodeTypes _TreeNodeType;
        private ChildNodeTypes _ChildNodeType;

        private string _NodeName = string.Empty;
        private string _NodeName170 = string.Empty;

        /// <summary>
        /// Starts as an empty list of child node IDs.
        /// </summary>
        private List<int> _ChildNodes = new List<int>();

        public NodeBaseView()
        {
            this._TreeNodeType = TreeNodeTypes.None;
            this._ChildNodeType = ChildNodeTypes.None;
        }

        public int? NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        public int? ParentID
        {
            get { return _ParentID; }
            set { _ParentID = value; }
        }

        /// <summary>
        /// Returns at most 50 characters. A 60-character name comes back as its first 50, while a
        /// 20-character name is returned whole.
        /// </summary>
        public string NodeName
        {
            get
            {
                if (_NodeName.Length > 50)
                    return _NodeName.Substring(0, 50);
                else
                    return _NodeName;
            }
            set { _NodeName = value; }
        }

        /// <summary>
        /// Same rule with a limit of 12: a 15-character value comes back as its first 12.
        /// </summary>
        public string NodeName170
        {
            get
            {
                if (_NodeName170.Length > 12)
                    return _NodeName170.Substring(0, 12);
                else
                    return _NodeName170;
            }
            set { _NodeName170 = value; }
        }

        public int? NodeOrder
        {
            get { return _NodeOrder; }
            set { _NodeOrder = value; }
        }

        public TreeNodeTypes TreeNodeType
        {
            get { return _TreeNodeType; }
            set { _TreeNodeType = value; }
        }

        public ChildNodeTypes ChildNodeType
        {
            get { return _ChildNodeType; }
            set { _ChildNodeType = value; }
        }

        public List<int> ChildNodes
        {
            get { return _ChildNodes; }
            set { _ChildNodes = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone gets its own ID and name fields but
        /// shares the same ChildNodes list, so adding a child ID through one is seen by the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}
