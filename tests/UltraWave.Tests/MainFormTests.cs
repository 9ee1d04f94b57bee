using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.Login;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using Xunit;

namespace UltraWave.Tests
{
    [Collection(ProgramDatabase.Collection)]
    public class MainFormTests
    {
        private readonly ProgramDatabase m_Db;
        private readonly List<string> m_UnexpectedDialogs = new List<string>();

        public MainFormTests(ProgramDatabase db)
        {
            m_Db = db;
        }

        /// <summary>
        /// An area under Plant with one measurement point, stored through NodeBusinessLogic.
        /// </summary>
        private int[] StoreAreaWithPoint(string area, string point, SensorBusinessLogic.SensorGroups sensor = SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
        {
            int areaID = m_Db.NewArea(area);
            Assert.True(new NodeBusinessLogic().SaveCategory(point, areaID, m_Db.FactorySensor(sensor).SoftID));
            int pointID = Convert.ToInt32(m_Db.Scalar("select node_id from {schema}.tbl_mast_nodes where node_name=@p0", point));
            return new[] { areaID, pointID };
        }

        /// <summary>
        /// The steps PredMainStart.Main takes behind the licence check, from the connection settings as
        /// frmDbSetup stores them: connect, check the database, the system user, and the main window with the tree of
        /// the default database.
        /// </summary>
        [Fact]
        public void BehindTheLicenceCheck_TheStoredSettingsLeadToTheMainWindowWithTheDefaultTree()
        {
            DBConnection current = DAShared.ConnectionSettings;
            IDatabase database = DAShared.GetDatabase();
            Assert.True(DbSetupBusinessLogic.ApplySettings(new DBConnection
            {
                Provider = current.Provider, ServerHost = "localhost", ServerPort = current.ServerPort, Database = current.Database,
                Schema = current.Schema, UserName = current.UserName, Password = current.Password,
            }));
            try
            {
                Assert.True(DAShared.CreateDatabase());
                DAShared.CheckDatabaseIsReady();
                BLShared.ReadCurrentVersion();
                if (BLShared.MovePublicSchemaToDefault())
                    DAShared.CheckDatabaseIsReady();
                BLShared.CurrentUser = LoginUserManager.RetrieveSystemUser();
                Assert.Equal("garralia", BLShared.CurrentUser.UserName);

                MainForm form = Open();
                try
                {
                    Assert.Equal("Plant", Get<UltraTree>(form, "utMainTree").Nodes[0].Text);
                    Assert.Empty(m_UnexpectedDialogs);
                }
                finally
                {
                    form.Dispose();
                }
            }
            finally
            {
                // Back to the fixture's database object, which the program's other singletons still hold.
                typeof(DAShared).GetField("_Database", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, database);
                typeof(DAShared).GetField("_Connection", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, current);
                // The stored settings file (XMLAppConfig is internal to the program).
                File.Delete((string)typeof(DAShared).Assembly.GetType("UltraWave_Suite.Base_Classes.XML.XMLAppConfig").GetField("m_FileName").GetValue(null));
            }
        }

        [Fact]
        public void Load_ShowsTheDefaultDatabaseWithTheStoredAreaAndPoint()
        {
            int[] ids = StoreAreaWithPoint("Area shown", "Point shown");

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
                // The live tiles, without a wave yet, show their graphs as widgets: no tool strip row.
                Assert.All(new[] { "m_TimeDomainPanel", "m_FrequencyDomainPanel" }, graph => Assert.Equal(0f,
                    ((TableLayoutPanel)Get<Control>(Get<Form>(form, "_LiveTileViewForm"), graph).Controls["tableLayoutPanel1"]).RowStyles[0].Height));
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

        /// <summary>
        /// A click on an area in the tree lists its point; a click on the point row's "+" shows the readings that the
        /// program's AfterRowExpanded loads.
        /// </summary>
        [Fact]
        public void SelectingAnArea_ListsItsPoint_AndExpandingThePointRowShowsItsReadings()
        {
            StoreAreaWithPoint("Area not listed", "Point not listed");
            int[] ids = StoreAreaWithPoint("Area listed", "Point listed", SensorBusinessLogic.SensorGroups.Tempreture);
            MeasurementBusinessLogic readings = new MeasurementBusinessLogic(ids[1]);
            Assert.True(readings.SaveMeasurement(new DateTime(2024, 5, 1, 8, 0, 0), 41.5, false, true, null));
            Assert.True(readings.SaveMeasurement(new DateTime(2024, 5, 3, 8, 0, 0), 47.25, false, true, null));

            MainForm form = Open();
            try
            {
                Mouse(Get<UltraTree>(form, "utMainTree"), ids[0]);
                DataGridView list = Get<UltraGrid>(form, "ugMeasurementList");
                Assert.Equal(1, list.Rows.Count);
                Assert.EndsWith("Point listed", (string)list.Rows[0].Cells["CategoryName"].Value);

                Rectangle row = list.GetRowDisplayRectangle(0, false);
                Action clickPlus = () => RunWithDialogs(() => typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, list.RowHeadersWidth / 2, row.Y + row.Height / 2, 0) }), dialog => false);
                clickPlus();
                // Under the point row, a line with the readings' captions heads the readings.
                Assert.Equal(((UltraGrid)list).DisplayLayout.Bands.Single(b => b.Key == "TemperatureFullViewList").Columns["MeasuredPrimeValue"].Header.Caption, list.Rows[1].Cells["MeasuredPrimeValue"].Value);
                Assert.Equal(new object[] { "47.25", "41.5" }, list.Rows.Cast<DataGridViewRow>().Skip(2).Select(r => r.Cells["MeasuredPrimeValue"].Value));
                // Each shown text (the point's name, the readings' values, dates and times, the captions) fits its cell.
                foreach (DataGridViewCell cell in list.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.Visible && c.FormattedValue is string))
                    Assert.True(TextRenderer.MeasureText((string)cell.FormattedValue, cell.InheritedStyle.Font).Width <= cell.OwningColumn.Width, cell.FormattedValue + " in " + cell.OwningColumn.Width);

