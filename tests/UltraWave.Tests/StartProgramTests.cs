/*
 * Starts the built program under mono with PUBLIC set to a fresh temp folder and waits for a
 * window titled Licence. It presses Escape on that window through xdotool and expects the program
 * to exit, then reads the one log file it wrote below that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>
    /// The built program started as ./start.sh starts it (mono, under the test's X display): the splash and the
    /// licence check run, with no licence the licence form opens, Cancel (Escape) ends the program, and the log
    /// file holds the start lines.
    /// </summary>
    public class StartProgramTests
    {
        [Fact]
        public void WithoutALicenceTheLicenceFormOpensAndCancelEndsTheProgram()
        {
            string publicDir = Path.Combine(Path.GetTempPath(), "uw-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(publicDir);
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(StartProgramTests).Assembly.Location), "UltraWave_Suite.exe") + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = publicDir,
            };
            // The program's public folder, and with it the log, goes to the temp folder;
            // MONO_IOMAP=all lets mono map the program's backslash and differently cased paths.
            psi.EnvironmentVariables["PUBLIC"] = publicDir;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(psi))
            {
                try
                {
                    string window = null;
                    // Polls every 500 ms for up to 60 s, stopping once the window is found or the
                    // program has exited.
                    for (int i = 0; i < 120 && string.IsNullOrEmpty(window) && !program.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        // xdotool prints matching window ids one per line; the anchored pattern
                        // matches the exact title, and the first id is used.
                        window = Xdotool("search --name ^Licence$").Split('\n')[0].Trim();
                    }
                    Assert.False(string.IsNullOrEmpty(window), "the licence form did not open");
                    Xdotool("windowfocus --sync " + window + " key Escape");
                    Assert.True(program.WaitForExit(60000), "Cancel did not end the program");
                }
                finally
                {
                    // Kills a program still running after a failed assertion, so no process
                    // outlives the test.
                    if (!program.HasExited) program.Kill();
                }
            }
            // The log's folder below PUBLIC is found by search; Assert.Single requires exactly one
            // log file.
            string[] logs = Directory.GetFiles(publicDir, "UASliteLog.txt", SearchOption.AllDirectories);
            string log = File.ReadAllText(Assert.Single(logs));
            Assert.Contains("Starting application.", log);
            Assert.Contains("Checking license information.", log);
            Assert.Contains("No valid software license.", log);
        }

        private static string Xdotool(string arguments)
        {
            var psi = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
