/*
 * Describes one selectable filter as four values: a numeric order code, a minimum sample rate
 * value for offering it, a tag and a display name. The four-argument constructor sets all of them
 * at once, while the parameterless one leaves the numbers at 0 and the strings null until the
 * properties are set. Each p_ property reads and writes its field directly, with no checks.
 */
namespace UltraWave_Suite.Filters
{
    class Filter
    {
        #region Member Variables
        int m_order;
        int m_minSampleRateValue; //Minimum SampleRate to select a FilterOrder in the list
        string m_tag;
        string m_name;  //Display name for Filter
        #endregion

        #region Constructors
        public Filter()
        {
        }

        public Filter(int order,
                      int minSampleRateValue,
                      string tag,
                      string name)
        {
            m_order = order;
            m_minSampleRateValue = minSampleRateValue;
            m_tag = tag;
            m_name = name;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Order codes are the keys that GetFilterDisplayValue maps to range text, e.g. 150 gives
        /// [36.1 - 40.7] KHz.
        /// </summary>
        public int p_FilterOrder
        {
            set
            {
                m_order = value;
            }
            get
            {
                return m_order;
            }
        }

        public int p_MinSampleRateValue
        {
            set
            {
                m_minSampleRateValue = value;
            }
            get
            {
                return m_minSampleRateValue;
            }
        }

        /// <summary>
        /// The tag is a separate value from the display name; FilterBusinessLogic pairs, e.g.,
        /// Low2k3_6th with [0 - 2.3] KHz.
        /// </summary>
        public string p_FilterTag
        {
            set
            {
                m_tag = value;
            }
            get
            {
                return m_tag;
            }
        }

        public string p_FilterName
        {
            set
            {
                m_name = value;
            }
            get
            {
                return m_name;
            }
        }
        #endregion //Public Properties
    }
}
