/*
 * Declares the logging contract: log a message at a level, terminate, deactivate, and read a
 * status flag.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using GARRALIA.SharedClasses.Style;
using GARRALIA.SharedClasses.Enums;
namespace SingletonLogger.Logger
{
    public interface ILog
    {
        void LogMsg(string logMessage, Log.Level level);
        void Terminate();
        void Deactivate();
        bool p_Status { get; }
    }
}
