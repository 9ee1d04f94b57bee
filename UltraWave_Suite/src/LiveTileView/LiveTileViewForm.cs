using System;
using System.IO;
using System.Windows.Forms;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using SpecialFFTFunction = UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction;

namespace UltraWave_Suite.LiveTileView
{
    /// <summary>
    /// The live tile view of a tree node: the readings matrix of its measurement points beside the
    /// static trend of the selected point, and below them the time signal and the spectrum of the
    /// point's dynamic measurement. Double-clicking the title of the time or spectrum tile shows
    /// that graph over the whole form; the graphs' own buttons switch between the full views and
    /// back to the tiles.
    /// </summary>
    public class LiveTileViewForm : Form
    {
        #region Variables
        private const int WS_EX_COMPOSITED = 0x02000000;

        /// <summary>
        /// The panels add their load methods to these in their constructors.
        /// </summary>
        private WavFileSelectedDelegate m_WavFileSelectedDelegate;
        private WavFileCopySelectedDelegate m_WavFileCopySelectedDelegate;
        private StaticMeasurementSelectedDelegate m_StaticMeasurementSelectedDelegate;

        private MatrixPanel m_MatrixPanel;
        private StaticTrendPanel m_StaticTrendPanel;
        private TimeDomainPanel m_TimeDomainPanel;
        private FrequencyDomainPanel m_FrequencyDomainPanel;
        private OverlayFrequencyDomainPanel m_OverlayFFTPanel;
        private TableLayoutPanel tlpTiles;

        /// <summary>
        /// The graph shown over the whole form and the tile it came from; null while the tiles show.
        /// </summary>
        private Control m_FullViewPanel;
        private Control m_FullViewTile;

        private MeasurementNode m_DynamicMeasurementNode;
        private bool m_FormLevelDoubleBuffering;
        #endregion

        public LiveTileViewForm()
        {
            InitializeComponent();
            m_TimeDomainPanel.ShowAsWidget();
            m_FrequencyDomainPanel.ShowAsWidget();
            m_MatrixPanel.m_MeasurementNodeSelected += MatrixPanel_MeasurementNodeSelected;
        }

        /// <summary>
        /// The point whose dynamic measurement the time and spectrum tiles show; null before one is
        /// loaded.
        /// </summary>
        public MeasurementNode DynamicMeasurementNode
        {
            get { return m_DynamicMeasurementNode; }
        }

        #region Loading
        /// <summary>
        /// Shows the matrix of every measurement point under the node (or of the point itself).
        /// </summary>
        public void LoadMatrix(int nodeID)
        {
            m_MatrixPanel.LoadMatrix(new NodeBusinessLogic().RetrieveAllCategories(nodeID, true));
        }

        /// <summary>
        /// Shows the wave file of the measurement in the time and spectrum tiles. specialFFTFunction
        /// is the spectrum as its stored number (0 plain, 1 velocity); ultrasonic points always get
        /// the plain spectrum.
        /// </summary>
        public void LoadDynamic(int categoryID, int measurementId, int specialFFTFunction)
        {
            LoadDynamic(new NodeBusinessLogic().RetrieveCategory(categoryID, true), measurementId, (SpecialFFTFunction)specialFFTFunction);
        }

        private void LoadDynamic(MeasurementNode dynamicMeasurementNode, int measurementId, SpecialFFTFunction specialFFTFunction)
        {
            WaveFile waveFile = new MeasurementBusinessLogic(dynamicMeasurementNode).RetrieveMeasurementWaveFile(measurementId);
            m_DynamicMeasurementNode = dynamicMeasurementNode;
            // The spectrum gets its own copy first, as the time tile reads the stream on its thread.
            LoadFrequencyDomain(waveFile, dynamicMeasurementNode.IsUltraSonic ? SpecialFFTFunction.None : specialFFTFunction);
            m_WavFileSelectedDelegate(waveFile, dynamicMeasurementNode);
        }

