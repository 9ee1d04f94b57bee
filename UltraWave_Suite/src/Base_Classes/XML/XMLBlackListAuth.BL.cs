/*
 * Reads black-list authorization data from XML text held in memory rather than from a file.
 * OpenDocument parses p_XMLStream into m_xmlDoc, after which LoadParameters fills a BlackListAuth
 * with the product version, the product code and the black-listed serials. Each load step logs its
 * own failure and carries on, so one missing element leaves only that field unset.
 * IsSerialBlackListed then checks a serial against the loaded list. CreateNewDocument instead
 * builds a new document holding only a timestamp and writes its text back to p_XMLStream.
 */
using System;

namespace UltraWave_Suite.Base_Classes.XML
{
    public class XMLBlackListAuth : XML
    {
        private string m_authElement = "UASBlackListAuthorizationInfo";
        private string m_version = "version";
        private string m_datetime = "datetime";
        private string m_productVersion = "productVersion";
        private string m_productCode = "productCode";
        private string m_serialGroupElement = "serialGroup";
        private string m_serial = "serial";


        /// <summary>
        /// The XML text goes to the base as its stream; the other two base arguments are passed as
        /// null.
        /// </summary>
        public XMLBlackListAuth(string XMLStream)
            : base((string)null, null, XMLStream)
        {
        }

        public override void OpenDocument()
        {
            try
            {
                m_xmlDoc.LoadXml(p_XMLStream);
                Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
            }
            catch (System.Exception e)
            {
                // Rethrown as a plain Exception with only the message, so the parse error's type
                // and stack trace do not reach the caller.
                throw new System.Exception(e.Message);
            }
        }

        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML stream.", Log.Level.Warning);
            // Any loaded document is discarded before the new one is built.
            m_xmlDoc = new System.Xml.XmlDocument();
            this.CreateNewXML();
        }

        /// <summary>
        /// The three loads are independent; a failure in one is logged inside it and does not stop
        /// the next.
        /// </summary>
        public void LoadParameters(ref License.BlackListAuth li)
        {
            LoadProductVersion(ref li);
            LoadProductCode(ref li);
            LoadBlackList(ref li);
        }

        public void LoadProductVersion(ref License.BlackListAuth li)
        {
            try
            {
                li.p_productVersion = ReadElement(m_productVersion);
            }
            catch (System.Exception e)
            {
                
                Log.Instance.LogMsg("Error reading product version from: \n" + e.Message, Log.Level.Error);
            }
            // Logged whether or not the read succeeded.
            Log.Instance.LogMsg("Reading product version from: \n" + ToString(), Log.Level.Verbose);
        }

        public void LoadProductCode(ref License.BlackListAuth li)
        {
            try
            {
                li.p_productCode = ReadElement(m_productCode);
            }
            catch (System.Exception e)
            {
                
                Log.Instance.LogMsg("Error reading product code from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading product code from: \n" + ToString(), Log.Level.Verbose);
        }

        public void LoadBlackList(ref License.BlackListAuth li)
        {
            try
            {
                li.p_blackList = ReadSubElements(m_serialGroupElement, m_serial);
            }

            catch (System.Exception e)
            {
                
                Log.Instance.LogMsg("Error reading serial numbers from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading serial numbers from: \n" + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Exact key match on the loaded dictionary; throws NullReferenceException if
        /// li.p_blackList is null.
        /// </summary>
        public bool IsSerialBlackListed(string serialNumber, License.BlackListAuth li)
        {
            return (li.p_blackList.ContainsKey(serialNumber));
        }

        protected override void CreateNewXML()
        {
            string s = "new XML header: ";
            try
            {
                // The declaration is appended before the root element because an XmlDocument only
                // accepts a declaration as its first node.
                System.Xml.XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(xmldecl);
                System.Xml.XmlElement newAuth = m_xmlDoc.CreateElement(m_authElement);

                // add date
                System.Xml.XmlElement newDate = m_xmlDoc.CreateElement("datetime");
                newDate.InnerText = System.DateTime.Now.ToString();
                // The new root has no children yet, so LastChild is null and InsertAfter places
                // the date as its first child.
                newAuth.InsertAfter(newDate, newAuth.LastChild);
                s += "datetime " + newDate.InnerText;

                m_xmlDoc.AppendChild(newAuth);
                newAuth = m_xmlDoc.DocumentElement;
                // Keeps the stored text in step with the new document.
                p_XMLStream = this.ToString();
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + s + "): " + e.Message, Log.Level.Error);
                // The log entry includes the header text built so far, showing how far creation
                // got before the error.
                throw new System.Exception(e.Message);
            }
            Log.Instance.LogMsg(s, Log.Level.Warning);
        }
    }
}
