/*
 * Reads and writes database connection settings in an XML configuration file, keeping the password
 * encrypted with Windows DPAPI and stored as Base64 text. Loading opens the document and fills the
 * DBConnection passed by reference. When no encrypted password is read, the plain one is encrypted
 * and replaces that element under a new name. Storing writes only the encrypted element, and both
 * load and store close the document in a finally block and log errors instead of throwing.
 * CreateNewXML builds a skeleton document with a timestamp and note and saves it to the file path.
 */
using System;
using System.Xml;
using System.Security.Cryptography;

namespace UltraWave_Suite.Base_Classes.XML
{
	internal class XMLAppConfig : XML
	{	
		private static string _CompanyLabel = "GARRALIA";
		/// <summary>
		/// Must stay declared after _CompanyLabel: static initializers run in textual order, so
		/// moving it above would build the path without that folder name. Because it is a public
		/// mutable static, reassigning it changes the path used by later default-constructed
		/// instances.
		/// </summary>
		public static string m_FileName = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UASlite\\AppConfig.xml";
		private string m_databaseElement = "DatabaseParameters";
		private string m_databaseProvider = "Provider";
		private string m_databaseHost = "Host";
		private string m_databaseHostPort = "Port";
		private string m_databaseUser = "User";
		private string m_databasePassword = "Password";
		private string m_databaseDatabaseName = "Database";
		private string m_databaseSchemaName = "Schema";
		/// <summary>
		/// Element name used once the password has been encrypted. Its presence is what marks the
		/// stored password as already protected.
		/// </summary>
		private string m_cryptedDatabasePassword = "DatabasePassword";
		/// <summary>
		/// Passed as the optional entropy to both ProtectedData calls. Data protected with one
		/// entropy value can only be unprotected with the same bytes, so changing this makes
		/// existing stored passwords unreadable.
		/// </summary>
		private byte[] s_additionalEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00 };

		/// <summary>
		/// Uses the shared default path; the overload below takes an explicit file name and
		/// otherwise behaves the same.
		/// </summary>
		public XMLAppConfig() : base(m_FileName)
		{
			m_additionalNote = "UltraWave Analysis configuration file";
		}

		public XMLAppConfig(string filename) : base(filename)
		{
			m_additionalNote = "UltraWave Analysis configuration file";
		}

		//*********************************************************************
		//*********************************************************************
		public void LoadDataBaseParameters(ref DBConnection db)
		{
			// Declared outside the try so the check after the reads can tell whether an encrypted
			// element was found.
			string dbPasswordCrypt = null;
			try
			{
				OpenDocument();
				db.Provider = ReadSubElement(m_databaseElement, m_databaseProvider);
				db.ServerHost = ReadSubElement(m_databaseElement, m_databaseHost);
				db.ServerPort = ReadSubElement(m_databaseElement, m_databaseHostPort);
				db.UserName = ReadSubElement(m_databaseElement, m_databaseUser);
				string dbPwd = ReadSubElement(m_databaseElement, m_databasePassword);
				// Both elements are read and the encrypted one wins when present: a file holding
				// both Password and DatabasePassword yields the decrypted DatabasePassword value.
				dbPasswordCrypt = ReadSubElement(m_databaseElement, m_cryptedDatabasePassword);
				if(dbPasswordCrypt != null)
				{
					// Unprotect returns null on a CryptographicException, which leaves db.Password
					// null. Malformed Base64 throws FormatException instead; the catch below logs
					// it, and the remaining fields are not set.
					db.Password = Unprotect(dbPasswordCrypt);
				}
				else
				{
					db.Password = dbPwd;
				}
				db.Database = ReadSubElement(m_databaseElement, m_databaseDatabaseName);
				db.Schema = ReadSubElement(m_databaseElement, m_databaseSchemaName);
				// Runs before CloseDocument in the finally block, because UpdateDataBasePassword
				// changes the loaded document without opening it itself.
				if (dbPasswordCrypt == null)
				{
					// Store crypted password for next time
					UpdateDataBasePassword(db);
				}
				Log.Instance.LogMsg("Reading database configuration parameters: " + db.ToString(), Log.Level.Verbose);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error reading database configuration parameters: " + ex.Message, Log.Level.Error);
			}
			finally
			{
				// Runs on success and failure alike, so the document is closed even when a read
				// throws.
				CloseDocument(false);
			}
		}

		//*********************************************************************
		// saves the password as crypted password
		//
		//*********************************************************************

		private void UpdateDataBasePassword(DBConnection db)
		{
			try 
			{
				// Protect returns null when encryption fails, and that null is what gets passed to
				// ChangeSubElement.
				string encryptedPwd = Protect(db.Password);

				// Overwrite old password instead and rename name identifier
				ChangeSubElement(m_databaseElement, m_databasePassword, m_cryptedDatabasePassword, encryptedPwd);
				Log.Instance.LogMsg("Updating database password: " + db.ToString(), Log.Level.Verbose);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error Updating database password: " + ex.Message, Log.Level.Error);
			}
			// Sits outside the try, so it is logged whether or not the update succeeded.
			Log.Instance.LogMsg("Loading: " + ToString(), Log.Level.Verbose);
		}

