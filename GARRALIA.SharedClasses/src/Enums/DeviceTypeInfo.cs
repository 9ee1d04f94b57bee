/*
 * Works out a device's type, prefix and display name from its equipment number by reading the
 * first three decimal digits and matching them against the DevicePrefix values. The long
 * constructor calls GetDeviceTypeInfo, which passes each matched prefix to InitDeviceTypeInfo so
 * that all three fields are set together. The parameterless constructor sets the Undefined,
 * UNKNOWN and empty defaults directly. The static GetDeviceTypeName works from a DeviceType alone
 * and needs no instance.
 */
using System;

namespace GARRALIA.SharedClasses.Enums
{
	/// <summary>
	/// Holds one resolved classification. Type and name can be overwritten later through the
	/// properties, while the prefix is only ever set inside the class.
	/// </summary>
	public class DeviceTypeInfo
	{
		#region - Field -

		private DeviceType m_deviceType;
		/// <summary>
		/// Records which prefix variant matched, such as the A variant rather than the base one,
		/// even when both map to the same DeviceType.
		/// </summary>
		private DevicePrefix m_devicePrefix;
		/// <summary>
		/// The A and MK2 variants reuse their base family's name, so the name alone cannot tell
		/// those variants apart.
		/// </summary>
		private string m_deviceTypeName;

		#endregion

		#region - Constructor -

		// Do not remove this and write this in other functions
		public DeviceTypeInfo()
		{
			// These values match what the default branch of GetDeviceTypeInfo assigns, so both
			// paths give the same "unknown" state.
			m_deviceType = DeviceType.Undefined;
			m_devicePrefix = DevicePrefix.UNKNOWN;
			m_deviceTypeName = string.Empty;
		}

		public DeviceTypeInfo(long eqNo)
		{
			// When GetDeviceTypeInfo returns early, only m_deviceType is assigned. The prefix and
			// name then keep their field defaults rather than the values the parameterless
			// constructor sets.
			GetDeviceTypeInfo(eqNo);
		}

		#endregion

		#region - Properties -

		/// <summary>
		/// Gets and sets device type
		/// </summary>
		public DeviceType p_DeviceType
		{
			get { return m_deviceType; }
			set { m_deviceType = value; }
		}

		/// <summary>
		/// Gets and sets device type name
		/// </summary>
		public string p_DeviceTypeName
		{
			get { return m_deviceTypeName; }
			set { m_deviceTypeName = value; }
		}

		#endregion

		#region - Other methods -

