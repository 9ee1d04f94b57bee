// Stand-in for Wav2Flac.WavReader (Wav2Flac wrapper library): parses a PCM WAV stream and hands out its sample data.
using System;
using System.IO;
using System.Text;

namespace Wav2Flac
{
    public class WavReader : IDisposable
    {
        public int BitDepth { get; private set; }
        public int Channels { get; private set; }
        public int SampleRate { get; private set; }
        /// <summary>Bits per second of the sample data.</summary>
        public int Bitrate { get { return SampleRate * BitDepth * Channels; } }
        /// <summary>The bytes of the data chunk, from their start.</summary>
        public Stream InputStream { get; private set; }

        /// <summary>Reads from the stream's current position; the stream stays open.</summary>
        public WavReader(Stream input)
        {
            BinaryReader reader = new BinaryReader(input);
            string riff = Tag(reader);
            reader.ReadInt32();
            if (riff != "RIFF" || Tag(reader) != "WAVE")
                throw new InvalidDataException("Not a RIFF WAVE stream.");
            while (InputStream == null)
            {
                string id = Tag(reader);
                int size = reader.ReadInt32();
                if (id == "fmt ")
                {
                    short format = reader.ReadInt16();
                    if (format != 1 && format != -2)
                        throw new InvalidDataException("Only PCM WAV data is supported.");
                    Channels = reader.ReadInt16();
                    SampleRate = reader.ReadInt32();
                    reader.ReadBytes(6);
                    BitDepth = reader.ReadInt16();
                    reader.ReadBytes(size - 16 + (size & 1));
                }
                else if (id == "data" && Channels > 0)
                    InputStream = new MemoryStream(reader.ReadBytes(size));
                else
                    reader.ReadBytes(size + (size & 1));
            }
        }

        private static string Tag(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        public void Dispose()
        {
            if (InputStream != null)
                InputStream.Dispose();
        }
    }
}