                // Collapsed, a reading comes in; expanded again, the row shows it.
                clickPlus();
                Assert.True(readings.SaveMeasurement(new DateTime(2024, 5, 5, 8, 0, 0), 52, false, true, null));
                clickPlus();
                Assert.Equal(new object[] { "52", "47.25", "41.5" }, list.Rows.Cast<DataGridViewRow>().Skip(2).Select(r => r.Cells["MeasuredPrimeValue"].Value));
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The explorer bar's Filter shows the filter panel, a keyword leaves only the rows whose path holds it,
        /// and the panel's close button hides it.
        /// </summary>
        [Fact]
        public void FilterOfTheMeasurementList_HidesTheRowsWithoutTheKeyword()
        {
            int[] ids = StoreAreaWithPoint("Filtered area", "Pump A1");
            Assert.True(new NodeBusinessLogic().SaveCategory("Pump B", ids[0], m_Db.FactorySensor(SensorBusinessLogic.SensorGroups.Tempreture).SoftID));

            MainForm form = Open();
            try
            {
                Call(form, "LoadDataForSelectedNode", Get<UltraTree>(form, "utMainTree").GetNodeByKey(ids[0].ToString()));
                var bar = Get<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(form, "ueBottomPaneGroup");
                string filter = bar.Groups.SelectMany(group => group.Items).Single(item => item.Key == "kFilter").Text;
                RunWithDialogs(() => bar.Controls.OfType<Button>().Single(button => button.Text == filter).PerformClick(), dialog => false);
                Assert.True(Get<Panel>(form, "pDavFilter").Visible);

                Get<TextBox>(form, "txtDavFilter").Text = "A1";
                var rows = Get<UltraGrid>(form, "ugMeasurementList").Rows.Cast<UltraGridRow>();
                Assert.Equal(new[] { "Pump A1" }, rows.Where(row => !row.Hidden).Select(row => ((string)row.Cells["CategoryName"].Value).Split('\\', '/').Last().Trim()));
                Assert.Equal(2, rows.Count());

                RunWithDialogs(() => Get<Button>(form, "cmdCloseFilter").PerformClick(), dialog => false);
                Assert.False(Get<Panel>(form, "pDavFilter").Visible);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// New on an area opens frmCategory; the point filled in and saved is stored under the area and shown, and
        /// Edit on it opens frmCategory with it.
        /// </summary>
        [Fact]
        public void NewTreeNode_OnAnArea_StoresThePointFromFrmCategoryAndShowsIt()
        {
            int areaID = m_Db.NewArea("Area for a point");
            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                Call(form, "LoadDataForSelectedNode", tree.GetNodeByKey(areaID.ToString()));
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuTvNewNode").PerformClick(), dialog =>
                {
                    if (!(dialog is frmCategory)) return false;
                    Get<UltraTextEditor>(dialog, "txtCategoryName").Text = "Point created";
                    Get<UltraButton>(dialog, "cmdSave").PerformClick();
                    return true;
                });

                object stored = m_Db.Scalar("select node_id from {schema}.tbl_mast_nodes where node_name='Point created' and node_parentid=@p0", areaID);
                Assert.NotNull(stored);
                UltraTreeNode shown = tree.GetNodeByKey(stored.ToString());
                Assert.Equal("Point created", shown.Text);
                Assert.Equal(areaID.ToString(), shown.Parent.Key);
                Assert.Same(shown, tree.ActiveNode);

                string edited = null;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuTvEdit").PerformClick(), dialog =>
                {
                    if (!(dialog is frmCategory)) return false;
                    edited = Get<UltraTextEditor>(dialog, "txtCategoryName").Text;
                    dialog.Close();
                    return true;
                });
                Assert.Equal("Point created", edited);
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
            int[] source = StoreAreaWithPoint("Area from", "Point moved");
            int[] target = StoreAreaWithPoint("Area to", "Point staying");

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

        /// <summary>
        /// With the mouse (xdotool) the second point is clicked, then the first; the first is dragged onto a third
        /// area, then the second: both are moved there.
        /// </summary>
        [Fact]
        public void TwoDragsInARow_MoveBothPointsUnderTheTargetArea()
        {
            int[] first = StoreAreaWithPoint("Drag from 1", "Dragged first");
            int[] second = StoreAreaWithPoint("Drag from 2", "Dragged second");
            int target = m_Db.NewArea("Drop onto");

            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                foreach (int area in new[] { first[0], second[0] }) tree.GetNodeByKey(area.ToString()).Expanded = true;
                Mouse(tree, second[1]);
                Mouse(tree, first[1]);
                Mouse(tree, first[1], target);
                Mouse(tree, second[1], target);

                foreach (int point in new[] { first[1], second[1] })
                {
                    Assert.Equal(target, Convert.ToInt32(m_Db.Scalar("select node_parentid from {schema}.tbl_mast_nodes where node_id=@p0", point)));
                    Assert.Equal(target.ToString(), tree.GetNodeByKey(point.ToString()).Parent.Key);
                }
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// With the X pointer (xdotool): a click on node <paramref name="from"/>, or a drag of it onto node
        /// <paramref name="to"/>.
        /// </summary>
        private void Mouse(UltraTree tree, int from, int to = 0)
        {
            tree.FindForm().WindowState = FormWindowState.Normal;
            tree.FindForm().Bounds = new Rectangle(0, 0, 1280, 1000);
            foreach (int key in new[] { from, to }.Where(k => k != 0)) tree.GetNodeByKey(key.ToString()).BringIntoView();
            Func<int, Point> at = key =>
            {
                Rectangle r = ((System.Windows.Forms.TreeNode)typeof(UltraTreeNode).GetField("Item", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree.GetNodeByKey(key.ToString()))).Bounds;
                return tree.PointToScreen(new Point(r.X + 4, r.Y + r.Height / 2));
            };
            Point a = at(from), b = to == 0 ? a : at(to);
            // A drag starts on the pressed node once the pointer has moved a little along it.
            string script = "mousemove " + a.X + " " + a.Y + " sleep 0.3 " + (to == 0 ? "click 1" : "mousedown 1 sleep 0.2 mousemove " + (a.X + 10) + " " + a.Y);
            for (int i = 1; to != 0 && i <= 6; i++)
                script += " sleep 0.2 mousemove " + (a.X + (b.X - a.X) * i / 6) + " " + (a.Y + (b.Y - a.Y) * i / 6);
            RunWithDialogs(() => Xdotool(script + (to == 0 ? "" : " sleep 0.4 mouseup 1") + " sleep 0.5"), dialog => false);
        }

        /// <summary>Runs the xdotool script; the windows handle their messages until it is done.</summary>
        private static void Xdotool(string script)
        {
            using (System.Diagnostics.Process xdotool = System.Diagnostics.Process.Start("xdotool", script))
                while (!xdotool.HasExited) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>
        /// File, Exit closes the main window, which saves the layout; a new main window restores it.
        /// </summary>
        [Fact]
        public void Closing_SavesTheLayoutFile_AndANewMainFormRestoresIt()
        {
            int[] ids = StoreAreaWithPoint("Area kept open", "Point kept active");
            // mono (MONO_IOMAP) turns the program's '\\' into '/' when it opens a file, but not when it makes a folder,
            // nor in File.Exists or File.Delete on a relative path (PUBLIC unset): the test uses the '/' form.
            string dockFile = BLShared.UserDockConfigFileName.Replace('\\', Path.DirectorySeparatorChar);
            string layoutFile = BLShared.DockConfigFileName.Replace("DockConfig.xml", "LayoutConfig.xml").Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(dockFile));
            File.Delete(layoutFile);

            MainForm first = Open();
            UltraTree tree = Get<UltraTree>(first, "utMainTree");
            tree.GetNodeByKey(ids[0].ToString()).Expanded = true;
            Call(first, "LoadDataForSelectedNode", tree.GetNodeByKey(ids[1].ToString()));
            RunWithDialogs(() => Get<ToolStripMenuItem>(first, "mnuExit").PerformClick(), dialog => false);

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
        /// The database settings stored again with a changed password (as frmDbSetup does) are read back with the new
        /// password, not with the one stored before.
        /// </summary>
        [Fact]
        public void StoredSettings_AChangedPasswordIsTheOneReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "uw-appconfig-" + Guid.NewGuid().ToString("N") + ".xml");
            Type type = typeof(DAShared).Assembly.GetType("UltraWave_Suite.Base_Classes.XML.XMLAppConfig");
            try
            {
                foreach (string password in new[] { "first-password", "second-password" })
                {
                    type.GetMethod("StoreDataBaseParameters").Invoke(Activator.CreateInstance(type, file), new object[] { new DBConnection { Provider = "PostGreSQL", Password = password } });
                    object[] loaded = { new DBConnection() };
                    type.GetMethod("LoadDataBaseParameters").Invoke(Activator.CreateInstance(type, file), loaded);
                    Assert.Equal(password, ((DBConnection)loaded[0]).Password);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// First start, the database settings form filled in and applied, with the host given as 127.0.0.1 (for
        /// "localhost" the form asks the Windows service manager): the settings are stored in AppConfig.xml, the schema
        /// is made and the database "UASlite" is set as the default. In a new database, and in an application domain of
        /// its own, as the program's cached data access in this one holds the fixture's database.
        /// </summary>
        [Fact]
        public void DatabaseSetupForm_StoresTheSettingsMakesTheSchemaAndSetsTheDefaultDatabase()
        {
            DBConnection current = DAShared.ConnectionSettings;
            string name = "uwtest_setup_" + Guid.NewGuid().ToString("N");
            m_Db.Scalar("CREATE DATABASE " + name);
            AppDomain domain = AppDomain.CreateDomain("first start", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(typeof(FirstStart).Assembly.Location), ConfigurationFile = typeof(FirstStart).Assembly.Location + ".config",
            });
            try
            {
                FirstStart start = (FirstStart)domain.CreateInstanceAndUnwrap(typeof(FirstStart).Assembly.FullName, typeof(FirstStart).FullName);
                string[] result = start.Run(current.ServerHost, current.ServerPort, name, current.UserName, current.Password);
                Assert.Contains("<Database>" + name + "</Database>", result[0]);
                Assert.Equal(new[] { "uaslite_default", result[2] }, new[] { result[1], result[3] });
                Assert.Empty(result.Skip(4));
            }
            finally
            {
                AppDomain.Unload(domain);
                m_Db.Scalar("DROP DATABASE " + name + " WITH (FORCE)");
            }
        }

        public class FirstStart : MarshalByRefObject
        {
            /// <summary>
            /// frmDbSetup as PredMainStart opens it when no settings are stored: the stored settings file, the session
            /// schema, the id of the database "UASlite", the default database, then any unexpected dialogs.
            /// </summary>
            public string[] Run(string host, string port, string database, string user, string password)
            {
                DBConnection.m_SslMode = Npgsql.SslMode.Disable;
                BLShared.CurrentCulture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                BLShared.CurrentUICulture = BLShared.DefaultCulture;
                string appConfig = ((string)typeof(DAShared).Assembly.GetType("UltraWave_Suite.Base_Classes.XML.XMLAppConfig").GetField("m_FileName").GetValue(null)).Replace('\\', Path.DirectorySeparatorChar);
                MainFormTests test = new MainFormTests(null);
                bool applied = false;
                test.RunWithDialogs(() => new frmDbSetup().ShowDialog(), dialog =>
                {
                    // The progress window of the database generation is left to the program.
                    if (!(dialog is frmDbSetup)) return dialog.GetType().Name == "BackgroundProcess" || Answer(dialog, "OK");
                    if (applied) return true;
                    applied = true;
                    Get<TextBox>(dialog, "txtServerHost").Text = host;
                    Get<MaskedTextBox>(dialog, "mTxtServerPort").Text = port;
                    Get<TextBox>(dialog, "txtDBName").Text = database;
                    Get<TextBox>(dialog, "txtUserName").Text = user;
                    Get<TextBox>(dialog, "txtPassword").Text = password;
                    // After this tick: the confirmation's message box needs the timer, which runs no tick inside another.
                    dialog.BeginInvoke((Action)Get<Button>(dialog, "cmdApply").PerformClick);
                    return true;
                });
                try
                {
                    return new[] { File.ReadAllText(appConfig), DAShared.SessionSchema, new NodeBusinessLogic().RetrieveDatabase("UASlite").NodeID.ToString(),
                        new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseID) }
                        .Concat(test.m_UnexpectedDialogs).ToArray();
                }
                finally
                {
                    File.Delete(appConfig);
                    Npgsql.NpgsqlConnection.ClearAllPools();
                }
            }
        }

        /// <summary>
        /// Edit renames an area (tree, the measurement list's path of its point and tbl_mast_nodes follow); Delete
        /// answered No keeps it, answered Yes removes it.
        /// </summary>
        [Fact]
        public void EditAndDeleteOfAnArea_RenameItAndRemoveItOnlyWhenConfirmed()
        {
            int[] ids = StoreAreaWithPoint("Area to rename", "Point under renamed");
            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                Call(form, "LoadDataForSelectedNode", tree.GetNodeByKey(ids[0].ToString()));
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuTvEdit").PerformClick(), dialog =>
                {
                    if (!(dialog is frmTreeNode)) return false;
                    Get<TextBox>(dialog, "txtNodeName").Text = "Area renamed";
                    Get<Button>(dialog, "cmdSave").PerformClick();
                    return true;
                });
                Assert.Equal("Area renamed", tree.GetNodeByKey(ids[0].ToString()).Text);
                Assert.Equal("Area renamed", m_Db.Scalar("select node_name from {schema}.tbl_mast_nodes where node_id=@p0", ids[0]));
                var list = (IEnumerable<UltraWave_Suite.Views.Measurement.MeasurementView>)Get<Infragistics.Win.UltraWinGrid.UltraGrid>(form, "ugMeasurementList").DataSource;
                Assert.Contains("Area renamed", list.Single(view => view.CategoryID == ids[1]).CategoryName);

                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "cntDelete").PerformClick(), dialog => Answer(dialog, "No"));
                Assert.NotNull(tree.GetNodeByKey(ids[0].ToString()));
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "cntDelete").PerformClick(), dialog => Answer(dialog, "Yes"));
                Assert.Null(tree.GetNodeByKey(ids[0].ToString()));
                Assert.Null(m_Db.Scalar("select node_id from {schema}.tbl_mast_nodes where node_id=@p0", ids[0]));
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Readings of a point clicked in the tree: Edit Measurement saves a new value from frmMeasurement; the Delete
        /// key, answered No, keeps the other reading, answered Yes, removes it.
        /// </summary>
        [Fact]
        public void EditAndDeleteOfAReading_SaveTheNewValueAndRemoveItOnlyWhenConfirmed()
        {
            int[] ids = StoreAreaWithPoint("Area of readings", "Point of readings", SensorBusinessLogic.SensorGroups.Tempreture);
            MeasurementBusinessLogic readings = new MeasurementBusinessLogic(ids[1]);
            Assert.True(readings.SaveMeasurement(new DateTime(2024, 5, 1, 8, 0, 0), 41.5, false, true, null));
            Assert.True(readings.SaveMeasurement(new DateTime(2024, 5, 3, 8, 0, 0), 47.25, false, true, null));
            MainForm form = Open();
            try
            {
                UltraTree tree = Get<UltraTree>(form, "utMainTree");
                tree.GetNodeByKey(ids[0].ToString()).Expanded = true;
                Mouse(tree, ids[1]);
                UltraGrid list = Get<UltraGrid>(form, "ugMeasurementList");
                // The reading of that value, made the only selected and the active row of the list.
                Func<string, object> pick = value =>
                {
                    UltraGridRow[] rows = list.Rows[0].ChildBands.SelectMany(band => band.Rows).ToArray();
                    foreach (UltraGridRow row in rows) row.Selected = (string)row.Cells["MeasuredPrimeValue"].Value == value;
                    list.ActiveRow = rows.Single(row => row.Selected);
                    return list.ActiveRow.Cells["MeasurementID"].Value;
                };
                object edited = pick("41.5");
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "cntMeasureEdit").PerformClick(), dialog =>
                {
                    if (!(dialog is frmMeasurement)) return false;
                    Get<UltraNumericEditor>(dialog, "txtVal1").Value = 44.75;
                    // After this tick: a save that fails would ask about the changes on closing.
                    dialog.BeginInvoke((Action)Get<UltraButton>(dialog, "cmdSave").PerformClick);
                    return true;
                });
                Assert.Equal(44.75, m_Db.Scalar("select mes_rms from {schema}.tbl_tran_measur_tempbasic where mes_id=@p0", edited));

                object deleted = pick("47.25");
                Action delete = () => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
                RunWithDialogs(delete, dialog => Answer(dialog, "No"));
                Assert.NotNull(m_Db.Scalar("select mes_id from {schema}.tbl_tran_measur_tempbasic where mes_id=@p0", deleted));
                RunWithDialogs(delete, dialog => Answer(dialog, "Yes"));
                Assert.Null(m_Db.Scalar("select mes_id from {schema}.tbl_tran_measur_tempbasic where mes_id=@p0", deleted));
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Two system settings changed in frmDefaultSettings, and a proxy port typed into its empty field, saved
        /// are there when it is opened again.
        /// </summary>
        [Fact]
        public void DefaultSettings_SavedValuesAreShownWhenReopened()
        {
            // The temperature unit converts the readings of other tests, the proxy serves their FTP: all are put back afterwards.
            SysConfigBusinessLogic settings = new SysConfigBusinessLogic();
            string[] before = { settings.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints), settings.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit) };
            ProxySetting proxy = settings.ProxySetting;
            // The folder of ProxyConfig.xml, which the program's start makes.
            Directory.CreateDirectory(BLShared.GetUASFolder().Replace('\\', Path.DirectorySeparatorChar));
            MainForm form = Open();
            try
            {
                int points = 0;
                object unit = null;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuDefaultSettings").PerformClick(), dialog =>
                {
                    if (dialog.GetType().Name != "frmDefaultSettings") return false;
                    var trackBar = Get<TrackBar>(dialog, "utbTdPoints");
                    var units = Get<Infragistics.Win.UltraWinEditors.UltraComboEditor>(dialog, "cmbTempUnits");
                    points = trackBar.Value = trackBar.Value == trackBar.Maximum ? trackBar.Minimum : trackBar.Maximum;
                    units.SelectedIndex = units.SelectedIndex == 0 ? 1 : 0;
                    unit = units.Value;
                    Get<TabControl>(dialog, "utabDefaults").SelectedTab = Get<TabPage>(dialog, "ultraTabPageControl6");
                    Get<CheckBox>(dialog, "ucApplyProxySettings").Checked = true;
                    var port = Get<UltraNumericEditor>(dialog, "txtPort");
                    // With the X pointer and keyboard (xdotool): a click into the empty port field, the port typed, a click into the address.
                    Point at = port.PointToScreen(new Point(8, port.Height / 2)), away = Get<Control>(dialog, "txtAddress").PointToScreen(new Point(8, 8));
                    Xdotool("mousemove " + at.X + " " + at.Y + " click 1 sleep 0.3 type 3128");
                    Xdotool("sleep 0.3 mousemove " + away.X + " " + away.Y + " click 1 sleep 0.5");
                    Get<Button>(dialog, "cmdSave").PerformClick();
                    return true;
                });
                object[] shown = null;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuDefaultSettings").PerformClick(), dialog =>
                {
                    if (dialog.GetType().Name != "frmDefaultSettings") return false;
                    shown = new[] { Get<TrackBar>(dialog, "utbTdPoints").Value, Get<Infragistics.Win.UltraWinEditors.UltraComboEditor>(dialog, "cmbTempUnits").Value, Get<UltraNumericEditor>(dialog, "txtPort").Text };
                    dialog.Close();
                    return true;
                });
                Assert.Equal(new[] { points, unit, "3128" }, shown);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
                settings.UpdateSystemSetting(new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints, before[0]));
                settings.UpdateSystemSetting(new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, before[1]));
                settings.SaveProxySetting(proxy ?? new ProxySetting());
                settings.ClearCache();
            }
        }

        /// <summary>
        /// A colour and a flag of the graph defaults changed and saved with Save Main are there when the form is
        /// opened again.
        /// </summary>
        [Fact]
        public void GraphDefaultSettings_SavedColourAndFlagAreShownWhenReopened()
        {
            MainForm form = Open();
            try
            {
                bool cursors = false;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "basicTrendingGraphToolStripMenuItem1").PerformClick(), dialog =>
                {
                    if (dialog.GetType().Name != "frmGraphDefaultSettings") return false;
                    Get<Infragistics.Win.UltraWinEditors.UltraColorPicker>(dialog, "ucpBackColor").Value = System.Drawing.Color.Gold;
                    var flag = Get<CheckBox>(dialog, "uchkShowCursors");
                    cursors = flag.Checked = !flag.Checked;
                    Get<Button>(dialog, "cmdSaveMain").PerformClick();
                    return true;
                });
                object[] shown = null;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "basicTrendingGraphToolStripMenuItem1").PerformClick(), dialog =>
                {
                    if (dialog.GetType().Name != "frmGraphDefaultSettings") return false;
                    shown = new object[] { Get<Infragistics.Win.UltraWinEditors.UltraColorPicker>(dialog, "ucpBackColor").Color.Name, Get<CheckBox>(dialog, "uchkShowCursors").Checked };
                    dialog.Close();
                    return true;
                });
                Assert.Equal(new object[] { "Gold", cursors }, shown);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A colour without a name (stored as its ARGB hex text) chosen as background and saved is there when the
        /// form is opened again.
        /// </summary>
        [Fact]
        public void GraphDefaultSettings_SavedUnnamedColourIsShownWhenReopened()
        {
            Color chosen = Color.FromArgb(255, 51, 102, 153);
            MainForm form = Open();
            try
            {
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "basicTrendingGraphToolStripMenuItem1").PerformClick(), dialog =>
                {
                    if (dialog.GetType().Name != "frmGraphDefaultSettings") return false;
                    Get<UltraColorPicker>(dialog, "ucpBackColor").Value = chosen;
                    Get<Button>(dialog, "cmdSaveMain").PerformClick();
                    return true;
                });
                int shown = 0;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "basicTrendingGraphToolStripMenuItem1").PerformClick(), dialog =>
                {
                    if (dialog.GetType().Name != "frmGraphDefaultSettings") return false;
                    shown = Get<UltraColorPicker>(dialog, "ucpBackColor").Color.ToArgb();
                    dialog.Close();
                    return true;
                });
                Assert.Equal(chosen.ToArgb(), shown);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// The licence form from the Help menu stores a made-up serial and licence number in the licence file; the
        /// licence stays inactive.
        /// </summary>
        [Fact]
        public void LicenceFromTheHelpMenu_StoresTheNumbersAndTheLicenceStaysInactive()
        {
            string file = (BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UASlite\\license_uasLite.xml").Replace('\\', Path.DirectorySeparatorChar);
            MainForm form = Open();
            try
            {
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuLicenceSetup").PerformClick(), dialog =>
                {
                    if (!(dialog is UltraWave_Suite.Base_Forms.LicenceForm)) return false;
                    Get<TextBox>(dialog, "txtSerialNr").Text = "SN-4711";
                    Get<TextBox>(dialog, "txtLicenceNr").Text = "LIC-0815";
                    Get<Button>(dialog, "btnOK").PerformClick();
                    return true;
                });
                string stored = File.ReadAllText(file);
                Assert.Contains("SN-4711", stored);
                Assert.Contains("LIC-0815", stored);
                Assert.False(UltraWave_Suite.Base_Classes.License.LicenseLogic.p_UASLiteLicense);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
                File.Delete(file);
            }
        }

        /// <summary>
        /// About, from the Help menu, shows the database version the program read.
        /// </summary>
        [Fact]
        public void About_ShowsTheDatabaseVersion()
        {
            MainForm form = Open();
            try
            {
                string shown = null;
                RunWithDialogs(() => Get<ToolStripMenuItem>(form, "mnuAbout").PerformClick(), dialog =>
                {
                    if (!(dialog is AboutSystem)) return false;
                    shown = Get<Label>(dialog, "lblVersion").Text;
                    dialog.Close();
                    return true;
                });
                Assert.EndsWith("(database " + (int)BLShared.CurrentVersion + ")", shown);
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A message box (Mono's MessageBoxForm) answered with the button given; any other window is not taken.
        /// </summary>
        private static bool Answer(Form dialog, string button)
        {
            Button answer = dialog.GetType().Name == "MessageBoxForm" ? dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button) : null;
            answer?.PerformClick();
            return answer != null;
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

        private void Call(object owner, string method, UltraTreeNode node)
        {
            RunWithDialogs(() => owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(UltraTreeNode) }, null)
                .Invoke(owner, new object[] { node }), dialog => false);
        }

        /// <summary>
        /// A backup and, after a node is deleted, a restore of that file, each through frmEntDatabase as
        /// backUpToolStripMenuItem and restoreDatabaseToolStripMenuItem open it: the node is back and both report Completted.
        /// </summary>
        [Fact]
        public void BackupThenRestore_BringsBackADeletedNode_AndReportsCompletion()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".backup");
            int area = m_Db.NewArea("Area restored");
            Func<UltraWave_Suite.BackupRestore.BacResBusinessLogic.OperationModes, string, string, BLShared.UIStatus> run = (mode, box, button) =>
            {
                UltraWave_Suite.BackupRestore.frmEntDatabase form = new UltraWave_Suite.BackupRestore.frmEntDatabase(mode);
                BLShared.UIStatus status = BLShared.UIStatus.None;
                // Read as the form closes, as MainForm reads it when the dialog returns.
                form.FormClosed += (s, e) => status = form.GetCurrentStatus;
                RunWithDialogs(() => form.ShowDialog(), dialog =>
                {
                    if (dialog != form) return Answer(dialog, "Yes");
                    if (Get<TextBox>(form, box).Text == string.Empty)
                    {
                        Get<TextBox>(form, box).Text = file;
                        // Clicked after this tick: the timer hands on no window while its tick runs, and restore asks a question.
                        form.BeginInvoke((Action)Get<Button>(form, button).PerformClick);
                    }
                    return true;
                });
                return status;
            };
            try
            {
                Assert.Equal(BLShared.UIStatus.Completted, run(UltraWave_Suite.BackupRestore.BacResBusinessLogic.OperationModes.Backup, "txtBackupFilePath", "cmdBackup"));
                Assert.True(new FileInfo(file).Length > 0);
                Assert.True(new NodeBusinessLogic().DeleteNode(area));
                Assert.Null(m_Db.Scalar("select node_id from {schema}.tbl_mast_nodes where node_id=@p0", area));

                Assert.Equal(BLShared.UIStatus.Completted, run(UltraWave_Suite.BackupRestore.BacResBusinessLogic.OperationModes.Restore, "txtRestoreFilePath", "cmdRestore"));
                Assert.Equal("Area restored", m_Db.Scalar("select node_name from {schema}.tbl_mast_nodes where node_id=@p0", area));
                Assert.Empty(m_UnexpectedDialogs);
            }
            finally
            {
                File.Delete(file);
            }
        }
    

        /// <summary>
        /// Measurement parameters saved with every limit on All, after a saved selection, load back as All.
        /// </summary>
        [Fact]
        public void MeasurementParameters_SavedAsAllAfterASelection_LoadBackAsAll()
        {
            var logic = new UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic();
            var before = logic.RetrieveMeasurementParameter();
            try
            {
                var selected = new UltraWave_Suite.MeasurementParameter.MeasurementParameter();
                selected.StaticUSColumnLimitType = UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.ColumnLimits.Selected;
                selected.StaticUSColumnLimit.Add("MeasurementDate");
                Assert.True(logic.SaveMeasurementParameter(selected));

                Assert.True(logic.SaveMeasurementParameter(new UltraWave_Suite.MeasurementParameter.MeasurementParameter()));
                var loaded = logic.RetrieveMeasurementParameter();
                Assert.Equal(UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.ColumnLimits.All, loaded.StaticUSColumnLimitType);
                Assert.Empty(loaded.StaticUSColumnLimit);
            }
            finally
            {
                logic.SaveMeasurementParameter(before);
            }
        }

        /// <summary>
        /// A grease gun's amount per half stroke with a fraction is stored, by insert and by update, under a culture
        /// whose decimal separator is a comma.
        /// </summary>
        [Fact]
        public void GreaseGunAmount_WithAFraction_IsStoredUnderACommaCulture()
        {
            var logic = new UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic();
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(logic.SaveGreaseGun(new UltraWave_Suite.GreaseGun.GreaseGun(null, "G9C", 1, 1.5), false));
                Assert.Equal(1.5, Convert.ToDouble(m_Db.Scalar("select amount_of_grease_half_stroke from {schema}.tbl_mast_greasegun where greasegun_name='G9C'")));
                int id = Convert.ToInt32(m_Db.Scalar("select greasegun_id from {schema}.tbl_mast_greasegun where greasegun_name='G9C'"));

                Assert.True(logic.UpdateGreaseGun(id, "G9C", 1, 2.5));
                Assert.Equal(2.5, Convert.ToDouble(m_Db.Scalar("select amount_of_grease_half_stroke from {schema}.tbl_mast_greasegun where greasegun_id=@p0", id)));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                m_Db.Scalar("delete from {schema}.tbl_mast_greasegun where greasegun_name='G9C'");
            }
        }
    }
}
