/*
 * Delegate type whose handlers receive one process information string.
 */
namespace UltraWave_Suite.Device.Synchronisation
{
	public delegate void DelegateProcessInfo(string s);
}
