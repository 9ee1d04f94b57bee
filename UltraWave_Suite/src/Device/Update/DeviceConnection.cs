/*
 * Checks whether a device accepts an SSH login as root and, if it does not, waits for it to come
 * up within a timeout. WaitForDevice stores the host, password and timeout in static fields and
 * tries one connection. If that fails, it starts a polling thread and a countdown thread that race
 * to complete two TaskCompletionSource objects, while the calling thread spins and calls the main
 * callback. All state is static, so overlapping calls share and overwrite the same fields. Cancel,
 * WaitCallback and WaitMainCallback are set on the class itself.
 */
using FSM.DotNetSSH.jsch;
using System.Threading;
using System;
using System.Management;
using System.Threading.Tasks;

namespace UltraWave_Suite.Device.Update
{
    class DeviceConnection
    {
        public delegate void DeviceWaitCallback(int second);
        public delegate void DeviceMainWaitCallback();
        /// <summary>
        /// Read by the countdown thread once a second, set through Cancel, and cleared at the start
        /// of each WaitForDevice call.
        /// </summary>
        private static bool _Cancel = false;
        private static int _TimeOut = 120;
        private static string _Host;
        private static string _Pwd;
        private static DeviceWaitCallback _WaitCallback = null;
        private static DeviceMainWaitCallback _WaitMainCallback = null;

        public static bool WaitForDevice(int timeout, string host, string pwd)
        {
            // Reset so that a Cancel left over from an earlier wait does not end this one at once.
            _Cancel = false;
            _TimeOut = timeout;
            _Host = host;
            _Pwd = pwd;

            Thread.Sleep(200);

            // Returns true at once if the first single attempt connects; otherwise the result is
            // that of the timed wait.
            if (!isDeviceConnected(_Host, _Pwd))
            {
                if (!waitForDevicePowerOn(_TimeOut, _Host, _Pwd))
                    return false;
            }

            return true;
        }

        private static void WaitTimeout(int second, TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer) 
        {
            // i counts down the seconds left. With timeout 120 the callback first sees 119, and
            // after 120 one-second sleeps i reaches 0 and the timer source completes.
            int i = second;
            while (Thread.CurrentThread.IsAlive)
            {
                if (tsc != null && tsc.Task.IsCompleted)
                    break;

                i--;

                // Completing the timer on cancel makes the main loop in waitForDevicePowerOn exit,
                // and the result is false because tsc is not complete.
                if (_Cancel)
                {
                    if (tscTimer != null)
                        tscTimer.SetResult(true);
                    break;
                }
                else
                {
                    // _WaitCallback runs on this countdown thread, not on the caller's thread.
                    if (_WaitCallback != null)
                        _WaitCallback(i);
                }

                Thread.Sleep(1000);
                if (i == 0)
                {
                    if (tscTimer != null)
                        tscTimer.TrySetResult(true);
                    break;
                }
            }
        }

        public static DeviceWaitCallback WaitCallback
        {
            set
            {
                _WaitCallback = value;
            }
        }

        public static DeviceMainWaitCallback WaitMainCallback
        {
            set
            {
                _WaitMainCallback = value;
            }
        }

        public static bool Cancel
        {
            set
            {
                _Cancel = value;
            }
        }

        private static bool waitForDevicePowerOn(int timeout, string host, string pwd)
        {
            TaskCompletionSource<bool> tsc = new TaskCompletionSource<bool>();
            TaskCompletionSource<bool> tscTimer = new TaskCompletionSource<bool>();

            // The countdown completes tscTimer on timeout or cancel. The poller completes tsc with
            // true, and tscTimer with false, when the device answers.
            Thread th_countdown = new Thread(new ThreadStart(() => { WaitTimeout(timeout, tsc, tscTimer); }));
            Thread th_wait = new Thread(new ThreadStart(() => { _waitForDevice(tsc, tscTimer, host, pwd); }));
            th_wait.Start();
            th_countdown.Start();

            // The caller's thread busy-loops here, calling _WaitMainCallback on each pass, until
            // either source completes.
            while (!tsc.Task.IsCompleted && !tscTimer.Task.IsCompleted)
            {
                //Do task here in main thread
                if (_WaitMainCallback != null)
                    _WaitMainCallback();
            }

            // tsc is only ever set to true, so this is true exactly when the poller reached the
            // device before the loop ended.
            return tsc.Task.IsCompleted && tsc.Task.Result;
        }

        private static void _waitForDevice(TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer, string host, string pwd)
        {
            while (Thread.CurrentThread.IsAlive)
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
                    // Polling stops once the timer has ended by timeout or cancel; otherwise each
                    // failed attempt is followed by a 500 ms pause.
                    if (tscTimer.Task.IsCompleted)
                        break;
                    Thread.Sleep(500);
                }
                catch (System.Exception ex)
                {
                    // Exceptions are written to the console and polling continues.
                    System.Console.WriteLine(ex.Message);
                }
            }
        }

        public static bool isDeviceConnected(string host, string pwd)
        {
            bool ret = false;
            Session session = null;

            // Each call opens a fresh session as root with password login and a 500 ms connect
            // timeout, and closes it in finally. The result therefore only tells whether a login
            // succeeded just now.
            try {
                JSch jsch = new JSch();
                session = jsch.getSession("root", host);
                FSM.DotNetSSH.java.util.Hashtable config = new FSM.DotNetSSH.java.util.Hashtable();
                // Host key checking is turned off so that an unknown or changed host key does not
                // make the login fail.
                config.put("StrictHostKeyChecking", "no");
                session.setConfig(config);
                session.setPassword(pwd);
                session.connect(500);

                ret = session.isConnected();
            }
            catch
            {
                // Any exception, such as a refused login or a timeout, counts as not connected.
                ret = false;
            }
            finally
            {
                if (session != null)
                {
                    session.disconnect();
                    session = null;
                }
            }

            return ret;
        }
    }
}
