/*
 * Delegate type passing a text string plus an integer maximum value.
 */
namespace UltraWave_Suite.Device
{
	public delegate void SubProgressStringDelegate(string value, int maxvalue);
}
