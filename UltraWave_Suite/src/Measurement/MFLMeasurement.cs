using System;
namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Reprensent an MFL measurement in the UltraWave Suite database.
    /// </summary>
    public class MFLMeasurement : MeasurementBase
    {
        #region Private Data Members
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public MFLMeasurement()
        { }

        #region Properties
        #endregion

        /// <summary>
        /// To String()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string retVal = string.Empty;

            // Adds nothing, so an MFL reading shows exactly the base class text and holds only
            // what MeasurementBase holds.
            retVal = base.ToString();

            return retVal;
        }
    }
}
