/*
 * Sends update requests for UltraWave Suite Lite to an extranet service. The constructor creates
 * one ExtranetProxy from the credentials and the executing assembly's name, and both request
 * methods reuse it. Each method fills a request with the software code, a version number taken
 * from the assembly version, and serial and license numbers, then calls CreateUpdateRequest. A
 * status other than NoError is raised as an Exception carrying the service message; otherwise the
 * first returned object is handed back as an UpdateRequestResponse. The software request reads
 * license data from the XML license file, while the device request reads it from LicenseLogic.
 */
using System;
using System.Reflection;
using GARRALIA.SharedClasses;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Base_Classes.XML;
using WebserviceInterface;

namespace UltraWave_Suite.Base_Classes
{
    public class ExtranetProxyClient
    {
        private ExtranetProxy m_Extranet;
        private string m_UserName;
        private string m_Password;
        private string m_CustomLicenseFilePath;

        /// <summary>
        /// Passes an empty custom license file path.
        /// </summary>
        public ExtranetProxyClient(string _UserName, string _Password)
            : this(_UserName, _Password, "")
        {
        }

        public ExtranetProxyClient(string _UserName, string _Password, string _CustomLicenseFilePath)
        {
            m_UserName = _UserName;
            m_Password = _Password;
            m_CustomLicenseFilePath = _CustomLicenseFilePath;

            m_Extranet = new ExtranetProxy(m_UserName, m_Password, Assembly.GetExecutingAssembly().GetName().Name, false);
        }

        private ExtranetProxy Extranet
        {
            get { return m_Extranet; }
        }

        // create software update request for UltraWave Suite Lite
        public UpdateRequestResponse CreateSoftwareUpdateRequest(GARRALIA.SharedClasses.Enums.Environment _environment, long database_size)
        {
            ExtranetResponse response =  null;
            UpdateRequestResponse aResponse = null;
            SoftwareUpdateRequest aRequest = new SoftwareUpdateRequest();

            // get software version
            int SoftVer = Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));      

            XMLLicenseInfo anXMLLicense = new XMLLicenseInfo();
            LicenseInfo aLicense = new LicenseInfo();
            // The license document is opened before the general and UAS Lite parameters are loaded
            // into the same LicenseInfo.
            anXMLLicense.OpenDocument();
            anXMLLicense.LoadLicenceParameters(ref aLicense);

            // A serial or license value that cannot be converted to a number throws before any
            // request is sent.
            aRequest.requestingSoftwareInfo.serialNo = Convert.ToInt32(aLicense.p_SerialNr);
            aRequest.environment = _environment;
            aRequest.requestingSoftwareInfo.softwareCode = GARRALIA.SharedClasses.Enums.SoftwareCode.UASLITE;
            aRequest.requestingSoftwareInfo.versionNo = SoftVer;

            anXMLLicense.LoadUASLiteLicenceParameters(ref aLicense);
            aRequest.requestingSoftwareInfo.licenseNo = Convert.ToInt64(aLicense.p_UASLiteLicenseNr);
            aRequest.requestingSoftwareInfo.databaseSize= database_size;

            response = Extranet.CreateUpdateRequest(aRequest);

            // Any status other than NoError ends the call here, so no response object is read.
            if (response.status != ExtranetResponse.Status.NoError)
            {
                throw new Exception(response.message);
            }

            // Only the first returned object is used; an empty objects collection or an object of
            // another type throws.
            aResponse = (UpdateRequestResponse)response.objects[0];

            return aResponse;
        }


        // create device update request for UltraWave Suite Lite
        public UpdateRequestResponse CreateDeviceUpdateRequest(GARRALIADeviceInfo _deviceInfo, GARRALIA.SharedClasses.Enums.Environment _environment, bool _forceUpdate)

        {
            ExtranetResponse response =  null;
            UpdateRequestResponse aResponse = null;
            HardwareUpdateRequest aRequest = new HardwareUpdateRequest();

            // get software version
            int SoftVer = Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));          

            // The serial and license number below are read from static LicenseLogic members, not
            // through this instance.
            LicenseLogic aLicenseLogic = new LicenseLogic(m_CustomLicenseFilePath);

            aRequest.environment = _environment;
            aRequest.forceUpdate = _forceUpdate;
            aRequest.requestingSoftwareInfo.softwareCode = GARRALIA.SharedClasses.Enums.SoftwareCode.UASLITE;
            aRequest.requestingSoftwareInfo.versionNo = SoftVer;
            aRequest.requestingSoftwareInfo.serialNo = LicenseLogic.p_Serial;
            aRequest.requestingSoftwareInfo.licenseNo = Convert.ToInt64(LicenseLogic.p_UASLiteLicenseNumber);
            aRequest.updatingSoftwareInfo.softwareCode = GARRALIA.SharedClasses.Enums.SoftwareCode.UASLITE;
            // The updating software version is the fixed value 5, not the assembly version used
            // for the requesting software.
            aRequest.updatingSoftwareInfo.versionNo = 5;
 

            aRequest.deviceInfo = _deviceInfo;

            response = Extranet.CreateUpdateRequest(aRequest);

            if (response.status != ExtranetResponse.Status.NoError)
            {
                throw new Exception(response.message);
            }

            aResponse = (UpdateRequestResponse)response.objects[0];


            return aResponse;
        }
    }
}
