using System;
using GARRALIA.SharedClasses;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>
    /// This class helps to generate generic calibration report for all kind of devices
    /// </summary>
    public class GenericReportGenerator
    {

        #region Constants
        public const String DATEFORMAT = "yyyy-MM-dd";
        public const String STYLE_NOK = "ValueNOK"; //used to identify rows that are not within tollerance limit
        public const String STYLE_OK = "ValueOK"; //used to identify rows that are within tollerance limit
        public const String STYLE_TABLE_NOK = "TableValueNOK"; //used to identify rows that are not within tollerance limit
        public const String STYLE_TABLE_OK = "TableValueOK"; //used to identify rows that are within tollerance limit
        public const String STYLE_TABLE_NA = "TableValueNA"; //used to identify rows that are skipped - not avail (number)
        public const String DOCUMENT_PSW = "DOCUMENT_PASSWORD_PLACEHOLDER";
        #endregion

        #region attribute members
        
        //index number to be used as document index
        private int m_ReportNo = 0; //has to be greater than 0 - document index

        #region Device Details
        //Device related details
        private GARRALIADeviceInfo m_Device;
        private GARRALIADeviceInfo m_QCDevice; //used only in case of PW_Meter
        private ExtranetContact m_Operator; //Actual worker that have done the calibration others than the one that is signed
        #endregion
        //Measuring device that has been used. If for any reason the device does not have information regarding
        //this parameter we can ignore
        private MeasuringDevice m_MultimeterDevice;
        private MeasuringDevice m_SinutestDevice;
        private MeasuringDevice m_Probe;

        //Numerical Status telling if the device pass the calibration or not.
        private bool m_IsConform = false;

        //Document information
        private String m_ReportDocPath = null;
        private String m_ReportDocDir = null;
        private String m_TemplateDocDir = null;
        private DateTime m_GeneratedOn;
        private DateTime m_DueDate;

        //App Configuration
        private System.Configuration.Configuration m_appConfig = null;
        #endregion

        #region attribute accessors

        //returns "YES" or "NO" depending if IsConform is true or not
        public String ConformString
        {
            get
            {
                // Text form of IsConform for the report.
                if (IsConform) return "YES";
                else return "NO";
            }
        }


        public System.Configuration.Configuration AppConfig
        {
            get { return m_appConfig; }
            set { m_appConfig = value; }
        }
        
        public String TemplateDocDir
        {
            get {
                // Same fallback rule as ReportDocDir, with a "Templates" subfolder.
                if (m_TemplateDocDir == null || m_TemplateDocDir == String.Empty)
                    m_TemplateDocDir = General.GetSaveStorageFolder() + "Templates\\";
                return m_TemplateDocDir; 
            }
            set { m_TemplateDocDir = value; }
        }
        
        public String ReportDocDir
        {
            get {
                // A null or empty value falls back to the storage folder, and the fallback is
                // stored so later reads return the same string.
                if (m_ReportDocDir == null || m_ReportDocDir == String.Empty)
                    m_ReportDocDir = General.GetSaveStorageFolder() + "Reports\\";
                return m_ReportDocDir; 
            }
            // No separator is inserted before the file name, so a directory assigned here should
            // end with a backslash, as the default does.
            set { m_ReportDocDir = value; }
        }

        public String ReportDocName
        {
            // Throws if Device is unset. With DeviceType "X", EquipmentNr "42" and ReportNo 5 the
            // name is "X_42_Calib_5.doc".
            get { return Device.p_DeviceType + "_" + Device.p_EquipmentNr + "_Calib_" + ReportNo + ".doc"; }
        }
        public String ReportDocPath
        {
            get
            {
                // The path is rebuilt from ReportDocDir and ReportDocName on every read, so a
                // value given to the setter is replaced at the next read.
                m_ReportDocPath = ReportDocDir + ReportDocName;
                return m_ReportDocPath;
            }
            set { m_ReportDocPath = value; }
        }

        public int ReportNo
        {
            get { return m_ReportNo; }
            set { m_ReportNo = value; }
        }

        public GARRALIADeviceInfo Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }
        public GARRALIADeviceInfo QCDevice
        {
            get { return m_QCDevice; }
            set { m_QCDevice = value; }
        }
        public MeasuringDevice MultimeterDevice
        {
            get { return m_MultimeterDevice; }
            set { m_MultimeterDevice = value; }
        }

        public MeasuringDevice SinutestDevice
        {
            get { return m_SinutestDevice; }
            set { m_SinutestDevice = value; }
        }

        public MeasuringDevice Probe
        {
            get { return m_Probe; }
            set { m_Probe = value; }
        }

        public bool IsConform
        {
            get { return m_IsConform; }
            set { m_IsConform = value; }
        }

        public DateTime GeneratedOn
        {
            get {
                // default(DateTime) counts as unset. The first read fixes the current time, so
                // later reads and DueDate use that same moment.
                if (m_GeneratedOn == default(DateTime)) m_GeneratedOn = System.DateTime.Now;
                return m_GeneratedOn;
            }
            set { m_GeneratedOn = value; }
        }
        
        public DateTime DueDate
        {
            get {
                // Defaults to one year after GeneratedOn, so reading DueDate first also fixes
                // GeneratedOn.
                if (m_DueDate == default(DateTime)) m_DueDate = GeneratedOn.AddYears(1);
                return m_DueDate;
            }
            set { m_DueDate = value; }
        }

        public ExtranetContact Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        /// <summary>
        /// The default of 0.5 means 0.5%, not a fraction of 1.
        /// </summary>
        private float m_Tolerance = Convert.ToSingle(0.5);
        /// <summary>
        /// Returns tolerance in i.e. 1.5 for 1.5%
        /// </summary>
        public float Tolerance
        {
            get { return m_Tolerance; }
            set { m_Tolerance = value; }
        }


        #endregion        

        public DelegateInvalidPath m_delegateInvalidPath = null;
    }//end of class

    
}//end of namespace
