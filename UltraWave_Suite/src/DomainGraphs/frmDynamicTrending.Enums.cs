/*
 * Nested enums for the trending form name its three display modes, the objects a drag can act on,
 * and the special FFT functions.
 */
using System.Windows.Forms;

namespace UltraWave_Suite.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        public enum DisplayMode
        {
            QuickView,
            Graph,
            Table
        }
		public enum DragObject
		{
			MarkerOne,
            MarkerTwo,
            DeltaOne,
            DeltaTwo,
            PeriodicOne,
            PeriodicOther,
            CommentDot,
            CommentText,
            None
		}
        public enum SpecialFFTFunction
        {
            None,
            /// <summary>
            /// Implicitly 1, since None is 0, so the value 2 is left unused before
            /// VibrationAcceleration.
            /// </summary>
            VibrationVelocity,
            // Numbered as in FrequencyDomainPanel.SpecialFFTFunction, whose values are stored.
            VibrationAcceleration = 3
        }
    }
}
