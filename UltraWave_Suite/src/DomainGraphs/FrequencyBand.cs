/*
 * Holds one frequency band for a measurement graph: its identifiers, a name, optional lower and
 * upper frequency limits, a fill color and a separate alpha value. It has no logic, and every
 * property is a plain get/set over its own backing field.
 */
using System.Drawing;

namespace UltraWave_Suite.DomainGraphs
{
    public class FrequencyBand
    {
        public FrequencyBand()
        {

        }

        /// <summary>
        /// The nullable ids and limits stay null until they are set, so a null value means "not
        /// assigned" rather than zero.
        /// </summary>
        private int? _BandID;
        public int? BandID
        {
            get { return _BandID; }
            set { _BandID = value; }
        }

        private int? _MeasurementID;
        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        string _BandName = string.Empty;
        public string BandName
        {
            get { return _BandName; }
            set { _BandName = value; }
        }

        private double? _LowerLimit;
        public double? LowerFrequencyLimit
        {
            get { return _LowerLimit; }
            set { _LowerLimit = value; }
        }

        private double? _HigherLimit;
        public double? UpperFrequencyLimit
        {
            get { return _HigherLimit; }
            set { _HigherLimit = value; }
        }

        /// <summary>
        /// Starts as Transparent, so a band with no color set draws nothing visible.
        /// ColorAlphaValue is stored separately and is not applied to this color here.
        /// </summary>
        private Color _BandColor = Color.Transparent;
        public Color BandColor
        {
            get { return _BandColor; }
            set { _BandColor = value; }
        }

        private int? _ColorAlpha;
        public int? ColorAlphaValue
        {
            get { return _ColorAlpha; }
            set { _ColorAlpha = value; }
        }
    }
}
