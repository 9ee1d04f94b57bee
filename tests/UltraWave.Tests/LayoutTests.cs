using System.Windows.Forms;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using Xunit;

namespace UltraWave.Tests
{
    public class LayoutTests
    {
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
