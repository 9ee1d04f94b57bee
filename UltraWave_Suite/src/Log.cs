using System;
using System.Collections.Generic;
using System.Diagnostics;
using UltraWave_Suite.Logger;

namespace UltraWave_Suite
{
    /// <summary>
    /// Application wide logger. Each message is handed to every registered observer (ILog), and
    /// each observer decides what to do with the level it gets.
    /// </summary>
    public sealed class Log
    {
        /// <summary>
        /// SplashMessage goes to the splash text, SplashLicence to the splash licence line.
        /// </summary>
        public enum Level { Error, Warning, Verbose, SplashMessage, SplashLicence }

        private static readonly Log _Instance = new Log();

        private readonly List<ILog> _Observers = new List<ILog>();

        private Log()
        {
        }

        public static Log Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// An observer registered twice still gets each message once.
        /// </summary>
        public void RegisterObserver(ILog observer)
        {
            lock (_Observers)
            {
                if (observer != null && !_Observers.Contains(observer))
                    _Observers.Add(observer);
            }
        }

        /// <summary>
        /// Observers whose p_Status is false are skipped. A failing observer does not keep the
        /// message from the others.
        /// </summary>
        public void LogMsg(string logMessage, Level level)
        {
            foreach (ILog observer in Observers())
            {
                try
                {
                    if (observer.p_Status)
                        observer.LogMsg(logMessage, level);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(observer + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes every observer. Observers stay registered, so logging can go on afterwards.
        /// </summary>
        public void Terminate()
        {
            foreach (ILog observer in Observers())
                observer.Terminate();
        }

        /// <summary>
        /// Opens the log file of each registered FileLogger with the program the shell assigns.
        /// </summary>
        public void ViewLog()
        {
            foreach (ILog observer in Observers())
            {
                FileLogger fileLogger = observer as FileLogger;
                if (fileLogger != null && System.IO.File.Exists(fileLogger.p_FileName))
                    Process.Start(fileLogger.p_FileName);
            }
        }

        private ILog[] Observers()
        {
            lock (_Observers)
            {
                return _Observers.ToArray();
            }
        }
    }
}
