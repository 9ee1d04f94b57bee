/*
 * Names a frequency range by its low and high limits, with a fill colour.
 */
using System.Drawing;

namespace UltraWave_Suite.FFT
{
    class FreqBands
    {
        public string BandName=string.Empty;
        public double LowLevel;
        public double HighLevel;
        public Color FillColor;

        public FreqBands()
        {

        }
    }
}
