/*
 * Two xUnit tests. The first fills a ProEssentials Pesgo graph with three points, reads one Y
 * value back through the low-level Api and one X value through PeData, then converts a pixel
 * position to graph values. The second binds a two-row DataSet and two parameters to the survey
 * list report, exports it to a temporary file and checks the file's lines.
 */
using System.Data;
using System.Drawing;
using System.IO;
using CrystalDecisions.Shared;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.Listings;
using Xunit;

namespace UltraWave.Tests
{
    public class ChartAndReportTests
    {
        [Fact]
        public void Chart_data_reads_back_through_the_api_and_pixels_map_to_graph_values()
        {
            // The 200 by 100 size is the pixel span that the conversion below maps onto the axis
            // ranges.
            using (Pesgo chart = new Pesgo { Size = new Size(200, 100) })
            {
                chart.PeData.Subsets = 1;
                chart.PeData.Points = 3;
                Api.PEvsetW(chart.PeSpecial.HObject, (int)PEP.faXData, new float[] { 0, 5, 10 }, 3);
                chart.PeData.Y[0, 0] = 1;
                chart.PeData.Y[0, 1] = 3;
                chart.PeData.Y[0, 2] = 5;
                float y = 0;
                // Cell 2 of the Y buffer is expected to hold the third point of the single subset,
                // which was set to 5 above.
                Api.PEvgetcellW(chart.PeSpecial.HObject, (int)pegetbuffers.YDATA, 2, ref y);
                Assert.Equal(5f, y);
                Assert.Equal(5f, chart.PeData.X[0, 1]);

                // X 0..10 over 200 px, Y 1..5 over 100 px (top is the highest value).
                int axis = 0, pixelX = 100, pixelY = 25;
                double graphX = 0, graphY = 0;
                // Pixel x 100 is halfway across 0..10, giving 5. Pixel y 25 is a quarter of the
                // way down from the top value 5, giving 5 - 0.25 × (5 - 1) = 4.
                chart.PeFunction.ConvPixelToGraph(ref axis, ref pixelX, ref pixelY, ref graphX, ref graphY, false, false, false);
                // The third argument is the number of decimal places both values are rounded to
                // before they are compared.
                Assert.Equal(5.0, graphX, 6);
                Assert.Equal(4.0, graphY, 6);
            }
        }

        [Fact]
        public void Survey_list_report_exports_its_parameters_then_its_rows()
        {
            DataSet data = new DataSet();
            DataTable table = data.Tables.Add("SurveyHead");
            table.Columns.Add("ListID");
            table.Columns.Add("ListName");
            table.Rows.Add("1", "Pumps");
            table.Rows.Add("2", "Fans");
            rptSurveyList_Letter report = new rptSurveyList_Letter();
            report.SetDataSource(data);
            report.SetParameterValue("UserName", "tester");
            report.SetParameterValue("SerialNumber", "SN-7");
            string file = Path.GetTempFileName();
            try
            {
                report.ExportToDisk(ExportFormatType.PortableDocFormat, file);
                // The file is read back as text: the parameters in the order they were set, then
                // each SurveyHead row as its ListID and ListName joined by a tab.
                Assert.Equal(new[] { "UserName=tester", "SerialNumber=SN-7", "1\tPumps", "2\tFans" }, File.ReadAllLines(file));
            }
            finally
            {
                // Running in finally removes the file made by GetTempFileName even when the export
                // or the assertion throws.
                File.Delete(file);
            }
        }
    }
}
