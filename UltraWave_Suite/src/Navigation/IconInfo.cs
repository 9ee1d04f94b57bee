/*
 * Icon flag, hotspot x and y, and mask and color handles.
 */
using System;

namespace UltraWave_Suite.Navigation
{
	public struct IconInfo
	{
		public bool fIcon;

		public int xHotspot;

		public int yHotspot;

		public IntPtr hbmMask;

		public IntPtr hbmColor;
	}
}
