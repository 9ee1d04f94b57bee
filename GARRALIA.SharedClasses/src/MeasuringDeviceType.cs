/*
 * Numbers measuring instrument kinds from 1, so the default value 0 names no instrument.
 */
namespace GARRALIA.SharedClasses
{
    #region Enum
    public enum MeasuringDeviceType
    {
        Microphone = 1,
        FFTAnalyzer = 2,
        DAQ = 3,
        Sinutest = 4,
        Multimeter = 5,
        Probe = 6
    }
    #endregion
}
