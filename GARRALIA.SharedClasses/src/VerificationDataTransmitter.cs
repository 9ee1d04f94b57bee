/*
 * Holds one transmitter verification row: record and session ids, a level number with its integer
 * value, and float readings before and after an intervention. Unlike the checker and receiver
 * rows, it has no frequency or input signal, and its level value is an int. All members are plain
 * properties with no checks, and all start at 0.
 */
namespace GARRALIA.SharedClasses
{
    public class VerificationDataTransmitter
    {
        #region Private Members
        private int m_id;
        private int m_sessionId;
        private int m_levelNumber;
        private int m_levelValue;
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
        public int LevelNumber
        {
            get { return m_levelNumber; }
            set { m_levelNumber = value; }
        }
        public int LevelValue
        {
            get { return m_levelValue; }
            set { m_levelValue = value; }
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
