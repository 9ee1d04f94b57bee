/*
 * Parameterless void delegate type, invoked with no arguments at all.
 */
namespace UltraWave_Suite.Device.Synchronisation
{
	public delegate void DelegateThreadFinished();
}
