/*
 * Describes one measuring instrument by id, number, description, firmware and calibration period,
 * and fills those values from an extranet XML multimeter element. LoadFromExtranetXml finds that
 * element at a fixed path in a whole response, while LoadFromExtranetXmlNode takes the element
 * directly. Both run the same reads and return true only when the element exists and has a
 * non-empty id. The device number is stored once as text: DeviceNo and DeviceNoString are two
 * views of that one field.
 */
#region Using

using System;
using System.Xml;
using GARRALIA.SharedClasses.Enums;

#endregion

namespace GARRALIA.SharedClasses
{
    public class MeasuringDevice
    {
        #region Fields

        private int m_DeviceId;
        private string m_DeviceNo;
        private long m_PcbId;
        private MeasuringDeviceType m_MeasuringDeviceType;
        private string m_DeviceTypeDescription;
        private string m_FirmwareVersion;
        private DateTime m_CalibratedOn;
        private DateTime m_CalibratedTill;
        private int m_CalibratedWith;

        #endregion

        #region Constructors

        /// <summary>
        /// The calibration dates start at DateTime.MinValue and the firmware at "0", so these are
        /// the values of a device that was never loaded. The type is assigned through its property
        /// setter.
        /// </summary>
        public MeasuringDevice(MeasuringDeviceType _MeasuringDeviceType)
        {
            MeasuringDeviceType = _MeasuringDeviceType;
            m_CalibratedOn = DateTime.MinValue;
            m_CalibratedTill = DateTime.MinValue;
            m_FirmwareVersion = "0";
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns false, leaving every field untouched, when the multimeter element is absent or
        /// its id attribute is empty. If the element exists but has no id attribute at all,
        /// GetNamedItem returns null and the call throws.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode xnMultimeter = _xml.SelectSingleNode("/response/output/data/multimeter");

            if (xnMultimeter != null)
            {
                if (xnMultimeter.Attributes
                    .GetNamedItem("id").Value != string.Empty)
                {
                    // Once id is non-empty, description, no and the last_calibration child are all
                    // required. A missing one throws only after the earlier fields have already
                    // been overwritten, so a failed call can leave the object partly updated.
                    m_DeviceId = Convert.ToInt32(xnMultimeter.Attributes.GetNamedItem("id").Value);
                    m_DeviceTypeDescription = xnMultimeter.Attributes.GetNamedItem("description").Value;
                    m_DeviceNo = xnMultimeter.Attributes.GetNamedItem("no").Value;

                    XmlNode xnLastCalibration = xnMultimeter.SelectSingleNode("last_calibration");

                    // An empty start_date or end_date leaves that date at its earlier value, which
                    // is DateTime.MinValue on a new object. The dates are parsed with the current
                    // culture.
                    if (xnLastCalibration.Attributes.GetNamedItem("start_date").Value != string.Empty)
                        m_CalibratedOn = Convert.ToDateTime(xnLastCalibration.Attributes.GetNamedItem("start_date").Value);
                    if (xnLastCalibration.Attributes.GetNamedItem("end_date").Value != string.Empty)
                        m_CalibratedTill = Convert.ToDateTime(xnLastCalibration.Attributes.GetNamedItem("end_date").Value);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same reads, result rules and partial-update behaviour as LoadFromExtranetXml, for a
        /// caller that already holds the multimeter element; a null node returns false.
        /// </summary>
        public bool LoadFromExtranetXmlNode(XmlNode _xmlNode)
        {
            XmlNode xnMultimeter = _xmlNode;

            if (xnMultimeter != null)
            {
                if (xnMultimeter.Attributes
                    .GetNamedItem("id").Value != string.Empty)
                {
                    m_DeviceId = Convert.ToInt32(xnMultimeter.Attributes.GetNamedItem("id").Value);
                    m_DeviceTypeDescription = xnMultimeter.Attributes.GetNamedItem("description").Value;
                    m_DeviceNo = xnMultimeter.Attributes.GetNamedItem("no").Value;

                    XmlNode xnLastCalibration = xnMultimeter.SelectSingleNode("last_calibration");

                    if (xnLastCalibration.Attributes.GetNamedItem("start_date").Value != string.Empty)
                        m_CalibratedOn = Convert.ToDateTime(xnLastCalibration.Attributes.GetNamedItem("start_date").Value);
                    if (xnLastCalibration.Attributes.GetNamedItem("end_date").Value != string.Empty)
                        m_CalibratedTill = Convert.ToDateTime(xnLastCalibration.Attributes.GetNamedItem("end_date").Value);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This overriden ToString is mainly for combobox listdisplay-use
        /// </summary>
        public override string ToString()
        {
            // Concatenating an empty string turns a null DeviceNoString into "", so a never-loaded
            // device shows as blank instead of returning null.
            return DeviceNoString + "";
        }

        #endregion

        #region Properties

        public int DeviceId
        {
            get { return this.m_DeviceId; }
            set { m_DeviceId = value; }
        }
        /// <summary>
        /// Parses the stored text on every read. A null number reads as 0, because Convert.ToInt64
        /// maps null to 0, while empty or non-numeric text such as "A12" gives -1. The setter
        /// stores the decimal text, so 4711 becomes "4711".
        /// </summary>
        public long DeviceNo
        {
            get
            {
                try { return Convert.ToInt64(m_DeviceNo); }
                catch (Exception) { return -1; }
            }
            set { m_DeviceNo = value + ""; }
        }
        public string DeviceNoString
        {
            get { return m_DeviceNo; }
            set { m_DeviceNo = value; }
        }
        /// <summary>
        /// Neither loader sets PcbId, FirmwareVersion or CalibratedWith; these change only through
        /// their setters.
        /// </summary>
        public long PcbId
        {
            get { return m_PcbId; }
            set { m_PcbId = value; }
        }
        public MeasuringDeviceType MeasuringDeviceType
        {
            get { return m_MeasuringDeviceType; }
            set { m_MeasuringDeviceType = value; }
        }
        public string DeviceTypeDescription
        {
            get { return m_DeviceTypeDescription; }
            set { m_DeviceTypeDescription = value; }
        }
        public string FirmwareVersion
        {
            get { return m_FirmwareVersion; }
            set { m_FirmwareVersion = value; }
        }
        public DateTime CalibratedOn
        {
            get { return m_CalibratedOn; }
            set { m_CalibratedOn = value; }
        }
        public DateTime CalibratedTill
        {
            get { return m_CalibratedTill; }
            set { m_CalibratedTill = value; }
        }
        public int CalibratedWith
        {
            get { return m_CalibratedWith; }
            set { m_CalibratedWith = value; }
        }

        #endregion
    }
}
