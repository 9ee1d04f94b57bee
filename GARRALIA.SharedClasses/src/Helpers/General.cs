using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using GARRALIA.SharedClasses.Enums;
using System.Diagnostics;

namespace GARRALIA.SharedClasses.Helpers
{
    public static class General
    {
        private static System.Configuration.Configuration _appConfig_ = null;
        private static string appName_;

        /// <summary>
        /// Set the application name to use with options and unregister
        /// </summary>
        public static void SetAppName(string app_Name)
        {
            appName_ = app_Name;
        }

        /// <summary>
        /// Function to retrieve App settings from the app.config
        /// </summary>
        /// <param name="_key">The App settings to retrieve (as a key)</param>
        /// <param name="appConfig_">optionnal application config</param>
        public static string GetAppSetting(string _key, System.Configuration.Configuration appConfig_ = null)
        {
            // The configuration opened here belongs to the assembly containing this class, not the
            // entry executable. It is opened only once and then cached in _appConfig_.
            if (appConfig_ == null && _appConfig_ == null) appConfig_ = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // A configuration passed by the caller replaces the cache, so every later call without
            // an argument reads from that configuration instead.
            _appConfig_ = (appConfig_ != null) ? appConfig_ : _appConfig_;

            // A missing key returns an empty string rather than null, so callers cannot tell an
            // absent key from an empty value.
            if (_appConfig_.AppSettings.Settings.AllKeys.Contains(_key))
                return _appConfig_.AppSettings.Settings[_key].Value;
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This method returns the AllUsers (public) folder
        /// </summary>
        /// <returns></returns>
        public static string GetAllUsersPublicFolder()
        {
            // A major version above 5 means Vista or later, where %PUBLIC% exists. Older systems
            // fall back to the all-users profile.
            if (System.Environment.OSVersion.Version.Major > 5)
            { return System.Environment.ExpandEnvironmentVariables("%PUBLIC%"); }
            else { return System.Environment.ExpandEnvironmentVariables("%ALLUSERSPROFILE%"); }
        }

        public static string GetSaveStorageFolder(string appname = null)
        {
            // When appname is null, the folder is named after the entry assembly. GetEntryAssembly
            // can be null when called from unmanaged hosts.
            string _appName = appname != null ? appname : System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            // The returned path always ends with a backslash. Callers such as CreateLogFolder
            // append "Log" directly, and that relies on this trailing separator.
            return GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\" + _appName + "\\";
        }

        public static void CreateSaveStorageFolder(string appName = null)
        {
            string saveStorageFolder = appName != null ? GetSaveStorageFolder(appName) : GetSaveStorageFolder();
            if (!Directory.Exists(saveStorageFolder))
                Directory.CreateDirectory(saveStorageFolder);
        }
        public static string GetSignaturesFolder()
        {
            return Path.Combine(GetSaveStorageFolder(),"Signatures");
        }

        public static string GetLogFolder(string appName = null)
        {
            return Path.Combine(appName != null ? GetSaveStorageFolder(appName) : GetSaveStorageFolder(),"Log");
        }

        /// <summary>
        /// Method to create the application log folder
        /// </summary>
        public static void CreateLogFolder()
        {
            try
            {
                // String concatenation gives the same folder as GetLogFolder() only because
                // GetSaveStorageFolder ends in a backslash.
                string logFolder = General.GetSaveStorageFolder() + "Log";
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }
            }
            catch (Exception exp)
            {
                // Rethrowing with "throw exp" resets the stack trace to this line.
                throw exp;
            }
        }

        /// <summary>
        /// Method to retrieve the application version as an integer
        /// </summary>
        public static long GetAppVersion(System.Version version = null)
        {
            StringBuilder versionToInt32 = new StringBuilder();
            // With no argument, this uses the version of the assembly containing this class, not
            // the entry application.
            System.Version ClientVersion = (version != default(System.Version)) ? version : System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            versionToInt32.Append(ClientVersion.Major.ToString());
            versionToInt32.Append(ClientVersion.Minor.ToString().PadLeft(2, '0'));
            // A version given with two or three parts has -1 for the missing ones; they count as 0.
            versionToInt32.Append(Math.Max(0, ClientVersion.Build).ToString().PadLeft(4, '0'));
            versionToInt32.Append(Math.Max(0, ClientVersion.Revision).ToString().PadLeft(2, '0'));

            // A long holds the digit string also for a major of 22 or more, which exceeds
            // int.MaxValue (2147483647).
            return Convert.ToInt64(versionToInt32.ToString());
        }


