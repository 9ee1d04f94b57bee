/*
 * Holds start-up settings: a culture id that is null until set, a user name that starts empty, and
 * a device emulator flag kept as text, starting as "False".
 */
using System;

namespace UltraWave_Suite.Base_Classes
{
    public class StartConfig
    {
        private int? _CultureID = null;

        public int? CultureID
        { get { return _CultureID; } set { _CultureID = value; } }

        public String UserName
        { get { return _UserName; } set { _UserName = value; } }

        public String GARRALIADeviceEmulator
        { get { return _GARRALIADeviceEmulator; } set { _GARRALIADeviceEmulator = value; } }


        private String _UserName = String.Empty;
        private String _GARRALIADeviceEmulator = Boolean.FalseString;
    }
}
