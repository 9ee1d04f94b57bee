using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using ZedGraph;

namespace UltraWave_Suite.Basic_Trending
{
    /// <summary>
    /// The data exports of the static trend: the CSV writers ShowSaveAsForExportCSV calls, and the (hidden) Excel
    /// entry, which writes the same table.
    /// </summary>
    public partial class frmStaticTrending : Form
    {
        private void ExportXL_Click(object sender, EventArgs e)
        {
            ShowSaveAsForExportCSV(sender, e);
        }

        /// <summary>
        /// Main point only: one line a measurement, the date and the values of the layers the graph was built from,
        /// each layer in a column of its own (myExcelData).
        /// </summary>
        private void WriteToCSV_CurveCombined()
        {
            if (myExcelData == null)
                return;
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            for (int row = 0; row < myExcelData.GetLength(0); row++)
            {
                StringBuilder line = new StringBuilder();
                for (int column = 0; column < myExcelData.GetLength(1); column++)
                {
                    if (column > 0)
                        line.Append(separator);
                    line.Append(Convert.ToString(myExcelData[row, column], CultureInfo.CurrentCulture));
                }
                m_CSVWriter.WriteLine(line.ToString());
            }
        }

        /// <summary>
        /// With overlays: each curve of the graph in turn, its name, then one line a point (date, value).
        /// </summary>
        private void WriteToCSV_CurveSeperated()
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            foreach (GraphPane pane in zedGraphControl.MasterPane.PaneList)
                foreach (CurveItem curve in pane.CurveList)
                {
                    m_CSVWriter.WriteLine(curve.Label.Text);
                    for (int i = 0; i < curve.Points.Count; i++)
                    {
                        PointPair point = curve.Points[i];
                        string x = pane.XAxis.Type == AxisType.Date ? new XDate(point.X).DateTime.ToString(CultureInfo.CurrentCulture) : point.X.ToString(CultureInfo.CurrentCulture);
                        m_CSVWriter.WriteLine(x + separator + point.Y.ToString(CultureInfo.CurrentCulture));
                    }
                }
        }
    }
}
