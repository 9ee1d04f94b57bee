/*
 * Holds the application's shared static state and helper routines: folder and file paths under the
 * all-users public documents folder, display cultures, the current and default login users, the
 * connected device type and emulator flag, and the database version reached. Layout and start
 * settings are saved as XML files, with layout entries kept per user in one in-memory list and
 * dock files given a per-user name. Image helpers read bytes and fit pictures onto a fixed-size
 * canvas for tree icons, and other helpers convert units, round values, parse filters and
 * booleans, and create random test data. Several routines branch on CurrentVersion, which stays
 * Initial until ReadCurrentVersion loads it, so that call belongs before ReadLayoutSettings and
 * MovePublicSchemaToDefault. The CurrentCulture getter dereferences its backing field, so a
 * culture must be assigned before it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO;
using System.Globalization;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Microsoft.Win32;
using Npgsql;
using UltraWave_Suite.Database;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.SystemReference;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Device;
using UltraWave_Suite.Login;
using UltraWave_Suite.SystemImage;
using Infragistics.Win.UltraWinTree;

namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        #region Methods used to read database or configuration files
        /// <summary>
        /// Picks the shared public profile folder: Windows versions with a major number of 6 or
        /// more expose it in %PUBLIC%, while the 5.x line keeps it in %ALLUSERSPROFILE%. Every path
        /// in this class starts from the folder returned here.
        /// </summary>
        public static string GetAllUsersPublicFolder()
        {
            // XP, Vista, Windows 7                       
            if(Environment.OSVersion.Version.Major > 5)
                return Environment.ExpandEnvironmentVariables("%PUBLIC%");
            else // XP
                return Environment.ExpandEnvironmentVariables("%ALLUSERSPROFILE%");
        }

        public static string GetUASFolder()
        {
            // Builds <public folder>\Documents\<company label>\UASlite by plain string
            // concatenation, the same prefix the static config file paths below repeat.
            return GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\" + _UASLitePath;
        }

        public static string GetUASDataFolder()
        {
            // The wave-file folder held in _TempWavFolder sits under this same Data path.
            return Path.Combine(GetUASFolder(), _UASLiteDataPath);
        }

        public static string GetDeviceEmulatorPath()
        {
            // Unlike the other paths, this one sits directly under the public folder rather than
            // under its Documents subfolder.
            return Path.Combine(GetAllUsersPublicFolder(), _DeviceEmulatorPath);
        }
        #endregion

        #region  Regional settings
        static string _CompanyLabel = "GARRALIA";
        static string _UASLitePath = "UASlite";
        static string _UASLiteDataPath = "Data";
        static string _DeviceEmulatorPath = "garralia280info";
        /// <summary>
        /// Static field initializers run in the order written, so _CompanyLabel, _UASLitePath and
        /// _UASLiteDataPath must stay declared above these path fields; moved below them, they
        /// would still be null here and drop out of the concatenated paths. These paths are fixed
        /// once, when the type is first used.
        /// </summary>
        static string _LayoutConfigFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\" + _UASLitePath + @"\" + "LayoutConfig.xml";
        static string _DockConfigFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\" + _UASLitePath + @"\" + "DockConfig.xml";
        static string _StartConfigFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\" + _UASLitePath + @"\" + "StartConfig.xml";
        static string _ProxySettingFileName = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\" + _UASLitePath + @"\" + "ProxyConfig.xml";
        static string _TempWavFolder = GetAllUsersPublicFolder() + @"\Documents\" + _CompanyLabel + @"\" + _UASLitePath + @"\" + _UASLiteDataPath + @"\" + "WaveFiles";
        /// <summary>
        /// Layout entries keyed by UserID; SaveLayoutSettings writes the whole list to the layout
        /// file, and ReadLayoutSettings either replaces it or appends to it.
        /// </summary>
        static List<LayoutConfig> _LayoutConfigs = new List<LayoutConfig>();
        /// <summary>
        /// Cached layout for the session, filled lazily by LayoutSettings or directly when a
        /// single-entry layout file is read; only RemoveLayoutSettings resets it to null.
        /// </summary>
        static LayoutConfig _LayoutConfig = null;
        /// <summary>
        /// Deserialized start configuration; null until StartConfigurations or
        /// SaveStartConfiguration first fills it.
        /// </summary>
        static StartConfig _StartConfig = null;

        /// <summary>
        /// Set from outside through CurrentUser; _DefaultUser below is loaded lazily by the
        /// DefaultUser property.
        /// </summary>
        static LoginUser _CurrentUser = null;
        static LoginUser _DefaultUser = null;

        static int? _CurrentDatabaseID = null;

        static int? _RescueDatabaseID = null;
        static string _RescueDatabaseName = "RESCUE";
        static String _DMBranchNodeName = "Imported from DM";
        static String _170BranchNodeName = "Imported from GARRALIA170";
        static String _270BranchNodeName = "Imported from GARRALIA340";
        static string _DefaultOperatorName = "default";
        /// <summary>
        /// Target canvas for tree node icons, 26 by 20 pixels, used by GetImage(byte[]).
        /// </summary>
        static Size _TreeNodeIconSize = new Size(26, 20);
        static UASVersions _CurrentVersion = UASVersions.Initial;
        static CultureInfo _DefaultCulture = new CultureInfo("en-US");
        /// <summary>
        /// The single object handed out by NumberFormatInfo_P, so every caller shares it.
        /// </summary>
        static NumberFormatInfo nfi = new NumberFormatInfo();

        static CultureInfo _CurrentCulture = null;
        static CultureInfo _CurrentUICulture = null;
        static CultureInfo _PCCulture = null;
        private static Image _NavigationPinIcon = null;

        /// <summary>
        /// 9806.65 mm/s² is one standard gravity, and 386.088583 in/s² is the same acceleration in
        /// inches.
        /// </summary>
        static double _MillimeterPerSecSquared = 9806.65;
        static double _InchPerSecSquared = 386.088583;
        /// <summary>
        /// 0.0393700787 is 1/25.4, the inches in one millimetre, and 0.035274 is the ounces in one
        /// gram.
        /// </summary>
        static double _InchesPerSec = 0.0393700787;
        static double _Oz = 0.035274;

        /// <summary>
        /// Last short time pattern written by the CurrentCulture getter; it starts empty, which a
        /// culture's own pattern normally differs from, so the first read applies the rewrite.
        /// </summary>
        static string _ShortTimePattern = string.Empty;

        #region UltraWinDockManager
        private static int _DockManagerVersion = 6;
        #endregion

        static UltraTree _ref_utMainTree = null;
        static bool _DBSettingsChanged = false;

        static DbInformation _DbInformationFromDeviceDB = null;
        static PcInformation _PcInformationFromDeviceDB = null;
        static DeviceType _deviceTypeConnected = DeviceType.unknown;

        #region FOR DEBUGGING TO AVOID USING CABLE
        /// <summary>
        /// Held as text and copied to and from StartConfig unchanged; the initial text is
        /// bool.FalseString, so emulation starts off.
        /// </summary>
        static string _GARRALIADeviceEmulator = bool.FalseString;// SET TO FALSE FOR RELEASE
        #endregion

        /// <summary>
        /// Members number from 0 in declared order, so unknown is the default value and the one
        /// _deviceTypeConnected starts with.
        /// </summary>
        public enum DeviceType
        {
            unknown,
            GARRALIA170,
            GARRALIA270_mk1,
            GARRALIA270_mk2,
            GARRALIA340,
            GARRALIARapsodyBox
        }

        /// <summary>
        /// BLShared.CurrentCulture and BLShared.PCCulture must be initialized in SFMain.MainForm_Load()
        /// </summary>
        public static CultureInfo DefaultCulture { get { return _DefaultCulture; } }
        /// <summary>
        /// Returns the shared nfi object after setting its decimal separator to ".", so a caller
        /// that alters that separator affects other holders only until the next access resets it.
        /// </summary>
        public static NumberFormatInfo NumberFormatInfo_P { get { nfi.NumberDecimalSeparator = "."; return nfi; } }

        /// <summary>
        /// The getter derives the short time pattern from the long one by dropping ":ss", so
        /// "h:mm:ss tt" becomes "h:mm tt". _ShortTimePattern remembers the last value written, so
        /// the rewrite runs only when the culture's pattern differs from it, for example after a
        /// new culture has been assigned. The culture must be writable, because its DateTimeFormat
        /// is changed in place.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get
            {
                if (_CurrentCulture.DateTimeFormat.ShortTimePattern != _ShortTimePattern)
                {
                    _ShortTimePattern = _CurrentCulture.DateTimeFormat.LongTimePattern.Replace(":ss", "");
                    _CurrentCulture.DateTimeFormat.ShortTimePattern = _ShortTimePattern;
                }
                return _CurrentCulture;
            }
            set { _CurrentCulture = value; }
        }

        public static CultureInfo PCCulture
        {
            get { return _PCCulture; }
            // Applies the same ":ss" removal on assignment, so "HH:mm:ss" gives a short pattern of
            // "HH:mm"; assigning null or a read-only culture throws here.
            set
            {
                _PCCulture = value;
                _PCCulture.DateTimeFormat.ShortTimePattern = _PCCulture.DateTimeFormat.LongTimePattern.Replace(":ss", "");
            }
        }

        public static CultureInfo CurrentUICulture
        {
            get { return _CurrentUICulture; }
            set { _CurrentUICulture = value; }
        }

        public static LoginUser CurrentUser { get { return _CurrentUser; } set { _CurrentUser = value; } }
        public static DeviceType DeviceTypeConnected { get { return _deviceTypeConnected; } set { _deviceTypeConnected = value; } }
        public static bool GARRALIADeviceEmulator { get { return _GARRALIADeviceEmulator == bool.TrueString; } }
        /// <summary>
        /// True only when emulation is on and the connected device type has been set to
        /// GARRALIA340.
        /// </summary>
        public static bool GARRALIA340Emulator { get { return _GARRALIADeviceEmulator == bool.TrueString && _deviceTypeConnected == DeviceType.GARRALIA340; } }
        /// <summary>
        /// Loaded once from LoginUserManager.RetrieveSystemUser and cached. If that call fails, the
        /// error is logged, null is returned and the next access tries again. Several members here
        /// read DefaultUser.UserID, so a null result shows up as an exception inside their own
        /// catch blocks.
        /// </summary>
        public static LoginUser DefaultUser
        {
            get
            {
                try
                {
                    if (_DefaultUser == null)
                    {
                        _DefaultUser = LoginUserManager.RetrieveSystemUser();
                    }
                }
                catch (Exception ex) { Log.Instance.LogMsg(ex.Message, Log.Level.Error); }
                return _DefaultUser;
            }
            set
            {
                _DefaultUser = value;
            }
        }

        /// <summary>
        /// Stores the tree object the caller's variable points to at this moment; the ref parameter
        /// does not link the two, so a later reassignment of the caller's variable is not seen by
        /// GetRefutMaintTree.
        /// </summary>
        public static void SetRefutMainTree(ref UltraTree ref_utMaintTree)
        {
            _ref_utMainTree = ref_utMaintTree;
        }

        public static UltraTree GetRefutMaintTree()
        {
            return _ref_utMainTree;
        }

        public static Nullable<int> CurrentDatabaseID
        {
            get { return _CurrentDatabaseID; }
            set { _CurrentDatabaseID = value; }
        }
        public static Nullable<int> RescueDatabaseID
        {
            get { return _RescueDatabaseID; }
            set { _RescueDatabaseID = value; }
        }
        public static string RescueDatabaseName { get { return _RescueDatabaseName; } }

        public static string DMBranchNodeName { get { return _DMBranchNodeName; } }
        public static string GARRALIA170BranchNodeName { get { return _170BranchNodeName; } }
        public static string GARRALIA270BranchNodeName { get { return _270BranchNodeName; } }

        public static string DefaultOperatorName { get { return _DefaultOperatorName; } }

        public static UASVersions CurrentVersion { get { return _CurrentVersion; } set { _CurrentVersion = value; } }

        public static DbInformation DbInformationFromDeviceDB
        {
            get { return _DbInformationFromDeviceDB; }
            set { _DbInformationFromDeviceDB = value; }
        }

        public static PcInformation PcInformationFromDeviceDB
        {
            get { return _PcInformationFromDeviceDB; }
            set { _PcInformationFromDeviceDB = value; }
        }


        public static double MillimeterPerSecSquared { get { return _MillimeterPerSecSquared; } }
        public static double InchPerSecSquared { get { return _InchPerSecSquared; } }

        public static double InchesPerSec { get { return _InchesPerSec; } }
        public static double Oz { get { return _Oz; } }

        /// <summary>
        /// Enum GetHashCode returns the member's underlying integer, so this yields 65, the value
        /// of the last member declared in UASVersions.
        /// </summary>
        public static int LatestVersion 
        { 
            // Latest added version must be update here!!!
            get { return UASVersions.Add_RS2A_ExtAmp_Sensor_2023May.GetHashCode(); } 
        }

        /// <summary>
        /// Resolved once and cached: the NavigationPinIcon default setting holds an image id, which
        /// is parsed and loaded through ImageBusinessLogic. When no image results, a 32 by 32
        /// bitmap holding a red circle 24 pixels across is drawn instead, so the getter hands back
        /// an image whenever it does not throw.
        /// </summary>
        public static Image NavigationPin
        {
            get
            {
                if (_NavigationPinIcon == null)
                {
                    SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                    String NavigationPinIconID = bl.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon);
                    // An empty setting skips the lookup and falls through to the drawn
                    // placeholder.
                    if (NavigationPinIconID != String.Empty)
                    {

                        int temp = -1;
                        Int32.TryParse(NavigationPinIconID, out temp);
                        if (temp != -1)
                        {
                            ImageBusinessLogic b = new ImageBusinessLogic();
                            _NavigationPinIcon = b.RetrieveImage(temp).SystemImage;
                        }
                    } //if(NavigationPinIconID != String.Empty)
                }
                if (_NavigationPinIcon == null)
                {
                    Bitmap b = new Bitmap(32, 32);
                    Graphics.FromImage(b).FillEllipse(Brushes.Red, 0, 0, 24, 24);
                    _NavigationPinIcon = b;
                }
                return _NavigationPinIcon;
            }
            set
            {
                _NavigationPinIcon = value;
            }
        }

        /// <summary>
        /// Moves the database's public schema to "uaslite_default", but only for databases whose
        /// stored version is below Issue_Fixed_With_Schema_Transfer_2010Apr19; otherwise it returns
        /// false without touching anything. A failed move is logged and returns false, and any
        /// exception is rethrown as a GARRALIAException.
        /// </summary>
        public static bool MovePublicSchemaToDefault()
        {
            try
            {
                bool result = false;
                // Adding 1 turns the check into CurrentVersion < 33: at version 32, 33 >= 33 runs
                // the move; at version 33, 33 >= 34 skips it.
                int currentVersionNo = CurrentVersion.GetHashCode() + 1;
                if (UASVersions.Issue_Fixed_With_Schema_Transfer_2010Apr19.GetHashCode() >= currentVersionNo)
                {
                    String newSchemaName = "uaslite" + "_" + "default";
                    SysRefBusinessLogic refBl = new SysRefBusinessLogic();
                    if (refBl.MovePublicSchema(newSchemaName))
                    {
                        // After a successful move, connection settings that still name the public
                        // schema are pointed at the new schema and applied through
                        // DbSetupBusinessLogic.ApplySettings; settings already naming another
                        // schema are left as they are.
                        DBConnection dbc = DAShared.ConnectionSettings;
                        if (dbc != null && dbc.Schema == "public")
                        {
                            dbc.Schema = newSchemaName;
                            DbSetupBusinessLogic.ApplySettings(dbc);
                        }
                        result = true;
                    }
                    else
                    {
                        Log.Instance.LogMsg("Move public schema to " + newSchemaName + " failed.", Log.Level.Error);
                        result = false;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "BLShared", "MovePublicSchemaToDefault()");
            }
        }

        /// <summary>
        /// Writes "0" into the TrialLaunches default setting and only then calls
        /// ReloadDefaultSettings, so the reload picks up the value just written. Errors are
        /// rethrown as GARRALIAException.
        /// </summary>
        public static void ResetLaunchCounter()
        {
            try
            {
                SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
                SysConfig launchCounter = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.TrialLaunches, "0");
                bl.UpdateSystemSetting(launchCounter);
                bl.ReloadDefaultSettings();
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "ResetLaunchCount()"); }
        }

        /// <summary>
        /// Reads a whole file into one byte array in a single Read call, in the form
        /// GetOriginalImage and GetImage accept. Any failure, including a missing file, is rethrown
        /// as a GARRALIAException.
        /// </summary>
        public static byte[] GetImageData(string FilePath)
        {
            try
            {
                int FileSize = 0;
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                // The whole file is read into one array. Convert.ToInt32 throws for files of 2 GB
                // or more, and that error surfaces as a GARRALIAException.
                FileSize = Convert.ToInt32(fs.Length);
                Byte[] ImageData = new Byte[FileSize];
                fs.Read(ImageData, 0, FileSize);
                fs.Close();
                return ImageData;
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GetImageData(string FilePath)"); }
        }

        /// <summary>
        /// Decodes the bytes at their own size. The MemoryStream is not disposed, since GDI+ needs
        /// the source stream for as long as the returned Image is used.
        /// </summary>
        public static Image GetOriginalImage(byte[] ImageData) // returns original image without resizing
        {
            try
            {
                Image returnImage;
                MemoryStream mStream = new MemoryStream(ImageData);
                returnImage = Image.FromStream(mStream);// still has a lock on ImageData            
                return returnImage;
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GetOriginalImage(byte[] ImageData)");}
        }

        /// <summary>
        /// Decodes the bytes with embedded color management turned on, then fits the result to
        /// TreeNodeIconSize through ReSizeImage; the overload below takes the size from the caller.
        /// </summary>
        public static Image GetImage(byte[] ImageData)
        {
            try
            {
                Image returnImage;
                MemoryStream mStream = new MemoryStream(ImageData);
                returnImage = Image.FromStream(mStream, true);// still has a lock on ImageData only for use in properties editor
                return ReSizeImage(returnImage, TreeNodeIconSize.Width, TreeNodeIconSize.Height);
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GetImage(byte[] ImageData)"); }
        }

        /// <summary>
        /// Same as the overload above with a caller-chosen canvas: a 200 by 100 picture asked for
        /// at 50 by 50 comes back as a 50 by 50 bitmap with the picture scaled to 50 by 25 and
        /// placed 12 pixels from the top.
        /// </summary>
        public static Image GetImage(byte[] ImageData, int Width, int Height)
        {
            try
            {
                Image returnImage;
                MemoryStream mStream = new MemoryStream(ImageData);
                returnImage = Image.FromStream(mStream, true);// still has a lock on ImageData only for use in properties editor
                return ReSizeImage(returnImage, Width, Height);
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GetImage(byte[] ImageData)"); }
        }

        public static Size TreeNodeIconSize { get { return _TreeNodeIconSize; } }
        public static string StartConfigFileName { get { return _StartConfigFileName; } }
        public static string DockConfigFileName { get { return _DockConfigFileName; } }
        public static string ProxySettingFileName { get { return _ProxySettingFileName; } }
        public static string TempWavFolder { get { return _TempWavFolder; } }

        public static bool DBSettingsChanged { get { return _DBSettingsChanged; } set { _DBSettingsChanged = value; } }

        /// <summary>
        /// For any user other than the default one, inserts "_&lt;UserID&gt;" after "DockConfig",
        /// so user 7 gets DockConfig_7.xml in the same folder, while the default user keeps
        /// DockConfig.xml. If CurrentUser or DefaultUser is null, the exception is logged and the
        /// shared file name is returned.
        /// </summary>
        public static string UserDockConfigFileName
        {
            get
            {
                string temp = DockConfigFileName;
                try
                {
                    if (CurrentUser.UserID != DefaultUser.UserID)
                        temp = temp.Replace("DockConfig", "DockConfig" + "_" + CurrentUser.UserID.ToString());
                }
                catch (Exception ex) { Log.Instance.LogMsg(ex.Message, Log.Level.Error); }
                return temp;
            }
        }
        #region Getter and Setter functions
        public static int DocManagerVersion { get { return _DockManagerVersion; } }
        #endregion
        #region Serialize and Deserialize system/user settings
        /// <summary>
        /// Saves user defined Layout settings
        /// </summary>
        /// <param name="Config"></param>
        public static void SaveLayoutSettings(LayoutConfig Config)
        {
            // Replaces the first stored entry that has the same UserID with Config, then writes
            // the whole list to the layout file, overwriting it, so the file always ends up in the
            // list form even if it was read in the single-entry form. On a write failure the error
            // is logged, and the in-memory list keeps the change.
            try
            {
                LayoutConfig existingConfig = _LayoutConfigs.Find(delegate(LayoutConfig Lg)
                {
                    return Lg.UserID == Config.UserID;
                });
                if (existingConfig != null)
                {
                    _LayoutConfigs.Remove(existingConfig);
                }
                _LayoutConfigs.Add(Config);
                XmlSerializer writer = new XmlSerializer(typeof(List<LayoutConfig>));
                TextWriter textWriter = new StreamWriter(_LayoutConfigFileName);
                writer.Serialize(textWriter, _LayoutConfigs);
                textWriter.Close();

            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while saving layout settings \n" + ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Loads the layout file in one of two XML forms, a single LayoutConfig or a list of them.
        /// It tries the form that CurrentVersion points to first and falls back to the other when
        /// deserialization throws. A single entry carries no user, so it is given the default
        /// user's id, appended to the list and made the cached layout, while the list form replaces
        /// the list outright. Errors from the fallback reach the outer catch and are only logged,
        /// leaving the previous list in place.
        /// </summary>
        public static void ReadLayoutSettings()
        {
            try
            {
                if (File.Exists(_LayoutConfigFileName))
                {
                    // With Add_Layout_Configuration_Per_User_2010Apr06 at 31, the single form is
                    // tried first when CurrentVersion is 30 or lower (30 + 1 = 31 passes 31 >=
                    // 31), and the list form is tried first from version 31 up.
                    int currentVersionNo = CurrentVersion.GetHashCode() + 1;
                    int add_Layout_Config_version = UASVersions.Add_Layout_Configuration_Per_User_2010Apr06.GetHashCode();
                    System.IO.Stream readStream = null;
                    if (add_Layout_Config_version >= currentVersionNo) //later than v2.24.0.1=>CurrentVersion + 1
                    {
                        try
                        {
                            XmlSerializer reader = new XmlSerializer(typeof(LayoutConfig));
                            readStream = new FileStream(_LayoutConfigFileName, FileMode.Open);
                            LayoutConfig lg = (LayoutConfig)reader.Deserialize(readStream);
                            readStream.Close();
                            lg.UserID = DefaultUser.UserID;//since v2.24.0.1 <= add USerID to System settings
                            _LayoutConfigs.Add(lg);
                            _LayoutConfig = lg;
                        }
                        catch (Exception ex1)
                        {
                            Log.Instance.LogMsg(ex1.Message, Log.Level.Error);
                            if (readStream != null)
                                readStream.Close();
                            // The failed stream must be closed before the file is reopened: it was
                            // opened for reading and writing with only read sharing, which would
                            // block the second open.
                            XmlSerializer reader = new XmlSerializer(typeof(List<LayoutConfig>));
                            readStream = new FileStream(_LayoutConfigFileName, FileMode.Open);
                            _LayoutConfigs = (List<LayoutConfig>)reader.Deserialize(readStream);
                            readStream.Close();
                        }
                    }
                    else //earlier than v2.24.0.1 serialize as list
                    {
                        try
                        {
                            XmlSerializer reader = new XmlSerializer(typeof(List<LayoutConfig>));
                            readStream = new FileStream(_LayoutConfigFileName, FileMode.Open);
                            _LayoutConfigs = (List<LayoutConfig>)reader.Deserialize(readStream);
                            readStream.Close();
                        }
                        catch (Exception ex1)
                        {
                            Log.Instance.LogMsg(ex1.Message, Log.Level.Error);
                            if (readStream != null)
                                readStream.Close();
                            XmlSerializer reader = new XmlSerializer(typeof(LayoutConfig));
                            readStream = new FileStream(_LayoutConfigFileName, FileMode.Open);
                            LayoutConfig lg = (LayoutConfig)reader.Deserialize(readStream);
                            readStream.Close();
                            lg.UserID = DefaultUser.UserID;//since v2.24.0.1 <= add USerID to System settings
                            _LayoutConfigs.Add(lg);
                            _LayoutConfig = lg;
                        }
                    }
                }
            }
            catch (Exception ex) { Log.Instance.LogMsg(ex.Message, Log.Level.Error); }
        }

        /// <summary>
        /// Loads the stored database version from the DatabaseVersion default setting and casts its
        /// number to UASVersions; an empty setting means Initial. A number with no matching member
        /// is kept as it is, because the cast does not check it, while non-numeric text throws in
        /// Convert.ToInt32 and is logged, leaving CurrentVersion unchanged.
        /// </summary>
        public static void ReadCurrentVersion()
        {
            try
            {
                SysConfigBusinessLogic sc = new SysConfigBusinessLogic();
                string currentVer = sc.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseVersion);
                if (currentVer != string.Empty)
                {
                    CurrentVersion = (BLShared.UASVersions)Convert.ToInt32(currentVer);
                }
                else
                {
                    CurrentVersion = BLShared.UASVersions.Initial;
                }
            }
            catch (Exception ex) { Log.Instance.LogMsg(ex.Message, Log.Level.Error); }
        }

        /// <summary>
        /// Resolved once per session: the current user's entry if there is one, else the default
        /// user's, else null. Once set, the cache is not searched again, so a later change of
        /// CurrentUser keeps the earlier layout until RemoveLayoutSettings resets it. With a
        /// non-empty list, a null CurrentUser throws inside the search, is logged, and the result
        /// stays null.
        /// </summary>
        public static LayoutConfig LayoutSettings
        {
            get
            {
                try
                {
                    if (_LayoutConfig == null)//Retrieve LayoutConfig based on Users
                    {
                        _LayoutConfig = _LayoutConfigs.Find(delegate(LayoutConfig Config)
                        {
                            return Config.UserID == CurrentUser.UserID;
                        });
                        if (_LayoutConfig == null)
                        {
                            _LayoutConfig = _LayoutConfigs.Find(delegate(LayoutConfig Config)
                            {
                                return Config.UserID == DefaultUser.UserID;
                            });
                        }
                    }
                }
                catch (Exception ex) { Log.Instance.LogMsg(ex.Message, Log.Level.Error); }
                return _LayoutConfig;
            }
        }

        /// <summary>
        /// Deserializes StartConfig when its file exists and copies the emulator text from it into
        /// _GARRALIADeviceEmulator. When the file is missing nothing changes and _StartConfig stays
        /// null, and read errors are only logged.
        /// </summary>
        public static void ReadStartConfigurations()
        {
            try
            {
                if (File.Exists(_StartConfigFileName))
                {
                    System.IO.Stream readStream = null;
                    XmlSerializer reader = new XmlSerializer(typeof(StartConfig));
                    readStream = new FileStream(_StartConfigFileName, FileMode.Open);
                    _StartConfig = (StartConfig)reader.Deserialize(readStream);
                    // The emulator flag is read from the file as text. GARRALIADeviceEmulator is
                    // true only when that text equals bool.TrueString ("True") exactly.
                    _GARRALIADeviceEmulator = _StartConfig.GARRALIADeviceEmulator;
                    readStream.Close();
                }
            }
            catch (Exception ex) { Log.Instance.LogMsg(ex.Message, Log.Level.Error); }
        }

        /// <summary>
        /// Fills the start configuration from the current state and writes it to its file. Going
        /// through StartConfigurations first loads the file if it has not been read yet, so fields
        /// this method does not set keep their stored values; only a missing or unreadable file
        /// leads to a fresh StartConfig.
        /// </summary>
        public static void SaveStartConfiguration()
        {
            try
            {
                if (StartConfigurations == null)
                {
                    _StartConfig = new StartConfig();
                }
                // The culture is stored by LCID, so en-US is written as 1033. CurrentCulture must
                // already be set; otherwise this line throws and the failed save is only logged.
                _StartConfig.CultureID = CurrentCulture.LCID;
                // Without a logged-in user, the user name already held in the configuration is
                // written back unchanged.
                if (CurrentUser != null)
                {
                    _StartConfig.UserName = CurrentUser.UserName;
                }
                _StartConfig.GARRALIADeviceEmulator = _GARRALIADeviceEmulator;//FOR DEBUG
                XmlSerializer writer = new XmlSerializer(typeof(StartConfig));
                TextWriter textWriter = new StreamWriter(_StartConfigFileName);
                writer.Serialize(textWriter, _StartConfig);
                textWriter.Close();

            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while saving start config settings \n" + ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Reads the file on first access; as long as the file is missing, the field stays null and
        /// every access tries the read again.
        /// </summary>
        public static StartConfig StartConfigurations
        {
            get
            {
                if (_StartConfig == null)
                {
                    ReadStartConfigurations();
                }
                return _StartConfig;
            }
        }

        /// <summary>
        /// Acts only for users other than the default one: it drops that user's entry from the
        /// in-memory layout list and deletes the user's DockConfig_&lt;UserID&gt; file. The layout
        /// file on disk keeps the entry until SaveLayoutSettings writes the list again, and the
        /// cached LayoutSettings value is left as it is.
        /// </summary>
        public static void RemoveUserLayoutDockSettings(int UserID)
        {
            try
            {
                if (UserID != DefaultUser.UserID)
                {
                    LayoutConfig existingConfig = _LayoutConfigs.Find(delegate(LayoutConfig Lg)
                    {
                        return Lg.UserID == UserID;
                    });
                    if (existingConfig != null)
                    {
                        _LayoutConfigs.Remove(existingConfig);
                    }
                    string file = DockConfigFileName;
                    file = file.Replace("DockConfig", "DockConfig" + "_" + UserID.ToString());
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while deleting current users layout/dock settings \n" + ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Unlike RemoveUserLayoutDockSettings, this handles the default user too: for that id the
        /// shared DockConfig.xml itself is deleted, and for any other id
        /// DockConfig_&lt;UserID&gt;.xml is. Layout entries are not touched.
        /// </summary>
        public static void RemoveCurrentUserDockSettings(int UserID)
        {
            try
            {
                string file = DockConfigFileName;
                if (UserID != DefaultUser.UserID)
                    file = file.Replace("DockConfig", "DockConfig" + "_" + UserID.ToString());

                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while deleting current users layout/dock settings \n" + ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Clears every user's layout in memory and the cached layout, then deletes the layout
        /// file, so ReadLayoutSettings finds no file and LayoutSettings returns null until a layout
        /// is saved again.
        /// </summary>
        public static void RemoveLayoutSettings()
        {
            try
            {
                _LayoutConfigs.Clear();
                _LayoutConfig = null;
                string file = _LayoutConfigFileName;
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while deleting layout settings \n" + ex.Message, Log.Level.Error);
            }
        }


        #endregion

        /// <summary>
        /// Fits imgPhoto into an rWidth by rHeight area. A picture larger in either dimension is
        /// scaled down with its aspect ratio kept and centered on a white canvas of exactly that
        /// size. A picture smaller in both dimensions is centered unscaled on such a canvas.
        /// Anything else, such as a picture that matches one side exactly and is smaller in the
        /// other, is returned as the original object. Errors are rethrown as GARRALIAException.
        /// </summary>
        private static Image ReSizeImage(Image imgPhoto, int rWidth, int rHeight)
        {
            try
            {
                int sourceWidth = imgPhoto.Width;
                int sourceHeight = imgPhoto.Height;

                int sourceX = 0;
                int sourceY = 0;
                int destX = 0;
                int destY = 0;

                float nPercent = 0;
                float nPercentW = 0;
                float nPercentH = 0;

                int destWidth = rWidth;
                int destHeight = rHeight;

                // Create new bitmap
                Bitmap thumbImage = null;

                // Example for 104 by 52 into 26 by 20: the width ratio is 0.25 and the height
                // ratio about 0.385. The smaller ratio, 0.25, is used, the picture is drawn at 26
                // by 13, and destY = (20 - 13) / 2 = 3.5 is rounded by Convert.ToInt16 to 4.
                if (sourceWidth > destWidth || sourceHeight > destHeight)
                {
                    nPercentW = ((float)destWidth / (float)sourceWidth);
                    nPercentH = ((float)destHeight / (float)sourceHeight);

                    // Taking the smaller ratio makes both sides fit; the space left on the other
                    // axis is split evenly to center the picture.
                    if (nPercentH < nPercentW)
                    {
                        nPercent = nPercentH;
                        destX = System.Convert.ToInt16((destWidth -
                                  (sourceWidth * nPercent)) / 2);
                    }
                    else
                    {
                        nPercent = nPercentW;
                        destY = System.Convert.ToInt16((destHeight -
                                  (sourceHeight * nPercent)) / 2);
                    }

                    int destinWidth = (int)(sourceWidth * nPercent);
                    int destinHeight = (int)(sourceHeight * nPercent);

                    // The canvas always has the full target size and 24-bit color with no alpha,
                    // so the margins and any transparent parts of the source come out white.
                    thumbImage = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
                    thumbImage.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

                    Graphics grPhoto = Graphics.FromImage(thumbImage);
                    grPhoto.Clear(Color.White);
                    grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    grPhoto.DrawImage(imgPhoto, new System.Drawing.Rectangle(destX, destY, destinWidth, destinHeight), new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight), System.Drawing.GraphicsUnit.Pixel);

                    grPhoto.Dispose();
                }
                else if (sourceWidth < destWidth && sourceHeight < destHeight)
                {
                    destX = (destWidth - sourceWidth) / 2;
                    destY = (destHeight - sourceHeight) / 2;
                    int destinWidth = sourceWidth;
                    int destinHeight = sourceHeight;

                    thumbImage = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
                    thumbImage.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

                    Graphics grPhoto = Graphics.FromImage(thumbImage);
                    grPhoto.Clear(Color.White);
                    grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    grPhoto.DrawImage(imgPhoto, new System.Drawing.Rectangle(destX, destY, destinWidth, destinHeight), new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight), System.Drawing.GraphicsUnit.Pixel);

                    grPhoto.Dispose();
                }
                else
                {
                    // Example: a 26 by 10 picture for a 26 by 20 target lands here and comes back
                    // at 26 by 10, not padded. The cast throws for an Image that is not a Bitmap,
                    // such as a metafile, and that surfaces as a GARRALIAException.
                    thumbImage = (Bitmap)imgPhoto;
                }
                return thumbImage;
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "ReSizeImage(Image imgPhoto)"); }
        }
        #endregion

        #region Measurement point data conversions
        /// <summary>
        /// Convert Celcius to Fahrenheit
        /// </summary>
        /// <param name="CelciusValue"></param>
        /// <returns></returns>
        public static double ConvertCelciusToFahrenheit(double CelciusValue)
        {
            // F = C × 1.8 + 32, so 100 becomes 212 and -40 stays -40.
            try { return ((CelciusValue * 1.8) + 32); }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "ConvertCelciusToFahrenheit(double CelciusValue)"); }
        }

        /// <summary>
        /// Convert Fahrenheit to Celcius
        /// </summary>
        /// <param name="FahrenheitValue"></param>
        /// <returns></returns>
        public static double ConvertFahrenheitToCelcius(double FahrenheitValue)
        {
            // Inverse of the conversion above: (212 - 32) / 1.8 = 100.
            try { return ((FahrenheitValue - 32) / 1.8); }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "ConvertCelciusToFahrenheit(double CelciusValue)"); }
        }

        /// <summary>
        /// Rounds a positive integer upward to a step set by its digit count, working on its
        /// decimal text. One digit: unchanged, so 7 stays 7. Two digits: a last digit of 0 or 5 is
        /// kept (35 stays 35), one below 5 becomes 5 (42 becomes 45), and one above 5 rolls to the
        /// next ten (47 becomes 50). With three or more digits only the third digit is checked: 0
        /// keeps the number whole (1205 stays 1205), and anything else adds one to the first two
        /// digits and zero-fills the rest (1234 becomes 1300).
        /// </summary>
        public static int RoundToFD(int iNum)
        {
            try
            {
                string Num = iNum.ToString();
                string RndedNum = string.Empty;
                if (Num.Length < 2)
                {
                    return iNum;
                }
                else if (Num.Length == 2)
                {
                    if (Convert.ToInt32(Num.Substring(1, 1)) == 5 || Convert.ToInt32(Num.Substring(1, 1)) == 0)
                    {
                        RndedNum = Num;
                        return Convert.ToInt32(RndedNum);
                    }
                } // if (Num.Length == 2)

                if ((Num.Length == 2) && (Convert.ToInt32(Num.Substring(1, 1)) > 5))
                {
                    RndedNum = Convert.ToString(Convert.ToInt32(Num.Substring(0, 1)) + 1);
                    // Pads to the original length plus any digit gained from the carry, so 98
                    // gives "10", padded to "100".
                    RndedNum = RndedNum.PadRight(Num.Length + RndedNum.Length - 1, '0');
                }
                else if ((Num.Length == 2) && (Convert.ToInt32(Num.Substring(1, 1)) < 5))
                {
                    RndedNum = Num.Substring(0, 1) + "5";
                }
                else
                {
                    // need to  clip number to 1 significant char.
                    if (Convert.ToInt32(Num.Substring(2, 1)) == 0)
                    {
                        RndedNum = Num;
                    }
                    else if (Convert.ToInt32(Num.Substring(2, 1)) > 0)
                    {
                        RndedNum = Convert.ToString(Convert.ToInt32(Num.Substring(0, 2)) + 1);
                        // Same padding rule with two leading digits: 4560 gives 46, padded to
                        // 4600, and 995 gives 100, padded to 1000.
                        RndedNum = RndedNum.PadRight(Num.Length + RndedNum.Length - 2, '0');
                    }

                }
                return Convert.ToInt32(RndedNum);
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "RoundToFD(int iNum)"); }
        }
        #endregion

        #region Database related operations
        /// <summary>
        /// Builds a random demo database: a database node, a chain of four tree nodes at levels 1
        /// to 4, each under the one before, three sensors from random numbers, and one measurement
        /// category per sensor under the level-4 node. Each category that is not null gets 10
        /// random measurements. Returns the database node's NodeID; any exception is rethrown as
        /// GARRALIAException.
        /// </summary>
        public static int? CreateTestDatabase()
        {
            try
            {
                Nullable<int> DatabaseID = null;

                SensorBusinessLogic sbl = new SensorBusinessLogic();

                NodeBusinessLogic nbl = new NodeBusinessLogic();
                DatabaseNode dbNode = nbl.RandomDatabase();

                TreeNode d1 = nbl.RandomTreeNode(Convert.ToInt32(dbNode.NodeID), 1); //Add tree nodes for level1=Department
                TreeNode pl1 = nbl.RandomTreeNode(Convert.ToInt32(d1.NodeID), 2);
                TreeNode m11 = nbl.RandomTreeNode(Convert.ToInt32(pl1.NodeID), 3);
                TreeNode mp11 = nbl.RandomTreeNode(Convert.ToInt32(m11.NodeID), 4);

                //random for sensors
                Random r = new Random();
                // Random.Next excludes its upper bound, so the values range from 1 to 28, and the
                // three may repeat.
                Sensor.Sensor UV = sbl.RandomSensor(r.Next(1, 29));
                Sensor.Sensor A = sbl.RandomSensor(r.Next(1, 29));
                Sensor.Sensor T = sbl.RandomSensor(r.Next(1, 29));

                MeasurementNode cUV = nbl.RandomCategory(Convert.ToInt32(mp11.NodeID), UV);
                MeasurementNode cA = nbl.RandomCategory(Convert.ToInt32(mp11.NodeID), A);
                MeasurementNode cT = nbl.RandomCategory(Convert.ToInt32(mp11.NodeID), T);
                // A null category is skipped, so no measurements are generated for it.
                if (cUV != null)
                {
                    MeasurementBusinessLogic mbl = new MeasurementBusinessLogic(Convert.ToInt32(cUV.NodeID));
                    mbl.RandomMeasurement(cUV.CategoryDetail.CategorySensor, 10);
                }

                if (cA != null)
                {
                    MeasurementBusinessLogic mbl = new MeasurementBusinessLogic(Convert.ToInt32(cA.NodeID));
                    mbl.RandomMeasurement(cA.CategoryDetail.CategorySensor, 10);
                }

                if (cT != null)
                {
                    MeasurementBusinessLogic mbl = new MeasurementBusinessLogic(Convert.ToInt32(cT.NodeID));
                    mbl.RandomMeasurement(cT.CategoryDetail.CategorySensor, 10);
                }

                if (dbNode != null)
                    DatabaseID = dbNode.NodeID;

                return DatabaseID;
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "CreateTestDatabase()"); }
        }

        /// <summary>
        /// Each character is floor(26 × r + 65) for r in [0, 1), which covers codes 65 to 90, the
        /// letters A to Z; lowerCase only lowercases the finished string. A size of 0 or less gives
        /// an empty string.
        /// </summary>
        public static string RandomString(int size, bool lowerCase)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                Random random = new Random();
                char ch;
                for (int i = 0; i < size; i++)
                {
                    ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                    builder.Append(ch);
                }
                if (lowerCase)
                {
                    return builder.ToString().ToLower();
                }
                return builder.ToString();
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "RandomString(int size, bool lowerCase)"); }
        }

        /// <summary>
        /// Levels 1 to 5 map to Department, ProductionLine, Machine, Motor and Bearing, each
        /// followed by the counter, so level 2 with counter 3 gives "ProductionLine3"; any other
        /// level gives "NodeName" plus the counter.
        /// </summary>
        public static string GenerateNodeName(int level, int counter)
        {
            try
            {
                string nodeName;

                switch (level)
                {
                    case 1:
                        nodeName = string.Format("Department{0}", counter);
                        break;
                    case 2:
                        nodeName = string.Format("ProductionLine{0}", counter);
                        break;
                    case 3:
                        nodeName = string.Format("Machine{0}", counter);
                        break;
                    case 4:
                        nodeName = string.Format("Motor{0}", counter);
                        break;
                    case 5:
                        nodeName = string.Format("Bearing{0}", counter);
                        break;
                    default:
                        nodeName = string.Format("NodeName{0}", counter);
                        break;
                }
                return nodeName;
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GenerateNodeName(int level, int counter)"); }
        }

        public static string GenerateEndPointName(int counter)
        {
            try
            {
                return string.Format("EndPoint{0}", counter);
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GenerateEndPointName(int counter)"); }
        }

        public static List<string> GetFilterKeywords(string txtFilter)
        {
            try
            {
                List<String> _FilterKeyWords = new List<String>();
                // An empty filter returns an empty list straight away.
                if (txtFilter == string.Empty)
                    return _FilterKeyWords;

                // Blank entries are dropped, but kept entries are not trimmed, so "pump; motor;;"
                // yields "pump" and " motor". A null filter fails in Split and is rethrown as a
                // GARRALIAException.
                string[] keywords = txtFilter.Split(new char[] { ';' });
                foreach (string keyword in keywords)
                {
                    if (keyword.Trim() != "")
                    {
                        _FilterKeyWords.Add(keyword);
                    }
                }
                return _FilterKeyWords;
            }
            catch (Exception ex) { throw new GARRALIAException(ex.Message, "BLShared", "GetFilterKeywords(String txtFilter)"); }
        }
        #endregion

        #region BlackList Device
        public static bool IsBlackListed(string serialNumber, string XML_Content_Encrypted)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Opens a key under HKEY_LOCAL_MACHINE read-only and returns true only when its
        /// CRRuntime32Version value equals "13.0.17" exactly; a missing key or value, or any other
        /// version text, gives false.
        /// </summary>
        public static bool CheckIfCrystalReportForVS2015IsInstalled()
        {
            string keyName = @"SOFTWARE\SAP BusinessObjects\Crystal Reports for .NET Framework 4.0\Crystal Reports";
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(keyName, false);
            if (rk != null && rk.GetValue("CRRuntime32Version") != null)
            {
                return rk.GetValue("CRRuntime32Version").ToString() == "13.0.17";
            }
            return false;
        }
        #region Conversion functions from other languages
        /// <summary>
        /// Same as the two-argument overload, with false as the result for null or empty input.
        /// </summary>
        public static bool ToBoolean(object o)
        {
            return BLShared.ToBoolean(o, false);
        }

        /// <summary>
        /// Null and the empty string give bDefault. "0", "off", "no" and "false" in any letter case
        /// give false. Otherwise bool.TryParse decides, and text it cannot parse counts as true, so
        /// "yes", "1" and "abc" all give true.
        /// </summary>
        public static bool ToBoolean(object o, bool bDefault)
        {
            string[] sFalse = { "0", "off", "no", "false" };
            if (o == null)
                return bDefault;

            string sVar = o.ToString();
            if (sVar.Equals(""))
                return bDefault;

            if (sFalse.Contains(sVar, StringComparer.InvariantCultureIgnoreCase))
                return false;

            bool bResult;
            if (!bool.TryParse(sVar, out bResult))
                bResult = true;

            return bResult;
        }

        /// <summary>
        /// A colour stored by Color.Name: a known name such as "Red", or for an unnamed colour the
        /// ARGB hex text such as "ff336699", which Color.FromName alone does not turn back.
        /// </summary>
        public static Color ColorFromStored(string value)
        {
            // Example: "Red" is a known name and is returned as it is. "ff336699" is not, so it is
            // read as hex into the int -13408615 and rebuilt with alpha 255. Unknown text that is
            // not hex, such as "Foo", stays an unknown named colour whose ARGB value is 0.
            Color c = Color.FromName(value);
            int argb;
            if (!c.IsKnownColor && int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                c = Color.FromArgb(argb);
            return c;
        }

        #endregion

        /// <summary>
        /// Ordered steps of the database schema, numbered from 0. ReadCurrentVersion casts the
        /// stored number to one of these, and the version checks in this class compare them as
        /// plain integers, so existing numbers must stay fixed and each new step takes the next
        /// number.
        /// </summary>
        public enum UASVersions
        {
            Initial = 0,
            Include_Root_Parent_2009Apr10 = 1,      //Include_Root_Parent_2009Apr10, GARRALIA170_Sensor
            Make_MeasurePara_Global_2009May27 = 2,    //Make_MeasurePara_Global_2009_May_27
            Create_GARRALIA170_SurveyLog_2009May28 = 3, //Create_GARRALIA170_SurveyLog_2009_May_28
            Create_GARRALIA170_SurveyUpload_2009June10 = 4,//Create_GARRALIA170_SurveyUpload_2009_June_10
            MesPara_NewColumns_And_Defaults2009June13 = 5,    //MesPara_NewColumns_And_Defaults_2009_July_13
            Point_Comment_Change_2009July14 = 6,   //Point_Comment_Change_2009_July_14
            System_Setting_Change_2009Aug12 = 7,   //System_Setting_Change_2009Aug12
            Correct_NonUltrasonic_Alarm_Trriger2009Aug28 = 8,    //Correct_NonUltrasonic_Alarm_Trriger_2009_Aug_28
            Create_Event_Narrative_2009Sept09 = 9,    //Create_Event_Narrative_2009_Sept_09
            Validate_Survey_Names_2009Sept15 = 10,  //Validate_Survey_Names_2009_Sept_15
            Add_New_Sensors_2009Sept21 = 11,          //Add_New_Sensors_2009Sept21
            Invert_Warning_Alert_Alarm_levels_2009Sept28 = 12,   //Invert_Warning_Alert_Alarm_levels_2009Sept28
            Modify_alert_value_column_2009Sept29 = 13,     //Modify_alert_value_column_2009Sept29
            Validate_TreeNode_Names_2009Sept16 = 14,    // Validate_TreeNode_Names_2009July_14
            Insert_SystemSetting_LatestVersion_2009Oct06 = 15, //Insert_SystemSetting_LatestVersion_2009Oct06
            Insert_SystemSetting_TempUnit_2009Oct12 = 16,  //Insert_SystemSetting_TempUnit_2009Oct12
            Add_Sensor_Parameter_Columns_2009Oct27 = 17,      //Add_Sensor_Parameter_Columns_2009Oct27
            Change_SensorSeq_Current_Value_2009Oct27 = 18,   //Change_SensorSeq_Current_Value_2009Oct27
            Alarm_DeleteCascade_With_Sensors_2009Oct28 = 19,   //Alarm_DeleteCascade_With_Sensors_2009Oct28
            Add_270Survey_Parameter_Columns_2009Nov04 = 20,     //Add_270Survey_Parameter_Columns_2009Nov04
            UpdateAlarmIcon_2009Nov06 = 21,     //UpdateAlarmIcon_2009Nov06
            Add_User_Owned_Sensors_2009Nov09 = 22,//Add_User_Owned_Sensors_2009Nov09
            Insert_SystemSetting_TDPoints_2009Nov30 = 23,  //Insert_SystemSetting_TDPoints_2009Nov30
            Insert_SystemSetting_Allowed_TrialLaunches_2010Jan20 = 24, //Insert_SystemSetting_Allowed_TrialLaunches_2010Jan20
            Insert_SystemSetting_InitDate_DemoData_2010Jan21 = 25, //Insert_SystemSetting_InitDate_DemoData_2010Jan21
            Insert_Config_NavigationPin_Icon_2010Mar08 = 26, //Insert_Config_NavigationPin_Icon_2010Mar08
            Add_Navigation_Pane_2010Mar08 = 27,//Add_Navigation_Pane_2010Mar08
            Add_Humidity_Accelarometer_SensorTypes_2010Mar11 = 28,//Add_Humidity_Accelarometer_SensorTypes_2010Mar11
            Add_Humidity_Accelarometer_Tables_2010Mar12 = 29, //Add_Humidity_Accelarometer_Tables_2010Mar12
            Insert_SystemSetting_AccelerationUnit_2010Mar22 = 30, //Insert_SystemSetting_AccelerationUnit_2010Mar22
            Add_Layout_Configuration_Per_User_2010Apr06 = 31, //Add_Layout_Configuration_Per_User_2010Apr06
            Move_Public_Shema_To_Default_2010Apr09 = 32, //Move_Public_Shema_To_Default_2010Apr09
            Issue_Fixed_With_Schema_Transfer_2010Apr19 = 33, //Issue_Fixed_With_Schema_Transfer_2010Apr19
            Add_Needle_USSensors_Modify_Existing_Names_2010May31 = 34,  // Add_Needle_USSensors_Modify_Existing_Names_2010May31
            Change_Accelerometer_mVG_Sensors_2010June03 = 35,  // Change_Accelerometer_mVG_Sensors_2010June03
            Add_Compressed_Column_To_WaveFile_2010Aug19 = 36, //Add_Compressed_Column_To_WaveFile_2010Aug19
            Compress_Existing_Wavefiles_2010Aug23 = 37, //Compress_Existing_Wavefiles_2010Aug23
            Add_ImageName_Column_To_SysImage_2010Oct01 = 38,   //Add_ImageName_Column_To_SysImage_2010Oct01
            Add_Sensor_Parameter_Columns_2009Oct27_RerunForBugFix = 39, // Add_Sensor_Parameter_Columns_2009Oct27_RerunForBugFix
            Add_Humidity_Accelarometer_Tables_2010Mar12_RerunForBugFix = 40, //Add_Humidity_Accelarometer_Tables_2010Mar12_RerunForBugFix
            Add_Navigation_Pane_2010Mar08_RerunForBugFix = 41, //Add_Navigation_Pane_2010Mar08_RerunForBugFix
            Rename_Sensors_Name_2011April27 = 42, //Rename_Sensors_Name_2011April27
            Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17 = 43, //Add_North_Alarm_US_Categories_2012January17
            Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16 = 44, //Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16
            Update_root_parent_id_2013February15 = 45, //Update_root_parent_id_2013February15
            Add_SpecialFFTFunction_Column_To_FFTComments_2014May06 = 46, //Add_SpecialFFTFunction_Column_To_FFTComments_2014May06
            Update_ParaDish1_Default_Mixer_2014December12 = 47, //Update_ParaDish1_Default_2014December12
            Update_CategoryDetails_Columns_2014December12 = 48, //Update_CategoryDetails_Columns_2014December12
            Add_Indexes_2016January11 = 49, //Add_Indexes_2016January11
            Add_FlexID2_RS2NL_RS2T_sensors = 50, //Add_FlexID2_RS2NL_RS2T_sensors
            Modify_Paradish1_Mixer_Filter_2016March21 = 51, //Modify_Paradish1_Mixer_Filter_2016March21
            Add_LubeCheckerPro_Management_2016May24 = 52, //Add_LubeCheckerPro_Management_2016May24
            Modify_Graph_Settings_For_LubeSense_2016July07 = 53, //Modify_Graph_Settings_For_LubeSense_2016July07
            Update_CategoryDetails_Recordtime_2016November04 = 54, //Update_CategoryDetails_Recordtime_2016November04
            Add_LUBExpert_Mode_SystemSetting_2016December08 = 55, //Add_LUBExpert_Mode_SystemSetting_2016December08
            Add_Column_stop_at_max_grease_2017February14 = 56, //Add_Column_stop_at_max_grease_2017February14
            Rename_LubeSense1_2017February14 = 57,//Rename_LubeSense1_2017February14
            Add_Frequency_Units_2017November14 = 58, //Add_Frequency_Units_2017November14
            UpdateWindowingSettings_2017December26 = 59, //UpdateWindowingSettings_2017December26,
            Apply_LubeExpert_Changes_2018January15 = 60, //Apply_LubeExpert_Changes_2018January15
            Update_root_parent_id_2018LMarch02 = 61, //Update_root_parent_id_2018LMarch
            Add_fk_grease_constraint_2018April30 = 62, //Add_fk_grease_constraint_2018April30
            Add_FlexID3_RenameEDS_2019January29 = 63, //Add_FlexID3_RenameEDS_2019January29,
            Add_UltraSense_Sensor_2021February10 = 64, //Add_UltraSense_Sensor_2021February10,
            Add_RS2A_ExtAmp_Sensor_2023May = 65, //Add_RS2A_ExtAmp_Sensor_2023May
        } //end of enum UASVersions 

        public enum UIModes { NewEntry, EditEntry, DeleteEntry, Browse };
        public enum UIStatus { None, Completted, UserCanceled, ErrorOccured, ModifyInProgress };
        /// <summary>
        /// Members number from 0 in the order listed, so reordering them changes the number behind
        /// each language.
        /// </summary>
        public enum UILanguages { English, Nederlands, Français, German, Italian, Spanish, EnglishKMUS, Russian };
    }
}
