/*
 * Holds a caller's array of GUID strings and exposes it through a getter-only property.
 */
namespace UltraWave_Suite.Persistency.Model.Filters
{
    internal class GuidListFilter
    {
        string[] m_GuidList;
        public GuidListFilter(string[] Guids) 
        {
            // Stores the array itself, not a copy.
            m_GuidList = Guids;
        }

        public string[] p_GuidList
        {
            get { return m_GuidList; }
        }
    }
}
