using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Device.Synchronisation.Base;
using UltraWave_Suite.GARRALIA170.Packet;
using UltraWave_Suite.Navigation;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>
    /// Device transfers. Those between the main window and a GARRALIA340 run in the program's emulator mode: StartConfig.xml sets
    /// GARRALIADeviceEmulator, and the folder %PUBLIC%\garralia280info (device info file, device file, records)
    /// stands in for the device.
    /// </summary>
    [Collection(ProgramDatabase.Collection)]
    public class TransferTests : IDisposable
    {
        private readonly ProgramDatabase m_Db;
        private readonly string m_Device = BLShared.GetDeviceEmulatorPath();
        private readonly List<string> m_Messages = new List<string>();

        public TransferTests(ProgramDatabase db)
        {
            m_Db = db;
            Directory.CreateDirectory(Path.Combine(m_Device, "records"));
            File.WriteAllText(Path.Combine(m_Device, "sdtappInfo.xml"), "<DeviceInformation><Information><SerialNr>7</SerialNr></Information></DeviceInformation>");
            Emulator(true);
        }

        public void Dispose()
        {
            Emulator(false);
            File.Delete(StartConfig);
            BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
        }

        private static readonly string StartConfig = BLShared.StartConfigFileName.Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// Emulator mode on or off, as the program reads it from StartConfig.xml.
        /// </summary>
        private static void Emulator(bool on)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StartConfig));
            File.WriteAllText(StartConfig, "<StartConfig><GARRALIADeviceEmulator>" + on + "</GARRALIADeviceEmulator></StartConfig>");
            BLShared.ReadStartConfigurations();
        }

        /// <summary>
        /// Opens the main window, clicks its menu item and the button of the transfer dialog that opens; message boxes
        /// are noted and answered with their first button (OK), any other window is noted and closed.
        /// </summary>
        private void Transfer(string item, string button)
        {
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is MainForm) && !f.IsMdiChild && !seen.Contains(f)).ToList())
                {
                    seen.Add(open);
                    Control.ControlCollection controls = open.Controls;
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        m_Messages.Add(open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open).ToString());
                        open.BeginInvoke(new Action(() => controls.OfType<Button>().First().PerformClick()));
                    }
                    else if (open.Name == "frmExport" || open.Name == "frmImport")
                        open.BeginInvoke(new Action(() => { controls.OfType<Button>().First(b => b.Name == button).PerformClick(); open.Close(); }));
                    else if (!(open is UltraWave_Suite.LiveTileView.LiveTileViewForm))
                    {
                        m_Messages.Add(open.GetType().Name + ": " + open.Text);
                        open.Close();
                    }
                }
            };
            timer.Start();
            MainForm main = new MainForm();
            try
            {
                main.WindowState = FormWindowState.Minimized;
                main.Show();
                ((ToolStripMenuItem)typeof(MainForm).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).PerformClick();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
                // The dialogs go before their owner, so no finalizer lays out a disposed main window.
                seen.ForEach(f => f.Dispose());
                main.Dispose();
            }
        }

        /// <summary>
        /// Runs sql on the device file of the emulator folder, with values as @p0, @p1…
        /// </summary>
        private object Device(string sql, params object[] values)
        {
            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + Path.Combine(m_Device, "garralia280.db")))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, db))
            {
                db.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The transfer from PC to device writes the tree of the default database into the device file.
        /// </summary>
        [Fact]
        public void UploadToDevice_WritesTheAreaAndItsPointsToTheDeviceFile()
        {
            int area = m_Db.NewArea("Area to device");
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Assert.True(nodes.SaveCategory("Point to device 1", area, m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Ultrasound_Basic).SoftID));
            Assert.True(nodes.SaveCategory("Point to device 2", area, m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Tempreture).SoftID));
            File.Delete(Path.Combine(m_Device, "garralia280.db"));

            Transfer("mnuUploadFromPCToGARRALIA340", "button1");

            Assert.Single(m_Messages); // the confirmation
            Assert.Equal(2L, Device("select count(*) from tbl_mast_nodes p join tbl_mast_nodes a on p.node_parentid=a.node_id where a.node_id=@p0 and a.node_name='Area to device' and p.node_name like 'Point to device %'", area));
        }

        /// <summary>
        /// The transfer from device to PC stores the readings that the device took on two new points of an area.
        /// </summary>
        [Fact]
        public void DownloadFromDevice_StoresTheReadingsOfTwoNewPoints()
        {
            int database = m_Db.Database("Readings from device");
            int area = m_Db.NewArea("Area on device", database);
            object root = m_Db.Scalar("select node_parentid from {schema}.tbl_mast_nodes where node_id=@p0", database);
            string temperature = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Tempreture).SoftID;
            string rpm = m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.RPM).SoftID;
            File.Delete(Path.Combine(m_Device, "garralia280.db"));
            // The device file as the device keeps it: the program's own tables, written by UAS Lite (software id 11).
            Device(UltraWave_Suite.Properties.Resources.garralia280_sql_script +
                "insert into tbl_pc_information values (11, 1, 0, 18, 0, 7, '2024-05-01 10:00:00', 0);" +
                "insert into tbl_mast_sensortypes values (4, 'RPM', 'RPM', 4), (5, 'Temperature', 'Celcius', 5);" +
                "insert into tbl_mast_sensors (st_id, sen_name, soft_id, hard_id) values (4, 'RPM', @p3, ''), (5, 'Temperature', @p4, '');" +
                "insert into tbl_mast_nodes values (@p0, 'Readings from device', 0, @p1, 0, 0), (@p2, 'Area on device', 1, @p0, 0, 2)," +
                " (90001, 'Bearing temperature', 2, @p2, 0, 4), (90002, 'Shaft speed', 2, @p2, 1, 4);" +
                "insert into tbl_mast_categorydetail (node_id, soft_id) values (90001, @p4), (90002, @p3);" +
                "insert into tbl_tran_measur_tempbasic (node_id, mes_flag, mes_softid, mes_rms, mes_datetime) values" +
                " (90001, 0, @p4, 41.5, '2024-05-01 08:00:00'), (90001, 0, @p4, 43.25, '2024-05-02 08:00:00');" +
                "insert into tbl_tran_measur_rpmbasic (node_id, mes_flag, mes_softid, mes_rms, mes_datetime) values (90002, 0, @p3, 1480, '2024-05-01 08:05:00');",
                database, root, area, rpm, temperature);

            Transfer("mnuDownloadFromGARRALIA340ToPC", "btn_Download");

            Assert.Contains("Measurements - 3", Assert.Single(m_Messages));
            Assert.Equal("41.5 43.25", m_Db.Scalar("select string_agg(m.mes_rms::text, ' ' order by m.mes_datetime) from {schema}.tbl_tran_measur_tempbasic m" +
                " join {schema}.tbl_mast_nodes p on p.node_id=m.node_id where p.node_name='Bearing temperature' and p.node_parentid=@p0", area));
            Assert.Equal(1480.0, m_Db.Scalar("select m.mes_rms from {schema}.tbl_tran_measur_rpmbasic m" +
                " join {schema}.tbl_mast_nodes p on p.node_id=m.node_id where p.node_name='Shaft speed' and p.node_parentid=@p0", area));
        }

        /// <summary>
        /// A GARRALIA170 download of one reading taken on route 1, point 1 with the sensor type given, the point being an
        /// area of the tree. The device file is made as the program makes it for the upload (PrepareFile) and the
        /// upload is recorded for the device (SaveLogRecords); the reading the device took is appended. Then the file
        /// is read and saved as frmGARRALIA170Download does; the classes are internal. Gives SaveDownloadedData's text.
        /// </summary>
        private string DownloadFromGARRALIA170(int serial, byte sensor)
        {
            int point = m_Db.NewArea("GARRALIA170 point " + serial);
            UltraWave_Suite.SurveyList.SurveyList route = new UltraWave_Suite.SurveyList.SurveyList { SurverListID = 1, SurverListName = "ROUTE " + serial };
            route.SurveyListItems.Add(new UltraWave_Suite.SurveyList.SurveyListItem { TreeNodeName = "POINT " + serial, TreeNodeID = point });
            List<UltraWave_Suite.SurveyList.SurveyList> lists = new List<UltraWave_Suite.SurveyList.SurveyList> { route };
            string file = BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UASlite\\~GARRALIA170.bin";
            Directory.CreateDirectory(Path.GetDirectoryName(file.Replace('\\', Path.DirectorySeparatorChar)));
            Assembly program = typeof(BLShared).Assembly;
            Type sync = program.GetType("UltraWave_Suite.GARRALIA170.GARRALIA170Sync", true);
            Type frame = program.GetType("UltraWave_Suite.GARRALIA170.DLFrames.MeasureFrame", true);
            try
            {
                object upload = Activator.CreateInstance(sync, Enum.Parse(sync.GetNestedType("TransferDirection"), "Upload"));
                Assert.True((bool)sync.GetMethod("PrepareFile").Invoke(upload, new object[] { lists }));
                Assert.True(new UltraWave_Suite.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic().SaveLogRecords(lists, serial));
                object reading = Activator.CreateInstance(frame, new object[] { (byte)1, (ushort)1, (byte)0, 100UL, (byte)0, new DateTime(2024, 5, 1, 8, 0, 0), sensor, (byte)0, 0L });
                using (FileStream stream = new FileStream(file, FileMode.Append))
                    frame.GetMethod("Write").Invoke(reading, new object[] { stream });

                object download = Activator.CreateInstance(sync, Enum.Parse(sync.GetNestedType("TransferDirection"), "Download"));
                sync.GetMethod("ScanFile").Invoke(download, new object[] { file });
                return (string)sync.GetMethod("SaveDownloadedData").Invoke(download, new object[] { serial });
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A reading whose sensor type (0x18) gets no category at its uploaded point goes the rescue way, and its route
        /// is reported. The rescue database is there, as after an earlier rescue, and goes again afterwards.
        /// </summary>
        [Fact]
        public void DownloadFromGARRALIA170_ReadingWithoutACategoryAtItsPoint_ReportsItsRoute()
        {
            int? rescue = new NodeBusinessLogic().RetrieveRescueNodeID();
            Assert.True(rescue.HasValue);
            try
            {
                Assert.Contains("ROUTE 170017", DownloadFromGARRALIA170(170017, 0x18));
            }
            finally
            {
                new NodeBusinessLogic().DeleteNode(rescue.Value);
                BLShared.RescueDatabaseID = null;
            }
        }

        /// <summary>
        /// A reading that cannot be saved (sensor type 0 maps to sensor 0x020A, which the factory sensors do not
        /// hold): the download fails instead of reporting success, and the program's database takes the next save.
        /// </summary>
        [Fact]
        public void DownloadFromGARRALIA170_ReadingThatCannotBeSaved_FailsAndLeavesTheDatabaseUsable()
        {
            Assert.Throws<TargetInvocationException>(() => DownloadFromGARRALIA170(170018, 0));

            Assert.True(m_Db.NewArea("Area after a failed download") > 0);
        }

        /// <summary>
        /// The setup of the GARRALIA170 upload tables run again where they are: they are made anew. In a schema of its
        /// own, so the tables of the other tests stay.
        /// </summary>
        [Fact]
        public void InitializeGARRALIA170Log_TablesAlreadyThere_MakesThemAnew()
        {
            string schema = "uwtest_" + Guid.NewGuid().ToString("N");
            m_Db.Scalar("CREATE SCHEMA " + schema + ";");
            try
            {
                DAShared.SetSessionSchema(schema);
                Assert.True(new UltraWave_Suite.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic().InitializeGARRALIA170Log());

                Assert.True(new UltraWave_Suite.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic().InitializeGARRALIA170Log());

                Assert.Equal(2L, m_Db.Scalar("select count(*) from information_schema.tables where table_schema=@p0 and table_name in ('tbl_mast_upload_survey170','tbl_mast_upload_survey170items');", schema));
            }
            finally
            {
                DAShared.SetSessionSchema(m_Db.Schema);
                m_Db.Scalar("DROP SCHEMA " + schema + " CASCADE;");
            }
        }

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

        /// <summary>
        /// The program's wait for a GARRALIA340 (root login): a device that never answers gives false once the time is up.
        /// </summary>
        [Fact]
        public void WaitForDevice_DeviceNeverAnswers_ReturnsFalseWhenTheTimeIsUp()
        {
            Task<bool> wait = Task.Run(() => UltraWave_Suite.Device.DeviceDetection.WaitForDevice(2, ZalnoVioSshServer.Host, "wrong-password"));
            Assert.True(wait.Wait(30000), "still waiting after 30 s");
            Assert.False(wait.Result);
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
