using System;
using System.IO;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Logger
{
    /// <summary>
    /// Appends every message, with time and level, to the log file in the program's Log folder.
    /// The file is opened and closed for each message, so nothing is left open.
    /// </summary>
    public class FileLogger : ILog
    {
        private bool _Active = true;
        private string _FileName;

        public FileLogger()
        {
            string folder = BLShared.GetUASFolder() + "\\Log";
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(folder);
            _FileName = folder + "\\UASliteLog.txt";
        }

        //ILog Membership

        public void LogMsg(string logMessage, Log.Level level)
        {
            File.AppendAllText(_FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + logMessage + Environment.NewLine);
        }

        public void Terminate()
        {
            //Nothing to close, each message closes the file.
        }

        public void Deactivate()
        {
            _Active = false;
        }

        public override string ToString()
        {
            return "FileLogger";
        }

        public bool p_Status
        {
            get { return _Active; }
        }

        public string p_FileName
        {
            get { return _FileName; }
        }
    }
}
