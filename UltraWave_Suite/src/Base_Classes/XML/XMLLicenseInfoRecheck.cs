/*
 * Keeps the license data of a LicenseInfoRecheck object in an XML file, by default under the
 * shared public Documents folder, using the base class's sub-element readers and writers.
 * OpenDocument loads the file or, when the file or its folder is missing, builds a new one with
 * Time and Note entries. The Load methods copy element text into the object and the Store methods
 * write it back, with each write saving the whole file. The full license fields live under one
 * element and the lite license number under another.
 */
namespace UltraWave_Suite.Base_Classes.XML
{
    using System;
    using System.IO;
    using System.Xml;
    using UltraWave_Suite.Base_Classes.License;

    class XMLLicenseInfoRecheck : XML
    {
        /// <summary>
        /// Static so that the default constructor can use it in the argument it passes to the base
        /// constructor.
        /// </summary>
        private static string m_AllUsersPublicFolder = BLShared.GetAllUsersPublicFolder();
        private static string _CompanyLabel = "GARRALIA";

        /// <summary>
        /// Parent elements under the root, one for the full license fields and one for the lite
        /// number; the fields below name the child elements inside them.
        /// </summary>
        private string m_licenseElement = "LicenseParameters";
        private string m_licenseUASLiteElement = "UASLiteLicenseParameters";

        private string m_licenseSerialNr = "Serial";
        private string m_licenseHwCode = "HardwareCode";
        private string m_licenseUASLiteLicenseNr = "UASLiteLicense";
        private string m_licenseUsername = "Username";
        private string m_licenseCompanyName = "Company";

        /// <summary>
        /// The path is joined with backslashes; the note is set after the base constructor has
        /// written its own text.
        /// </summary>
        public XMLLicenseInfoRecheck() : base(m_AllUsersPublicFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\license_uasLite.xml") { m_additionalNote = "Licence information"; }

        public XMLLicenseInfoRecheck(string fullFileName) : base(fullFileName) { m_additionalNote = "Licence information"; }

        /// <summary>
        /// Unlike the base version, this always loads from the file and has no stream fallback. A
        /// missing file or folder creates a new document, while malformed XML and other errors
        /// propagate without logging. If creation fails, the original not-found message is
        /// rethrown.
        /// </summary>
        public override void OpenDocument()
        {
            try
            {
                m_xmlDoc.Load(this.p_FileName);
                Log.Instance.LogMsg("Opening XML file " + this.p_FileName, Log.Level.Verbose);
            }
            catch (DirectoryNotFoundException e)
            {
                Log.Instance.LogMsg("XML file " + this.p_FileName + "not found", Log.Level.Warning);
                try { CreateNewDocument(); }
                catch { throw new Exception(e.Message); }
            }
            catch (FileNotFoundException e)
            {
                Log.Instance.LogMsg("XML file " + this.p_FileName + "not found", Log.Level.Warning);
                try { CreateNewDocument(); }
                catch { throw new Exception(e.Message); }
            }
        }

        /// <summary>
        /// Replaces m_xmlDoc before calling CreateNewXML so that the declaration and root go into
        /// an empty document; any loaded content is discarded and the file is rewritten.
        /// </summary>
        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML file " + this.p_FileName, Log.Level.Warning);
            m_xmlDoc = new XmlDocument();
            CreateNewXML();
        }

        /// <summary>
        /// A missing element leaves p_UASLiteLicenseNr null, and errors are logged and swallowed.
        /// The log line uses the overridden ToString, so it shows element names rather than file
        /// content.
        /// </summary>
        public void LoadUASLiteLicenceParameters(ref LicenseInfoRecheck li)
        {
            try
            {
                li.p_UASLiteLicenseNr = ReadSubElement(m_licenseUASLiteElement, m_licenseUASLiteLicenseNr);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error reading UASLite license parameters: " + ex.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Fields are filled in the order company, user name, hardware code, serial. If one read
        /// throws, the fields before it keep their new values and the rest stay unchanged.
        /// </summary>
        public void LoadLicenceParameters(ref LicenseInfoRecheck li)
        {
            try
            {
                li.p_Company = ReadSubElement(m_licenseElement, m_licenseCompanyName);
                li.p_Username = ReadSubElement(m_licenseElement, m_licenseUsername);
                li.p_HardwareCode = ReadSubElement(m_licenseElement, m_licenseHwCode);
                li.p_SerialNr = ReadSubElement(m_licenseElement, m_licenseSerialNr);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error reading license parameters: " + ex.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Creates the lite element and its child if absent and saves the file; errors are logged
        /// and swallowed.
        /// </summary>
        public void StoreUASLiteLicenceParameters(LicenseInfoRecheck li)
        {
            try
            {
                WriteSubElement(m_licenseUASLiteElement, m_licenseUASLiteLicenseNr, li.p_UASLiteLicenseNr);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error writing UASLite license parameters: " + ex.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Each WriteSubElement call saves the file, so this writes it four times; a failure midway
        /// leaves the earlier values on disk and skips the rest.
        /// </summary>
        public void StoreLicenceParameters(LicenseInfoRecheck li)
        {
            try
            {
                WriteSubElement(m_licenseElement, m_licenseSerialNr, li.p_SerialNr);
                WriteSubElement(m_licenseElement, m_licenseHwCode, li.p_HardwareCode);
                WriteSubElement(m_licenseElement, m_licenseUsername, li.p_Username);
                WriteSubElement(m_licenseElement, m_licenseCompanyName, li.p_Company);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error writing license parameters: " + ex.Message, Log.Level.Error);
            }

            Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// Extends the base layout with a Time child, holding the local creation time in the
        /// current culture's format, and a Note child holding m_additionalNote; both are added
        /// before the root is attached to the document.
        /// </summary>
        protected override void CreateNewXML()
        {
            XmlElement root;
            string log = "new XML header: ";

            try
            {

                //// Create file
                XmlDeclaration decl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(decl);

                root = m_xmlDoc.CreateElement(base.m_rootElement);

                XmlElement time = m_xmlDoc.CreateElement("Time");
                time.InnerText = System.DateTime.Now.ToString();
                root.InsertAfter(time, root.LastChild);

                log = log + "Time " + time.InnerText;

                XmlElement note = m_xmlDoc.CreateElement("Note");
                note.InnerText = m_additionalNote;
                root.InsertAfter(note, root.LastChild);

                log = log + "Note " + note.InnerText;

                // Add the root element node to the document that appends to the declaration.
                m_xmlDoc.AppendChild(root);
                root = m_xmlDoc.DocumentElement;

                if (!Directory.Exists(this.p_FileName))
                {
                    // Creates the file's folder; CreateDirectory does nothing when the folder
                    // already exists.
                    Directory.CreateDirectory(Path.GetDirectoryName(this.p_FileName));
                }

                m_xmlDoc.Save(this.p_FileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + log + "): " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }

            Log.Instance.LogMsg(log, Log.Level.Warning);
        }

        /// <summary>
        /// Summary used by the Load and Store log lines; it joins the element-name fields, so no
        /// license values reach the log.
        /// </summary>
        public override string ToString()
        {
            string txt = "XMLAppConfig: ";

            txt += "UASLiteLicenceNr " + m_licenseUASLiteLicenseNr;
            txt += ", SerialNr " + m_licenseSerialNr;
            txt += ", HardwareCode " + m_licenseHwCode;
            txt += ", Username " + m_licenseUsername;
            txt += ", Company " + m_licenseCompanyName;
            return txt;
        }
    }
}
