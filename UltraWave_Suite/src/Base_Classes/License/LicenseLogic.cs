/*
 * Checks the licence and keeps the outcome in static fields, so every instance and the static
 * properties see the last result. A check reads the licence XML, from the default location or a
 * given file, and requires a serial and hardware code of at least six characters. It parses both
 * as integers and compares the hardware code with one freshly generated by LicenseEncrypt. Only on
 * a match is the licence number loaded and verified. The class also reads user and company names
 * for display, and decrypts hex-encoded AES text with Chilkat.
 */
using System;
using System.Windows.Forms;

namespace UltraWave_Suite.Base_Classes.License
{
	/// <summary>
	/// Summary description for LicenseLogic.
	/// </summary>
	public class LicenseLogic
	{
		/// <summary>
		/// Static so that each check overwrites the values seen through p_Serial and the other
		/// static properties.
		/// </summary>
		private static int m_serial;

		private static bool m_UASLiteLicense;

		private static string m_serialNumber;
		private static string m_UASLiteLicenseNumber;
		private string m_fullFileName = string.Empty;

		/// <summary>
		/// Constructs LicenseLogic.
		/// </summary>
		public LicenseLogic()
		{
            // The default constructor runs a full check at once, so the static state is current as
            // soon as an instance exists.
            CheckForValidLicence();
		}

		/// <summary>
		/// Constructs LicenseLogic.
		/// Licence check depends on passed value (true - check, false - don't check).
		/// </summary>
		public LicenseLogic(bool checkLicence)
		{
			if (checkLicence)
			{
				CheckForValidLicence();
			}
		}

		/// <summary>
		/// Constructs LicenseLogic with full filename path.
		/// </summary>
		public LicenseLogic(string fullFileName)
		{
			m_fullFileName = fullFileName;
            CheckForValidLicence();
		}

		public bool CheckActiveLicence()
		{
			return LicenseLogic.m_UASLiteLicense;		
		}
		
