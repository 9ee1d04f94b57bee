/*
 * Passes the request for all static readings straight to the data access layer and returns its
 * list unchanged.
 */
using System.Collections.Generic;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Measurement
{
    public class StaticReadings340BusinessLogic
    {
        #region Fields
        private StaticReadings340DataAccess _dataAccess = new StaticReadings340DataAccess();
        #endregion

        public List<StaticReading340Result> GetAllStaticReadings340()
        {
            return _dataAccess.GetAllStaticReadings340();
        }
    }
}
