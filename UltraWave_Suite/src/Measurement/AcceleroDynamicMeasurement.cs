using System;
using System.Resources;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Represent a dynamic accelero measurement in the Ultranalysis database.
    /// </summary>
    public class AcceleroDynamicMeasurement : AcceleroStaticMeasurement
    {
        /// <summary>
        /// Adds the average RPM and the recorded wave file to a static reading. Both stay null
        /// unless they are set.
        /// </summary>
        private Nullable<int> _AverageRpm;
        private WaveFile _AttachedWaveFile;

        /// <summary>
        /// Constructor
        /// </summary>
        public AcceleroDynamicMeasurement()
        { }

        #region Extra Properties
        /// <summary>
        /// Gets or sets the average RPM property (only for dynamic reading).
        /// </summary>
        public Nullable<int> AverageRPM
        {
            get { return _AverageRpm; }
            set { _AverageRpm = value; }
        }

        /// <summary>
        /// Gets or sets the attached wave file property.
        /// </summary>
        public WaveFile AttachedWaveFile
        {
            get { return _AttachedWaveFile; }
            set { _AttachedWaveFile = value; }
        }
        #endregion

        /// <summary>
        /// To String()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string retVal = string.Empty;
            retVal = base.ToString();

            // The wave file's own text follows the static lines, so a missing file only drops that
            // part.
            if (this.AttachedWaveFile != null)
            {
                retVal = retVal + this.AttachedWaveFile.ToString() + "\n";
            }

            return retVal;
        }
    }
}
