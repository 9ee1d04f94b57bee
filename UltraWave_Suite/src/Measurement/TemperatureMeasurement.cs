/*
 * Adds an optional emissivity to the base measurement and includes it in the text form only when
 * it is set.
 */
using System.Windows.Forms;

namespace UltraWave_Suite.Measurement
{
    public class TemperatureMeasurement : MeasurementBase
    {
        public TemperatureMeasurement()
            : base()
        {

        }

        

        #region Fields
        private double? _Emissivity;
        #endregion

        #region Properties

        public double? Emissivity
        {
            get
            {
                return _Emissivity;
            }
            set
            {
                _Emissivity = value;
            }
        }
        #endregion

        public override string ToString()
        {
            string R = string.Empty;
            R = base.ToString();
            // With no emissivity, the text is exactly the base measurement's; a set value is
            // appended as its own line.
            if (Emissivity.HasValue)
            {
                R = R + " Emissivity - " + Emissivity.ToString() + "\n";
            }
            return R;
        }
    }
}
