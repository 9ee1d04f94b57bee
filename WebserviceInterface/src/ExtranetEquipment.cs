using System;
using System.Xml;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// A device of another maker registered on the extranet; its equipment number is text.
    /// </summary>
    public class ThirdPartyDeviceInfo : EquipmentInfo
    {
        public string p_ThirdPartyEquipmentNr { get; set; }
        public SoftwareCode p_SoftwareCode { get; set; }

        /// <summary>
        /// Reads the third_party_device element of a lookup response; id and equipment_no are
        /// required, the other attributes optional.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode xnDevice = _xml.SelectSingleNode("/response/output/data/third_party_device");

            p_ExtranetEquipmentId = Convert.ToInt32(xnDevice.Attributes.GetNamedItem("id").Value);
            p_ThirdPartyEquipmentNr = xnDevice.Attributes.GetNamedItem("equipment_no").Value;
            p_ExtranetAssignedCompanyId = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "assigned_company_id"));
            p_PcbSerialId = ExtranetXml.Attribute(xnDevice, "serial_id");
            p_PcbIssue = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "issue"));
            p_BatchYear = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "batch_year"));
            p_BatchMonth = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "batch_month"));
            p_BatchNr = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "batch_no"));
            p_FirmwareVersionNo = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "firmware_version_no"));
            p_GARRALIAPoNo = Convert.ToInt32(ExtranetXml.Attribute(xnDevice, "garralia_po_id"));
            p_PoNo = ExtranetXml.Attribute(xnDevice, "po_no");
            p_EquipmentComment = ExtranetXml.Attribute(xnDevice, "comment");
            p_Demo = ExtranetXml.Attribute(xnDevice, "demo") == "1";

            return true;
        }
    }

    /// <summary>
    /// A sensor registered on the extranet.
    /// </summary>
    public class SensorInfo : EquipmentInfo
    {
        /// <summary>
        /// Reads the sensor element of a lookup response; id, equipment_no and pcb_id are
        /// required, the other attributes optional.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode xnSensor = _xml.SelectSingleNode("/response/output/data/sensor");

            p_ExtranetEquipmentId = Convert.ToInt32(xnSensor.Attributes.GetNamedItem("id").Value);
            p_EquipmentNr = Convert.ToInt64(xnSensor.Attributes.GetNamedItem("equipment_no").Value);
            p_PcbId = Convert.ToInt64(xnSensor.Attributes.GetNamedItem("pcb_id").Value);
            p_ExtranetAssignedCompanyId = Convert.ToInt32(ExtranetXml.Attribute(xnSensor, "assigned_company_id"));
            p_GARRALIAPoNo = Convert.ToInt32(ExtranetXml.Attribute(xnSensor, "garralia_po_id"));
            p_PoNo = ExtranetXml.Attribute(xnSensor, "po_no");
            p_EquipmentComment = ExtranetXml.Attribute(xnSensor, "comment");
            p_Demo = ExtranetXml.Attribute(xnSensor, "demo") == "1";

            return true;
        }
    }

    internal static class ExtranetXml
    {
        /// <summary>
        /// The attribute's value, or null when it is missing or empty (Convert.ToInt32 makes that 0).
        /// </summary>
        internal static string Attribute(XmlNode _node, string _name)
        {
            XmlNode attribute = _node.Attributes.GetNamedItem(_name);
            return ((attribute == null) || (attribute.Value == string.Empty)) ? null : attribute.Value;
        }
    }
}
