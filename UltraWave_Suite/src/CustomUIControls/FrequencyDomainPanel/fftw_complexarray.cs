using System;
using System.Runtime.InteropServices;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
/// <summary>
/// An FFTW buffer holding a copy of interleaved complex data (real, imaginary, real, ...). The
/// buffer is freed when the object is collected.
/// </summary>
public class fftw_complexarray
{
    private IntPtr m_handle;
    private int m_length;

    public fftw_complexarray(double[] data)
    {
        m_length = data.Length;
        m_handle = fftw.malloc(m_length * sizeof(double));
        Marshal.Copy(data, 0, m_handle, m_length);
    }

    ~fftw_complexarray()
    {
        fftw.free(m_handle);
    }

    internal IntPtr Handle
    {
        get { return m_handle; }
    }

    /// <summary>
    /// Returns a copy of the buffer as interleaved doubles.
    /// </summary>
    public double[] GetData_Double()
    {
        double[] data = new double[m_length];
        Marshal.Copy(m_handle, data, 0, m_length);
        return data;
    }
}
}
