/*
 * Holds the data for one backup or restore: a database node, a flat list of tree nodes, a list of
 * measurement nodes exposed as CategoryList, and a MeasureList that groups measurements by kind.
 * There is no logic here. Every property simply returns or replaces its backing field, so callers
 * share the same list instances, and a setter can replace a list with null. The lists start empty
 * rather than null, while DatabaseNode stays null until it is assigned.
 */
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.BackupRestore
{
    /// <summary>
    /// backup restore
    /// </summary>
    public class TreeStructure
    {
        #region "Attributes"
        /// <summary>
        /// Database Node
        /// </summary>
        private Node.DatabaseNode _Database;

        /// <summary>
        /// Tree Node List
        /// </summary>
        private List<Node.TreeNode> _TreeNodeList = new List<Node.TreeNode>();
        /// <summary>
        /// Holds measurement nodes, although the property that exposes it is named CategoryList. It
        /// starts empty.
        /// </summary>
        private List<Node.MeasurementNode> _CategoryList = new List<Node.MeasurementNode>();
        /// <summary>
        /// Starts as an empty MeasureList, so its per-kind lists can be appended to without
        /// assigning one first.
        /// </summary>
        private MeasureList _Measurements = new MeasureList();
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public TreeStructure()
        {
        }
        #endregion

        #region "Class Properties"

        /// <summary>
        /// Database Node
        /// </summary>
        public Node.DatabaseNode DatabaseNode
        {
            get
            {
                return this._Database;
            }
            set
            {
                this._Database = value;
            }
        }
        /// <summary>
        /// Tree Node List
        /// </summary>
        public List<Node.TreeNode> TreeNodeList
        {
            get
            {
                return this._TreeNodeList;
            }
            set
            {
                this._TreeNodeList = value;
            }
        }

        /// <summary>
        /// Category list
        /// </summary>
        public List<Node.MeasurementNode> CategoryList 
        {
            get
            {
                return this._CategoryList;
            }
            set
            {
                this._CategoryList = value;
            }
        }

        /// <summary>
        /// Measurement List
        /// </summary>
        public MeasureList Measurements
        {
            get
            {
                return this._Measurements;
            }
            set
            {
                this._Measurements = value;
            }
        }

        #endregion
    }
}
