/*
 * Parses an authorization document given as an XML string rather than a file, then copies its
 * serial number, product code and five license numbers into an UpdateAuth object. The Load methods
 * read m_xmlDoc without opening it, so OpenDocument has to run first. LoadParameters calls the
 * three Load methods in sequence, and each catches and logs its own failure, so one bad value does
 * not stop the others. IsLicenseMatch compares one license number against the five slots.
 * CreateNewDocument builds a document holding only a timestamp and keeps its text in p_XMLStream.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using UltraWave_Suite.Base_Classes.License;

namespace UltraWave_Suite.Base_Classes.XML
{
	/// <summary>
	/// Summary description for XMLUpdateAuth.
	/// </summary>
	public class XMLUpdateAuth : XML
	{
		/// <summary>
		/// Root element name for documents built here; CreateNewXML uses it in place of
		/// m_rootElement.
		/// </summary>
		private string m_authElement = "UASAuthorizationInfo";	 // auth.xml
		private string m_version = "version";
		private string m_datetime = "datetime";
		private string m_serialNr = "serialNr";
		private string m_productCode = "productCode";
		private string m_licenseGroupElement = "licenseGroup";
		private string m_LicenseNr1 = "LicenseNr1";
		private string m_LicenseNr2 = "LicenseNr2";
		private string m_LicenseNr3 = "LicenseNr3";
		private string m_LicenseNr4 = "LicenseNr4";
		private string m_LicenseNr5 = "LicenseNr5";

        /// <summary>
        /// File name and root arguments are null; the XML text is what OpenDocument later parses
        /// through p_XMLStream.
        /// </summary>
        public XMLUpdateAuth(string XMLStream) : base(null, null, XMLStream)
		{
		}

		// wird benötigt um Fehlermeldungen von der file-Verarbeitung abzublocken
		public override void OpenDocument()
		{
			try
			{
				// LoadXml parses the string. Malformed XML throws XmlException, which is rethrown
				// below as a plain Exception with only its message.
				m_xmlDoc.LoadXml(p_XMLStream);
				Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		public void CreateNewDocument()
		{
			Log.Instance.LogMsg("Creating new XML stream.", Log.Level.Warning);
			// Replaces any parsed document so that CreateNewXML starts from an empty one.
			m_xmlDoc = new XmlDocument();
			CreateNewXML();
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadParameters(ref UpdateAuth li)
		{
			// Each call fills its own properties and handles its own errors, so a failure in one
			// does not skip the others.
			LoadSerialNumber(ref li);
			LoadProductCode(ref li);
			LoadLicenseNumbers(ref li);
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadSerialNumber(ref UpdateAuth li)
		{
			try
			{
				// Reads a top-level element by name, unlike the license numbers, which sit under
				// licenseGroup.
				li.p_serialNr = ReadElement(m_serialNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading serial number from: \n" + ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading serial number from: \n" + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadProductCode(ref UpdateAuth li)
		{
			try
			{
				li.p_productCode = ReadElement(m_productCode);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading product code from: \n" + ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading product code from: \n" + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadLicenseNumbers(ref UpdateAuth li)
		{
			try
			{
				// The five slots are read in order; a failure at one slot leaves the later slots
				// unchanged.
				li.p_LicenseNr1 = ReadSubElement(m_licenseGroupElement, m_LicenseNr1);
				li.p_LicenseNr2 = ReadSubElement(m_licenseGroupElement, m_LicenseNr2);
				li.p_LicenseNr3 = ReadSubElement(m_licenseGroupElement, m_LicenseNr3);
				li.p_LicenseNr4 = ReadSubElement(m_licenseGroupElement, m_LicenseNr4);
				li.p_LicenseNr5 = ReadSubElement(m_licenseGroupElement, m_LicenseNr5);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading license numbers from: \n" + ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading license numbers from: \n" + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public bool IsLicenseMatch(string licenseNumber, UpdateAuth li)
		{
			// The switch inside the loop checks one slot per pass; continue moves to the next
			// pass, and match is never reset to false. For a number equal to p_LicenseNr3, passes
			// 0 and 1 continue, pass 2 sets match, and passes 3 and 4 leave it true. String
			// equality is used, so a null licenseNumber matches any null slot.
			bool match = false;
			for (int i = 0; i < 5; i++)
			{
				switch(i)
				{
					case 0: if (li.p_LicenseNr1 != licenseNumber)
						{
							continue;
						}
						match = true;
						break;
					case 1: if (li.p_LicenseNr2 != licenseNumber)
						{
							continue;
						}
						match = true;
						break;
					case 2: if (li.p_LicenseNr3 != licenseNumber)
						{
							continue;
						}
						match = true;
						break;
					case 3: if (li.p_LicenseNr4 != licenseNumber)
						{
							continue;
						}
						match = true;
						break;
					case 4: if (li.p_LicenseNr5 == licenseNumber)
						{
							match = true;
						}
						break;
				}
			}
			// True if any of the five slots matched; the loop always runs all five passes.
			return match;
		}
		//*********************************************************************
		//Creates a new xml file that conforms to the AppConfig
		//*********************************************************************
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
				root = m_xmlDoc.CreateElement(m_authElement);

				XmlElement elem = m_xmlDoc.CreateElement(m_datetime);
				elem.InnerText = DateTime.Now.ToString();
				root.InsertAfter(elem, root.LastChild);
				creation = creation + m_datetime + " " + elem.InnerText;

				m_xmlDoc.AppendChild(root);

				//Add root elements to xml document
				root = m_xmlDoc.DocumentElement;

				// No file is written; the ToString() text replaces p_XMLStream, so a later
				// OpenDocument parses that text.
				p_XMLStream = ToString();
			}
			catch (Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + creation + "): " + e.Message, Log.Level.Error);
				// Rethrown as a plain Exception carrying only the original message.
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(creation, Log.Level.Warning);
		}
	}
}
