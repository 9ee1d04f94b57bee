/*
 * Holds one receiver verification row: record and session ids, a channel kept as text, a
 * frequency, an input signal, an amplification value, and readings before and after an
 * intervention. All members are pass-through properties with no validation; the numeric ones start
 * at 0 and Channel starts at null. Its layout matches VerificationDataChecker apart from the
 * channel, and nothing here converts between the two.
 */
namespace GARRALIA.SharedClasses
{
    public class VerificationDataReceiver
    {
        #region Private Members

        private int m_id;
        private int m_sessionId;
        private string m_channel;
        private float m_frequency;
        private float m_inputSignal;
        private float m_amplification;
        private float m_beforeIntervention;
        private float m_afterIntervention;

        #endregion

        #region Public Properties

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public int SessionId
        {
            get { return m_sessionId; }
            set { m_sessionId = value; }
        }
        public string Channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }
        public float Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }
        public float InputSignal
        {
            get { return m_inputSignal; }
            set { m_inputSignal = value; }
        }
        public float Amplifcation
        {
            get { return m_amplification; }
            set { m_amplification = value; }
        }
        public float BeforeIntervention
        {
            get { return m_beforeIntervention; }
            set { m_beforeIntervention = value; }
        }
        public float AfterIntervention
        {
            get { return m_afterIntervention; }
            set { m_afterIntervention = value; }
        }

        #endregion
    }
}
