// Stand-in for Wav2Flac.WavWriter (Wav2Flac wrapper library): writes decoded samples as PCM WAV with a 44-byte header.
using System;
using System.IO;
using System.Text;

namespace Wav2Flac
{
    public class WavWriter : IDisposable
    {
        private readonly Stream output;
        private long start;
        private long dataBytes;
        private int bytesPerSample;

        /// <summary>The stream stays open; Dispose fills in the sizes when it can seek.</summary>
        public WavWriter(Stream output)
        {
            this.output = output;
        }

        internal void WriteHeader(int channels, int bitDepth, int sampleRate)
        {
            bytesPerSample = (bitDepth + 7) / 8;
            start = output.CanSeek ? output.Position : 0;
            BinaryWriter writer = new BinaryWriter(output);
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            writer.Write(36);
            writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)channels);
            writer.Write(sampleRate);
            writer.Write(sampleRate * channels * bytesPerSample);
            writer.Write((short)(channels * bytesPerSample));
            writer.Write((short)bitDepth);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            writer.Write(0);
            writer.Flush();
        }

        /// <summary>Writes count samples of each channel interleaved, little-endian (8-bit unsigned).</summary>
        internal void WriteSamples(int[][] channels, int count)
        {
            byte[] buffer = new byte[count * channels.Length * bytesPerSample];
            int p = 0;
            for (int i = 0; i < count; i++)
                foreach (int[] channel in channels)
                {
                    int value = bytesPerSample == 1 ? channel[i] + 128 : channel[i];
                    for (int b = 0; b < bytesPerSample; b++)
                        buffer[p++] = (byte)(value >> (8 * b));
                }
            output.Write(buffer, 0, p);
            dataBytes += p;
        }

        public void Dispose()
        {
            if (bytesPerSample == 0 || !output.CanSeek)
                return;
            long end = output.Position;
            BinaryWriter writer = new BinaryWriter(output);
            output.Position = start + 4;
            writer.Write((int)(36 + dataBytes));
            output.Position = start + 40;
            writer.Write((int)dataBytes);
            writer.Flush();
            output.Position = end;
        }
    }
}