		/// <summary>
		/// This function gets the device type by the eqipment number as argument
		/// </summary>
		/// <param name="eqNo"></param>
		private void GetDeviceTypeInfo(long eqNo)
		{
			// Reset first so that every early return below leaves the type Undefined.
			m_deviceType = DeviceType.Undefined;

			// Zero, negative numbers and numbers with fewer than three digits cannot hold a
			// prefix. For example, 99 returns here while 100 continues.
			if (eqNo <= 0 || eqNo.ToString().Length < 3) return;

			// Takes the leading three digits of the decimal form, so 12345678 yields 123. Because
			// eqNo is positive at this point, the substring contains only digits.
			bool isparsed = Int64.TryParse(eqNo.ToString().Substring(0, 3), out long prefix);

			if (!isparsed) return;

			// The cast does not check that the value is a defined member. Any number without a
			// matching DevicePrefix member falls through to the default branch.
			switch ((DevicePrefix)prefix)
			{
				case DevicePrefix.GARRALIA270: InitDeviceTypeInfo(DeviceType.GARRALIA270, DevicePrefix.GARRALIA270, "GARRALIA270"); break;
				// The A variant maps to the same DeviceType and name as its base prefix, but the
				// stored prefix keeps the variant. The same pairing repeats below for BLOK,
				// GARRALIA200 and KMUS.
				case DevicePrefix.GARRALIA270A: InitDeviceTypeInfo(DeviceType.GARRALIA270, DevicePrefix.GARRALIA270A, "GARRALIA270"); break;

				case DevicePrefix.BLOK: InitDeviceTypeInfo(DeviceType.BLOK, DevicePrefix.BLOK, "BLOK"); break;
				case DevicePrefix.BLOKA: InitDeviceTypeInfo(DeviceType.BLOK, DevicePrefix.BLOKA, "BLOK"); break;

				case DevicePrefix.GARRALIA200: InitDeviceTypeInfo(DeviceType.GARRALIA200, DevicePrefix.GARRALIA200, "GARRALIA200"); break;
				case DevicePrefix.GARRALIA200A: InitDeviceTypeInfo(DeviceType.GARRALIA200, DevicePrefix.GARRALIA200A, "GARRALIA200"); break;

				case DevicePrefix.KMUS: InitDeviceTypeInfo(DeviceType.KMUS, DevicePrefix.KMUS, "KMUS"); break;
				case DevicePrefix.KMUSA: InitDeviceTypeInfo(DeviceType.KMUS, DevicePrefix.KMUSA, "KMUS"); break;

				// Each MK2 prefix gets its own DeviceType, yet it reuses the base family's display
				// name.
				case DevicePrefix.GARRALIA270MK2: InitDeviceTypeInfo(DeviceType.GARRALIA270MK2, DevicePrefix.GARRALIA270MK2, "GARRALIA270"); break;
				case DevicePrefix.KMUSMK2: InitDeviceTypeInfo(DeviceType.KMUSMK2, DevicePrefix.KMUSMK2, "KMUS"); break;
				case DevicePrefix.BLOKMK2: InitDeviceTypeInfo(DeviceType.BLOKMK2, DevicePrefix.BLOKMK2, "BLOK"); break;
				case DevicePrefix.GARRALIA200MK2: InitDeviceTypeInfo(DeviceType.GARRALIA200MK2, DevicePrefix.GARRALIA200MK2, "GARRALIA200"); break;

				case DevicePrefix.GARRALIA340: InitDeviceTypeInfo(DeviceType.GARRALIA340, DevicePrefix.GARRALIA340, "GARRALIA340"); break;

				case DevicePrefix.SDTLUBExpert: InitDeviceTypeInfo(DeviceType.SDTLUBExpert, DevicePrefix.SDTLUBExpert, "GARRALIA LUBExpert"); break;

				case DevicePrefix.LUBEChecker: InitDeviceTypeInfo(DeviceType.LUBEChecker, DevicePrefix.LUBEChecker, "GARRALIA LUBEChecker"); break;

				case DevicePrefix.LEAKChecker: InitDeviceTypeInfo(DeviceType.LEAKChecker, DevicePrefix.LEAKChecker, "GARRALIA LEAKChecker"); break;

				case DevicePrefix.TIGHTChecker: InitDeviceTypeInfo(DeviceType.TIGHTChecker, DevicePrefix.TIGHTChecker, "GARRALIA TIGHTChecker"); break;

				case DevicePrefix.TRAPChecker: InitDeviceTypeInfo(DeviceType.TRAPChecker, DevicePrefix.TRAPChecker, "GARRALIA TRAPChecker"); break;

				case DevicePrefix.TKSU10: InitDeviceTypeInfo(DeviceType.TKSU10, DevicePrefix.TKSU10, "TKSU10"); break;

				case DevicePrefix.TSONIC1: InitDeviceTypeInfo(DeviceType.TSONIC1, DevicePrefix.TSONIC1, "T-Sonic1"); break;

				case DevicePrefix.TSONIC9: InitDeviceTypeInfo(DeviceType.TSONIC9, DevicePrefix.TSONIC9, "T-Sonic9"); break;

				case DevicePrefix.HATCHecker: InitDeviceTypeInfo(DeviceType.HATCHecker, DevicePrefix.HATCHecker, "GARRALIA HATCHecker"); break;

				case DevicePrefix.ULTRAChecker: InitDeviceTypeInfo(DeviceType.ULTRAChecker, DevicePrefix.ULTRAChecker, "GARRALIA ULTRAChecker"); break;

				case DevicePrefix.RapsodyBox: InitDeviceTypeInfo(DeviceType.RAPsodyBox, DevicePrefix.RapsodyBox, "RAPsodyBox"); break;

				case DevicePrefix.LEAKCheckerDORDANOR: InitDeviceTypeInfo(DeviceType.LEAKCheckerDORDANOR, DevicePrefix.LEAKCheckerDORDANOR, "GARRALIA LEAKChecker DORDANOR"); break;

				case DevicePrefix.TSONIC1DORDANOR: InitDeviceTypeInfo(DeviceType.TSONIC1DORDANOR, DevicePrefix.TSONIC1DORDANOR, "T-Sonic1 DORDANOR"); break;

				case DevicePrefix.TLGU10: InitDeviceTypeInfo(DeviceType.TLGU10, DevicePrefix.TLGU10, "TLGU10"); break;

				// Leaves the same state as the parameterless constructor.
				default: InitDeviceTypeInfo(DeviceType.Undefined, DevicePrefix.UNKNOWN, string.Empty); break;
			}
		}

