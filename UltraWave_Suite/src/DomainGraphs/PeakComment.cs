/*
 * Holds one comment attached to a peak on a wave graph. It keeps the coordinates of the peak and
 * the coordinates where the comment text is placed as separate pairs, along with the wave id and
 * an optional FFT function code. It has no logic, and every value is a nullable or reference
 * property with its own field.
 */
namespace UltraWave_Suite.DomainGraphs
{
    public class PeakComment
    {
        public PeakComment()
        {
        }

        private int? _PeakCommentID;
        public int? PeakCommentID 
        {
            get { return _PeakCommentID; }
            set { _PeakCommentID = value; }
        }

        private int? _WaveID;
        public int? WaveID
        {
            get { return _WaveID; }
            set { _WaveID = value; }
        }

        /// <summary>
        /// These two coordinates give the peak point, while the Comment pair below gives where the
        /// text sits. Moving the label changes only the Comment pair.
        /// </summary>
        private double? _PeakXCordinate;
        public double? PeakXCordinate
        {
            get { return _PeakXCordinate; }
            set { _PeakXCordinate = value; }
        }

        private double? _PeakYCordinate;
        public double? PeakYCordinate
        {
            get { return _PeakYCordinate; }
            set { _PeakYCordinate = value; }
        }

        private double? _CommentXCordinate;
        public double? CommentXCordinate
        {
            get { return _CommentXCordinate; }
            set { _CommentXCordinate = value; }
        }

        private double? _CommentYCordinate;
        public double? CommentYCordinate
        {
            get { return _CommentYCordinate; }
            set { _CommentYCordinate = value; }
        }

        /// <summary>
        /// Unlike the string fields in the other graph classes, this one starts as null, so readers
        /// must allow for a missing comment.
        /// </summary>
        private string _CommentText;
        public string CommentText
        {
            get { return _CommentText; }
            set { _CommentText = value; }
        }

        /// <summary>
        /// Nullable integer code stored as given; nothing in this class interprets its value.
        /// </summary>
        private int? _SpecialFFTFunction;
        public int? SpecialFFTFunction
        {
            get { return _SpecialFFTFunction; }
            set { _SpecialFFTFunction = value; }
        }
    }
}
