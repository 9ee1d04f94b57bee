// Stand-in for Wav2Flac.FlacWriter (Wav2Flac wrapper library, five-argument form): encodes PCM bytes to FLAC through libFLAC.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Wav2Flac
{
    public class FlacWriter : IDisposable
    {
        private readonly int channels;
        private readonly int bytesPerSample;
        private IntPtr encoder;
        // Held in fields so the collector keeps them while libFLAC calls them.
        private readonly LibFlac.EncoderWrite write;
        private readonly LibFlac.EncoderSeek seek;
        private readonly LibFlac.EncoderTell tell;

        /// <summary>The stream stays open. numberOfSamples is the estimate written first; libFLAC corrects it on a seekable stream.</summary>
        public FlacWriter(Stream output, int bitDepth, int channels, int sampleRate, int numberOfSamples)
        {
            this.channels = channels;
            bytesPerSample = bitDepth / 8;
            write = (e, buffer, bytes, samples, frame, client) =>
            {
                try
                {
                    byte[] data = new byte[(int)bytes];
                    Marshal.Copy(buffer, data, 0, data.Length);
                    output.Write(data, 0, data.Length);
                    return 0;
                }
                catch (Exception)
                {
                    return 1;
                }
            };
            seek = (e, offset, client) =>
            {
                if (!output.CanSeek)
                    return 2;
                output.Position = (long)offset;
                return 0;
            };
            tell = (IntPtr e, out ulong offset, IntPtr client) =>
            {
                offset = output.CanSeek ? (ulong)output.Position : 0;
                return output.CanSeek ? 0 : 2;
            };
            encoder = LibFlac.FLAC__stream_encoder_new();
            LibFlac.FLAC__stream_encoder_set_channels(encoder, (uint)channels);
            LibFlac.FLAC__stream_encoder_set_bits_per_sample(encoder, (uint)bitDepth);
            LibFlac.FLAC__stream_encoder_set_sample_rate(encoder, (uint)sampleRate);
            LibFlac.FLAC__stream_encoder_set_total_samples_estimate(encoder, (ulong)numberOfSamples);
            int status = LibFlac.FLAC__stream_encoder_init_stream(encoder, write, seek, tell, IntPtr.Zero, IntPtr.Zero);
            if (status != 0)
            {
                LibFlac.FLAC__stream_encoder_delete(encoder);
                encoder = IntPtr.Zero;
                throw new InvalidOperationException("libFLAC refused the format (init status " + status + ").");
            }
        }

        /// <summary>Encodes the whole sample frames in buffer (little-endian PCM, 8-bit unsigned); a count of 0 does nothing.</summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            int frames = count / (bytesPerSample * channels);
            if (frames == 0)
                return;
            int[] samples = new int[frames * channels];
            int shift = 32 - 8 * bytesPerSample;
            for (int i = 0; i < samples.Length; i++, offset += bytesPerSample)
            {
                int value = 0;
                for (int b = 0; b < bytesPerSample; b++)
                    value |= buffer[offset + b] << (8 * b);
                samples[i] = bytesPerSample == 1 ? value - 128 : value << shift >> shift;
            }
            if (LibFlac.FLAC__stream_encoder_process_interleaved(encoder, samples, (uint)frames) == 0)
                throw new IOException("libFLAC could not encode the samples.");
        }

        /// <summary>Flushes the last frame and rewrites the stream info.</summary>
        public void Dispose()
        {
            if (encoder == IntPtr.Zero)
                return;
            bool finished = LibFlac.FLAC__stream_encoder_finish(encoder) != 0;
            LibFlac.FLAC__stream_encoder_delete(encoder);
            encoder = IntPtr.Zero;
            if (!finished)
                throw new IOException("libFLAC could not finish the FLAC stream.");
        }
    }
}
