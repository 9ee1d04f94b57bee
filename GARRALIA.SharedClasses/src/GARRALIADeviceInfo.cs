/*
 * Holds identity and version data for one device and fills it from two XML sources.
 * LoadFromDeviceXml reads a local device information file, and LoadFromExtranetXml reads an
 * extranet response document. Both loaders write into the same version fields, so a value keeps
 * whatever the last loader to set it wrote, and a value a loader skips keeps its earlier content.
 * Neither loader catches anything: a missing required node or a value that does not convert ends
 * in an exception, and a call that completes always returns true.
 */
using System;
using GARRALIA.SharedClasses.Enums;
using System.Xml;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Version numbers start at 0 and the string fields at null until a loader or setter assigns
    /// them. The software code is the only value set at construction.
    /// </summary>
    public class GARRALIADeviceInfo : EquipmentInfo
    {
        #region Fields

        /// <summary>
        /// Assigned only by LoadFromExtranetXml, which parses it from the device_type code; a
        /// device-file load leaves it unchanged.
        /// </summary>
        private DeviceType m_DeviceType;
        private SoftwareCode m_SoftwareCode;
        private int m_FramVersion;
        private int m_KernelVersionNo;
        private int m_FpgaVersionNo;
        private int m_WebServiceVersionNo;
        private int m_UbootVersionNo;
        private int m_UpdatePackageVersionNo;
        /// <summary>
        /// Unlike the other version numbers this one is text, copied from the extranet attribute
        /// without numeric conversion.
        /// </summary>
        private string m_DeviceAppsVersionNo;
        /// <summary>
        /// Neither loader assigns this array, so it stays null unless set through
        /// p_GARRALIA340Mode.
        /// </summary>
        private bool[] m_GARRALIA340Mode;
        private string m_GARRALIA340ModeJsonFormat;

        #endregion
        #region Constructors

        public GARRALIADeviceInfo()
        {
            // This is the only default the constructor sets; a loader never changes it.
            m_SoftwareCode = SoftwareCode.DEVICE2XX;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// _docPath is handed to XmlDocument.Load, which parses the whole file. If the root is not
        /// a DeviceInformation element, xn is null and the first read below throws a
        /// NullReferenceException.
        /// </summary>
        public bool LoadFromDeviceXml(string _docPath)
        {
            XmlDocument xnd = new XmlDocument();
            xnd.Load(_docPath);

            XmlNode xn = xnd.SelectSingleNode("/DeviceInformation");

            // These seven elements are required. SelectSingleNode returns null for an absent
            // element, and reading InnerText then throws. Convert throws a FormatException for
            // empty or non-numeric text such as "12a", and an OverflowException for a PcbNr above
            // int.MaxValue.
            p_EquipmentNr = Convert.ToInt64(xn.SelectSingleNode("EqNr").InnerText);
            p_PcbNr = Convert.ToInt32(xn.SelectSingleNode("PcbNr").InnerText);
            p_PcbSerialId = xn.SelectSingleNode("SerialNr").InnerText;
            p_PcbIssue = Convert.ToInt32(xn.SelectSingleNode("PcbIssue").InnerText);
            m_KernelVersionNo = Convert.ToInt32(xn.SelectSingleNode("KernelVersion").InnerText);
            m_FpgaVersionNo = Convert.ToInt32(xn.SelectSingleNode("FpgaVersion").InnerText);
            p_FirmwareVersionNo = Convert.ToInt32(xn.SelectSingleNode("FirmwareVersion").InnerText);

            // UBootVersion is the one optional element here. When it is absent, m_UbootVersionNo
            // keeps its earlier value, which is 0 on a new object.
            XmlNode xnUBoot = xn.SelectSingleNode("UBootVersion");
            if (xnUBoot != null)
                m_UbootVersionNo = Convert.ToInt32(xn.SelectSingleNode("UBootVersion").InnerText);

            xnd = null;
            // Always true; failures come back as exceptions, not as false.
            return true;
        }

        /// <summary>
        /// The device node is looked up at a fixed path. If the response lacks it, xnDevice is null
        /// and the lines below throw.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode xnDevice = _xml.SelectSingleNode("/response/output/data/device");
            XmlNode xnDeviceType = xnDevice.SelectSingleNode("device_type");
            XmlNode xnPcb = xnDevice.SelectSingleNode("pcb");
            // last_calibration_key may be absent; the calibration reads at the end check it for
            // null before use.
            XmlNode xnLastCalibration = xnDevice.SelectSingleNode("last_calibration_key");

            // These attributes are required. GetNamedItem returns null for a missing attribute and
            // .Value then throws, and the numeric ones throw on empty or non-numeric text.
            p_EquipmentNr = Convert.ToInt64(xnDevice.Attributes.GetNamedItem("equipment_no").Value);
            p_ExtranetEquipmentId = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("id").Value);
            p_ExtranetAssignedCompanyId = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("assigned_company_id").Value);
            p_PcbId = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("pcb_id").Value);
            p_PcbSerialId = xnPcb.Attributes.GetNamedItem("pcb_serial_id").Value;
            p_PcbNr = Convert.ToInt32(xnPcb.Attributes.GetNamedItem("pcb_no").Value);
            // Enum.Parse accepts either a member name or a numeric string and is case-sensitive
            // here. A non-numeric code that matches no DeviceType name in that exact case throws
            // an ArgumentException.
            p_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), xnDeviceType.Attributes.GetNamedItem("code").Value.ToString());
            p_EquipmentComment = xnDevice.Attributes.GetNamedItem("comment").Value;
            p_PoNo = xnDevice.Attributes.GetNamedItem("po_no").Value;

            var xnlifetimewarranty_status = xnDevice.Attributes.GetNamedItem("lifetime_warranty_status");
            // lifetime_warranty_status is required as well and follows the same Enum.Parse rules
            // as the device type code.
            p_LifeTimeWarrantyStatus = (LifetimeWarrantyStatus)Enum.Parse(typeof(LifetimeWarrantyStatus), xnlifetimewarranty_status.Value);

            // Each optional attribute is copied only when it is present and non-empty; otherwise
            // the property keeps its earlier value. So reloading an existing object does not clear
            // version numbers that the new response leaves out, but a present, non-numeric value
            // still throws.
            if (xnDevice.Attributes.GetNamedItem("kernel_version_no") != null && xnDevice.Attributes.GetNamedItem("kernel_version_no").Value != string.Empty)
                p_KernelVersionNo = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("kernel_version_no").Value);
            if (xnDevice.Attributes.GetNamedItem("fpga_version_no") != null && xnDevice.Attributes.GetNamedItem("fpga_version_no").Value != string.Empty)
                p_FpgaVersionNo = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("fpga_version_no").Value);
            if (xnDevice.Attributes.GetNamedItem("uboot_version_no") != null && xnDevice.Attributes.GetNamedItem("uboot_version_no").Value != string.Empty)
                p_UbootVersionNo = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("uboot_version_no").Value);
            if (xnDevice.Attributes.GetNamedItem("apps_version_no") != null && xnDevice.Attributes.GetNamedItem("apps_version_no").Value != string.Empty)
                p_DeviceAppsVersionNo = xnDevice.Attributes.GetNamedItem("apps_version_no").Value;
            if (xnDevice.Attributes.GetNamedItem("update_package_version_no") != null && xnDevice.Attributes.GetNamedItem("update_package_version_no").Value != string.Empty)
                p_UpdatePackageVersionNo = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("update_package_version_no").Value);
            if (xnDevice.Attributes.GetNamedItem("garralia_po_id") != null && xnDevice.Attributes.GetNamedItem("garralia_po_id").Value != string.Empty)
                p_GARRALIAPoNo = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("garralia_po_id").Value);
            if (xnDevice.Attributes.GetNamedItem("firmware_version_no") != null && xnDevice.Attributes.GetNamedItem("firmware_version_no").Value != string.Empty)
                p_FirmwareVersionNo = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("firmware_version_no").Value);

            // demo is true only for the exact text "1". Absence, "0", "true" or any other text set
            // it to false, so every call overwrites p_Demo.
            if (xnDevice.Attributes.GetNamedItem("demo") != null && xnDevice.Attributes.GetNamedItem("demo").Value == "1")
                p_Demo = true;
            else
                p_Demo = false;
            
            // The device mode is kept as raw JSON text; this method does not fill
            // p_GARRALIA340Mode from it.
            if (xnDevice.Attributes.GetNamedItem("device_mode") != null && xnDevice.Attributes.GetNamedItem("device_mode").Value != string.Empty)
                p_GARRALIA340ModeJsonFormat = xnDevice.Attributes.GetNamedItem("device_mode").Value;

            // Both dates go through Convert.ToDateTime, which uses the current culture. The same
            // text can give a different date, or fail, on a machine with other regional settings.
            if (xnLastCalibration != null && xnLastCalibration.Attributes.GetNamedItem("calibration_start") != null && xnLastCalibration.Attributes.GetNamedItem("calibration_start").Value != string.Empty)
                p_CalibratedOn = Convert.ToDateTime(xnLastCalibration.Attributes.GetNamedItem("calibration_start").Value);
            if (xnLastCalibration != null && xnLastCalibration.Attributes.GetNamedItem("calibration_end") != null && xnLastCalibration.Attributes.GetNamedItem("calibration_end").Value != string.Empty)
                p_CalibrationDueDate = Convert.ToDateTime(xnLastCalibration.Attributes.GetNamedItem("calibration_end").Value);

            // Reaching here means every required value was read; there is no false path.
            return true;
        }

        #endregion

        #region Properties

        public DeviceType p_DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }
        public SoftwareCode p_SoftwareCode
        {
            get { return m_SoftwareCode; }
            set { m_SoftwareCode = value; }
        }
        public int p_FramVersion
        {
            get { return m_FramVersion; }
            set { m_FramVersion = value; }
        }
        public int p_KernelVersionNo
        {
            get { return m_KernelVersionNo; }
            set { m_KernelVersionNo = value; }
        }
        public int p_FpgaVersionNo
        {
            get { return m_FpgaVersionNo; }
            set { m_FpgaVersionNo = value; }
        }
        public int p_WebServiceVersionNo
        {
            get { return m_WebServiceVersionNo; }
            set { m_WebServiceVersionNo = value; }
        }
        public int p_UbootVersionNo
        {
            get { return m_UbootVersionNo; }
            set { m_UbootVersionNo = value; }
        }
        public int p_UpdatePackageVersionNo
        {
            get { return m_UpdatePackageVersionNo; }
            set { m_UpdatePackageVersionNo = value; }
        }
        public string p_DeviceAppsVersionNo
        {
            get { return m_DeviceAppsVersionNo; }
            set { m_DeviceAppsVersionNo = value; }
        }
        public bool[] p_GARRALIA340Mode
        {
            get { return m_GARRALIA340Mode; }
            set { m_GARRALIA340Mode = value; }
        }
        /// <summary>
        /// Whatever text device_mode held is stored unchanged; no code here checks that it is valid
        /// JSON.
        /// </summary>
        public string p_GARRALIA340ModeJsonFormat
        {
            get { return m_GARRALIA340ModeJsonFormat; }
            set { m_GARRALIA340ModeJsonFormat = value; }
        }
        #endregion
    }
}
