using System.Collections.Generic;
using GARRALIA.SharedClasses.Enums;
using WebserviceInterface;

namespace WebserviceInterface
{
    /// <summary>
    /// A piece of software as an update request names it.
    /// </summary>
    public class SoftwareInfo
    {
        public SoftwareCode softwareCode;
        public int versionNo;
        public int serialNo;
        public long licenseNo;
        public long databaseSize;
    }

    /// <summary>
    /// Asks the extranet which update images the requesting software should get.
    /// </summary>
    public class UpdateRequest
    {
        public SoftwareInfo requestingSoftwareInfo = new SoftwareInfo();
        public GARRALIA.SharedClasses.Enums.Environment environment;
        public bool forceUpdate;
    }

    /// <summary>
    /// Update request for the requesting software itself.
    /// </summary>
    public class SoftwareUpdateRequest : UpdateRequest
    {
    }

    /// <summary>
    /// Update request for a device (own or third party), sent by the updating software.
    /// </summary>
    public class HardwareUpdateRequest : UpdateRequest
    {
        public GARRALIA.SharedClasses.GARRALIADeviceInfo deviceInfo;
        public GARRALIA.SharedClasses.ThirdPartyDeviceInfo thirdPartydeviceInfo;
        public SoftwareInfo updatingSoftwareInfo = new SoftwareInfo();
    }
}

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// The extranet's answer to an update request, with the images offered.
    /// </summary>
    public class UpdateRequestResponse
    {
        public int id;
        public string friendlyMessage;
        public string statusCode;
        public string statusText;
        public bool isValid;
        public List<UpdateImage> updateImages = new List<UpdateImage>();
    }

    /// <summary>
    /// One image offered for download, with the FTP account to fetch it from.
    /// </summary>
    public class UpdateImage
    {
        public UpdateImage(UpdateRequest _updateRequest)
        {
            updateRequest = _updateRequest;
        }

        public UpdateRequest updateRequest;
        public UpdateImageType imageType;
        public int id;
        public int version;
        public string fileName;
        public string filePath;
        public bool updateRequired;
        public string ftpHost;
        public string ftpUserName;
        public string ftpPassword;
    }
}
