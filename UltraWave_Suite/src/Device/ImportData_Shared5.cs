/*
 * Delegate type whose handlers receive one integer sub-progress value.
 */
namespace UltraWave_Suite.Device
{
	public delegate void SubProgressValueDelegate(int value);
}
