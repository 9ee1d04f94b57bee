/*
 * Delegate type whose handlers receive a list of category ID strings.
 */
using System.Collections.Generic;

namespace UltraWave_Suite.Device
{
	public delegate void ImportCompleteDelegate(List<string> CategoryIDs);
}
