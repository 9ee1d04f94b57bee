using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using WebserviceInterface;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>
    /// ExtranetProxy against a stand-in extranet: an HttpListener on 127.0.0.1 that records each
    /// request and answers it from m_answers by path. The Extranet.URL_* settings point at it.
    /// </summary>
    public class WebserviceTests : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly List<(string path, string contentType, string authorization, string body)> m_requests = new List<(string, string, string, string)>();
        private readonly Dictionary<string, (int status, string xml)> m_answers = new Dictionary<string, (int, string)>();
        private readonly string m_configFile = Path.GetTempFileName();

        public WebserviceTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_listener.Prefixes.Add(baseUrl);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            string[][] settings = { new[] { "URL_BASE", baseUrl }, new[] { "URL_UPDATEREQUEST_SAVE", "update_requests/save" }, new[] { "URL_DOCUMENT_SAVE", "documents/save" },
                new[] { "URL_PCB_LOOKUP", "pcbs/lookup" }, new[] { "URL_DEVICE_LOOKUP", "devices/lookup" }, new[] { "URL_DEVICE_CREATE", "devices/save" } };
            File.WriteAllText(m_configFile, "<configuration><appSettings>" + string.Concat(settings.Select(s => "<add key=\"Extranet." + s[0] + "\" value=\"" + s[1] + "\"/>")) + "</appSettings></configuration>");
            // GetAppSetting keeps the configuration it is handed for all later reads.
            General.GetAppSetting("Extranet.URL_BASE", ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = m_configFile }, ConfigurationUserLevel.None));
        }

        public void Dispose()
        {
            General.GetAppSetting("Extranet.URL_BASE", ConfigurationManager.OpenExeConfiguration(typeof(General).Assembly.Location));
            m_listener.Close();
            File.Delete(m_configFile);
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); } catch (Exception) { return; }
                string path = context.Request.Url.AbsolutePath;
                lock (m_requests)
                    m_requests.Add((path, context.Request.ContentType, context.Request.Headers["Authorization"], new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()));
                (int status, string xml) answer = m_answers.TryGetValue(path, out var found) ? found : (404, "");
                byte[] bytes = Encoding.UTF8.GetBytes(answer.xml);
                context.Response.StatusCode = answer.status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static Dictionary<string, string> Form(string _body)
        {
            return _body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
        }

        [Fact]
        public void CreateUpdateRequest_PostsTheRequestAndReadsTheOfferedImages()
        {
            m_answers["/update_requests/save"] = (200, "<response><status code=\"OK\"/><output><data><update_request id=\"77\" response_text=\"Update available\">" +
                "<update_response_status code=\"UPD\" text=\"New version\" valid=\"1\"/>" +
                "<update_response_images><update_image id=\"5\" version_no=\"512\" file_name=\"setup.msi\" path=\"/uas\" update_required=\"true\"/><update_image_type code=\"software\"/><ftp_account host=\"127.0.0.1\" username=\"ftpuser\" password=\"ftppw\"/></update_response_images>" +
                "<update_response_images><update_image id=\"6\" version_no=\"1\" file_name=\"x\" path=\"/x\" update_required=\"0\"/><update_image_type code=\"no-such-type\"/><ftp_account/></update_response_images>" +
                "</update_request></data></output></response>");
            SoftwareUpdateRequest request = new SoftwareUpdateRequest { environment = GARRALIA.SharedClasses.Enums.Environment.TEST };
            request.requestingSoftwareInfo.softwareCode = SoftwareCode.UASLITE;
            request.requestingSoftwareInfo.versionNo = 510;
            request.requestingSoftwareInfo.serialNo = 1234;
            request.requestingSoftwareInfo.databaseSize = 42;

            ExtranetResponse response = new ExtranetProxy("tech", "secret", "UltraWave.Tests", false).CreateUpdateRequest(request);

            Assert.Equal(ExtranetResponse.Status.NoError, response.status);
            var post = Assert.Single(m_requests);
            Assert.StartsWith("application/x-www-form-urlencoded", post.contentType);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("tech:secret")), post.authorization);
            Dictionary<string, string> form = Form(post.body);
            Assert.Equal("TEST", form["data[UpdateRequest][environment]"]);
            Assert.Equal("0", form["data[UpdateRequest][force_update]"]);
            Assert.Equal("UASLITE", form["data[RequestingSoftware][code]"]);
            Assert.Equal("510", form["data[UpdateRequest][request_software_version_no]"]);
            Assert.Equal("1234", form["data[UpdateRequest][request_serial_no]"]);
            Assert.False(form.ContainsKey("data[UpdateRequest][request_license_no]"));
            Assert.Equal("42", form["data[UpdateRequestSoftware][software_database_size]"]);
            Assert.NotEmpty(form["data[UpdateRequest][os_name]"]);

            UpdateRequestResponse answer = Assert.IsType<UpdateRequestResponse>(Assert.Single(response.objects));
            Assert.Equal(77, response.newId);
            Assert.Equal((77, "Update available", "UPD", true), (answer.id, answer.friendlyMessage, answer.statusCode, answer.isValid));
            UpdateImage image = Assert.Single(answer.updateImages);
            Assert.Equal((UpdateImageType.SOFTWARE, 512, "setup.msi", "/uas", true), (image.imageType, image.version, image.fileName, image.filePath, image.updateRequired));
            Assert.Equal(("127.0.0.1", "ftpuser", "ftppw"), (image.ftpHost, image.ftpUserName, image.ftpPassword));
        }

        [Fact]
        public void CreateDocument_UploadsTheFileAndAnHttpErrorMakesTheResultNok()
        {
            m_answers["/documents/save"] = (500, "");
            string document = Path.GetTempFileName();
            File.WriteAllText(document, "calibration report");
            try
            {
                Result result = new ExtranetProxy("", "", "UltraWave.Tests", false).CreateDocument(document, ExtranetProxy.DocumentType.Calib, 31);

                Assert.Equal(Result.ResultStatus.NOK, result.status);
                Assert.Contains("500", result.message);
                var post = Assert.Single(m_requests);
                Assert.StartsWith("multipart/form-data; boundary=", post.contentType);
                Assert.Null(post.authorization);
                Assert.Contains("name=\"data[Document][device_calibration_id]\"\r\n\r\n31\r\n", post.body);
                Assert.Contains("name=\"data[Document][document]\"; filename=\"" + Path.GetFileName(document) + "\"", post.body);
                Assert.Contains("\r\n\r\ncalibration report\r\n", post.body);
            }
            finally
            {
                File.Delete(document);
            }
        }

        [Fact]
        public void CreateDevice_ServiceErrorStatusMakesTheResponseNokWithItsMessage()
        {
            m_answers["/pcbs/lookup"] = (200, "<response><status code=\"OK\"/><output><data><pcb id=\"9\" pcb_serial_id=\"SN-1\" pcb_no=\"1\" issue=\"2\" batch_no=\"3\" batch_year=\"2020\" batch_month=\"4\" comment=\"\"/></data></output></response>");
            m_answers["/devices/lookup"] = (200, "<response><status code=\"OK\"/><output><data/></output></response>");
            m_answers["/devices/save"] = (200, "<response><status code=\"ERROR\" message=\"Equipment no already used\"/></response>");

            ExtranetResponse response = new ExtranetProxy("", "", "UltraWave.Tests", false).CreateDevice(new GARRALIADeviceInfo { p_PcbSerialId = "SN-1", p_EquipmentNr = 270123456 });

            Assert.Equal(ExtranetResponse.Status.NOK, response.status);
            Assert.StartsWith("Equipment no already used", response.message);
            Assert.Equal(new[] { "/pcbs/lookup", "/devices/lookup", "/devices/save" }, m_requests.Select(r => r.path));
            Assert.Contains("name=\"data[Device][pcb_id]\"\r\n\r\n9\r\n", m_requests[2].body);
            Assert.Contains("name=\"data[Device][equipment_no]\"\r\n\r\n270123456\r\n", m_requests[2].body);
        }
    }
}
