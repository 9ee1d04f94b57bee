/*
 * Tree node for a database. The constructor marks it as TreeNodeTypes.Database and sets NodeOrder
 * to 0, where the base leaves it null; the icon stays null until assigned.
 */
using static UltraWave_Suite.Node.NodeBusinessLogic;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Views.TreeView
{
    public class DatabaseView : NodeBaseView
    {
        private SysImage _DatabaseIcon;
        public SysImage DatabaseIcon
        {
            get { return _DatabaseIcon; }
            set { _DatabaseIcon = value; }
        }

        public DatabaseView()
        {
            this.TreeNodeType = TreeNodeTypes.Database;

            NodeOrder = 0;
        }
    }
}
