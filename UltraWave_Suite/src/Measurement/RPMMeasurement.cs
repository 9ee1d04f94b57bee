/*
 * Adds nothing to the base measurement; ToString returns the base text unchanged.
 */
using System.Windows.Forms;

namespace UltraWave_Suite.Measurement
{
    public class RPMMeasurement : MeasurementBase
    {
        public RPMMeasurement()
            : base()
        {
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
