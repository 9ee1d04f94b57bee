/*
 * One row of the readings matrix: a measurement node plus five indicator slots, each an
 * IndicatorMatrix that carries its own value, unit and label. The constructor sets only the node,
 * so each slot stays null until a caller assigns it.
 */
#region header 

#endregion

#region using

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;

#endregion Using

namespace UltraWave_Suite.ReadingsMatrix.Model
{
    public class MatrixLine
    {
        #region Attributes

        /// <summary>
        /// Set from the constructor argument and replaceable through Measurement; neither path
        /// checks for null.
        /// </summary>
        private MeasurementNode measurementNode;
        /// <summary>
        /// The five slots are independent fields with no ordering or uniqueness rule enforced here,
        /// so two slots may hold the same indicator.
        /// </summary>
        private IndicatorMatrix indicator1;
        private IndicatorMatrix indicator2;
        private IndicatorMatrix indicator3;
        private IndicatorMatrix indicator4;
        private IndicatorMatrix indicator5;
        #endregion

        #region Constructors

        public MatrixLine(MeasurementNode Measurement)
        {
            this.measurementNode = Measurement;
        }

        #endregion

        #region Methods

        #endregion

        #region Properties

        public MeasurementNode Measurement
        {
            get { return this.measurementNode; }
            set { this.measurementNode = value; }
        }

        /// <summary>
        /// Null until assigned, as for the four slots below; readers must check before using the
        /// value or label.
        /// </summary>
        public IndicatorMatrix Indicator1
        {
            get { return this.indicator1; }
            set { this.indicator1 = value; }
        }

        public IndicatorMatrix Indicator2
        {
            get { return this.indicator2; }
            set { this.indicator2 = value; }
        }

        public IndicatorMatrix Indicator3
        {
            get { return this.indicator3; }
            set { this.indicator3 = value; }
        }

        public IndicatorMatrix Indicator4
        {
            get { return this.indicator4; }
            set { this.indicator4 = value; }
        }

        public IndicatorMatrix Indicator5
        {
            get { return this.indicator5; }
            set { this.indicator5 = value; }
        }

        #endregion
    }
}
