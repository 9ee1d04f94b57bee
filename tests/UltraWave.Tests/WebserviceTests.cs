/*
 * Tests ExtranetProxy and the program's update path against local HTTP and FTP servers. For the
 * first three tests, the constructor starts an HttpListener on a free loopback port. It writes a
 * temporary config whose Extranet.* keys point at that listener and hands the config to
 * General.GetAppSetting. Serve records each request in m_requests and answers it from m_answers by
 * path, and the tests check both the parsed result and the recorded form or multipart body. The
 * two update tests use StandIn instead, which runs Extranet.exe under mono alongside vsftpd, and
 * they drive MainForm and UpdateForm through Run.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.UASUpdate;
using WebserviceInterface;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>
    /// ExtranetProxy against a stand-in extranet: an HttpListener on 127.0.0.1 that records each
    /// request and answers it from m_answers by path. The Extranet.URL_* settings point at it. The two update tests run
    /// against the stand-in stubs/Extranet on the shipped settings instead (StandIn).
    /// </summary>
    [Collection(ProgramDatabase.Collection)]
    public class WebserviceTests : IDisposable
    {
        /// <summary>
        /// Started in the constructor on the probed prefix and closed in Dispose; closing makes the
        /// blocked GetContext in Serve throw, which ends that thread.
        /// </summary>
        private readonly HttpListener m_listener = new HttpListener();
        /// <summary>
        /// Filled by the Serve thread under a lock on this list and read by the test after the
        /// proxy call returns. Authorization is null when the header is absent, and the body is the
        /// whole input read as UTF-8.
        /// </summary>
        private readonly List<(string path, string contentType, string authorization, string body)> m_requests = new List<(string, string, string, string)>();
        /// <summary>
        /// Keyed by absolute path with its leading slash, for example "/documents/save". A path
        /// missing here gets status 404 with an empty body, so each test fills this before calling
        /// the proxy.
        /// </summary>
        private readonly Dictionary<string, (int status, string xml)> m_answers = new Dictionary<string, (int, string)>();
        /// <summary>
        /// GetTempFileName creates an empty file at once; the constructor overwrites it with the
        /// settings, and Dispose deletes it.
        /// </summary>
        private readonly string m_configFile = Path.GetTempFileName();

        public WebserviceTests()
        {
            // Port 0 lets the OS choose a free loopback port; the probe is stopped so the
            // HttpListener can bind that same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_listener.Prefixes.Add(baseUrl);
            m_listener.Start();
            // As a background thread, Serve does not keep the test process alive once the tests
            // end.
            new Thread(Serve) { IsBackground = true }.Start();

            // Relative paths; the tests expect requests for them to arrive at "/" plus the value
            // under URL_BASE, e.g. URL_PCB_LOOKUP at /pcbs/lookup.
            string[][] settings = { new[] { "URL_BASE", baseUrl }, new[] { "URL_UPDATEREQUEST_SAVE", "update_requests/save" }, new[] { "URL_DOCUMENT_SAVE", "documents/save" },
                new[] { "URL_PCB_LOOKUP", "pcbs/lookup" }, new[] { "URL_DEVICE_LOOKUP", "devices/lookup" }, new[] { "URL_DEVICE_CREATE", "devices/save" } };
            // Each pair becomes an add element whose key is "Extranet." plus the first string, for
            // example Extranet.URL_DEVICE_CREATE with value devices/save.
            File.WriteAllText(m_configFile, "<configuration><appSettings>" + string.Concat(settings.Select(s => "<add key=\"Extranet." + s[0] + "\" value=\"" + s[1] + "\"/>")) + "</appSettings></configuration>");
            // GetAppSetting keeps the configuration it is handed for all later reads.
            General.GetAppSetting("Extranet.URL_BASE", ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = m_configFile }, ConfigurationUserLevel.None));
        }

        public void Dispose()
        {
            // Hands GetAppSetting the config of the assembly holding General again, so later tests
            // read the shipped settings rather than the temp file deleted below.
            General.GetAppSetting("Extranet.URL_BASE", ConfigurationManager.OpenExeConfiguration(typeof(General).Assembly.Location));
            m_listener.Close();
            File.Delete(m_configFile);
        }

        /// <summary>
        /// Serves one request at a time until the listener stops, answering each from m_answers.
        /// </summary>
        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); } catch (Exception) { return; }
                string path = context.Request.Url.AbsolutePath;
                // The lock keeps the add from overlapping the test thread's reads of the list.
                lock (m_requests)
                    m_requests.Add((path, context.Request.ContentType, context.Request.Headers["Authorization"], new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()));
                (int status, string xml) answer = m_answers.TryGetValue(path, out var found) ? found : (404, "");
                // The status is set before any byte is written, because HttpListener sends the
                // headers with the first write.
                byte[] bytes = Encoding.UTF8.GetBytes(answer.xml);
                context.Response.StatusCode = answer.status;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response completes the proxy's request; without it the client would
                // keep waiting.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Parses a urlencoded body into a map; for example "a%5Bb%5D=1&amp;c=2" gives "a[b]" → "1"
        /// and "c" → "2". A repeated key makes ToDictionary throw.
        /// </summary>
        private static Dictionary<string, string> Form(string _body)
        {
            return _body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
        }

        [Fact]
        public void CreateUpdateRequest_PostsTheRequestAndReadsTheOfferedImages()
        {
            // The second image carries an unknown type code, and the assertions below expect only
            // the first image to survive parsing.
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

            // Nonempty user and password: the header check below expects Basic with the Base64 of
            // "user:password" in UTF-8.
            ExtranetResponse response = new ExtranetProxy("tech", "secret", "UltraWave.Tests", false).CreateUpdateRequest(request);

            Assert.Equal(ExtranetResponse.Status.NoError, response.status);
            var post = Assert.Single(m_requests);
            Assert.StartsWith("application/x-www-form-urlencoded", post.contentType);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("tech:secret")), post.authorization);
            Dictionary<string, string> form = Form(post.body);
            Assert.Equal("TEST", form["data[UpdateRequest][environment]"]);
            // force_update is posted as "0" although the request never sets it.
            Assert.Equal("0", form["data[UpdateRequest][force_update]"]);
            Assert.Equal("UASLITE", form["data[RequestingSoftware][code]"]);
            Assert.Equal("510", form["data[UpdateRequest][request_software_version_no]"]);
            Assert.Equal("1234", form["data[UpdateRequest][request_serial_no]"]);
            // No license number is set, so that field must be left out of the form entirely.
            Assert.False(form.ContainsKey("data[UpdateRequest][request_license_no]"));
            Assert.Equal("42", form["data[UpdateRequestSoftware][software_database_size]"]);
            // The OS name depends on the machine, so only its presence is checked.
            Assert.NotEmpty(form["data[UpdateRequest][os_name]"]);

            UpdateRequestResponse answer = Assert.IsType<UpdateRequestResponse>(Assert.Single(response.objects));
            // newId is taken from the id attribute of update_request, 77 here.
            Assert.Equal(77, response.newId);
            Assert.Equal((77, "Update available", "UPD", true), (answer.id, answer.friendlyMessage, answer.statusCode, answer.isValid));
            UpdateImage image = Assert.Single(answer.updateImages);
            // version_no "512" and update_required "true" become the int and bool fields.
            Assert.Equal((UpdateImageType.SOFTWARE, 512, "setup.msi", "/uas", true), (image.imageType, image.version, image.fileName, image.filePath, image.updateRequired));
            Assert.Equal(("127.0.0.1", "ftpuser", "ftppw"), (image.ftpHost, image.ftpUserName, image.ftpPassword));
        }

        [Fact]
        public void CreateDocument_UploadsTheFileAndAnHttpErrorMakesTheResultNok()
        {
            // An HTTP 500 with an empty body; the result must be NOK with the status number in its
            // message.
            m_answers["/documents/save"] = (500, "");
            string document = Path.GetTempFileName();
            File.WriteAllText(document, "calibration report");
            try
            {
                // Empty user and password: the assertion below expects no Authorization header at
                // all.
                Result result = new ExtranetProxy("", "", "UltraWave.Tests", false).CreateDocument(document, ExtranetProxy.DocumentType.Calib, 31);

                Assert.Equal(Result.ResultStatus.NOK, result.status);
                Assert.Contains("500", result.message);
                var post = Assert.Single(m_requests);
                Assert.StartsWith("multipart/form-data; boundary=", post.contentType);
                Assert.Null(post.authorization);
                // In each multipart part, the name line is followed by a blank line and then the
                // value, here calibration id 31.
                Assert.Contains("name=\"data[Document][device_calibration_id]\"\r\n\r\n31\r\n", post.body);
                // The file part keeps the uploaded file's own name.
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
            // The PCB lookup yields id 9, the device lookup finds nothing, and the save answers
            // HTTP 200 but with a status of ERROR.
            m_answers["/pcbs/lookup"] = (200, "<response><status code=\"OK\"/><output><data><pcb id=\"9\" pcb_serial_id=\"SN-1\" pcb_no=\"1\" issue=\"2\" batch_no=\"3\" batch_year=\"2020\" batch_month=\"4\" comment=\"\"/></data></output></response>");
            m_answers["/devices/lookup"] = (200, "<response><status code=\"OK\"/><output><data/></output></response>");
            m_answers["/devices/save"] = (200, "<response><status code=\"ERROR\" message=\"Equipment no already used\"/></response>");

            ExtranetResponse response = new ExtranetProxy("", "", "UltraWave.Tests", false).CreateDevice(new GARRALIADeviceInfo { p_PcbSerialId = "SN-1", p_EquipmentNr = 270123456 });

            Assert.Equal(ExtranetResponse.Status.NOK, response.status);
            // StartsWith, because the message may carry text after the service's own.
            Assert.StartsWith("Equipment no already used", response.message);
            // The proxy calls lookup PCB, lookup device, then save, in that order; the save body
            // carries the pcb id 9 taken from the first answer.
            Assert.Equal(new[] { "/pcbs/lookup", "/devices/lookup", "/devices/save" }, m_requests.Select(r => r.path));
            Assert.Contains("name=\"data[Device][pcb_id]\"\r\n\r\n9\r\n", m_requests[2].body);
            Assert.Contains("name=\"data[Device][equipment_no]\"\r\n\r\n270123456\r\n", m_requests[2].body);
        }

        /// <summary>
        /// Help → Check for updates posts the software's update request; the stand-in holding no newer image, it
        /// says so; holding one, UpdateForm opens and its Update downloads the image by FTP.
        /// </summary>
        [Fact]
        public void CheckForUpdates_WithoutANewerImageSaysSo_WithOneUpdateFormDownloadsIt()
        {
            using (StandIn extranet = new StandIn())
            {
                // The program's own version: its assembly carries none, so the request asks about 0.
                extranet.Image("UASLITE", 0);
                // Deleted first, so the final comparison reads the file this run downloaded.
                string downloaded = BLShared.GetAllUsersPublicFolder() + "/Documents/Fernwood/UASlite/Update/Ultranalysis Suite Lite Setup.msi";
                File.Delete(downloaded);
                MainForm form = null;
                // With done already true, Run only performs the action and pumps no further
                // events.
                Run(() => { form = new MainForm { WindowState = FormWindowState.Minimized }; form.Show(); }, () => true);
                try
                {
                    // The menu item is a private field of MainForm, so it is read by reflection.
                    ToolStripMenuItem check = (ToolStripMenuItem)typeof(MainForm).GetField("checkForUpdatesToolStripMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Run waits until one message box has been answered; its text must be the only
                    // one seen, and the request must have asked about version 0.
                    Assert.Equal(new[] { "No update available." }, Run(check.PerformClick, () => m_Messages.Count > 0));
                    Assert.Contains("data[UpdateRequest][request_software_version_no]=0&", Assert.Single(extranet.Requests));

                    // Version 3 is now newer than the 0 the program reports, so the next check
                    // offers it.
                    byte[] image = extranet.Image("UASLITE", 3);
                    // Waits until the check has opened UpdateForm.
                    Run(check.PerformClick, () => UpdateForm.p_Instance != null);
                    Button update = (Button)typeof(UpdateForm).GetField("btn_Update", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UpdateForm.p_Instance);
                    // m_Messages keeps the first check's text at index 0, so four texts in total
                    // means three boxes came from this update. The extranet has then seen one
                    // request beyond the two checks.
                    Run(update.PerformClick, () => m_Messages.Count == 4);
                    Assert.Equal(3, extranet.Requests.Count);
                    // The bytes must equal what Image wrote for version 3.
                    Assert.Equal(image, File.ReadAllBytes(downloaded));
                    Assert.StartsWith("A new version of the program is available", m_Messages[1]);
                    Assert.StartsWith("Software update downloaded", m_Messages[2]);
                }
                finally
                {
                    // The form is closed inside Run on this thread; the null check covers an
                    // UpdateForm that never opened.
                    Run(() => UpdateForm.p_Instance?.Close(), () => true);
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// The device update request as frmUpdate makes it after its USB check (a device as GetDeviceInfo fills
        /// it from the device's files), then the FTP download of the package offered, as frmUpdate does it.
        /// </summary>
        [Fact]
        public void DeviceUpdateRequest_GetsTheNewerPackage_WhichTheDeviceFtpConnectionDownloads()
        {
            using (StandIn extranet = new StandIn())
            {
                // Writes pcbs.xml into the folder passed to Extranet.exe; the lookup of serial
                // SN-1 below expects id 9 from it.
                File.WriteAllText(extranet.Folder + "/pcbs.xml", "<pcbs><pcb id=\"9\" pcb_serial_id=\"SN-1\" pcb_no=\"1\" issue=\"2\" batch_no=\"3\" batch_year=\"2020\" batch_month=\"4\" comment=\"\"/></pcbs>");
                extranet.Image("DEVICE2XX", 1101);
                // The device reports 1101, so 1102 is the newer package, and its bytes are kept
                // for the final comparison.
                byte[] package = extranet.Image("DEVICE2XX", 1102);
                GARRALIADeviceInfo device = new GARRALIADeviceInfo { p_PcbSerialId = "SN-1", p_EquipmentNr = 340123, p_UpdatePackageVersionNo = 1101, p_DeviceType = DeviceType.AQUASCAT340 };

                UpdateRequestResponse answer = new ExtranetProxyClient("", "").CreateDeviceUpdateRequest(device, GARRALIA.SharedClasses.Enums.Environment.dnd, false);

                // Exactly two requests: the PCB lookup by serial, then the update request carrying
                // the pcb_id 9 it returned.
                Assert.Equal(2, extranet.Requests.Count);
                Assert.StartsWith("POST /pcbs/lookup data[Pcb][pcb_serial_id]=SN-1", extranet.Requests[0]);
                Assert.Contains("data[UpdateRequestDevice][pcb_id]=9&", extranet.Requests[1]);
                UpdateImage image = Assert.Single(answer.updateImages);
                Assert.Equal((UpdateImageType.GARRALIA340Image, 1102), (image.imageType, image.version));

                // FtpConnection is reached by its full type name through reflection.
                Type ftpType = typeof(MainForm).Assembly.GetType("UltraWave_Suite.Device.Update.FtpConnection");
                // Progress delegates that do nothing, since only the outcome is checked.
                object ftp = Activator.CreateInstance(ftpType, new UltraWave_Suite.Device.Update.DelegateUpdateProgressBar(v => { }), new UltraWave_Suite.Device.Update.DelegateSetupProgressBar((a, b, c) => { }));
                ftpType.GetMethod("SetupFTPParameters", new[] { typeof(string), typeof(string), typeof(string) }).Invoke(ftp, new object[] { image.ftpHost, image.ftpUserName, image.ftpPassword });
                // Folder/.. is the StandIn directory, so Dispose's recursive delete also removes
                // this file.
                string local = extranet.Folder + "/../updatePackage.self";
                ftpType.GetMethod("DownloadFile").Invoke(ftp, new object[] { image.filePath, local, image.fileName });
                Assert.True((bool)ftpType.GetProperty("p_Success").GetValue(ftp));
                Assert.Equal(package, File.ReadAllBytes(local));
            }
        }

        /// <summary>
        /// Collects texts across every Run call in one test. xUnit builds a new instance per test,
        /// so indexes count from that test's first box.
        /// </summary>
        private readonly List<string> m_Messages = new List<string>();

        /// <summary>
        /// Runs action and the message loop until done, answering every message box Yes (or OK) and noting its text.
        /// </summary>
        private List<string> Run(Action action, Func<bool> done)
        {
            // A Forms timer ticks on the UI thread, including inside the modal loop a box opened
            // by action() runs; answering the box there lets action() return.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because closing boxes changes
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    m_Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    // Setting DialogResult on a modal form closes it with that result.
                    box.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            action();
            // Pumps events in rounds of 50 ms, up to 600 rounds (about 30 s), and returns even if
            // done is still false.
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            timer.Dispose();
            return m_Messages;
        }

        /// <summary>
        /// The stand-in extranet (stubs/Extranet) on the shipped Extranet.* settings, run under mono, with a folder of
        /// update images that vsftpd serves on 127.0.0.1:21, the port the program's FtpConnection uses.
        /// </summary>
        private sealed class StandIn : IDisposable
        {
            /// <summary>
            /// A fresh GUID folder per instance, holding the images, the vsftpd config and its
            /// empty chroot directory.
            /// </summary>
            private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "extranet-" + Guid.NewGuid().ToString("N"));
            private readonly Process m_Extranet;
            private readonly Process m_Ftpd;
            private readonly List<string> m_Output = new List<string>();

            public StandIn()
            {
                // The outer constructor pointed GetAppSetting at the temp config; this restores
                // the shipped settings, which Extranet.exe listens on.
                General.GetAppSetting("Extranet.URL_BASE", ConfigurationManager.OpenExeConfiguration(typeof(General).Assembly.Location));
                Directory.CreateDirectory(Folder);
                Directory.CreateDirectory(m_Dir + "/empty");
                File.WriteAllText(m_Dir + "/vsftpd.conf", string.Join("\n", "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "background=NO",
                    "anonymous_enable=YES", "no_anon_password=YES", "anon_root=" + Folder, "local_enable=NO", "write_enable=NO",
                    "ftp_username=ftp", "secure_chroot_dir=" + m_Dir + "/empty", "seccomp_sandbox=NO", "pasv_address=127.0.0.1") + "\n");
                m_Ftpd = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", m_Dir + "/vsftpd.conf") { UseShellExecute = false });
                // Resolved relative to the test assembly's directory.
                string exe = Path.GetDirectoryName(typeof(StandIn).Assembly.Location) + "/../../../../stubs/Extranet/bin/Debug/Extranet.exe";
                // Folder is passed as the only argument; stdout is redirected so the startup line
                // and the request lines can be read.
                m_Extranet = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + Folder) { UseShellExecute = false, RedirectStandardOutput = true } };
                // Data is null once the stream ends; the lock guards the list against Requests
                // reading it on the test thread.
                m_Extranet.OutputDataReceived += (s, e) => { lock (m_Output) if (e.Data != null) m_Output.Add(e.Data); };
                m_Extranet.Start();
                m_Extranet.BeginOutputReadLine();
                // Waits up to 200 × 50 ms, about 10 s, for the first output line and for port 21
                // to accept.
                for (int i = 0; i < 200 && (m_Output.Count == 0 || !FtpListens()); i++)
                    Thread.Sleep(50);
                // The first line must be the startup line with the expected URL, which is why
                // Requests skips it.
                Assert.StartsWith("Extranet stand-in on http://127.0.0.1:18080/", m_Output.FirstOrDefault());
            }

            public string Folder => m_Dir + "/images";

            /// <summary>The requests the stand-in has printed, one line each.</summary>
            public List<string> Requests { get { lock (m_Output) return m_Output.Skip(1).ToList(); } }

            /// <summary>Puts an update image of the version into the folder of the software named, and returns its bytes.</summary>
            public byte[] Image(string code, int version)
            {
                // The size is 50000 plus version, seeded by version, so the same version always
                // yields the same bytes; for example version 3 gives 50003 bytes.
                byte[] data = new byte[50000 + version];
                new Random(version).NextBytes(data);
                // Layout is Folder/code/version/image.bin, e.g. DEVICE2XX/1102/image.bin.
                Directory.CreateDirectory(Folder + "/" + code + "/" + version);
                File.WriteAllBytes(Folder + "/" + code + "/" + version + "/image.bin", data);
                return data;
            }

            /// <summary>
            /// True as soon as a TCP connect to port 21 succeeds; a refused connect gives false.
            /// </summary>
            private static bool FtpListens()
            {
                try { new TcpClient("127.0.0.1", 21).Close(); return true; } catch (SocketException) { return false; }
            }

            public void Dispose()
            {
                // Both processes are killed and waited for before the folder is deleted, so
                // neither is still using it.
                foreach (Process p in new[] { m_Extranet, m_Ftpd })
                {
                    p.Kill();
                    p.WaitForExit();
                }
                Directory.Delete(m_Dir, true);
            }
        }
    }
}
