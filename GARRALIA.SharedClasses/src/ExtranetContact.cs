using System;
using System.Xml;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// A contact (person) on the extranet, filled from the contact element of a lookup response.
    /// </summary>
    public class ExtranetContact
    {
        public int p_ContactId { get; set; }
        public string p_Name { get; set; }

        /// <summary>
        /// Reads /response/output/data/contact; a response without that element throws, so the
        /// caller reports the lookup as failed.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            XmlNode xnContact = _xml.SelectSingleNode("/response/output/data/contact");

            p_ContactId = Convert.ToInt32(xnContact.Attributes.GetNamedItem("id").Value);
            XmlNode xnName = xnContact.Attributes.GetNamedItem("name");
            p_Name = xnName != null ? xnName.Value : string.Empty;

            return true;
        }
    }
}
