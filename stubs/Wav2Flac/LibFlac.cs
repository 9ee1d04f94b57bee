// Stand-in for the native binding inside the Wav2Flac wrapper: the libFLAC C API calls that WavReader/FlacWriter/FlacReader need.
using System;
using System.Runtime.InteropServices;

namespace Wav2Flac
{
    internal static class LibFlac
    {
        private const string Lib = "libFLAC";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int EncoderWrite(IntPtr encoder, IntPtr buffer, IntPtr bytes, uint samples, uint frame, IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int EncoderSeek(IntPtr encoder, ulong offset, IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int EncoderTell(IntPtr encoder, out ulong offset, IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int DecoderRead(IntPtr decoder, IntPtr buffer, ref IntPtr bytes, IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int DecoderWrite(IntPtr decoder, IntPtr frame, IntPtr buffer, IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void DecoderMetadata(IntPtr decoder, IntPtr metadata, IntPtr client);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void DecoderError(IntPtr decoder, int status, IntPtr client);

        [DllImport(Lib)] internal static extern IntPtr FLAC__stream_encoder_new();
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_set_channels(IntPtr encoder, uint value);
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_set_bits_per_sample(IntPtr encoder, uint value);
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_set_sample_rate(IntPtr encoder, uint value);
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_set_total_samples_estimate(IntPtr encoder, ulong value);
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_init_stream(IntPtr encoder, EncoderWrite write, EncoderSeek seek, EncoderTell tell, IntPtr metadata, IntPtr client);
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_process_interleaved(IntPtr encoder, int[] buffer, uint samples);
        [DllImport(Lib)] internal static extern int FLAC__stream_encoder_finish(IntPtr encoder);
        [DllImport(Lib)] internal static extern void FLAC__stream_encoder_delete(IntPtr encoder);

        [DllImport(Lib)] internal static extern IntPtr FLAC__stream_decoder_new();
        [DllImport(Lib)] internal static extern int FLAC__stream_decoder_init_stream(IntPtr decoder, DecoderRead read, IntPtr seek, IntPtr tell, IntPtr length, IntPtr eof, DecoderWrite write, DecoderMetadata metadata, DecoderError error, IntPtr client);
        [DllImport(Lib)] internal static extern int FLAC__stream_decoder_process_until_end_of_stream(IntPtr decoder);
        [DllImport(Lib)] internal static extern int FLAC__stream_decoder_finish(IntPtr decoder);
        [DllImport(Lib)] internal static extern void FLAC__stream_decoder_delete(IntPtr decoder);
    }
}
