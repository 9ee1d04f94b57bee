using System.Collections.Generic;
using Microsoft.Win32;

namespace WebserviceInterface.Helpers
{
    /// <summary>
    /// The .NET Framework versions installed on this machine, as the update request reports them.
    /// </summary>
    public static class DotNetVersionInfo
    {
        /// <summary>
        /// Reads the NDP setup keys; version 4 keeps its number in the Full subkey. Empty when the
        /// keys are absent (e.g. outside Windows).
        /// </summary>
        public static List<string> GetInstalledDotNetFrameworks()
        {
            List<string> versions = new List<string>();
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"))
            {
                if (ndpKey == null)
                {
                    return versions;
                }
                foreach (string keyName in ndpKey.GetSubKeyNames())
                {
                    using (RegistryKey versionKey = ndpKey.OpenSubKey(keyName))
                    using (RegistryKey fullKey = versionKey.OpenSubKey("Full"))
                    {
                        object version = versionKey.GetValue("Version") ?? fullKey?.GetValue("Version");
                        if (keyName.StartsWith("v") && (version != null))
                        {
                            versions.Add(version.ToString());
                        }
                    }
                }
            }
            return versions;
        }
    }
}
