using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix;
using UltraWave_Suite.ReadingsMatrix.Model;

namespace UltraWave_Suite.CustomUIControls.MatrixPanel
{
    /// <summary>
    /// Shows the readings matrix: one row per matrix line, a measurement point with up to five
    /// indicators (name, value and unit in each cell). Selecting a row of another point reports
    /// that point; clicking an indicator cell asks the static trend to show or hide its curve.
    /// </summary>
    public class MatrixPanel : UserControl
    {
        #region Variables
        /// <summary>
        /// Raised with the indicator of the clicked cell.
        /// </summary>
        public RefreshStaticTrendCurvesDelegate m_RefreshStaticTrendCurves;

        /// <summary>
        /// Raised with the measurement point of the selected row, once per point.
        /// </summary>
        public StaticMeasurementSelectedDelegate m_MeasurementNodeSelected;

        private List<MatrixLine> m_MatrixLines = new List<MatrixLine>();
        private int? m_SelectedNodeID;
        private bool m_Loading;
        private DataGridView dgvMatrix;
        #endregion

        public MatrixPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the matrix for the given measurement points and reports the point of the first row.
        /// </summary>
        public void LoadMatrix(List<MeasurementNode> measurementNodes)
        {
            m_Loading = true;
            try
            {
                m_MatrixLines = ReadingsMatrixBusinessLogic.GetMatrixLinesWithAlarmLevels(measurementNodes);
                dgvMatrix.Rows.Clear();
                foreach (MatrixLine line in m_MatrixLines)
                {
                    dgvMatrix.Rows.Add(line.Measurement.NodeName, IndicatorText(line.Indicator1), IndicatorText(line.Indicator2),
                        IndicatorText(line.Indicator3), IndicatorText(line.Indicator4), IndicatorText(line.Indicator5));
                }
                // Each column as wide as its widest text, so every text shows in full.
                dgvMatrix.AutoResizeColumns();
            }
            finally
            {
                m_Loading = false;
            }
            m_SelectedNodeID = null;
            dgvMatrix_SelectionChanged(dgvMatrix, EventArgs.Empty);
        }

        private static string IndicatorText(IndicatorMatrix indicator)
        {
            if (indicator == null)
                return string.Empty;
            return (indicator.ToString() + " " + indicator.IndicatorValueFormatted + " " + indicator.IndicatorUnit).Trim();
        }

        /// <summary>
        /// Column 1 to 5 hold Indicator1 to Indicator5; column 0 is the point's name.
        /// </summary>
        private static IndicatorMatrix Indicator(MatrixLine line, int column)
        {
            switch (column)
            {
                case 1: return line.Indicator1;
                case 2: return line.Indicator2;
                case 3: return line.Indicator3;
                case 4: return line.Indicator4;
                case 5: return line.Indicator5;
                default: return null;
            }
        }

        #region Events
        private void dgvMatrix_SelectionChanged(object sender, EventArgs e)
        {
            if (m_Loading || dgvMatrix.CurrentRow == null)
                return;

            MeasurementNode node = m_MatrixLines[dgvMatrix.CurrentRow.Index].Measurement;
            // Rows of the same point (its latest readings) do not reload the graphs.
            if (node.NodeID != m_SelectedNodeID)
            {
                m_SelectedNodeID = node.NodeID;
                if (m_MeasurementNodeSelected != null)
                    m_MeasurementNodeSelected(node);
            }
        }

        private void dgvMatrix_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || m_RefreshStaticTrendCurves == null)
                return;

            IndicatorMatrix indicator = Indicator(m_MatrixLines[e.RowIndex], e.ColumnIndex);
            if (indicator != null && indicator.IndicatorTriggerField.HasValue)
                m_RefreshStaticTrendCurves(indicator.IndicatorTriggerField);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.dgvMatrix = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvMatrix
            // 
            this.dgvMatrix.AllowUserToAddRows = false;
            this.dgvMatrix.AllowUserToDeleteRows = false;
            this.dgvMatrix.BackgroundColor = System.Drawing.Color.White;
            this.dgvMatrix.ColumnCount = 6;
            this.dgvMatrix.ColumnHeadersVisible = false;
            this.dgvMatrix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMatrix.MultiSelect = false;
            this.dgvMatrix.Name = "dgvMatrix";
            this.dgvMatrix.ReadOnly = true;
            this.dgvMatrix.RowHeadersVisible = false;
            this.dgvMatrix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMatrix.SelectionChanged += new System.EventHandler(this.dgvMatrix_SelectionChanged);
            this.dgvMatrix.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMatrix_CellClick);
            // 
            // MatrixPanel
            // 
            this.Controls.Add(this.dgvMatrix);
            this.Name = "MatrixPanel";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
