/*
 * Delegate type whose handlers receive a single progress text string.
 */
namespace UltraWave_Suite.Device
{
	public delegate void ProgressStringDelegate(string value);
}
