using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UltraWave_Suite.Database;
using UltraWave_Suite.Device.Synchronisation.Base;
using UltraWave_Suite.GARRALIA170.Packet;
using UltraWave_Suite.Navigation;
using Xunit;

namespace UltraWave.Tests
{
    public class TransferTests
    {
        [Fact]
        public void Crc16CITT_CheckString_GivesCcittValue()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789 and more");

            // CRC-16/CCITT-FALSE check value; only the given length counts.
            Assert.Equal(0x29B1, Crc16.Crc16CITT(data, 9));
        }
    }

    /// <summary>
    /// FileTransfer against the private sshd of ZalnoVioSshServer on 127.0.0.1:22, logged in as its
    /// test user. Remote files live in /tmp, which that user can read and write.
    /// </summary>
    [Collection(ZalnoVioSshServer.Collection)]
    public class TransferSshTests
    {
        private readonly List<string> m_Events = new List<string>();

        private FileTransfer NewTransfer(ManualResetEvent stopped)
        {
            FileTransfer transfer = new FileTransfer(new ManualResetEvent(false), stopped,
                (src, dst, done, total, msg) => m_Events.Add("start " + Path.GetFileName(dst) + " " + total),
                (src, dst, done, total, msg) => m_Events.Add("progress " + Path.GetFileName(dst) + " " + done),
                (src, dst, done, total, msg) => m_Events.Add("end " + Path.GetFileName(dst) + " " + done),
                null, ZalnoVioSshServer.Host);
            transfer.p_user = ZalnoVioSshServer.User;
            transfer.p_password = ZalnoVioSshServer.Password;
            return transfer;
        }

        [Fact]
        public void Run_ScpDownloadThenUpload_MovesTheFilesAndReportsProgress()
        {
            string name = "transfer-" + Guid.NewGuid().ToString("N");
            string remoteSource = "/tmp/" + name + "-device.bin";
            string local = Path.Combine(Path.GetTempPath(), name + "-local.bin");
            string remoteTarget = "/tmp/" + name + "-back.bin";
            byte[] data = new byte[200000];
            new Random(13).NextBytes(data);
            File.WriteAllBytes(remoteSource, data);
            ManualResetEvent stopped = new ManualResetEvent(false);
            try
            {
                FileTransfer transfer = NewTransfer(stopped);
                transfer.AddDownloadScpFile(local, remoteSource);
                transfer.AddUploadScpFile(local, remoteTarget);

                Assert.True(transfer.Run());
                Assert.True(stopped.WaitOne(0));
                Assert.Equal(data, File.ReadAllBytes(local));
                Assert.Equal(data, File.ReadAllBytes(remoteTarget));
                Assert.True(transfer.FileExistsOnLinux(remoteTarget));
                Assert.False(transfer.FileExistsOnLinux(remoteTarget + ".missing"));

                foreach (string file in new[] { Path.GetFileName(local), Path.GetFileName(remoteTarget) })
                {
                    Assert.Contains("start " + file + " " + data.Length, m_Events);
                    Assert.Contains("progress " + file + " " + data.Length, m_Events);
                    Assert.Contains("end " + file + " " + data.Length, m_Events);
                }
                Assert.True(m_Events.IndexOf("end " + Path.GetFileName(local) + " " + data.Length) < m_Events.IndexOf("start " + Path.GetFileName(remoteTarget) + " " + data.Length));
            }
            finally
            {
                File.Delete(remoteSource);
                File.Delete(local);
                File.Delete(remoteTarget);
            }
        }

        [Fact]
        public void Run_FailingCommand_StopsBeforeTheNextTaskAndReportsFalse()
        {
            string marker = "/tmp/transfer-" + Guid.NewGuid().ToString("N") + ".marker";
            FileTransfer transfer = NewTransfer(new ManualResetEvent(false));
            transfer.AddSystemCommandScp("test -e " + marker + ".none", false);
            transfer.AddSystemCommandScp("touch " + marker, false);

            Assert.False(transfer.Run());
            Assert.False(File.Exists(marker));
        }
    }

    /// <summary>
    /// The navigation module alone in a fresh schema: the session moves there (DAShared.SetSessionSchema, as the
    /// program's SysConfig access does) and back.
    /// </summary>
    [Collection(ProgramDatabase.Collection)]
    public class NavigationTests
    {
        private readonly ProgramDatabase m_Db;

        public NavigationTests(ProgramDatabase db)
        {
            m_Db = db;
        }

        [Fact]
        public void InitializeNavigation_FreshSchema_CreatesTheNavigationTable()
        {
            string schema = "uwtest_" + Guid.NewGuid().ToString("N");
            // The navigation points refer to tbl_mast_nodes, which the node module creates first.
            m_Db.Scalar("CREATE SCHEMA " + schema + "; CREATE TABLE " + schema + ".tbl_mast_nodes (node_id integer PRIMARY KEY);");
            try
            {
                DAShared.SetSessionSchema(schema);

                new NaviBusinessLogic().InitializeNavigation();

                Assert.Equal(7L, m_Db.Scalar("select count(*) from information_schema.columns where table_schema=@p0 and table_name='tbl_mast_navigationpoints' and column_name in ('point_id','node_id','link_node_id','point_x','point_y','uid','active');", schema));
            }
            finally
            {
                DAShared.SetSessionSchema(m_Db.Schema);
                m_Db.Scalar("DROP SCHEMA " + schema + " CASCADE;");
            }
        }
    }
}
