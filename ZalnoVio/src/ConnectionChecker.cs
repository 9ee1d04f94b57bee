/*
 * Queries WMI for USB Plug and Play entities whose device ID matches either of two vendor/product
 * patterns, and reports what it finds in a ConnectionCheckResponse. Check runs the entity scan
 * first and then, if asked, a signed-driver query. It turns any exception into an ERROR status
 * with the exception attached, so it never throws to the caller. The response is passed by ref
 * through the private steps, and each step moves its CheckStage forward: CHECK_STARTED, then
 * CONNECTION_CHECKED, and CHECK_ENDED only when the driver query returns a row.
 */
using ZalnoVio.Classes;
using ZalnoVio.Enums;
using System;
using System.Linq;
using System.Management;

namespace ZalnoVio
{
    /// <summary>
    /// Class responsible for triggering a connection check
    /// </summary>
    public static class ConnectionChecker
    {
        /// <summary>
        /// Main methode to trigger a connecteion check 
        /// </summary>
        /// <returns>The connection check response</returns>
        public static ConnectionCheckResponse Check()
        {
            // Both options are off, so only the entity scan runs; the driver query is skipped even
            // when nothing is connected.
            return Check(false, false);
        }

        /// <summary>
        /// Main methode to trigger a connecteion check 
        /// </summary>
        ///<param name="doGetDriverVersionDetails">If true, the driver version is also checked</param>
        /// <returns>The connection check response</returns>
        public static ConnectionCheckResponse Check(bool doGetDriverVersionDetails, bool doCheckDriverIfNoDeviceFound)
        {
            ConnectionCheckResponse checkResponse = new ConnectionCheckResponse();
            checkResponse.CheckStage = CheckStage.CHECK_STARTED;

            try
            {
                checkConnection(ref checkResponse);
                // The driver query runs when asked for outright, or when asked for only as a
                // fallback and the scan found no matching entity. For example, (false, true) with
                // nothing attached runs it, while (false, true) with a device attached skips it.
                if ((doGetDriverVersionDetails) || (doCheckDriverIfNoDeviceFound && checkResponse.ConnectionStatus == ConnectionStatus.NOT_CONNECTED))
                {
                    checkVersionDetails(ref checkResponse);
                }
                // SUCCESS means the queries finished without throwing, not that a device was
                // found; ConnectionStatus and DriverStatus carry that.
                checkResponse.CheckStatus = CheckStatus.SUCCESS;
            }
            catch (Exception ex)
            {
                // Any exception from either query lands here, and CheckStage then shows how far
                // the check got before it failed.
                checkResponse.CheckStatus = CheckStatus.ERROR;
                checkResponse.CheckException = ex;
            }

            return checkResponse;
        }

        private static void checkConnection(ref ConnectionCheckResponse checkResponse)
        {
            // These defaults are set before the scan so that an empty result leaves NOT_CONNECTED
            // and NOT_FOUND.
            checkResponse.ConnectionStatus = ConnectionStatus.NOT_CONNECTED;
            checkResponse.DriverStatus = DriverStatus.NOT_FOUND;


            // The doubled backslashes in the C# string reach WQL as an escaped backslash, and the
            // trailing % lets any suffix follow the product ID.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name,PNPDeviceID, HardwareID FROM Win32_PnPEntity WHERE PNPDeviceID LIKE 'USB\\\\VID_0525&PID_A4A2%' OR PNPDeviceID LIKE 'USB\\\\VID_0525&PID_9901%'"))
            {
                // With Rewindable false, the result is forward-only and can be enumerated just
                // once.
                searcher.Options.ReturnImmediately = true;
                searcher.Options.Rewindable = false;
                searcher.Options.EnumerateDeep = false;
                searcher.Options.EnsureLocatable = false;



                foreach (ManagementObject usbDevice in searcher.Get())
                {
                    string name = string.Empty;
                    string pnpDeviceId = string.Empty;
                    string deviceId = string.Empty;


                    // Any matching entity sets CONNECTED, even one that is then classed as an
                    // unstable driver.
                    checkResponse.ConnectionStatus = ConnectionStatus.CONNECTED;

                    if (usbDevice["Name"] != null)
                    {
                        name = usbDevice["Name"].ToString();
                    }
                    if (usbDevice["PNPDeviceID"] != null)
                    {
                        pnpDeviceId = usbDevice["PNPDeviceID"].ToString();
                    }
                    if (usbDevice["HardwareID"] != null)
                    {
                        // Only the first hardware ID is kept; the cast requires the property to
                        // hold a string array.
                        deviceId = ((string[])usbDevice["HardwareID"]).ElementAt(0).ToString();
                    }

                    // A name without the prefix marks the driver as unstable and stops the loop.
                    // Devices recorded before it stay in the response, but devices after it are
                    // never read.
                    if (name.StartsWith("GARRALIA2xx"))
                    {
                        checkResponse.AddDevice(name, pnpDeviceId, deviceId);
                    }
                    else
                    {
                        checkResponse.DriverStatus = DriverStatus.UNSTABLE_DRIVER;
                        break;
                    }

                }
            }

            // Reached only when the scan did not throw.
            checkResponse.CheckStage = CheckStage.CONNECTION_CHECKED;
        }

        private static void checkVersionDetails(ref ConnectionCheckResponse checkResponse)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Description,DeviceID,DeviceName,DriverDate,DriverProviderName,DriverVersion,HardWareID,InfName,Manufacturer FROM Win32_PnPSignedDriver WHERE DeviceID IS NOT NULL AND (DeviceID LIKE 'USB\\\\VID_0525&PID_A4A2%' OR DeviceID LIKE 'USB\\\\VID_0525&PID_9901%')"))
            {
                // The body returns on the first row, so this only tests whether any signed-driver
                // row matches; none of the selected columns are read. With no row, CheckStage
                // stays CONNECTION_CHECKED.
                foreach (ManagementObject driver in searcher.Get())
                {
                    checkResponse.CheckStage = CheckStage.CHECK_ENDED;
                    return;

                }

            }
        }
    }
}
