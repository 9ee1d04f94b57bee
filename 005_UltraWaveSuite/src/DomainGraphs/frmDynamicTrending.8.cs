using System.Windows.Forms;

namespace UltraWave_Suite.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        public enum DisplayMode
        {
            QuickView,
            Graph,
        }
		/// <summary>
		/// Graph objects a user can drag; None means no object is being dragged.
		/// </summary>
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
        /// <summary>
        /// Optional conversion applied to spectrum data; None leaves it unconverted.
        /// </summary>
        public enum SpecialFFTFunction
        {
            None,
            VibrationVelocity
        }
    }
}
