/*
 * One selectable measurement point for the comparison report: its slash-joined node name path and
 * its node id as text, filled by GetLubeMeasurementsForSelectedRoots.
 */
namespace UltraWave_Suite.Reports.Lube.ConsumptionComparison
{
    public class LubeMeasurementView
    {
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
        /// Has no initializer, so it is null until set, unlike the path, which starts empty.
        /// </summary>
        private string _LubeMeasurementId;
        public string LubeMeasurementId
        {
            get
            {
                return _LubeMeasurementId;
            }
            set
            {
                _LubeMeasurementId = value;
            }
        }
    }
}
