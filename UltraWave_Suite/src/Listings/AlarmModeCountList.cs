/*
 * A flat record of public fields for one node's alarm result: path, value, time, unit, alarm and
 * level names, alarm mode, mode count and narrative. Every field except NodeID is a string that
 * defaults to empty.
 */
namespace UltraWave_Suite.Listings
{
    class AlarmModeCountList
    {
        public int NodeID;
        public string NodeAlarmLevel = string.Empty;
        public string NodePath = string.Empty;
        public string PrimeValue = string.Empty;
        public string DateTime = string.Empty;
        public string Unit = string.Empty;
        public string AlarmName = string.Empty;
        public string LevelName = string.Empty;
        public string AlarmMode = string.Empty;
        public string ModeCount = string.Empty;
        public string Narrative = string.Empty;
    }
}
