/*
 * Re-checks the licence on a one-shot timer while the application runs, and exits the application
 * if the check fails. The first check runs ten minutes after construction. Each check then
 * schedules the next after a random one to ten minutes. Validation follows the same steps as
 * LicenseLogic, but uses the Recheck classes, always reads XMLLicenseInfoRecheck's default file,
 * and tests for null fields. Results live in static fields.
 */
using System;
using UltraWave_Suite.Base_Classes.License;
using System.Threading;


namespace UltraWave_Suite.Base_Classes.License
{
	/// <summary>
	/// Summary description for LicenseLogicReCheck.
	/// </summary>
	internal class LicenseLogicReCheck
	{
		private static int m_serial;
		private static bool m_UASLiteLicense;
		/// <summary>
		/// The timer is static, so constructing another instance replaces the reference that
		/// CheckEvent and DisposeTimer act on.
		/// </summary>
		private static System.Threading.Timer timer;  

		
		#region Public functions

		public LicenseLogicReCheck()
		{
			// The period is Timeout.Infinite, so the timer fires once. CheckEvent has to schedule
			// each following check itself.
			timer = new Timer(new TimerCallback(CheckEvent), null, 10 * 60000, Timeout.Infinite);
		}	
	
		public void CheckEvent(Object obj)
		{
			if (!this.CheckForValidLicence())
            {
                Log.Instance.LogMsg("!!! Invalid license !!!", Log.Level.Verbose);

                // The method carries on after requesting the exit and still schedules the next
                // check.
                System.Windows.Forms.Application.Exit();
            }

            // t is 0 to 9, so the next delay is 60000 + 60000*t ms. For example, t = 4 gives
            // 300000 ms, which is five minutes, so delays range from one to ten minutes.
            int t = (new Random()).Next(10);

            TimerCallback cb = new TimerCallback(CheckEvent);
            // The old timer is disposed from inside its own callback before the replacement is
            // assigned to the shared field.
            timer.Dispose();

            timer = new Timer(cb, null, 60000 + 60000 * t, Timeout.Infinite);
		}

		public void DisposeTimer()
		{
			if (timer != null)
				timer.Dispose();
		}

		public bool CheckActiveLicence()
		{
			return LicenseLogicReCheck.m_UASLiteLicense;
		}

		public bool CheckForValidLicence()
		{
            m_UASLiteLicense = false;

            try
            {
                //load info for licence validation
                int serial = 0;
                int hwc = 0;
                int hwc_2 = 0;
                long licence = 0;

                LicenseEncryptRecheck encr = new LicenseEncryptRecheck();
                LicenseInfoRecheck licInfo = new LicenseInfoRecheck();

                XML.XMLLicenseInfoRecheck the_xmlDoc = new XML.XMLLicenseInfoRecheck();
                the_xmlDoc.OpenDocument();

                the_xmlDoc.LoadLicenceParameters(ref licInfo);

                // && binds tighter than ||, so a null hardware code or one shorter than six
                // characters returns false.
                if ((licInfo.p_HardwareCode == null) || (licInfo.p_HardwareCode.Length < 6) && (licInfo.p_HardwareCode.Length <= 9))
                {
                    return false;
                }

                if ((licInfo.p_SerialNr == null) || (licInfo.p_SerialNr.Length < 6) && (licInfo.p_SerialNr.Length <= 9))
                {
                    return false;
                }

                // convert data to integers
                serial = Convert.ToInt32(licInfo.p_SerialNr);

                m_serial = serial;
                hwc = Convert.ToInt32(licInfo.p_HardwareCode);

                // Generates a unique hardware code (integer)
                LicenseEncryptRecheck em = new LicenseEncryptRecheck();

                em.GenerateHardwareCode(out hwc_2);

                //Check if hardware code is correct
                if (hwc_2 == hwc)
                {
                    //check if licence is valid

                    try
                    {
                        the_xmlDoc.LoadUASLiteLicenceParameters(ref licInfo);

                        licence = Convert.ToInt64(licInfo.p_UASLiteLicenseNr);
                       	// Any failure here is swallowed silently, leaving the flag false, and the
                       	// timer callback then exits the application.
                       	m_UASLiteLicense = encr.VerifyUASLiteLicenceCode(serial, hwc, licence);
                	}
				    catch{}
                }
            }
            catch (Exception e)
            {
                // Unlike LicenseLogic, this writes nothing at the splash level.
                Log.Instance.LogMsg("Error during licence check: " + e.Message, Log.Level.Error);
            }

			return m_UASLiteLicense;
		}

		public void LoadUserInfo(ref string username, ref string  company)
		{
			XML.XMLLicenseInfoRecheck the_xmlDoc = new XML.XMLLicenseInfoRecheck();
			
			LicenseInfoRecheck licInfo = new LicenseInfoRecheck();
			the_xmlDoc.OpenDocument();
			the_xmlDoc.LoadLicenceParameters(ref licInfo);	
			username = licInfo.p_Username;
			company = licInfo.p_Company;
		}

		public string LoadUserLicenceString()
		{
			string userLicenceString = string.Empty;

			try
			{

				XML.XMLLicenseInfoRecheck the_xmlDoc = new XML.XMLLicenseInfoRecheck();
				LicenseInfoRecheck licInfo = new LicenseInfoRecheck();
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

		#endregion		

		#region Properties

		/// <summary>
		/// Read-only, unlike LicenseLogic.p_UASLiteLicense. Only CheckForValidLicence changes this
		/// flag.
		/// </summary>
		public static bool p_UASLiteLicence
		{
			get { return LicenseLogicReCheck.m_UASLiteLicense; }
		}

		public static int p_Serial
		{
			get { return m_serial; }
		}

		#endregion

	}

}
