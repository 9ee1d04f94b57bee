using System;

namespace UltraWave_Suite.Logger
{
    /// <summary>
    /// Logging Interface
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// Log a message with the given log level
        /// </summary>
        /// <param name="logMessage">String to Log</param>
        /// <param name="level">Log Level</param>
        void LogMsg(string logMessage, Log.Level level);

        /// <summary>
        /// Terminate logging. Will close any open streams
        /// </summary>
        void Terminate();

        /// <summary>
        /// Deactivate logging permenently
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Status of the log
        /// Is log activated, ready ?
        /// </summary>
        bool p_Status { get; }
    }
}
