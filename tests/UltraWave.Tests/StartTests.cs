/*
 * Tests how the Log singleton hands messages to registered observers, and how FileLogger creates
 * its folder, writes and stops after deactivation. RecordingLog records each message as level:text
 * and can be set to throw. The file test points PUBLIC and ALLUSERSPROFILE at a temporary root and
 * restores them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Logger;
using Xunit;

namespace UltraWave.Tests
{
    public class StartTests
    {
        class RecordingLog : ILog
        {
            public readonly List<string> Messages = new List<string>();
            public bool Throws;
            public void LogMsg(string logMessage, Log.Level level)
            {
                // Throws is checked before recording, so a failing observer records nothing.
                if (Throws) throw new InvalidOperationException("broken observer");
                Messages.Add(level + ":" + logMessage);
            }
            public void Terminate() { }
            public void Deactivate() { }
            public bool p_Status { get { return true; } }
        }

        [Fact]
        public void LogHandsEachMessageOnceToEveryObserverEvenWhenOneFails()
        {
            var broken = new RecordingLog { Throws = true };
            var first = new RecordingLog();
            var second = new RecordingLog();
            // The failing observer comes first and first is registered twice: each other observer
            // must still get the message exactly once.
            Log.Instance.RegisterObserver(broken);
            Log.Instance.RegisterObserver(first);
            Log.Instance.RegisterObserver(second);
            Log.Instance.RegisterObserver(first);

            Log.Instance.LogMsg("Checking license information.", Log.Level.SplashMessage);

            Assert.Equal(new[] { "SplashMessage:Checking license information." }, first.Messages);
            Assert.Equal(new[] { "SplashMessage:Checking license information." }, second.Messages);
        }

        [Fact]
        public void FileLoggerCreatesTheLogFolderAndWritesUntilDeactivated()
        {
            string root = Path.Combine(Path.GetTempPath(), "uas" + Guid.NewGuid().ToString("N"));
            string oldPublic = Environment.GetEnvironmentVariable("PUBLIC");
            string oldAllUsers = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
            // Both variables point at the root, so the UAS folder resolves beneath it whichever
            // one is read.
            Environment.SetEnvironmentVariable("PUBLIC", root);
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", root);
            // Computed before the logger exists, so the finally block can remove the folder even
            // when construction fails.
            string folder = BLShared.GetUASFolder() + "\\Log";
            FileLogger fileLogger = null;
            try
            {
                fileLogger = new FileLogger();
                Assert.True(Directory.Exists(folder));
                Log.Instance.RegisterObserver(fileLogger);

                Log.Instance.LogMsg("Cannot connect to database: refused", Log.Level.Error);
                // After Deactivate the logger stays registered, yet the second message must not
                // reach the file.
                fileLogger.Deactivate();
                Log.Instance.LogMsg("after deactivate", Log.Level.Error);

                string text = File.ReadAllText(fileLogger.p_FileName);
                Assert.Contains("[Error] Cannot connect to database: refused", text);
                Assert.DoesNotContain("after deactivate", text);
            }
            finally
            {
                // Earlier values come back even when they were unset, since SetEnvironmentVariable
                // with null removes the variable.
                Environment.SetEnvironmentVariable("PUBLIC", oldPublic);
                Environment.SetEnvironmentVariable("ALLUSERSPROFILE", oldAllUsers);
                // Without Mono's path mapping the backslash names are single entries in the temp folder.
                if (fileLogger != null && File.Exists(fileLogger.p_FileName)) File.Delete(fileLogger.p_FileName);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
