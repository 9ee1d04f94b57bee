using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Npgsql;
using UltraWave_Suite.Base_Classes;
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
    /// Needs a PostgreSQL server: ULTRAWAVE_PGHOST, ULTRAWAVE_PGPORT, ULTRAWAVE_PGUSER and
    /// ULTRAWAVE_PGPASSWORD, by default 127.0.0.1:5432 as postgres/postgres (.ci/run starts it).
    /// </summary>
    public class NavigationTests
    {
        private static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        [Fact]
        public void InitializeNavigation_FreshSchema_CreatesTheNavigationTable()
        {
            DBConnection connection = new DBConnection();
            connection.Provider = "PostGreSQL";
            connection.ServerHost = Setting("ULTRAWAVE_PGHOST", "127.0.0.1");
            connection.ServerPort = Setting("ULTRAWAVE_PGPORT", "5432");
            connection.UserName = Setting("ULTRAWAVE_PGUSER", "postgres");
            connection.Password = Setting("ULTRAWAVE_PGPASSWORD", "postgres");
            connection.Database = "postgres";
            connection.Schema = "uwtest_" + Guid.NewGuid().ToString("N");
            DBConnection.m_SslMode = SslMode.Disable;
            string admin = string.Format("Host={0};Port={1};Username={2};Password={3};Database=postgres;SslMode=Disable",
                connection.ServerHost, connection.ServerPort, connection.UserName, connection.Password);

            using (NpgsqlConnection db = new NpgsqlConnection(admin))
            {
                db.Open();
                // The navigation points refer to tbl_mast_nodes, which the node module creates first.
                Execute(db, "CREATE SCHEMA " + connection.Schema + "; CREATE TABLE " + connection.Schema + ".tbl_mast_nodes (node_id integer PRIMARY KEY);");
                try
                {
                    DAShared.CurrentSchema = connection.Schema;
                    DAShared.CreateDatabase(connection);

                    new NaviBusinessLogic().InitializeNavigation();

                    using (NpgsqlCommand cmd = new NpgsqlCommand("select count(*) from information_schema.columns where table_schema=@s and table_name='tbl_mast_navigationpoints' and column_name in ('point_id','node_id','link_node_id','point_x','point_y','uid','active');", db))
                    {
                        cmd.Parameters.AddWithValue("s", connection.Schema);
                        Assert.Equal(7L, (long)cmd.ExecuteScalar());
                    }
                }
                finally
                {
                    Execute(db, "DROP SCHEMA " + connection.Schema + " CASCADE;");
                }
            }
        }

        private static void Execute(NpgsqlConnection db, string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, db))
                cmd.ExecuteNonQuery();
        }
    }
}
