/*
 * Pairs a node with an alarm header, identified by NodeID and HeaderID, and also carries the node
 * name and category name. HeaderID starts null, while both name properties start as empty strings.
 */
namespace UltraWave_Suite.Listings
{
    public class AttachedNodes
    {
        int _NodeId;

        public int NodeID
        {
            get { return _NodeId; }
            set { _NodeId = value; }
        }

        string _HeaderID;

        public string HeaderID
        {
            get { return _HeaderID; }
            set { _HeaderID = value; }
        }

        string _NodeName = string.Empty;

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        string _CategoryName = string.Empty;

        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }
    }
}
