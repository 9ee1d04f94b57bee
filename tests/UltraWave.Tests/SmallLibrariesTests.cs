/*
 * Runs three libraries against real counterparts. A WAV is compressed to FLAC and decoded back
 * byte for byte. A file crosses an XMODEM-CRC link between the two ends of a socat pseudo-terminal
 * pair. A file is downloaded from a vsftpd server started on a free loopback port. Each external
 * process and temp folder is set up in its test and torn down in that test's finally block, with
 * TempDir and Wait as the shared helpers for unique folders and bounded polling.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using SciCom;
using Starksoft.Aspen.Ftps;
using Wav2Flac;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>The stand-ins for Wav2Flac, SciCom.PortController and Starksoft.Aspen.Ftps against real counterparts on this machine.</summary>
    public class SmallLibrariesTests
    {
        [Fact]
        public void WavToFlacAndBackGivesTheSameWav()
        {
            // A mono 16-bit WAV with a 44-byte header, as WaveFile builds it.
            short[] samples = Enumerable.Range(0, 5000).Select(i => (short)(Math.Sin(i / 7.0) * 20000 + i % 13 * 31 - 200)).ToArray();
            // Each sample is a sine of amplitude 20000 plus a sawtooth of up to 12×31, less 200,
            // so values stay between -20200 and 20172, inside the short range.
            MemoryStream wav = new MemoryStream();
            BinaryWriter w = new BinaryWriter(wav);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            // RIFF size counts the bytes after this field: 36 header bytes plus the data, here 36
            // + 5000×2 = 10036.
            w.Write(36 + samples.Length * 2);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            // fmt chunk of 16 bytes: PCM (1), one channel, 8000 Hz, byte rate 8000×2 = 16000,
            // block align 2, 16 bits.
            w.Write(16);
            w.Write((short)1);
            w.Write((short)1);
            w.Write(8000);
            w.Write(16000);
            w.Write((short)2);
            w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(samples.Length * 2);
            foreach (short s in samples)
                w.Write(s);
            wav.Position = 0;

            // The same calls as WaveFile.Compress and WaveFile.ConstructWaveFileStream.
            MemoryStream flac = new MemoryStream();
            using (WavReader reader = new WavReader(wav))
            using (FlacWriter writer = new FlacWriter(flac, reader.BitDepth, reader.Channels, reader.SampleRate, samples.Length))
            {
                // Reads in chunks of reader.Bitrate / 8 bytes; the last pass reads 0 bytes and
                // still hands that empty write to the FlacWriter before the loop stops.
                byte[] buffer = new byte[reader.Bitrate / 8];
                int len;
                do
                {
                    len = reader.InputStream.Read(buffer, 0, buffer.Length);
                    writer.Write(buffer, 0, len);
                }
                while (len > 0);
            }
            // fLaC is the FLAC stream marker; the size check shows the samples were compressed,
            // not stored.
            Assert.Equal("fLaC", Encoding.ASCII.GetString(flac.ToArray(), 0, 4));
            Assert.True(flac.Length < wav.Length);

            MemoryStream back = new MemoryStream();
            using (WavWriter wavWriter = new WavWriter(back))
            using (FlacReader reader = new FlacReader(flac.ToArray(), wavWriter))
                reader.Process();
            // Comparing the whole arrays includes the 44 header bytes, so the decoder must rebuild
            // the sizes and format fields exactly.
            Assert.Equal(wav.ToArray(), back.ToArray());
        }

        /// <summary>
        /// Sends 1000 random bytes over XMODEM-CRC between the two pty ends and checks both
        /// results, the progress and the received file.
        /// </summary>
        [Fact]
        public void XModemCrcTransferBetweenTwoPortsOfAPseudoTerminalPair()
        {
            string dir = TempDir();
            // socat links the two pseudo-terminals at a and b in the temp folder; raw,echo=0
            // passes bytes unaltered and unechoed.
            Process socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={dir}/a pty,raw,echo=0,link={dir}/b") { UseShellExecute = false });
            PortController sender = new PortController(), receiver = new PortController();
            try
            {
                // The links appear only once socat is up, so opening waits up to about 5 s for
                // both.
                Wait(() => File.Exists(dir + "/a") && File.Exists(dir + "/b"));
                byte[] data = new byte[1000];
                new Random(7).NextBytes(data);
                File.WriteAllBytes(dir + "/out.bin", data);
                foreach (PortController port in new[] { sender, receiver })
                {
                    port.Parity = PortController.ParityValue.None;
                    port.StopBits = PortController.StopBitsValue.OneStopBit;
                    port.DataBits = 8;
                    port.BaudRate = 9600;
                }
                // Settings are assigned before opening because OpenPty hands the SerialPort's baud
                // rate, parity, data and stop bits to set_attributes.
                OpenPty(sender, dir + "/a");
                OpenPty(receiver, dir + "/b");
                // Both results start as None, so a side that never reports completion fails the
                // equality checks.
                PortController.FileTransferResult sent = PortController.FileTransferResult.None, received = sent;
                long progress = 0;
                CountdownEvent done = new CountdownEvent(2);
                sender.OnFileTransferStatusUpdate += (s, e) => progress = e.BytesTransferred;
                sender.OnFileTransferComplete += (s, e) => { sent = e.Result; done.Signal(); };
                receiver.OnFileTransferComplete += (s, e) => { received = e.Result; done.Signal(); };

                // The receiver is started before the sender; in XMODEM-CRC the receiver opens the
                // exchange by sending 'C'.
                receiver.ReceiveFileXModemCRC(dir + "/in.bin", true);
                sender.SendFileXModem(dir + "/out.bin");

                Assert.True(done.Wait(30000));
                Assert.Equal(PortController.FileTransferResult.Success, sent);
                Assert.Equal(PortController.FileTransferResult.Success, received);
                Assert.Equal(1000, progress);
                // XMODEM sends whole 128-byte blocks: the last one is padded with SUB.
                byte[] got = File.ReadAllBytes(dir + "/in.bin");
                // 1000 = 7×128 + 104, so the eighth block carries 24 padding bytes and the file
                // grows to 1024; progress above still counts only 1000.
                Assert.Equal(data.Concat(Enumerable.Repeat((byte)0x1A, 24)), got);
            }
            finally
            {
                sender.Close();
                receiver.Close();
                socat.Kill();
                socat.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Downloads a 100000-byte file from an anonymous read-only vsftpd and checks a missing
        /// directory, the size, the content and the progress events.
        /// </summary>
        [Fact]
        public void FtpDownloadFromALocalServer()
        {
            string dir = TempDir();
            Directory.CreateDirectory(dir + "/root/pub");
            Directory.CreateDirectory(dir + "/empty");
            byte[] data = new byte[100000];
            new Random(3).NextBytes(data);
            File.WriteAllBytes(dir + "/root/pub/update.bin", data);
            // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
            // again so vsftpd can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Anonymous read-only server rooted at root, with an empty folder for its chroot;
            // background=NO keeps the started process the server itself so Kill stops it, and
            // pasv_address sends passive data connections to 127.0.0.1.
            File.WriteAllText(dir + "/vsftpd.conf", string.Join("\n",
                "listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "listen_port=" + port, "background=NO",
                "anonymous_enable=YES", "no_anon_password=YES", "anon_root=" + dir + "/root", "local_enable=NO", "write_enable=NO",
                "ftp_username=ftp", "secure_chroot_dir=" + dir + "/empty", "seccomp_sandbox=NO", "pasv_address=127.0.0.1") + "\n");
            Process ftpd = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", dir + "/vsftpd.conf") { UseShellExecute = false });
            try
            {
                Wait(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                FtpsClient ftp = new FtpsClient { Host = "127.0.0.1", Port = port, FileTransferType = TransferType.Binary, DataTransferMode = TransferMode.Passive, TcpTimeout = 10000 };
                int percent = 0;
                bool complete = false;
                ftp.TransferProgress += (s, e) => percent = e.PercentComplete;
                ftp.TransferComplete += (s, e) => complete = true;

                ftp.Open("anonymous", "test@");
                // A missing directory must surface as FtpsException; paths are relative to the
                // anonymous root, so /pub/ is root/pub.
                Assert.Throws<FtpsException>(() => ftp.ChangeDirectory("/missing/"));
                ftp.ChangeDirectory("/pub/");
                Assert.Equal(data.Length, ftp.GetFileSize("update.bin"));
                MemoryStream local = new MemoryStream();
                ftp.GetFile("update.bin", local, false);
                ftp.Close();

                Assert.Equal(data, local.ToArray());
                Assert.Equal(100, percent);
                Assert.True(complete);
            }
            finally
            {
                ftpd.Kill();
                ftpd.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Opens the port as mono's SerialPort.Open does, but without setting DTR: mono 6.8 always sets it, and a
        /// pseudo-terminal refuses that ioctl (ENOTTY), so SerialPort.Open itself cannot open one.
        /// </summary>
        private static void OpenPty(PortController controller, string path)
        {
            const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;
            // Uses the SerialPort in PortController's private field, so the controller reads and
            // writes through the stream attached below.
            SerialPort port = (SerialPort)typeof(PortController).GetField("port", Any).GetValue(controller);
            port.PortName = path;
            Type type = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
            // open_serial gives a file descriptor, negative on failure; set_attributes applies the
            // port's line settings and reports success.
            int fd = (int)type.GetMethod("open_serial", Any).Invoke(null, new object[] { path });
            Assert.True(fd >= 0 && (bool)type.GetMethod("set_attributes", Any).Invoke(null, new object[] { fd, port.BaudRate, port.Parity, port.DataBits, port.StopBits, port.Handshake }));
            // Made without running a constructor, so only fd and the two timeouts are set;
            // infinite timeouts make reads and writes block. Attaching it and setting is_open
            // makes the SerialPort act as opened.
            object stream = FormatterServices.GetUninitializedObject(type);
            type.GetField("fd", Any).SetValue(stream, fd);
            type.GetField("read_timeout", Any).SetValue(stream, SerialPort.InfiniteTimeout);
            type.GetField("write_timeout", Any).SetValue(stream, SerialPort.InfiniteTimeout);
            typeof(SerialPort).GetField("stream", Any).SetValue(port, stream);
            typeof(SerialPort).GetField("is_open", Any).SetValue(port, true);
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "smalllibs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void Wait(Func<bool> ready)
        {
            // Polls at most 100 times at 50 ms, about 5 s; the final check calls ready once more,
            // so success on the last try still passes.
            for (int i = 0; i < 100 && !ready(); i++)
                Thread.Sleep(50);
            Assert.True(ready());
        }
    }
}
