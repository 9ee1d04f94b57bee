/*
 * Checks, on a shown form, that assigning values to a numeric editor, a value-list combo and a
 * check editor raises each one's change event once, in assignment order. It also checks that the
 * values read back as set or clamped, and that a combo bound to enum names turns an assigned enum
 * value into its index and name. The form is shown and its messages pumped before any assignment,
 * so the handlers run under a live form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace UltraWave.Tests
{
    public class InfragisticsPart1Tests
    {
        [Fact]
        public void EditorsOnAShownFormRaiseTheirEventsAndReturnTheChosenValues()
        {
            using (Form form = new Form())
            {
                // Set up as in frmCategory / frmCategoryIntervel / frmBasicTrendingDefaults.
                UltraNumericEditor interval = new UltraNumericEditor { NumericType = NumericType.Double, MaskInput = "-nnn,nnn,nnn.nn", MinValue = 0, Nullable = true };
                UltraComboEditor intervalType = new UltraComboEditor { DropDownStyle = DropDownStyle.DropDownList };
                // Each item pairs a data value with display text; assigning Value 2 later selects
                // the Day item, and Value reads back the number, not the text.
                intervalType.Items.Add(1, "Hour");
                intervalType.Items.Add(2, "Day");
                UltraComboEditor lineStyle = new UltraComboEditor { DropDownStyle = DropDownStyle.DropDownList };
                UltraCheckEditor showGrid = new UltraCheckEditor();
                form.Controls.AddRange(new Control[] { interval, intervalType, lineStyle, showGrid });
                // Only three events are hooked, so an extra event from one assignment, or a
                // different order, makes the first assertion fail.
                List<string> raised = new List<string>();
                interval.ValueChanged += (s, e) => raised.Add("interval");
                intervalType.ValueChanged += (s, e) => raised.Add("intervalType");
                showGrid.CheckedChanged += (s, e) => raised.Add("showGrid");
                form.Show();
                Application.DoEvents();

                interval.Value = 12.25;
                intervalType.Value = 2;
                showGrid.Checked = true;

                Assert.Equal(new[] { "interval", "intervalType", "showGrid" }, raised);
                Assert.Equal(12.25, interval.Value);
                Assert.Equal("Day", intervalType.SelectedItem.DisplayText);
                Assert.Equal(2, intervalType.Value);
                Assert.Equal(CheckState.Checked, showGrid.CheckState);

                // Below MinValue the editor keeps the minimum; an empty nullable editor gives null.
                interval.Value = -3;
                // Both sides are compared as objects, so the clamped value must come back as a
                // boxed double 0.0; a boxed int 0 would not be equal.
                Assert.Equal(0.0, interval.Value);
                interval.Value = null;
                Assert.Null(interval.Value);

                // Line styles: names as data source, stored number set back as the enum, saved as SelectedIndex.
                lineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
                // The stored text "3" becomes 3 and is cast to LineDrawStyle; the combo is
                // expected to match it to the fourth name from Enum.GetNames and hold that name as
                // its Value.
                lineStyle.Value = (LineDrawStyle)Convert.ToInt32("3");
                Assert.Equal(3, lineStyle.SelectedIndex);
                Assert.Equal("DashDot", lineStyle.Value);
            }
        }
    }
}
