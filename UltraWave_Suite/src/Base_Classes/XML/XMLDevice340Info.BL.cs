/*
 * Loads the details of a GARRALIA340 device from its XML config file into string properties.
 * LoadDeviceInfo opens the file named by the base p_FileName, blanks most properties, then fills
 * them. Hardware and calibration values come from the Value attribute of named elements; software
 * versions come from looking up each app by name in the Apps block. Several backing fields and tag
 * names, such as m_kernelVersion and m_kernelVersionTag, come from the base XMLDeviceInfo. Errors
 * inside LoadDeviceInfo are logged and not rethrown, so a caller gets whatever was read before the
 * failure and must check the properties themselves. The small App class holds a name, process id
 * and version as plain strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Base_Classes.XML
{
    /// <summary>
    /// Plain holder for one app entry's name, process id and version.
    /// </summary>
    internal class App
    {
        private string m_appName;
        private string m_process_id;
        private string m_appVersion;

        public string AppName
        {
            set { m_appName = value; }
            get { return m_appName; }
        }

        public string ProcessId
        {
            set { m_process_id = value; }
            get { return m_process_id; }
        }

        public string AppVersion
        {
            set { m_appVersion = value; }
            get { return m_appVersion; }
        }
    }

    /// <summary>
    /// Reads GARRALIA340 instrument details from an XML config file.
    /// </summary>
    public class XMLDevice340Info: XMLDeviceInfo
    {
        /// <summary>
        /// Static, so it is computed once when the type is first used and shared by all instances;
        /// an exception from BLShared there would surface as a TypeInitializationException.
        /// </summary>
        private static string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        private static string _CompanyLabel = "ExampleCompany";
        private string m_SerialNr;
        private string m_Calibrated;
        private string m_CalibratedDate;
        private string m_libsdtVersion;
        private string m_garralia280BatteryMonitorVersion;
        private string m_screenremoteappVersion;
        private string m_garralia280serverVersion;
        private string m_garralia280appVersion;
        private string m_db_garralia280Version;
        private string m_db_garralia280SubVersion;
        private string m_db_garralia280_sensorVersion;
        private string m_db_garralia280_configVersion;
        private string m_bluetooth_version;
        private string m_updatePackageVersion;
        /// <summary>
        /// One Hashtable per App element, holding its name, process_id and version attributes;
        /// replaced only when a load reaches its last step.
        /// </summary>
        private List<Hashtable> m_processList;

        // Information block
        private string m_informationTag = "Information";
        private string m_infoVersionTag = "InfoVersion";
        private string m_SerialNrTag = "SerialNr";
        private string m_CalibratedTag = "Calibrated";
        private string m_CalibratedDateTag = "CalibratedDate";

        // App block
        private string m_appsTag = "Apps";
        /// <summary>
        /// Attribute names inside each App element: the name selects the app, and the other two are
        /// the values read from it.
        /// </summary>
        private string m_processNameTag = "name";
        private string m_processIdTag = "process_id";
        private string m_processVersionTag = "version";

        // Bluetooth block
        protected string m_BluetoothVersionTag = "BluetoothVersion";

        public XMLDevice340Info()
            : base()
        { }

        // overload may be used in scenario's where you need to read the serial number only
        public XMLDevice340Info(string filename)
            : base(filename) { }

        /// <summary>
        /// Only a missing directory or file is logged here; both are rethrown as a plain Exception
        /// with the message, and other load errors, such as malformed XML, pass up unchanged.
        /// </summary>
        public override void OpenDocument()
        {
            try
            {
                m_xmlDoc.Load(p_FileName);
                Log.Instance.LogMsg("Opening XML config file " + p_FileName, Log.Level.Verbose);
            }
            catch (DirectoryNotFoundException e)
            {
                Log.Instance.LogMsg("XML config file " + p_FileName + "not found", Log.Level.Error);
                throw new Exception(e.Message);
            }

            catch (FileNotFoundException e)
            {
                Log.Instance.LogMsg("XML config file " + p_FileName + "not found", Log.Level.Error);
                throw new Exception(e.Message);
            }
        }
        public override void LoadDeviceInfo()
        {
            try
            {
                // If opening fails, control jumps to the catch before any field is cleared, so
                // every property keeps its value from the previous load.
                OpenDocument();

                // Fields are cleared first so values from an earlier load do not survive a failed
                // read. p_PCBId, p_firmwareVersion, p_db_garralia280SubVersion and p_ProcessList are
                // not cleared here, so they keep their previous values until they are reassigned
                // below.
                p_infoVersion = String.Empty;
                p_kernelVersion = String.Empty;
                p_fpgaVersion = String.Empty;
                p_ubootVersion = String.Empty;
                p_SerialNr = String.Empty;
                p_PCBIssue = String.Empty;
                p_PCBNr = String.Empty;
                p_eqNr = String.Empty;
                p_Calibrated = String.Empty;
                p_CalibratedDate = String.Empty;
                p_libsdtVersion = String.Empty;
                p_garralia280BatteryMonitorVersion = String.Empty;
                p_screenremoteappVersion = String.Empty;
                p_garralia280serverVersion = String.Empty;
                p_garralia280appVersion = String.Empty; 
                p_db_garralia280Version = String.Empty;
                p_db_garralia280_sensorVersion = String.Empty;
                p_db_garralia280_configVersion = String.Empty;
                p_bluetooth_version = String.Empty;

                // Each hardware value is the Value attribute of the element with the given tag.
                p_infoVersion = ReadAttributeValue(m_infoVersionTag, "Value");
                p_kernelVersion = ReadAttributeValue(m_kernelVersionTag, "Value");
                p_fpgaVersion = ReadAttributeValue(m_fpgaVersionTag, "Value");
                p_ubootVersion = ReadAttributeValue(m_ubootVersionTag, "Value");
                p_SerialNr = ReadAttributeValue(m_SerialNrTag, "Value");
                // Copied from the serial just read, so it must stay after that read.
                p_PCBId = p_SerialNr;
                p_PCBIssue = ReadAttributeValue(m_PCBIssueTag, "Value");
                p_PCBNr = ReadAttributeValue(m_PCBNrTag, "Value");
                p_eqNr = ReadAttributeValue(m_eqNrTag, "Value");
                p_bluetooth_version = ReadAttributeValue(m_BluetoothVersionTag, "Value");
                p_Calibrated = ReadAttributeValue(m_CalibratedTag, "Value");
                p_CalibratedDate = ReadAttributeValue(m_CalibratedDateTag, "Value");
                // App versions are looked up by the app's name within the Apps block, taking its
                // version attribute.
                p_libsdtVersion = ReadElement(m_appsTag, m_processNameTag, "libsdt", m_processVersionTag);
                p_garralia280BatteryMonitorVersion = ReadElement(m_appsTag, m_processNameTag, "garralia280BatteryMonitor", m_processVersionTag);
                p_screenremoteappVersion = ReadElement(m_appsTag, m_processNameTag, "screenremoteapp", m_processVersionTag);
                p_garralia280serverVersion = ReadElement(m_appsTag, m_processNameTag, "garralia280server", m_processVersionTag);
                p_garralia280appVersion = ReadElement(m_appsTag, m_processNameTag, "garralia280", m_processVersionTag);
                // Dots are stripped, e.g. "1.4.2" becomes "142"; if the app version came back
                // null, Replace throws and the fields after it stay empty.
                p_firmwareVersion = p_garralia280appVersion.Replace(".", string.Empty);
                p_db_garralia280Version = ReadElement(m_appsTag, m_processNameTag, "db_garralia280", m_processVersionTag);
                // The sub version is the process_id of the db_garralia280 app, not its version.
                p_db_garralia280SubVersion = ReadElement(m_appsTag, m_processNameTag, "db_garralia280", m_processIdTag);
                p_db_garralia280_sensorVersion = ReadElement(m_appsTag, m_processNameTag, "db_garralia280_sensor", m_processVersionTag);
                p_db_garralia280_configVersion = ReadElement(m_appsTag, m_processNameTag, "db_garralia280_config", m_processVersionTag);
                // Read last, so any failure above leaves the previous process list in place.
                p_ProcessList = ReadAttributesValues("App", new List<string>() { m_processNameTag, m_processIdTag, m_processVersionTag });
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed; the method returns normally either way.
                Log.Instance.LogMsg("Error reading database configuration parameters: " + e.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Loading: " + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Lists only the info, hardware and calibration values; app and database versions are not
        /// included.
        /// </summary>
        public override string ToString()
        {
            return
                "XMLDeviceInfo " +
                "infoVersion " + p_infoVersion +
                ", kernelVersion " + p_kernelVersion +
                ", fpgaVersion " + p_fpgaVersion +
                ", ubootVersion " + p_ubootVersion +
                ", SerialNr " + p_SerialNr +
                ", PCBNr " + p_PCBNr +
                ", eqNr " + p_eqNr +
                ", PCBIssue " + p_PCBIssue +
                ", calibrated " + p_Calibrated +
                ", calibrated date " + p_CalibratedDate;
        }

        /// <summary>
        /// The backing field m_infoVersion is inherited from the base class.
        /// </summary>
        public string p_infoVersion
        {
            set { m_infoVersion = value; }
            get { return m_infoVersion; }
        }

        /// <summary>
        /// Set by LoadDeviceInfo to the dot-free app version; it is not blanked at the start of a
        /// load.
        /// </summary>
        public string p_firmwareVersion
        {
            set { m_firmwareVersion = value; }
            get { return m_firmwareVersion; }
        }

        public string p_kernelVersion
        {
            set { m_kernelVersion = value; }
            get { return m_kernelVersion; }
        }

        public string p_fpgaVersion
        {
            set { m_fpgaVersion = value; }
            get { return m_fpgaVersion; }
        }

        public string p_ubootVersion
        {
            set { m_ubootVersion = value; }
            get { return m_ubootVersion; }
        }

        public string p_SerialNr
        {
            set { m_SerialNr = value; }
            get { return m_SerialNr; }
        }

        public string p_PCBId
        {
            // For GARRALIA340 serialnr and pcbid are the same until analog is moved off-board an pcb id is stored in analog board
            set { m_PCBId = value; }
            get { return m_PCBId; }
        }

        public string p_PCBNr
        {
            set { m_PCBNr = value; }
            get { return m_PCBNr; }
        }

        public string p_eqNr
        {
            set { m_eqNr = value; }
            get { return m_eqNr; }
        }
        public string p_PCBIssue
        {
            set { m_PCBIssue = value; }
            get { return m_PCBIssue; }
        }

        /// <summary>
        /// Not assigned by LoadDeviceInfo; it holds only what a caller sets.
        /// </summary>
        public string p_procesId
        {
            set { m_procesId = value; }
            get { return m_procesId; }
        }

        public string p_Calibrated
        {
            set { m_Calibrated = value; }
            get { return m_Calibrated; }
        }

        public string p_CalibratedDate
        {
            set { m_CalibratedDate = value; }
            get { return m_CalibratedDate; }
        }

        public List<Hashtable> p_ProcessList
        {
            set { m_processList = value; }
            get { return m_processList; }
        }

        public string p_libsdtVersion
        {
            set { m_libsdtVersion = value; }
            get { return m_libsdtVersion; }
        }

        public string p_garralia280BatteryMonitorVersion
        {
            set { m_garralia280BatteryMonitorVersion = value; }
            get { return m_garralia280BatteryMonitorVersion; }
        }

        public string p_screenremoteappVersion
        {
            set { m_screenremoteappVersion = value; }
            get { return m_screenremoteappVersion; }
        }

        public string p_garralia280serverVersion
        {
            set { m_garralia280serverVersion = value; }
            get { return m_garralia280serverVersion; }
        }

        public string p_garralia280appVersion
        {
            set { m_garralia280appVersion = value; }
            get { return m_garralia280appVersion; }
        }

        public string p_db_garralia280Version
        {
            set { m_db_garralia280Version = value; }
            get { return m_db_garralia280Version; }
        }

        /// <summary>
        /// Not blanked at the start of a load, so a failure before its read leaves the previous
        /// value.
        /// </summary>
        public string p_db_garralia280SubVersion
        {
            set { m_db_garralia280SubVersion = value; }
            get { return m_db_garralia280SubVersion; }
        }

        public string p_db_garralia280_sensorVersion
        {
            set { m_db_garralia280_sensorVersion = value; }
            get { return m_db_garralia280_sensorVersion; }
        }

        public string p_db_garralia280_configVersion
        {
            set { m_db_garralia280_configVersion = value; }
            get { return m_db_garralia280_configVersion; }
        }

        /// <summary>
        /// Read from the Value attribute of the BluetoothVersion element.
        /// </summary>
        public string p_bluetooth_version
        {
            set { m_bluetooth_version = value; }
            get { return m_bluetooth_version; }
        }

        /// <summary>
        /// Neither cleared nor read by LoadDeviceInfo.
        /// </summary>
        public string p_updatePackageVersion
        {
            set { m_updatePackageVersion = value; }
            get { return m_updatePackageVersion; }
        }

    }
}