		public bool CheckForValidLicence()
		{
            // Resetting the flag first means any early return or exception below leaves the
            // licence inactive.
            m_UASLiteLicense = false;
            
            try
            {
                //load info for licence validation
                int serial = 0;
                int hwc = 0;
                int hwc_2 = 0;
                long licence = 0;

                LicenseEncrypt encr = new LicenseEncrypt();
                LicenseInfo licInfo = new LicenseInfo();

                XML.XMLLicenseInfo the_xmlDoc;

                if (m_fullFileName != string.Empty)
                {
                    the_xmlDoc = new XML.XMLLicenseInfo(m_fullFileName);
                }
                else
                {
                    the_xmlDoc = new XML.XMLLicenseInfo();
                }

                the_xmlDoc.OpenDocument();

                the_xmlDoc.LoadLicenceParameters(ref licInfo);

                // In effect, a hardware code shorter than six characters rejects the licence, and
                // the serial check below works the same way. A null value throws and is caught by
                // the outer handler, which also leaves the licence inactive.
                if ((licInfo.p_HardwareCode.Length < 6) && (licInfo.p_HardwareCode.Length <= 9))
                {
                    return false;
                }

                if ((licInfo.p_SerialNr.Length < 6) && (licInfo.p_SerialNr.Length <= 9))
                {
                    return false;
                }

                // convert data to integers
                serial = Convert.ToInt32(licInfo.p_SerialNr);

                // The serial is stored before the hardware comparison, so p_Serial and
                // p_SerialNumber hold it even when the licence then fails.
                m_serial = serial;
                m_serialNumber = serial.ToString();
                hwc = Convert.ToInt32(licInfo.p_HardwareCode);

                // Generates a unique hardware code (integer)
                LicenseEncrypt em = new LicenseEncrypt();

                em.GenerateHardwareCode(out hwc_2);

                //Check if hardware code is correct
                if (hwc_2 == hwc)
                {
                    //check if licence is valid

                    try
                    {
                        // Failures while loading or parsing the licence number are swallowed
                        // without logging, and the flag stays false.
                        the_xmlDoc.LoadUASLiteLicenceParameters(ref licInfo);

                        licence = Convert.ToInt64(licInfo.p_UASLiteLicenseNr);
                        m_UASLiteLicense = encr.VerifyUASLiteLicenceCode(serial, hwc, licence);

                        if (m_UASLiteLicense == true)
                        {
                            m_UASLiteLicenseNumber = licence.ToString();
                        }
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during license check: " + e.Message, Log.Level.Error);
                // The SplashLicence level carries the licence status text. It is "Unknown license"
                // on an exception and "UAS Lite license" on success.
                Log.Instance.LogMsg("Unknown license", Log.Level.SplashLicence);
            }

			if (LicenseLogic.m_UASLiteLicense == true)
				Log.Instance.LogMsg("UAS Lite license" , Log.Level.SplashLicence);

			return m_UASLiteLicense;
		}

		/// <summary>
		/// Unlike the other loaders, this has no try block, so file or parse errors reach the
		/// caller.
		/// </summary>
		public void LoadUserInfo(ref string username, ref string  company)
		{
			XML.XMLLicenseInfo the_xmlDoc = new XML.XMLLicenseInfo();
			
			LicenseInfo licInfo = new LicenseInfo();
			the_xmlDoc.OpenDocument();
			the_xmlDoc.LoadLicenceParameters(ref licInfo);	
			username = licInfo.p_Username;
			company = licInfo.p_Company;
		}

		/// <summary>
		/// Prefers the company name, then the user name. It returns "" when both are empty or when
		/// loading fails.
		/// </summary>
		public string LoadUserLicenceString()
		{
			string userLicenceString = string.Empty;

			try
			{

				XML.XMLLicenseInfo the_xmlDoc = new XML.XMLLicenseInfo();
				LicenseInfo licInfo = new LicenseInfo();
				the_xmlDoc.OpenDocument();
				the_xmlDoc.LoadLicenceParameters(ref licInfo);

                if (licInfo.p_Company.Length > 0)
					return licInfo.p_Company;

				if (licInfo.p_Username.Length > 0)
					return licInfo.p_Username;

			}
			catch (Exception e)
			{
				Log.Instance.LogMsg("Could not load user licence information: " + e.Message, Log.Level.Warning);
			}
			return userLicenceString;
		}

		/// <summary>
		/// Returns null if the component cannot be unlocked or if decryption throws. Otherwise it
		/// returns the plaintext.
		/// </summary>
		public string Decrypt(string txt_Encrypted)
		{
			string retStr = null;

			try
			{
				Chilkat.Crypt2 crypt = new Chilkat.Crypt2();

				bool success = crypt.UnlockComponent("CHILKAT_UNLOCK_CODE");
				if (success != true)
				{

					Log.Instance.LogMsg("Crypt component unlock failed", Log.Level.Error);
					return null;
				}

				// The input is expected as hex and is decrypted as AES-256 in CBC mode. The IV and
				// key are both taken from ASCII strings.
				crypt.CryptAlgorithm = "aes";
				crypt.CipherMode = "cbc";
				crypt.KeyLength = 256;
				crypt.PaddingScheme = 3;
				crypt.EncodingMode = "hex";

				string ivStr = "1234567890123456";
				crypt.SetEncodedIV(ivStr, "ascii");

				string keyStr = "REPLACE_WITH_32_CHAR_AES_KEY_000";
				crypt.SetEncodedKey(keyStr, "ascii");

				// Decrypt the previously encrypted string
				retStr = crypt.DecryptStringENC(txt_Encrypted);
					
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error decrypting Auth XML file: " + ex.Message, Log.Level.Error);
			}

			return retStr;
		}

		/// <summary>
		/// The setter lets other code overwrite the shared flag without running a check.
		/// </summary>
		public static bool p_UASLiteLicense
		{
            get { return LicenseLogic.m_UASLiteLicense; }
			set { LicenseLogic.m_UASLiteLicense = value; }
		}
		
		public static int p_Serial
		{
			get {return m_serial;}
		}
	
		public static string p_SerialNumber
		{
			get { return LicenseLogic.m_serialNumber; }
		}

		public static string p_UASLiteLicenseNumber
		{
			get { return LicenseLogic.m_UASLiteLicenseNumber; }
		}
	}
}
