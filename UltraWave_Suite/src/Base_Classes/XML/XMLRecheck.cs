/*
 * A standalone, file-only counterpart of the XML helpers that ties one XmlDocument to a single
 * path. OpenDocument must be called first; if the file or folder is missing, it builds and saves a
 * document with just a declaration and an empty root. Sub-element reads and writes use InnerText,
 * so values round-trip as plain text, while ReadElement and WriteElement use raw InnerXml. Every
 * write saves the whole file at once.
 */
namespace UltraWave_Suite.Base_Classes.XML
{
    using System;
    using System.IO;
    using System.Xml;
    
    class XMLRecheck
    {
        /// <summary>
        /// A relative name, so without a constructor argument the file is read from and saved to
        /// the process's working directory.
        /// </summary>
        private string m_configFileName = "default.xml";

        protected string m_rootElement = "UltraWaveAnalysisConfiguration";

        protected string m_serialNr = "1234567890";

        protected string m_additionalNote = "Global configuration parameters";

        /// <summary>
        /// Shared by all helpers; OpenDocument replaces it with a fresh instance when the file
        /// cannot be found.
        /// </summary>
        protected XmlDocument m_xmlDoc = new XmlDocument();

        public string p_FileName
        {
            get { return m_configFileName; }
            set { m_configFileName = value; }
        }

        public XMLRecheck() { }

        /// <summary>
        /// Only this overload changes the note; the root name keeps its default.
        /// </summary>
        public XMLRecheck(string filename)
        {
            m_configFileName = filename;
            m_additionalNote = "XML Object created to read parameters.";
        }

        public XMLRecheck(string filename, string root)
        {
            m_configFileName = filename;
            m_rootElement = root;
        }

        /// <summary>
        /// Only a missing file or folder is handled; malformed XML or an invalid path propagates to
        /// the caller without logging.
        /// </summary>
        public virtual void OpenDocument()
        {
            try
            {
                m_xmlDoc.Load(m_configFileName);
                Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Verbose);
            }
            catch (DirectoryNotFoundException ex)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + ex.Message, Log.Level.Warning);
                // A new instance, so that CreateNewXML starts from an empty document.
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }

            catch (FileNotFoundException)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", Log.Level.Warning);
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }
        }

        /// <summary>
        /// Returns the text of the last direct child element called name, or null if there
        /// is none. Text and comment children are skipped.
        /// </summary>
        private string ReadInElement(XmlNode xmlNode, string name)
        {
            string value = null;
            try
            {
                foreach (XmlNode child in xmlNode)
                {
                    if (child.NodeType == XmlNodeType.Element && child.LocalName.Equals(name))
                    {
                        value = child.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }

            return value;
        }

        /// <summary>
        /// Keeps ReadInElement's result from the last root child named element, so with two such
        /// elements the second wins even when it lacks name;
        /// &lt;Root&gt;&lt;A&gt;&lt;B&gt;1&lt;/B&gt;&lt;/A&gt;&lt;A/&gt;&lt;/Root&gt; gives null
        /// for ("A","B").
        /// </summary>
        protected string ReadSubElement(string element, string name)
        {
            // With no root element, the enumeration below throws inside the try and the exception
            // is rethrown.
            XmlElement root = m_xmlDoc.DocumentElement;
            string value = null;
            try
            {
                foreach (XmlNode node in root)
                {
                    if (node.LocalName.Equals(element))
                    {
                        value = ReadInElement(node, name);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }

            return value;
        }

        /// <summary>
        /// Returns the raw InnerXml of the last matching root child, so escapes stay as written
        /// ("a&amp;amp;b"), unlike the InnerText returned by ReadSubElement.
        /// </summary>
        protected string ReadElement(string element)
        {
            XmlElement root = m_xmlDoc.DocumentElement;
            string value = null;
            try
            {
                foreach (XmlNode node in root)
                {
                    if (node.LocalName.Equals(element))
                    {
                        value = node.InnerXml;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }

            return value;
        }

        /// <summary>
        /// value is stored as text, so "&lt;" and "&amp;" are escaped in the file.
        /// </summary>
        private void WriteInElement(XmlNode xmlNode, string name, string value)
        {
            bool exists = false;
            try
            {
                // Every matching child is updated, not only the first; a new element is appended
                // last when none exists.
                foreach (XmlNode child in xmlNode)
                {
                    if (child.NodeType == XmlNodeType.Element && child.LocalName.Equals(name))
                    {
                        child.InnerText = value;
                        exists = true;
                    }
                }

                if (!exists)
                {
                    XmlElement e = m_xmlDoc.CreateElement(name);
                    e.InnerText = value;
                    xmlNode.InsertAfter(e, xmlNode.LastChild);
                }
                // Saves after each value, so a batch of writes rewrites the file once per call.
                m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteInElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Ensures the container elementName exists under the root, then hands off to
        /// WriteInElement. The root is found by the XPath m_rootElement, so a document whose root
        /// has another name makes node null and the call throws.
        /// </summary>
        protected void WriteSubElement(string elementName, string name, string value)
        {
            try
            {
                XmlElement root = m_xmlDoc.DocumentElement;
                XmlNode node = m_xmlDoc.SelectSingleNode(m_rootElement);
                XmlNode subNode = node.SelectSingleNode(elementName);

                if (subNode == null) // if there is no node, create one
                {
                    XmlElement e = m_xmlDoc.CreateElement(elementName);
                    root.InsertAfter(e, root.LastChild);
                }

                // Looks up again because subNode is still null after an insert.
                subNode = node.SelectSingleNode(elementName);
                WriteInElement(subNode, name, value);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sets InnerXml, so value is parsed as markup: "&lt;x/&gt;" becomes a child element and a
        /// bare "&lt;" throws. The first child matched by elementName as an XPath is reused;
        /// otherwise one is appended.
        /// </summary>
        protected void WriteElement(string elementName, string value)
        {
            try
            {
                XmlElement root = m_xmlDoc.DocumentElement;
                XmlNode node = root.SelectSingleNode(elementName);

                if (node == null) // if there is no node, create one
                {
                    XmlElement e = m_xmlDoc.CreateElement(elementName);
                    root.InsertAfter(e, root.LastChild);
                    node = e;
                }

                node.InnerXml = value;
                m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes only a declaration and an empty root to m_xmlDoc, which must not already hold
        /// them, then saves. Errors are logged and rethrown; success logs the header text as a
        /// warning.
        /// </summary>
        protected virtual void CreateNewXML()
        {
            string log = "new XML header: ";

            try
            {

                //// Create file
                XmlDeclaration decl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(decl);

                XmlElement root = m_xmlDoc.CreateElement(m_rootElement);

                // Add the root element node to the document that appends to the declaration.
                m_xmlDoc.AppendChild(root);

                string dir = Path.GetDirectoryName(m_configFileName);
                // A bare file name has no directory part, so no folder is created and Save uses
                // the working directory.
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + log + "): " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }

            Log.Instance.LogMsg(log, Log.Level.Warning);
        }
    }
}
