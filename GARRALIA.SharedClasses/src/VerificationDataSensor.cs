/*
 * Carries the result of one sensor verification. It records who ran it and on which board, sensor,
 * multimeter and measuring device, together with the heterodyned resonance frequency, the measured
 * signal with its minimum and maximum, background noise with its maximum, and a status flag. The
 * class computes nothing: p_VerificationStatus is stored as given and is not derived from the
 * signal limits or the noise maximum, so whoever fills the object must keep it consistent with
 * them.
 */
namespace GARRALIA.SharedClasses
{
    public class VerificationDataSensor
    {
        #region Fields

        private int m_SessionId;
        private int m_OperatorId;
        private long m_PcbId;
        private int m_SensorId;
        private int m_MultimeterId;
        private int m_MeasuringDeviceId;
        private float m_HeterodynedResFrequency;
        private float m_MeasSignalInput;
        private float m_MeasSignalMinValue;
        private float m_MeasSignalMaxValue;
        private float m_BackgroundNoise;
        private float m_BackgroundNoiseMax;
        private bool m_VerificationStatus;

        #endregion

        #region Public methods

        public VerificationDataSensor()
        {
            // -1 marks a session id that has not been assigned yet, keeping it distinct from a
            // real session id of 0. Every other field starts at its type default: 0 for numbers
            // and false for the status.
            m_SessionId = -1;
        }

        #endregion

        #region Properties

        public int p_SessionId
        {
            get { return m_SessionId; }
            set { m_SessionId = value; }
        }
        public int p_OperatorId
        {
            get { return m_OperatorId; }
            set { m_OperatorId = value; }
        }
        /// <summary>
        /// The board id is a long here, the same width as the PcbId in MeasuringDevice.
        /// </summary>
        public long p_PcbId
        {
            get { return m_PcbId; }
            set { m_PcbId = value; }
        }
        public int p_SensorId
        {
            get { return m_SensorId; }
            set { m_SensorId = value; }
        }
        public int p_MultimeterId
        {
            get { return m_MultimeterId; }
            set { m_MultimeterId = value; }
        }
        public int p_MeasuringDeviceId
        {
            get { return m_MeasuringDeviceId; }
            set { m_MeasuringDeviceId = value; }
        }
        public float p_HeterodynedResFrequency
        {
            get { return m_HeterodynedResFrequency; }
            set { m_HeterodynedResFrequency = value; }
        }
        public float p_MeasSignalInput
        {
            get { return m_MeasSignalInput; }
            set { m_MeasSignalInput = value; }
        }
        public float p_MeasSignalMinValue
        {
            get { return m_MeasSignalMinValue; }
            set { m_MeasSignalMinValue = value; }
        }
        public float p_MeasSignalMaxValue
        {
            get { return m_MeasSignalMaxValue; }
            set { m_MeasSignalMaxValue = value; }
        }
        public float p_BackgroundNoise
        {
            get { return m_BackgroundNoise; }
            set { m_BackgroundNoise = value; }
        }
        public float p_BackgroundNoiseMax
        {
            get { return m_BackgroundNoiseMax; }
            set { m_BackgroundNoiseMax = value; }
        }
        /// <summary>
        /// Nothing compares p_MeasSignalInput or p_BackgroundNoise with their limits; the flag only
        /// reflects what a caller stored.
        /// </summary>
        public bool p_VerificationStatus
        {
            get { return m_VerificationStatus; }
            set { m_VerificationStatus = value; }
        }

        #endregion
    }
}
