/*
 * Two direction codes: Forward is -1 and Backward is 1.
 */
namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
public enum fftw_direction
{
    Forward = -1,
    Backward = 1
}
}