        public static string VersionToString(long Version)
        {
            string res = string.Empty;

            string initStr = Version.ToString();
            if (initStr.Length < 9) initStr = initStr.PadLeft(9, '0'.ToString().ToCharArray()[0]);
            Regex regex = new Regex(@"\b([0-9]+)([0-9]{2})([0-9]{4})([0-9]{2})\b");
            Match match = regex.Match(initStr);
            // Groups.Count is 5 even when the match fails, so this test is always true. A negative
            // version produces no match, every group's Value is empty, and int.Parse then throws
            // instead of returning "Unknown".
            if (match.Groups.Count.Equals(5))
            {
                res = string.Format("{0}.{1}.{2}.{3}", int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value),
                            int.Parse(match.Groups[3].Value), int.Parse(match.Groups[4].Value));
            }
            else
            {
                res = "Unknown";
            }
            return res;
        }



        /// <summary>
        /// Get actual date/time in this format yyyy-MM-dd_HH-mm-ss-fff
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // The format sorts lexically in chronological order and avoids characters that are
            // invalid in file names.
            return DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
        }

        /// <summary>
        /// Convert float to database valid float
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static object toDbFloat(float? _value)
        {
            // A null value maps to an empty string, and infinities are clamped to the float range.
            // All other values, including NaN, are returned unchanged.
            if (!_value.HasValue)
                return string.Empty;
            else if (float.IsNegativeInfinity(_value.Value))
                return float.MinValue;
            else if (float.IsPositiveInfinity(_value.Value))
                return float.MaxValue;
            else
                return _value;
        }

        /// <summary>
        /// Convert bool to 1 or 0
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static int toInt(bool _value)
        {
            if (_value)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Convert 1 or 0 to bool
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static bool toBool(string _value)
        {
            // Only "1", "true" and "yes" (case-insensitive) count as true. A null argument throws
            // at ToLower.
            return ((_value == "1") || (_value.ToLower() == "true") || (_value.ToLower() == "yes"));
        }
        
        
        /// <summary>
        /// Method to retrieve OS Version Info as string  info
        /// </summary>
        /// <returns></returns>
        public static string GetOSVersionInfoSummary()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(OSVersionInfo.Name);
            sb.Append(" (" + OSVersionInfo.OSBitNum + " BIT)");
            sb.Append(" " + OSVersionInfo.Edition);
            if (OSVersionInfo.ServicePack != string.Empty) sb.Append(", " + OSVersionInfo.ServicePack);
            sb.Append(" (" + OSVersionInfo.VersionString + ")");

            return sb.ToString();
        }


        public static string GetCheckerUpdateFolder()
        {
            return Path.Combine(GetUpdateFolder(), "GARRALIAChecker");
        }

        public static string GetRAPsodyBoxUpdateFolder(SoftwareCode softwareCode = SoftwareCode.UPDATE)
        {
            // For RAPSODYBOX, the result is the update folder of the "SDTRAPsodyBox" storage
            // folder itself. For any other code, it is a "SDTRAPsodyBox" subfolder inside the
            // current application's update folder.
            string rbPath = softwareCode == SoftwareCode.RAPSODYBOX ? string.Empty : "SDTRAPsodyBox";
            return Path.Combine(softwareCode == SoftwareCode.RAPSODYBOX ? General.GetUpdateFolder("SDTRAPsodyBox") : General.GetUpdateFolder(), rbPath);
        }

        /// <summary>
        /// Method to create the checker update folder
        /// </summary>
        public static void CreateCheckerUpdateFolder()
        {
            try
            {
                // This builds the same path as GetCheckerUpdateFolder.
                string updateFolder = General.GetUpdateFolder() + "\\GARRALIAChecker";
                if (!Directory.Exists(updateFolder))
                {
                    Directory.CreateDirectory(updateFolder);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Method to create the application Update folder
        /// </summary>
        public static void CreateUpdateFolder(string appName = null)
        {
            try
            {
                string updateFolder = (appName == null ? General.GetSaveStorageFolder() : General.GetSaveStorageFolder(appName)) + "Update";
                if (!Directory.Exists(updateFolder))
                {
                    Directory.CreateDirectory(updateFolder);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Method to create the application Resources folder
        /// </summary>
        public static void CreateResourcesFolder(string appName = null)
        {
            try
            {
                string ressourceFolder = (appName == null ? General.GetSaveStorageFolder() : General.GetSaveStorageFolder(appName)) + "Resources";
                if (!Directory.Exists(ressourceFolder))
                {
                    Directory.CreateDirectory(ressourceFolder);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Method to retrieve the application Update folder
        /// </summary>
        public static string GetUpdateFolder(string appName = null)
        {
            return Path.Combine(appName == null ? General.GetSaveStorageFolder() : General.GetSaveStorageFolder(appName), "Update");
        }

        /// <summary>
        /// Method to retrieve the application Resources folder
        /// </summary>
        public static string GetResourcesFolder(string appName = null)
        {
            return Path.Combine(appName == null ? General.GetSaveStorageFolder() : General.GetSaveStorageFolder(appName), "Resources");
        }

        /// <summary>
        /// Method to copy GARRALIAChecker to the local BIN folder
        /// </summary>
        public static void CreateGARRALIACheckerInBin()
        {
            try
            {
                /// Copy the new updater executable to the local path
                string baseFolder = System.AppDomain.CurrentDomain.BaseDirectory;
                /// Litterals
                string projectName = "GARRALIADynamicUpdate";
                /// Find out the project path
                int size = baseFolder.LastIndexOf(projectName);
                string source = string.Empty;
                // When the project name is not found in the base directory, source stays empty,
                // and Directory.GetFiles below throws. The catch only writes the message to the
                // console.
                if (size != -1)
                    source = Path.Combine(baseFolder.Substring(0, size + projectName.Length), @"Resources\GARRALIAChecker");

                if (!Directory.Exists(baseFolder + @"Resources\GARRALIAChecker"))
                    Directory.CreateDirectory(baseFolder + @"Resources\GARRALIAChecker");
                string[] fileList = Directory.GetFiles(source, "*.*", SearchOption.AllDirectories);
                foreach (string file in fileList)
                    File.Copy(file, file.Replace(source, Path.Combine(baseFolder, @"Resources\GARRALIAChecker")), true);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Return the application name
        /// </summary>
        /// <returns></returns>
        public static string GetAppName()
        {
            string appName = string.Empty;
            /// Find the appname in the appConfig_
            appName = GetAppSetting("APPNAME", _appConfig_);
            /// if the app name is not defined in the appConfig_ then use the method appname to retrieve it automaticly
            if (appName == string.Empty) appName = appName_;
            /// Return the application name
            return appName;
        }

        public static string GetMD5Hash(string input)
        {
            // Use input string to calculate MD5 hash
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            inputBytes = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            foreach (byte b in inputBytes)
            {
                // The "x2" format already produces lowercase hex, giving 32 characters for the
                // 16-byte MD5 digest.
                sb.Append(b.ToString("x2").ToLower());
            }
            var result = sb.ToString();
            return result;
        }
        /// <summary>
        ///     Read wave file and play to output device
        /// </summary>
        /// <param name="_file"></param>
        public static void PlayWaveFile(Stream _file)
        {
            try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer();
                player.Stream = _file;
                // Play is asynchronous, and the player is disposed immediately afterwards. Any
                // exception, such as a missing file or an invalid wave format, is silently
                // ignored.
                player.Play();
                player.Dispose();
            }
            catch { }
        }
        /// <summary>
        ///     Read wave file and play to output device
        /// </summary>
        /// <param name="_fileLocation"></param>
        public static void PlayWaveFile(string _fileLocation)
        {
            try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer();
                player.SoundLocation = _fileLocation;
                player.Play();
                player.Dispose();
            }
            catch { }
        }

        /// <summary>
        ///     Check if Adress IP is reachable 
        /// </summary>
        /// <param name="_address"></param>
        /// <returns></returns>
        public static System.Net.NetworkInformation.PingReply Ping(string _address)
        {
            System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
            options.DontFragment = true;
            // Create a buffer of 32 bytes of data to be transmitted.
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            int timeout = 1000;
            // This sends 32 bytes with DontFragment set and a 1000 ms timeout. An unresolvable
            // host throws a PingException instead of returning a reply.
            System.Net.NetworkInformation.PingReply reply = pingSender.Send(_address, timeout, buffer, options);
            return reply;
        }

        /// <summary>
        /// Method to create dateTimeString for files
        /// </summary>
        /// <returns></returns>
        public static string GetDateTimeStringForFile()
        {
            string time;
            DateTime todayDate = DateTime.Now;
            // This produces names like 2024-01-05_09h07m03s, using two-digit zero-padded fields
            // without milliseconds.
            time = string.Format("{0}-{1,2:00}-{2,2:00}_{3,2:00}h{4,2:00}m{5,2:00}s",
                todayDate.Year, todayDate.Month, todayDate.Day, todayDate.Hour, todayDate.Minute, todayDate.Second);

            return time;

        }

        /// <summary>
        /// Method to retrieve the last version available for T-SONIC9
        /// </summary>
        /// <returns></returns>
        public static string GetLastTSonic9BLEVersion()
        {
            string updateFolder = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory + "Resources\\T-Sonic9" });
            string version = string.Empty;
            if (Directory.Exists(updateFolder))
            {

                string[] files = Directory.GetFiles(updateFolder, "*.bru");
                if (files.Count() > 0)
                {

                    System.Version lastVersion = new System.Version();
                    /// Finf the last version
                    for (int j = 0; j < files.Length; j++)
                    {
                        string[] fileNames = Path.GetFileName(files[j]).Split('-');
                        // Split always returns at least one element, so this test never fails.
                        if (fileNames.Count() > 0)
                        {
                            // The file name part before the first '-' must parse as a
                            // System.Version, otherwise this throws. The starting value of 0.0
                            // means any parsed version replaces it.
                            System.Version currentfileVersion = new System.Version(fileNames[0]);
                            if (currentfileVersion > lastVersion)
                            {
                                version = fileNames[0];
                                lastVersion = currentfileVersion;
                            }
                        }
                    }
                }
            }
            return version;
        }
        /// <summary>
        /// Method to retrieve the last version available for GARRALIA-340
        /// </summary>
        /// <returns></returns>
        public static string GetLastGARRALIA340BLEVersion()
        {
            string updateFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Update";
            if (Directory.Exists(updateFolder))
            {
                string[] files = Directory.GetFiles(updateFolder, "*.bru");
                if (files.Count() > 0)
                {
                    // Only the first .bru file in enumeration order is used, with no version
                    // comparison.
                    string[] fileNames = Path.GetFileName(files[0]).Split('-');
                    if (fileNames.Count() > 0) return fileNames[0];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Method to update the bluetooth firwmawre
        /// </summary>
        public static void StartBluetoothUpdate(DeviceFamilyType devFamilyType)
        {
            /// Litterals
            string folder = string.Empty;
            Process p = new Process();
            if (devFamilyType == DeviceFamilyType.TSONIC9)
                folder = "Resources\\T-Sonic9";
            else if (devFamilyType == DeviceFamilyType.GARRALIA340)
                folder = "\\Update";
            if (folder != string.Empty)
            {
                /// Set the firmware folder as the startup folder
                p.StartInfo.WorkingDirectory = Path.Combine(new string[] { AppDomain.CurrentDomain.BaseDirectory + folder });
                /// execute de bu file
                p.StartInfo.FileName = "nBP.exe";
                /// Start the bp file update"
                try
                {
                    // This blocks the calling thread until nBP.exe exits. The executable is looked
                    // up relative to the working directory set above.
                    p.Start(); p.WaitForExit();
                }
                catch (Exception exp)
                {
                    throw exp;
                }


            }
        }
        

        /// <summary>
        /// Method to check if > bin > Debug is in the path and modify it
        /// </summary>
        /// <returns></returns>
        public static string GetFolderInProject(string currentDomain, string pathFolder)
        {
            string projectName = "RapsodyBox";
            // When the path contains "RapsodyBox", it is cut right after the last occurrence and
            // pathFolder is appended there. Otherwise pathFolder is appended to the whole path.
            if (currentDomain.Contains("RapsodyBox"))
            {
                int size = currentDomain.LastIndexOf("RapsodyBox");
                if (size != -1)
                {
                    currentDomain = currentDomain.Substring(0, size + projectName.Length) + "\\" + pathFolder;
                }
            }
            else
                currentDomain = currentDomain + "\\" + pathFolder;
            return currentDomain;
        }
        /// <summary>
        /// With appName null, this overload and the parameterless CreateLogFolder make a call
        /// without arguments resolve to the parameterless one.
        /// </summary>
        public static void CreateLogFolder(string appName = null)
        {
            try
            {
                string logFolder = (appName == null ? General.GetSaveStorageFolder() : General.GetSaveStorageFolder(appName)) + "Log";
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}
