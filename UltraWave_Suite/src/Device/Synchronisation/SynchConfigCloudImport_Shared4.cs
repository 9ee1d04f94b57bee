/*
 * Delegate type whose handlers receive one integer progress value.
 */
namespace UltraWave_Suite.Device.Synchronisation
{
	public delegate void DelegateUpdateProgressBar(int value);
}
