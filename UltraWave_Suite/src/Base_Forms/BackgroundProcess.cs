using System;
using System.ComponentModel;
using System.Windows.Forms;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Base_Forms
{
    /// <summary>
    /// Modal progress window for a long database upgrade step. The step runs on a
    /// BackgroundWorker from the moment the window is shown, and the window closes itself when
    /// the step ends.
    /// </summary>
    public class BackgroundProcess : System.Windows.Forms.Form
    {
        public enum Processes
        {
            /// <summary>Adds the compressed column to tbl_trans_wavefiles.</summary>
            ModifyWavefileStruct,
            /// <summary>Compresses the stored wave files still flagged uncompressed.</summary>
            CompressWavefiles
        }

        private Processes _Process;
        private Exception _Error;
        private BackgroundWorker _Worker;
        private System.Windows.Forms.Label lblProcess;
        private System.Windows.Forms.ProgressBar progressBar;

        public BackgroundProcess(Processes Process)
        {
            InitializeComponent();
            _Process = Process;
            lblProcess.Text = Process == Processes.ModifyWavefileStruct ? "Updating the wave file structure..." : "Compressing the stored wave files...";
        }

        /// <summary>
        /// Shows the window until the step has ended. A step that failed throws its exception
        /// here, so the version update that started it fails as well.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            DialogResult Result = base.ShowDialog();
            if (_Error != null)
            {
                throw _Error;
            }
            return Result;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _Worker.RunWorkerAsync();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The step cannot be broken off, so the window stays until it has ended.
            if (_Worker.IsBusy)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            MeasurementDataAccess DataAccess = new MeasurementDataAccess();
            if (_Process == Processes.ModifyWavefileStruct)
            {
                DataAccess.Add_Compressed_Column_To_WaveFile_2010Aug19(_Worker);
            }
            else
            {
                DataAccess.CompressExistingWaveFiles(_Worker);
            }
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Min(Math.Max(e.ProgressPercentage, 0), 100);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _Error = e.Error;
            progressBar.Value = 100;
            Close();
        }

        private void InitializeComponent()
        {
            this._Worker = new System.ComponentModel.BackgroundWorker();
            this.lblProcess = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // _Worker
            // 
            this._Worker.WorkerReportsProgress = true;
            this._Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Worker_DoWork);
            this._Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Worker_ProgressChanged);
            this._Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            // 
            // lblProcess
            // 
            this.lblProcess.Location = new System.Drawing.Point(12, 12);
            this.lblProcess.Name = "lblProcess";
            this.lblProcess.Size = new System.Drawing.Size(360, 20);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            // 
            // BackgroundProcess
            // 
            this.ClientSize = new System.Drawing.Size(384, 78);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProcess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BackgroundProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
