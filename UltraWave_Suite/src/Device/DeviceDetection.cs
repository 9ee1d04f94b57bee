/*
 * Detects a USB-attached device with a WMI query on a background worker, reports the detected type
 * through OnDeviceConnection, and checks over SSH whether the device answers and whether an update
 * exists for it. Start runs the worker, and when it completes ConnectionStatusChanged maps the
 * collected response to a device type. WaitForDevice tries one SSH login and, if that fails,
 * starts a polling thread and a countdown thread that race through two TaskCompletionSource
 * objects while the caller spins on a callback. CheckForConnectedDeviceUpdate blocks the same way
 * while a worker thread downloads the device's info XML, builds a device info record and asks an
 * extranet client for update images. The static fields (_Cancel, _Host, _Pwd, the cached address
 * and the last results) are shared by every instance and every thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Management;
using System.Threading.Tasks;
using System.Threading;


using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.Device.Synchronisation;

using GARRALIA.SharedClasses;
using FSM.DotNetSSH;
using FSM.DotNetSSH.jsch;

using ZalnoVio.Classes;
using ZalnoVio.Enums;




namespace UltraWave_Suite.Device
{
    public class DeviceDetection
    {
        /// <summary>
        /// Receives the detected device type, or unknown when the driver is missing or no known
        /// model matched.
        /// </summary>
        public delegate void DelegateConnecionChanged(BLShared.DeviceType _DeviceConnected);
        public delegate void DeviceMainWaitCallback();
        /// <summary>
        /// Receives the seconds left, once per tick of WaitTimeout.
        /// </summary>
        public delegate void DeviceWaitCallback(int second);

        public DelegateConnecionChanged OnDeviceConnection;

        /// <summary>
        /// Invoked over and over, with no pause between calls, by CheckForConnectedDeviceUpdate
        /// until its worker thread has set a result or _Cancel is set.
        /// </summary>
        public DeviceMainWaitCallback WaitDeviceToCheckUpdateComplete
        {
            get { return _WaitDeviceToCheckUpdateComplete; }
            set { _WaitDeviceToCheckUpdateComplete = value; }
        }
        
        /// <summary>
        /// Shared cancel flag read by every wait loop; each WaitForDevice call resets it to false
        /// and Stop sets it to true.
        /// </summary>
        private static bool _Cancel = false;

        /// <summary>
        /// In seconds; overwritten by each WaitForDevice call before it is passed to
        /// waitForDevicePowerOn.
        /// </summary>
        private static int _TimeOut = 120;
        private static DeviceWaitCallback _WaitCallback = null;

        private static DeviceMainWaitCallback _WaitMainCallback = null;
        private DeviceMainWaitCallback _WaitDeviceToCheckUpdateComplete;

        private ConnectionCheckResponse connectionCheckResponse = new ConnectionCheckResponse();
        private BackgroundWorker m_DriverCheckWorker = null;

        /// <summary>
        /// Null until _CheckForConnectedDeviceUpdate downloads the device XML successfully;
        /// afterwards it holds the last parsed document.
        /// </summary>
        private static XMLDeviceInfo _LastDeviceInfo = null;
        public static XMLDeviceInfo LastDeviceInfo { get { return _LastDeviceInfo; } }

        private static bool _LastDeviceUpdateAvailable = false;
        public static bool LastDeviceUpdateAvailable { get { return _LastDeviceUpdateAvailable; } }

        private static string m_IpAddress = null;

        static public DeviceWaitCallback WaitCallback
        {
            set { _WaitCallback = value; }
        }

        static public DeviceMainWaitCallback WaitMainCallback
        {
            set { _WaitMainCallback = value; }
        }

        static public bool Cancel
        {
            set { _Cancel = value; }
        }


        public DeviceDetection()
        {
            m_DriverCheckWorker = new BackgroundWorker();
            m_DriverCheckWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(m_DriverCheckWorker_DoWork);
            m_DriverCheckWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(m_DriverCheckWorker_RunWorkerCompleted);
            m_DriverCheckWorker.WorkerReportsProgress = true;
            m_DriverCheckWorker.WorkerSupportsCancellation = true;
        }

        #region driver detection
        public void Start()
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a
            // second Start during a scan is ignored instead.
            if (!m_DriverCheckWorker.IsBusy)
                m_DriverCheckWorker.RunWorkerAsync();
        }

        public void Stop()
        {
            // The flag is static, so Stop also cancels waits started by other instances or by the
            // static WaitForDevice. DoWork never reads CancellationPending, so a WMI scan already
            // running goes on to its end.
            _Cancel = true;
            m_DriverCheckWorker.CancelAsync();
        }

        private void m_DriverCheckWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The same response object is reused for every run; clearing it keeps devices and
            // statuses from a previous scan from leaking into this one.
            connectionCheckResponse.Clear();
            connectionCheckResponse.CheckStage = CheckStage.CheckingConnectionStatus;

            ManagementObjectCollection deviceMngObjColl;
            // Matches PnP entities whose device ID starts with either of two USB vendor/product
            // prefixes.
            string query = @"SELECT Name,PNPDeviceID, HardwareID FROM Win32_PnPEntity WHERE PNPDeviceID LIKE 'USB\\VID_0525&PID_A4A2%' OR PNPDeviceID LIKE 'USB\\VID_0525&PID_9901%'";

            using (ManagementObjectSearcher mngObjSearch = new ManagementObjectSearcher(query))
            {
                deviceMngObjColl = mngObjSearch.Get();
            }


            // Any matching entity marks the status Connected, even one whose name fails the check
            // below. With no match the status stays at whatever Clear left.
            foreach (ManagementObject mngObj in deviceMngObjColl)
            {
                string deviceName = string.Empty;
                string deviceId = string.Empty;
                string hardwareId = string.Empty;

                connectionCheckResponse.ConnectionStatus = ConnectionStatus.Connected;

                if (mngObj["Name"] != null)
                    deviceName = mngObj["Name"].ToString();

                if (mngObj["PNPDeviceID"] != null)
                    deviceId = mngObj["PNPDeviceID"].ToString();

                if (mngObj["HardwareID"] != null)
                    hardwareId = ((string[])mngObj["HardwareID"]).ElementAt(0).ToString();

                // The first entry whose name lacks this prefix marks the driver as not installed
                // and ends the scan, so entries listed after it are never added.
                if (deviceName.StartsWith("GARRALIA2xx"))
                    connectionCheckResponse.AddDevice(deviceName, deviceId, hardwareId);
                else
                {
                    //driver pas installer
                    connectionCheckResponse.DriverStatus = DriverStatus.NotInstalled;
                    break;
                }

            }
            deviceMngObjColl.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The stage is set to complete only after every device has been added.
            connectionCheckResponse.CheckStage = CheckStage.CheckingComplete;
        }

        private void m_DriverCheckWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ConnectionStatusChanged();
        }

        private void ConnectionStatusChanged()
        {
            // Driver status is checked first: a scan that hit an unprefixed entry reports unknown,
            // even though the same loop also set ConnectionStatus to Connected.
            if (connectionCheckResponse.DriverStatus == DriverStatus.NotInstalled)
            {
                if (OnDeviceConnection != null) OnDeviceConnection(BLShared.DeviceType.unknown);
            }
            else if (connectionCheckResponse.ConnectionStatus == ConnectionStatus.Connected)
            {
                if (OnDeviceConnection != null)
                {
                    // When several models are attached, the first match in this chain decides the
                    // reported type.
                    if (connectionCheckResponse.IsGARRALIA340DeviceConnected())
                        OnDeviceConnection(BLShared.DeviceType.GARRALIA340);
                    else if (connectionCheckResponse.IsGARRALIA270MK1DeviceConnected())
                        OnDeviceConnection(BLShared.DeviceType.GARRALIA270_mk1);
                    else if (connectionCheckResponse.IsGARRALIA270MK2DeviceConnected())
                        OnDeviceConnection(BLShared.DeviceType.GARRALIA270_mk2);
                    else
                        OnDeviceConnection(BLShared.DeviceType.unknown);
                }
            }
            else if (connectionCheckResponse.ConnectionStatus == ConnectionStatus.Disconnected)
            {
                if (OnDeviceConnection != null) OnDeviceConnection(BLShared.DeviceType.unknown);
            }
        }
        #endregion
        #region missing information
        /// <summary>
        /// Returns true at once if the first SSH login succeeds; otherwise it waits up to timeout
        /// seconds for the device to answer and returns the outcome of that wait.
        /// </summary>
        static public bool WaitForDevice(int timeout, string host, string pwd)
        {
            _Cancel = false;
            _TimeOut = timeout;

            // hostname can be a DNS name or an IP address 
            _Host = host;
            _Pwd = pwd;

            Thread.Sleep(200);
            if (!isDeviceConnected(_Host, _Pwd))
            {
                // nothing happened? maybe is off?
                bool wait = waitForDevicePowerOn(_TimeOut, _Host, _Pwd);
                if (!wait)
                    return false;
            }

            return true;
        }

        static bool WaitForDevice(int timeout)
        {
            _Cancel = false;
            _TimeOut = timeout;

            // hostname can be a DNS name or an IP address 
            _Host = DeviceIPAdresse();
            if (_Host == "0.0.0.0")
                return false;

            _Pwd = DevicePwd();

            Thread.Sleep(200);
            if (!isDeviceConnected(_Host, _Pwd))
            {
                // nothing happened? maybe is off?
                bool wait = waitForDevicePowerOn(_TimeOut, _Host, _Pwd);
                if (!wait)
                    return false;
            }

            return true;
        }

        static private string DeviceIPAdresse()
        {
            if (m_IpAddress == null)
            {
                m_IpAddress = "192.168.210.1";
                try
                {
                    XMLDeviceConnection xmlDevCon = new XMLDeviceConnection();
                    bool isDefault = true;
                    string ip = string.Empty;
                    if (xmlDevCon.LoadGARRALIA340IP(ref isDefault, ref ip) && !isDefault)
                        m_IpAddress = ip;
                }
                catch
                {
                    m_IpAddress = "0.0.0.0";
                }
            }
            return m_IpAddress;

        }

        #endregion missing information

        private static string _Host;
        private static string _Pwd;

        /// <summary>
        /// Counts down once per second and reports each value to _WaitCallback. With second = 3 the
        /// callback receives 2, 1 and 0, and after the third sleep tscTimer completes with true,
        /// about three seconds in all. The loop ends early once tsc is complete, and the loop
        /// condition already excludes _Cancel.
        /// </summary>
        private static void WaitTimeout(int second, TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer)
        {
            int countDown = second;
            while (Thread.CurrentThread.IsAlive && !_Cancel)
            {
                if (tsc != null && tsc.Task.IsCompleted)
                    break;

                countDown--;

                if (_Cancel == true)
                {
                    if (tscTimer.Task.Status == TaskStatus.Running)
                        tscTimer.TrySetCanceled();

                    if (tsc.Task.IsCompleted)
                        break;

                    tsc.TrySetCanceled();
                    return;
                }
                else
                    if (_WaitCallback != null) _WaitCallback(countDown);

                Thread.Sleep(1000);
                if (countDown == 0)
                {
                    if (tscTimer != null)
                        tscTimer.TrySetResult(true);

                    break;
                }
            }
        }

        /// <summary>
        /// Thread ti polls SSH and thread t counts down. This thread spins on _WaitMainCallback
        /// until either source completes or _Cancel is set. The threads are not joined: the poller
        /// stops on its own once it sees the timer source complete.
        /// </summary>
        private static bool waitForDevicePowerOn(int timeout, string host, string pwd)
        {
            TaskCompletionSource<bool> tsc = new TaskCompletionSource<bool>();
            TaskCompletionSource<bool> tscTimer = new TaskCompletionSource<bool>();

            Thread t = new Thread(new ThreadStart(() => { WaitTimeout(timeout, tsc, tscTimer); }));
            Thread ti = new Thread(new ThreadStart(() => { _waitForDevice(tsc, tscTimer, host, pwd); }));

            ti.Start();
            t.Start();

            while (!tsc.Task.IsCompleted && !tscTimer.Task.IsCompleted && !_Cancel)
            {
                if (_WaitMainCallback != null) _WaitMainCallback();
            }

            // The status is tested before Result, so a canceled tsc yields false instead of
            // throwing. If the timer finishes first, tsc is still incomplete, which also yields
            // false.
            return tsc.Task.Status == TaskStatus.RanToCompletion && tsc.Task.Result;
        }

        /// <summary>
        /// Tries a login every 500 ms. On success it completes tsc with true and tscTimer with
        /// false, so the countdown thread's later TrySetResult(true) has no effect and the main
        /// loop sees completion.
        /// </summary>
        private static void _waitForDevice(TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer, string host, string pwd)
        {
            while (Thread.CurrentThread.IsAlive && !_Cancel)
            {
                try
                {
                    if (isDeviceConnected(host, pwd))
                    {
                        if (tsc != null)
                            tsc.TrySetResult(true);
                        if (tscTimer != null)
                            tscTimer.TrySetResult(false);
                        break;
                    }

                    // Stops polling once the countdown has expired, leaving tsc incomplete.
                    if (tscTimer.Task.IsCompleted)
                        break;

                    if (_Cancel)
                    {
                        if (tscTimer != null)
                            tscTimer.TrySetResult(true);
                        break;
                    }

                    Thread.Sleep(500);
                }
                catch (Exception error)
                {
                    Console.WriteLine(error.Message);
                }
            }
        }

        /// <summary>
        /// The password depends on BLShared.DeviceTypeConnected; every other type gets an empty
        /// password.
        /// </summary>
        static private string DevicePwd()
        {
            if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                return "DEVICE_PASSWORD";
            else
                return "";
        }

        /// <summary>
        /// Opens one SSH session as root with a 1000 ms connect timeout and disconnects it in
        /// finally, so the call only probes reachability and login. Any exception, including a
        /// rejected password or an unreachable host, yields false.
        /// </summary>
        public static bool isDeviceConnected(string host, string pwd)
        {
            bool connected = false;
            Session session = null;
            try
            {
                session = new JSch().getSession("root", host);

                FSM.DotNetSSH.java.util.Hashtable config = new FSM.DotNetSSH.java.util.Hashtable();
                // An unknown host key then does not fail the login attempt.
                config.put("StrictHostKeyChecking", "no");
                session.setConfig(config);

                session.setPassword(pwd);
                session.connect(1000);

                if (session.isConnected())
                {
                    connected = true;
                }

                return connected;
            }
            catch
            {
                connected = false;
                return connected;
            }
            finally
            {
                if (session != null)
                {
                    session.disconnect();
                    session = null;
                }
            }
        }

        /// <summary>
        /// Empty handlers, passed to TransferForm as its start, progress and end events.
        /// </summary>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {

        }

        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {

        }

        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {

        }

        #region get Device info
        /// <summary>
        /// The remote path depends on the type connected at call time;
        /// _CheckForConnectedDeviceUpdate downloads this file to device.xml.
        /// </summary>
        private string GetDeviceXmlPath()
        {
            if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                return "/var/garralia280info/sdtappInfo.xml";
            else
                return "/var/lock/garralia270appInfo.xml";
        }

        /// <summary>
        /// Each numeric field is copied only when its text parses as an int, so a missing or
        /// non-numeric value leaves the default of the new GARRALIADeviceInfo.
        /// </summary>
        private GARRALIADeviceInfo GetDeviceInfo(XMLDeviceInfo xmldev)
        {
            int tmpVal;
            GARRALIADeviceInfo devInfo = new GARRALIADeviceInfo();

            if (int.TryParse(xmldev.p_infoVersion, out tmpVal)) devInfo.p_FramVersion = tmpVal;
            if (int.TryParse(xmldev.p_PCBNr, out tmpVal)) devInfo.p_PcbNr = tmpVal;
            if (int.TryParse(xmldev.p_eqNr, out tmpVal)) devInfo.p_EquipmentNr = tmpVal;
            devInfo.p_PcbSerialId = xmldev.p_PCBId;
            if (int.TryParse(xmldev.p_PCBIssue, out tmpVal)) devInfo.p_PcbIssue = tmpVal;
            if (int.TryParse(xmldev.p_kernelVersion, out tmpVal)) devInfo.p_KernelVersionNo = tmpVal;
            if (int.TryParse(xmldev.p_fpgaVersion, out tmpVal)) devInfo.p_FpgaVersionNo = tmpVal;
            if (int.TryParse(xmldev.p_firmwareVersion, out tmpVal)) devInfo.p_FirmwareVersionNo = tmpVal;
            if (int.TryParse(xmldev.p_ubootVersion, out tmpVal))
                devInfo.p_UbootVersionNo = tmpVal;

            if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
            {
                devInfo.p_DeviceType = GARRALIA.SharedClasses.Enums.DeviceType.GARRALIA340;

                // A null version boxes to a null object, and Convert.ToInt32 turns that into 0, so
                // 0 is written back to the XML object and used in the request.
                devInfo.p_UpdatePackageVersionNo = Convert.ToInt32(GetDeviceUpdatePackageVersion());
                (xmldev as XMLDevice340Info).p_updatePackageVersion = devInfo.p_UpdatePackageVersionNo.ToString();

                //transforme in Json string
                devInfo.p_DeviceAppsVersionNo = GetGARRALIA340AppsInfoToJSONString(xmldev as XMLDevice340Info);
            }


            return devInfo;
        }

        /// <summary>
        /// Builds a JSON object by hand with nine fixed keys. Missing app versions become "0", so a
        /// record with no app versions still yields nine pairs; the last key takes p_infoVersion
        /// with no such substitution.
        /// </summary>
        public static string GetGARRALIA340AppsInfoToJSONString(XMLDevice340Info deviceToUpdate)
        {
            string garralia340_lib = "garralia340_lib";
            string garralia280_server = "garralia340_server";
            string garralia280_batterymonitor = "garralia340_batterymonitor";
            string garralia280_screenremoteapp = "garralia340_screenremoteapp";
            string dt280_db = "garralia340_db";
            string garralia280_db_sensor = "garralia340_db_sensor";
            string garralia280_db_config = "garralia340_db_config";
            string garralia280_db_bluetooth_audio = "bluetooth_audio";
            string fram = "fram";

            string _0 = "0";

            return string.Format("{{\"{0}\":\"{1}\",\"{2}\":\"{3}\",\"{4}\":\"{5}\",\"{6}\":\"{7}\",\"{8}\":\"{9}\",\"{10}\":\"{11}\",\"{12}\":\"{13}\",\"{14}\":\"{15}\",\"{16}\":\"{17}\"}}",
            garralia340_lib, deviceToUpdate.p_libsdtVersion == null ? _0 : deviceToUpdate.p_libsdtVersion,
            garralia280_server, deviceToUpdate.p_garralia280serverVersion == null ? _0 : deviceToUpdate.p_garralia280serverVersion,
            garralia280_batterymonitor, deviceToUpdate.p_garralia280BatteryMonitorVersion == null ? _0 : deviceToUpdate.p_garralia280BatteryMonitorVersion,
            garralia280_screenremoteapp, deviceToUpdate.p_screenremoteappVersion == null ? _0 : deviceToUpdate.p_screenremoteappVersion,
            dt280_db, deviceToUpdate.p_db_garralia280Version == null ? _0 : deviceToUpdate.p_db_garralia280Version,
            garralia280_db_sensor, deviceToUpdate.p_db_garralia280_sensorVersion == null ? _0 : deviceToUpdate.p_db_garralia280_sensorVersion,
            garralia280_db_config, deviceToUpdate.p_db_garralia280_configVersion == null ? _0 : deviceToUpdate.p_db_garralia280_configVersion,
            garralia280_db_bluetooth_audio, deviceToUpdate.p_bluetooth_version == null ? _0 : deviceToUpdate.p_bluetooth_version,
            fram, deviceToUpdate.p_infoVersion
            );
        }

        /// <summary>
        /// Downloads a version log by SCP and expects text with exactly one '#'. For "x#1.2.3" the
        /// parsed Version gives Major 1, Minor 2, Build 3, concatenated to "123" and returned as
        /// 123. For "x#1.2" Build is -1, "12-1" fails int.Parse, and the catch returns null. A
        /// missing file, a failed transfer or any other format also returns null.
        /// </summary>
        int? GetDeviceUpdatePackageVersion()
        {
            try
            {

                if (DeviceIPAdresse() == "0.0.0.0") return null;

                string remotelog = "/var/garralia280info/Log/updatePackageVersion.log";
                TransferForm frmTransfer = new TransferForm(DeviceIPAdresse(), true, new FileTransferEvent(sshCp_OnTransferStart), new FileTransferEvent(sshCp_OnTransferProgress), new FileTransferEvent(sshCp_OnTransferEnd));
                if (frmTransfer.FileExistsOnLinux(remotelog))
                {
                    string localpath = BLShared.GetUASFolder() + "\\updatePackageVersion.log";
                    frmTransfer.AddDownloadScpFile(localpath, remotelog);
                    frmTransfer.ShowDialog();
                    if (frmTransfer.p_result)
                    {
                        frmTransfer.ClearFiles();

                        string[] versionLog = System.IO.File.ReadAllText(localpath).Split('#');
                        if (versionLog.Length == 2)
                        {
                            System.Version ver = new Version(versionLog[1]);
                            return int.Parse(string.Format("{0}{1}{2}", ver.Major, ver.Minor, ver.Build));
                        }
                    }
                    else
                    {
                        frmTransfer.ClearFiles();
                        // Thrown inside the try and caught below it, so a failed transfer also
                        // ends in null.
                        throw new Exception("Transfer timeout.");
                    }
                }
            }
            catch
            {
            }
            return null;
        }
        #endregion get device info

        #region check device download files
        /// <summary>
        /// Only the 340 type can report an update: it needs at least one image of the matching
        /// image type. Every other type returns false.
        /// </summary>
        private bool ExistUpdateFiles(List<UpdateImage> updateImages, GARRALIADeviceInfo _deviceInfo)
        {
            bool isAvailable = false;

            if (_deviceInfo.p_DeviceType == GARRALIA.SharedClasses.Enums.DeviceType.GARRALIA340)
            {
                isAvailable = updateImages.Where(i => i.imageType == GARRALIA.SharedClasses.Enums.UpdateImageType.GARRALIA340Image).Count() > 0;
            }

            return isAvailable;
        }



        #endregion

        #region check for update
        /// <summary>
        /// fonction bloquante - montre synchronisation update File
        /// </summary>
        /// <returns></returns>
        public bool CheckForConnectedDeviceUpdate()
        {
            // Starts the worker thread and spins on WaitDeviceToCheckUpdateComplete until the
            // result is set or _Cancel is true. Result then blocks until the worker has set a
            // value.
            TaskCompletionSource<bool> tsc = new TaskCompletionSource<bool>();
            Thread t = new Thread(new ParameterizedThreadStart(_CheckForConnectedDeviceUpdate));
            t.Start(tsc); ;

            try
            {
                while (Thread.CurrentThread.IsAlive && !(_Cancel))
                {
                    if (tsc != null && tsc.Task.IsCompleted)
                        break;

                    if (WaitDeviceToCheckUpdateComplete != null)
                        WaitDeviceToCheckUpdateComplete();
                }
            }
            finally
            {
                t.Abort();
            }

            return tsc.Task.Result;
        }

        /// <summary>
        /// Every path sets tsc exactly once: false for an unresolved address, a failed transfer or
        /// any exception, and otherwise whether an update was found.
        /// </summary>
        private void _CheckForConnectedDeviceUpdate(dynamic data)
        {

            TaskCompletionSource<bool> tsc = (TaskCompletionSource<bool>)data;

            try
            {
                string host = DeviceIPAdresse();
                if (host == "0.0.0.0")
                {
                    tsc.SetResult(false);
                    return;
                }

                // The return value is ignored; the transfer is attempted whether or not the device
                // answered within three seconds.
                WaitForDevice(3);

                // device xml path
                string DEVICEXMLPATH = GetDeviceXmlPath();

                TransferForm frmTransfer = new TransferForm(host, true, new FileTransferEvent(sshCp_OnTransferStart), new FileTransferEvent(sshCp_OnTransferProgress), new FileTransferEvent(sshCp_OnTransferEnd));
                frmTransfer.AddDownloadScpFile(BLShared.GetUASFolder() + "\\device.xml", DEVICEXMLPATH);
                frmTransfer.ShowDialog();
                if (frmTransfer.p_result)
                {
                    frmTransfer.ClearFiles();
                    // The parsed object is always an XMLDevice340Info, whichever remote path was
                    // downloaded.
                    _LastDeviceInfo = new XMLDevice340Info();
                    _LastDeviceInfo.OpenDocument();
                    _LastDeviceInfo.LoadDeviceInfo();
                    Log.Instance.LogMsg("Loaded device parameters " + _LastDeviceInfo.ToString(), Log.Level.Verbose);

                }
                else
                {
                    frmTransfer.ClearFiles();
                    tsc.SetResult(false);
                    return;
                }

                ExtranetProxyClient extServer = new ExtranetProxyClient(string.Empty, string.Empty);
                GARRALIADeviceInfo _deviceInfo = GetDeviceInfo(DeviceDetection.LastDeviceInfo);
                // The request is built from the freshly parsed device info and always targets the
                // PROD environment.
                UpdateRequestResponse response = extServer.CreateDeviceUpdateRequest(_deviceInfo, GARRALIA.SharedClasses.Enums.Environment.PROD, false);
                List<UpdateImage> listUpdate = response.updateImages;
                // Stored statically, so LastDeviceUpdateAvailable exposes the result after the
                // blocking call returns.
                _LastDeviceUpdateAvailable = ExistUpdateFiles(listUpdate, _deviceInfo);

                tsc.SetResult(Convert.ToBoolean(_LastDeviceUpdateAvailable));
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Warning);
                tsc.SetResult(false);
            }

        }

        #endregion


    }
}
