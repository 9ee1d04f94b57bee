// Stand-in for Wav2Flac.FlacReader (Wav2Flac wrapper library): decodes FLAC bytes through libFLAC into a WavWriter.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Wav2Flac
{
    public class FlacReader : IDisposable
    {
        private readonly WavWriter writer;
        private IntPtr decoder;
        private int position;
        private int channels;
        private string failure;
        // Held in fields so the collector keeps them while libFLAC calls them.
        private readonly LibFlac.DecoderRead read;
        private readonly LibFlac.DecoderWrite write;
        private readonly LibFlac.DecoderMetadata metadata;
        private readonly LibFlac.DecoderError error;

        public FlacReader(byte[] flac, WavWriter writer)
        {
            this.writer = writer;
            read = (IntPtr d, IntPtr buffer, ref IntPtr bytes, IntPtr client) =>
            {
                int n = Math.Min((int)bytes, flac.Length - position);
                Marshal.Copy(flac, position, buffer, n);
                position += n;
                bytes = (IntPtr)n;
                return n == 0 ? 1 : 0;
            };
            write = (d, frame, buffer, client) =>
            {
                try
                {
                    // A FLAC__Frame starts with its header, whose first field is the block size.
                    int count = Marshal.ReadInt32(frame);
                    int[][] samples = new int[channels][];
                    for (int c = 0; c < channels; c++)
                    {
                        samples[c] = new int[count];
                        Marshal.Copy(Marshal.ReadIntPtr(buffer, c * IntPtr.Size), samples[c], 0, count);
                    }
                    writer.WriteSamples(samples, count);
                    return 0;
                }
                catch (Exception ex)
                {
                    failure = ex.Message;
                    return 1;
                }
            };
            metadata = (d, block, client) =>
            {
                // STREAMINFO (type 0) comes first: its sample rate, channels and bits follow four block and frame sizes.
                if (Marshal.ReadInt32(block) != 0)
                    return;
                channels = Marshal.ReadInt32(block, 36);
                writer.WriteHeader(channels, Marshal.ReadInt32(block, 40), Marshal.ReadInt32(block, 32));
            };
            error = (d, status, client) => failure = "libFLAC decoder error " + status + ".";
            decoder = LibFlac.FLAC__stream_decoder_new();
            if (LibFlac.FLAC__stream_decoder_init_stream(decoder, read, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, write, metadata, error, IntPtr.Zero) != 0)
            {
                Dispose();
                throw new InvalidOperationException("libFLAC decoder could not start.");
            }
        }

        /// <summary>Writes the WAV header from the stream info, then every decoded frame.</summary>
        public void Process()
        {
            if (LibFlac.FLAC__stream_decoder_process_until_end_of_stream(decoder) == 0 || failure != null)
                throw new InvalidDataException(failure ?? "The FLAC stream could not be decoded.");
        }

        public void Dispose()
        {
            if (decoder == IntPtr.Zero)
                return;
            LibFlac.FLAC__stream_decoder_finish(decoder);
            LibFlac.FLAC__stream_decoder_delete(decoder);
            decoder = IntPtr.Zero;
        }
    }
}
