using System;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
/// <summary>
/// An FFTW plan over two fftw_complexarray buffers. The buffers are kept referenced so they stay
/// allocated while the plan can still run.
/// </summary>
public class fftw_plan
{
    private IntPtr m_handle;
    private fftw_complexarray m_input;
    private fftw_complexarray m_output;

    private fftw_plan(IntPtr handle, fftw_complexarray input, fftw_complexarray output)
    {
        m_handle = handle;
        m_input = input;
        m_output = output;
    }

    /// <summary>
    /// Plans a complex transform of n points from input to output.
    /// </summary>
    public static fftw_plan dft_1d(int n, fftw_complexarray input, fftw_complexarray output, fftw_direction direction, fftw_flags flags)
    {
        return new fftw_plan(fftw.dft_1d(n, input.Handle, output.Handle, direction, flags), input, output);
    }

    public void Execute()
    {
        fftw.execute(m_handle);
    }
}
}
