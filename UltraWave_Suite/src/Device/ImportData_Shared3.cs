/*
 * Delegate type whose handlers receive one integer progress value.
 */
namespace UltraWave_Suite.Device
{
	public delegate void ProgressValueDelegate(int value);
}
