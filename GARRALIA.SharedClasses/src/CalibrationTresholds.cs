/*
 * Shared calibration limits as float constants; being const, their values are copied into each
 * referencing assembly when that assembly is built.
 */
namespace GARRALIA.SharedClasses
{
    public static class CalibrationTresholds
    {
        public const float TOLERANCE = 0.5f;
        public const float TOLERANCE_10DB = 1.5f;
        public const float TOLERANCE_AUDIO = 1f;
        public const float TOLERANCE_AUDIO_10DB = 1.5f;
        public const float VGND_MIN = 30f;
        public const float VGND_MAX = 55f;
    }
}
