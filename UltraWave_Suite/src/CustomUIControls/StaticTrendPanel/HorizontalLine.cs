using System.Drawing;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// An alarm limit drawn across the static trend chart at YValue on the Y axis numbered
    /// YAxisNumber.
    /// </summary>
    public class HorizontalLine
    {
        public int YAxisNumber { get; set; }

        public double YValue { get; set; }

        public Color LineColor { get; set; }
    }
}
