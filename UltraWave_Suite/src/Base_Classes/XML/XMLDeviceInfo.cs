/*
 * Reads a device information XML file into string properties holding version numbers and board
 * identifiers. Opening does not create a missing file; a missing file or directory is logged and
 * rethrown. LoadDeviceInfo opens the file, clears the properties to empty, then reads each tag
 * from the Information element. If a step fails, the error is logged and the properties read so
 * far keep their values. ToString reports the loaded values.
 */
using System;
using System.IO;

namespace UltraWave_Suite.Base_Classes.XML
{
    /// <summary>
    /// Basic class for parsing an XML-File that contains the device information
    /// e. g. generated with swinfo; android: also getdeviceinfo
    /// </summary>
    public class XMLDeviceInfo : XML
    {
        /// <summary>
        /// Used only to build the default constructor's path; instances given a filename do not use
        /// it.
        /// </summary>
        private static string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        private static string _CompanyLabel = "GARRALIA";
        protected string m_infoVersion;
        protected string m_firmwareVersion;
        protected string m_kernelVersion;
        protected string m_fpgaVersion;
        protected string m_ubootVersion;
        protected string m_PCBId;
        protected string m_PCBNr;
        protected string m_eqNr;
        protected string m_PCBIssue;
        protected string m_procesId;

        private string m_infoVersionTag = "InfoVersion";
        protected string m_firmwareVersionTag = "FirmwareVersion";
        protected string m_kernelVersionTag = "KernelVersion";
        protected string m_fpgaVersionTag = "FpgaVersion";
        protected string m_ubootVersionTag = "UBootVersion";
        /// <summary>
        /// The serial number tag fills PCBId; no property is named after a serial number.
        /// </summary>
        protected string m_PCBIdTag = "SerialNr";
        protected string m_PCBIssueTag = "PcbIssue";
        protected string m_procesIdTag = "ProcesID";

        protected string m_PCBNrTag = "PcbNr";
        protected string m_eqNrTag = "EqNr";

        /// <summary>
        /// XMLDeviceInfo constructor with default filename
        /// </summary>
        public XMLDeviceInfo()
            : base(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\device.xml", "DeviceInformation")
        {
        }

        /// <summary>
        /// Both constructors pass DeviceInformation as the second base argument; only the file path
        /// differs.
        /// </summary>
        public XMLDeviceInfo(string filename) : base(filename, "DeviceInformation") // constructor with filepath
        {
        }

        /// <summary>
        /// open file for reading
        /// </summary>
        public override void OpenDocument()
        {
            try
            {
                // Load replaces the document's content from the file on every call.
                m_xmlDoc.Load(p_FileName);
                Log.Instance.LogMsg("Opening XML config file " + p_FileName, Log.Level.Verbose);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                Log.Instance.LogMsg("XML config file " + p_FileName + "not found", Log.Level.Error);
                // A missing file or directory is rethrown as a plain Exception with only its
                // message. Parse errors such as XmlException are not caught here and pass through
                // unchanged.
                throw new Exception(e.Message);
            }
            catch (FileNotFoundException e)
            {
                Log.Instance.LogMsg("XML config file " + p_FileName + "not found", Log.Level.Error);
                throw new Exception(e.Message);
            }
        }

        //*********************************************************************
        //*********************************************************************
        public virtual void LoadDeviceInfo()
		{
			try
			{
				// If OpenDocument throws, the catch logs it and the properties keep whatever
				// values they held before, because the reset below is skipped.
				OpenDocument();
				// The properties are cleared before reading, so values from an earlier load do not
				// survive. If a read throws midway, for example at the FPGA tag, the info and
				// kernel versions hold new values and the rest stay empty.
				p_infoVersion = string.Empty;
				p_firmwareVersion = string.Empty;
				p_kernelVersion = string.Empty;
				p_fpgaVersion = string.Empty;
				p_ubootVersion = string.Empty;
				p_PCBId = string.Empty;
				p_PCBIssue = string.Empty;
				p_procesId = string.Empty;
				p_PCBNr = string.Empty;
				p_eqNr = string.Empty;
				// Every tag is read from the Information element. Firmware version and process id
				// are cleared above but not read in this method, so they stay empty unless set
				// elsewhere.
				p_infoVersion = ReadElement("Information", m_infoVersionTag);
				p_kernelVersion = ReadElement("Information", m_kernelVersionTag);
				p_fpgaVersion = ReadElement("Information", m_fpgaVersionTag);
				p_ubootVersion = ReadElement("Information", m_ubootVersionTag);
				p_PCBId = ReadElement("Information", m_PCBIdTag);
				p_PCBIssue = ReadElement("Information", m_PCBIssueTag);
				p_PCBNr = ReadElement("Information", m_PCBNrTag);
				p_eqNr = ReadElement("Information", m_eqNrTag);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error reading database configuration parameters: " + ex.Message, Log.Level.Error);
			}
			// Logged even after a failure, showing the partly loaded state.
			Log.Instance.LogMsg("Loading: " + ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Shows some parameters
		/// </summary>
		/// <returns></returns>
		public override string ToString()
        {
            // Null properties join as empty text, so this works before any load has run.
            string ret = "XMLDeviceInfo " + 
                         "infoVersion " + p_infoVersion +
                         ", firmwareVersion " + p_firmwareVersion +
                         ", kernelVersion " + p_kernelVersion +
                         ", fpgaVersion " + p_fpgaVersion +
                         ", ubootVersion " + p_ubootVersion +                      
                         ", PCBId " + p_PCBId + 
                         ", PCBNr " + p_PCBNr +
                         ", eqNr " + p_eqNr +
                        ", PCBIssue " + p_PCBIssue +
                         ", procesId " + p_procesId;
			return ret;
        }

        // ********************************************************************
        // Properties

        public string p_infoVersion
        {
            get
            {
                return m_infoVersion;
            }
            set
            {
                m_infoVersion = value;
            }
        }

        /// <summary>
        /// This property and those around it read and write their protected fields with no checks,
        /// and derived classes can also set the fields directly.
        /// </summary>
        public string p_firmwareVersion
        {
            get
            {
                return m_firmwareVersion;
            }
            set
            {
                m_firmwareVersion = value;
            }
        }

        public string p_kernelVersion
        {
            get
            {
                return m_kernelVersion;
            }
            set
            {
                m_kernelVersion = value;
            }
        }

        public string p_fpgaVersion
        {
            get
            {
                return m_fpgaVersion;
            }
            set
            {
                m_fpgaVersion = value;
            }
        }

        public string p_ubootVersion
        {
            get
            {
                return m_ubootVersion;
            }
            set
            {
                m_ubootVersion = value;
            }
        }

        public string p_PCBId
        {
            get
            {
                return m_PCBId;
            }
            set
            {
                m_PCBId = value;
            }
        }

		public string p_PCBNr
        {
            get
            {
                return m_PCBNr;
            }
            set
            {
                m_PCBNr = value;
            }
        }

		public string p_eqNr
		{
			get
			{
				return m_eqNr;
			}
			set
			{
				m_eqNr = value;
			}
		}

		public string p_PCBIssue
        {
            get
            {
                return m_PCBIssue;
            }
            set
            {
                m_PCBIssue = value;
            }
        }

        public string p_procesId
        {
            get
            {
                return m_procesId;
            }
            set
            {
                m_procesId = value;
            }
        }


    }
}
