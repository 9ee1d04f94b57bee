/*
 * Delegate type whose handlers receive one integer counter value.
 */
namespace UltraWave_Suite.Sensor
{
    public delegate void SensorInsertConuterDelegate(int Counter);
}
