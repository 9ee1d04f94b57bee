namespace UltraWave_Suite.Listings
{
    /// <summary>
    /// One node of the tree structure listing: its id, name and full path.
    /// </summary>
    public class NodeList
    {
        int _NodeID;

        public int NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        string _NodeName = string.Empty;

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        string _NodePath = string.Empty;

        public string NodePath
        {
            get { return _NodePath; }
            set { _NodePath = value; }
        }
    }
}
