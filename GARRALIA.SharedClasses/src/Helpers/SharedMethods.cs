using GARRALIA.SharedClasses.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace GARRALIA.SharedClasses.Helpers
{
    public static class SharedMethods
    {
        public enum GARRALIAApplicationName
        {
            GARRALIAToolManagement,
            GARRALIAUpdater
        }

        /// <summary>
        /// Returns True if Pc has a network interface true, else returns False.
        /// </summary>
        /// <returns></returns>
        public static bool TestNetworkConnection()
        {
            // Returns true as soon as any interface other than loopback or tunnel is up. It does
            // not show that a given host or the internet is reachable.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static bool CheckInternetConnection(string base_url)
        {
            try
            {
                if (base_url == String.Empty)
                    return false;
                else
                {
                    // Any URL that opens a response stream counts as connected, and the stream is
                    // disposed unread. A null URL, a failed request or an HTTP error status all
                    // end in the catch and return false.
                    using (WebClient client = new WebClient())
                    using (client.OpenRead(base_url))
                        return true;
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); return false; }
        }

        public static void InvokeDelegate(Delegate delegate_, params object[] objs)
        {
            try
            {
                // A null delegate is ignored. Exceptions from the target arrive wrapped by
                // DynamicInvoke and are swallowed, as are wrong argument counts or types, so
                // callers cannot tell a failed call from a successful one.
                if (delegate_ != null)
                    delegate_.DynamicInvoke(objs);
            }
            catch (Exception) { }
        }

        private static List<string> GetPortsName()
        {
            // Distinct keeps each port name once before sorting and index lookup.
            return SerialPort.GetPortNames().Distinct().ToList();
        }

        /// <summary>
        /// Returns a list with all Pc available ports sorted by port number.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetPortsName_Sort()
        {
            var portsName = GetPortsName();
            try
            {
                var tmpPortName = new int[portsName.Count];
                for (int i = 0; i < portsName.Count; i++)
                    Int32.TryParse(portsName[i].Substring(3), out tmpPortName[i]);

                // Sorting the numeric parts orders ports by number rather than by text: COM10,
                // COM3, COM4 become COM3, COM4, COM10, where an ordinal string sort would keep
                // COM10 first.
                Array.Sort(tmpPortName);

                for (int i = 0; i < tmpPortName.Length; i++)
                    portsName[i] = "COM" + tmpPortName[i];
            }
            catch (Exception ex) { Console.WriteLine("Error : " + ex.Message); }
            return portsName;
        }

        /// <summary>
        /// Returns the port index in port list define by param "portCom" if exists, otherwise return -1. 
        /// </summary>
        /// <param name="portCom"></param>
        /// <returns></returns>
        public static int GetIndexPortComExistInList(string portCom)
        {
            int index = -1;
            var ports = GetPortsName_Sort();
            // The index refers to the numerically sorted list. Matching is exact and
            // case-sensitive, so "com3" is not found and gives -1.
            if (ports.Contains(portCom))
            {
                for (int i = 0; i < ports.Count && index.Equals(-1); i++)
                {
                    if (ports[i].Equals(portCom))
                        index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Initialize a prefixes list according to device type defined in param "deviceType".
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        private static List<string> InitListsPrefix(GARRALIA2xxDeviceType deviceType)
        {
            List<string> list = new List<string>();
            // Device types without a case get an empty list, so every prefix check against them
            // returns false. The MK1 and MK2 lists together hold the same prefixes as the
            // GARRALIA270 and GARRALIA200 lists, plus 531.
            switch (deviceType)
            {
                case GARRALIA2xxDeviceType.GARRALIA270:
                    InitList(ref list, 270, 273, 280, 281, 274, 275, 282, 283);
                    break;
                case GARRALIA2xxDeviceType.GARRALIA200:
                    InitList(ref list, 504, 505, 529, 530, 502, 503, 527, 528);
                    break;
                case GARRALIA2xxDeviceType.GARRALIA_LUBE_EXPERT:
                    InitList(ref list, 531);
                    break;
                case GARRALIA2xxDeviceType.GARRALIA2xx_MK2:
                    InitList(ref list, 529, 530, 280, 281, 527, 528, 282, 283, 531);
                    break;
                case GARRALIA2xxDeviceType.GARRALIA2xx_MK1:
                    InitList(ref list, 504, 505, 270, 273, 502, 503, 274, 275);
                    break;
            }
            return list;
        }

        /// <summary>
        /// Initialize a generic list with objects and its values.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="parameters"></param>
        private static void InitList(ref List<string> list, params object[] parameters)
        {
            // The caller's list is replaced rather than appended to, so anything already in it is
            // dropped. Values are stored through ToString, so the numbers become decimal strings
            // matched against the start of eqNo.
            list = new List<string>();
            foreach (var item in parameters)
            {
                list.Add(item.ToString());
            }
        }

        /// <summary>
        /// Checks whether the device is GARRALIA2xx family type according to the code defined in param "eqNo" start with prefixes list.
        /// </summary>
        /// <param name="eqNo"></param>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static bool CheckGARRALIA2xxDeviceTypeWithPrefix(string eqNo, GARRALIA2xxDeviceType deviceType)
        {
            bool valid = false;
            var list = InitListsPrefix(deviceType);
            if (list != null)
            {
                for (int i = 0; i < list.Count && !valid; i++)
                {
                    // StartsWith compares against the prefix text; for example "2801234" matches
                    // 280 for GARRALIA270 and MK2 but not for MK1. A null eqNo throws here.
                    if (eqNo.StartsWith(list.ElementAt(i)))
                    {
                        valid = true;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Get software Id according to software code defined in param "softwareCode". and return 0 if software code not found.
        /// </summary>
        /// <param name="softwareCode"></param>
        /// <returns></returns>
        public static int GetSoftwareId(SoftwareCode softwareCode)
        {
            int idSoftware = 0;
            // The ids are individual values, not a sequence. Any code without a case returns 0.
            switch (softwareCode)
            {
                case SoftwareCode.DATADUMP:
                    idSoftware = 5;
                    break;
                case SoftwareCode.SHERLOG:
                    idSoftware = 7;
                    break;
                case SoftwareCode.TANKTESTREP:
                    idSoftware = 8;
                    break;
                case SoftwareCode.UAS2:
                    idSoftware = 10;
                    break;
                case SoftwareCode.UASLITE:
                    idSoftware = 11;
                    break;
                case SoftwareCode.RAPSODYBOX:
                    idSoftware = 29;
                    break;
                case SoftwareCode.UAS3:
                    idSoftware = 17;
                    break;
            }

            return idSoftware;
        }

        /// <summary>
        /// Checks if directory exist, if not create a new directory in path define by param "path"
        /// </summary>
        /// <param name="path"></param>
        public static void CreateDirectory(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Call send method of Ping class direct to server.
        /// </summary>
        /// <param name="ipAdress"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static bool PingDevice(string ipAdress, int timeout = 120)
        {
            Ping pingSender = new Ping();
            // The timeout is in milliseconds. Errors from Send, such as a null or unresolvable
            // address, are not caught and reach the caller, while an unanswered ping returns
            // false.
            PingReply reply = pingSender.Send(ipAdress, timeout);

            return reply.Status == IPStatus.Success;
        }

        /// <summary>
        /// Check the prefix of device pcb number or device number defined in param "eqNo" and sensor type according to the list of prefixes defined by device family.
        /// </summary>
        /// <param name="eqNo"></param>
        /// <param name="devFamType"></param>
        /// <returns></returns>
        public static bool IsDevicePrefixCorrect(long eqNo, DeviceFamilyType devFamType)
        {
            return IsDevicePrefixCorrect(eqNo, devFamType, SensorType.UNKNOWN);
        }

        /// <summary>
        /// Check the prefix of sensor pcb number or sensor number defined in param "eqNo" and sensor type according to the list of prefixes defined by sensor type.
        /// </summary>
        /// <param name="eqNo"></param>
        /// <param name="sensorType"></param>
        /// <returns></returns>
        public static bool IsSensorPrefixCorrect(long eqNo, SensorType sensorType)
        {
            // Passing NoDevice makes the three-argument overload skip every family list and test
            // only the sensor prefixes.
            return IsDevicePrefixCorrect(eqNo, DeviceFamilyType.NoDevice, sensorType);
        }

        /// <summary>
        /// Check the prefix of sensor pcb number or sensor number and sensor type according to the list of prefixes defined by sensor type or device pcb number or device number according to the list of prefixes defined by device family.
        /// </summary>
        /// <param name="eqNo"></param>
        /// <param name="devFamType"></param>
        /// <param name="sensorType"></param>
        /// <returns></returns>
        public static bool IsDevicePrefixCorrect(long eqNo, DeviceFamilyType devFamType = DeviceFamilyType.NoDevice, SensorType sensorType = SensorType.UNKNOWN)
        {
            try
            {
                // The prefix is the first three characters of the decimal form; for example
                // 284000123 gives 284, which passes only for GARRALIA340. Numbers below 100 make
                // Substring throw ArgumentOutOfRangeException, which is caught below, so they
                // return false. A negative number yields a prefix such as -12 that matches no
                // case.
                if (Int32.TryParse(eqNo.ToString().Substring(0, 3), out int prefix))
                {
                    // The family check wins. The sensor list is consulted only when devFamType is
                    // NoDevice, and any sensor type other than CONMONSense returns false, so
                    // calling with both defaults always returns false.
                    if (devFamType != DeviceFamilyType.NoDevice)
                    {
                        switch (devFamType)
                        {
                            case DeviceFamilyType.CHECKER:
                                switch (prefix)
                                {
                                    case 549:
                                    case 550:
                                    case 551:
                                    case 552:
                                    case 554:
                                    case 555:
                                    case 556:
                                    case 557:
                                    case 562:
                                        return true;
                                    default:
                                        return false;
                                }
                            case DeviceFamilyType.GARRALIA340:
                                return prefix == 284;
                            // This set is exactly the union of the GARRALIA2xx prefix lists in
                            // InitListsPrefix. Keep it, those lists and the name mapping in
                            // GetGARRALIA2xxDeviceName in step when a prefix is added.
                            case DeviceFamilyType.GARRALIA2xx:
                                switch (prefix)
                                {
                                    case 270:
                                    case 273:
                                    case 274:
                                    case 275:
                                    case 280:
                                    case 281:
                                    case 282:
                                    case 283:
                                    case 502:
                                    case 503:
                                    case 504:
                                    case 505:
                                    case 527:
                                    case 531:
                                    case 528:
                                    case 529:
                                    case 530:
                                        return true;
                                    default:
                                        return false;
                                }
                            case DeviceFamilyType.TSONIC1:
                                switch (prefix)
                                {
                                    case 543: // Tsonic 1 Wall thickness testing device 
                                    case 563: // Tsonic 1 Wall thickness testing device PLUS 
                                        return true;
                                    default:
                                        return false;
                                }
                            case DeviceFamilyType.TSONIC9:
                                switch (prefix)
                                {
                                    case 545:
                                        return true;
                                    default:
                                        return false;
                                }
                            case DeviceFamilyType.RAPSODYBOX:
                                return prefix == 430;
                            default:
                                return false;
                        }
                    }
                    else if (sensorType == SensorType.CONMONSense)
                    {
                        switch (prefix)
                        {
                            case 561:
                            case 564:
                            case 565:
                            case 566:
                            case 567:
                            case 568:
                            case 569:
                            case 570:
                            case 571:
                            case 573:
                            case 574:
                            case 575:
                            case 579:
                            case 580:
                            case 581:
                            case 582:
                            case 583:
                            case 584:
                            case 585:
                            case 586:
                            case 587:
                                return true;
                            default:
                                return false;
                        }
                    }
                }
                else
                    return false;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true if the device type is "USB Device" according to the given family type, otherwise return false.
        /// </summary>
        /// <param name="devFamType"></param>
        /// <returns></returns>
        public static bool IsUSBDevice(DeviceFamilyType devFamType)
        {
            switch (devFamType)
            {
                case DeviceFamilyType.GARRALIA2xx:
                case DeviceFamilyType.GARRALIA340:
                case DeviceFamilyType.RAPSODYBOX:
                case DeviceFamilyType.SONAVU:
                case DeviceFamilyType.VIGILANT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Create a new thread passed in param "method", set if thread is running in Background according to param "threadIsBackground", set thread name in param "threadName assign it to a list of threads of given in param "listThreads" and after starting immediately after start it.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="threadIsBackground"></param>
        /// <param name="listThreads"></param>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static Thread StartThread(ThreadStart method, bool threadIsBackground, ref List<Thread> listThreads, string threadName = null)
        {
            Thread thread = new Thread(method)
            {
                IsBackground = threadIsBackground,
                Name = threadName
            };
            // The thread is started before it is added to the list, so it may already be running
            // or even finished by the time it is tracked. A null list means the thread is not
            // tracked at all.
            thread.Start();
            if (listThreads != null)
            {
                listThreads.Add(thread);
            }
            return thread;
        }

        /// <summary>
        /// Create a new thread passed in param "method", set name in param "threadName", pass parameters in method defined in param "method" with param "parameters" and after starting immediately after start it.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="parameters"></param>
        /// <param name="listThreads"></param>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static Thread StartParameterizedThread(ParameterizedThreadStart method, object parameters, ref List<Thread> listThreads, string threadName = null)
        {
            // These threads are always background threads, so they do not keep the process alive
            // once the foreground threads end.
            Thread thread = new Thread(method)
            {
                IsBackground = true,
                Name = threadName
            };
            thread.Start(parameters);
            if (listThreads != null)
            {
                listThreads.Add(thread);
            }
            return thread;
        }

        /// <summary>
        /// Create a new thread passed in param "method", set name in param "threadName", pass parameters in method defined in param "method" with param "parameters" and after starting immediately after start it.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="parameters"></param>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static Thread StartParameterizedThread(ParameterizedThreadStart method, object parameters, string threadName = null)
        {
            Thread thread = new Thread(method)
            {
                IsBackground = true,
                Name = threadName
            };
            thread.Start(parameters);
            return thread;
        }

        /// <summary>
        /// Returns true if thread defined in param "thread" is aborted from thread list which is in param "listThreads" and remove it name, otherwise return false. 
        /// </summary>
        /// <param name="thread"></param>
        /// <param name="listThreads"></param>
        /// <param name="removeThread"></param>
        /// <returns></returns>
        public static bool AbortThread(Thread thread, ref List<Thread> listThreads, bool removeThread = true)
        {
            bool result = false;
            try
            {
                if ((thread != null) && thread.IsAlive)
                {
                    // On .NET Framework, Abort raises ThreadAbortException inside the target
                    // thread. The catch below is reached only when the target is the calling
                    // thread itself, and ResetAbort then cancels the abort so the caller carries
                    // on.
                    thread.Abort();
                    if (removeThread)
                    {
                        RemoveThread(thread, ref listThreads);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
            }
            finally
            {
                // The finally block runs whether or not the thread was alive, so dead threads are
                // also dropped from the list and the method returns true in every case.
                // RemoveThread checks Contains first, so repeating the removal done above does
                // nothing.
                if (thread != null && thread.Name != string.Empty)
                    Console.WriteLine("Thread Aborted  : " + thread.Name);
                if (removeThread)
                {
                    RemoveThread(thread, ref listThreads);
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Remove existing thread of given thread list in param "listThread".
        /// </summary>
        /// <param name="thread"></param>
        /// <param name="listThreads"></param>
        public static void RemoveThread(Thread thread, ref List<Thread> listThreads)
        {
            try
            {
                if (thread != null && listThreads != null && listThreads.Count > 0 && listThreads.Contains(thread))
                {
                    listThreads.Remove(thread);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Kill all active threads of given thread list in param "listThread".
        /// </summary>
        /// <param name="listThread"></param>
        public static void KillThread(List<Thread> listThread)
        {
            // Each thread is passed to AbortThread along with the same list. Any exception,
            // including one from a null list, is swallowed.
            try
            {
                for (int i = listThread.Count - 1; i >= 0; i--)
                    AbortThread(listThread[i], ref listThread);

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Create a new thread passed in param "method", set if thread is running in Background according to param "threadIsBackground", set thread name in param "threadName" and after starting immediately after start it.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="threadIsBackground"></param>
        /// <param name="threadName"></param>
        /// <returns></returns>
        public static Thread StartThread(ThreadStart method, bool threadIsBackground, string threadName = null)
        {
            Thread thread = new Thread(method)
            {
                IsBackground = threadIsBackground,
                Name = threadName
            };
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Returns the device name according to the device number start with prefix defined in param "eqNo", if pcb device is Not defined and if "onlyMk2" is true return the list of devices type MK2. 
        /// </summary>
        /// <param name="eqNo"></param>
        /// <param name="onlyMk2"></param>
        /// <returns></returns>
        public static string GetGARRALIA2xxDeviceName(string eqNo, bool onlyMk2 = false)
        {
            if (eqNo.Length > 0)
            {
                // Callers must pass at least three characters. An empty string returns
                // "GARRALIA2xx", but one or two characters make Substring throw, which is not
                // caught here, and a null string throws at the Length check.
                if (Int32.TryParse(eqNo.ToString().Substring(0, 3), out int prefix))
                {
                    // With onlyMk2 set, only the MK2 prefixes from InitListsPrefix are named and
                    // MK1 prefixes fall back to the generic name. For example "5041234" gives
                    // "GARRALIA200" by default and "GARRALIA2xx" with onlyMk2. Prefixes outside
                    // both lists also give "GARRALIA2xx".
                    if (!onlyMk2)
                    {
                        // The default names split each InitListsPrefix device list in two: the
                        // GARRALIA270 prefixes name either GARRALIA270 or KMUS, and the
                        // GARRALIA200 prefixes name either GARRALIA200 or BLOK.
                        switch (prefix)
                        {
                            case 504:
                            case 505:
                            case 529:
                            case 530:
                                return "GARRALIA200";

                            case 270:
                            case 273:
                            case 280:
                            case 281:
                                return "GARRALIA270";

                            case 502:
                            case 503:
                            case 527:
                            case 528:
                                return "BLOK";

                            case 274:
                            case 275:
                            case 282:
                            case 283:
                                return "KMUS";

                            case 531:
                                return "LUBExpert";

                            default:
                                return "GARRALIA2xx";
                        }
                    }
                    switch (prefix)
                    {
                        case 280:
                        case 281:
                            return "GARRALIA270";
                        case 282:
                        case 283:
                            return "KMUS";
                        case 527:
                        case 528:
                            return "BLOK";
                        case 529:
                        case 530:
                            return "GARRALIA200";
                        case 531:
                            return "LUBExpert";
                        default:
                            return "GARRALIA2xx";
                    }
                }
            }
            return "GARRALIA2xx";

        }

        /// <summary>
        /// Checks IP address and verifies all fields if all values of IP address is separated by a point, if it is composed of 4 fields and verifies the values of each field of IP address so that it not exceed 255.
        /// </summary>
        /// <param name="ipAdress"></param>
        /// <returns></returns>
        public static bool ValidateIPAddress(string ipAdress)
        {
            bool ipIsOk = false;
            try
            {
                string[] values = ipAdress.Split('.');

                // Split keeps empty entries, so "1.2.3." has four fields and fails on the empty
                // last one in Convert.ToByte, while "1.2.3" has three and fails here.
                if (values.Length == 4)
                {
                    int i = 1;
                    foreach (string value in values)
                    {
                        byte fieldvalue = Convert.ToByte(value);
                        if (!(fieldvalue <= 255))
                        {
                            ipIsOk = false;
                            // These exceptions are caught by this method's own handlers and never
                            // reach the caller. A null argument also ends as false through the
                            // general catch.
                            throw new Exception(String.Format("IP address field {0} may not exceed 255.", i));
                        }
                        i++;
                    }
                    ipIsOk = true;
                }
                else
                {
                    ipIsOk = false;
                    throw new Exception("No valid 4 fields seperated by a point");
                }
            }
            catch (FormatException)
            {
                ipIsOk = false;
            }
            catch (Exception)
            {
                ipIsOk = false;
            }
            return ipIsOk;
        }

        /// <summary>
        /// Checks if given application was launched by checking using Process class if given application name in param "application" exists and return true if it is already running, otherwise return false. 
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        public static bool ApplicationIsRunningCheckWithProcess(GARRALIAApplicationName application)
        {
            bool applicationExist = false;
            try
            {
                // Matching uses the process name without extension, which must equal the enum
                // member's name. The calling process is included, so an application checking its
                // own name always finds at least one. Any failure returns false.
                List<Process> process = Process.GetProcessesByName(application.ToString()).ToList();

                if (process.Count > 0)
                {
                    applicationExist = true;
                }
            }
            catch (Exception) { }
            return applicationExist;
        }

        /// <summary>
        /// Checks if given application was launched by checking given application name in param "applicationName" using unique code which way define in each application program (published in Program.cs) and return true if it already running, otherwise return false. 
        /// </summary>
        /// <param name="applicationName"></param>
        /// <returns></returns>
        public static bool ApplicationIsRunningCheckWithUniqueCode(GARRALIAApplicationName applicationName)
        {
            bool applicationExist = false;
            try
            {
                string uniqueCode = String.Empty;

                if (applicationName == GARRALIAApplicationName.GARRALIAToolManagement)
                {
                    uniqueCode = Utils.GARRALIA_TOOL_MANAGEMENT_UNIQUE_CODE;
                }
                else if (applicationName == GARRALIAApplicationName.GARRALIAUpdater)
                {
                    uniqueCode = Utils.GARRALIA_UPDATER_UNIQUE_CODE;
                }

                // Creating the named mutex with initial ownership and then waiting zero
                // milliseconds reports a running instance only when another process holds it. If
                // this call created it, this thread already owns it and WaitOne returns true at
                // once. The name has no Global\ prefix, so it lives in the current session, and an
                // instance in another logon session is not seen.
                Mutex mutex = new Mutex(true, uniqueCode);
                // A mutex left by a process that ended without releasing it makes WaitOne throw
                // AbandonedMutexException, and the catch below turns that into false.
                applicationExist = !mutex.WaitOne(0, false);
                mutex.Close();
            }
            catch (Exception) { }
            return applicationExist;
        }

        /// <summary>
        /// Returns true if a process with a main window whose name is GARRALIAToolManagement is found among all Pc active processes, otherwise return false. 
        /// </summary>
        /// <param name="applicationName"></param>
        /// <returns></returns>
        public static bool CheckIfApplicationIsRunning(GARRALIAApplicationName applicationName)
        {
            bool isOpen = false;
            // Only processes with a main window handle are considered, so an instance running
            // without a window is not counted.
            var pr = Process.GetProcesses().Where(p => p.MainWindowHandle != IntPtr.Zero).ToList<Process>();

            for (int i = 0; i < pr.Count && !isOpen; i++)
            {
                if (pr.ElementAt(i).ProcessName == GARRALIAApplicationName.GARRALIAToolManagement.ToString())
                {
                    isOpen = true;
                }
            }
            return isOpen;
        }
    }
}
