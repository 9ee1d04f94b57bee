/*
 * Declares a void delegate type taking one file name string.
 */
namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public delegate void DelegateCreateChart(string wavFileName);
}
