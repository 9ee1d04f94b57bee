/*
 * Prepares the shared data folder and a SQLite file path, then hands the real export or import
 * work to a DeviceDataAccess object built in the constructor. The mode passed to the constructor
 * picks the setup: export clears the wave-file folder and any old database file first, while
 * import only makes sure the data folder exists and also passes the device address. Every public
 * member after the constructor reads or writes through _DataAccess, so the constructor must
 * succeed before anything else is used. Failures from the data access layer are rethrown as the
 * project's own exception type, keeping only the message. GetUpdatePackageVersion is static and
 * shares no state with the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Resources;
using System.Reflection;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Device
{
    public class DeviceBusinessLogic
    {
        public enum Modes
        {
            Export,
            Import
        }

        private DeviceDataAccess _DataAccess;
        private string _DataFile;
        /// <summary>
        /// Looks up localized error text from the DeviceStrings resource set in this assembly; used
        /// only when export setup fails.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Static because the instance field initializers below read it, and C# does not let an
        /// instance field initializer read another instance field.
        /// </summary>
        private static string _CompanyLabel = "GARRALIA";
        private string _DataFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UASlite\\Data"; 
        /// <summary>
        /// Subfolder of the data folder; export deletes and recreates it, so anything left in it
        /// from an earlier run is lost.
        /// </summary>
        private string _WaveFileFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UASlite\\Data" + "\\WaveFiles";
        /// <summary>
        /// Points at the same database file that the constructor stores in _DataFile. Both modes
        /// pass this connection string to DeviceDataAccess.
        /// </summary>
        private string _DeviceConnectionString_garralia340 = "Data Source=" + BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UASlite\\Data" + "\\garralia280.db" + ";Version=3;New=True;Compress=True;";
        private string _DeviceIPAddress = "192.168.210.1"; 

        /// <summary>
        /// Setup only returns true or throws, so after this constructor succeeds _DataAccess is
        /// always set. Any failure reaches the caller as GARRALIAException with only the message
        /// kept.
        /// </summary>
        public DeviceBusinessLogic(Modes CurrentMode,string ipAddr)
        {
            try
            {
                _DataFile = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UASlite\\Data" + "\\garralia280.db";
                _DeviceIPAddress = ipAddr;

                // Only the two enum values are handled. Export runs setup first, because setup
                // deletes the old database file that the new export objects will then write.
                if (CurrentMode.Equals(Modes.Export))
                {
                    if (SetupExportEnvironment())
                    {
                        _DataAccess = new DeviceDataAccess(_DeviceConnectionString_garralia340, _WaveFileFolder, _DataFolder);
                        _DataAccess.CreateExportObjects();
                    }
                }
                else if (CurrentMode.Equals(Modes.Import))
                {
                    if (SetupImportEnvironment())
                        _DataAccess = new DeviceDataAccess(_DeviceConnectionString_garralia340, _WaveFileFolder, _DataFolder, _DeviceIPAddress);
                }
            }
            catch (Exception e)
            {
                // The inner exception and its stack trace are not passed on; only e.Message
                // reaches the caller.
                throw new GARRALIAException(e.Message, "DeviceBusinessLogic", "DeviceBusinessLogic(Modes CurrentMode, String ipAddr)");
            }
        }

        public System.Collections.Generic.List<string> CategoryIDs
        {
            get { return _DataAccess.CategoryIDs; }
        }

        /// <summary>
        /// The sqlite source file that will be copied to the device
        /// </summary>
        public string SQLiteFileName
        {
            get { return _DataFile; }
        }

        public string DeviceIPAddress
        {
            get { return _DeviceIPAddress; }
            // Only this field changes and a verbose log line is written. The string already handed
            // to DeviceDataAccess in the constructor is not replaced by this.
            set
            {
                _DeviceIPAddress = value;
                Log.Instance.LogMsg(string.Format("IPaddress of device set to {0} in case of additional wave file transfers.", this._DeviceIPAddress), Log.Level.Verbose);
            }
        }

        public bool ErrorsWarningsOccured
        {
            get { return _DataAccess.ErrorsWarningsOccured; }
        }

        private bool SetupExportEnvironment()
        {
            try
            {
                // CreateDirectory also creates any missing parent folders in the public Documents
                // path.
                if (!Directory.Exists(_DataFolder))
                {
                    Directory.CreateDirectory(_DataFolder);
                }
                if (Directory.Exists(_WaveFileFolder))
                {
                    // The recursive delete removes the whole folder tree, so every export starts
                    // with an empty wave-file folder.
                    Directory.Delete(_WaveFileFolder, true);
                }
                Directory.CreateDirectory(_WaveFileFolder);
                if (File.Exists(_DataFile))
                {
                    File.Delete(_DataFile);
                }
                return true;
            }
            catch (System.FieldAccessException ex)
            {
                Log.Instance.LogMsg("SQLite file error: " + ex.Message, Log.Level.Error);
                // The resource text holds literal backslash-n pairs, which Replace turns into real
                // line breaks. {0} is then filled with the database file path.
                throw new Exception(string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n"), _DataFile));
            }
            catch (System.Exception ex)
            {
                Log.Instance.LogMsg("SQLite folder error: " + ex.Message, Log.Level.Error);
                // Any other failure in this method, such as a folder that can't be created or
                // deleted, is reported with the data folder path instead of the file path.
                throw new Exception(string.Format(_ResManager.GetString("String2", BLShared.CurrentUICulture).Replace("\\n","\n"), _DataFolder));
            }
        }

        private bool SetupImportEnvironment()
        {
            try
            {
                if (!Directory.Exists(_DataFolder))
                {
                    Directory.CreateDirectory(_DataFolder);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error creating wavefile folder : " + e.Message, Log.Level.Error);
                // Rethrown so that the constructor wraps it; the method never returns false.
                throw e;
            }
        }

        public string Statistics
        {
            get { return _DataAccess.Statistics; }
        }

        /// <summary>
        /// Returns true on success. Any failure from ExportData surfaces as GARRALIAException.
        /// </summary>
        public bool Export()
        {
            bool bStatus = false;

            //export begin
            try
            {
                _DataAccess.ExportData();
                bStatus = true;
            }
            catch (System.Exception e)
            {
                bStatus = false;
                throw new GARRALIAException(e.Message, "DeviceBusinessLogic", "Export()");
            }

            //cleanup
            if (!bStatus)
            {
                try
                {
                    if (File.Exists(_DataFile))
                    {
                        File.Delete(_DataFile);
                    }
                    if (Directory.Exists(_WaveFileFolder))
                    {
                        Directory.Delete(_WaveFileFolder, true);
                    }
                }
                catch (System.Exception e)
                {
                    throw new GARRALIAException(e.Message, "DeviceBusinessLogic", "Export()");
                }
            }
            return bStatus;
        }

        public int GetProgressbarMax()
        {
            // Picks the progress bar range to match the branch Import will take: 110 steps when
            // the database has no "asset" table, and 90 when it does.
            if (!_DataAccess.TableExist("asset"))
                return 110;
            else
                return 90;
        }

        public bool Import() 
        {
            try
            {
                // The "asset" table decides which import routine runs; GetProgressbarMax uses the
                // same test.
                if (!_DataAccess.TableExist("asset"))
                {
                    _DataAccess.ImportData();
                }
                else
                {
                    _DataAccess.ImportGARRALIA340Data();
                }
                return true;
            }
            catch (System.Exception e)
            {
                throw new GARRALIAException(e.Message, "DeviceBusinessLogic", "Import()");
            }

        }

        /// <summary>
        /// Reads a type and a version number from the text after the first "#". Both out values
        /// start at 0 and stay at 0 when the text can't be parsed.
        /// </summary>
        public static void GetUpdatePackageVersion(string fileContent, ref int _deviceUpdatePackageType, ref int _deviceUpdatePackageVersion)
        {
            _deviceUpdatePackageType = 0;
            _deviceUpdatePackageVersion = 0;
            try
            {
                int hashPos = fileContent.IndexOf("#");
                // The second test always holds once IndexOf has found a "#", so only the first one
                // filters anything.
                if ((hashPos > -1) && (hashPos < fileContent.Length))
                {
                    string strVersionContent = string.Empty;
                    if (fileContent.Contains("\n"))
                    {
                        // This is the first newline in the whole content, not the first one after
                        // "#". If a newline comes before the "#", the negative length makes
                        // Substring throw, and the catch sets both values to 0.
                        int newLinePos = fileContent.IndexOf("\n");
                        strVersionContent = fileContent.Substring(hashPos + 1, newLinePos - (hashPos + 1));
                    }
                    else
                    {
                        strVersionContent = fileContent.Substring(hashPos + 1);
                    }
                    if (strVersionContent != string.Empty)
                    {
                        string strDeviceUpdatePackageType = string.Empty;
                        string strDeviceUpdatePackageVersion = string.Empty;
                        int count = 0;
                        // The first dot-separated piece is the type, and every later piece is
                        // joined without dots to form the version. For example, "#2.1.5\n" gives
                        // "2.1.5", so the type is 2 and the version is "1"+"5" = 15.
                        foreach (string strDigit in strVersionContent.Split('.'))
                        {
                            if (count == 0)
                            {
                                strDeviceUpdatePackageType = strDigit;
                            }
                            else
                            {
                                strDeviceUpdatePackageVersion += strDigit;
                            }
                            count++;
                        }
                        // Content with no dot, such as "#3", leaves the version empty, so both
                        // values stay 0 and the type is not parsed.
                        if (strDeviceUpdatePackageVersion != string.Empty)
                        {
                            _deviceUpdatePackageType = Convert.ToInt32(strDeviceUpdatePackageType);
                            _deviceUpdatePackageVersion = Convert.ToInt32(strDeviceUpdatePackageVersion);
                        }
                    }
                }
            }
            catch(Exception)
            {
                _deviceUpdatePackageType = 0;
                _deviceUpdatePackageVersion = 0;
            }
        }

        public static void UploadGARRALIA270Key()
        {
        }

        /// <summary>
        /// Wire up delegate routine to show calling thread a progress value.
        /// </summary>
        public ProgressValueDelegate p_ProgressValueDelegate
        {
            // Every delegate property here goes straight to _DataAccess, so it can only be used
            // after the constructor has built that object.
            set { _DataAccess.p_ProgressValueDelegate = value; }
            get { return _DataAccess.p_ProgressValueDelegate; }
        }

        /// <summary>
        /// Wire up delegate routine to show calling thread a string to show in progress status.
        /// </summary>
        public ProgressStringDelegate p_ProgressStringDelegate
        {
            set { _DataAccess.p_ProgressStringDelegate = value; }
            get { return _DataAccess.p_ProgressStringDelegate; }
        }

        /// <summary>
        /// Wire up delegate routine to show calling thread a string to show in subprogress status.
        /// </summary>
        public SubProgressStringDelegate p_SubProgressStringDelegate
        {
            set { _DataAccess.p_SubProgressStringDelegate = value; }
            get { return _DataAccess.p_SubProgressStringDelegate; }
        }

        /// <summary>
        /// Wire up delegate routine to show calling thread a progress value.
        /// </summary>
        public SubProgressValueDelegate p_SubProgressValueDelegate
        {
            set { _DataAccess.p_SubProgressValueDelegate = value; }
            get { return _DataAccess.p_SubProgressValueDelegate; }
        }

        /// <summary>
        /// Wire up delegate routine to call to hide subprogress on calling thread
        /// </summary>
        public HideSubProgressDelegate p_HideSubProgressDelegate
        {
            set { _DataAccess.p_HideSubProgressDelegate = value; }
            get { return _DataAccess.p_HideSubProgressDelegate; }
        }

    }
}
