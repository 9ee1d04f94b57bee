using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using Xunit;

namespace UltraWave.Tests
{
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
            { "frmDatabase", () => new UltraWave_Suite.Node.frmDatabase() },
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
        };

        /// <summary>Part 3: the graph panels, trending forms, graph options and FFT dialogs.</summary>
        static readonly Dictionary<string, Func<Control>> Part3 = new Dictionary<string, Func<Control>>
        {
            // part 3 screens
        };

        public static IEnumerable<object[]> Screens()
        {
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
            if (!Part1.TryGetValue(screen, out build) && !Part2.TryGetValue(screen, out build))
                build = Part3[screen];
            using (Control built = build())
            {
                List<string> faults = new List<string>();
                CheckChildren(built, faults);
                Assert.True(faults.Count == 0, string.Join("\n", faults));
            }
        }

        // Mono keeps a control's own Visible flag here; the property also asks the (not shown) parents.
        static readonly FieldInfo OwnVisible = typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic);

        static void CheckChildren(Control parent, List<string> faults)
        {
            // The screen's own controls have the names the Designer gives them; a control's inner parts have none.
            List<Control> children = parent.Controls.Cast<Control>().Where(c => !string.IsNullOrEmpty(c.Name)).ToList();
            List<Control> shown = children.Where(c => (bool)OwnVisible.GetValue(c) && c.Width > 0 && c.Height > 0).ToList();
            Rectangle area = parent.ClientRectangle;
            bool scrolls = parent is ScrollableControl && ((ScrollableControl)parent).AutoScroll;
            for (int i = 0; i < shown.Count; i++)
            {
                if (!scrolls && !area.Contains(shown[i].Bounds))
                    faults.Add(string.Format("{0} {1} is outside {2} {3}", shown[i].Name, shown[i].Bounds, parent.Name, area));
                for (int j = i + 1; j < shown.Count; j++)
                    if (shown[i].Bounds.IntersectsWith(shown[j].Bounds))
                        faults.Add(string.Format("{0} {1} overlaps {2} {3} in {4}", shown[i].Name, shown[i].Bounds, shown[j].Name, shown[j].Bounds, parent.Name));
            }
            foreach (Control child in children)
                CheckChildren(child, faults);
        }

        /// <summary>
        /// The graph panels' table gets its rows and columns from their .resx (tableLayoutPanel1.LayoutSettings):
        /// ShowAsFull gives the button row 54 px and the side column its width, ShowAsWidget collapses both.
        /// </summary>
        [Fact]
        public void GraphPanels_SwitchBetweenFullAndWidget()
        {
            Check(new TimeDomainPanel(null), p => p.ShowAsFull(), p => p.ShowAsWidget(), 304);
            Check(new FrequencyDomainPanel(null), p => p.ShowAsFull(), p => p.ShowAsWidget(), 307);
            Check(new OverlayFrequencyDomainPanel(null), p => p.ShowAsFull(), p => p.ShowAsWidget(), 307);
        }

        static void Check<T>(T panel, System.Action<T> full, System.Action<T> widget, float sideWidth) where T : UserControl
        {
            using (panel)
            {
                TableLayoutPanel table = (TableLayoutPanel)panel.Controls["tableLayoutPanel1"];
                full(panel);
                Assert.Equal(new[] { SizeType.Absolute, SizeType.Absolute }, new[] { table.RowStyles[0].SizeType, table.ColumnStyles[1].SizeType });
                Assert.Equal(new[] { 54f, sideWidth }, new[] { table.RowStyles[0].Height, table.ColumnStyles[1].Width });
                widget(panel);
                Assert.Equal(new[] { 0f, 0f }, new[] { table.RowStyles[0].Height, table.ColumnStyles[1].Width });
            }
        }
    }
}
