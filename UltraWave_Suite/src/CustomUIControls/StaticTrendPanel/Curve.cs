using System.Collections.Generic;
using System.Drawing;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// One line of the static trend chart: the readings of one indicator. X values are dates as OLE
    /// automation values, Y values the readings; StaticTrendBusinessLogic pads both lists to the same
    /// length.
    /// </summary>
    public class Curve
    {
        public Curve(AlarmBusinessLogic.FieldsOnTrigger Indicator)
        {
            this.Indicator = Indicator;
        }

        #region Properties

        /// <summary>
        /// The indicator the curve shows. Curves of the same indicator share one Y axis.
        /// </summary>
        public AlarmBusinessLogic.FieldsOnTrigger Indicator { get; private set; }

        public List<double> XData { get; } = new List<double>();

        public List<float> YData { get; } = new List<float>();

        public Color LineColor { get; set; }

        public string YAxisTitle { get; set; } = string.Empty;

        public string YAxisKey { get; set; } = string.Empty;

        /// <summary>
        /// Only visible curves are added to the chart.
        /// </summary>
        public bool Visible { get; set; }

        #endregion

        /// <summary>
        /// The legend shows the curve under its axis title.
        /// </summary>
        public override string ToString()
        {
            return YAxisTitle;
        }
    }
}
