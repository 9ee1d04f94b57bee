using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using UltraWave_Suite.SystemImage;
using System.Windows.Forms;
namespace UltraWave_Suite.Node 
{
    public class TreeNode : NodeBase
    {
        #region Variables
        private SysImage _NavigationImage;
        /// <summary>
        /// Starts as an empty list, so a new node has no icons rather than a null list.
        /// </summary>
        private List<SysImage> _NodeIcons = new List<SysImage>();
        #endregion

        #region Class Names
        public static string className { get { return "TreeNode"; } }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNode"/> class.
        /// </summary>
        public TreeNode()
            : base()
        {
            // Marks this node's kind as TreeNode.
            TreeNodeType = NodeBusinessLogic.TreeNodeTypes.TreeNode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeNode"/> class.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        public TreeNode(TreeNode treeNode)
            : base(treeNode)
        {
            // Runs after the base copy, so this node is always marked as a TreeNode whatever the
            // kind of the source node.
            TreeNodeType = NodeBusinessLogic.TreeNodeTypes.TreeNode;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the node icons.
        /// </summary>
        /// <value>
        /// The node icons.
        /// </value>
        public List<SysImage> NodeIcons
        {
            get { return _NodeIcons; }
            // Stores the given list itself, null included, so after assignment the empty default
            // no longer applies.
            set { _NodeIcons = value; }
        }

        /// <summary>
        /// Gets or sets the navigation image.
        /// </summary>
        /// <value>
        /// The navigation image.
        /// </value>
        public SysImage NavigationImage
        {
            get { return _NavigationImage; }
            set { _NavigationImage = value; }
        }

        #endregion
    }
}
