/*
 * Delegate type passing integer minimum, maximum and current values.
 */
namespace UltraWave_Suite.Device.Synchronisation
{
	public delegate void DelegateSetupProgressBar(int min, int max, int value);
}
