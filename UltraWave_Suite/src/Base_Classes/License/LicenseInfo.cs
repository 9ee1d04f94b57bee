/*
 * Carries the licence fields read from the licence XML file. An instance is passed by reference to
 * XMLLicenseInfo's loading methods, and LicenseLogic reads the values back out. Every field stays
 * null until something assigns it, and no value is checked here.
 */
namespace UltraWave_Suite.Base_Classes.License
{
	/// <summary>
	/// Summary description for LicenseInfo.
	/// </summary>
	internal class LicenseInfo
	{
		/// <summary>
		/// Filled only by LoadUASLiteLicenceParameters, a separate call from the one that loads the
		/// serial and hardware code.
		/// </summary>
		private string m_UASLiteLicenseNr;
		private string m_SerialNr;
		private string m_HardwareCode;
		private string m_Username;
		private string m_Company;

		#region Properties

		public string p_UASLiteLicenseNr
		{
			get { return this.m_UASLiteLicenseNr; }
			set { this.m_UASLiteLicenseNr = value; }
		}

		public string p_SerialNr
		{
			get { return m_SerialNr; }
			set { m_SerialNr = value; }
		}

		public string p_HardwareCode
		{
			get { return m_HardwareCode; }
			set { m_HardwareCode = value; }
		}

		public string p_Username
		{
			get { return m_Username; }
			set { m_Username = value; }
		}

		public string p_Company
		{
			get { return m_Company; }
			set { m_Company = value; }
		}

		#endregion

		public LicenseInfo()
		{
		}
	}
}
