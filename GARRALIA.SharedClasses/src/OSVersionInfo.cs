using System;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// The operating system this process runs on, as the update requests and the support summary
    /// report it.
    /// </summary>
    public static class OSVersionInfo
    {
        public static Version Version
        {
            get { return System.Environment.OSVersion.Version; }
        }

        public static string VersionString
        {
            get { return Version.ToString(); }
        }

        /// <summary>
        /// The platform and version, e.g. "Microsoft Windows NT 10.0.19045.0" or "Unix 6.1.0.0".
        /// </summary>
        public static string Name
        {
            get { return System.Environment.OSVersion.VersionString; }
        }

        /// <summary>
        /// The edition is not exposed by the framework outside the registry; empty when unknown.
        /// </summary>
        public static string Edition
        {
            get { return string.Empty; }
        }

        public static string ServicePack
        {
            get { return System.Environment.OSVersion.ServicePack; }
        }

        public static int OSBitNum
        {
            get { return System.Environment.Is64BitOperatingSystem ? 64 : 32; }
        }
    }
}
