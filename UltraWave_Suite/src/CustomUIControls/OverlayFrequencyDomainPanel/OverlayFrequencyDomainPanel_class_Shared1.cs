/*
 * Declares a void delegate type taking one file name string.
 */
namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    public delegate void DelegateCreateChart(string wavFileName);
}
