/*
 * Holds a caller's array of node ID strings and exposes it through a getter-only property.
 */
namespace UltraWave_Suite.Persistency.Model.Filters
{
    internal class NodeIDListFilter
    {
        string[] m_NodeIDList;
        public NodeIDListFilter(string[] NodeIDS) 
        {
            // Stores the array itself, not a copy.
            m_NodeIDList = NodeIDS;
        }

        public string[] p_NodeIDList
        {
            get { return m_NodeIDList; }
        }
    }
}
