/*
 * Derives a numeric hardware code for this machine from WMI data, and checks a licence number
 * against a serial number and that code. GenerateHardwareCode takes the first non-empty identifier
 * from this sequence: processor ID, system product UUID, the concatenated baseboard serial
 * numbers, then the first readable adapter MAC address. It pairs that identifier with the volume
 * serial of drive C. The first seven hex digits of each are XORed. VerifyUASLiteLicenceCode
 * recomputes the expected licence with ShakeUASLite and compares it for equality.
 */
using System;

using System.Management;

namespace UltraWave_Suite.Base_Classes.License
{
	/// <summary>
	/// Summary description for LicenseEncrypt.
	/// </summary>
	internal class LicenseEncrypt
	{

		public LicenseEncrypt()
		{
		}

        public void GenerateHardwareCode(out int hwc)
		{
			string procid = string.Empty;

			ManagementClass managClass = new ManagementClass("win32_processor");
			ManagementObjectCollection managCollection = managClass.GetInstances();       
			// Only the first WMI instance is inspected, because the loop always breaks after one
			// pass.
			foreach (ManagementObject managObj in managCollection)
			{
				if (managObj.Properties["processorID"].Value != null)
				{
					procid = managObj.Properties["processorID"].Value.ToString();      
				}
				break;
			}
			
			if (managClass != null)
				managClass.Dispose();

			if( managCollection != null)
				managCollection.Dispose();

				if(procid == string.Empty)  
				{
					managClass = new ManagementClass("Win32_ComputerSystemProduct");
					managCollection = managClass.GetInstances();
					foreach (ManagementObject managObj in managCollection)
					{
						if (managObj.Properties["UUID"].Value != null)
						{        
							procid = managObj.Properties["UUID"].Value.ToString();      
						}
						break;
					}
					if (managClass != null)
						managClass.Dispose();

					if( managCollection != null)
						managCollection.Dispose();
				}
  
			if(procid == string.Empty)
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_BaseBoard");
				foreach (ManagementObject wmi in searcher.Get())
				{
					procid += wmi["SerialNumber"].ToString();
				}
			}
			
			if(procid == string.Empty) 
			{
				procid = identifier("Win32_NetworkAdapterConfiguration", "MACAddress");
				procid = procid.Replace(":", "");
			}

			string disc = "C";

			// The drive letter is fixed to C. Get fetches that logical disk instance and fails if
			// it cannot be found.
			ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + disc + ":\"");
			disk.Get();
			string hdd = disk["VolumeSerialNumber"].ToString();

			// Only seven characters are parsed as hex, so each value is below 0x10000000 and fits
			// in an int. For example, "1234567ABC" gives 0x1234567 = 19088743. An identifier
			// shorter than seven characters, or one with non-hex characters, throws.
			int serialNr = Convert.ToInt32(procid.Substring(0, 7), 16);
			int hwc2 = Convert.ToInt32(hdd.Substring(0, 7), 16);
			int hwc3 = Shake(serialNr, hwc2);

			// Both operands are below 0x10000000, so the XOR is non-negative and below 268435456.
			// The result therefore has at most nine decimal digits.
			hwc = hwc3 % 1000000000;
		}

		/// <summary>
		/// Returns the property from the first instance where ToString succeeds. A null property
		/// throws inside the try, is swallowed, and the next instance is tried. The result is "" if
		/// none succeeds.
		/// </summary>
		private static string identifier
			(string wmiClass, string wmiProperty)
		{
			string result = "";
			ManagementClass managClass = new ManagementClass(wmiClass);
			ManagementObjectCollection managCollection = managClass.GetInstances();
			foreach (ManagementObject managObj in managCollection)
			{
				if (result == "")
				{
					try
					{
						result = managObj[wmiProperty].ToString();
						break;
					}
					catch
					{
					}
				}
			}
			return result;
		}

		public bool VerifyUASLiteLicenceCode(int serialNr, int hwc, long licence)
		{
			int ser2 = serialNr;
		
			long licence2 = ShakeUASLite(ser2, hwc);

			if (licence2 == licence)
				return true;
			else
				return false;
		}

		/// <summary>
		/// The product is computed in long, so seed times key cannot overflow. Example: seed 100000
		/// and key 5000 give 100000 + 500000000 + 24 = 500100024.
		/// </summary>
		private long ShakeUASLite(int seed, int key1)
		{
			int xx =(int) seed;
			int fe =(int)key1;
			int ac =(int)24;
			long  al = xx + ((long)xx * fe) + ac;
		
			return al;
		}

		private int Shake(int key1, int key2) 
		{
			int xxx =(int)key1;
			int yyy =(int)key2;
			return System.Math.Abs(xxx ^ yyy);
		}
	}
}
