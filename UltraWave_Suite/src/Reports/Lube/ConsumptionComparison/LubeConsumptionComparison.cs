/*
 * A plain data holder whose three read-write properties each pass values straight to and from
 * their own private field, with no checks or shared state.
 */
namespace UltraWave_Suite.Reports.Lube.ConsumptionComparison
{
    /// <summary>
    /// One row of the comparison: the quantity of one lube type used on one lube measurement point.
    /// </summary>
    public class LubeConsumptionComparison
    {
        /// <summary>
        /// Starts as an empty string rather than null, so an unset path still reads as text.
        /// </summary>
        private string _LubeMeasurementPath = string.Empty;
        public string LubeMeasurementPath
        {
            get
            {
                return _LubeMeasurementPath;
            }
            set
            {
                _LubeMeasurementPath = value;
            }
        }

        /// <summary>
        /// Also empty rather than null until set.
        /// </summary>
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

        /// <summary>
        /// Reads as zero until set, and any value, negative included, is stored unchanged.
        /// </summary>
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
