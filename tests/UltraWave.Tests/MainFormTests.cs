using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Npgsql;
using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.Login;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemImage;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>
    /// One schema for the MainForm tests, made by the program's own setup
    /// (DbSetupBusinessLogic.InitializeAndUpdateDatabase), holding the default database "Plant".
    /// PostgreSQL as in NavigationTests: ULTRAWAVE_PG*, by default 127.0.0.1:5432 postgres/postgres.
    /// </summary>
    public class MainFormDatabase : IDisposable
    {
        public readonly string Schema = "uwmain_" + Guid.NewGuid().ToString("N");
        public readonly int DatabaseID;
        private readonly string m_Admin;

        public MainFormDatabase()
        {
            DBConnection connection = new DBConnection();
            connection.Provider = "PostGreSQL";
            connection.ServerHost = Setting("ULTRAWAVE_PGHOST", "127.0.0.1");
            connection.ServerPort = Setting("ULTRAWAVE_PGPORT", "5432");
            connection.UserName = Setting("ULTRAWAVE_PGUSER", "postgres");
            connection.Password = Setting("ULTRAWAVE_PGPASSWORD", "postgres");
            connection.Database = "postgres";
            connection.Schema = Schema;
            DBConnection.m_SslMode = SslMode.Disable;
            m_Admin = string.Format("Host={0};Port={1};Username={2};Password={3};Database=postgres;SslMode=Disable",
                connection.ServerHost, connection.ServerPort, connection.UserName, connection.Password);

            DAShared.CurrentSchema = Schema;
            DAShared.CreateDatabase(connection);
            DbSetupBusinessLogic.InitializeAndUpdateDatabase();
            // As PredMainStart does before it builds the main window (no start configuration).
            BLShared.CurrentCulture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            BLShared.CurrentUICulture = BLShared.DefaultCulture;
            BLShared.CurrentUser = LoginUserManager.RetrieveSystemUser();
            NodeBusinessLogic.IsRescueDBLoaded = false;

            NodeBusinessLogic nodes = new NodeBusinessLogic();
            nodes.SaveDatabase("Plant", nodes.RetrieveDatabaseIcon());
            DatabaseID = nodes.RetrieveDatabase("Plant").NodeID.Value;
            nodes.SetDefaultDatabase(DatabaseID, Schema);
        }

        private static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        public object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection db = new NpgsqlConnection(m_Admin))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql.Replace("{schema}", Schema), db))
            {
                db.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// An area under Plant with one measurement point, stored through NodeBusinessLogic.
        /// </summary>
        public int[] StoreAreaWithPoint(string area, string point)
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            int areaID = nodes.SaveTreeNode(DatabaseID, area, string.Empty, new List<SysImage>(), null).Value;
            string softID = (string)Scalar("select soft_id from {schema}.tbl_mast_sensors order by sen_id limit 1");
            Assert.True(nodes.SaveCategory(point, areaID, softID));
            int pointID = Convert.ToInt32(Scalar("select node_id from {schema}.tbl_mast_nodes where node_name=@p0", point));
            return new[] { areaID, pointID };
        }

        public void Dispose()
        {
            Scalar("DROP SCHEMA " + Schema + " CASCADE; select 1;");
        }
    }

    public class MainFormTests : IClassFixture<MainFormDatabase>
    {
        private readonly MainFormDatabase m_Db;
        private readonly List<string> m_UnexpectedDialogs = new List<string>();

        public MainFormTests(MainFormDatabase db)
        {
            m_Db = db;
        }

        [Fact]
        public void Load_ShowsTheDefaultDatabaseWithTheStoredAreaAndPoint()
        {
            int[] ids = m_Db.StoreAreaWithPoint("Area shown", "Point shown");

            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                Assert.Equal("Plant", tree.Nodes[0].Text);
                UltraTreeNode area = tree.GetNodeByKey(ids[0].ToString());
                Assert.Equal("Area shown", area.Text);
                Assert.Same(tree.Nodes[0], area.Parent);
                Assert.Equal("Point shown", tree.GetNodeByKey(ids[1].ToString()).Text);
                Assert.Same(area, tree.GetNodeByKey(ids[1].ToString()).Parent);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void NewTreeNode_OnTheDatabase_StoresTheAreaFromTheDialogAndShowsIt()
        {
            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                Call(form, "LoadDataForSelectedNode", tree.Nodes[0]);

                // The dialog the handler opens is filled in and saved as a user would.
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "cntNewTreeNode").PerformClick(), dialog =>
                {
                    if (!(dialog is frmTreeNode)) return false;
                    Get<TextBox>(dialog, "txtNodeName").Text = "Area created";
                    Get<Button>(dialog, "cmdSave").PerformClick();
                    return true;
                });

                object stored = m_Db.Scalar("select node_id from {schema}.tbl_mast_nodes where node_name='Area created' and node_parentid=@p0", m_Db.DatabaseID);
                Assert.NotNull(stored);
                UltraTreeNode shown = tree.GetNodeByKey(stored.ToString());
                Assert.Equal("Area created", shown.Text);
                Assert.Same(tree.Nodes[0], shown.Parent);
                Assert.Same(shown, tree.ActiveNode);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void CutAndPaste_MovesThePointUnderTheOtherArea()
        {
            int[] source = m_Db.StoreAreaWithPoint("Area from", "Point moved");
            int[] target = m_Db.StoreAreaWithPoint("Area to", "Point staying");

            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                Call(form, "LoadDataForSelectedNode", tree.GetNodeByKey(source[1].ToString()));
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "cntCut").PerformClick(), dialog => false);
                Assert.False(tree.GetNodeByKey(source[1].ToString()).Visible);

                Call(form, "LoadDataForSelectedNode", tree.GetNodeByKey(target[0].ToString()));
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "cntPaste").PerformClick(), dialog => false);

                Assert.Equal(target[0], Convert.ToInt32(m_Db.Scalar("select node_parentid from {schema}.tbl_mast_nodes where node_id=@p0", source[1])));
                UltraTreeNode moved = tree.GetNodeByKey(source[1].ToString());
                Assert.Equal(target[0].ToString(), moved.Parent.Key);
                Assert.True(moved.Visible);
                Assert.Empty(tree.GetNodeByKey(source[0].ToString()).Nodes);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void Closing_SavesTheLayoutFile_AndANewMainFormRestoresIt()
        {
            int[] ids = m_Db.StoreAreaWithPoint("Area kept open", "Point kept active");
            string dockFile = BLShared.UserDockConfigFileName;
            string layoutFile = BLShared.DockConfigFileName.Replace("DockConfig.xml", "LayoutConfig.xml");
            Directory.CreateDirectory(dockFile.Substring(0, dockFile.LastIndexOf('\\')));
            File.Delete(layoutFile);

            MainForm first = Open();
            UltraTree tree = Get<UltraTree>(first, "utMainTree");
            tree.GetNodeByKey(ids[0].ToString()).Expanded = true;
            Call(first, "LoadDataForSelectedNode", tree.GetNodeByKey(ids[1].ToString()));
            first.Close();
            Application.DoEvents();

            Assert.True(File.Exists(layoutFile));
            Assert.Contains("<SelectedNodeID>" + ids[1] + "</SelectedNodeID>", File.ReadAllText(layoutFile));
            Assert.True(File.Exists(dockFile));

            MainForm second = Open();
            try
            {
                UltraTree restored = Get<UltraTree>(second, "utMainTree");
                Assert.Equal(ids[1].ToString(), restored.ActiveNode.Key);
                Assert.True(restored.GetNodeByKey(ids[0].ToString()).Expanded);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                second.Dispose();
            }
        }

        /// <summary>
        /// The main window as PredMainStart builds it after the licence and database checks.
        /// </summary>
        private MainForm Open()
        {
            MainForm form = null;
            RunWithDialogs(() =>
            {
                form = new MainForm();
                form.WindowState = FormWindowState.Minimized;
                form.Show();
            }, dialog => false);
            return form;
        }

        /// <summary>
        /// Runs action on this thread while a timer hands every other open window to handle; a
        /// window it does not take (a message box, an error) is noted and closed, so no test waits
        /// on a dialog.
        /// </summary>
        private void RunWithDialogs(Action action, Func<Form, bool> handle)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is MainForm || open is UltraWave_Suite.LiveTileView.LiveTileViewForm || !open.Visible || open.IsMdiChild)
                        continue;
                    if (!handle(open))
                    {
                        m_UnexpectedDialogs.Add(open.GetType().Name + ": " + open.Text);
                        open.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Call(object owner, string method, UltraTreeNode node)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(UltraTreeNode) }, null)
                .Invoke(owner, new object[] { node });
        }
    }
}