		/// <summary>
		/// gets device type name by the deviceType
		/// </summary>
		/// <param name="deviceType"></param>
		/// <returns>
		/// the device type name, or an empty string if the device is unknown
		/// </returns>
		public static string GetDeviceTypeName(DeviceType deviceType)
		{
			string deviceTypeName;
			// For the types both methods cover, the names here must stay identical to those passed
			// in GetDeviceTypeInfo. This switch also covers types from SONAVU through CRY8125 that
			// no prefix in GetDeviceTypeInfo produces.
			switch (deviceType)
			{
				case DeviceType.GARRALIA270: deviceTypeName = "GARRALIA270"; break;

				case DeviceType.BLOK: deviceTypeName = "BLOK"; break;

				case DeviceType.GARRALIA200: deviceTypeName = "GARRALIA200"; break;

				case DeviceType.KMUS: deviceTypeName = "KMUS"; break;

				case DeviceType.GARRALIA270MK2: deviceTypeName = "GARRALIA270"; break;

				case DeviceType.KMUSMK2: deviceTypeName = "KMUS"; break;

				case DeviceType.BLOKMK2: deviceTypeName = "BLOK"; break;

				case DeviceType.GARRALIA200MK2: deviceTypeName = "GARRALIA200"; break;

				case DeviceType.GARRALIA340: deviceTypeName = "GARRALIA340"; break;

				case DeviceType.SDTLUBExpert: deviceTypeName = "GARRALIA LUBExpert"; break;

				case DeviceType.LUBEChecker: deviceTypeName = "GARRALIA LUBEChecker"; break;

				case DeviceType.LEAKChecker: deviceTypeName = "GARRALIA LEAKChecker"; break;

				case DeviceType.TIGHTChecker: deviceTypeName = "GARRALIA TIGHTChecker"; break;

				case DeviceType.TRAPChecker: deviceTypeName = "GARRALIA TRAPChecker"; break;

				case DeviceType.TKSU10: deviceTypeName = "TKSU10"; break;

				case DeviceType.TSONIC1: deviceTypeName = "T-Sonic1"; break;

				case DeviceType.TSONIC9: deviceTypeName = "T-Sonic9"; break;

				case DeviceType.HATCHecker: deviceTypeName = "GARRALIA HATCHecker"; break;

				case DeviceType.ULTRAChecker: deviceTypeName = "GARRALIA ULTRAChecker"; break;

				case DeviceType.RAPsodyBox: deviceTypeName = "RAPsodyBox"; break;

				case DeviceType.LEAKCheckerDORDANOR: deviceTypeName = "GARRALIA LEAKChecker DORDANOR"; break;

				case DeviceType.TSONIC1DORDANOR: deviceTypeName = "T-Sonic1 DORDANOR"; break;

				case DeviceType.TLGU10: deviceTypeName = "TLGU10"; break;

				case DeviceType.SONAVU: deviceTypeName = "SonaVu"; break;

				case DeviceType.VIGILANT: deviceTypeName = "Vigilant"; break;

				case DeviceType.LUBExpertOnGuard: deviceTypeName = "LUBExpert On-Guard"; break;

				case DeviceType.CRY2620: deviceTypeName = "CRY2620"; break;

				case DeviceType.CRY2623: deviceTypeName = "CRY2623"; break;

				case DeviceType.CRY2624: deviceTypeName = "CRY2624"; break;

				case DeviceType.CRY8124: deviceTypeName = "CRY8124"; break;

				case DeviceType.CRY8125: deviceTypeName = "CRY8125"; break;

				// Undefined, and any value not listed above, including an integer cast to
				// DeviceType, yields an empty string.
				default: deviceTypeName = string.Empty; break;
			}

			return deviceTypeName;
		}
		/// <summary>
		/// It initializes device which has been requested
		/// </summary>
		private void InitDeviceTypeInfo(DeviceType deviceType, DevicePrefix devicePrefix, string deviceTypeName)
		{
			// Assigns all three fields in one place, so type, prefix and name always come from the
			// same switch case.
			m_deviceType = deviceType;
			m_devicePrefix = devicePrefix;
			m_deviceTypeName = deviceTypeName;
		}

		#endregion
	}
}
