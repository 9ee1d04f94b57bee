/*
 * Plain data holder for one row of the consumption-by-period result: a grease type name and its
 * summed quantity, filled by LubeConsumptionDataAccess after unit conversion.
 */
namespace UltraWave_Suite.Reports.Lube.ConsumptionByPeriod
{
    public class LubeConsumption
    {
        private string _LubeType = string.Empty;
        public string LubeType
        {
            get
            {
                return _LubeType;
            }
            set
            {
                _LubeType = value;
            }
        }

        private double _LubeQty;
        public double LubeQty
        {
            get
            {
                return _LubeQty;
            }
            set
            {
                _LubeQty = value;
            }
        }
    }
}
