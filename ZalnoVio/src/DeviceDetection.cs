/*
 * Detects supported devices over USB, with a WMI scan of Plug and Play entities, or over the
 * network, by pinging an address and trying SSH logins with each family's credentials. Each scan
 * runs on its own BackgroundWorker: Start picks a worker from usbMode, and the completion handlers
 * build a list of detected families and raise OnDeviceConnection. The USB path can fall back once
 * to the network scan. The static WaitForDevice overloads poll a host by ping and SSH until it
 * answers or a countdown ends. They share static fields for host, credentials, timeout and the
 * cancel flag, and the most recent call sets all of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using GARRALIA.SharedClasses;
using ZalnoVio.Classes;
using ZalnoVio.Enums;

using FSM.DotNetSSH.jsch;
using FSM.DotNetSSH.java.util;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;

namespace ZalnoVio
{
    /// <summary>
    /// Holds the detection settings and the last USB scan result. The completion handlers run on
    /// the thread that started the worker when that thread has a synchronization context, such as a
    /// WinForms UI thread.
    /// </summary>
    public class DeviceDetection
    {
        /// <summary>
        /// Gets the detected families, true for a USB result or false for a network result, and an
        /// IP address. That address is the custom one after a network scan, or the one Utils gives
        /// for the checked family after a USB scan.
        /// </summary>
        public delegate void DelegateConnectionChanged(List<DeviceFamilyType> _DeviceConnectedList, bool usbMode, string _DeviceIPAddress);
        public delegate void DelegateGARRALIA340ConnectionChanged();
        /// <summary>
        /// onConnection is true when the USB query returned at least one matching entity.
        /// </summary>
        public delegate void DelegateOnCOnnectionLoading(bool onConnection);

        #region constants

        /// <summary>
        /// Seconds that the static waits allow before giving up; GetDeviceTimeout picks one per
        /// family.
        /// </summary>
        private const int MAX_TIME_START_RAPSODYBOX_DEVICE = 80;
        private const int MAX_TIME_START_GARRALIA2XX_GARRALIA340_DEVICE = 25;
        /// <summary>
        /// Static cancel flag that WaitTimeout reads once per tick; each WaitForDevice overload
        /// clears it at the start.
        /// </summary>
        private static bool _Cancel = false;


        #endregion

        /// <summary>
        /// Settings of the latest static wait call, shared by every instance and thread.
        /// </summary>
        private static string _Host = null;
        private static string _User = null;
        private static string _Pwd = null;
        /// <summary>
        /// In seconds; 120 until a wait call sets it.
        /// </summary>
        private static int _TimeOut = 120;
        /// <summary>
        /// Reused across USB scans: the worker clears it at the start of each scan, and
        /// ConnectionStatusChanged reads it once the worker completes.
        /// </summary>
        private ConnectionCheckResponse connectionCheckResponse = new ConnectionCheckResponse();

        /// <summary>
        /// The family passed to Start. A family is reported only when both this and
        /// DeviceFamilyCheck are NONE or equal to that family.
        /// </summary>
        private DeviceFamilyType deviceTypeToDetect;
        /// <summary>
        /// Optional hooks: _WaitCallback gets the seconds left on each tick, and _WaitMainCallback
        /// is called over and over while WaitForDeviceSSH waits.
        /// </summary>
        private static DeviceWaitCallback _WaitCallback = null;
        private static DeviceMainWaitCallback _WaitMainCallback = null;
        private BackgroundWorker m_USBDriverCheckWorker;
        private BackgroundWorker m_NetworkCheckWorker;
        public DelegateConnectionChanged OnDeviceConnection;
        public DelegateGARRALIA340ConnectionChanged ConnectionGARRALIA340CheckResponse;
        public DelegateOnCOnnectionLoading OnConnectionLoading;
        private DeviceFamilyType m_deviceFamilyCheck = DeviceFamilyType.NONE;
        /// <summary>
        /// Starts true, so Start runs the USB scan unless usbMode is set to false.
        /// </summary>
        private bool m_usbMode = true;
        private string m_CustomIpAddress;
        private DeviceFamilyType m_NetworkDeviceFamily;
        /// <summary>
        /// One-shot: ConnectionStatusChanged resets it to false after every USB result that reaches
        /// it, so the network fallback must be set again before each Start.
        /// </summary>
        private bool m_TryNetworkModeIfNoUSBDevice;

        public ConnectionCheckResponse GetConnectionCheckResponse { get { return connectionCheckResponse; } }

        #region public properties
        public DeviceFamilyType DeviceFamilyCheck
        {
            get => m_deviceFamilyCheck;
            set => m_deviceFamilyCheck = value;
        }

        public DeviceFamilyType NetworkdeviceFamily { get => m_NetworkDeviceFamily; }

        public bool usbMode
        {
            get => m_usbMode;
            set => m_usbMode = value;
        }

        public string CustomIpAddress
        {
            get => m_CustomIpAddress;
            set => m_CustomIpAddress = value;
        }

        public bool TryNetworkModeIfNoUSBDevice { set => m_TryNetworkModeIfNoUSBDevice = value; }

        #endregion
        /// <summary>
        /// The handlers are attached once here, so one instance can run each scan many times.
        /// </summary>
        public DeviceDetection()
        {
            m_USBDriverCheckWorker = new BackgroundWorker();
            m_USBDriverCheckWorker.DoWork += this.m_USBDriverCheckWorker_DoWork;
            m_USBDriverCheckWorker.RunWorkerCompleted += this.m_USBDriverCheckWorker_RunWorkerCompleted;
            m_USBDriverCheckWorker.WorkerReportsProgress = true;
            m_USBDriverCheckWorker.WorkerSupportsCancellation = true;


            m_NetworkCheckWorker = new BackgroundWorker();
            m_NetworkCheckWorker.DoWork += this.m_NetworkCheckWorker_DoWork;
            m_NetworkCheckWorker.RunWorkerCompleted += this.m_NetworkCheckWorker_RunWorkerCompleted;
            m_NetworkCheckWorker.WorkerReportsProgress = true;
            m_NetworkCheckWorker.WorkerSupportsCancellation = true;
        }
        /// <summary>
        /// A call made while the chosen worker is busy is ignored. devicefamily is stored only in
        /// USB mode; network mode resets NetworkdeviceFamily to NONE before scanning.
        /// </summary>
        public void Start(DeviceFamilyType devicefamily = DeviceFamilyType.NONE)
        {
            if (m_usbMode)
            {
                deviceTypeToDetect = devicefamily;
                if (!m_USBDriverCheckWorker.IsBusy)
                {
                    m_USBDriverCheckWorker.RunWorkerAsync();

                }
            }
            else
            {
                if (!m_NetworkCheckWorker.IsBusy)
                {
                    m_NetworkDeviceFamily = DeviceFamilyType.NONE;
                    m_NetworkCheckWorker.RunWorkerAsync();
                }
            }
        }
        /// <summary>
        /// Requests cancellation on the USB worker only; the network worker is left running.
        /// </summary>
        public void Stop()
        {
            m_USBDriverCheckWorker.CancelAsync();
        }
        private void m_USBDriverCheckWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            // Clearing first keeps devices from an earlier scan out of this result.
            connectionCheckResponse.Clear();
            connectionCheckResponse.CheckStage = CheckStage.CHECK_STARTED;
            ManagementObjectCollection managementObjectCollection;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name,PNPDeviceID, HardwareID FROM Win32_PnPEntity WHERE PNPDeviceID LIKE 'USB\\\\VID_0525&PID_A4A2%' OR PNPDeviceID LIKE 'USB\\\\VID_0525&PID_9901%'"))
            {
                managementObjectCollection = searcher.Get();
                // Count is read before the searcher is disposed. The loading callback runs here on
                // the worker thread, not on the UI thread.
                OnConnectionLoadingStatus(managementObjectCollection.Count > 0);
            }
            // Same rule as ConnectionChecker: a matching entity sets CONNECTED, names with the
            // prefix are recorded, and the first other name marks UNSTABLE_DRIVER and ends the
            // loop.
            foreach (ManagementObject usbDevice in managementObjectCollection)
            {
                string name = string.Empty;
                string pnpDeviceId = string.Empty;
                string deviceId = string.Empty;
                connectionCheckResponse.ConnectionStatus = ConnectionStatus.CONNECTED;

                if (usbDevice["Name"] != null)
                {
                    name = usbDevice["Name"].ToString();
                }
                if (usbDevice["PNPDeviceID"] != null)
                {
                    pnpDeviceId = usbDevice["PNPDeviceID"].ToString();
                }
                if (usbDevice["HardwareID"] != null)
                {
                    deviceId = ((string[])usbDevice["HardwareID"]).ElementAt(0).ToString();
                }

                if (name.StartsWith("GARRALIA2xx"))
                {
                    connectionCheckResponse.AddDevice(name, pnpDeviceId, deviceId);
                }
                else
                {
                    connectionCheckResponse.DriverStatus = DriverStatus.UNSTABLE_DRIVER;
                    break;
                }

            }
            // The collection is disposed, then a full garbage collection runs and this worker
            // waits for pending finalizers before marking the stage.
            managementObjectCollection.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            connectionCheckResponse.CheckStage = CheckStage.CONNECTION_CHECKED;
        }

        private void m_USBDriverCheckWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e is not read, so a scan that threw is reported from whatever state the response had
            // reached.
            ConnectionStatusChanged();
        }



        #region Network Methods

        private void m_NetworkCheckWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // With no custom address, no scan runs and NetworkdeviceFamily stays NONE, as Start
            // set it.
            if (m_CustomIpAddress != null)
                m_NetworkDeviceFamily = DeviceTypeConnected(m_CustomIpAddress);
        }
        private void m_NetworkCheckWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty list means no device answered; otherwise the list holds the one family that
            // was found.
            if (OnDeviceConnection != null)
            {
                List<DeviceFamilyType> _DeviceConnectedList = new List<DeviceFamilyType>();
                if (m_NetworkDeviceFamily != DeviceFamilyType.NONE)
                    _DeviceConnectedList.Add(m_NetworkDeviceFamily);
                OnDeviceConnection(_DeviceConnectedList, false, m_CustomIpAddress);
            }
        }
        #endregion

        private void OnConnectionLoadingStatus(bool status)
        {
            if (OnConnectionLoading != null)
            {
                OnConnectionLoading.Invoke(status);
            }
        }

        /// <summary>
        /// Builds the list reported after a USB scan. An unstable driver gives the single entry
        /// NONE. Otherwise each family is added when its response check passes and both filters
        /// allow it. For example, DeviceFamilyCheck NONE with Start(RAPSODYBOX) and only an MK1
        /// device attached gives an empty list.
        /// </summary>
        private void ConnectionStatusChanged()
        {
            List<DeviceFamilyType> _DeviceConnectedList = new List<DeviceFamilyType>();

            // With no subscriber, no list is built and the network fallback is never tried.
            if (OnDeviceConnection != null)
            {
                if (connectionCheckResponse.DriverStatus == DriverStatus.UNSTABLE_DRIVER)
                {
                    _DeviceConnectedList.Add(DeviceFamilyType.NONE);
                }
                else if (connectionCheckResponse.ConnectionStatus == ConnectionStatus.CONNECTED)
                {
                    if (m_deviceFamilyCheck == DeviceFamilyType.NONE || m_deviceFamilyCheck == DeviceFamilyType.GARRALIA340)
                    {
                        if (deviceTypeToDetect == DeviceFamilyType.GARRALIA340 || deviceTypeToDetect == DeviceFamilyType.NONE)
                        {
                            if (this.connectionCheckResponse.IsGARRALIA340DeviceConnected())
                            {
                                _DeviceConnectedList.Add(DeviceFamilyType.GARRALIA340);
                            }
                        }


                    }
                    if (m_deviceFamilyCheck == DeviceFamilyType.NONE || m_deviceFamilyCheck == DeviceFamilyType.GARRALIA270MK1)
                    {
                        if (deviceTypeToDetect == DeviceFamilyType.GARRALIA270MK1 || deviceTypeToDetect == DeviceFamilyType.NONE)
                        {
                            if (this.connectionCheckResponse.IsGARRALIA270MK1DeviceConnected())
                            {
                                _DeviceConnectedList.Add(DeviceFamilyType.GARRALIA270MK1);
                            }
                        }

                    }
                    // An MK2 device is reported under GARRALIA270MK1, so the list can hold that
                    // value twice when both kinds are attached.
                    if (m_deviceFamilyCheck == DeviceFamilyType.NONE || m_deviceFamilyCheck == DeviceFamilyType.GARRALIA270MK1)
                    {
                        if (deviceTypeToDetect == DeviceFamilyType.GARRALIA270MK1 || deviceTypeToDetect == DeviceFamilyType.NONE)
                        {
                            if (this.connectionCheckResponse.IsGARRALIA270MK2DeviceConnected())
                            {
                                _DeviceConnectedList.Add(DeviceFamilyType.GARRALIA270MK1);
                            }
                        }
                    }
                    if ((m_deviceFamilyCheck == DeviceFamilyType.NONE || m_deviceFamilyCheck == DeviceFamilyType.RAPSODYBOX) && (deviceTypeToDetect == DeviceFamilyType.RAPSODYBOX || deviceTypeToDetect == DeviceFamilyType.NONE))
                    {
                        if (this.connectionCheckResponse.IsRapsodyBoxConnected())
                        {
                            _DeviceConnectedList.Add(DeviceFamilyType.RAPSODYBOX);
                        }
                    }
                }

                // The fallback starts only when the list holds no real family (it is empty, or
                // holds just the NONE from an unstable driver) and the fallback is set. Its result
                // then comes through the network completion handler instead of a USB report. If
                // the network worker is busy, no report is raised for this scan.
                if (_DeviceConnectedList.Where(df=> df!=DeviceFamilyType.NONE).Count ()== 0 && m_TryNetworkModeIfNoUSBDevice == true)
                {
                    m_TryNetworkModeIfNoUSBDevice = false;
                    if (!this.m_NetworkCheckWorker.IsBusy)
                    {
                        m_NetworkDeviceFamily = DeviceFamilyType.NONE;
                        this.m_NetworkCheckWorker.RunWorkerAsync();
                        return;
                    }
                }
                else
                {
                    m_TryNetworkModeIfNoUSBDevice = false;

                    // The reported IP comes from the checked family, even when the list is empty.
                    OnDeviceConnection(_DeviceConnectedList, true, Utils.GetDeviceIPAdresse(m_deviceFamilyCheck));
                }



            }
        }
        /// <summary>
        /// Returns true when the list holds at least one family other than NONE.
        /// </summary>
        private bool NoDeviceDetected(List<DeviceFamilyType> _DeviceConnectedList)
        {
            return _DeviceConnectedList.Count(d => d != DeviceFamilyType.NONE) > 0;
        }

        #region static Methods
        /// <summary>
        /// Returns true at once when the host answers both ping and SSH. Otherwise it polls until
        /// the host answers or timeout seconds pass. It blocks the calling thread, including the
        /// 200 ms pause before the first probe.
        /// </summary>
        public static bool WaitForDevice(int timeout, string host, string user, string pwd)
        {
            _Cancel = false;
            _TimeOut = timeout;
            _Host = host;
            _User = user;
            _Pwd = pwd;
            Thread.Sleep(200);

            if (!isDeviceConnected(_Host, _User, _Pwd))
            {
                if (!WaitForDeviceSSH(_TimeOut, _Host, _User, _Pwd))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Like the overload above, but the timeout, address and credentials come from the family.
        /// </summary>
        public static bool WaitForDevice(DeviceFamilyType deviceFamily)
        {
            _Cancel = false;
            _TimeOut = GetDeviceTimeout(deviceFamily);
            _Host = Utils.GetDeviceIPAdresse(deviceFamily);
            _User = Utils.GetDeviceUser(deviceFamily);
            _Pwd = Utils.GetDevicePwd(deviceFamily);
            Thread.Sleep(200);

            if (!isDeviceConnected(_Host, _User, _Pwd))
            {
                if (!WaitForDeviceSSH(_TimeOut, _Host, _User, _Pwd))
                {
                    return false;
                }
            }
            return true;
        }

        private static int GetDeviceTimeout(DeviceFamilyType deviceFamily)
        {
            if (deviceFamily == DeviceFamilyType.GARRALIA340)
                return MAX_TIME_START_GARRALIA2XX_GARRALIA340_DEVICE;
            if (deviceFamily == DeviceFamilyType.GARRALIA270MK1)
                return MAX_TIME_START_GARRALIA2XX_GARRALIA340_DEVICE;
            if (deviceFamily == DeviceFamilyType.RAPSODYBOX)
                return MAX_TIME_START_RAPSODYBOX_DEVICE;

            // Families not listed above get 0.
            return 0;
        }


        /// <summary>
        /// Countdown run on its own thread. Each tick lowers the count, reports it, sleeps one
        /// second, and completes tscTimer with true when the count reaches zero. It stops early
        /// once the probe completes tsc or the cancel flag is set. For example, second = 25 gives
        /// 25 ticks, with the callback seeing 24 down to 0.
        /// </summary>
        private static void WaitTimeout(int second, TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer)
        {
            int _Second = second;
            while (Thread.CurrentThread.IsAlive)
            {
                if (tsc != null && tsc.Task.IsCompleted)
                    break;
                _Second--;
                if (_Cancel)
                {

                    if (tscTimer != null)
                        tscTimer.SetResult(true);

                    break;
                }
                if (_WaitCallback != null)
                    _WaitCallback(_Second);

                Thread.Sleep(1000);
                if (_Second == 0)
                {
                    if (tscTimer != null)
                        tscTimer.TrySetResult(true);

                    break;
                }
            }
        }
        /// <summary>
        /// Starts the probe thread and the countdown thread, then spins on the calling thread,
        /// invoking the main callback, until either source completes. The result is true only when
        /// tsc completed with true; a completion of the timer alone gives false.
        /// </summary>
        private static bool WaitForDeviceSSH(int timeout, string host, string user, string pwd)
        {


            // Only the probe completes tsc, and only on success. The countdown completes tscTimer
            // on timeout or cancel, and the probe completes it with false on success.
            var tsc = new TaskCompletionSource<bool>();
            var tscTimer = new TaskCompletionSource<bool>();

            Thread threadTimeout = new Thread(() => WaitTimeout(timeout, tsc, tscTimer));
            Thread t = new Thread(() => WaitForDevice(tsc, tscTimer, host, user, pwd));

            t.Start();
            threadTimeout.Start();

            while (!tsc.Task.IsCompleted && !tscTimer.Task.IsCompleted)
            {
                if (_WaitMainCallback != null)
                    _WaitMainCallback();
            }
            // Result is read only after IsCompleted, so this line does not block.
            return tsc.Task.IsCompleted && tsc.Task.Result;
        }




        /// <summary>
        /// Probes every 500 ms. On success it completes tsc with true and tscTimer with false. It
        /// exits once the countdown has completed tscTimer. Exceptions are written to the console
        /// and polling goes on.
        /// </summary>
        public static void WaitForDevice(TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer, string host, string user, string pwd)
        {
            while (Thread.CurrentThread.IsAlive)
            {
                try
                {
                    if (isDeviceConnected(host, user, pwd))
                    {
                        if (tsc != null)
                            tsc.TrySetResult(true);

                        if (tscTimer != null)
                            tscTimer.TrySetResult(false);
                        break;
                    }
                    // tscTimer is read here without a null check, so callers must pass a non-null
                    // one.
                    if (tscTimer.Task.IsCompleted)
                        break;
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Pings with a 500 ms timeout, then tries SSH logins with the GARRALIA340 credentials
        /// first and the GARRALIA270MK1 credentials second; the first login that succeeds names the
        /// family. No reply, no login, or any exception gives NONE. RAPSODYBOX is never tried here.
        /// </summary>
        public static DeviceFamilyType DeviceTypeConnected(string ipAdress)
        {

            try
            {

                Ping ping = new Ping();
                PingReply pinger = ping.Send(ipAdress, 500);
                if (pinger.Status == IPStatus.Success)
                {
                    if (CheckUserConnection(ipAdress, Utils.GetDeviceUser(DeviceFamilyType.GARRALIA340), Utils.GetDevicePwd(DeviceFamilyType.GARRALIA340)))
                        return DeviceFamilyType.GARRALIA340;
                    if (CheckUserConnection(ipAdress, Utils.GetDeviceUser(DeviceFamilyType.GARRALIA270MK1), Utils.GetDevicePwd(DeviceFamilyType.GARRALIA270MK1)))
                        return DeviceFamilyType.GARRALIA270MK1;
                }
                return DeviceFamilyType.NONE;
            }
            catch
            {
                return DeviceFamilyType.NONE;
            }
        }

        public static bool IsDeviceConnected(DeviceFamilyType deviceFamilyType)
        {
            return isDeviceConnected(Utils.GetDeviceIPAdresse(deviceFamilyType), Utils.GetDeviceUser(deviceFamilyType), Utils.GetDevicePwd(deviceFamilyType));
        }



        /// <summary>
        /// Opens an SSH session on port 22 with strict host key checking off and a 500 ms connect
        /// timeout, and closes it right after a successful connect. Failures inside the try give
        /// false; getSession runs outside the try, so any exception it throws goes to the caller.
        /// </summary>
        private static bool CheckUserConnection(string host, string user, string pwd)
        {
            bool isConnected = false;
            Session session = null;
            Hashtable config = new Hashtable();
            config.put("StrictHostKeyChecking", "no");
            JSch jsch = new JSch();

            session = jsch.getSession(user, host, 22);
            session.setConfig(config);
            session.setPassword(pwd);
            try
            {
                session.connect(500);
                isConnected = session.isConnected();
                session.disconnect();
            }
            catch
            {
                isConnected = false;
            }
            finally
            {
                if (session != null)
                {
                    session.disconnect();
                    session = null;
                }
            }
            return isConnected;
        }



        /// <summary>
        /// A host that doesn't answer ping within 500 ms is reported as not connected, and no SSH
        /// attempt is made.
        /// </summary>
        private static bool isDeviceConnected(string host, string user, string pwd)
        {
            bool isConnected = false;
            try
            {
                Ping ping = new Ping();
                PingReply pinger = ping.Send(host, 500);
                if (pinger.Status == IPStatus.Success)
                {
                    isConnected = CheckUserConnection(host, user, pwd);
                }
            }
            catch
            {
                isConnected = false;
            }
            return isConnected;
        }

        /// <summary>
        /// Signature for _WaitCallback, which gets the seconds left.
        /// </summary>
        public delegate void DeviceWaitCallback(int second);
        public delegate void DeviceMainWaitCallback();
        #endregion


    }

}
