/*
 * Extends the base measurement with an optional average RPM and an optional attached wave file.
 * Its text form is the base text followed by the wave file's own text.
 */
using System.Windows.Forms;

namespace UltraWave_Suite.Measurement
{
    public class ExtendedMeasurement : BasicMeasurement
    {
        public ExtendedMeasurement()
            : base()
        {

        }

        #region  Fields
        private int? _AverageRpm;
        private WaveFile _AttachedWaveFile;
        #endregion
        #region  Properties
        public int? AverageRPM
        {
            get
            {
                return _AverageRpm;
            }
            set
            {
                _AverageRpm = value;
            }
        }

        public WaveFile AttachedWaveFile
        {
            get
            {
                return _AttachedWaveFile;
            }
            set
            {
                _AttachedWaveFile = value;
            }
        }
        #endregion

        public override string ToString()
        {
            string R = string.Empty;
            R = base.ToString();

            // With no wave file attached, the base text is returned unchanged; AverageRPM never
            // appears in the text.
            if (AttachedWaveFile != null)
            {
                R = R + this.AttachedWaveFile.ToString() + "\n";
            }
            return R;
        }
    }
}
