using NAudio.Wave;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    /// <summary>
    /// Tells the play cursor how many samples (per channel) the output has just taken.
    /// </summary>
    public delegate void CursorRepositionDelegate(double samplesRead);

    public static class WavePlayerCursorExtensions
    {
        /// <summary>
        /// Initialises the player with the samples, calling cursorReposition after each block the
        /// player reads.
        /// </summary>
        public static void Init(this IWavePlayer wavePlayer, ISampleProvider sampleProvider, CursorRepositionDelegate cursorReposition, bool convertTo16Bit)
        {
            wavePlayer.Init(new CursorSampleProvider(sampleProvider, cursorReposition), convertTo16Bit);
        }

        private class CursorSampleProvider : ISampleProvider
        {
            private readonly ISampleProvider m_source;
            private readonly CursorRepositionDelegate m_cursorReposition;

            public CursorSampleProvider(ISampleProvider source, CursorRepositionDelegate cursorReposition)
            {
                m_source = source;
                m_cursorReposition = cursorReposition;
            }

            public WaveFormat WaveFormat
            {
                get { return m_source.WaveFormat; }
            }

            public int Read(float[] buffer, int offset, int count)
            {
                int read = m_source.Read(buffer, offset, count);
                if (m_cursorReposition != null)
                    m_cursorReposition((double)read / WaveFormat.Channels);
                return read;
            }
        }
    }
}
