/*
 * Parameterless void delegate type; handlers take no arguments at all.
 */
namespace UltraWave_Suite.Device
{
	public delegate void HideSubProgressDelegate();
}
