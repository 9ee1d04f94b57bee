namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// Sensor group kinds that are named apart from SensorBusinessLogic.SensorGroups. A stationary
    /// sensor is one measured in place (static), not extended (dynamic): the basic ultrasound group.
    /// </summary>
    public static class SensorGroupType
    {
        public const SensorBusinessLogic.SensorGroups StationarySensor = SensorBusinessLogic.SensorGroups.Ultrasound_Basic;
    }
}
