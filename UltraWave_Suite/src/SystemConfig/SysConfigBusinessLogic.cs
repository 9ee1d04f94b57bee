/*
 * Loads, caches and updates the application's configuration rows, which the data layer groups by a
 * configuration type and identifies by a setting ID. It also handles schema switching and
 * dropping, the proxy setting and PostgreSQL version checks. Enum members act as those keys: for
 * these int-backed enums GetHashCode yields the member's integer value, which is passed as the
 * type or matched against each row's SysConfigSettingID. Six static lists, one per SysConfigTypes
 * value, are shared by every instance. The single-setting Retrieve methods that take no list fill
 * them lazily, the Reload methods replace them from the database, and ClearCache empties them all.
 * InitializeSysConfig seeds a new schema from an embedded XML list, and VersionUpdate brings an
 * existing one forward.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Alarm;
using static UltraWave_Suite.Database.DAShared;

using Npgsql;
using System.Threading.Tasks;

namespace UltraWave_Suite.SystemConfig
{
    public class SysConfigBusinessLogic
    {
        #region Enums

        /// <summary>
        /// Each member's integer value is the SysConfigSettingID looked up inside the
        /// Default_Settings group, so order matters. For example, NavigationPinIcon is 4 and
        /// DatabaseVersion is 8. Inserting or reordering members shifts those IDs away from rows
        /// already stored.
        /// </summary>
        public enum DefaultSettings
        {
            DatabaseID,
            DatabaseIconID,
            FFTSampleNumber,
            WindowFuntionType,
            NavigationPinIcon,
            GARRALIA170COMPort,
            GARRALIA270COMPort,
            ReportPaperSize,
            DatabaseVersion,
            TemperatureUnit,
            TDNumberOfPoints,
            TrialLaunches,
            DemoDataInitDate,
            VelocityUnit,
            AccelerationUnit,
            GreaseUnit,
            AmountGreaseHalfStroke,
            LUBExpertMode,
            FrequencyUnit,
        }

        /// <summary>
        /// The member's integer value is the configuration-type ID sent to GetSystemSettings, from
        /// Default_Settings = 0 to StaticTrending_OverlayThree = 5. Each value has its own static
        /// cache list below.
        /// </summary>
        public enum SysConfigTypes
        {
            Default_Settings,
            StaticTrending_Defaults,
            StaticTrending_MainGraph,
            StaticTrending_OverlayOne,
            StaticTrending_OverlayTwo,
            StaticTrending_OverlayThree
        }

        /// <summary>
        /// IDs 0 to 8 within the StaticTrending_Defaults group. They are read by both
        /// RetrieveStaticTrendingDefaultSetting overloads and written by
        /// UpdateStaticTrendingDefaultSetting.
        /// </summary>
        public enum StaticTrendingDefaults
        {
            BackGroundColor,
            ShowCrossCursor,
            EventColor,
            ShowDateOnXAxis,
            ShowTimeOnXAxis,
            MeasureLimit_All,
            MeasureLimit_Recent,
            MeasureLimit_DateRange,
            MeasureLimit_FromEvent
        }

        /// <summary>
        /// IDs for rows in the StaticTrending_MainGraph group. The five X-axis members come first,
        /// so every shared member name is 5 higher here than in StaticTrendingOverlaySettings;
        /// ShowUSRMSAxis is 5 here but 0 there. The two enums cannot be cast into each other.
        /// </summary>
        public enum StaticTrendingGraphSettings
        {
            //X Axis Settings
            XAxisLineColor,
            XAxisThikness,
            XAxisStyle,
            XAxisShowMajorGridLines,
            XAxisShowMinorGridLines,

            //US RMS Axis Settings
            ShowUSRMSAxis,
            USRMSAxisLineColor,
            USRMSAxisThikness,
            USRMSAxisStyle,
            USRMSMaxYValue,
            USRMSAxisShowMajorGridLines,
            USRMSAxisShowMinorGridLines,

            //US Max RMS Axis Settings
            ShowUSMaxRMSAxis,
            USMaxRMSAxisLineColor,
            USMaxRMSAxisThikness,
            USMaxRMSAxisStyle,
            USMaxRMSMaxYValue,
            USMaxRMSAxisShowMajorGridLines,
            USMaxRMSAxisShowMinorGridLines,

            //US Crest Facotr Axis Settings
            ShowUSCrestFacAxis,
            USCrestFacAxisLineColor,
            USCrestFacAxisThikness,
            USCrestFacAxisStyle,
            USCrestFacMaxYValue,
            USCrestFacAxisShowMajorGridLines,
            USCrestFacAxisShowMinorGridLines,

            //Alarm & Event Settings
            ShowAlarms,
            /// <summary>
            /// ShowAlarms is 26 and ShowEvents is 27 in this enum. The overlay enum numbers them 21
            /// and 22, because it has no X-axis block.
            /// </summary>
            ShowEvents,

            //US Real Pk Axis Settings
            ShowUSRealPeakAxis,
            USRealPeakAxisLineColor,
            USRealPeakAxisThikness,
            USRealPeakAxisStyle,
            USRealPeakMaxYValue,
            USRealPeakAxisShowMajorGridLines,
            USRealPeakAxisShowMinorGridLines,

            //Vib Acc RMS Axis Settings
            ShowVibAccRMSAxis,
            VibAccRMSAxisLineColor,
            VibAccRMSAxisThikness,
            VibAccRMSAxisStyle,
            VibAccRMSMaxYValue,
            VibAccRMSAxisShowMajorGridLines,
            VibAccRMSAxisShowMinorGridLines,

            //Vib Peak Axis Settings
            ShowVibPeakAxis,
            VibPeakAxisLineColor,
            VibPeakAxisThikness,
            VibPeakAxisStyle,
            VibPeakMaxYValue,
            VibPeakAxisShowMajorGridLines,
            VibPeakAxisShowMinorGridLines,

            //Vib Crest Factor Axis Settings
            ShowVibCrestFacAxis,
            VibCrestFacAxisLineColor,
            VibCrestFacAxisThikness,
            VibCrestFacAxisStyle,
            VibCrestFacMaxYValue,
            VibCrestFacAxisShowMajorGridLines,
            VibCrestFacAxisShowMinorGridLines,

            //Vib Velo RMS Axis Settings
            ShowVibVeloRMSAxis,
            VibVeloRMSAxisLineColor,
            VibVeloRMSAxisThikness,
            VibVeloRMSAxisStyle,
            VibVeloRMSMaxYValue,
            VibVeloRMSAxisShowMajorGridLines,
            VibVeloRMSAxisShowMinorGridLines,

            //Humidity Rel Value Axis Settings
            ShowHumidityRelValueAxis,
            HumidityRelValueAxisLineColor,
            HumidityRelValueAxisThikness,
            HumidityRelValueAxisStyle,
            HumidityRelValueMaxYValue,
            HumidityRelValueAxisShowMajorGridLines,
            HumidityRelValueAxisShowMinorGridLines,

            //Humidity DryTemp Value Axis Settings
            ShowHumidityDryTempValueAxis,
            HumidityDryTempValueAxisLineColor,
            HumidityDryTempValueAxisThikness,
            HumidityDryTempValueAxisStyle,
            HumidityDryTempValueMaxYValue,
            HumidityDryTempValueAxisShowMajorGridLines,
            HumidityDryTempValueAxisShowMinorGridLines,

            //Temp Value Axis Settings
            ShowTempValueAxis,
            TempValueAxisLineColor,
            TempValueAxisThikness,
            TempValueAxisStyle,
            TempValueMaxYValue,
            TempValueAxisShowMajorGridLines,
            TempValueAxisShowMinorGridLines,

            //RPM Value Axis Settings
            ShowRPMValueAxis,
            RPMValueAxisLineColor,
            RPMValueAxisThikness,
            RPMValueAxisStyle,
            RPMValueMaxYValue,
            RPMValueAxisShowMajorGridLines,
            RPMValueAxisShowMinorGridLines,

            //MFL Value Axis Settings
            ShowMFLValueAxis,
            MFLValueAxisLineColor,
            MFLValueAxisThikness,
            MFLValueAxisStyle,
            MFLValueMaxYValue,
            MFLValueAxisShowMajorGridLines,
            MFLValueAxisShowMinorGridLines,

            //LubeSense RMS Axis Settings
            ShowLubeSenseRMSAxis,
            LubeSenseRMSAxisLineColor,
            LubeSenseRMSAxisThikness,
            LubeSenseRMSAxisStyle,
            LubeSenseRMSMaxYValue,
            LubeSenseRMSAxisShowMajorGridLines,
            LubeSenseRMSAxisShowMinorGridLines,

            //LubeSense Max RMS Axis Settings
            ShowLubeSenseMaxRMSAxis,
            LubeSenseMaxRMSAxisLineColor,
            LubeSenseMaxRMSAxisThikness,
            LubeSenseMaxRMSAxisStyle,
            LubeSenseMaxRMSMaxYValue,
            LubeSenseMaxRMSAxisShowMajorGridLines,
            LubeSenseMaxRMSAxisShowMinorGridLines,

            //LubeSense Crest Factor Axis Settings
            ShowLubeSenseCrestFacAxis,
            LubeSenseCrestFacAxisLineColor,
            LubeSenseCrestFacAxisThikness,
            LubeSenseCrestFacAxisStyle,
            LubeSenseCrestFacMaxYValue,
            LubeSenseCrestFacAxisShowMajorGridLines,
            LubeSenseCrestFacAxisShowMinorGridLines,

            //LubeSense Real Pk Axis Settings
            ShowLubeSenseRealPeakAxis,
            LubeSenseRealPeakAxisLineColor,
            LubeSenseRealPeakAxisThikness,
            LubeSenseRealPeakAxisStyle,
            LubeSenseRealPeakMaxYValue,
            LubeSenseRealPeakAxisShowMajorGridLines,
            LubeSenseRealPeakAxisShowMinorGridLines,

            //LubeSense Grease Quantity Axis Settings
            ShowLubeSenseGreaseQtyAxis,
            LubeSenseGreaseQtyAxisLineColor,
            LubeSenseGreaseQtyAxisThikness,
            LubeSenseGreaseQtyAxisStyle,
            LubeSenseGreaseQtyMaxYValue,
            LubeSenseGreaseQtyAxisShowMajorGridLines,
            /// <summary>
            /// This last member has value 132, from 5 X-axis members plus 18 groups of 7 plus the 2
            /// alarm/event flags. Members appended after it take new IDs without disturbing stored
            /// rows.
            /// </summary>
            LubeSenseGreaseQtyAxisShowMinorGridLines

        }

        /// <summary>
        /// IDs for rows in each of the three overlay groups; all three overlays share this
        /// numbering. With no X-axis block, ShowUSRMSAxis starts at 0 and the last member ends at
        /// 127.
        /// </summary>
        public enum StaticTrendingOverlaySettings
        {

            //US RMS Axis Settings
            ShowUSRMSAxis,
            USRMSAxisLineColor,
            USRMSAxisThikness,
            USRMSAxisStyle,
            USRMSMaxYValue,
            USRMSAxisShowMajorGridLines,
            USRMSAxisShowMinorGridLines,

            //US Max RMS Axis Settings
            ShowUSMaxRMSAxis,
            USMaxRMSAxisLineColor,
            USMaxRMSAxisThikness,
            USMaxRMSAxisStyle,
            USMaxRMSMaxYValue,
            USMaxRMSAxisShowMajorGridLines,
            USMaxRMSAxisShowMinorGridLines,

            //US Crest Facotr Axis Settings
            ShowUSCrestFacAxis,
            USCrestFacAxisLineColor,
            USCrestFacAxisThikness,
            USCrestFacAxisStyle,
            USCrestFacMaxYValue,
            USCrestFacAxisShowMajorGridLines,
            USCrestFacAxisShowMinorGridLines,

            //Alarm & Event Settings
            ShowAlarms,
            /// <summary>
            /// ShowAlarms is 21 and ShowEvents is 22 here, versus 26 and 27 in the main-graph enum.
            /// </summary>
            ShowEvents,

            //US Real Pk Axis Settings
            ShowUSRealPeakAxis,
            USRealPeakAxisLineColor,
            USRealPeakAxisThikness,
            USRealPeakAxisStyle,
            USRealPeakMaxYValue,
            USRealPeakAxisShowMajorGridLines,
            USRealPeakAxisShowMinorGridLines,

            //Vib Acc RMS Axis Settings
            ShowVibAccRMSAxis,
            VibAccRMSAxisLineColor,
            VibAccRMSAxisThikness,
            VibAccRMSAxisStyle,
            VibAccRMSMaxYValue,
            VibAccRMSAxisShowMajorGridLines,
            VibAccRMSAxisShowMinorGridLines,

            //Vib Peak Axis Settings
            ShowVibPeakAxis,
            VibPeakAxisLineColor,
            VibPeakAxisThikness,
            VibPeakAxisStyle,
            VibPeakMaxYValue,
            VibPeakAxisShowMajorGridLines,
            VibPeakAxisShowMinorGridLines,

            //Vib Crest Factor Axis Settings
            ShowVibCrestFacAxis,
            VibCrestFacAxisLineColor,
            VibCrestFacAxisThikness,
            VibCrestFacAxisStyle,
            VibCrestFacMaxYValue,
            VibCrestFacAxisShowMajorGridLines,
            VibCrestFacAxisShowMinorGridLines,

            //Vib Velo RMS Axis Settings
            ShowVibVeloRMSAxis,
            VibVeloRMSAxisLineColor,
            VibVeloRMSAxisThikness,
            VibVeloRMSAxisStyle,
            VibVeloRMSMaxYValue,
            VibVeloRMSAxisShowMajorGridLines,
            VibVeloRMSAxisShowMinorGridLines,

            //Humidity Rel Value Axis Settings
            ShowHumidityRelValueAxis,
            HumidityRelValueAxisLineColor,
            HumidityRelValueAxisThikness,
            HumidityRelValueAxisStyle,
            HumidityRelValueMaxYValue,
            HumidityRelValueAxisShowMajorGridLines,
            HumidityRelValueAxisShowMinorGridLines,

            //Humidity DryTemp Value Axis Settings
            ShowHumidityDryTempValueAxis,
            HumidityDryTempValueAxisLineColor,
            HumidityDryTempValueAxisThikness,
            HumidityDryTempValueAxisStyle,
            HumidityDryTempValueMaxYValue,
            HumidityDryTempValueAxisShowMajorGridLines,
            HumidityDryTempValueAxisShowMinorGridLines,

            //Temp Value Axis Settings
            ShowTempValueAxis,
            TempValueAxisLineColor,
            TempValueAxisThikness,
            TempValueAxisStyle,
            TempValueMaxYValue,
            TempValueAxisShowMajorGridLines,
            TempValueAxisShowMinorGridLines,

            //RPM Value Axis Settings
            ShowRPMValueAxis,
            RPMValueAxisLineColor,
            RPMValueAxisThikness,
            RPMValueAxisStyle,
            RPMValueMaxYValue,
            RPMValueAxisShowMajorGridLines,
            RPMValueAxisShowMinorGridLines,

            //MFL Value Axis Settings
            ShowMFLValueAxis,
            MFLValueAxisLineColor,
            MFLValueAxisThikness,
            MFLValueAxisStyle,
            MFLValueMaxYValue,
            MFLValueAxisShowMajorGridLines,
            MFLValueAxisShowMinorGridLines,

            //LubeSense RMS Axis Settings
            ShowLubeSenseRMSAxis,
            LubeSenseRMSAxisLineColor,
            LubeSenseRMSAxisThikness,
            LubeSenseRMSAxisStyle,
            LubeSenseRMSMaxYValue,
            LubeSenseRMSAxisShowMajorGridLines,
            LubeSenseRMSAxisShowMinorGridLines,

            //LubeSense Max RMS Axis Settings
            ShowLubeSenseMaxRMSAxis,
            LubeSenseMaxRMSAxisLineColor,
            LubeSenseMaxRMSAxisThikness,
            LubeSenseMaxRMSAxisStyle,
            LubeSenseMaxRMSMaxYValue,
            LubeSenseMaxRMSAxisShowMajorGridLines,
            LubeSenseMaxRMSAxisShowMinorGridLines,

            //LubeSense Crest Factor Axis Settings
            ShowLubeSenseCrestFacAxis,
            LubeSenseCrestFacAxisLineColor,
            LubeSenseCrestFacAxisThikness,
            LubeSenseCrestFacAxisStyle,
            LubeSenseCrestFacMaxYValue,
            LubeSenseCrestFacAxisShowMajorGridLines,
            LubeSenseCrestFacAxisShowMinorGridLines,

            //LubeSense Real Pk Axis Settings
            ShowLubeSenseRealPeakAxis,
            LubeSenseRealPeakAxisLineColor,
            LubeSenseRealPeakAxisThikness,
            LubeSenseRealPeakAxisStyle,
            LubeSenseRealPeakMaxYValue,
            LubeSenseRealPeakAxisShowMajorGridLines,
            LubeSenseRealPeakAxisShowMinorGridLines,

            //LubeSense Grease Quantity Axis Settings
            ShowLubeSenseGreaseQtyAxis,
            LubeSenseGreaseQtyAxisLineColor,
            LubeSenseGreaseQtyAxisThikness,
            LubeSenseGreaseQtyAxisStyle,
            LubeSenseGreaseQtyMaxYValue,
            LubeSenseGreaseQtyAxisShowMajorGridLines,
            LubeSenseGreaseQtyAxisShowMinorGridLines,

        }

        public enum StaticTrendModes
        {
            SystemSetting,
            GraphSetting
        }

        public enum PaperSizes
        {
            A4,
            Letter
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Static cache of the Default_Settings group, shared by all instances. A null value means
        /// not loaded yet, and the lazy readers then fetch from the database. ClearCache resets it
        /// to null.
        /// </summary>
        private static List<SysConfig> _DefaultSettings = null;

        /// <summary>
        /// Per-group caches for the static-trending defaults, main graph and three overlays. They
        /// follow the same null-means-unloaded rule as _DefaultSettings and are cleared together by
        /// ClearCache.
        /// </summary>
        private static List<SysConfig> _StaticTrendingDefaultSettings = null;
        private static List<SysConfig> _StaticTrendingGraphSettings = null;
        private static List<SysConfig> _StaticTrendingOverlayOneSettings = null;
        private static List<SysConfig> _StaticTrendingOverlayTwoSettings = null;
        private static List<SysConfig> _StaticTrendingOverlayThreeSettings = null;

        /// <summary>
        /// Supplies the localized message and title strings for the message boxes in
        /// RetrieveDefaultSetting and DropSchemaCascade, using BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SystemConfig.SysCnfgStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Per-instance data layer used by the instance methods. The static methods create their
        /// own SysConfigDataAccess instead, since they cannot reach this field.
        /// </summary>
        private SysConfigDataAccess _DataAccess = new SysConfigDataAccess();
        /// <summary>
        /// In-memory proxy setting shared by all instances. It is filled by SaveProxySetting or by
        /// the first read of the ProxySetting property that finds the file. ClearCache does not
        /// reset it.
        /// </summary>
        private static ProxySetting _proxySetting = null;

        #endregion

        #region Default Methods

        /// <summary>
        /// Seeds a new schema in a fixed order: it creates the database objects, saves the embedded
        /// default settings, then the alarm icons and alarm levels, and finally the default images.
        /// The IDs returned for those images are written back into the DatabaseIconID and
        /// NavigationPinIcon settings. It returns true, and any failure is rethrown to the caller.
        /// </summary>
        public bool InitializeSysConfig()
        {
            try
            {
                // Runs first so that the tables exist before any of the inserts below.
                _DataAccess.CreateDatabaseObjects();

                List<SysConfig> Settings = new List<SysConfig>();
                Stream reader = null;  
                // The serializer is built from the List<SysConfig> type, so the embedded XML must
                // have a list of SysConfig as its root. The reader stream wraps the bytes of the
                // SystemConfig resource.
                XmlSerializer xmlSerializer = new XmlSerializer(Settings.GetType());
                
                reader = new MemoryStream(Properties.Resources.SystemConfig);
                Settings = (List<SysConfig>)xmlSerializer.Deserialize(reader);

                // Stores the embedded defaults before the two UpdateSystemSetting calls below,
                // which then overwrite DatabaseIconID and NavigationPinIcon with the IDs actually
                // assigned to the saved images.
                SaveSystemSettings(Settings);

                // Icon IDs 1 to 4 are paired with the colour names Green, Blue, Orange and Red,
                // which the alarm levels below reuse.
                _DataAccess.SaveAlarmIcon(1, "Green", Properties.Resources.Alarm_Normal);
                _DataAccess.SaveAlarmIcon(2, "Blue", Properties.Resources.Alarm_Alert);
                _DataAccess.SaveAlarmIcon(3, "Orange", Properties.Resources.Alarm_Warning);
                _DataAccess.SaveAlarmIcon(4, "Red", Properties.Resources.Alarm_Danger);

                // A White "None" level is stored with the fixed value 1. The four named levels
                // take their numbers and names from the AlarmBusinessLogic.AlarmLevels members.
                _DataAccess.SaveAlarmLevel("White", 1, "None");
                _DataAccess.SaveAlarmLevel("Green", AlarmBusinessLogic.AlarmLevels.Normal.GetHashCode(), AlarmBusinessLogic.AlarmLevels.Normal.ToString());
                _DataAccess.SaveAlarmLevel("Blue", AlarmBusinessLogic.AlarmLevels.Alert.GetHashCode(), AlarmBusinessLogic.AlarmLevels.Alert.ToString());
                _DataAccess.SaveAlarmLevel("Orange", AlarmBusinessLogic.AlarmLevels.Warning.GetHashCode(), AlarmBusinessLogic.AlarmLevels.Warning.ToString());
                _DataAccess.SaveAlarmLevel("Red", AlarmBusinessLogic.AlarmLevels.Danger.GetHashCode(), AlarmBusinessLogic.AlarmLevels.Danger.ToString());

                ImageBusinessLogic ILogic = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.DefaultImages);
                SysImage DefaultDBImage = new SysImage(Properties.Resources.defdb);
                DefaultDBImage.ImageType = ImageBusinessLogic.ImageTypes.DefaultImages;

                // SaveImage returns a nullable ID. When it is null the DatabaseIconID row keeps
                // whatever value the embedded XML gave it.
                int? DefaultIconID = ILogic.SaveImage(DefaultDBImage);

                if (DefaultIconID != null)
                {
                    SysConfig SIcon = new SysConfig(SysConfigTypes.Default_Settings, DefaultSettings.DatabaseIconID, DefaultIconID.ToString());
                    UpdateSystemSetting(SIcon);
                }

                // Uses the same nullable-ID pattern: the NavigationPinIcon setting is only
                // overwritten when the pin icon was actually saved.
                int? LocationPinIcon = ImageBusinessLogic.SaveNavigationPinIcon();
                if (LocationPinIcon != null)
                {
                    SysConfig LIcon = new SysConfig(SysConfigTypes.Default_Settings, DefaultSettings.NavigationPinIcon, LocationPinIcon.ToString());
                    UpdateSystemSetting(LIcon);
                }

                return true;
            }
            catch (Exception ex)
            {
                // do not catch it in business logic because this is the first time we are calling the database, 
                // let the client handle any exceptions.
                throw ex;
            }
        }

		/// <summary>
		/// Update system database to current software version. The position of the call is important, because the update method of a initial 
		/// version have to call before update method with newer version is called, etc.
		/// </summary>
		/// <param name="CurrentVersion">Current version of the UltraWave database</param>
		/// <returns>True if no error occurred</returns>
		public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Only the navigation-pin upgrade step is handled in this class; every other
                // version is forwarded to the data layer. Callers invoke this once per version in
                // ascending order.
                if (CurrentVersion == BLShared.UASVersions.Insert_Config_NavigationPin_Icon_2010Mar08)
                {
                    bool ReturnValue = false;
                    SysConfigBusinessLogic Logic = new SysConfigBusinessLogic();
                    // This call fills the static default-settings cache if it is empty. On a
                    // database error it shows a message box and returns an empty string, which
                    // also leads into the branch below.
                    string PinID = Logic.RetrieveDefaultSetting(DefaultSettings.NavigationPinIcon);

                    // Watch out! We have to make sure the column "ImageName" exists before calling this method
                    if (PinID == string.Empty)//version is about 3.2.1.14 (UaS build 1560), no icon id is set for Navigation Pin Icon
                    {
                        // The image-name column step must succeed first. If it returns false, no
                        // icon is saved and this method returns false.
                        if (ImageBusinessLogic.VersionUpdate(BLShared.UASVersions.Add_ImageName_Column_To_SysImage_2010Oct01))
                        {
                            int? LocationPinIcon = ImageBusinessLogic.SaveNavigationPinIcon();
                            if (LocationPinIcon != null)
                            {
                                SysConfig LIcon = new SysConfig(SysConfigTypes.Default_Settings, DefaultSettings.NavigationPinIcon, LocationPinIcon.ToString());
                                Logic.UpdateSystemSetting(LIcon);
                                ReturnValue = true;
                            }
                        }
                    }

                    // The result is false when a pin ID is already stored, when the column step
                    // fails, or when SaveNavigationPinIcon returns null. It is true only when a
                    // new pin ID was written.
                    return ReturnValue;
                }
                else
                {
                    SysConfigDataAccess DAccess = new SysConfigDataAccess();
                    return DAccess.VersionUpdate(CurrentVersion);
                }
            }
            catch (Exception ex)
            {
                // Any exception is rewrapped with its message, class name and method signature.
                throw new GARRALIAException(ex.Message, "SysConfigBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Writes go straight to the data layer and do not touch the static caches. A Reload method
        /// or ClearCache is needed before cached reads show the new values.
        /// </summary>
        public bool SaveSystemSettings(List<SysConfig> Settings)
        {
            return _DataAccess.SaveSystemSettings(Settings);
        }

        public bool UpdateSystemSettings(List<SysConfig> Settings)
        {
            return _DataAccess.UpdateSystemSettings(Settings);
        }

        public bool UpdateSystemSetting(SysConfig Setting)
        {
            return _DataAccess.UpdateSystemSetting(Setting);
        }

        /// <summary>
        /// This overload lets a caller include the update in a transaction it already opened, for
        /// example to commit it together with other writes.
        /// </summary>
        public bool UpdateSystemSetting(SysConfig Setting, System.Data.IDbTransaction Trans)
        {
            return _DataAccess.UpdateSystemSetting(Setting, Trans);
        }

        // save the proxy setting to local file, i.e. write to local file
        public bool SaveProxySetting(ProxySetting setting)
        {
            bool rtn = false;
            // A null argument writes nothing and returns false.
            if (setting != null)
            {
                // The cache is replaced before the file is written, so later reads of ProxySetting
                // return this object without reading the file again.
                _proxySetting = setting;
                // Serialize xml
                XmlSerializer serializer = new XmlSerializer(typeof(ProxySetting));
                // StreamWriter creates the file or overwrites an existing one, so the file always
                // holds only the last saved setting.
                TextWriter writer = new StreamWriter(BLShared.ProxySettingFileName);
                serializer.Serialize(writer, _proxySetting);
                writer.Close();
                rtn = true;
            }
            return rtn;
        }

        /// <summary>
        /// Gets ProxySetting set by user in the UI.
        /// </summary>
        /// <returns>ProxySetting</returns>
        public ProxySetting ProxySetting //Read from local file, i.e. read from xml file
        {
            get
            {
                // Once loaded, the cached object is returned on every later read, and file changes
                // made afterwards are not picked up.
                if (_proxySetting == null) // not already in memory
                {
                    // When no file exists the property returns null and leaves the cache null, so
                    // the next read checks the file again.
                    if (File.Exists(BLShared.ProxySettingFileName))
                    {
                        FileStream file = null;
                        XmlSerializer serializer = new XmlSerializer(typeof(ProxySetting));
                        file = new FileStream(BLShared.ProxySettingFileName, FileMode.Open, FileAccess.Read);
                        _proxySetting = (ProxySetting)serializer.Deserialize(file);
                        file.Close();
                    }
                }
                return _proxySetting;
            }
        }

        /// <summary>
        /// Replaces the cache with a fresh database read whether or not it was already loaded. It
        /// returns true in every case that does not throw.
        /// </summary>
        public bool ReloadDefaultSettings()
        {
            _DefaultSettings = _DataAccess.GetSystemSettings(SysConfigTypes.Default_Settings.GetHashCode());
            return true;
        }

        public bool ReloadStaticTrendingDefaultSettings()
        {
            _StaticTrendingDefaultSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_Defaults.GetHashCode());
            return true;
        }

        public bool ReloadStaticTrendingGraphSettings()
        {
            _StaticTrendingGraphSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_MainGraph.GetHashCode());
            return true;
        }

        /// <summary>
        /// Only the three overlay types are handled. Any other SysConfigTypes value reloads nothing
        /// but still returns true.
        /// </summary>
        public bool ReloadStaticTrendingOverlaySettings(SysConfigTypes OverlayConfigType)
        {
            switch(OverlayConfigType)
            {
                case SysConfigTypes.StaticTrending_OverlayOne:
                    _StaticTrendingOverlayOneSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayOne.GetHashCode());
                    break;
                case SysConfigTypes.StaticTrending_OverlayTwo:
                    _StaticTrendingOverlayTwoSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode());
                    break;
                case SysConfigTypes.StaticTrending_OverlayThree:
                    _StaticTrendingOverlayThreeSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayThree.GetHashCode());
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns the cached list of the group when it is loaded, otherwise a fresh database read.
        /// For a value outside the six handled cases it returns null.
        /// </summary>
        public List<SysConfig> RetrieveSettings(SysConfigTypes ConfigType)
        {
            List<SysConfig> SysConfigSettingsList = null;

            switch (ConfigType)
            {
                case SysConfigTypes.Default_Settings:
                    if (_DefaultSettings == null)
                    {
                        // The freshly read list is returned without being stored in
                        // _DefaultSettings. Repeated calls keep reading the database until a
                        // Reload call or RetrieveDefaultSetting fills the cache; the same holds
                        // for each group below.
                        SysConfigSettingsList = _DataAccess.GetSystemSettings(SysConfigTypes.Default_Settings.GetHashCode());
                    }
                    else
                    {
                        // The caller gets the cached instance itself, so changes made through
                        // UpdateStaticTrendingDefaultSetting and similar methods alter the shared
                        // cache in memory.
                        SysConfigSettingsList = _DefaultSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_Defaults:
                    if (_StaticTrendingDefaultSettings == null)
                    {
                        SysConfigSettingsList = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_Defaults.GetHashCode());
                    }
                    else
                    {
                        SysConfigSettingsList = _StaticTrendingDefaultSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_MainGraph:
                    if (_StaticTrendingGraphSettings == null)
                    {
                        SysConfigSettingsList = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_MainGraph.GetHashCode());
                    }
                    else
                    {
                        SysConfigSettingsList = _StaticTrendingGraphSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_OverlayOne:
                    if (_StaticTrendingOverlayOneSettings == null)
                    {
                        SysConfigSettingsList = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayOne.GetHashCode());
                    }
                    else
                    {
                        SysConfigSettingsList = _StaticTrendingOverlayOneSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_OverlayTwo:
                    if (_StaticTrendingOverlayTwoSettings == null)
                    {
                        SysConfigSettingsList = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode());
                    }
                    else
                    {
                        SysConfigSettingsList = _StaticTrendingOverlayTwoSettings;
                    }
                    break;
                case SysConfigTypes.StaticTrending_OverlayThree:
                    if (_StaticTrendingOverlayThreeSettings == null)
                    {
                        SysConfigSettingsList = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayThree.GetHashCode());
                    }
                    else
                    {
                        SysConfigSettingsList = _StaticTrendingOverlayThreeSettings;
                    }
                    break;
            }

            return SysConfigSettingsList;
        }

        /// <summary>
        /// This read covers every group, always goes to the database and bypasses the caches.
        /// </summary>
        public List<SysConfig> RetrieveAllSettings()
        {
            return _DataAccess.GetAllSystemSettings();
        }

        /// <summary>
        /// Changes only the in-memory cached value; nothing is written to the database. An unknown
        /// ID is ignored, and the method always returns true.
        /// </summary>
        public bool UpdateDefaultSetting(DefaultSettings SettingType, string NewValue)
        {
            // Expects _DefaultSettings to be loaded already, for example by ReloadDefaultSettings
            // or RetrieveDefaultSetting. This method does not load it itself.
            SysConfig Setting = _DefaultSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Setting.ConfigValue = NewValue;
            }

            return true;
        }

        /// <summary>
        /// Loads the default-settings cache on first use, then returns the ConfigValue of the first
        /// row whose ID matches, or an empty string when there is none. For example,
        /// DatabaseVersion looks up ID 8.
        /// </summary>
        public string RetrieveDefaultSetting(DefaultSettings SettingType)
        {
            string Value = string.Empty;

            try
            {
                if (_DefaultSettings == null)
                {
                    _DefaultSettings = _DataAccess.GetSystemSettings(SysConfigTypes.Default_Settings.GetHashCode());
                }

                // List.Find returns the first match, so if an ID appears twice only the earlier
                // row is seen.
                SysConfig Setting = _DefaultSettings.Find(
                    delegate(SysConfig Config)
                    {
                        return Config.SysConfigSettingID == SettingType.GetHashCode();
                    });
                if (Setting != null)
                {
                    Value = Setting.ConfigValue;
                }

                return Value;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a localized message box including the exception
                // text. The method then returns the empty string instead of throwing, so callers
                // see the same result as for a missing setting.
                MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture) + ex.ToString(), _ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return Value;
            }
        }

        /// <summary>
        /// This is the cached counterpart of the list overload below. It loads
        /// StaticTrending_Defaults on first use and returns the value untrimmed.
        /// </summary>
        public string RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults SettingType)
        {
            string Value = string.Empty;

            if (_StaticTrendingDefaultSettings == null)
            {
                _StaticTrendingDefaultSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_Defaults.GetHashCode());
            }

            SysConfig Setting = _StaticTrendingDefaultSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Value = Setting.ConfigValue;
            }

            return Value;
        }
        
        /// <summary>
        /// Edits the matching entry in the list passed in, which may be a cached list returned by
        /// RetrieveSettings. It persists nothing and always returns true.
        /// </summary>
        public bool UpdateStaticTrendingDefaultSetting(List<SysConfig> StaticTrendingDefaultSettings, StaticTrendingDefaults SettingType, string NewValue)
        {
            SysConfig Setting = StaticTrendingDefaultSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Setting.ConfigValue = NewValue;
            }

            return true;
        }

        /// <summary>
        /// Works the same way for an overlay list, keyed by StaticTrendingOverlaySettings IDs.
        /// </summary>
        public bool UpdateStaticTrendingOverlayGraphSetting(List<SysConfig> OverlayGraphSettings, StaticTrendingOverlaySettings SettingType, string NewValue)
        {
            SysConfig Setting = OverlayGraphSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Setting.ConfigValue = NewValue;
            }

            return true;
        }

        public string RetrieveStaticTrendingDefaultSetting(List<SysConfig> StaticTrendingDefaultSettings, StaticTrendingDefaults SettingType)
        {
            string Value = string.Empty;

            SysConfig Setting = StaticTrendingDefaultSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                // Unlike the cached overload, this one trims surrounding whitespace. For example,
                // a stored "True " comes back as "True".
                Value = Setting.ConfigValue.Trim();
            }

            return Value;
        }

        /// <summary>
        /// Loads the main-graph cache on first use, then returns the matching value or an empty
        /// string.
        /// </summary>
        public string RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings SettingType)
        {
            string Value = string.Empty;

            if (_StaticTrendingGraphSettings == null)
            {
                _StaticTrendingGraphSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_MainGraph.GetHashCode());
            }

            SysConfig Setting = _StaticTrendingGraphSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Value = Setting.ConfigValue;
            }

            return Value;
        }

        /// <summary>
        /// Searches a caller-supplied list instead of the cache, so values the caller has edited
        /// but not yet saved are visible here.
        /// </summary>
        public string RetrieveStaticTrendingGraphSetting(List<SysConfig> StaticTrendingGraphSettings, StaticTrendingGraphSettings SettingType)
        {
            string Value = string.Empty;            

            SysConfig Setting = StaticTrendingGraphSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Value = Setting.ConfigValue;
            }

            return Value;
        }

        /// <summary>
        /// Chooses and, if needed, loads the cache of the requested overlay, then looks up the
        /// setting ID in it.
        /// </summary>
        public string RetrieveGraphOverlaySetting(SysConfigTypes OverlayConfigType, StaticTrendingOverlaySettings SettingType)
        {
            List<SysConfig> OverlayGraphSettings = null;
            string Value = string.Empty; 

            switch(OverlayConfigType)
            {
                case SysConfigTypes.StaticTrending_OverlayOne:
                    if (_StaticTrendingOverlayOneSettings == null)
                    {
                        _StaticTrendingOverlayOneSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayOne.GetHashCode());
                    }
                    OverlayGraphSettings = _StaticTrendingOverlayOneSettings;
                    break;
                case SysConfigTypes.StaticTrending_OverlayTwo:
                    if (_StaticTrendingOverlayTwoSettings == null)
                    {
                        _StaticTrendingOverlayTwoSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode());
                    }
                    OverlayGraphSettings = _StaticTrendingOverlayTwoSettings;
                    break;
                case SysConfigTypes.StaticTrending_OverlayThree:
                    if (_StaticTrendingOverlayThreeSettings == null)
                    {
                        _StaticTrendingOverlayThreeSettings = _DataAccess.GetSystemSettings(SysConfigTypes.StaticTrending_OverlayThree.GetHashCode());
                    }
                    OverlayGraphSettings = _StaticTrendingOverlayThreeSettings;
                    break;
            }

            // OverlayConfigType must be one of the three overlay types. Any other value leaves the
            // list null, and this Find call then throws a NullReferenceException.
            SysConfig Setting = OverlayGraphSettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Value = Setting.ConfigValue;
            }

            return Value;
        }

        /// <summary>
        /// Searches a caller-supplied overlay list, typically one obtained from RetrieveSettings
        /// for an overlay type.
        /// </summary>
        public string RetrieveGraphOverlaySetting(List<SysConfig> OverlaySettings, StaticTrendingOverlaySettings SettingType)
        {           
            string Value = string.Empty;      

            SysConfig Setting = OverlaySettings.Find(
                delegate(SysConfig Config)
                {
                    return Config.SysConfigSettingID == SettingType.GetHashCode();
                });
            if (Setting != null)
            {
                Value = Setting.ConfigValue;
            }

            return Value;
        }

        /// <summary>
        /// Lists the application schemas by excluding PostgreSQL's system schemas and public. Each
        /// name carries its own single quotes, exactly as it is handed to SchemaList.
        /// </summary>
        public List<Schema> RetrieveSchemaList()
        {
            List<string> ExcludeList = new List<string>();
            ExcludeList.Add("'pg_catalog'");
            ExcludeList.Add("'pg_toast'");
            ExcludeList.Add("'pg_temp_1'");
            ExcludeList.Add("'pg_toast_temp_1'");
            ExcludeList.Add("'information_schema'");            
            ExcludeList.Add("'public'");

            return _DataAccess.SchemaList(ExcludeList);
        }

        /// <summary>
        /// Switches the session to another schema and returns true only if that succeeds and the
        /// schema holds the configuration objects. On success it also updates the current version
        /// and runs the pending version updates.
        /// </summary>
        public bool SetSessionSchema(string SchemaName)
        {
            bool Result = false;

            // The && short-circuits, so validity is only checked after the data layer has switched
            // the session.
            if (_DataAccess.SetSessionSchema(SchemaName) && IsSchemaValid(SchemaName))
            {
                // The cache is cleared before reading DatabaseVersion, so the version comes from
                // the new schema and not from values cached for the previous one.
                ClearCache();
                ConnectionSettings.Schema = SchemaName;

                string DatabaseVersionID = RetrieveDefaultSetting(DefaultSettings.DatabaseVersion);
                if (DatabaseVersionID != string.Empty)
                {
                    // The stored text is converted to an int and cast to the version enum; for
                    // example, "12" becomes the member whose value is 12. Non-numeric text makes
                    // Convert.ToInt32 throw a FormatException.
                    BLShared.CurrentVersion = (BLShared.UASVersions)Convert.ToInt32(DatabaseVersionID);
                }
                else
                {
                    BLShared.CurrentVersion = BLShared.UASVersions.Initial;
                }
                // Runs after CurrentVersion is set, because the update routine starts from that
                // version.
                DatabaseSetup.DbSetupBusinessLogic.NewVersionUpdates();
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Because the caches are static, this affects every instance. The next reads load fresh
        /// data from the current schema. The proxy setting is left as it is.
        /// </summary>
        public void ClearCache()
        {
            _DefaultSettings = null;
            _StaticTrendingDefaultSettings = null;
            _StaticTrendingGraphSettings = null;
            _StaticTrendingOverlayOneSettings = null;
            _StaticTrendingOverlayTwoSettings = null;
            _StaticTrendingOverlayThreeSettings = null;
        }

        public bool IsSchemaValid(string SchemaName)
        {
            return _DataAccess.IsConfigurationObjectExists(SchemaName);
        }

        /// <summary>
        /// Asks the user to confirm with a localized Yes/No box. Any answer other than Yes drops
        /// nothing and returns false. The cache is cleared only when the drop succeeds.
        /// </summary>
        public bool DropSchemaCascade(string SchemaName)
        {
            bool Result = false;

            string QuestionString = _ResManager.GetString("Str_deleteSchema_text", BLShared.CurrentUICulture);
            string TitleString = _ResManager.GetString("Str_deleteSchema_Title", BLShared.CurrentUICulture);

            DialogResult dialog = MessageBox.Show(QuestionString, TitleString, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialog == DialogResult.Yes)
            {
                if (_DataAccess.DropSchemaCascade(SchemaName))
                {
                    Result = true;
                    ClearCache();
                }
            }
            return Result;
        }


        //Additional method used when we need to force a drop of schema where the profile name
        //contains double quotes. (This method is used in special cases)
        public bool ForceDropSchemaCascade()
        {
            //Try removing known (default) name just so we have something!            
            //this also makes sense because we are closing the app. 
            bool Result = _DataAccess.DropSchemaCascade("uaslite_default");
            
            // The cache is cleared whether or not the drop succeeded.
            ClearCache();
            
            return Result;
        }

        #endregion

        #region PostgreSQL Version Support

        /// <summary>
        /// Static helper that uses its own data-access object and wraps any error in a
        /// GARRALIAException.
        /// </summary>
        public static int GetServerVersion()
        {
            try
            {
                SysConfigDataAccess DAccess = new SysConfigDataAccess();
                return DAccess.GetServerVersion();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigBusinessLogic", "public static int GetServerVersion()");
            }
        }

        /// <summary>
        /// Determines if the current PostgreSQL verion requires a upgrade. The new DB SQL syntax for older PostgreSQL versions
        /// is not support by some .NET and JAVA libraries we are using.
        /// </summary>
        public bool MustUpgradeDatabase()
        {
            // Sets both static flags as a side effect and returns true if either is set. For
            // example, 800 sets PostgreSQLUpgrade849, 900 sets PostgreSQLUpgrade13, and 150000
            // sets neither.
            int PostgreSQLVer = _DataAccess.GetServerVersion();
            PostgreSQLUpgrade849 = PostgreSQLVer <= 849;
            PostgreSQLUpgrade13 = PostgreSQLVer > 849 && PostgreSQLVer <= 130001;
            return PostgreSQLUpgrade849 || PostgreSQLUpgrade13;
        }

        /// <summary>
        /// These flags stay false until MustUpgradeDatabase runs, and every call overwrites them.
        /// At most one of them can be true at a time.
        /// </summary>
        public static bool PostgreSQLUpgrade849;

        public static bool PostgreSQLUpgrade13;

        #endregion

        //Generic Dataase Size method to be used with Perfromance Meter tool or any other tools/components so method can be shared.//SOC-564
        public static async Task<long> DatabaseSize()
        {


            // Returns the size in bytes of the current database. The connection is opened outside
            // the try block, so a failure to connect reaches the caller, while failures during the
            // query are turned into 0. The returned 0 therefore cannot be told apart from a failed
            // read.
            var _connection = new NpgsqlConnection(ConnectionSettings.BuildConnectionStringServerIsReady("DB Size"));
            var DbCommand = new NpgsqlCommand();           

            DbCommand.CommandText = "SELECT pg_database_size(current_database());";
            DbCommand.Connection = _connection;
            _connection.Open();

            long TotalBytes = 0;

            try
            {
                NpgsqlDataReader reader = await DbCommand.ExecuteReaderAsync();
                // The result of ReadAsync is not checked. If no row comes back, reading field 0
                // throws, which the catch block turns into 0.
                await reader.ReadAsync();
                TotalBytes = await reader.GetFieldValueAsync<long>(0);
                
            }
            catch(Exception)
            {
                TotalBytes = 0;
            }
            finally
            {
                // The finally block closes the connection on both the success and the failure
                // path.
                _connection.Close();
            }

            return TotalBytes;
        }
    }
}
