/*
 * Stores a device IP address and a USB-mode flag in an XML file under the folder returned by
 * BLShared.GetUASFolder. The constructor first rewrites the file: inside DeviceConnections, the
 * children of the element named by m_devConGARRALIA270_IPAddress are moved into one named by
 * m_devConGARRALIA340_IPAddress, the first element is removed, and the file is saved. Loading
 * reads the address and the flag, defaulting USB to true when the flag read returns null. Storing
 * writes both as text. Load and store log their failures, while the constructor's rewrite ignores
 * them entirely.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace UltraWave_Suite.Base_Classes.XML
{
	/// <summary>
	/// Summary description for XMLDeviceConnection.
	/// </summary>
	internal class XMLDeviceConnection : XML
	{
		/// <summary>
		/// Static, so the constructor and every instance share one path; ReplaceElement saves to
		/// this field directly rather than to p_FileName.
		/// </summary>
		public static string m_FileName = Path.Combine(BLShared.GetUASFolder(), "deviceConnection.xml");
		private string m_devConElement = "DeviceConnections";
		private string m_devConGARRALIA270_IPAddress = "GARRALIA270IP";
		private string m_devConGARRALIA340_IPAddress = "GARRALIA340IP";
		private string m_devConGARRALIA340_USB = "GARRALIA340USB";

		/// <summary>
		/// Runs the element rewrite on every construction, so the file is saved each time an
		/// instance is created while DeviceConnections exists.
		/// </summary>
		public XMLDeviceConnection()
			: base(m_FileName)
		{
			m_additionalNote = "Device connectivity parameter file";
			ReplaceElement();
		}

		private void ReplaceElement()
		{
            try
            {
                OpenDocument();

                XmlElement root = m_xmlDoc.DocumentElement;
				// If the document has no root named m_rootElement, parent is null and the next
				// line throws; the empty catch below swallows that.
				XmlNode parent = m_xmlDoc.SelectSingleNode(m_rootElement);
                XmlNode rootElement = parent.SelectSingleNode(m_devConElement);
                if (rootElement != null)
				{
                    XmlNode wrongElem = rootElement.SelectSingleNode(m_devConGARRALIA270_IPAddress);
					XmlNode right0Elem = rootElement.SelectSingleNode(m_devConGARRALIA340_IPAddress);
					// There are three cases. If only the old element exists, its children go into
					// a newly created element. If both exist, the old one is dropped and the new
					// one kept. If only the new one or neither exists, nothing changes.
					if (wrongElem != null && right0Elem == null)
					{
						right0Elem = m_xmlDoc.CreateElement(m_devConGARRALIA340_IPAddress);
                        foreach (XmlNode node in wrongElem.ChildNodes)
                        {
							right0Elem.AppendChild(node);
                        }
						rootElement.AppendChild(right0Elem);
						// Removed only after the new element has been attached to
						// DeviceConnections.
						rootElement.RemoveChild(wrongElem);
					}
					else if (wrongElem != null && right0Elem != null)
					{
						rootElement.RemoveChild(wrongElem);
                    }
					// Saved in every case while DeviceConnections exists, even when nothing
					// changed.
					m_xmlDoc.Save(m_FileName);
                }
			}
			catch (Exception)
			{
			}
        }

		public bool LoadGARRALIA340IP(ref bool usbMode, ref string ip)
		{
			try
			{
				OpenDocument();
				// ip is assigned straight from the read, so a null result sets the caller's
				// variable to null.
				ip = ReadSubElement(m_devConElement, m_devConGARRALIA340_IPAddress);
                string usbEnable = ReadSubElement(m_devConElement, m_devConGARRALIA340_USB);
                if (usbEnable != null)
                {
                    // Boolean.Parse accepts True or False, ignoring case and surrounding white
                    // space. Other text throws FormatException, which is caught below; the method
                    // then returns false with usbMode unchanged but ip already assigned.
                    usbMode = Boolean.Parse(usbEnable);
                }
                else
				{
					usbMode = true;  // default
                }
				Log.Instance.LogMsg("Reading GARRALIA340 IP address: " + ip + " USB: " + usbMode.ToString(), Log.Level.Verbose);
				// True only when an IP value was read; the USB flag does not affect the result.
				return (ip != null);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error reading GARRALIA3400 IP address: " + ex.Message, Log.Level.Error);
			}
			return false;
        }

		public void StoreGARRALIA340IP(bool usbMode, string ip)
		{
			try
			{
				OpenDocument();
				WriteSubElement(m_devConElement, m_devConGARRALIA340_IPAddress, ip);
                // Written as True or False text, which Boolean.Parse in the loader reads back.
                WriteSubElement(m_devConElement, m_devConGARRALIA340_USB, usbMode ? Boolean.TrueString : Boolean.FalseString);
                Log.Instance.LogMsg("Storing GARRALIA340 IP address: " + ip + " USB: " + usbMode.ToString(), Log.Level.Verbose);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error storing GARRALIA340 IP address: " + ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Same skeleton as the other XML classes: a declaration, then a root with Time and Note,
		/// saved to p_FileName. Failures are logged and rethrown as a plain Exception.
		/// </summary>
		protected override void CreateNewXML()
		{
			string creation = "new XML header: ";
			XmlElement root;
			try
			{
				//	Create a XML declaration.
				XmlDeclaration xmldecl;
				xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

				//	Add the new node to the document.
				m_xmlDoc.AppendChild(xmldecl);

				//Create the root element
				root = m_xmlDoc.CreateElement(m_rootElement);

				XmlElement elem = m_xmlDoc.CreateElement("Time");
				elem.InnerText = DateTime.Now.ToString();
				root.InsertAfter(elem, root.LastChild);
				creation = creation + "Time " + elem.InnerText;
				
				elem = m_xmlDoc.CreateElement("Note");
				elem.InnerText = m_additionalNote;
				root.InsertAfter(elem, root.LastChild);
				creation = creation + "Note " + elem.InnerText;

				m_xmlDoc.AppendChild(root);

				//Add root elements to xml document
				root = m_xmlDoc.DocumentElement;

				if(!System.IO.Directory.Exists(p_FileName))
				{
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p_FileName));
				}
				m_xmlDoc.Save(p_FileName);

			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + creation + "): " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(creation, Log.Level.Warning);
		}
	}
}
