/*
 * Delegate type passing integer minimum, maximum and current values.
 */
namespace UltraWave_Suite.Device.Update
{
	public delegate void DelegateSetupProgressBar(int min, int max, int value);
}
