/*
 * Wraps the extranet's HTTP/XML interface. Each request method builds a list of form parameters
 * named in the data[Model][field] style. It posts the list to one endpoint through the shared
 * GenericWebConnection and reads ids and status attributes from the XML reply. The credential
 * constructor has to run before any request, because it builds every endpoint URL from application
 * settings and creates the connection; the Get…Url helpers read settings on each call instead.
 * Several methods chain requests: device and sensor methods first resolve the PCB's extranet id
 * through LookupPcb, and CreateKey runs lookup, key creation, order confirmation and download in
 * that order. Most request methods catch exceptions and return a Result or ExtranetResponse marked
 * NOK, keeping the actions and XML replies collected up to the failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Net.Mail;

using WebserviceInterface.Helpers;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using General = GARRALIA.SharedClasses.Helpers.General;

namespace WebserviceInterface
{
    /// <summary>
    /// This class provides an access point for all required extranet methods
    /// </summary>
    public class ExtranetProxy
    {
        #region members ------------------------------------------------------
        /// <summary>
        /// Starts with a fixed name and is replaced by the calling project name when the credential
        /// constructor runs; the parameterless constructor keeps the fixed name.
        /// </summary>
        private string m_appName = "GARRALIA.ExtranetProxy";
        private const string XPATH_OUTPUT_DATA = "/response/output/data/";
        /// <summary>
        /// Absolute XPath to the update_request element. ProcessUpdateRequestResponse reads the new
        /// id, the status and the image list from beneath it.
        /// </summary>
        private const string XPATH_OUTPUT_DATA_UPDATEREQUEST = "/response/output/data/update_request";

        /// <summary>
        /// Tracing flag that is handed to the web connection once, in the credential constructor,
        /// and exposed afterwards through DebugTracing.
        /// </summary>
        private bool m_debugTracing;

        /// <summary>
        /// The one connection used by every request method; it holds the user name and password and
        /// performs both the XML posts and the raw key download. Only the credential constructor
        /// creates it.
        /// </summary>
        private GenericWebConnection m_webConnection;

        /// <summary>
        /// The endpoint URLs are static, so all instances share them. They are rebuilt each time
        /// the credential constructor runs, so a later instance built with other settings changes
        /// them for every existing instance as well.
        /// </summary>
        private static string URL_BASE;
        private static string URL_CONTACT_LOOKUP;
        private static string URL_PCB_LOOKUP;
        private static string URL_PCB_CREATE;
        private static string URL_DEVICE_LOOKUP;
        private static string URL_DEVICE_CREATE;
        private static string URL_THIRDPARTYDEVICE_LOOKUP;
        private static string URL_THIRDPARTYDEVICE_CREATE;
        private static string URL_SENSOR_LOOKUP;
        private static string URL_SENSOR_CREATE;
        private static string URL_ORDER_CONFIRM;
        private static string URL_KEY_CREATE;
        /// <summary>
        /// Used as a prefix rather than a complete URL: CreateKey appends the numeric key id, so
        /// downloading key 17 requests this value followed by "17".
        /// </summary>
        private static string URL_KEY_DOWNLOAD;
        private static string URL_SINUTEST_LOOKUP;
        private static string URL_MULTIMETER_LOOKUP;
        private static string URL_MEASURING_DEVICE_LOOKUP;
        private static string URL_PROBE_LOOKUP;
        private static string URL_SINUTESTCALIBRATION_SAVE;
        private static string URL_DEVICECALIBRATION_SAVE;
        private static string URL_DEVICECALIBRATIONVALUE_SAVE;
        private static string URL_DEVICECALIBRATIONVERIFICATION_SAVE;
        private static string URL_DEVICECALIBRATIONFUNCTIONALTEST_SAVE;
        private static string URL_CHECKERCALIBRATIONVERIFICATION_SAVE;
        private static string URL_TRANSMITTERCALIBRATIONVERIFICATION_SAVE;
        private static string URL_TRANSMITTERCALIBRATIONFUNCTIONALTEST_SAVE;
        private static string URL_TRANSMITTERCALIBRATIONSENSORTEST_SAVE;
        private static string URL_RECEIVERCALIBRATIONVERIFICATION_SAVE;
        private static string URL_RECEIVERCALIBRATIONFUNCTIONALTEST_SAVE;
        private static string URL_SENSORCALIBRATION_SAVE;
        private static string URL_SENSORCALIBRATIONVERIFICATION_SAVE;
        private static string URL_THIRDPARTYDEVICECALIBRATION_SAVE;
        /// <summary>
        /// Shared by CreateDocument and CreateSensorDocument; only the posted id field decides
        /// which kind of calibration the uploaded file belongs to.
        /// </summary>
        private static string URL_DOCUMENT_SAVE;
        private static string URL_MAIL_SEND;
        /// <summary>
        /// CreateUpdateRequest posts to this endpoint with explicitly url-encoded form data, not
        /// with the default transmission method.
        /// </summary>
        private static string URL_UPDATEREQUEST_SAVE;
        private static string URL_LICENSE_LOOKUP;
        private static string URL_LICENSE_SAVE;

        /// <summary>
        /// Equipment number that CreateKey and CreateDevice compare against. In CreateDevice, an
        /// existing device that still carries this number is sent the caller's equipment no,
        /// exactly like a newly created device.
        /// </summary>
        private static int FACTORY_EQ_NO = 270990000;
        #endregion members ---------------------------------------------------

        #region enum types ---------------------------------------------------
        /// <summary>
        /// The numeric values are posted as device_key_type_id, and the member name is used as the
        /// first part of the downloaded key file name.
        /// </summary>
        public enum KeyType
        {
            /// <summary>
            /// Factory keys skip the device lookup in CreateKey, use device id 1, and send the PCB
            /// number as new_no.
            /// </summary>
            Factory = 1,
            New = 2,
            /// <summary>
            /// Calibration is the only key type besides Factory and New; CreateKey also forwards
            /// the optional calibration start and end dates for any type.
            /// </summary>
            Calibration = 5
        }
        /// <summary>
        /// Each value is cast to int and posted as document_type_id by both document upload
        /// methods.
        /// </summary>
        public enum DocumentType
        {
            FuncTest = 1,
            Calib = 2,
            InitCalib = 3,
            Verification = 4
        }
        #endregion enum types ------------------------------------------------

        #region construction / initialization --------------------------------
        /// <summary>
        /// Sets neither the endpoint URLs nor the web connection. The URL-building methods and
        /// GetBaseUrl read application settings directly, so they work without either of them.
        /// </summary>
        public ExtranetProxy()
        {
        }
        /// <summary>
        /// Reads the base URL first and then builds each endpoint as base plus its own relative
        /// setting, so each relative setting has to be written to follow the base directly.
        /// Afterwards it stores the caller name and tracing flag and opens the connection with the
        /// given credentials.
        /// </summary>
        public ExtranetProxy(string _userName, string _password, string _callingProjectName, bool _debugTracing)
        {
            // Has to be loaded before the other settings, because each endpoint assignment below
            // prefixes its relative path with it.
            URL_BASE = General.GetAppSetting("Extranet.URL_BASE");
            URL_CONTACT_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_CONTACT_LOOKUP");
            URL_PCB_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_PCB_LOOKUP");
            URL_PCB_CREATE = URL_BASE + General.GetAppSetting("Extranet.URL_PCB_CREATE");
            URL_DEVICE_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_DEVICE_LOOKUP");
            URL_DEVICE_CREATE = URL_BASE + General.GetAppSetting("Extranet.URL_DEVICE_CREATE");
            URL_THIRDPARTYDEVICE_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_THIRDPARTYDEVICE_LOOKUP");
            URL_THIRDPARTYDEVICE_CREATE = URL_BASE + General.GetAppSetting("Extranet.URL_THIRDPARTYDEVICE_CREATE");
            URL_SENSOR_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_SENSOR_LOOKUP");
            URL_SENSOR_CREATE = URL_BASE + General.GetAppSetting("Extranet.URL_SENSOR_CREATE");
            URL_ORDER_CONFIRM = URL_BASE + General.GetAppSetting("Extranet.URL_ORDER_CONFIRM");
            URL_KEY_CREATE = URL_BASE + General.GetAppSetting("Extranet.URL_KEY_CREATE");
            URL_KEY_DOWNLOAD = URL_BASE + General.GetAppSetting("Extranet.URL_KEY_DOWNLOAD");
            URL_SINUTEST_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_SINUTEST_LOOKUP");
            URL_MULTIMETER_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_MULTIMETER_LOOKUP");
            URL_MEASURING_DEVICE_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_MEASURING_DEVICE_LOOKUP");
            URL_PROBE_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_PROBE_LOOKUP");
            URL_SINUTESTCALIBRATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_SINUTESTCALIBRATION_SAVE");
            URL_DEVICECALIBRATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_DEVICECALIBRATION_SAVE");
            URL_DEVICECALIBRATIONVALUE_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_DEVICECALIBRATIONVALUE_SAVE");
            URL_DEVICECALIBRATIONVERIFICATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_DEVICECALIBRATIONVERIFICATION_SAVE");
            URL_DEVICECALIBRATIONFUNCTIONALTEST_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_DEVICECALIBRATIONFUNCTIONALTEST_SAVE");
            URL_CHECKERCALIBRATIONVERIFICATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_CHECKERCALIBRATIONVERIFICATION_SAVE");
            URL_TRANSMITTERCALIBRATIONVERIFICATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_TRANSMITTERCALIBRATIONVERIFICATION_SAVE");
            URL_TRANSMITTERCALIBRATIONFUNCTIONALTEST_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_TRANSMITTERCALIBRATIONFUNCTIONALTEST_SAVE");
            URL_TRANSMITTERCALIBRATIONSENSORTEST_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_TRANSMITTERCALIBRATIONSENSORTEST_SAVE");
            URL_RECEIVERCALIBRATIONVERIFICATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_RECEIVERCALIBRATIONVERIFICATION_SAVE");
            URL_RECEIVERCALIBRATIONFUNCTIONALTEST_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_RECEIVERCALIBRATIONFUNCTIONALTEST_SAVE");
            URL_SENSORCALIBRATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_SENSORCALIBRATION_SAVE");
            URL_SENSORCALIBRATIONVERIFICATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_SENSORCALIBRATIONVERIFICATION_SAVE");
            URL_THIRDPARTYDEVICECALIBRATION_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_THIRDPARTYDEVICECALIBRATION_SAVE");
            URL_DOCUMENT_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_DOCUMENT_SAVE");
            URL_MAIL_SEND = URL_BASE + General.GetAppSetting("Extranet.URL_MAIL_SEND");
            URL_UPDATEREQUEST_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_UPDATEREQUEST_SAVE");
            URL_LICENSE_LOOKUP = URL_BASE + General.GetAppSetting("Extranet.URL_LICENSE_LOOKUP");
            URL_LICENSE_SAVE = URL_BASE + General.GetAppSetting("Extranet.URL_LICENSE_SAVE");

            // From here on the calling project name replaces the default application name.
            m_appName = _callingProjectName;
            m_debugTracing = _debugTracing;
            // The credentials are kept by the connection only; the UserName and UserPassword
            // properties read them back from it.
            m_webConnection = new GenericWebConnection(_userName, _password, _callingProjectName, _debugTracing);
        }
        #endregion construction / initialization -----------------------------

        #region public methods -----------------------------------------------
        /// <summary>
        /// Get Extranet Base URL
        /// </summary>
        /// <returns>
        /// String containing Extranet Base URL.
        /// </returns>
        public string GetBaseUrl()
        {
            // Reads the setting on every call instead of using URL_BASE, so it also works on an
            // instance built with the parameterless constructor.
            return General.GetAppSetting("Extranet.URL_BASE");
        }
        /// <summary>
        /// Get Extranet Device Detail URL
        /// </summary>
        /// <param name="_deviceId">ID of the Device on the Extranet (not the GARRALIA Equipment no.)</param>
        /// <returns>
        /// String containing Extranet Device Detail URL.
        /// </returns>
        public string GetDeviceUrl(int _deviceId)
        {
            // Starts from the device list page; the detail part and the id are appended only for a
            // non-negative id.
            string deviceUrl = General.GetAppSetting("Extranet.URL_BASE") + General.GetAppSetting("Extranet.URL_GOTO_DEVICES");

            // Zero counts as an id and any negative value returns the list URL. For id 42 the
            // result is the base setting, the devices setting, the detail setting and "42",
            // concatenated with nothing in between.
            if (_deviceId >= 0)
            {
                deviceUrl += General.GetAppSetting("Extranet.URL_GOTO_DETAIL") + _deviceId.ToString();
            }

            return deviceUrl;
        }
        /// <summary>
        /// Get Extranet Third Party Device Detail URL
        /// </summary>
        /// <param name="_thirdPartyDeviceId">ID of the Third Party Device on the Extranet</param>
        /// <returns>
        /// String containing Extranet Third Party Device Detail URL.
        /// </returns>
        public string GetThirdPartyDeviceUrl(int _thirdPartyDeviceId)
        {
            // Same construction as GetDeviceUrl, but starting from the third party device list
            // setting.
            string deviceUrl = General.GetAppSetting("Extranet.URL_BASE") + General.GetAppSetting("Extranet.URL_GOTO_THIRDPARTYDEVICES");

            // A negative id gives the list page; for id 7 the detail setting and "7" are appended.
            if (_thirdPartyDeviceId >= 0)
            {
                deviceUrl += General.GetAppSetting("Extranet.URL_GOTO_DETAIL") + _thirdPartyDeviceId.ToString();
            }

            return deviceUrl;
        }
        /// <summary>
        /// Get Extranet Sensor Detail URL
        /// </summary>
        /// <param name="_sensorId">ID of the Sensor on the Extranet (not the GARRALIA Equipment no.)</param>
        /// <returns>
        /// String containing Extranet Sensor Detail URL.
        /// </returns>
        public string GetSensorUrl(int _sensorId)
        {
            // Sensor list page built from the base and sensors settings; the detail suffix is
            // added below only for ids of 0 or more.
            string sensorUrl = General.GetAppSetting("Extranet.URL_BASE") + General.GetAppSetting("Extranet.URL_GOTO_SENSORS");

            // Negative ids, for example -1 used as "no sensor", return the plain list URL.
            if (_sensorId >= 0)
            {
                sensorUrl += General.GetAppSetting("Extranet.URL_GOTO_DETAIL") + _sensorId.ToString();
            }

            return sensorUrl;
        }
        /// <summary>
        /// Get Extranet Company Detail URL
        /// </summary>
        /// <param name="_companyId">ID of the Company on the Extranet</param>
        /// <returns>
        /// String containing Extranet Company Detail URL.
        /// </returns>
        public string GetCompanyUrl(int _companyId)
        {
            // Company list URL, built exactly like the device and sensor URLs but from the
            // companies setting.
            string companyUrl = General.GetAppSetting("Extranet.URL_BASE") + General.GetAppSetting("Extranet.URL_GOTO_COMPANIES");

            // The id is written with int.ToString, so 1203 becomes "1203" directly after the
            // detail setting.
            if (_companyId >= 0)
            {
                companyUrl += General.GetAppSetting("Extranet.URL_GOTO_DETAIL") + _companyId.ToString();
            }

            return companyUrl;
        }
        /// <summary>
        /// Get Extranet Contact Detail URL
        /// </summary>
        /// <param name="_contactId">ID of the Contact on the Extranet</param>
        /// <returns>
        /// String containing Extranet Contact Detail URL.
        /// </returns>
        public string GetContactUrl(int _contactId)
        {
            // Contact list URL from the base and contacts settings.
            string contactUrl = General.GetAppSetting("Extranet.URL_BASE") + General.GetAppSetting("Extranet.URL_GOTO_CONTACTS");

            // Zero and positive ids get the detail suffix; negative ids keep the list URL.
            if (_contactId >= 0)
            {
                contactUrl += General.GetAppSetting("Extranet.URL_GOTO_DETAIL") + _contactId.ToString();
            }

            return contactUrl;
        }
        /// <summary>
        /// Convenience overload that sends an empty purchase order number and an empty order
        /// comment.
        /// </summary>
        public Result CreateKey(long _eqNo, int _pcbNo, KeyType _keyType, DateTime? _startDate, DateTime? _endDate)
        {
            return CreateKey(_eqNo, _pcbNo, _keyType, _startDate, _endDate, string.Empty, string.Empty);
        }
        /// <summary>
        /// Overload with a purchase order number but an empty order comment; the PO number is also
        /// used as the order's ref_no if an order gets confirmed.
        /// </summary>
        public Result CreateKey(long _eqNo, int _pcbNo, KeyType _keyType, DateTime? _startDate, DateTime? _endDate, string _poNo)
        {
            return CreateKey(_eqNo, _pcbNo, _keyType, _startDate, _endDate, _poNo, string.Empty);
        }
        /// <summary>
        /// Runs up to four requests in order: device lookup (skipped for factory keys), key
        /// creation, order confirmation when the key reply names an order, and key download. Every
        /// XML reply goes into responses in request order, which the catch block relies on. The
        /// downloaded bytes are stored in files under a generated name.
        /// </summary>
        public Result CreateKey(long _eqNo, int _pcbNo, KeyType _keyType, DateTime? _startDate, DateTime? _endDate, string _poNo, string _orderComments)
        {
            Result keyResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument responseXmlDoc;
            // Starts as an empty document and is replaced only when an order is confirmed; with no
            // order its content is never read.
            XmlDocument orderXmlDoc = new XmlDocument();

            try
            {
                /******************
				 * Lookup MCU on Extranet
				 ******************/

                int deviceId;

                // Non-factory keys need the extranet device id, which is found by posting the
                // equipment no together with the PCB no.
                if (_keyType != KeyType.Factory)
                {
                    keyResult.actions.Add("Lookup device (" + _eqNo.ToString() + ", " + _pcbNo.ToString() + ") on GARRALIA Extranet.");

                    data.Clear();
                    data.Add(new PostDataParam("data[Device][equipment_no]", _eqNo));
                    if ((_keyType != KeyType.Factory) || (FACTORY_EQ_NO != _eqNo)) // A factory key will be created, no need to lookup PCB No. when equipment no = FACTORY_EQ_NO
                    {
                        data.Add(new PostDataParam("data[Pcb][pcb_no]", _pcbNo));
                    }
                    // For non-factory keys this lookup reply becomes responses[0], which shifts
                    // the key creation reply to index 1.
                    responseXmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICE_LOOKUP, data);
                    keyResult.responses.Add(responseXmlDoc);
                    // If the reply has no device element, SelectSingleNode returns null and the
                    // attribute access throws. The catch below then turns the result into NOK with
                    // the exception text.
                    deviceId = Convert.ToInt32(responseXmlDoc.SelectSingleNode("/response/output/data/device").Attributes.GetNamedItem("id").Value);
                }
                else
                {
                    keyResult.actions.Add("Factory key creation requested; device id set to 1.");
                    // Factory keys are always created against device id 1, without asking the
                    // extranet.
                    deviceId = 1;
                }

                // Catches a lookup that returned an id of 0 or less even though the device element
                // was present.
                if (deviceId < 1)
                {
                    throw (new Exception("Device (" + _eqNo.ToString() + ", " + _pcbNo.ToString() + ") was not found on GARRALIA Extranet."));
                }

                /******************
				 * Create key
				 ******************/

                keyResult.actions.Add("Create key for device # " + deviceId.ToString());

                // Reuses the same parameter list; clearing removes the lookup fields before the
                // key fields are added.
                data.Clear();
                data.Add(new PostDataParam("data[DeviceKey][device_id]", deviceId));
                // The enum value is sent as the type id, for example Calibration gives 5 and New
                // gives 2.
                data.Add(new PostDataParam("data[DeviceKey][device_key_type_id]", (int)_keyType));
                // Only factory keys carry the PCB number, sent as new_no.
                if (_keyType == KeyType.Factory)
                {
                    data.Add(new PostDataParam("data[DeviceKey][new_no]", _pcbNo));
                }
                // Both dates are optional. Each is sent as year, month and day joined by dashes
                // without zero padding, so month 3 and day 7 give "-3-7" after the year.
                if (_startDate != null)
                {
                    data.Add(new PostDataParam("data[DeviceKey][calibration_start]", _startDate.Value.Year.ToString() + "-" + _startDate.Value.Month.ToString() + "-" + _startDate.Value.Day.ToString()));
                }
                if (_endDate != null)
                {
                    data.Add(new PostDataParam("data[DeviceKey][calibration_end]", _endDate.Value.Year.ToString() + "-" + _endDate.Value.Month.ToString() + "-" + _endDate.Value.Day.ToString()));
                }
                // po_no is always present, as an empty string when one of the shorter overloads
                // was called.
                data.Add(new PostDataParam("data[DeviceKey][po_no]", _poNo));

                // The key creation reply lands at responses[1] for non-factory keys and at
                // responses[0] for factory keys.
                responseXmlDoc = m_webConnection.GetWebResponseAsXml(URL_KEY_CREATE, data);
                keyResult.responses.Add(responseXmlDoc);
                
                // The device_key element carries the new key id and, when the extranet raised an
                // order, that order's id.
                XmlNode keyNode = responseXmlDoc.SelectSingleNode("/response/output/data/device_key");
                int keyId = Convert.ToInt32(keyNode.Attributes.GetNamedItem("id").Value);
                int orderId;
                // An empty order_id attribute means that no order was raised; orderId 0 then lets
                // the download go ahead without any confirmation.
                if (keyNode.Attributes.GetNamedItem("order_id").Value == string.Empty)
                {
                    orderId = 0;
                }
                else
                {
                    orderId = Convert.ToInt32(keyNode.Attributes.GetNamedItem("order_id").Value);
                }

                /******************
				 * Confirm order
				 ******************/

                if ((orderId > 0) && (keyId > 0))  // Only confirm order if a new key has been created
                {
                    // Confirmation posts the order id with the PO number as ref_no and the
                    // comment; its reply is also appended to responses.
                    keyResult.actions.Add("Confirm order # " + orderId.ToString());

                    data.Clear();
                    data.Add(new PostDataParam("data[Order][id]", orderId));
                    data.Add(new PostDataParam("data[Order][ref_no]", _poNo));
                    data.Add(new PostDataParam("data[Order][comment]", _orderComments));
                    orderXmlDoc = m_webConnection.GetWebResponseAsXml(URL_ORDER_CONFIRM, data);
                    keyResult.responses.Add(orderXmlDoc);
                }

                /******************
				 * Download key
				 ******************/

                if ((orderId == 0) || (orderXmlDoc.SelectSingleNode("/response/status").Attributes.GetNamedItem("code").Value == "OK"))
                {
                    keyResult.actions.Add("Download key # " + keyId.ToString());

                    // This is raw bytes rather than XML, fetched with the key id appended to the
                    // download URL.
                    byte[] keyBytes = m_webConnection.GetWebResponse(URL_KEY_DOWNLOAD + keyId.ToString());
                    // File name is keyType_eqNo_pcbNo with a fixed extension, e.g.
                    // "Calibration_123_45.garralia270key" for key type Calibration, equipment 123,
                    // PCB 45.
                    keyResult.files.Add(_keyType.ToString() + "_" + _eqNo.ToString() + "_" + _pcbNo.ToString() + ".garralia270key", keyBytes);
                }
                else
                {
                    throw (new Exception("Device key could not be downloaded because the order could not be confirmed automatically."));
                }
            }
            catch (Exception ex)
            {
                // Marks the whole call as failed, whichever step threw. The actions and responses
                // gathered before the failure stay in the result for diagnosis.
                keyResult.status = Result.ResultStatus.NOK;
                // Looks at the second stored reply, which for a non-factory key is the key
                // creation reply, and only when it has a data element.
                if ((keyResult.responses.Count > 1) && (keyResult.responses[1].SelectSingleNode("/response/output/data") != null))
                {
                    string powlinkErrorMsg = keyResult.responses[1].SelectSingleNode("/response/output/data").InnerXml;
                    // Plain text matching: "already in use" and "already exists" are mapped to
                    // short messages, and any other text adds nothing.
                    if (powlinkErrorMsg.Contains("already in use"))
                    {
                        keyResult.message = "PCB already in use.";
                    }
                    else if (powlinkErrorMsg.Contains("already exists"))
                    {
                        keyResult.message = "A key with the requested type already exists for this PCB.";
                    }
                }

                // The exception text comes first, followed by any mapped hint. For example, a
                // failed key creation whose reply contains "already exists" ends with "A key with
                // the requested type already exists for this PCB.".
                keyResult.message = ex.Message + " " + keyResult.message;
            }

            return keyResult;
        }

        /// <summary>
        /// Create PCB (which maps to an MCU on Extranet).
        /// </summary>
        /// <param name="_pcb">Pcb to create on the Extranet</param>
        /// <returns>Result</returns>
        public Result CreatePcb(Pcb _pcb)
        {
            // Looks the PCB up by serial id and creates it only if no id came back. newId is never
            // set here, so callers get the stored replies but no id field.
            Result pcbResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            long pcbId = 0;

            try
            {
                pcbResult.actions.Add("Lookup pcb with serial id " + _pcb.m_pcbSerialId + " on GARRALIA Extranet.");

                data.Clear();
                data.Add(new PostDataParam("data[Pcb][pcb_serial_id]", _pcb.m_pcbSerialId));
                // The lookup reply is kept only when the PCB already exists; see the else branch
                // further down.
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_PCB_LOOKUP, data);

                // A missing pcb element or id attribute throws inside this inner try. The
                // exception is swallowed so that pcbId stays 0 and creation follows.
                try
                {
                    // If pcb with given PcbSerialId was found on Extranet, keep its id
                    XmlNode pcbNode = xmlDoc.SelectSingleNode("/response/output/data/pcb");
                    pcbId = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("id").Value);
                    string pcbSerialIdOnExtranet = pcbNode.Attributes.GetNamedItem("pcb_serial_id").Value;
                }
                catch (Exception)
                {
                    // If pcb with the given PcbSerialId was not found on Extranet, create PCB with given Pcb settings
                }

                data.Clear();
                // pcbId 0 is the "not found" marker set before the lookup.
                if (pcbId == 0)
                {
                    // A PCB number of 0 is still posted below; the two branches differ only in the
                    // action text, which records the number as left for the extranet to generate.
                    if (_pcb.m_pcbNr != 0)
                    {
                        pcbResult.actions.Add("Create pcb (serial id " + _pcb.m_pcbSerialId + "; pcb_no: " + _pcb.m_pcbNr.ToString());
                    }
                    else
                    {
                        pcbResult.actions.Add("Create pcb (serial id " + _pcb.m_pcbSerialId + "; pcb_no: [autogenerate])");
                    }

                    data.Add(new PostDataParam("data[Pcb][pcb_serial_id]", _pcb.m_pcbSerialId));
                    data.Add(new PostDataParam("data[Pcb][pcb_no]", _pcb.m_pcbNr));
                    // The PCB type enum is posted as its integer value.
                    data.Add(new PostDataParam("data[Pcb][pcb_type_id]", (int)_pcb.m_pcbType));
                    data.Add(new PostDataParam("data[Pcb][batch_no]", _pcb.m_batchNr));
                    data.Add(new PostDataParam("data[Pcb][batch_year]", _pcb.m_batchYear));
                    data.Add(new PostDataParam("data[Pcb][batch_month]", _pcb.m_batchMonth));
                    data.Add(new PostDataParam("data[Pcb][issue]", _pcb.m_issue));
                    // A null or empty comment is sent as an empty string, so the comment field is
                    // always present in the request.
                    if ((_pcb.m_comment!=null) && (_pcb.m_comment.Length>0))
                    {
                        data.Add(new PostDataParam("data[Pcb][comment]", _pcb.m_comment));
                    }
                    else
                    {
                        data.Add(new PostDataParam("data[Pcb][comment]", string.Empty));
                    }

                    // When a PCB is created, the create reply is the only response stored in the
                    // result.
                    xmlDoc = m_webConnection.GetWebResponseAsXml(URL_PCB_CREATE, data);
                    pcbResult.responses.Add(xmlDoc);

                    XmlNode pcbNode = xmlDoc.SelectSingleNode("/response/output/data/pcb");
                    // Reads the new id; a reply without a pcb element throws here, and the catch
                    // reports it.
                    pcbId = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("id").Value);
                    string pcbSerialIdOnExtranet = pcbNode.Attributes.GetNamedItem("pcb_serial_id").Value;
                }
                else
                {
                    // The PCB already exists, so nothing is created and the lookup reply is
                    // returned as the single response.
                    pcbResult.responses.Add(xmlDoc);
                }
            }
            catch (Exception ex)
            {
                pcbResult.status = Result.ResultStatus.NOK;

                // xmlDoc holds the last reply received, which is the create reply whenever
                // creation was attempted. A database error found in it takes priority over the
                // exception text.
                string databaseErrorMsg = GetDatabaseErrorMsg(xmlDoc);
                if (databaseErrorMsg != string.Empty)
                {
                    // A database error replaces the exception text completely and is framed by
                    // line breaks.
                    pcbResult.message = "\n" + databaseErrorMsg + " " + pcbResult.message + "\n";
                }
                else
                {
                    pcbResult.message = ex.Message + " " + pcbResult.message + "\n";
                }
            }

            return pcbResult;
        }

        /// <summary>
        /// Create Device.
        /// </summary>
        /// <param name="_deviceInfo">device to create on the Extranet</param>
        /// <param name="_deviceType">Device Type</param>
        /// <returns> extranet response</returns>
        public ExtranetResponse CreateDevice(GARRALIADeviceInfo _deviceInfo, GARRALIA.SharedClasses.Enums.DeviceType _deviceType = GARRALIA.SharedClasses.Enums.DeviceType.Undefined)
        {
            // Lookup-then-save: the PCB id is resolved, the device is looked up by that PCB id,
            // and one save request either updates the found device (its id is sent) or creates a
            // new one (no id). Every reply goes into xmlDocs, and objects is left empty.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            // -1 serves as the "not found" value for deviceId, equipmentNo and pcbId.
            int deviceId = -1;
            long equipmentNo = -1;
            long pcbId = -1;
            GARRALIADeviceInfo deviceInfoOnExtranet = new GARRALIADeviceInfo();

            try
            {
                extranetResponse.actions.Add("Lookup device with PCB Serial id " + _deviceInfo.p_PcbSerialId + " on GARRALIA Extranet.");

                // Get pcb id on Extranet by PcbSerialId
                pcbId = getPCBIDFromExtranet(_deviceInfo.p_PcbSerialId);

                // Lookup for device with pcbId on Extranet: update device if exists
                data.Clear();
                // If the PCB was not found, getPCBIDFromExtranet returned -1, and that value is
                // posted here as the pcb id.
                data.Add(new PostDataParam("data[Device][pcb_id]", pcbId));
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICE_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);

                // A lookup reply without a device element throws here. Swallowing it keeps
                // deviceId and equipmentNo at -1, so the save below creates a new device.
                try
                {
                    // If device with given pcbid was found on Extranet (no error thrown by device.Extranet lookup if device does not yet exist), update device
                    XmlNode deviceNode = xmlDoc.SelectSingleNode("/response/output/data/device");
                    deviceId = Convert.ToInt32(deviceNode.Attributes.GetNamedItem("id").Value);
                    equipmentNo = Convert.ToInt64(deviceNode.Attributes.GetNamedItem("equipment_no").Value);
                }
                catch (Exception)
                {
                    // If device with the given pcbid was not found on Extranet, create device with given _eqNo and pcbid
                }

                data.Clear();

                // Sending the found id turns the save into an update of that device instead of a
                // new record.
                if (deviceId > 0)
                {
                    extranetResponse.actions.Add("Update device (# " + deviceId.ToString() + ", equipment no " + _deviceInfo.p_EquipmentNr.ToString() + ", PCB id " + pcbId.ToString() + ")");
                    data.Add(new PostDataParam("data[Device][id]", deviceId));
                }
                else
                {
                    extranetResponse.actions.Add("Create device (equipment no " + _deviceInfo.p_EquipmentNr.ToString() + ", PCB id " + pcbId.ToString() + ")");
                }

                if ((equipmentNo == -1) || (equipmentNo == FACTORY_EQ_NO)) // Only set equipment no for new devices or devices still having the factory equipment no
                {
                    data.Add(new PostDataParam("data[Device][equipment_no]", _deviceInfo.p_EquipmentNr));
                }

                data.Add(new PostDataParam("data[Device][pcb_id]", pcbId));

                // The company is sent only when positive, so with 0 the field is left out of the
                // request entirely.
                if (_deviceInfo.p_ExtranetAssignedCompanyId > 0)
                {
                    data.Add(new PostDataParam("data[Device][assigned_company_id]", _deviceInfo.p_ExtranetAssignedCompanyId));
                }
                // Unlike the company, the PO id, PO no and comment are present in every save, sent
                // blank when they are unset.
                if (_deviceInfo.p_GARRALIAPoNo > 0)
                {
                    data.Add(new PostDataParam("data[Device][garralia_po_id]", _deviceInfo.p_GARRALIAPoNo));
                }
                else
                {
                    data.Add(new PostDataParam("data[Device][garralia_po_id]", string.Empty));
                }
                if ((_deviceInfo.p_PoNo!=null) && (_deviceInfo.p_PoNo.Length>0))
                {
                    data.Add(new PostDataParam("data[Device][po_no]", _deviceInfo.p_PoNo));
                }
                else
                {
                    data.Add(new PostDataParam("data[Device][po_no]", string.Empty));
                }
                if ((_deviceInfo.p_EquipmentComment != null) && (_deviceInfo.p_EquipmentComment.Length > 0))
                {
                    data.Add(new PostDataParam("data[Device][comment]", _deviceInfo.p_EquipmentComment));
                }
                else
                {
                    data.Add(new PostDataParam("data[Device][comment]", string.Empty));
                }
                // The demo flag is sent as 1 or 0.
                if (_deviceInfo.p_Demo)
                {
                    data.Add(new PostDataParam("data[Device][demo]", 1));
                }
                else
                {
                    data.Add(new PostDataParam("data[Device][demo]", 0));
                }
                // Modes are sent only when the array has entries; with a null or empty array
                // device_mode is not posted at all.
                if ((_deviceInfo.p_GARRALIA340Mode != null) && (_deviceInfo.p_GARRALIA340Mode.Length > 0))
                {
                    // format GARRALIA340 modes as JSON
                    string garralia340Mode = ConvertGARRALIA340ModeToJson(_deviceInfo.p_GARRALIA340Mode);
                    data.Add(new PostDataParam("data[Device][device_mode]", garralia340Mode));
                }

                // Undefined is the default and means no device_type_id is sent; any other value is
                // posted as its integer.
                if (_deviceType != GARRALIA.SharedClasses.Enums.DeviceType.Undefined)
                {
                    int deviceTypeToExtranet = (int)_deviceType;
                    data.Add(new PostDataParam("data[Device][device_type_id]", deviceTypeToExtranet));
                }

                // The save reply's status code has to be "OK"; otherwise its status message
                // becomes the exception text, for example the extranet's validation message.
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICE_CREATE, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                XmlNode deviceNode1 = xmlDoc.SelectSingleNode("/response/status");
                if (deviceNode1.Attributes.GetNamedItem("code").Value != "OK")
                {
                    throw new Exception(deviceNode1.Attributes.GetNamedItem("message").Value);
                }
                // Reads the saved device id from the reply; a reply without a device element also
                // ends in the catch.
                deviceId = Convert.ToInt32(xmlDoc.SelectSingleNode("/response/output/data/device").Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Builds a JSON object whose keys are option1, option2 and so on, with 1 or 0 values in
        /// array order. A comma follows every element whose position is below 16. For a 16-element
        /// array starting true, false, the output starts {"option1":1,"option2":0, and ends with
        /// "option16" and its value, followed by }.
        /// </summary>
        private string ConvertGARRALIA340ModeToJson(bool[] garralia340Mode)
        {
            string json = "{";
            int n_option = 1;
            foreach (bool option in garralia340Mode)
            {
                // true becomes 1 and false becomes 0.
                int optionNumber = option ? 1 : 0;
                string endOfJson = (n_option < 16) ? "," : string.Empty;   // Last element should not end with comma so the Json string can be parsed by PHP
                json += string.Format("\"option{0}\":{1}{2}", n_option, optionNumber, endOfJson);
                n_option++;
            }
            json += "}";

            return json;
        }

        /// <summary>
        /// Create Third Party Device.
        /// </summary>
        /// <param name="_thirdPartyDeviceInfo">third party device to create on the Extranet</param>
        /// <param name="_deviceType">Device Type</param>
        /// <returns> extranet response</returns>
        public ExtranetResponse CreateThirdPartyDevice(ThirdPartyDeviceInfo _thirdPartyDeviceInfo, GARRALIA.SharedClasses.Enums.DeviceType _deviceType = GARRALIA.SharedClasses.Enums.DeviceType.Undefined)
        {
            // Same lookup-then-save pattern as CreateDevice, but the third party device is found
            // by its own equipment no string, and no PCB lookup is made.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
                        
            int deviceId = -1;
            // Stays empty when the lookup finds nothing; the found device's equipment no is stored
            // here otherwise.
            string equipmentNo = string.Empty;
            ThirdPartyDeviceInfo deviceInfoOnExtranet = new ThirdPartyDeviceInfo();

            try
            {
                extranetResponse.actions.Add("Lookup third party device with equipment no: " + _thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr + " on GARRALIA Extranet.");

                // Lookup for third party device with equipment no on Extranet: update device if exists
                data.Clear();
                data.Add(new PostDataParam("data[ThirdPartyDevice][equipment_no]", _thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr));
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_THIRDPARTYDEVICE_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);

                // A missing third_party_device element throws here and is swallowed, which keeps
                // deviceId at -1 so that a new device is created.
                try
                {
                    // If third party device with given equipment no was found on Extranet, update device
                    XmlNode deviceNode = xmlDoc.SelectSingleNode("/response/output/data/third_party_device");
                    deviceId = Convert.ToInt32(deviceNode.Attributes.GetNamedItem("id").Value);
                    equipmentNo = deviceNode.Attributes.GetNamedItem("equipment_no").Value;
                }
                catch (Exception)
                {
                    // If third party device with the given equipment no was not found on Extranet, create device
                }

                data.Clear();

                // A positive id from the lookup makes the save an update of the existing record.
                if (deviceId > 0)
                {
                    extranetResponse.actions.Add("Update device (# " + deviceId.ToString() + ", equipment no " + _thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr + ")");
                    data.Add(new PostDataParam("data[ThirdPartyDevice][id]", deviceId));
                }
                else
                {
                    extranetResponse.actions.Add("Create device (equipment no " + _thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr + ")");
                }

                if ((equipmentNo != null) || (equipmentNo.Length > 0))
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][equipment_no]", _thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr));
                }

                // The company assignment is posted only for positive ids.
                if (_thirdPartyDeviceInfo.p_ExtranetAssignedCompanyId > 0)
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][assigned_company_id]", _thirdPartyDeviceInfo.p_ExtranetAssignedCompanyId));
                }
                // serial_id is sent only when a PCB serial id is present, while issue and the
                // three batch fields below are always sent.
                if ((_thirdPartyDeviceInfo.p_PcbSerialId != null) && (_thirdPartyDeviceInfo.p_PcbSerialId.Length > 0))
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][serial_id]", _thirdPartyDeviceInfo.p_PcbSerialId));
                }
                data.Add(new PostDataParam("data[ThirdPartyDevice][issue]", _thirdPartyDeviceInfo.p_PcbIssue));
                data.Add(new PostDataParam("data[ThirdPartyDevice][batch_year]", _thirdPartyDeviceInfo.p_BatchYear));
                data.Add(new PostDataParam("data[ThirdPartyDevice][batch_month]", _thirdPartyDeviceInfo.p_BatchMonth));
                data.Add(new PostDataParam("data[ThirdPartyDevice][batch_no]", _thirdPartyDeviceInfo.p_BatchNr));
                // The PO id, PO no and comment follow the same rule as in CreateDevice: always
                // present, blank when unset.
                if (_thirdPartyDeviceInfo.p_GARRALIAPoNo > 0)
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][garralia_po_id]", _thirdPartyDeviceInfo.p_GARRALIAPoNo));
                }
                else
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][garralia_po_id]", string.Empty));
                }
                if ((_thirdPartyDeviceInfo.p_PoNo != null) && (_thirdPartyDeviceInfo.p_PoNo.Length > 0))
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][po_no]", _thirdPartyDeviceInfo.p_PoNo));
                }
                else
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][po_no]", string.Empty));
                }
                if ((_thirdPartyDeviceInfo.p_EquipmentComment != null) && (_thirdPartyDeviceInfo.p_EquipmentComment.Length > 0))
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][comment]", _thirdPartyDeviceInfo.p_EquipmentComment));
                }
                else
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][comment]", string.Empty));
                }
                if (_thirdPartyDeviceInfo.p_Demo)
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][demo]", 1));
                }
                else
                {
                    data.Add(new PostDataParam("data[ThirdPartyDevice][demo]", 0));
                }
                // As in CreateDevice, Undefined leaves device_type_id out of the request.
                if (_deviceType != GARRALIA.SharedClasses.Enums.DeviceType.Undefined)
                {
                    int deviceTypeToExtranet = (int)_deviceType;
                    data.Add(new PostDataParam("data[ThirdPartyDevice][device_type_id]", deviceTypeToExtranet));
                }

                // The save reply has to carry status code "OK"; otherwise its message is thrown
                // and reported as NOK.
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_THIRDPARTYDEVICE_CREATE, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                XmlNode deviceNode1 = xmlDoc.SelectSingleNode("/response/status");
                if (deviceNode1.Attributes.GetNamedItem("code").Value != "OK")
                {
                    throw new Exception(deviceNode1.Attributes.GetNamedItem("message").Value);
                }
                deviceId = Convert.ToInt32(xmlDoc.SelectSingleNode("/response/output/data/third_party_device").Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Create Sensor.
        /// </summary>
        /// <returns>extranet response</returns>
        public ExtranetResponse CreateSensor(long _eqNo, string _pcbSerialId, int _assignedCompanyId, int _purchaseOrderIdGarralia, string _purchaseOrderNoCustomer, bool _demo, string _comment = null)
        {
            // Same flow as CreateDevice for sensors: resolve the PCB id, look the sensor up by it,
            // then send one save that updates (sensor id sent) or creates. objects stays empty.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            int sensorId = -1;
            long equipmentNo = -1;
            long pcbId = -1;
            SensorInfo sensorInfoOnExtranet = new SensorInfo();

            try
            {
                extranetResponse.actions.Add("Lookup sensor with PCB Serial id " + _pcbSerialId + " on GARRALIA Extranet.");

                // Get pcb id on Extranet by PcbSerialId
                pcbId = getPCBIDFromExtranet(_pcbSerialId);

                // Lookup for sensor with pcbId on Extranet: update sensor if exists
                data.Clear();
                // A PCB that could not be found is posted here as pcb id -1.
                data.Add(new PostDataParam("data[Sensor][pcb_id]", pcbId));
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SENSOR_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);

                // Without a sensor element the lookup throws here; the throw is swallowed, so
                // sensorId stays -1 and a new sensor is created.
                try
                {
                    // If sensor with given pcbid was found on Extranet (no error thrown by sensor.Extranet lookup if sensor does not yet exist), update sensor
                    XmlNode sensorNode = xmlDoc.SelectSingleNode("/response/output/data/sensor");
                    sensorId = Convert.ToInt32(sensorNode.Attributes.GetNamedItem("id").Value);
                    equipmentNo = Convert.ToInt64(sensorNode.Attributes.GetNamedItem("equipment_no").Value);
                }
                catch (Exception)
                {
                    // If sensor with the given pcbid was not found on Extranet, create sensor with given _eqNo and pcbid
                }

                data.Clear();

                // An existing sensor is updated by sending its id with the save.
                if (sensorId > 0)
                {
                    extranetResponse.actions.Add("Update sensor (# " + sensorId.ToString() + ", equipment no " + _eqNo.ToString() + ", PCB id " + pcbId.ToString() + ")");
                    data.Add(new PostDataParam("data[Sensor][id]", sensorId));
                }
                else
                {
                    extranetResponse.actions.Add("Create sensor (equipment no " + _eqNo.ToString() + ", PCB id " + pcbId.ToString() + ")");
                }

                // Unlike CreateDevice, there is no factory-number exception here: an existing
                // sensor never gets a new equipment no.
                if (equipmentNo == -1) // Only add equipment no for newly created sensors
                {
                    data.Add(new PostDataParam("data[Sensor][equipment_no]", _eqNo));
                }
                data.Add(new PostDataParam("data[Sensor][pcb_id]", pcbId));

                // The company is posted only when positive.
                if (_assignedCompanyId > 0)
                {
                    data.Add(new PostDataParam("data[Sensor][assigned_company_id]", _assignedCompanyId));
                }
                if (_purchaseOrderIdGarralia > 0)
                {
                    data.Add(new PostDataParam("data[Sensor][garralia_po_id]", _purchaseOrderIdGarralia));
                }
                else
                {
                    data.Add(new PostDataParam("data[Sensor][garralia_po_id]", string.Empty));
                }
                // A null or empty customer PO number is sent as an empty string.
                if ((_purchaseOrderNoCustomer!=null) && (_purchaseOrderNoCustomer.Length>0))
                {
                    data.Add(new PostDataParam("data[Sensor][po_no]", _purchaseOrderNoCustomer));
                }
                else
                {
                    data.Add(new PostDataParam("data[Sensor][po_no]", string.Empty));
                }
                if ((_comment != null) && (_comment.Length > 0))
                {
                    data.Add(new PostDataParam("data[Sensor][comment]", _comment));
                }
                else
                {
                    data.Add(new PostDataParam("data[Sensor][comment]", string.Empty));
                }
                // The demo flag is sent as 1 or 0.
                if (_demo)
                {
                    data.Add(new PostDataParam("data[Sensor][demo]", 1));
                }
                else
                {
                    data.Add(new PostDataParam("data[Sensor][demo]", 0));
                }

                // The save reply has to report status code "OK"; otherwise its message becomes the
                // failure text.
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SENSOR_CREATE, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                XmlNode sensorNode1 = xmlDoc.SelectSingleNode("/response/status");
                if (sensorNode1.Attributes.GetNamedItem("code").Value != "OK")
                {
                    throw new Exception(sensorNode1.Attributes.GetNamedItem("message").Value);
                }
                sensorId = Convert.ToInt32(xmlDoc.SelectSingleNode("/response/output/data/sensor").Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Update License.
        /// </summary>
        /// <param name="_licenseOption">see strings in Enums.Converters.{licensetypetostring}</param>
        /// <returns>extranet response</returns>
        public ExtranetResponse UpdateLicense(int _licenseId, string _licenseOption, int _modifiedContactId)
        {
            // Posts only the fields that are set. With a licence id of 0 or less the parameter
            // list stays empty, and the option and modifier are only ever sent together with an
            // id.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                data.Clear();
                if (_licenseId > 0)
                {
                    data.Add(new PostDataParam("data[License][id]", _licenseId));
                    if ((_licenseOption!=null) && (_licenseOption.Length>0))
                    {
                        // The option is already a string; it is sent only when non-empty.
                        data.Add(new PostDataParam("data[License][license_option]", _licenseOption.ToString()));
                    }
                    if (_modifiedContactId > 0)
                    {
                        data.Add(new PostDataParam("data[License][modified_by]", _modifiedContactId));
                    }
                }

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_LICENSE_SAVE, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                XmlNode licenseNode = xmlDoc.SelectSingleNode("/response/status");
                // Any status code other than "OK" throws with the extranet's message, which ends
                // up in the result's message.
                if (licenseNode.Attributes.GetNamedItem("code").Value != "OK")
                {
                    throw new Exception(licenseNode.Attributes.GetNamedItem("message").Value);
                }
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Get PCB ID from Extranet
        /// </summary>
        /// <returns>pcb id</returns>
        public long getPCBIDFromExtranet(string _pcbSerialID)
        {
            // Returns the PCB id from a successful LookupPcb, or -1 when the lookup status is not
            // OK. The reason for a failure, such as a network error or an unknown serial, is not
            // passed on.
            ExtranetResponse pcbResponse = new ExtranetResponse();
            EquipmentInfo deviceInfo = new EquipmentInfo();
            long pcbId = -1;

            pcbResponse = LookupPcb(_pcbSerialID);
            if (pcbResponse.status == ExtranetResponse.Status.OK)
            {
                // After an OK lookup, LookupPcb has added its single EquipmentInfo, so index 0 is
                // that object.
                pcbId = ((EquipmentInfo)pcbResponse.objects[0]).p_PcbId;
            }

            return pcbId;
        }

        public ExtranetResponse LookupPcb(string _pcbSerialId)
        {
            // Posts the serial id and copies the pcb element's attributes into one EquipmentInfo,
            // which is the only object added to the response.
            ExtranetResponse extranetResponse = new ExtranetResponse();

            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode pcbNode;

            EquipmentInfo equipmentInfo = new EquipmentInfo();

            try
            {
                extranetResponse.actions.Add("Lookup pcb with serial id " + _pcbSerialId + " on GARRALIA Extranet.");

                data.Clear();
                data.Add(new PostDataParam("data[Pcb][pcb_serial_id]", _pcbSerialId));
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_PCB_LOOKUP, data);
                pcbNode = xmlDoc.SelectSingleNode("/response/output/data/pcb");
                extranetResponse.xmlDocs.Add(xmlDoc);

                data.Clear();
                // Both a missing pcb element and a missing id attribute count as "not found".
                if ((pcbNode == null) || (pcbNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No PCB was found with PCB Serial ID " + _pcbSerialId + " on GARRALIA Extranet."));
                }

                // Every attribute below has to be present, and the converted ones have to be
                // numeric. A missing or non-numeric attribute throws, and the response becomes NOK
                // with no object.
                equipmentInfo.p_PcbId = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("id").Value);
                equipmentInfo.p_PcbSerialId = pcbNode.Attributes.GetNamedItem("pcb_serial_id").Value;
                equipmentInfo.p_PcbNr = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("pcb_no").Value);
                equipmentInfo.p_PcbIssue = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("issue").Value);
                equipmentInfo.p_BatchNr = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("batch_no").Value);
                equipmentInfo.p_BatchYear = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("batch_year").Value);
                equipmentInfo.p_BatchMonth = Convert.ToInt32(pcbNode.Attributes.GetNamedItem("batch_month").Value);
                equipmentInfo.p_PcbComment = pcbNode.Attributes.GetNamedItem("comment").Value;
                extranetResponse.objects.Add(equipmentInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Lookup device by Pcb id
        /// </summary>
        /// <param name="_pcbSerialId"></param>
        /// <returns> Extranet response object containing device</returns>
        public ExtranetResponse LookupDevice(long _eqNo, string _pcbSerialId)
        {
            // Three steps: the PCB id comes from the serial, the device is found by PCB id, and
            // the device's equipment no has to equal the one passed in. Only then is the device
            // info loaded and added.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode deviceNode;
            long equipmentNo = -1;

            GARRALIADeviceInfo deviceInfo = new GARRALIADeviceInfo();

            try
            {
                extranetResponse.actions.Add("Lookup device with PCB Serial id " + _pcbSerialId + " on GARRALIA Extranet. Current equipment no: " + _eqNo.ToString() + ". ");

                data.Clear();

                // A failed PCB lookup leaves -1 here, and that value is posted as the pcb id.
                deviceInfo.p_PcbId = getPCBIDFromExtranet(_pcbSerialId);
                data.Add(new PostDataParam("data[Device][pcb_id]", deviceInfo.p_PcbId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICE_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                deviceNode = xmlDoc.SelectSingleNode("/response/output/data/device");

                if ((deviceNode == null) || (deviceNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No device was found with PCB Serial ID " + _pcbSerialId + " on GARRALIA Extranet."));
                }

                equipmentNo = Convert.ToInt64(deviceNode.Attributes.GetNamedItem("equipment_no").Value);
                // Called with 1234 while the extranet stores 5678, this gives NOK with a message
                // that names 5678.
                if (_eqNo != equipmentNo)
                {
                    throw (new Exception("A device was found with PCB Serial ID " + _pcbSerialId + " on GARRALIA Extranet, but the equipment no (" + equipmentNo.ToString() + ") does not match."));
                }
                // LoadFromExtranetXml receives the whole reply document rather than the device
                // node.
                deviceInfo.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(deviceInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Lookup device by Extranet Device No
        /// </summary>
        /// <param name="_deviceId"></param>
        /// <returns> Extranet response object containing device</returns>
        public ExtranetResponse LookupDevice(int _deviceId)
        {
            // Direct lookup by extranet device id. Unlike the other overload, no equipment no
            // check is done.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode deviceNode;

            GARRALIADeviceInfo deviceInfo = new GARRALIADeviceInfo();

            try
            {
                extranetResponse.actions.Add("Lookup device with ID " + _deviceId.ToString() + " on GARRALIA Extranet.");

                data.Clear();

                data.Add(new PostDataParam("data[Device][id]", _deviceId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICE_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                // The same not-found rule as the other lookups applies: the element and its id
                // attribute both have to be present.
                deviceNode = xmlDoc.SelectSingleNode("/response/output/data/device");

                if ((deviceNode == null) || (deviceNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No device was found with ID " + _deviceId.ToString() + " on GARRALIA Extranet."));
                }

                deviceInfo.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(deviceInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Lookup Third Party device by equipment no
        /// </summary>
        /// <param name="_thirdPartyEqNo"></param>
        /// <returns> Extranet response object containing device</returns>
        public ExtranetResponse LookupThirdPartyDevice(string _thirdPartyEqNo)
        {
            // Lookup by equipment no string, with the returned equipment no required to match the
            // one passed in.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode deviceNode;
            string equipmentNo = string.Empty;

            ThirdPartyDeviceInfo deviceInfo = new ThirdPartyDeviceInfo();

            try
            {
                extranetResponse.actions.Add("Lookup third party device with equipment no: " + _thirdPartyEqNo + " on GARRALIA Extranet.");

                data.Clear();

                data.Add(new PostDataParam("data[ThirdPartyDevice][equipment_no]", _thirdPartyEqNo));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_THIRDPARTYDEVICE_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                deviceNode = xmlDoc.SelectSingleNode("/response/output/data/third_party_device");

                if ((deviceNode == null) || (deviceNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No device was found with equipment no: " + _thirdPartyEqNo + " on GARRALIA Extranet."));
                }
                equipmentNo = deviceNode.Attributes.GetNamedItem("equipment_no").Value;
                // Compared with ordinal string equality, so differences in case or whitespace
                // count as a mismatch.
                if (_thirdPartyEqNo != equipmentNo)
                {
                    throw (new Exception("A device was found with " + _thirdPartyEqNo + " on GARRALIA Extranet, but the equipment no (" + equipmentNo + ") does not match."));
                }
                deviceInfo.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(deviceInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Lookup Third Party device by Extranet Device No
        /// </summary>
        /// <param name="_thirdPartyDeviceId"></param>
        /// <returns> Extranet response object containing device</returns>
        public ExtranetResponse LookupThirdPartyDevice(int _thirdPartyDeviceId)
        {
            // Lookup by extranet third party device id, without an equipment no check.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode deviceNode;

            ThirdPartyDeviceInfo deviceInfo = new ThirdPartyDeviceInfo();

            try
            {
                extranetResponse.actions.Add("Lookup device with ID " + _thirdPartyDeviceId.ToString() + " on GARRALIA Extranet.");

                data.Clear();

                data.Add(new PostDataParam("data[ThirdPartyDevice][id]", _thirdPartyDeviceId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_THIRDPARTYDEVICE_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                deviceNode = xmlDoc.SelectSingleNode("/response/output/data/third_party_device");

                if ((deviceNode == null) || (deviceNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No third party device was found with ID " + _thirdPartyDeviceId.ToString() + " on GARRALIA Extranet."));
                }

                deviceInfo.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(deviceInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Same three-step check as LookupDevice(long, string), applied to sensors: PCB id from
        /// serial, sensor by PCB id, then an equipment no match.
        /// </summary>
        public ExtranetResponse LookupSensor(long eqNo, string pcbSerialId)
        {
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode sensorNode;
            long equipmentNo = -1;

            SensorInfo sensorInfo = new SensorInfo();

            try
            {
                extranetResponse.actions.Add("Lookup sensor with PCB Serial id " + pcbSerialId + " on GARRALIA Extranet. Current equipment no: " + eqNo.ToString() + ". ");

                data.Clear();

                // The resolved PCB id, possibly -1, is stored on the returned SensorInfo before
                // the sensor lookup is made.
                sensorInfo.p_PcbId = getPCBIDFromExtranet(pcbSerialId);
                data.Add(new PostDataParam("data[Sensor][pcb_id]", sensorInfo.p_PcbId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SENSOR_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                sensorNode = xmlDoc.SelectSingleNode("/response/output/data/sensor");

                if ((sensorNode == null) || (sensorNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No sensor was found with PCB Serial ID " + pcbSerialId + " on GARRALIA Extranet."));
                }

                equipmentNo = Convert.ToInt64(sensorNode.Attributes.GetNamedItem("equipment_no").Value);
                // A sensor found under the PCB but carrying another equipment no gives NOK, and no
                // object is added.
                if (eqNo != equipmentNo)
                {
                    throw (new Exception("A sensor was found with PCB Serial ID " + pcbSerialId + " on GARRALIA Extranet, but the equipment no (" + equipmentNo.ToString() + ") does not match."));
                }
                sensorInfo.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(sensorInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// Lookup sensor by Extranet sensor id
        /// </summary>
        /// <param name="sensorId"></param>
        /// <returns> Extranet response object containing sensor</returns>
        public ExtranetResponse LookupSensor(int sensorId)
        {
            // Direct lookup by extranet sensor id, without any equipment no check.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode sensorNode;

            SensorInfo sensorInfo = new SensorInfo();

            try
            {
                extranetResponse.actions.Add("Lookup sensor with ID " + sensorId.ToString() + " on GARRALIA Extranet.");

                data.Clear();

                data.Add(new PostDataParam("data[Sensor][id]", sensorId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SENSOR_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);
                sensorNode = xmlDoc.SelectSingleNode("/response/output/data/sensor");

                if ((sensorNode == null) || (sensorNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No sensor was found with ID " + sensorId.ToString() + " on GARRALIA Extranet."));
                }

                sensorInfo.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(sensorInfo);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        /// <summary>
        /// With true, this asks for the logged-on user's own profile by posting
        /// param[my_profile]=1. With false, no parameters are sent. The reply goes straight to
        /// ExtranetContact without a not-found check here.
        /// </summary>
        public ExtranetResponse LookupContact(bool _ofLoggedOnUser)
        {
            ExtranetResponse extranetResponse = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            ExtranetContact extranetContact = new ExtranetContact();

            try
            {
                extranetResponse.actions.Add("Lookup contact on GARRALIA Extranet.");

                data.Clear();
                if (_ofLoggedOnUser == true)
                {
                    data.Add(new PostDataParam("param[my_profile]", 1));
                }
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_CONTACT_LOOKUP, data);
                extranetResponse.xmlDocs.Add(xmlDoc);

                extranetContact.LoadFromExtranetXml(xmlDoc);
                extranetResponse.objects.Add(extranetContact);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }

        public Result LookupLicense(int _licenseSerialNo)
        {
            // Only checks that the licence exists. On success the result holds the reply in
            // responses, with no parsed object and no id.
            Result licenseResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            try
            {
                licenseResult.actions.Add("Lookup license with License Serial No " + _licenseSerialNo.ToString() + " on GARRALIA Extranet.");

                data.Clear();
                data.Add(new PostDataParam("data[License][serial_no]", _licenseSerialNo));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_LICENSE_LOOKUP, data);
                licenseResult.responses.Add(xmlDoc);

                licenseNode = xmlDoc.SelectSingleNode("/response/output/data/license");

                // Not found means either no license element or no id attribute on it.
                if ((licenseNode == null) || (licenseNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No license was found with License Serial No " + _licenseSerialNo.ToString() + " on GARRALIA Extranet."));
                }
            }
            catch (Exception ex)
            {
                licenseResult.status = Result.ResultStatus.NOK;
                licenseResult.message = ex.Message + " " + licenseResult.message;
            }

            return licenseResult;
        }

        /// <summary>
        /// Lookup Sinutest device by Extranet Sinutest (pcb) ID
        /// </summary>
        /// <param name="_sinutestPcbId"></param>
        /// <returns>result</returns>
        public Result LookupSinutestById(long _sinutestPcbId)
        {
            // Existence check for a Sinutest by PCB id. The reply is the only output, and no id is
            // extracted.
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            try
            {
                extranetResult.actions.Add("Lookup Sinutest device with PCB ID " + _sinutestPcbId.ToString() + " on GARRALIA Extranet. ");

                data.Clear();

                data.Add(new PostDataParam("data[Sinutest][pcb_id]", _sinutestPcbId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SINUTEST_LOOKUP, data);
                extranetResult.responses.Add(xmlDoc);

                licenseNode = xmlDoc.SelectSingleNode("/response/output/data/sinutest");

                if ((licenseNode == null) || (licenseNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No Sinutest device was found with PCB ID " + _sinutestPcbId.ToString() + " on GARRALIA Extranet."));
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Lookup Multimeter device by Extranet Multimeter ID
        /// </summary>
        /// <param name="_multimeterId"></param>
        /// <returns>result</returns>
        public Result LookupMultimeterById(int _multimeterId)
        {
            // Existence check for a multimeter by extranet id; only the reply is returned.
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            try
            {
                extranetResult.actions.Add("Lookup Multimeter device with ID " + _multimeterId.ToString() + " on GARRALIA Extranet. ");

                data.Clear();

                data.Add(new PostDataParam("data[Multimeter][id]", _multimeterId));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_MULTIMETER_LOOKUP, data);
                extranetResult.responses.Add(xmlDoc);

                licenseNode = xmlDoc.SelectSingleNode("/response/output/data/multimeter");

                if ((licenseNode == null) || (licenseNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No Multimeter device was found with ID " + _multimeterId.ToString() + " on GARRALIA Extranet."));
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Lookup Multimeter device by Equipment NO
        /// </summary>
        /// <param name="_multimeterEqNo">measuring device equipment no.</param>
        /// <returns>result</returns>
        public ExtranetResponse LookupMultimeterByEqNo(int _multimeterEqNo)
        {
            // Looks a multimeter up by its "no" field and requires the returned "no" to equal the
            // requested one before the multimeter is loaded.
            ExtranetResponse extranetResult = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            MeasuringDevice multimeter = new MeasuringDevice(MeasuringDeviceType.Multimeter);

            long equipmentNo = -1;
            int multimeterId = -1;

            try
            {
                extranetResult.actions.Add("Lookup Multimeter device with equipment number " + _multimeterEqNo.ToString() + " on GARRALIA Extranet. ");

                data.Add(new PostDataParam("data[Multimeter][no]", _multimeterEqNo));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_MULTIMETER_LOOKUP, data);
                extranetResult.xmlDocs.Add(xmlDoc);

                licenseNode = xmlDoc.SelectSingleNode("/response/output/data/multimeter");

                if ((licenseNode == null) || (licenseNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No Multimeter device was found with equipment number" + _multimeterEqNo.ToString() + " on GARRALIA Extranet."));
                }

                // Both values are read only for the comparison and the mismatch message; a
                // non-numeric attribute throws and gives NOK.
                equipmentNo = Convert.ToInt64(licenseNode.Attributes.GetNamedItem("no").Value);
                multimeterId = Convert.ToInt32(licenseNode.Attributes.GetNamedItem("id").Value);

                if (_multimeterEqNo != equipmentNo)
                {
                    throw (new Exception($"A multimeter was found with ID {multimeterId} on GARRALIA Extranet, but the equipment no ({equipmentNo}) does not match"));
                }
                // The whole reply document is passed to the measuring device loader.
                multimeter.LoadFromExtranetXml(xmlDoc);
                extranetResult.objects.Add(multimeter);
            }
            catch (Exception ex)
            {
                extranetResult.status = ExtranetResponse.Status.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Get all Multimeter devices
        /// </summary>
        /// <returns>list of multimeters</returns>
        public ExtranetResponse GetMultimeters()
        {
            // An empty parameter list asks the multimeter endpoint without any filter. Every child
            // of the data element becomes one MeasuringDevice, so a data element with no children
            // gives a response without objects and without an error.
            ExtranetResponse extranetResult = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            try
            {
                extranetResult.actions.Add("Get Multimeters on GARRALIA Extranet. ");

                data.Clear();

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_MULTIMETER_LOOKUP, data);
                extranetResult.xmlDocs.Add(xmlDoc);
                licenseNode = xmlDoc.SelectSingleNode("/response/output/data");

                if (licenseNode == null)
                {
                    throw (new Exception("No Multimeter device was found on GARRALIA Extranet."));
                }

                // Each child node is parsed on its own with LoadFromExtranetXmlNode rather than
                // from the whole document.
                foreach (XmlNode multimeterNode in licenseNode.ChildNodes)
                {
                    MeasuringDevice multimeter = new MeasuringDevice(MeasuringDeviceType.Multimeter);
                    multimeter.LoadFromExtranetXmlNode(multimeterNode);
                    extranetResult.objects.Add(multimeter);
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = ExtranetResponse.Status.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Same as GetMultimeters, but the request is filtered by measuring device type id, and
        /// each object is created with the requested type.
        /// </summary>
        public ExtranetResponse GetMeasuringDevices(MeasuringDeviceType _measuringDeviceType)
        {
            ExtranetResponse extranetResult = new ExtranetResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            try
            {
                extranetResult.actions.Add("Get Measuring devices on GARRALIA Extranet. ");

                data.Clear();
                // The type enum is posted as its integer value.
                data.Add(new PostDataParam("data[MeasuringDevice][measuring_device_type_id]", (int)_measuringDeviceType));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_MEASURING_DEVICE_LOOKUP, data);
                extranetResult.xmlDocs.Add(xmlDoc);
                licenseNode = xmlDoc.SelectSingleNode("/response/output/data");

                if (licenseNode == null)
                {
                    throw (new Exception("No Measuring device was found on GARRALIA Extranet."));
                }

                foreach (XmlNode multimeterNode in licenseNode.ChildNodes)
                {
                    MeasuringDevice measuringDevice = new MeasuringDevice(_measuringDeviceType);
                    measuringDevice.LoadFromExtranetXmlNode(multimeterNode);
                    extranetResult.objects.Add(measuringDevice);
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = ExtranetResponse.Status.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Lookup Probe
        /// </summary>
        /// <param name="_probeEqNo"></param>
        /// <returns>result</returns>
        public Result LookupProbe(int _probeEqNo)
        {
            // Existence check for a test probe by equipment no; the reply is the only output.
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode licenseNode;

            try
            {
                extranetResult.actions.Add("Lookup Test Probe with Equipment No " + _probeEqNo.ToString() + " on GARRALIA Extranet. ");

                data.Clear();

                data.Add(new PostDataParam("data[Probe][equipment_no]", _probeEqNo));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_PROBE_LOOKUP, data);
                extranetResult.responses.Add(xmlDoc);

                licenseNode = xmlDoc.SelectSingleNode("/response/output/data/probe");

                if ((licenseNode == null) || (licenseNode.Attributes.GetNamedItem("id") == null))
                {
                    throw (new Exception("No Probe was found with Equipment No " + _probeEqNo.ToString() + " on GARRALIA Extranet."));
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Creates a Sinutest calibration record. newId receives the new record's id.
        /// </summary>
        public Result CreateSinutestCalibration(int _sinutestId, int _multimeterId, DateTime _startDate, DateTime _endDate, string _comment)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create calibration for sinutest # " + _sinutestId.ToString());

                data.Clear();
                data.Add(new PostDataParam("data[SinutestCalibration][sinutest_id]", _sinutestId));
                data.Add(new PostDataParam("data[SinutestCalibration][multimeter_id]", _multimeterId));
                // The "yyyy-MM-dd" format zero-pads month and day, unlike the manual date
                // formatting used for keys and third party calibrations.
                data.Add(new PostDataParam("data[SinutestCalibration][start_date]", _startDate.ToString("yyyy-MM-dd")));
                data.Add(new PostDataParam("data[SinutestCalibration][end_date]", _endDate.ToString("yyyy-MM-dd")));
                data.Add(new PostDataParam("data[SinutestCalibration][comment]", _comment));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SINUTESTCALIBRATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/sinutest_calibration");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Creates a sensor calibration record for a PCB, sending the sensor, multimeter and
        /// measuring device ids only when they are positive. The returned newId is a
        /// sensor_calibration id, which is the kind of id CreateSensorVerificationValue posts from
        /// p_SessionId.
        /// </summary>
        public Result CreateSensorVerification(VerificationDataSensor _vds)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create verification for sensor # " + _vds.p_SensorId.ToString());

                data.Clear();
                data.Add(new PostDataParam("data[SensorCalibration][pcb_id]", _vds.p_PcbId));
                if (_vds.p_SensorId > 0)
                {
                    data.Add(new PostDataParam("data[SensorCalibration][sensor_id]", _vds.p_SensorId));
                }
                if (_vds.p_MultimeterId > 0)
                {
                    data.Add(new PostDataParam("data[SensorCalibration][multimeter_id]", _vds.p_MultimeterId));
                }
                if (_vds.p_MeasuringDeviceId > 0)
                {
                    data.Add(new PostDataParam("data[SensorCalibration][measuring_device_id]", _vds.p_MeasuringDeviceId));
                }
                // The verification status is sent as 1 or 0.
                data.Add(new PostDataParam("data[SensorCalibration][verification_status]", _vds.p_VerificationStatus ? 1 : 0));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SENSORCALIBRATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/sensor_calibration");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Adds one measured row to a sensor calibration. All three numbers use the invariant
        /// culture, so a value of 0.5 is sent as "0.5" even where the system culture uses a decimal
        /// comma.
        /// </summary>
        public Result CreateSensorVerificationValue(VerificationDataSensor _vdc)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create sensor calibration & verification value");

                data.Clear();
                data.Add(new PostDataParam("data[SensorCalibrationVerification][sensor_calibration_id]", _vdc.p_SessionId));
                data.Add(new PostDataParam("data[SensorCalibrationVerification][background_noise]", _vdc.p_BackgroundNoise.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[SensorCalibrationVerification][measured_signal]", _vdc.p_MeasSignalInput.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[SensorCalibrationVerification][heterodyned_frequency]", _vdc.p_HeterodynedResFrequency.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_SENSORCALIBRATIONVERIFICATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/sensor_calibration_verification");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Opens a device calibration session. The PCB id and four statuses are always sent; the
        /// other ids only when positive. The returned newId is the device_calibration id that the
        /// value, verification and functional test methods post as device_calibration_id.
        /// </summary>
        public Result CreateDeviceCalibration(CalibrationSession _cs)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create calibration for device # " + _cs.p_deviceId.ToString());

                data.Clear();
                data.Add(new PostDataParam("data[DeviceCalibration][pcb_id]", _cs.p_pcbId));
                if (_cs.p_deviceId > 0)
                {
                    data.Add(new PostDataParam("data[DeviceCalibration][device_id]", _cs.p_deviceId));
                }
                if (_cs.p_sinutestId > 0)
                {
                    data.Add(new PostDataParam("data[DeviceCalibration][sinutest_id]", _cs.p_sinutestId));
                }
                if (_cs.p_probeId > 0)
                {
                    data.Add(new PostDataParam("data[DeviceCalibration][probe_id]", _cs.p_probeId));
                }
                if (_cs.p_deviceQCId > 0)
                {
                    data.Add(new PostDataParam("data[DeviceCalibration][device_qc_id]", _cs.p_deviceQCId));
                }
                // The statuses are posted as they are, without conversion.
                data.Add(new PostDataParam("data[DeviceCalibration][verification_pre_status]", _cs.p_verificationPreStatus));
                data.Add(new PostDataParam("data[DeviceCalibration][calibration_status]", _cs.p_calibrationStatus));
                data.Add(new PostDataParam("data[DeviceCalibration][verification_post_status]", _cs.p_verificationPostStatus));
                data.Add(new PostDataParam("data[DeviceCalibration][functionaltest_status]", _cs.p_functionaltestStatus));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICECALIBRATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/device_calibration");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Creates a calibration for a third party device. The device and measuring device ids are
        /// sent only when positive, and newId receives the created record's id.
        /// </summary>
        public Result CreateThirdPartyDeviceCalibration(CalibrationSession _cs)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create calibration for third party device # " + _cs.p_deviceId.ToString());

                data.Clear();
                if (_cs.p_deviceId > 0)
                {
                    data.Add(new PostDataParam("data[ThirdPartyDeviceCalibration][third_party_device_id]", _cs.p_deviceId));
                }
                if (_cs.p_measuringDeviceId > 0)
                {
                    data.Add(new PostDataParam("data[ThirdPartyDeviceCalibration][measuring_device_id]", _cs.p_measuringDeviceId));
                }
                data.Add(new PostDataParam("data[ThirdPartyDeviceCalibration][calibration_status]", _cs.p_calibrationStatus));
                // The end date comes from the next calibration date and the start date from the
                // last one.
                DateTime calibEndDate = _cs.p_nextCalibration;
                // Both dates are written as year, month and day without zero padding, for example
                // month 3 and day 7 as "-3-7" after the year.
                data.Add(new PostDataParam("data[ThirdPartyDeviceCalibration][calibration_start]", _cs.p_lastCalibration.Date.Year.ToString() + "-" + _cs.p_lastCalibration.Date.Month.ToString() + "-" + _cs.p_lastCalibration.Date.Day.ToString()));
                data.Add(new PostDataParam("data[ThirdPartyDeviceCalibration][calibration_end]", calibEndDate.Date.Year.ToString() + "-" + calibEndDate.Date.Month.ToString() + "-" + calibEndDate.Date.Day.ToString()));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_THIRDPARTYDEVICECALIBRATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/third_party_device_calibration");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Posting p_id makes this a save of the existing device_calibration record. The
        /// verification and calibration gain values are included, and newId is read from the reply
        /// as it is on creation.
        /// </summary>
        public Result UpdateDeviceCalibrationStatusCalib(CalibrationSession _cs)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Update calibration status ");

                // use en-US culture that corresponds to point decimal separator
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                // The culture set just above is not restored, so the calling thread keeps
                // formatting with en-US after this method returns.
                data.Clear();
                data.Add(new PostDataParam("data[DeviceCalibration][id]", _cs.p_id));
                data.Add(new PostDataParam("data[DeviceCalibration][verification_pre_status]", _cs.p_verificationPreStatus));
                data.Add(new PostDataParam("data[DeviceCalibration][verification_vgnd_0db]", General.toDbFloat(_cs.p_verification_vgnd_0db)));
                data.Add(new PostDataParam("data[DeviceCalibration][calibration_status]", _cs.p_calibrationStatus));
                data.Add(new PostDataParam("data[DeviceCalibration][calibration_vgnd_0db]", General.toDbFloat(_cs.p_calibration_vgnd_0db)));
                data.Add(new PostDataParam("data[DeviceCalibration][verification_post_status]", _cs.p_verificationPostStatus));
                data.Add(new PostDataParam("data[DeviceCalibration][functionaltest_status]", _cs.p_functionaltestStatus));
                             
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICECALIBRATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/device_calibration");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Saves one calibration value row, tied to a session through p_sessionId. Frequencies and
        /// signal type are posted as they are; every gain, the two pots and the mixer pass through
        /// General.toDbFloat.
        /// </summary>
        public Result CreateDeviceCalibrationValue(CalibrationData _cd)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create calibration value ");

                // use en-US culture that corresponds to point decimal separator
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                // As in the status update, the en-US culture set above stays on the calling thread
                // after the call.
                data.Clear();
                data.Add(new PostDataParam("data[DeviceCalibrationValue][device_calibration_id]", _cd.p_sessionId));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][upper_frequency]", _cd.p_upperFrequency));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][lower_frequency]", _cd.p_lowerFrequency));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][signal_type]", _cd.p_signalType));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage1ch1_0db]", General.toDbFloat(_cd.p_stage1Ch1Amp0dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage1ch1_30db]", General.toDbFloat(_cd.p_stage1Ch1Amp30dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage1ch2_0db]", General.toDbFloat(_cd.p_stage1Ch2Amp0dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage1ch2_30db]", General.toDbFloat(_cd.p_stage1Ch2Amp30dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage1ch3_0db]", General.toDbFloat(_cd.p_stage1Ch3Amp0dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage1ch3_30db]", General.toDbFloat(_cd.p_stage1Ch3Amp30dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage2_0db]", General.toDbFloat(_cd.p_stage2Amp0dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage2_10db]", General.toDbFloat(_cd.p_stage2Amp10dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage2_20db]", General.toDbFloat(_cd.p_stage2Amp20dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage2_30db]", General.toDbFloat(_cd.p_stage2Amp30dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage3_0db]", General.toDbFloat(_cd.p_stage3Amp0dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage3_10db]", General.toDbFloat(_cd.p_stage3Amp10dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage3_20db]", General.toDbFloat(_cd.p_stage3Amp20dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][stage3_30db]", General.toDbFloat(_cd.p_stage3Amp30dB)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][pot1]", General.toDbFloat(_cd.p_pot1)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][pot2]", General.toDbFloat(_cd.p_pot2)));
                data.Add(new PostDataParam("data[DeviceCalibrationValue][mixer]", General.toDbFloat(_cd.p_mixer)));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICECALIBRATIONVALUE_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/device_calibration_value");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Saves one verification row for a session. This method switches the thread to the
        /// invariant culture, where the two methods above use en-US; both use a point as decimal
        /// separator.
        /// </summary>
        public Result CreateDeviceCalibrationVerification(VerificationData _vd)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create calibration verification ");

                // use invariant culture that corresponds to point decimal separator
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

                data.Clear();
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][device_calibration_id]", _vd.m_sessionId));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][upper_frequency]", _vd.m_inputFreqTop));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][lower_frequency]", _vd.m_inputFreqDown));
                // General.toInt converts the final-verification flag to an integer before it is
                // posted.
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][final_verification]", General.toInt(_vd.m_finalVerification)));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][input_channel]", _vd.m_inputChannel));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][input_level]", _vd.m_inputLevel));
                // The ten output levels are posted as they are, from 0 dB to 90 dB in steps of 10.
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_0db]", _vd.m_output0dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_10db]", _vd.m_output10dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_20db]", _vd.m_output20dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_30db]", _vd.m_output30dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_40db]", _vd.m_output40dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_50db]", _vd.m_output50dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_60db]", _vd.m_output60dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_70db]", _vd.m_output70dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_80db]", _vd.m_output80dB));
                data.Add(new PostDataParam("data[DeviceCalibrationVerification][output_90db]", _vd.m_output90dB));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICECALIBRATIONVERIFICATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/device_calibration_verification");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Every numeric field except the session id is formatted explicitly with the invariant
        /// culture, so this method does not depend on the thread culture.
        /// </summary>
        public Result CreateCheckerCalibrationVerification(VerificationDataChecker _vdc)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create checker calibration verification ");

                data.Clear();
                data.Add(new PostDataParam("data[CheckerCalibrationVerification][device_calibration_id]", _vdc.SessionId));
                data.Add(new PostDataParam("data[CheckerCalibrationVerification][frequency]", _vdc.Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[CheckerCalibrationVerification][input_signal]", _vdc.InputSignal.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[CheckerCalibrationVerification][amplification]", _vdc.Amplifcation.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[CheckerCalibrationVerification][before_intervention]", _vdc.BeforeIntervention.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[CheckerCalibrationVerification][after_intervention]", _vdc.AfterIntervention.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_CHECKERCALIBRATIONVERIFICATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/checker_calibration_verification");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// level_number and level_value are posted as they are; only the two intervention readings
        /// are formatted with the invariant culture.
        /// </summary>
        public Result CreateTransmitterCalibrationVerification(VerificationDataTransmitter _vdt)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create transmitter calibration verification ");

                data.Clear();
                data.Add(new PostDataParam("data[TransmitterCalibrationVerification][device_calibration_id]", _vdt.SessionId));
                data.Add(new PostDataParam("data[TransmitterCalibrationVerification][level_number]", _vdt.LevelNumber));
                data.Add(new PostDataParam("data[TransmitterCalibrationVerification][level_value]", _vdt.LevelValue));
                data.Add(new PostDataParam("data[TransmitterCalibrationVerification][before_intervention]", _vdt.BeforeIntervention.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[TransmitterCalibrationVerification][after_intervention]", _vdt.AfterIntervention.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_TRANSMITTERCALIBRATIONVERIFICATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/transmitter_calibration_verification");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Channel is posted as it is; frequency, input signal, amplification and both intervention
        /// readings use the invariant culture.
        /// </summary>
        public Result CreateReceiverCalibrationVerification(VerificationDataReceiver _vdr)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create receiver calibration verification ");

                data.Clear();
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][device_calibration_id]", _vdr.SessionId));
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][channel]", _vdr.Channel));
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][frequency]", _vdr.Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][input_signal]", _vdr.InputSignal.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][amplification]", _vdr.Amplifcation.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][before_intervention]", _vdr.BeforeIntervention.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                data.Add(new PostDataParam("data[ReceiverCalibrationVerification][after_intervention]", _vdr.AfterIntervention.ToString(System.Globalization.CultureInfo.InvariantCulture)));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_RECEIVERCALIBRATIONVERIFICATION_SAVE, data);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/receiver_calibration_verification");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Sends nothing and returns the result untouched when SessionId is 0 or less. Otherwise
        /// the Led, Keyboard, Display and Buzzer results are converted with TestResultToBit and
        /// posted in one request.
        /// </summary>
        public Result CreateTransmitterCalibrationFunctionaltest(FunctionalTest _ft)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                if (_ft.SessionId > 0)
                {
                    data.Clear();
                    data.Add(new PostDataParam("data[TransmitterCalibrationFunctionaltest][device_calibration_id]", _ft.SessionId));
                    data.Add(new PostDataParam("data[TransmitterCalibrationFunctionaltest][led]", _ft.TestResultToBit(_ft.GetTestResult("Led"))));
                    data.Add(new PostDataParam("data[TransmitterCalibrationFunctionaltest][keyboard]", _ft.TestResultToBit(_ft.GetTestResult("Keyboard"))));
                    data.Add(new PostDataParam("data[TransmitterCalibrationFunctionaltest][display]", _ft.TestResultToBit(_ft.GetTestResult("Display"))));
                    data.Add(new PostDataParam("data[TransmitterCalibrationFunctionaltest][buzzer]", _ft.TestResultToBit(_ft.GetTestResult("Buzzer"))));

                    xmlDoc = m_webConnection.GetWebResponseAsXml(URL_TRANSMITTERCALIBRATIONFUNCTIONALTEST_SAVE, data);
                    extranetResult.responses.Add(xmlDoc);

                    XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/transmitter_calibration_functionaltest");
                    extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Sends one request per entry in TestResults, numbered from 1. With three results the
        /// requests carry sensor_number 1, 2 and 3 and the results named Sensor1 to Sensor3. newId
        /// ends up as the id of the last row saved, and a failure stops the loop with the earlier
        /// rows already saved.
        /// </summary>
        public Result CreateTransmitterCalibrationSensortest(FunctionalTest _ft)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                if (_ft.SessionId > 0)
                {
                    // The sensor names are built from the count alone, so the results have to be
                    // stored under Sensor1 to SensorN.
                    for (int i = 1; i <= _ft.TestResults.Count; i++)
                    {
                        data.Clear();
                        data.Add(new PostDataParam("data[TransmitterCalibrationSensortest][device_calibration_id]", _ft.SessionId));
                        data.Add(new PostDataParam("data[TransmitterCalibrationSensortest][sensor_number]", Convert.ToString(i)));
                        data.Add(new PostDataParam("data[TransmitterCalibrationSensortest][result]", _ft.TestResultToBit(_ft.GetTestResult("Sensor" + Convert.ToString(i)))));

                        xmlDoc = m_webConnection.GetWebResponseAsXml(URL_TRANSMITTERCALIBRATIONSENSORTEST_SAVE, data);
                        extranetResult.responses.Add(xmlDoc);

                        XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/transmitter_calibration_sensortest");
                        extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
                    }
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Does nothing when SessionId is 0 or less. The names passed to GetTestResult and
        /// GetTestValue have to match the keys under which FunctionalTest stored the results. The
        /// "val" fields carry measured values next to their pass or fail bits.
        /// </summary>
        public Result CreateDeviceCalibrationFunctionaltest(FunctionalTest _ft)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                if (_ft.SessionId > 0)
                {
                    data.Clear();
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][device_calibration_id]", _ft.SessionId));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testUSB]", _ft.TestResultToBit(_ft.GetTestResult("USB"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn2AnalogA]", _ft.TestResultToBit(_ft.GetTestResult("AnalogA_2"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn2AnalogA]", _ft.GetTestValue("AnalogA_2")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn3AnalogA]", _ft.TestResultToBit(_ft.GetTestResult("AnalogA_3"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn3AnalogA]", _ft.GetTestValue("AnalogA_3")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn2AnalogB]", _ft.TestResultToBit(_ft.GetTestResult("AnalogB_2"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn2AnalogB]", _ft.GetTestValue("AnalogB_2")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn2ExtSupplyVolt]", _ft.TestResultToBit(_ft.GetTestResult("ExtSupplVolt_2"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn3ExtSupplyVolt]", _ft.TestResultToBit(_ft.GetTestResult("ExtSupplVolt_3"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn2ExtSensDetect]", _ft.TestResultToBit(_ft.GetTestResult("ExtSensDet_2"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn3ExtSensDetect]", _ft.TestResultToBit(_ft.GetTestResult("ExtSensDet_3"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn2Ultrasone]", _ft.TestResultToBit(_ft.GetTestResult("US_2"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn2Ultrasone]", _ft.GetTestValue("US_2")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn3Ultrasone]", _ft.TestResultToBit(_ft.GetTestResult("US_3"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn3Ultrasone]", _ft.GetTestValue("US_3")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn4Ultrasone]", _ft.TestResultToBit(_ft.GetTestResult("US_4"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn4Ultrasone]", _ft.GetTestValue("US_4")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn2I2C]", _ft.TestResultToBit(_ft.GetTestResult("I2C_2"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn3I2C]", _ft.TestResultToBit(_ft.GetTestResult("I2C_3"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testChn3Pos20V]", _ft.TestResultToBit(_ft.GetTestResult("20V_3"))));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][valChn3Pos20V]", _ft.GetTestValue("20V_3")));
                    data.Add(new PostDataParam("data[DeviceCalibrationFunctionaltest][testTeds]", _ft.TestResultToBit(_ft.GetTestResult("Teds"))));

                    xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DEVICECALIBRATIONFUNCTIONALTEST_SAVE, data);
                    extranetResult.responses.Add(xmlDoc);

                    XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/device_calibration_functionaltest");
                    extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Skipped for a session id of 0 or less; otherwise six pass or fail bits are posted in one
        /// request, and newId receives the saved row's id.
        /// </summary>
        public Result CreateReceiverCalibrationFunctionaltest(FunctionalTest _ft)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                if (_ft.SessionId > 0)
                {
                    data.Clear();
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][device_calibration_id]", _ft.SessionId));
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][rpm]", _ft.TestResultToBit(_ft.GetTestResult("RPM"))));
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][temperature]", _ft.TestResultToBit(_ft.GetTestResult("TEMP"))));
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][usb]", _ft.TestResultToBit(_ft.GetTestResult("USB"))));
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][black_lemo_connector]", _ft.TestResultToBit(_ft.GetTestResult("BlackLemo"))));
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][red_lemo_connector]", _ft.TestResultToBit(_ft.GetTestResult("RedLemo"))));
                    data.Add(new PostDataParam("data[ReceiverCalibrationFunctionaltest][accelerometer_power_supply]", _ft.TestResultToBit(_ft.GetTestResult("RedAccelero"))));

                    xmlDoc = m_webConnection.GetWebResponseAsXml(URL_RECEIVERCALIBRATIONFUNCTIONALTEST_SAVE, data);
                    extranetResult.responses.Add(xmlDoc);

                    XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/receiver_calibration_functionaltest");
                    extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
                }
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Uploads a file as form data. The flag chooses the id field:
        /// third_party_device_calibration_id when true, device_calibration_id otherwise. The same
        /// id parameter serves both cases.
        /// </summary>
        public Result CreateDocument(string _docPath, DocumentType _docType, int _deviceCalibrationId, bool _forThirdPartyDevice = false)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create document ");

                data.Clear();
                if (_forThirdPartyDevice)
                {
                    data.Add(new PostDataParam("data[Document][third_party_device_calibration_id]", _deviceCalibrationId));
                }
                else
                {
                    data.Add(new PostDataParam("data[Document][device_calibration_id]", _deviceCalibrationId));
                }
                data.Add(new PostDataParam("data[Document][document_type_id]", (int)_docType));
                // Marked as a file parameter, so the value is the local path of the file to upload
                // rather than text.
                data.Add(new PostDataParam("data[Document][document]", _docPath, PostDataParamType.File));

                // The formData transmission method is required here, because the request includes
                // a file.
                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DOCUMENT_SAVE, data, TransmissionMethod.formData);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/document");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Same upload as CreateDocument, but the document is attached to a sensor calibration id.
        /// </summary>
        public Result CreateSensorDocument(string _docPath, DocumentType _docType, int _sensorCalibrationId)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Create document ");

                data.Clear();
                data.Add(new PostDataParam("data[Document][sensor_calibration_id]", _sensorCalibrationId));
                data.Add(new PostDataParam("data[Document][document_type_id]", (int)_docType));
                data.Add(new PostDataParam("data[Document][document]", _docPath, PostDataParamType.File));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_DOCUMENT_SAVE, data, TransmissionMethod.formData);
                extranetResult.responses.Add(xmlDoc);

                XmlNode responseNode = xmlDoc.SelectSingleNode("/response/output/data/document");
                extranetResult.newId = Convert.ToInt32(responseNode.Attributes.GetNamedItem("id").Value);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        /// <summary>
        /// Posts the recipients, copies, subject and body; no other MailMessage property is sent.
        /// No status element is checked, so any reply that parses as XML counts as success.
        /// </summary>
        public Result SendMail(MailMessage Message)
        {
            Result extranetResult = new Result();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                extranetResult.actions.Add("Send mail ");

                data.Clear();
                data.Add(new PostDataParam("data[Mail][to]", Message.To));
                data.Add(new PostDataParam("data[Mail][cc]", Message.CC));
                data.Add(new PostDataParam("data[Mail][subject]", Message.Subject));
                data.Add(new PostDataParam("data[Mail][message]", Message.Body));

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_MAIL_SEND, data, TransmissionMethod.formData);
                extranetResult.responses.Add(xmlDoc);
            }
            catch (Exception ex)
            {
                extranetResult.status = Result.ResultStatus.NOK;
                extranetResult.message = ex.Message + " " + extranetResult.message;
            }

            return extranetResult;
        }

        public ExtranetResponse CreateUpdateRequest(UpdateRequest _updateRequest)
        {
            // Collects OS, .NET and requesting software details, then adds device or software
            // fields depending on the request's runtime type. It posts them url-encoded and hands
            // the reply to ProcessUpdateRequestResponse, which fills the returned response.
            ExtranetResponse extranetResponse = new ExtranetResponse();
            // Filled by ProcessUpdateRequestResponse and added to objects as the single parsed
            // result.
            UpdateRequestResponse requestResponse = new UpdateRequestResponse();
            List<PostDataParam> data = new List<PostDataParam>();
            XmlDocument xmlDoc = new XmlDocument();


            try
            {
                extranetResponse.actions.Add("Create update request ");

                data.Clear();

                // Builds of 22000 and above are reported with the fixed name "Windows 11" instead
                // of OSVersionInfo.Name.
                if (OSVersionInfo.Version.Build >= 22000)
                {
                    data.Add(new PostDataParam("data[UpdateRequest][os_name]", "Windows 11"));
                }
                else
                {
                    data.Add(new PostDataParam("data[UpdateRequest][os_name]", OSVersionInfo.Name));
                }
                data.Add(new PostDataParam("data[UpdateRequest][os_edition]", OSVersionInfo.Edition));
                data.Add(new PostDataParam("data[UpdateRequest][os_sp]", OSVersionInfo.ServicePack));
                data.Add(new PostDataParam("data[UpdateRequest][os_version]", OSVersionInfo.VersionString));
                data.Add(new PostDataParam("data[UpdateRequest][os_bits]", OSVersionInfo.OSBitNum));

                // The [] suffix repeats one key per installed framework, so three frameworks
                // produce three dotnet_versions[] entries that form an array in the form data.
                foreach (var frameworkStr in DotNetVersionInfo.GetInstalledDotNetFrameworks())
                {
                    data.Add(new PostDataParam("data[UpdateRequest][dotnet_versions][]", frameworkStr));
                }


                data.Add(new PostDataParam("data[UpdateRequest][environment]", _updateRequest.environment));
                // The forced-update flag is converted to an integer by General.toInt.
                data.Add(new PostDataParam("data[UpdateRequest][force_update]", General.toInt(_updateRequest.forceUpdate)));

                data.Add(new PostDataParam("data[RequestingSoftware][code]", _updateRequest.requestingSoftwareInfo.softwareCode));
                data.Add(new PostDataParam("data[UpdateRequest][request_software_version_no]", _updateRequest.requestingSoftwareInfo.versionNo));
                // The serial and licence numbers are sent only when positive; the software code
                // and version are always sent.
                if (_updateRequest.requestingSoftwareInfo.serialNo > 0)
                {
                    data.Add(new PostDataParam("data[UpdateRequest][request_serial_no]", _updateRequest.requestingSoftwareInfo.serialNo));
                }
                if (_updateRequest.requestingSoftwareInfo.licenseNo > 0)
                {
                    data.Add(new PostDataParam("data[UpdateRequest][request_license_no]", _updateRequest.requestingSoftwareInfo.licenseNo));
                }

                // For hardware requests deviceInfo takes precedence, and thirdPartydeviceInfo is
                // used only when deviceInfo is null. If both are null, only the updating software
                // fields are added.
                if (_updateRequest is HardwareUpdateRequest) // Request is about a device
                {
                    HardwareUpdateRequest hardwareUpdateRequest = (HardwareUpdateRequest)_updateRequest;
                    if (hardwareUpdateRequest.deviceInfo != null)
                    {
                        // Fills p_PcbId on the caller's object when it is unset. A failed lookup
                        // stores -1, which the pcb_id check below then skips.
                        if (hardwareUpdateRequest.deviceInfo.p_PcbId <= 0)
                        {
                            // In case PcbId of device info is not set
                            hardwareUpdateRequest.deviceInfo.p_PcbId = getPCBIDFromExtranet(hardwareUpdateRequest.deviceInfo.p_PcbSerialId);
                        }

                        if (hardwareUpdateRequest.deviceInfo.p_EquipmentNr > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][equipment_no]", hardwareUpdateRequest.deviceInfo.p_EquipmentNr));
                        }

                        if (hardwareUpdateRequest.deviceInfo.p_PcbId > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][pcb_id]", hardwareUpdateRequest.deviceInfo.p_PcbId));
                        }

                        if (hardwareUpdateRequest.deviceInfo.p_PcbIssue > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][pcb_issue]", hardwareUpdateRequest.deviceInfo.p_PcbIssue));
                        }
                        if (hardwareUpdateRequest.deviceInfo.p_ExtranetEquipmentId > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][device_id]", hardwareUpdateRequest.deviceInfo.p_ExtranetEquipmentId));
                        }
                        // The five version numbers are always sent, whatever their values.
                        data.Add(new PostDataParam("data[UpdateRequestDevice][kernel_version_no]", hardwareUpdateRequest.deviceInfo.p_KernelVersionNo));
                        data.Add(new PostDataParam("data[UpdateRequestDevice][fpga_version_no]", hardwareUpdateRequest.deviceInfo.p_FpgaVersionNo));
                        data.Add(new PostDataParam("data[UpdateRequestDevice][firmware_version_no]", hardwareUpdateRequest.deviceInfo.p_FirmwareVersionNo));
                        data.Add(new PostDataParam("data[UpdateRequestDevice][webservice_version_no]", hardwareUpdateRequest.deviceInfo.p_WebServiceVersionNo));
                        data.Add(new PostDataParam("data[UpdateRequestDevice][uboot_version_no]", hardwareUpdateRequest.deviceInfo.p_UbootVersionNo));
                        // The update package version is optional and is sent only when positive.
                        if (hardwareUpdateRequest.deviceInfo.p_UpdatePackageVersionNo > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][update_package_version_no]", hardwareUpdateRequest.deviceInfo.p_UpdatePackageVersionNo));
                        }
                        // A null apps version is sent as an empty string, so the field is always
                        // present.
                        if (hardwareUpdateRequest.deviceInfo.p_DeviceAppsVersionNo != null)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][apps_version_no]", hardwareUpdateRequest.deviceInfo.p_DeviceAppsVersionNo));
                        }
                        else
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][apps_version_no]", string.Empty));
                        }
                        // The software code comes from the device itself, not from the requesting
                        // software.
                        data.Add(new PostDataParam("data[Software][code]", hardwareUpdateRequest.deviceInfo.p_SoftwareCode));
                    }
                    else if (hardwareUpdateRequest.thirdPartydeviceInfo != null)
                    {
                        // Third party devices send only the values that are set: device id, PCB
                        // issue and firmware version, each when positive.
                        if (hardwareUpdateRequest.thirdPartydeviceInfo.p_ExtranetEquipmentId > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][third_party_device_id]", hardwareUpdateRequest.thirdPartydeviceInfo.p_ExtranetEquipmentId));
                        }
                        if (hardwareUpdateRequest.thirdPartydeviceInfo.p_PcbIssue > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][pcb_issue]", hardwareUpdateRequest.thirdPartydeviceInfo.p_PcbIssue));
                        }
                        if (hardwareUpdateRequest.thirdPartydeviceInfo.p_FirmwareVersionNo > 0)
                        {
                            data.Add(new PostDataParam("data[UpdateRequestDevice][firmware_version_no]", hardwareUpdateRequest.thirdPartydeviceInfo.p_FirmwareVersionNo));
                        }

                        data.Add(new PostDataParam("data[Software][code]", hardwareUpdateRequest.thirdPartydeviceInfo.p_SoftwareCode));
                    }

                    // In the hardware branch the updating software's code and version are always
                    // read and sent.
                    data.Add(new PostDataParam("data[UpdatingSoftware][code]", hardwareUpdateRequest.updatingSoftwareInfo.softwareCode));
                    data.Add(new PostDataParam("data[UpdateRequest][update_software_version_no]", hardwareUpdateRequest.updatingSoftwareInfo.versionNo));

                }
                else// Request is about a tool or publisher
                {
                    // Tools and publishers use the requesting software's own code as the software
                    // code.
                    data.Add(new PostDataParam("data[Software][code]", _updateRequest.requestingSoftwareInfo.softwareCode));

                    // The database size is sent only for a SoftwareUpdateRequest with a positive
                    // size.
                    if ((_updateRequest is SoftwareUpdateRequest) && (_updateRequest.requestingSoftwareInfo.databaseSize > 0))
                    {
                        data.Add(new PostDataParam("data[UpdateRequestSoftware][software_database_size]", _updateRequest.requestingSoftwareInfo.databaseSize));
                    }
                }

                xmlDoc = m_webConnection.GetWebResponseAsXml(URL_UPDATEREQUEST_SAVE, data, TransmissionMethod.formUrlencoded);
                // The response returned is the same object passed in, now carrying the reply and
                // the parsed data.
                extranetResponse = ProcessUpdateRequestResponse(extranetResponse, _updateRequest, xmlDoc, requestResponse);
            }
            catch (Exception ex)
            {
                extranetResponse.status = ExtranetResponse.Status.NOK;
                extranetResponse.message = ex.Message + " " + extranetResponse.message;
            }

            return extranetResponse;
        }
        #endregion public methods --------------------------------------------

        #region private methods ----------------------------------------------

        /// <summary>
        /// Centralized handling of processing the response for the update request
        /// </summary>
        /// <param name="_response">response - contains xml docs</param>
        /// <param name="_updateRequest">updateRequest</param>
        /// <param name="itemXml">node</param>
        /// <param name="_requestResponse">updateRequestResponse</param>
        /// <returns>Extranet response</returns>
        private ExtranetResponse ProcessUpdateRequestResponse(ExtranetResponse _response, UpdateRequest _updateRequest, XmlDocument itemXml, UpdateRequestResponse _requestResponse)
        {
            // Stores the reply before parsing, so it is kept even if parsing below fails. Any
            // missing element or attribute throws out of this method to CreateUpdateRequest's
            // catch, which marks the response NOK.
            _response.xmlDocs.Add(itemXml);

            XmlNode updateRequestNode = itemXml.SelectSingleNode(XPATH_OUTPUT_DATA_UPDATEREQUEST);

            // The update request id goes both into newId and into the parsed
            // UpdateRequestResponse.
            _response.newId = Convert.ToInt32(updateRequestNode.Attributes.GetNamedItem("id").Value);

            _requestResponse.id = Convert.ToInt32(updateRequestNode.Attributes.GetNamedItem("id").Value);
            _requestResponse.friendlyMessage = updateRequestNode.Attributes.GetNamedItem("response_text").Value;
            // The XPath is absolute, so it is resolved from the document root regardless of the
            // node it is called on.
            XmlNode updateResponseStatusNode = updateRequestNode.SelectSingleNode("/response/output/data/update_request/update_response_status");

            _requestResponse.statusCode = updateResponseStatusNode.Attributes.GetNamedItem("code").Value;
            _requestResponse.statusText = updateResponseStatusNode.Attributes.GetNamedItem("text").Value;
            // General.toBool converts the "valid" attribute text into the isValid flag.
            _requestResponse.isValid = General.toBool(updateResponseStatusNode.Attributes.GetNamedItem("valid").Value);

            // Also absolute: this collects every update_response_images element in the reply. Each
            // element holds one image's update_image, update_image_type and optional ftp_account
            // children.
            XmlNodeList imageNodeList = updateRequestNode.SelectNodes("/response/output/data/update_request/update_response_images");

            foreach (XmlNode imageNode in imageNodeList)
            {
                // Every image keeps a reference to the request it answers.
                var updateImage = new UpdateImage(_updateRequest);
                XmlNode imageSubNode = imageNode.SelectSingleNode("update_image");

                updateImage.id = Convert.ToInt32(imageSubNode.Attributes.GetNamedItem("id").Value);
                updateImage.version = Convert.ToInt32(imageSubNode.Attributes.GetNamedItem("version_no").Value);
                updateImage.fileName = imageSubNode.Attributes.GetNamedItem("file_name").Value;
                updateImage.filePath = imageSubNode.Attributes.GetNamedItem("path").Value;
                updateImage.updateRequired = General.toBool(imageSubNode.Attributes.GetNamedItem("update_required").Value);

                XmlNode imageTypeSubNode = imageNode.SelectSingleNode("update_image_type");

                // The type code text is mapped to the image type enum; codes that map to UNKNOWN
                // are filtered out below.
                updateImage.imageType = GARRALIA.SharedClasses.Enums.Converters.toUpdateImageType(imageTypeSubNode.Attributes.GetNamedItem("code").Value);

                XmlNode ftpAccountNode = imageNode.SelectSingleNode("ftp_account");

                // FTP details are optional: a missing element, or one without attributes, leaves
                // the host, user name and password unset.
                if ((ftpAccountNode != null) && (ftpAccountNode.Attributes.Count > 0))
                {
                    updateImage.ftpHost = ftpAccountNode.Attributes.GetNamedItem("host").Value;
                    updateImage.ftpUserName = ftpAccountNode.Attributes.GetNamedItem("username").Value;
                    updateImage.ftpPassword = ftpAccountNode.Attributes.GetNamedItem("password").Value;
                }

                // Images with an UNKNOWN type are parsed but not added to the response.
                if (updateImage.imageType != UpdateImageType.UNKNOWN)
                {
                    _requestResponse.updateImages.Add(updateImage);
                }
            }
            _response.objects.Add(_requestResponse);

            return _response;
        }

        /// <summary>
        /// This function extracts the database error message from the XML structure returned by the Extranet
        /// </summary>
        /// <param name="xmlDoc">XML doc to be parsed</param>
        /// <returns>database error message or empty string if does not exist</returns>
        private string GetDatabaseErrorMsg(XmlDocument xmlDoc)
        {
            // Reads generalError from the first child of the data element and removes "<br />",
            // "<b>" and "</b>". For example, "<b>Duplicate</b> entry<br />" becomes "Duplicate
            // entry". Any missing node or attribute is swallowed and yields an empty string.
            string dbErrorMsg = string.Empty;
            try
            {
                XmlNode dataNode = xmlDoc.SelectSingleNode("/response/output/data");
                // Non-element nodes such as text have null Attributes, so such a first child gives
                // an empty message.
                if (dataNode.FirstChild.Attributes != null)
                {
                    dbErrorMsg = dataNode.FirstChild.Attributes.GetNamedItem("generalError").Value.Replace("<br />", string.Empty).Replace("<b>", string.Empty).Replace("</b>", string.Empty);
                }
            }
            catch (Exception)
            {
                /* Intentionally left blank */
            }

            return dbErrorMsg;
        }
        #endregion private methods -------------------------------------------

        #region accessors ----------------------------------------------------
        /// <summary>
        /// Gets or sets whether debug tracing is enabled.
        /// </summary>
        public bool DebugTracing
        {
            // Returns this class's copy of the tracing flag.
            get
            {
                return m_debugTracing;
            }
            // Changes only this class's flag; the connection keeps the value it was given in the
            // constructor.
            set
            {
                m_debugTracing = value;
            }
        }

        /// <summary>
        /// Returns the username that is logged in, otherwise empty string
        /// </summary> 
        public string UserName
        {
            get
            {
                // Read from the web connection; this class keeps no copy of the user name.
                return m_webConnection.UserName;
            }
        }
        /// <summary>
        /// Returns the password to the username that is logged in, otherwise empty string
        /// </summary> 
        public string UserPassword
        {
            get
            {
                // Read from the web connection, which holds the password passed to the credential
                // constructor.
                return m_webConnection.Password;
            }
        }
        #endregion accessors -------------------------------------------------
    }
}
