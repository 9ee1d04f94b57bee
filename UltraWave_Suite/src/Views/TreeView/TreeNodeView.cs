/*
 * Tree node carrying a list of icons and a navigation image. Its constructor runs after the base
 * constructor and changes the node type from None to TreeNode. The inherited Clone shares the
 * NodeIcons list with the original.
 */
using System.Collections.Generic;
using static UltraWave_Suite.Node.NodeBusinessLogic;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Views.TreeView
{
    public class TreeNodeView : NodeBaseView
    {
        private List<SysImage> _NodeIcons = new List<SysImage>();
        public List<SysImage> NodeIcons
        {
            get { return _NodeIcons; }
            set { _NodeIcons = value; }
        }

        private SysImage _NavigationImage;
        public SysImage NavigationImage
        {
            get { return _NavigationImage; }
            set { _NavigationImage = value; }
        }


        public TreeNodeView()
        {
            this.TreeNodeType = TreeNodeTypes.TreeNode;
        }
    }
}
