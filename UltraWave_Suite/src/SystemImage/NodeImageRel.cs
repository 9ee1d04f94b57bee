/*
 * Holds one node-to-image relation together with its own row id; GetNavigationImageAttachWithNode
 * filters lists of these by NodeID.
 */
namespace UltraWave_Suite.SystemImage
{
    public class NodeImageRel
    {
        int _nodeImageId;
        int _nodeId;
        int _imgId;
        

        public NodeImageRel(int NodeImageId, int NodeId, int ImageId)
        {
            // The constructor takes the relation id first, then the node id, then the image id.
            _nodeId = NodeId;
            _nodeImageId = NodeImageId;
            _imgId = ImageId;
        }

        public int NodeID
        {
            get { return _nodeId; }
            set { _nodeId = value; }
        }

        public int NodeImageID
        {
            get { return _nodeImageId; }
            set { _nodeImageId = value; }
        }

        public int ImageID
        {
            get { return _imgId; }
            set { _imgId = value; }
        }

        public static string className
        {
            get { return "NodeImageRel"; }
        }
    }
}
