/*
 * Reads and writes license data in an XML file: serial number, hardware code, user and company
 * under one element, and a separate license number under another. Opening a missing file or
 * directory builds and saves a fresh skeleton document instead of failing. The load and store
 * methods copy values into or out of a LicenseInfo object but do not open the document themselves,
 * and they log errors rather than throw. DeleteDocument removes the file at the default path.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.IO;
using UltraWave_Suite.Base_Classes.License;

namespace UltraWave_Suite.Base_Classes.XML
{
	/// <summary>
	/// Summary description for XMLLicenceInfo.
	/// </summary>
	internal class XMLLicenseInfo : XML
	{
		private static string m_AllUsersPublicFolder = BLShared.GetAllUsersPublicFolder();
		private static string _CompanyLabel = "GARRALIA";
		
		private string m_licenseElement = "LicenseParameters";
		private string m_licenseUASLiteElement = "UASLiteLicenseParameters";
		private string m_licenseSerialNr = "Serial";
		private string m_licenseHwCode = "HardwareCode";
		private string m_licenseUASLiteLicenseNr = "UASLiteLicense";
		private string m_licenseUsername = "Username";
		private string m_licenseCompanyName = "Company";

		/// <summary>
		/// The default path lies under the public folder from BLShared; DeleteDocument builds the
		/// same path again on its own.
		/// </summary>
		public XMLLicenseInfo() : base(m_AllUsersPublicFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\license_uasLite.xml")
		{
			m_additionalNote = "Licence information";
		}

		public XMLLicenseInfo(string fullFileName) : base(fullFileName)
		{
			m_additionalNote = "Licence information";
		}

		// ********************************************************************
		public void DeleteDocument()
		{
			// Always the default path, even when the instance was built with a different
			// fullFileName.
			string fileName = m_AllUsersPublicFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\license_uasLite.xml";
			if (File.Exists(fileName))
			{
				try
				{
					// Delete failures, such as a locked file, are logged and otherwise ignored.
					File.Delete(fileName);
				}
				catch (Exception e)
				{
					Log.Instance.LogMsg(e.Message, Log.Level.Error);
				}
			}
		}

		public override void OpenDocument()
		{
			try
			{
				// A successful load replaces the in-memory document with the file's content.
				m_xmlDoc.Load(p_FileName);
				Log.Instance.LogMsg("Opening XML file " + p_FileName, Log.Level.Verbose);
			}
			catch (System.IO.DirectoryNotFoundException e)
			{
				Log.Instance.LogMsg("XML file " + p_FileName + "not found", Log.Level.Warning);
				try
				{
					// A missing directory or file is handled by building and saving a new
					// document. Only if that also fails does the caller get an exception, and it
					// carries the original not-found message.
					CreateNewDocument();
				}
				catch
				{
					throw new Exception(e.Message);
				}
			}
			catch (FileNotFoundException e)
			{
				Log.Instance.LogMsg("XML file " + p_FileName + "not found", Log.Level.Warning);
				try
				{
					CreateNewDocument();
				}
				catch
				{
					throw new Exception(e.Message);
				}
			}
		}

		public void CreateNewDocument()
		{
			Log.Instance.LogMsg("Creating new XML file " + p_FileName, Log.Level.Warning);
			// A fresh XmlDocument is needed because CreateNewXML appends a declaration and a root,
			// and a document that already has a document element rejects a second one.
			m_xmlDoc = new XmlDocument();
			CreateNewXML();
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadUASLiteLicenceParameters(ref LicenseInfo li)
		{
			try
			{
				// ReadSubElement works on m_xmlDoc as currently loaded; this method does not open
				// the document itself.
				li.p_UASLiteLicenseNr = ReadSubElement(m_licenseUASLiteElement, m_licenseUASLiteLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading dealer license parameters: " + ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadLicenceParameters(ref LicenseInfo li)
		{
			try
			{
				// Fields are assigned one at a time. If a read throws, earlier fields keep their
				// new values and later ones keep their old ones.
				li.p_Company = ReadSubElement(m_licenseElement, m_licenseCompanyName);
				li.p_Username = ReadSubElement(m_licenseElement, m_licenseUsername);
				li.p_HardwareCode = ReadSubElement(m_licenseElement, m_licenseHwCode);
				li.p_SerialNr = ReadSubElement(m_licenseElement, m_licenseSerialNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error reading license parameters: " + ex.Message, Log.Level.Error);
			}
			// ToString lists element names, not license values, so nothing read from the file
			// appears in this log.
			Log.Instance.LogMsg("Reading: " + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public void StoreUASLiteLicenceParameters(LicenseInfo li)
		{
			try
			{
				// Writes into the loaded document; this method does not save or reopen it.
				WriteSubElement(m_licenseUASLiteElement, m_licenseUASLiteLicenseNr, li.p_UASLiteLicenseNr);
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error writing UASLite license parameters: " + ex.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public void StoreLicenceParameters(LicenseInfo li)
		{
			try
			{
				// The write order differs from the load order, which does not matter because each
				// value goes to its own named element.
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


		//*********************************************************************
		//Creates a new xml file that conforms to the AppConfig
		//*********************************************************************
		protected override void CreateNewXML()
		{
			// Same skeleton as the other XML classes: a declaration, then a root with Time and
			// Note, saved to p_FileName.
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

				if (!System.IO.Directory.Exists(p_FileName))
				{
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p_FileName));
				}
				// Saving right away means that a failure, such as an unwritable folder, is raised
				// here. OpenDocument then turns it into an exception with the not-found message.
				m_xmlDoc.Save(p_FileName);
			}
			catch (Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + creation + "): " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(creation, Log.Level.Warning);
		}

		/// <summary>
		/// Shows some parameters
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Like the other ToString overrides here, this lists tag names only.
			return "XMLAppConfig: " +
				"UASLiteLicenseNr " + m_licenseUASLiteLicenseNr +
				", SerialNr " + m_licenseSerialNr +
				", HardwareCode " + m_licenseHwCode +
				", Username " + m_licenseUsername +
				", Company " + m_licenseCompanyName;
		}

	}
}
