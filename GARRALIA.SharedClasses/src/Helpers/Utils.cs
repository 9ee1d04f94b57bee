using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses.Helpers
{
    public static class Utils
    {
        // GARRALIA Tool Management Unique Code for running only one instance of this program
        public const string GARRALIA_TOOL_MANAGEMENT_UNIQUE_CODE = "{A70BC2FC-5BAF-4241-9B62-5B81059C770A}";

        // GARRALIA Tool Updater Unique Code for running only one instance of this program
        public const string GARRALIA_UPDATER_UNIQUE_CODE = "{6A1F833E-7860-46F8-8DBD-FD7BBA3F7084}";

        public const string MANAGEMENTOBJECT_NAME              = "CP210";
        public const string GARRALIA340CHARGER_RS485MODULE_NAME     = "USB-SERIAL CH340";
        public const string GARRALIA2XX_IP_ADDRESS                  = "192.168.200.1";
        public const string GARRALIA340_IP_ADDRESS                  = "192.168.210.1";
        public const string RAPSODYBOX_IP_ADDRESS              = "10.10.10.10";
        /// <summary>
        /// Only the equipment numbers pass SharedMethods.IsDevicePrefixCorrect for their family:
        /// 270990000 gives prefix 270 (GARRALIA2xx), 549999999 gives 549 (CHECKER) and 430999999
        /// gives 430 (RAPSODYBOX). The PCB numbers give 271, 548 and 431, which those checks
        /// reject.
        /// </summary>
        public const int    FACTORY_GARRALIA270_PCB_NO              = 271990000;
        public const int    FACTORY_CHECKER_PCB_NO             = 548999999;
        public const int    FACTORY_RAPSODYBOX_PCB_NO          = 431999999;
        public const int    FACTORY_GARRALIA270_EQUIPMENT_NO        = 270990000;
        public const int    FACTORY_CHECKER_EQUIPMENT_NO       = 549999999;
        public const int    FACTORY_RAPSODYBOX_EQUIPMENT_NO    = 430999999;     
        public const string WAIT_MSG_CALIB                    = "Wait...";
        public const string REPORT_PATH                       = "Reports\\";
        public const string LOG_PATH                          = "Logs\\";
        public const string TEMPLATES_PATH                    = "Templates\\";
        public const int    COMPANY_ID_PRISAVIO                 = 3073;
        public const int    GARRALIA270_US_TEST_FREQUENCY           = 38400;

        /// <summary>
        /// These can be passed as threadName to SharedMethods.StartThread, and
        /// SharedMethods.AbortThread prints the name when it aborts the thread.
        /// </summary>
        public const string CONNECT_THREAD_NAME  = "connectThread";
        public const string SERVER_THREAD_NAME   = "serverThread";
        public const string DATA_THREAD_NAME     = "dataThread";
        public const string ACTIONS_THREAD_NAME  = "actionsThread";
        public const string SAVE_THREAD_NAME     = "saveThread";
        public const string REPORT_THREAD_NAME   = "reportThread";
        public const string TEST_THREAD_NAME     = "testThread";
        public const string CALIBRATION_THREAD_NAME = "calibrationThread";
        
        public const string LEMO_OK       = "OK";
        public const string LEMO_NOK      = "NOK";

        //calibration dates
        public const int DEFAULT_MONTHS_CALIBRATION_VALIDITY = 12;
        /// <summary>
        /// GARRALIA devices use a 15-month validity period instead of the 12-month default above.
        /// </summary>
        public const int DEFAULT_MONTHS_CALIBRATION_VALIDITY_GARRALIA = 15;

        //sinutest calib expiring warning days
        public const int SINUTEST_CALIBRATION_DUE_WARNING_DAYS = 30;
        public const int CURRENT_CENTURY = 2000;

        public static string GetDeviceIPAdresse(DeviceFamilyType deviceFamily)
        {
            if (deviceFamily == DeviceFamilyType.GARRALIA340) return GARRALIA340_IP_ADDRESS;
            else if (deviceFamily == DeviceFamilyType.GARRALIA2xx) return GARRALIA2XX_IP_ADDRESS;
            else if (deviceFamily == DeviceFamilyType.RAPSODYBOX) return RAPSODYBOX_IP_ADDRESS;
            else return "0.0.0.0";
        }

        /// <summary>
        /// GARRALIA340 and GARRALIA2xx share the same user; an empty result means no login is
        /// defined for the family.
        /// </summary>
        public static string GetDeviceUser(DeviceFamilyType deviceFamily)
        {
            if (deviceFamily == DeviceFamilyType.GARRALIA340) return "root";
            else if (deviceFamily == DeviceFamilyType.GARRALIA2xx) return "root";
            else if (deviceFamily == DeviceFamilyType.RAPSODYBOX) return "pi";
            else return string.Empty;
        }

        /// <summary>
        /// Covers the same three families as GetDeviceUser, so a user and password are either both
        /// set or both empty.
        /// </summary>
        public static string GetDevicePwd(DeviceFamilyType deviceFamily)
        {
            if (deviceFamily == DeviceFamilyType.GARRALIA340) return "<device-password>";
            else if (deviceFamily == DeviceFamilyType.GARRALIA2xx) return "<device-password>";
            else if (deviceFamily == DeviceFamilyType.RAPSODYBOX) return "<device-password>";
            else return string.Empty;
        }
        /// <summary>
        /// The GARRALIA2xx family uses the GARRALIA270 factory numbers. Any other family returns 0,
        /// here and in GetFactoryDeviceNo.
        /// </summary>
        public static int GetFactoryPCBNo(DeviceFamilyType deviceFamily)
        {
            int factoryPCBNo = 0;
            switch (deviceFamily)
            {
                case DeviceFamilyType.GARRALIA2xx:
                    factoryPCBNo = FACTORY_GARRALIA270_PCB_NO;
                    break;
                case DeviceFamilyType.RAPSODYBOX:
                    factoryPCBNo = FACTORY_RAPSODYBOX_PCB_NO;
                    break;
                case DeviceFamilyType.CHECKER:
                    factoryPCBNo = FACTORY_CHECKER_PCB_NO;
                    break;
            }
            return factoryPCBNo;
        }

        /// <summary>
        /// Same family set and fallback as GetFactoryPCBNo; the local factoryPCBNo holds the
        /// equipment number here.
        /// </summary>
        public static int GetFactoryDeviceNo(DeviceFamilyType deviceFamily)
        {
            int factoryPCBNo = 0;
            switch (deviceFamily)
            {
                case DeviceFamilyType.GARRALIA2xx:
                    factoryPCBNo = FACTORY_GARRALIA270_EQUIPMENT_NO;
                    break;
                case DeviceFamilyType.RAPSODYBOX:
                    factoryPCBNo = FACTORY_RAPSODYBOX_EQUIPMENT_NO;
                    break;
                case DeviceFamilyType.CHECKER:
                    factoryPCBNo = FACTORY_CHECKER_EQUIPMENT_NO;
                    break;
            }
            return factoryPCBNo;
        }
        /// <summary>
        /// WM_MOUSEFIRST and WM_MOUSELAST bound the Win32 mouse message range, and PM_REMOVE is the
        /// PeekMessage flag that removes a message from the queue.
        /// </summary>
        public const uint WM_MOUSEFIRST = 0x200;
        public const uint WM_MOUSELAST = 0x20D;

        public const int PM_REMOVE = 0x01;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;

        // constants for WM_DEVICECHANGE Parameter of IntPtr
        public const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// DBT_DEVICEARRIVAL and DBT_DEVICEREMOVECOMPLETE tell plug-in from removal, and
        /// DBT_DEVTYP_PORT marks a port device, matching the serial ports listed by
        /// SharedMethods.GetPortsName_Sort.
        /// </summary>
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int DBT_DEVTYP_PORT = 0x3;
    }
}
