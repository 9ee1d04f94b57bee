/*
 * Records one verification measurement: the input level and channel, plus output readings kept in
 * a dictionary under integer keys 0 to 90 in steps of ten. The m_outputNdB properties are
 * fixed-key views onto that dictionary: a missing key reads as 0, and writes go through
 * SetOutputValue. IsConform uses OutputAtOptimateAmp to pick the reading whose key matches the
 * input level, tests it against the input level plus or minus a tolerance, and leaves a message in
 * ConformValidationError when the test fails. VerificationDataCollection runs this check over many
 * records.
 */
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class VerificationData
    {
        #region Public Fields

        public int m_id;
        public int m_sessionId;
        public int m_inputChannel;
        public int m_type;
        public bool m_finalVerification;
        public bool m_standardBand;
        /// <summary>
        /// Truncated to int by OptimateAmp and OutputAtOptimateAmp, so only multiples of 10 from 10
        /// to 100 find a reading.
        /// </summary>
        public float m_inputLevel;
        public float m_inputFreqDown;
        public float m_inputFreqTop;
        public float m_temperature;
        public bool m_active;
        public System.DateTime m_timestamp;
        public int m_retry;

        #endregion

        #region Private Fields

        private string m_ConformValidationError;
        /// <summary>
        /// Created with the object. OutputValues can replace it, and once it is null every read or
        /// write of a reading throws.
        /// </summary>
        private Dictionary<int, float> m_outputValues = new Dictionary<int, float>();

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Only the final-verification flag is set here; the public fields stay at their defaults
        /// until the caller fills them.
        /// </summary>
        public VerificationData(bool _finalVerification)
        {
            m_finalVerification = _finalVerification;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Inserts or overwrites, so setting the same key twice keeps the later value, where
        /// Dictionary.Add would throw.
        /// </summary>
        public void SetOutputValue(int _key, float _value)
        {
            if (m_outputValues.ContainsKey(_key))
                m_outputValues[_key] = _value;
            else
                m_outputValues.Add(_key, _value);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Returns the live dictionary, so entries added or changed through it appear in the
        /// m_outputNdB properties.
        /// </summary>
        public Dictionary<int, float> OutputValues
        {
            get { return m_outputValues; }
            set { m_outputValues = value; }
        }

        /// <summary>
        /// An absent key reads as 0, so an unmeasured step cannot be told apart from a real reading
        /// of 0.
        /// </summary>
        public float m_output0dB
        {
            get
            {
                int _key = 0;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(0, value); }
        }

        public float m_output10dB
        {
            get
            {
                int _key = 10;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(10, value); }
        }

        public float m_output20dB
        {
            get
            {
                int _key = 20;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(20, value); }
        }

        public float m_output30dB
        {
            get
            {
                int _key = 30;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(30, value); }
        }

        public float m_output40dB
        {
            get
            {
                int _key = 40;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(40, value); }
        }

        public float m_output50dB
        {
            get
            {
                int _key = 50;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(50, value); }
        }

        public float m_output60dB
        {
            get
            {
                int _key = 60;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(60, value); }
        }

        public float m_output70dB
        {
            get
            {
                int _key = 70;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(70, value); }
        }

        public float m_output80dB
        {
            get
            {
                int _key = 80;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(80, value); }
        }

        public float m_output90dB
        {
            get
            {
                int _key = 90;
                if (m_outputValues.ContainsKey(_key))
                    return m_outputValues[_key];
                return 0;
            }
            set { SetOutputValue(90, value); }
        }

        public string ConformValidationError
        {
            get { return m_ConformValidationError; }
            set { m_ConformValidationError = value; }
        }

        public int p_retry { get { return m_retry; } set { m_retry = value; } }

        /// <summary>
        /// The complement of the truncated input level to 100: a level of 70.9 truncates to 70 and
        /// gives 30. This is the key that OutputAtOptimateAmp reads for levels 10 to 100.
        /// </summary>
        public int OptimateAmp
        {
            get
            {
                return 100 - (int)m_inputLevel;
            }
        }

        /// <summary>
        /// Maps level L to the reading under key 100 - L, so level 90 returns the key-10 reading. A
        /// truncated level outside 10 to 100, or not a multiple of 10 such as 55, returns 0.
        /// </summary>
        public float OutputAtOptimateAmp
        {
            get
            {
                switch ((int)m_inputLevel)
                {
                    case 100:
                        return m_output0dB;
                    case 90:
                        return m_output10dB;
                    case 80:
                        return m_output20dB;
                    case 70:
                        return m_output30dB;
                    case 60:
                        return m_output40dB;
                    case 50:
                        return m_output50dB;
                    case 40:
                        return m_output60dB;
                    case 30:
                        return m_output70dB;
                    case 20:
                        return m_output80dB;
                    case 10:
                        return m_output90dB;
                    default:
                        return 0;
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The pass band is input level plus or minus the tolerance. For example, level 40 with
        /// tolerance 2 accepts 38 to 42 from the key-60 reading. A level of 0 or below always
        /// passes. The message is written only on failure, so a pass does not clear a message left
        /// by an earlier failing call.
        /// </summary>
        public bool IsConform(float _tolerance)
        {
            bool isConform = true;

            float measuredValue = this.OutputAtOptimateAmp;
            float passingMin = m_inputLevel - _tolerance;
            float passingMax = m_inputLevel + _tolerance;
            if (m_inputLevel > 0 && (measuredValue < passingMin || measuredValue > passingMax))
            {
                isConform = false;
                this.ConformValidationError = string.Format("Measured value of {0} on channel {1} for signal {2} is outside the accepted range ({3}-{4}).", measuredValue, this.m_inputChannel, this.m_inputLevel, passingMin, passingMax);
            }
            return isConform;
        }

        #endregion Public Methods
    }
}