		//*********************************************************************
		//*********************************************************************
		public void StoreDataBaseParameters(DBConnection db)
		{
			try
			{
				// The document is opened before any write and closed in finally, even if a write
				// throws.
				OpenDocument();
				WriteSubElement(m_databaseElement, m_databaseProvider, db.Provider);
				WriteSubElement(m_databaseElement, m_databaseHost, db.ServerHost);
				WriteSubElement(m_databaseElement, m_databaseHostPort, db.ServerPort);
				WriteSubElement(m_databaseElement, m_databaseUser, db.UserName);
				// Only the encrypted element is written; this method leaves any plain Password
				// element already in the file as it is.
				WriteSubElement(m_databaseElement, m_cryptedDatabasePassword, Protect(db.Password));
				WriteSubElement(m_databaseElement, m_databaseDatabaseName, db.Database);
				WriteSubElement(m_databaseElement, m_databaseSchemaName, db.Schema);
				Log.Instance.LogMsg("Storing database configuration parameters: " + db.ToString(), Log.Level.Verbose);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error storing database configuration parameters: " + ex.Message, Log.Level.Error);
			}
			finally
			{
				CloseDocument(false);
			}
			Log.Instance.LogMsg("Loading: " + ToString(), Log.Level.Verbose);
		}

		
		//*********************************************************************
		//Creates a new xml file that conforms to the AppConfig
		//*********************************************************************
		protected override void CreateNewXML()
		{
			// Collects a note for each created element, so the error log and the final message
			// show how far construction got.
			string creation = "new XML header: ";
			XmlElement root;
			try
			{
				//	Create a XML declaration.
				XmlDeclaration xmldecl;
				// The declaration is appended before the root element so that it becomes the first
				// node of the document.
				xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

				//	Add the new node to the document.
				m_xmlDoc.AppendChild(xmldecl);

				//Create the root element
				root = m_xmlDoc.CreateElement(m_rootElement);

				XmlElement elem = m_xmlDoc.CreateElement("Time");
				elem.InnerText = DateTime.Now.ToString();
				// With an empty root, LastChild is null and InsertAfter places the node at the
				// start; the next InsertAfter then puts Note after Time.
				root.InsertAfter(elem, root.LastChild);
				creation = creation + "Time " + elem.InnerText;
				
				elem = m_xmlDoc.CreateElement("Note");
				elem.InnerText = m_additionalNote;
				root.InsertAfter(elem, root.LastChild);
				creation = creation + "Note " + elem.InnerText;

				// The root is attached only after its children are built. An XmlDocument accepts a
				// single document element, so m_xmlDoc must not already have one.
				m_xmlDoc.AppendChild(root);

				//Add root elements to xml document
				root = m_xmlDoc.DocumentElement;

				if(!System.IO.Directory.Exists(p_FileName))
				{
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p_FileName));
				}
				// Writes the skeleton to p_FileName immediately, so a failure to create the file
				// is raised here.
				m_xmlDoc.Save(p_FileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + creation + "): " + e.Message, Log.Level.Error);
				// Callers get a plain Exception carrying only the original message; the original
				// exception type and stack trace are not kept.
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
			// Joins the element-name fields, not the values read into a DBConnection, so no
			// password or host value appears in this text.
			return 	"XMLAppConfig: " + 
				"Provider " + m_databaseProvider +
				"Host " + m_databaseHost +	                       				  
				"Port " + m_databaseHostPort + 
				", User " + m_databaseUser +
				", DatabaseName " + m_databaseDatabaseName +
				", Schema " + m_databaseSchemaName;
		}


		public string Protect(string password)
		{
			try
			{
				// The password string becomes UTF-16 bytes, is encrypted with DPAPI at machine
				// scope, and is then Base64-encoded so it fits in XML text. Machine scope lets any
				// account on the same machine reverse it, but not another machine. A null password
				// throws ArgumentNullException from GetBytes, which is not caught here.
				string cryptedPassword = Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(password),
					s_additionalEntropy, DataProtectionScope.LocalMachine));
				return cryptedPassword;
			}
			catch (CryptographicException e)
			{
				Log.Instance.LogMsg("Database Password was not encrypted: " + e.Message, Log.Level.Error);
				// Only a CryptographicException is turned into null; other exceptions reach the
				// caller.
				return null;
			}
		}

		public string Unprotect(string cryptedPassword)
		{
            try
			{
				// Invalid Base64 throws FormatException, which this method does not catch.
				byte[] cryptedData = Convert.FromBase64String(cryptedPassword);
				// Reverses Protect step by step, using the same entropy, the same scope and UTF-16
				// decoding. A value protected on another machine fails with
				// CryptographicException.
				string password = System.Text.Encoding.Unicode.GetString(ProtectedData.Unprotect(cryptedData, 
					s_additionalEntropy, DataProtectionScope.LocalMachine));
				return password;
			}
			catch (CryptographicException e)
			{
				Log.Instance.LogMsg("Database Password was not decrypted: " + e.Message, Log.Level.Error);
                return null;
            }
        }
    }
}