        private void LoadFrequencyDomain(WaveFile waveFile, SpecialFFTFunction specialFFTFunction)
        {
            // MemoryStream.ToArray leaves the position of the original alone (it may be playing).
            MemoryStream source = waveFile == null ? null : waveFile.WaveFileStream as MemoryStream;
            m_WavFileCopySelectedDelegate(source == null ? null : new MemoryStream(source.ToArray()),
                waveFile == null ? null : waveFile.FFTData, m_DynamicMeasurementNode,
                Convert.ToInt32(waveFile == null ? null : waveFile.MeasurementID),
                Convert.ToInt32(waveFile == null ? null : waveFile.NumberOfSamples),
                specialFFTFunction, waveFile == null ? null : waveFile.WaveFileID);
        }

        /// <summary>
        /// A point chosen in the matrix: its static trend, and for a point with wave files its
        /// latest one as velocity spectrum.
        /// </summary>
        private void MatrixPanel_MeasurementNodeSelected(MeasurementNode measurementNode)
        {
            try
            {
                m_StaticMeasurementSelectedDelegate(measurementNode);
                if (measurementNode.IsExtended)
                {
                    int? measurementId = new MeasurementBusinessLogic(measurementNode).GetLastMeasurementId();
                    if (measurementId.HasValue)
                        LoadDynamic(measurementNode, measurementId.Value, SpecialFFTFunction.VibrationVelocity);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        #endregion

        #region Switching views
        public void BackToLiveTileView()
        {
            RestoreFullView();
            tlpTiles.Visible = true;
        }

        public void SwitchFromFrequencyDomainToTimeDomain()
        {
            ShowFullView(m_TimeDomainPanel);
            m_TimeDomainPanel.ShowAsFull();
        }

        public void SwitchFromTimeDomainToFrequencyDomainUS()
        {
            SwitchFromTimeDomainToFrequencyDomain(SpecialFFTFunction.None);
        }

        public void SwitchFromTimeDomainToFrequencyDomainVibAcc()
        {
            SwitchFromTimeDomainToFrequencyDomain(SpecialFFTFunction.VibrationAcceleration);
        }

        public void SwitchFromTimeDomainToFrequencyDomainVibVelo()
        {
            SwitchFromTimeDomainToFrequencyDomain(SpecialFFTFunction.VibrationVelocity);
        }

        /// <summary>
        /// The spectrum is built again from the wave file the time graph shows; nothing happens
        /// before a dynamic measurement is loaded.
        /// </summary>
        private void SwitchFromTimeDomainToFrequencyDomain(SpecialFFTFunction specialFFTFunction)
        {
            if (m_DynamicMeasurementNode == null)
                return;
            ShowFullView(m_FrequencyDomainPanel);
            m_FrequencyDomainPanel.IsShowedAsWidget = false;
            LoadFrequencyDomain(m_TimeDomainPanel.CurrentWaveFile, specialFFTFunction);
        }

        /// <summary>
        /// Shows an overlay spectrum, made from the full spectrum view, in its place.
        /// </summary>
        public void AddOverlayFFTPanel(OverlayFrequencyDomainPanel overlayFFTPanel)
        {
            ShowFullView(overlayFFTPanel);
            m_OverlayFFTPanel = overlayFFTPanel;
            overlayFFTPanel.ShowAsFull();
        }

        public void BackToFrequencyDomainFullView()
        {
            ShowFullView(m_FrequencyDomainPanel);
            m_FrequencyDomainPanel.ShowAsFull();
        }

        private void TimeDomainTitle_DoubleClick(object sender, EventArgs e)
        {
            ShowFullView(m_TimeDomainPanel);
            m_TimeDomainPanel.ShowAsFull();
        }

        private void FrequencyDomainTitle_DoubleClick(object sender, EventArgs e)
        {
            BackToFrequencyDomainFullView();
        }

        private void ShowFullView(Control graph)
        {
            RestoreFullView();
            m_FullViewTile = graph.Parent;
            m_FullViewPanel = graph;
            tlpTiles.Visible = false;
            graph.Dock = DockStyle.Fill;
            this.Controls.Add(graph);
            graph.BringToFront();
        }

        /// <summary>
        /// Puts the graph shown in full back into its tile as a widget. An overlay spectrum has no
        /// tile and is dropped.
        /// </summary>
        private void RestoreFullView()
        {
            if (m_FullViewPanel == null)
                return;

            if (m_FullViewPanel == m_OverlayFFTPanel)
            {
                OverlayFrequencyDomainPanel overlayFFTPanel = m_OverlayFFTPanel;
                m_OverlayFFTPanel = null;
                this.Controls.Remove(overlayFFTPanel);
                overlayFFTPanel.StopThread_CreateChart();
                // Disposed once the click that closed it is handled.
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(overlayFFTPanel.Dispose));
            }
            else
            {
                m_FullViewTile.Controls.Add(m_FullViewPanel);
                m_FullViewPanel.BringToFront();
                if (m_FullViewPanel == m_TimeDomainPanel)
                    m_TimeDomainPanel.ShowAsWidget();
                else if (m_FullViewPanel == m_FrequencyDomainPanel)
                    m_FrequencyDomainPanel.ShowAsWidget();
            }
            m_FullViewPanel = null;
            m_FullViewTile = null;
        }
        #endregion

        #region Double buffering
        /// <summary>
        /// While switched on, the whole form is painted double-buffered (WS_EX_COMPOSITED), so a
        /// graph being rebuilt does not flicker.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (m_FormLevelDoubleBuffering)
                    cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }

        public void TurnOnFormLevelDoubleBuffering()
        {
            m_FormLevelDoubleBuffering = true;
            UpdateStyles();
        }

        public void TurnOffFormLevelDoubleBuffering()
        {
            m_FormLevelDoubleBuffering = false;
            UpdateStyles();
        }
        #endregion

        /// <summary>
        /// Graph threads and playback are stopped with the form.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            m_TimeDomainPanel.StopPlayback();
            m_TimeDomainPanel.StopThread_CreateChart();
            m_FrequencyDomainPanel.StopThread_CreateChart();
            if (m_OverlayFFTPanel != null)
                m_OverlayFFTPanel.StopThread_CreateChart();
            base.OnFormClosing(e);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_MatrixPanel = new MatrixPanel();
            this.m_StaticTrendPanel = new StaticTrendPanel(ref m_StaticMeasurementSelectedDelegate, m_MatrixPanel);
            this.m_TimeDomainPanel = new TimeDomainPanel(ref m_WavFileSelectedDelegate, this);
            this.m_FrequencyDomainPanel = new FrequencyDomainPanel(ref m_WavFileCopySelectedDelegate, this);
            this.tlpTiles = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tlpTiles
            // 
            this.tlpTiles.ColumnCount = 2;
            this.tlpTiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTiles.RowCount = 2;
            this.tlpTiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTiles.Name = "tlpTiles";
            this.m_MatrixPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTiles.Controls.Add(this.m_MatrixPanel, 0, 0);
            this.tlpTiles.Controls.Add(CreateTile(this.m_StaticTrendPanel, LiveTileViewStrings.StaticTrendWidgetTitle, null), 1, 0);
            this.tlpTiles.Controls.Add(CreateTile(this.m_TimeDomainPanel, LiveTileViewStrings.TimeDomainWidgetTitle, this.TimeDomainTitle_DoubleClick), 0, 1);
            this.tlpTiles.Controls.Add(CreateTile(this.m_FrequencyDomainPanel, LiveTileViewStrings.FrequencyDomainWidgetTitle, this.FrequencyDomainTitle_DoubleClick), 1, 1);
            // 
            // LiveTileViewForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.tlpTiles);
            this.Name = "LiveTileViewForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A tile: the title on top, the graph below it.
        /// </summary>
        private static Panel CreateTile(Control graph, string title, EventHandler titleDoubleClick)
        {
            Panel tile = new Panel();
            tile.Dock = DockStyle.Fill;
            Label caption = new Label();
            caption.Text = title;
            caption.Dock = DockStyle.Top;
            if (titleDoubleClick != null)
                caption.DoubleClick += titleDoubleClick;
            graph.Dock = DockStyle.Fill;
            tile.Controls.Add(caption);
            tile.Controls.Add(graph);
            graph.BringToFront();
            return tile;
        }
        #endregion
    }
}
