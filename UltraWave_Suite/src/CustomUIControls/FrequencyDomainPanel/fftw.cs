using System;
using System.Runtime.InteropServices;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
/// <summary>
/// Calls into the native FFTW library (double precision). Buffers come from malloc and hold
/// doubles; a complex value is two doubles, real part first. Under Mono the library name is mapped
/// to libfftw3.so.3 by a dllmap in the program's config file.
/// </summary>
public static class fftw
{
    private const string LibraryName = "libfftw3-3.dll";

    [DllImport(LibraryName, EntryPoint = "fftw_malloc")]
    private static extern IntPtr fftw_malloc(IntPtr length);

    [DllImport(LibraryName, EntryPoint = "fftw_free")]
    public static extern void free(IntPtr mem);

    [DllImport(LibraryName, EntryPoint = "fftw_execute")]
    public static extern void execute(IntPtr plan);

    [DllImport(LibraryName, EntryPoint = "fftw_destroy_plan")]
    public static extern void destroy_plan(IntPtr plan);

    [DllImport(LibraryName, EntryPoint = "fftw_cleanup")]
    public static extern void cleanup();

    /// <summary>
    /// Complex to complex transform of n points; direction gives the sign of the exponent.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "fftw_plan_dft_1d")]
    public static extern IntPtr dft_1d(int n, IntPtr input, IntPtr output, fftw_direction direction, fftw_flags flags);

    [DllImport(LibraryName, EntryPoint = "fftw_plan_r2r_1d")]
    public static extern IntPtr r2r_1d(int n, IntPtr input, IntPtr output, fftw_kind kind, fftw_flags flags);

    /// <summary>
    /// n is the length of the real output; the input holds n / 2 + 1 complex values.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "fftw_plan_dft_c2r_1d")]
    public static extern IntPtr dft_c2r_1d(int n, IntPtr input, IntPtr output, fftw_flags flags);

    /// <summary>
    /// n is the length of the real input; the output holds n / 2 + 1 complex values.
    /// </summary>
    [DllImport(LibraryName, EntryPoint = "fftw_plan_dft_r2c_1d")]
    public static extern IntPtr dft_r2c_1d(int n, IntPtr input, IntPtr output, fftw_flags flags);

    /// <summary>
    /// Allocates length bytes, aligned the way FFTW wants them. Release with free.
    /// </summary>
    public static IntPtr malloc(int length)
    {
        return fftw_malloc(new IntPtr(length));
    }
}
}
