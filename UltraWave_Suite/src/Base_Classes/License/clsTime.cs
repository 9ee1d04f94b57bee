/*
 * Returns the part of DateTime.Now.ToString() that follows the first space. Under a current
 * culture that writes the date before the time, that part is the time.
 */
using System;

namespace UltraWave_Suite.Base_Classes.License
{
	/// <summary>
	/// Summary description for clsTime.
	/// </summary>
	internal class clsTime
	{
		public string GetTimeString()
		{
			string datetime = System.DateTime.Now.ToString();
			int	index = datetime.IndexOf(" ");
			// If the text has no space, IndexOf returns -1, so Substring(0) returns the whole
			// string.
			string retval = datetime.Substring(index + 1);
			return retval;
		}
	}
}
