/*
 * Wraps one XmlDocument that is backed by a file path or, when the file name is null, by an
 * in-memory XML string, and offers protected helpers that read and write elements one or two
 * levels below the root. OpenDocument must run first. It loads the file or string, and when the
 * file or its folder is missing it starts a fresh document through CreateNewXML. Readers walk the
 * root's direct children and mostly keep the last match. Writers create missing elements and then
 * persist the whole document, either saving it to the file or re-serialising it into m_xmlStream
 * through ToString. CloseDocument can save and then drops the document.
 */
using System.Xml;
using UltraWave_Suite.Base_Classes;



namespace UltraWave_Suite.Base_Classes.XML
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;


    public class XML
    {

        /// <summary>
        /// Default target is default.xml inside the folder that BLShared.GetUASFolder returns; a
        /// null file name moves every load and save to m_xmlStream.
        /// </summary>
        private string m_configFileName = Path.Combine(BLShared.GetUASFolder(), "default.xml");

        /// <summary>
        /// Source text for OpenDocument when m_configFileName is null, and refreshed from the
        /// document after each write in that mode.
        /// </summary>
        private string m_xmlStream = "";

        /// <summary>Root master element for config file. </summary>
        protected string m_rootElement = "UltraWaveAnalysisConfiguration";

        protected string m_serialNr = "1234567890";

        /// <summary>
        /// Written into a Note element by the CreateNewXML override in XMLLicenseInfoRecheck; the
        /// one-argument constructor replaces this text.
        /// </summary>
        protected string m_additionalNote = "Global configuration parameters";

        /// <summary>
        /// The single working document shared by all readers and writers; OpenDocument may replace
        /// it with a new instance, and CloseDocument sets it to null.
        /// </summary>
        protected XmlDocument m_xmlDoc = new XmlDocument();

        public XML() { }

        /// <summary>
        /// Only this overload changes the note text; the root name keeps its default.
        /// </summary>
        public XML(string filename)
        {
            m_configFileName = filename;
            m_additionalNote = "XML Object created to read parameters.";
        }

        public XML(string filename, string root)
        {
            m_configFileName = filename;
            m_rootElement = root;
        }

        /// <summary>
        /// The stream is only read if filename is null, because OpenDocument uses a non-null file
        /// name first.
        /// </summary>
        public XML(string filename, string root, string xmlStream)
        {
            m_xmlStream = xmlStream;
            m_configFileName = filename;
            m_rootElement = root;
        }

        /// <summary>
        /// Open existed document or creates a new one
        /// </summary>
        public virtual void OpenDocument()
        {
            // A missing folder or file both lead to a fresh XmlDocument and CreateNewXML, which
            // writes an empty root to disk. Any other failure, such as malformed XML, is only
            // logged and not rethrown, so the caller cannot tell it from success.
            try
            {
                if (m_configFileName != null)
                {
                    m_xmlDoc.Load(m_configFileName);
                    Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Verbose);
                }
                else
                {
                    m_xmlDoc.LoadXml(m_xmlStream);
                    Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + ex.Message, Log.Level.Warning);
                // Starting from a new instance ensures that CreateNewXML appends its declaration
                // and root to an empty document.
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }
            catch (FileNotFoundException)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", Log.Level.Warning);
                m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Cannot open XML document." + "\n" + ex.Message, Log.Level.Warning);
            }
        }

        /// <summary>
        /// Saves only when asked and only in file mode; in stream mode the last serialised text is
        /// already in m_xmlStream. Afterwards m_xmlDoc is null, so the read and write helpers and
        /// ToString on this instance throw.
        /// </summary>
        public virtual void CloseDocument(bool save = false)
        {
            if (save && m_xmlDoc != null && m_configFileName != null)
            {
                m_xmlDoc.Save(m_configFileName);
            }
            m_xmlDoc = null;
        }

        /// <summary>
        /// Returns the InnerXml of the last direct element child with this local name, so markup
        /// and entity escapes come back as written: &lt;Serial&gt;A&amp;amp;B&lt;/Serial&gt; gives
        /// "A&amp;amp;B". Returns null when no child matches.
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
                        value = child.InnerXml;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + ex.Message, Log.Level.Error);
                // Callers receive a plain Exception that carries only the message text.
                throw new Exception(ex.Message);
            }

            return value;
        }

        /// <summary>
        /// Collects every direct element child with this local name into a Hashtable, keyed by its
        /// InnerXml and holding its InnerText as the value; &lt;Ch&gt;a&amp;amp;b&lt;/Ch&gt; gives
        /// the entry "a&amp;amp;b" -&gt; "a&amp;b". Two children with the same content make
        /// Hashtable.Add throw, which is logged and rethrown.
        /// </summary>
        private Hashtable ReadSomeInElement(XmlNode xmlNode, string name)
        {
            Hashtable value = new Hashtable();
            try
            {
                foreach (XmlNode child in xmlNode)
                {
                    if (child.NodeType == XmlNodeType.Element && child.LocalName.Equals(name))
                    {                     
                        value.Add(child.InnerXml, child.InnerText);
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
        /// Scans the root's direct children for elements named element and keeps ReadInElement's
        /// result for each one, so a later match overrides an earlier one even when it lacks name
        /// and yields null. Returns null if no element matches.
        /// </summary>
        protected string ReadSubElement(string element, string name)
        {
            // A document without a root element makes the enumeration below throw inside the try,
            // where the exception is logged and rethrown.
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
        ///  Transfers old reading name to a new one
        /// </summary>
        /// <param name="element_name">element name</param>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        /// <param name="newValue"></param>
        protected void ChangeSubElement(string element_name, string oldName, string newName, string newValue)
        {
            XmlElement root = m_xmlDoc.DocumentElement;
            try
            {
                 // In every root child named element_name, only the first child named oldName is
                 // swapped for an element called newName in the same namespace, with cloned
                 // attributes. For newValue 7, <Old unit="mV">5</Old> becomes <New
                 // unit="mV">7</New>.
                 foreach (XmlNode sensor in root)
                {
                    if (sensor.LocalName.Equals(element_name))
                    {
                        foreach (XmlNode eq in sensor.ChildNodes)
                        {
                            if (eq.LocalName.Equals(oldName))
                            {
                                XmlNode replacement = m_xmlDoc.CreateNode(XmlNodeType.Element, newName, eq.NamespaceURI);
                                foreach (XmlAttribute attr in eq.Attributes)               
                                    replacement.Attributes.Append((XmlAttribute)attr.Clone());   
                                foreach (XmlNode child in eq.ChildNodes)
                                    replacement.AppendChild(child); 
                                // Setting InnerText discards any children moved over above and
                                // leaves only the new text.
                                replacement.InnerText = newValue;           
                                sensor.ReplaceChild(replacement, eq);
                                // Each replacement persists the whole document at once, to the
                                // file or into m_xmlStream.
                                if (m_configFileName != null)
                                    m_xmlDoc.Save(m_configFileName);
                                else
                                    m_xmlStream = ToString();
                                // Leaves only the inner loop, so later root children with the same
                                // name are still processed.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the read helpers, this method logs failures and does not rethrow them, so
                // the caller is not told whether the rename happened.
                Log.Instance.LogMsg("Error in RemoveSubElement: " + ex.Message, Log.Level.Error);
            }
        }

        #region Reading of Attributes

        /// <summary>
        /// Searches the whole document by tag name and reads the attribute of the first match only.
        /// Returns an empty string when no element matches, and throws NullReferenceException,
        /// uncaught here, when that first element lacks the attribute.
        /// </summary>
        protected string ReadAttributeValue(string element, string attribute)
        {
            string value = string.Empty;
            
            XmlNodeList xmlList = this.m_xmlDoc.GetElementsByTagName(element);

            for (int i = 0; i < xmlList.Count; i++)
            {
                value = xmlList[i].Attributes[attribute].Value; 
                break;
            }

            return value;
        }

        /// <summary>
        /// Returns one Hashtable per element with this tag anywhere in the document, in document
        /// order, each mapping every requested attribute name to its value; &lt;Ch
        /// id="1"/&gt;&lt;Ch id="2"/&gt; with ["id"] gives [{id:1},{id:2}]. A missing attribute, or
        /// a name repeated in attributes, throws.
        /// </summary>
        protected List<Hashtable> ReadAttributesValues(string element, List<string> attributes)
        {
            List<Hashtable> values= new List<Hashtable>();
            string value = string.Empty;
            
            XmlNodeList xmlList = this.m_xmlDoc.GetElementsByTagName(element);

            for (int j = 0; j < xmlList.Count; j++)
            {
                Hashtable tmp = new Hashtable();
                for (int i = 0; i < attributes.Count; i++)
                {
                    value = xmlList[j].Attributes[attributes[i]].Value;
                    tmp.Add(attributes[i], value);
                }
                values.Add(tmp);
            }
            return values;
        }

        #endregion

        /// <summary>
        /// Same search as ReadSubElement, but returns ReadSomeInElement's table for the last
        /// matching root child, or null rather than an empty table when none matches.
        /// </summary>
        protected Hashtable ReadSubElements(string element, string name)
        {
            XmlElement root = m_xmlDoc.DocumentElement;
            Hashtable value = null;
            try
            {
                foreach (XmlNode node in root)
                {
                    if (node.LocalName.Equals(element))
                    {
                        value = ReadSomeInElement(node, name);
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
        /// Returns the InnerXml of the last direct root child with this local name, or null; nested
        /// markup comes back unparsed.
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
        /// Finds the first root child whose qualified Name equals childNode. It then returns the
        /// value of the first attribute, whatever its name, on that node's first child whose local
        /// name equals attribute; &lt;Cfg&gt;&lt;Rate hz="50"/&gt;&lt;/Cfg&gt; with ("Cfg","Rate")
        /// gives "50".
        /// </summary>
        protected string ReadElement(string childNode, string attribute)
        {
            XmlNode node2 = null;
            XmlElement root = m_xmlDoc.DocumentElement;
            foreach (XmlNode node in root.ChildNodes)
            {
                if(node.Name == childNode)
                {
                    node2 = node;
                    break;
                }
            }
            // If no child matched, root becomes null and the loop below throws inside the try, so
            // the caller gets a rethrown exception rather than null.
            root = (XmlElement)node2;
            string value = null;
            try
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.LocalName.Equals(attribute))
                    {
                        // A matching child without attributes makes this access throw; the
                        // exception is logged and rethrown.
                        value = node.Attributes[0].Value;
                        break;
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
        /// Picks the first root child named childNode, then its first child whose attribute1Name
        /// equals attribute1Value, and returns that child's attribute2Name value;
        /// &lt;Gains&gt;&lt;Ch id="2" gain="5"/&gt;&lt;/Gains&gt; with ("Gains","id","2","gain")
        /// yields "5". Returns null if no child matches or the match lacks attribute2Name.
        /// </summary>
        protected string ReadElement(string childNode, string attribute1Name, string attribute1Value, string attribute2Name)
        {
            XmlNode node2 = null;
            XmlElement root = m_xmlDoc.DocumentElement;
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == childNode)
                {
                    node2 = node;
                    break;
                }
            }
            root = (XmlElement)node2;
            string value = null;
            try
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    bool hasAttribute = false;
                    // Text and comment nodes have null Attributes, so such a node placed before
                    // the match throws here; the catch logs and rethrows.
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if(node.Attributes[i].Name == attribute1Name && node.Attributes[i].Value == attribute1Value)
                        {
                            hasAttribute = true;
                            break;
                        }
                    }
                    if(hasAttribute)
                    {
                        for(int i = 0; i < node.Attributes.Count; i++)
                        {
                            if (node.Attributes[i].Name == attribute2Name)
                            {
                                value = node.Attributes[i].Value;
                                break;
                            }
                        }
                        // The search stops at the first node with the key attribute, even when
                        // that node lacks attribute2Name.
                        break;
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
        /// Checks whether an element with the given local name exists.
        /// </summary>
        /// <param name="tag">Local name of the element.</param>
        /// <returns>True if found, false otherwise.</returns>
        public bool IsNodeExists(string tag)
        {
            // Scans every element in the document, root included, and compares local names only,
            // so a prefixed element matches its bare tag.
            foreach (XmlNode node in m_xmlDoc.SelectNodes("//*"))
            {
                if (node.LocalName == tag)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets InnerXml on every direct child named name, so value is parsed as markup and text
        /// such as "a&lt;b" throws; if no such child exists, a new element is appended. The whole
        /// document is then saved or re-serialised, which costs one full write per call.
        /// </summary>
        private void WriteInElement(XmlNode xmlNode, string name, string value)
        {
            bool exists = false;
            try
            {

                foreach (XmlNode child in xmlNode)
                {
                    if (child.NodeType == XmlNodeType.Element && child.LocalName.Equals(name))
                    {
                        child.InnerXml = value;
                        exists = true;
                    }
                }

                if (!exists)
                { 
                    XmlElement e = m_xmlDoc.CreateElement(name);
                    e.InnerXml = value;
                    // With no children, LastChild is null and InsertAfter places the element
                    // first, which is the only position.
                    xmlNode.InsertAfter(e, xmlNode.LastChild);
                }

                if (m_configFileName != null)
                    m_xmlDoc.Save(m_configFileName);
                else
                    m_xmlStream = ToString();
               
            }
            catch(Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteInElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        protected void WriteSubElement(string elementName, string name, string value)
        {
            try
            {
                XmlElement root = m_xmlDoc.DocumentElement;

                // This XPath only matches when the document root's name equals m_rootElement. A
                // file whose root has another name leaves node null, and the next line throws,
                // which is logged and rethrown.
                XmlNode node = m_xmlDoc.SelectSingleNode(m_rootElement);

                XmlNode subNode = node.SelectSingleNode(elementName);

                if (subNode == null) // if there is no node, create one
                {
                    XmlElement element = m_xmlDoc.CreateElement(elementName);
                    root.InsertAfter(element, root.LastChild);
                }

                // Looks up again because subNode still holds null when the element was just
                // inserted.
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
        /// Writes value as the InnerXml of the first root child matched by elementName as an XPath,
        /// creating that child at the end if absent, then saves or re-serialises like the other
        /// writers. Unlike WriteSubElement, it does not check the root's name.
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

                if (m_configFileName != null)
                    m_xmlDoc.Save(m_configFileName);
                else
                    m_xmlStream = ToString();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds a declaration and an empty m_rootElement root on m_xmlDoc, which must be empty.
        /// It then creates the file's folder if needed and saves, or in stream mode stores the
        /// serialised text. Failures are logged and rethrown; success logs the fixed header text as
        /// a warning.
        /// </summary>
        protected virtual void CreateNewXML()
        {
            string log = "new XML header: ";

            try
            {

                XmlDeclaration decl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(decl);

                XmlElement root = m_xmlDoc.CreateElement(m_rootElement);

                // Add the root element node to the document that appends to the declaration.
                m_xmlDoc.AppendChild(root);

                if(m_configFileName != null)
                {

                    string dir = Path.GetDirectoryName(m_configFileName);
                    // A bare file name has no directory part, so no folder is created and Save
                    // writes relative to the working directory.
                    if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }

                    m_xmlDoc.Save(m_configFileName);
                }
                else
                    m_xmlStream = ToString();


            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + log + "): " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }

            Log.Instance.LogMsg(log, Log.Level.Warning);
        }


        /// <summary>
        /// OpenDocument, CloseDocument and every writer read this at call time, so setting it to
        /// null moves later loads and saves to m_xmlStream.
        /// </summary>
        public string p_FileName
        {
            get { return m_configFileName; }
            set { m_configFileName = value; }
        }

        public string p_XMLStream
        {
            get { return m_xmlStream; }
            set { m_xmlStream = value; }
        }


        /// <summary>
        /// Serialises the current document without indentation; stream mode keeps this text in
        /// m_xmlStream.
        /// </summary>
        public override string ToString()
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            m_xmlDoc.WriteTo(xw);

            return sw.ToString();
        }
    }
}
