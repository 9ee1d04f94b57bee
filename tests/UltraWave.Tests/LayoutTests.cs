/*
 * Builds each screen of the program from the factories in three name-keyed tables and checks its
 * resource-given layout. Every visible, named control must lie inside its parent's client area
 * unless the parent scrolls, and must not overlap a visible named sibling, level by level down the
 * control tree. Two further tests pin specific layouts: the main window's docked tree and bottom
 * pane, opened through MainFormTests, and the graph panels' table in full and widget mode. Screens
 * feeds the theory only the names, and the theory looks each name up again before building.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Node;
using Xunit;

namespace UltraWave.Tests
{
    /// <summary>
    /// Joining the ProgramDatabase collection makes these tests share that collection's fixture,
    /// and xUnit runs them one after another with that collection's other tests.
    /// </summary>
    [Collection(ProgramDatabase.Collection)]
    public class LayoutTests
    {
        /// <summary>
        /// The screens whose layout comes from their .resx (resources.ApplyResources), each built as the program
        /// builds it. Part 1: the main window and the dialogs of the tree, measurements, lists and database.
        /// </summary>
        static readonly Dictionary<string, Func<Control>> Part1 = new Dictionary<string, Func<Control>>
        {
            // part 1 screens
            { "frmDatabase", () => new frmDatabase(BLShared.UIModes.EditEntry, 1, DAShared.SessionSchema) },
            { "frmTreeNode", () => new frmTreeNode(BLShared.UIModes.NewEntry, 1) },
            { "frmCategory", () => new frmCategory(BLShared.UIModes.NewEntry, 1) },
            { "frmNodeList", () => new frmNodeList() },
            { "frmSchema", () => new frmSchema("1", "Folder(1)") },
            { "frmCategoryIntervel", () => new frmCategoryIntervel() },
            { "frmToDoList", () => new frmToDoList() },
            { "frmMesParameter", () => new frmMesParameter() },
            { "frmMeasurement", () => new frmMeasurement(BLShared.UIModes.EditEntry, new MeasurementNode { CategoryDetail = new CategoryDetail() }, 1) },
            { "frmMeasurementLubeSense", () => new frmMeasurementLubeSense(BLShared.UIModes.EditEntry, new MeasurementNode { CategoryDetail = new CategoryDetail() }, 1) },
            { "frmExportWavefiles", () => new frmExportWavefiles() },
            // database setup, images, backup and restore, lists, users, operators, events, alarms, survey lists, reports
            { "frmDbSetup", () => new UltraWave_Suite.DatabaseSetup.frmDbSetup() },
            { "frmImages", () => new UltraWave_Suite.SystemImage.frmImages(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, UltraWave_Suite.SystemImage.ImageBusinessLogic.ControlMode.SelectImage) },
            { "frmEntDatabase", () => new UltraWave_Suite.BackupRestore.frmEntDatabase(UltraWave_Suite.BackupRestore.BacResBusinessLogic.OperationModes.Backup) },
            { "frmMeasurements", () => new UltraWave_Suite.BackupRestore.frmMeasurements(UltraWave_Suite.BackupRestore.BacResBusinessLogic.OperationModes.Backup) },
            { "BackupRestore.frmTreeStructure", () => new UltraWave_Suite.BackupRestore.frmTreeStructure(UltraWave_Suite.BackupRestore.BacResBusinessLogic.OperationModes.Backup) },
            { "ProgressDialog", () => new UltraWave_Suite.ProgressDialog() },
            { "frmMissedMeasure", () => new UltraWave_Suite.Listings.frmMissedMeasure() },
            { "frmSurveys", () => new UltraWave_Suite.Listings.frmSurveys(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170) },
            { "Listings.frmTreeStructure", () => new UltraWave_Suite.Listings.frmTreeStructure(1) },
            { "frmUsersList", () => new UltraWave_Suite.Login.frmUsersList() },
            { "frmOperator", () => new UltraWave_Suite.Operator.frmOperator(UltraWave_Suite.Base_Classes.BLShared.UIModes.NewEntry) },
            { "frmOperatorList", () => new UltraWave_Suite.Operator.frmOperatorList() },
            { "frmEvent", () => new UltraWave_Suite.Event.frmEvent(UltraWave_Suite.Base_Classes.BLShared.UIModes.NewEntry, 1) },
            // Absolute mode on: its grey placeholders cover the level colours only while the mode is off.
            { "frmAlarm", () => { Form f = new UltraWave_Suite.Alarm.frmAlarm(UltraWave_Suite.Alarm.AlarmBusinessLogic.AlarmUIModes.NewAlarm); ((CheckBox)f.Controls.Find("chkAbsolute", true)[0]).Checked = true; return f; } },
            { "frmReferenceList", () => new UltraWave_Suite.Alarm.frmReferenceList(new List<UltraWave_Suite.Views.Alarm.AlarmReferenceView>()) },
            { "frmSurveyLists", () => new UltraWave_Suite.SurveyList.frmSurveyLists() },
            { "frmSurveyList", () => new UltraWave_Suite.SurveyList.frmSurveyList(UltraWave_Suite.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270) },
            { "FrmLubeConsumptionPeriod", () => new UltraWave_Suite.Reports.FrmLubeConsumptionPeriod() },
            { "MeasurePara", () => new UltraWave_Suite.Reports.MeasurePara() },
            { "FrmLubeConsumptionComparison", () => new UltraWave_Suite.Reports.FrmLubeConsumptionComparison() },
            { "frmReportViewer", () => new UltraWave_Suite.Reports.frmReportViewer() },
        };

        /// <summary>Part 2: settings, device transfer, updates and the GARRALIA170 dialogs.</summary>
        static readonly Dictionary<string, Func<Control>> Part2 = new Dictionary<string, Func<Control>>
        {
            // part 2 screens
            { "frmDefaultSettings", () => new UltraWave_Suite.SystemConfig.frmDefaultSettings() },
            { "frmGraphDefaultSettings", () => new UltraWave_Suite.SystemConfig.frmGraphDefaultSettings() },
            { "ucUSGraphSettings", () => new UltraWave_Suite.SystemConfig.ucUSGraphSettings(StaticTrending_MainGraph) },
            { "ucAccGraphSettings", () => new UltraWave_Suite.SystemConfig.ucAccGraphSettings(StaticTrending_MainGraph) },
            { "ucTemperatureGraphSettings", () => new UltraWave_Suite.SystemConfig.ucTemperatureGraphSettings(StaticTrending_MainGraph) },
            { "ucRPMGraphSettings", () => new UltraWave_Suite.SystemConfig.ucRPMGraphSettings(StaticTrending_MainGraph) },
            { "ucXAxisGraphSettings", () => new UltraWave_Suite.SystemConfig.ucXAxisGraphSettings() },
            { "frmBasicTrendingDefaults", () => new UltraWave_Suite.SystemConfig.frmBasicTrendingDefaults(null, null, null, null, null, null) },
            { "frmImport", () => new UltraWave_Suite.Device.frmImport() },
            { "frmExport", () => new UltraWave_Suite.Device.frmExport() },
            { "frmUpdate", () => new UltraWave_Suite.Device.Update.frmUpdate(1) },
            { "TransferForm", () => new UltraWave_Suite.Device.Synchronisation.TransferForm("127.0.0.1", true, null, null, null) },
            { "UpdateForm", () =>
                {
                    // Disposed, not closed (its closing asks to cancel): the form's one instance is let go as FormClosed does.
                    var form = UltraWave_Suite.UASUpdate.UpdateForm.GetInstance();
                    // Reflection is needed because instance is a non-public static field; the
                    // handler clears it when the theory's using block disposes the form.
                    form.Disposed += (s, e) => typeof(UltraWave_Suite.UASUpdate.UpdateForm).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    // Returned undisposed; the theory's using block owns it from here.
                    return form;
                }
            },
            { "DownloadToolsForm", () => UltraWave_Suite.UASUpdate.DownloadToolsForm.GetInstance("Tool Setup.exe", "http://localhost/") },
            { "frmGARRALIA170Download", () => new UltraWave_Suite.GARRALIA170.frmGARRALIA170Download() },
            { "frmGARRALIA170Upload", () => new UltraWave_Suite.GARRALIA170.frmGARRALIA170Upload() },
            { "frmImportDMData", () => new UltraWave_Suite.GARRALIA170.frmImportDMData() },
        };

        /// <summary>
        /// Part2 refers to this constant in its entries; being a const, its value is fixed at
        /// compile time, so the order of the declarations does not matter.
        /// </summary>
        const UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.SysConfigTypes StaticTrending_MainGraph = UltraWave_Suite.SystemConfig.SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph;

        /// <summary>Part 3: the graph panels, trending forms, graph options and FFT dialogs.</summary>
        static readonly Dictionary<string, Func<Control>> Part3 = new Dictionary<string, Func<Control>>
        {
            // part 3 screens
            { "TimeDomainPanel", () => LaidOut(new TimeDomainPanel(null)) },
            { "FrequencyDomainPanel", () => LaidOut(new FrequencyDomainPanel(null)) },
            { "OverlayFrequencyDomainPanel", () => LaidOut(new OverlayFrequencyDomainPanel(null)) },
            { "StaticTrendPanel", () => { UltraWave_Suite.LiveTileView.StaticMeasurementSelectedDelegate selected = null; return LaidOut(new StaticTrendPanel(ref selected, new MatrixPanel())); } },
            { "GraphOptions (spectrum overlay)", () => new UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.GraphOptions(null, 0) },
            { "GraphOptions (static trend overlay)", () => new UltraWave_Suite.Basic_Trending.GraphOptions(null, null) },
            { "frmLegends", () => new UltraWave_Suite.Basic_Trending.frmLegends(null, null, null, null, null, null) },
            { "frmStaticTrending", () => LaidOut(new UltraWave_Suite.Basic_Trending.frmStaticTrending(new UltraWave_Suite.Node.MeasurementNode(), null, null, null, null, null, null)) },
            { "frmDynamicTrending", () => LaidOut(new UltraWave_Suite.DomainGraphs.frmDynamicTrending(UltraWave_Suite.DomainGraphs.DynamicMode.TimeDomain, null, UltraWave_Suite.DomainGraphs.frmDynamicTrending.DisplayMode.Graph, UltraWave_Suite.DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None)) },
            { "frmMarkerComments", () => new UltraWave_Suite.FFT.frmMarkerComments() },
            { "frmYValues", () => new UltraWave_Suite.FFT.frmYValues(UltraWave_Suite.DomainGraphs.DynamicMode.TimeDomain) },
        };

        /// <summary>A panel placed by docking and its tables, laid out as when it is shown.</summary>
        static Control LaidOut(Control screen)
        {
            // Runs the pending dock and table layout now, without showing the control, so the
            // child bounds CheckChildren compares are the laid-out ones.
            screen.PerformLayout();
            return screen;
        }

        public static IEnumerable<object[]> Screens()
        {
            // Each case is a one-element array holding the key, in Part1, Part2, Part3 order; a
            // key in two tables would give two cases, both built by the first table's factory.
            return Part1.Concat(Part2).Concat(Part3).Select(screen => new object[] { screen.Key });
        }

        /// <summary>
        /// At the size its resources give, every visible control of the screen lies inside its parent's client area
        /// and overlaps no visible sibling.
        /// </summary>
        [Theory]
        [MemberData(nameof(Screens))]
        public void Screen_EveryVisibleControlLiesInsideItsParentAndOverlapsNoSibling(string screen)
        {
            Func<Control> build;
            // Tries Part1, then Part2; a name in neither goes to Part3's indexer, which throws
            // KeyNotFoundException if it is missing there too.
            if (!Part1.TryGetValue(screen, out build) && !Part2.TryGetValue(screen, out build))
                build = Part3[screen];
            // Disposing the screen disposes its child controls with it, and for UpdateForm runs
            // the Disposed handler that clears its instance field.
            using (Control built = build())
            {
                // Faults are collected over the whole tree before asserting, so one failing screen
                // reports every misplaced control, one per line.
                List<string> faults = new List<string>();
                CheckChildren(built, faults);
                Assert.True(faults.Count == 0, string.Join("\n", faults));
            }
        }

        // Mono keeps a control's own Visible flag here; the property also asks the (not shown) parents.
        static readonly FieldInfo OwnVisible = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Depth first: at each level the visible named children are checked against the parent's
        /// client area and against each other. The check then recurses into every named child,
        /// shown or not, so a hidden panel's contents are still checked among themselves.
        /// </summary>
        static void CheckChildren(Control parent, List<string> faults)
        {
            // The screen's own controls have the names the Designer gives them; a control's inner parts have none.
            List<Control> children = parent.Controls.Cast<Control>().Where(c => !string.IsNullOrEmpty(c.Name)).ToList();
            // Zero-width or zero-height controls occupy no area, so they can be neither outside
            // nor overlapping and are left out.
            List<Control> shown = children.Where(c => (bool)OwnVisible.GetValue(c) && c.Width > 0 && c.Height > 0).ToList();
            // ClientRectangle starts at (0, 0) and excludes the border, the same space in which
            // the children's Bounds are given.
            Rectangle area = parent.ClientRectangle;
            // A scrolling parent may place children past its visible area, so only the containment
            // check is skipped for it; overlaps still count.
            bool scrolls = parent is ScrollableControl && ((ScrollableControl)parent).AutoScroll;
            for (int i = 0; i < shown.Count; i++)
            {
                // Contains requires the whole rectangle inside: in a 200 by 100 area, a child at
                // (150, 10) sized 60 by 20 reaches x 210 and is reported.
                if (!scrolls && !area.Contains(shown[i].Bounds))
                    faults.Add(string.Format("{0} {1} is outside {2} {3}", shown[i].Name, shown[i].Bounds, parent.Name, area));
                // j starts after i, so each pair is compared once: four shown children give six
                // comparisons. IntersectsWith treats right and bottom edges as exclusive, so a
                // control ending at x 100 and one starting at x 100 do not overlap.
                for (int j = i + 1; j < shown.Count; j++)
                    if (shown[i].Bounds.IntersectsWith(shown[j].Bounds))
                        faults.Add(string.Format("{0} {1} overlaps {2} {3} in {4}", shown[i].Name, shown[i].Bounds, shown[j].Name, shown[j].Bounds, parent.Name));
            }
            foreach (Control child in children)
                CheckChildren(child, faults);
        }

        /// <summary>
        /// The main window, opened as MainFormTests opens it: the tree's docking area lies left from the menu to the
        /// status bar and the tree fills its page; the bottom pane holds the explorer bar with its two items on the
        /// left, the measurement list filling the rest, and the filter panel hidden.
        /// </summary>
        [Fact]
        public void MainWindow_TheTreeFillsTheLeftPaneAndTheListTheBottomPane()
        {
            // Open is a private instance method of MainFormTests, invoked on an instance made with
            // a null argument; the returned form is disposed at the end of the block.
            using (Form form = (Form)typeof(MainFormTests).GetMethod("Open", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new MainFormTests(null), null))
            {
                // Reads a private field of the form by name; an unknown name gives a null
                // FieldInfo, and the GetValue call then throws.
                Func<string, Control> get = name => (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                // Puts the window in its Normal state before any bounds are read, so they are not
                // those of a maximized or minimized window.
                form.WindowState = FormWindowState.Normal;
                Control tree = get("utMainTree"), treeArea = get("windowDockingArea10"), menu = get("mnuMain"), status = get("usStateBar");
                // The area starts at the left edge just under the menu, is 315 px wide and ends at
                // the status bar: a menu ending at y 24 and a status bar starting at y 700 give a
                // height of 676.
                Assert.Equal(new Rectangle(0, menu.Bottom, 315, status.Top - menu.Bottom), treeArea.Bounds);
                // Equal to the parent's client rectangle means the tree fills its page with
                // nothing left over.
                Assert.Equal(tree.Parent.ClientRectangle, tree.Bounds);
                Control bar = get("ueBottomPaneGroup"), list = get("ugMeasurementList"), pane = get("pBottomPane");
                // The bar's child controls, in Controls order, must have the texts Filter and
                // Parameters.
                Assert.Equal(new[] { "Filter", "Parameters" }, bar.Controls.Cast<Control>().Select(c => c.Text));
                // The bottom pane begins where the bar ends and takes the rest of the pane's width
                // at full height: a 1200 px pane with a 200 px bar gives (200, 0, 1000, height).
                Assert.Equal(new Rectangle(bar.Width, 0, pane.Width - bar.Width, pane.Height), get("utBottomPane").Bounds);
                Assert.Equal(list.Parent.ClientRectangle, list.Bounds);
                Assert.False(get("pDavFilter").Visible);
            }
        }

        /// <summary>
        /// The graph panels' table gets its rows and columns from their .resx (tableLayoutPanel1.LayoutSettings):
        /// ShowAsFull gives the button row 54 px and the side column its width, ShowAsWidget collapses both. In both
        /// the chart (pesgo1 in ultraPanel1) fills the table's chart cell, below the tool strip's row.
        /// </summary>
        [Fact]
        public void GraphPanels_SwitchBetweenFullAndWidget()
        {
            // Each panel's expected full-mode side column width is passed in; the table, holder
            // and chart names are the same in all three.
            Check(new TimeDomainPanel(null), p => p.ShowAsFull(), p => p.ShowAsWidget(), 304);
            Check(new FrequencyDomainPanel(null), p => p.ShowAsFull(), p => p.ShowAsWidget(), 307);
            Check(new OverlayFrequencyDomainPanel(null), p => p.ShowAsFull(), p => p.ShowAsWidget(), 307);
        }

        /// <summary>
        /// One panel goes through full mode, then widget mode, so the widget step shows the sizes
        /// collapsing from their full values; the chart is checked after each.
        /// </summary>
        static void Check<T>(T panel, System.Action<T> full, System.Action<T> widget, float sideWidth) where T : UserControl
        {
            using (panel)
            {
                TableLayoutPanel table = (TableLayoutPanel)panel.Controls["tableLayoutPanel1"];
                // A fixed 1000 by 600 size means the rows and columns measured below do not depend
                // on the panel's starting size.
                panel.Size = new Size(1000, 600);
                full(panel);
                // Row 0 is the button row and column 1 the side column; both must be fixed-size in
                // full mode.
                Assert.Equal(new[] { SizeType.Absolute, SizeType.Absolute }, new[] { table.RowStyles[0].SizeType, table.ColumnStyles[1].SizeType });
                Assert.Equal(new[] { 54f, sideWidth }, new[] { table.RowStyles[0].Height, table.ColumnStyles[1].Width });
                AssertChartFillsItsCell(panel, table);
                widget(panel);
                // Only the sizes are checked after the switch; the size types are not asserted
                // again.
                Assert.Equal(new[] { 0f, 0f }, new[] { table.RowStyles[0].Height, table.ColumnStyles[1].Width });
                AssertChartFillsItsCell(panel, table);
            }
        }

        /// <summary>
        /// Builds the chart cell from the table's measured row heights and column widths, shrinks
        /// it by the holder's margin, and compares it with the chart's rectangle in table
        /// coordinates.
        /// </summary>
        static void AssertChartFillsItsCell(UserControl panel, TableLayoutPanel table)
        {
            // Both layouts run first, so GetRowHeights and GetColumnWidths report the sizes after
            // the mode switch.
            panel.PerformLayout();
            table.PerformLayout();
            Control holder = table.Controls["ultraPanel1"];
            // Find searches all levels, and Single requires exactly one control named pesgo1 under
            // the holder.
            Control chart = holder.Controls.Find("pesgo1", true).Single();
            // The chart cell is column 0 of row 1: it starts below row 0 and spans the first
            // column's width and the second row's height, so row heights {54, 546} and column
            // widths {696, 304} give (0, 54, 696, 546).
            Rectangle cell = new Rectangle(0, table.GetRowHeights()[0], table.GetColumnWidths()[0], table.GetRowHeights()[1]);
            // With a margin of 3 on every side, (0, 54, 696, 546) becomes (3, 57, 690, 540).
            cell = new Rectangle(cell.X + holder.Margin.Left, cell.Y + holder.Margin.Top, cell.Width - holder.Margin.Horizontal, cell.Height - holder.Margin.Vertical);
            // Adds three offsets: the holder in the table, the chart's parent in the holder and
            // the chart in its parent; the sum assumes the chart's parent is itself a direct child
            // of the holder.
            Rectangle chartInTable = new Rectangle(holder.Location + (Size)chart.Parent.Location + (Size)chart.Location, chart.Size);
            Assert.Equal(cell, chartInTable);
        }
    }
}
