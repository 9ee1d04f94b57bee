/*
 * Delegate type whose handlers receive one status text string.
 */
namespace UltraWave_Suite.Device.Synchronisation
{
	public delegate void DelegateStatusBarText(string s);
}
