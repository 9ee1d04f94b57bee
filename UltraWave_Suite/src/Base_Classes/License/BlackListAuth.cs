/*
 * Plain data holder that pairs a product code and version with a Hashtable; there is no logic, and
 * each property reads or replaces its backing field directly.
 */
using System.Collections;

namespace UltraWave_Suite.Base_Classes.License
{
    public class BlackListAuth
    {
        private string m_productCode;
        private string m_productVersion;
        private Hashtable m_blackList;

        public string p_productCode
        {
            get { return m_productCode; }
            set { m_productCode = value; }
        }

        public string p_productVersion
        {
            get { return m_productVersion; }
            set { m_productVersion = value; }
        }

        public Hashtable p_blackList
        {
            get { return m_blackList; }
            set { m_blackList = value; }
        }
    }
}
