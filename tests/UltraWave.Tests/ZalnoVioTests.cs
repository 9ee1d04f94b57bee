using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZalnoVio;
using ZalnoVio.Classes;
using ZalnoVio.Enums;
using ZalnoVio.UIControls;

namespace UltraWave.Tests
{
    public class ZalnoVioTests
    {
        [Fact]
        public void ConnectionCheck_WithoutDevice_SaysNotConnected()
        {
            // No GARRALIA USB device here; under Mono System.Management throws and the check reports ERROR.
            ConnectionCheckResponse response = ConnectionChecker.Check();

            Assert.Equal(ConnectionStatus.Disconnected, response.ConnectionStatus);
            Assert.False(response.IsGARRALIA340DeviceConnected() || response.IsGARRALIA270MK1DeviceConnected() || response.IsGARRALIA270MK2DeviceConnected());
            // The check must either succeed or record the exception that stopped it.
            Assert.True(response.CheckStatus == CheckStatus.SUCCESS || response.CheckException != null);
        }

        [Fact]
        public void DriverCheckPanel_Shown_ReportsTheCheck()
        {
            using (Form form = new Form())
            {
                GARRALIA2xxDriverCheckPanel panel = new GARRALIA2xxDriverCheckPanel();
                form.Controls.Add(panel);
                form.Show();
                // Pumps messages every 20 ms for up to 30 s until the panel holds a response.
                DateTime until = DateTime.Now.AddSeconds(30);
                while (panel.GetConnectionCheckResponse == null && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.NotNull(panel.GetConnectionCheckResponse);
                Assert.Equal(ConnectionStatus.NOT_CONNECTED, panel.GetConnectionCheckResponse.ConnectionStatus);
            }
        }

        [Fact]
        public void ConnectionCheckResponse_ModelFromDeviceName_ClearedByClear()
        {
            ConnectionCheckResponse response = new ConnectionCheckResponse();
            // Adds one device; the model is read from the name given here, as the assertions below
            // expect.
            response.AddDevice("GARRALIA2xx 270 MK2", "USB\\VID_0525&PID_A4A2\\1", "USB\\VID_0525&PID_A4A2&REV_0100");

            Assert.True(response.IsGARRALIA270MK2DeviceConnected());
            Assert.False(response.IsGARRALIA270MK1DeviceConnected() || response.IsGARRALIA340DeviceConnected());
            // Clear must drop the added device, so the model check turns false.
            response.Clear();
            Assert.False(response.IsGARRALIA270MK2DeviceConnected());
        }
    }

    /// <summary>
    /// DeviceDetection reaches the device by SSH on port 22 at the address it is given: a private sshd
    /// (own host key and config, a test user) listens on 127.0.0.1:22. Needs root (as CI runs) and openssh-server.
    /// </summary>
    public sealed class ZalnoVioSshServer : IDisposable
    {
        /// <summary>
        /// Links ZalnoVioSshCollection's definition and ZalnoVioSshTests' attribute to this one
        /// fixture.
        /// </summary>
        public const string Collection = "sshd on 127.0.0.1";
        public const string Host = "127.0.0.1";
        public const string User = "zalnoviotest";
        /// <summary>
        /// Set for User with chpasswd each time the fixture starts.
        /// </summary>
        public const string Password = "Zalno-Vio-Test-7";

        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "zalnovio-sshd-" + Guid.NewGuid().ToString("N"));
        private readonly Process m_Sshd;

        public ZalnoVioSshServer()
        {
            Directory.CreateDirectory(m_Dir);
            // sshd refuses to start without its privilege separation directory.
            Directory.CreateDirectory("/run/sshd");
            // id exits nonzero when the user is missing; useradd -M creates it without a home
            // directory.
            if (run("id", "-u " + User) != 0)
                run("useradd", "-M -s /bin/sh " + User);
            run("sh", "-c \"echo " + User + ":" + Password + " | chpasswd\"");
            string key = Path.Combine(m_Dir, "host_ed25519_key");
            run("ssh-keygen", "-q -t ed25519 -N \"\" -f " + key);
            string config = Path.Combine(m_Dir, "sshd_config");
            // Password login only, for User alone and without PAM, with the pid file kept inside
            // m_Dir.
            File.WriteAllText(config, "ListenAddress " + Host + ":22\nHostKey " + key + "\nPidFile " + Path.Combine(m_Dir, "sshd.pid") +
                "\nUsePAM no\nPasswordAuthentication yes\nKbdInteractiveAuthentication no\nPubkeyAuthentication no\nAllowUsers " + User + "\n");
            string log = Path.Combine(m_Dir, "sshd.log");
            // -D keeps sshd in the foreground so this Process is the server; -E writes its log to
            // the file read if it exits.
            m_Sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", "-D -E " + log + " -f " + config) { UseShellExecute = false });

            // Tries up to 100 times at 100 ms intervals, failing at once with the log if sshd has
            // exited.
            for (int i = 0; i < 100; i++)
            {
                if (m_Sshd.HasExited)
                    throw new InvalidOperationException("sshd stopped: " + File.ReadAllText(log));
                try
                {
                    // A successful connect means sshd listens, so the constructor returns.
                    using (TcpClient client = new TcpClient(Host, 22))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("sshd does not listen on " + Host + ":22");
        }

        /// <summary>
        /// Starts the command without a shell, waits for it and returns its exit code.
        /// </summary>
        private static int run(string file, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public void Dispose()
        {
            // Kill only if sshd is still running, since killing an exited process throws.
            if (!m_Sshd.HasExited)
                m_Sshd.Kill();
            m_Sshd.WaitForExit();
            Directory.Delete(m_Dir, true);
        }
    }

    /// <summary>
    /// Test classes of this collection share one ZalnoVioSshServer and do not run at the same time.
    /// </summary>
    [CollectionDefinition(ZalnoVioSshServer.Collection)]
    public class ZalnoVioSshCollection : ICollectionFixture<ZalnoVioSshServer>
    {
    }

    [Collection(ZalnoVioSshServer.Collection)]
    public class ZalnoVioSshTests
    {
        [Fact]
        public void WaitForDevice_ReachableDevice_ReturnsTrue()
        {
            Assert.True(DeviceDetection.WaitForDevice(20, ZalnoVioSshServer.Host, ZalnoVioSshServer.User, ZalnoVioSshServer.Password));
        }

        [Fact]
        public void WaitForDevice_WrongPassword_ReturnsFalseAfterTimeout()
        {
            // A wrong password must make WaitForDevice give up and return false.
            Assert.False(DeviceDetection.WaitForDevice(2, ZalnoVioSshServer.Host, ZalnoVioSshServer.User, "wrong-password"));
        }
    }
}
