using System.Collections.Generic;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Represent the Dynamnic Reading 340 results
    /// </summary>
    public class DynamicReadings340BusinessLogic
    {
        /// <summary>
        /// Gets the Dynamic Reading 340 results
        /// </summary>
        /// <returns></returns>
        public List<DynamicReading340Result> GetAllDynamicReadings340()
        {
            // Straight pass-through: each joined row comes back as its own result, with no
            // grouping or filtering.
            return _dataAccess.GetAllDynamicReadings340();
        }

        private DynamicReadings340DataAccess _dataAccess = new DynamicReadings340DataAccess();
    }
}
