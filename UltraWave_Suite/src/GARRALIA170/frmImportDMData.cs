/*
 * Runs the data file import behind a small dialog: the user picks a text file, and the import
 * button opens a database transaction and starts DataManagerBusinessLogic.Import on a worker
 * thread with en-US culture. The worker reports progress and its outcome back through the four
 * public delegates, and ProcessCompleted commits or ProcessCancelled rolls back on the UI thread.
 * The p_result flag is shared by both threads: the worker stops at the next row once the form
 * clears it. m_EventThreadStopped is set by the worker after the outcome has been handled, which
 * is what StopThread waits for.
 */
using System;
using System.Data;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Persistency.DAL;

namespace UltraWave_Suite.GARRALIA170
{
    public class frmImportDMData : Form
    {
        #region Members

        /// <summary>
        /// Same string table as DataManagerBusinessLogic.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// StopThread sets the first event and waits on the second, which Import's finally block
        /// sets only after the outcome delegate has returned.
        /// </summary>
        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;

        /// <summary>
        /// Public so DataManagerBusinessLogic can call them; the completed and cancelled delegates
        /// are reached through Invoke, and UpdateProgressBar marshals itself to the UI thread.
        /// </summary>
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;
        public DelegateProcessCompleted m_DelegateProcessCompleted;
        public DelegateProcessCancelled m_DelegateProcessCancelled;

        /// <summary>
        /// A new thread is created for each run by StartThread, so IsAlive always refers to the
        /// latest import.
        /// </summary>
        private Thread m_ImportDMThread;
        /// <summary>
        /// Recreated on each ImportData, so its category and measurement counters start at zero for
        /// every run.
        /// </summary>
        private DataManagerBusinessLogic _DMManager;
        private bool ok;

        private bool m_result;
        /// <summary>
        /// Length in bytes of the chosen file, which Import uses as the denominator for progress.
        /// </summary>
        private long fileSize;

        /// <summary>
        /// Captured in StartThread right after BeginTransaction and handed to Import, which writes
        /// every node through it.
        /// </summary>
        IDbTransaction _Tran;
        /// <summary>
        /// Set after any finished run, committed or rolled back, so IsChanged reports true in both
        /// cases; Load resets it.
        /// </summary>
        private bool m_changed;
        /// <summary>
        /// True only after a commit; FormClosing reads it to tell a finished import from one that
        /// is still running.
        /// </summary>
        private bool m_completed;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uTooTip;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBarImportDM;
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        private Infragistics.Win.Misc.UltraButton ultraButton3;

        #endregion

        #region Constructor

        /// <summary>
        /// The delegates are bound before any import can start, and both events start unsignalled.
        /// </summary>
        public frmImportDMData()
        {
            InitializeComponent();

            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(this.SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(this.UpdateProgressBar);
            m_DelegateProcessCompleted = new DelegateProcessCompleted(this.ProcessCompleted);
            m_DelegateProcessCancelled = new DelegateProcessCancelled(this.ProcessCancelled);

            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Signatures match the calls in Import; for example, Import calls the setup delegate with
        /// (0, 100, 0) and the update delegate with a percentage.
        /// </summary>
        public delegate void DelegateUpdateProgressBar(int value);
        public delegate void DelegateSetupProgressBar(int min, int max, int value);
        public delegate void DelegateProcessCompleted();
        public delegate void DelegateProcessCancelled(string msg);

        #endregion

        #region Properties

        public bool IsChanged
        {
            get { return m_changed; }
        }

        #endregion

        #region Event Handlers

        #region Browse

        /// <summary>
        /// Only an OK result replaces the path, so cancelling the dialog keeps any earlier choice.
        /// </summary>
        private void Browse()
        {
            this.openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.ultraTextEditor1.Text = this.openFileDialog1.FileName;
            }
        }

        private void ultraButton1_Click(object sender, EventArgs e)
        {
            this.Browse();
        }

        #endregion
        #region Cancel

        /// <summary>
        /// When no import is running, StopThread returns at once, so this only shows the message
        /// and closes; otherwise the rollback message from ProcessCancelled appears before this
        /// one.
        /// </summary>
        private void ExitForm()
        {
            // Clearing p_result first makes the worker leave its loop, take the cancelled path and
            // roll back before the form closes.
            p_result = false;
            this.StopThread();
            MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            this.Close();
        }

        private void ultraButton3_Click(object sender, EventArgs e)
        {
            this.ExitForm();
        }
        #endregion
        #region Import

        /// <summary>
        /// The path comes from the read-only text box, which only Browse fills, so it is the same
        /// file the size is taken from. Both buttons stay disabled until ProcessCompleted or
        /// ProcessCancelled re-enables them.
        /// </summary>
        private void ImportData()
        {
            if (this.ultraTextEditor1.Text == "")
            {
                MessageBox.Show(_ResManager.GetString("String8", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _DMManager = new DataManagerBusinessLogic(this.ultraTextEditor1.Text, this, m_EventStopThread, m_EventThreadStopped);
            System.IO.FileInfo FI = new System.IO.FileInfo(this.openFileDialog1.FileName);
            fileSize = FI.Length;
            this.ultraButton2.Enabled = false;
            this.ultraButton1.Enabled = false;
            StartThread();
        }

        private void ProcessCompleted()
        {
            // Runs on the UI thread through Invoke from the worker's finally block, ending the
            // transaction StartThread began.
            DAShared.GetDatabase().CommitTransaction();
            m_changed = true;
            // Set before Close because the worker is still alive, blocked in Invoke, when
            // FormClosing runs; without it, FormClosing would cancel and wait on a thread that is
            // waiting for this method.
            m_completed = true;
            ultraButton2.Enabled = true;
            ultraButton1.Enabled = true;
            MessageBox.Show(this, _ResManager.GetString("String10", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.Close();
        }

        /// <summary>
        /// The form stays open and both buttons are re-enabled, so another file can be imported;
        /// StartThread resets the events for that run.
        /// </summary>
        private void ProcessCancelled(string msg)
        {
            DAShared.GetDatabase().RollBackTransaction();
            // Clears cached objects so nothing from the rolled-back rows is reused.
            PersistenceFacade.GetInstance.ClearCache();
            m_changed = true;
            m_completed = false;
            MessageBox.Show(msg, _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            ultraButton2.Enabled = true;
            ultraButton1.Enabled = true;
        }
        #endregion

        #region ProgressBar
        /// <summary>
        /// Value is set after Minimum and Maximum so it falls inside the new range.
        /// </summary>
        private void SetupProgressBar(int min, int max, int value)
        {
            ultraProgressBarImportDM.Minimum = min;
            ultraProgressBarImportDM.Maximum = max;
            ultraProgressBarImportDM.Value = value;
        }

        private void UpdateProgressBar(int value)
        {
            // Called from the worker thread; it re-enters itself on the UI thread. Values above
            // Maximum are ignored.
            if (ultraProgressBarImportDM.InvokeRequired == true)
            {
                this.Invoke(this.m_DelegateUpdateProgressBar, value);
                return;
            }
            if (value <= ultraProgressBarImportDM.Maximum)
            {
                ultraProgressBarImportDM.Value = value;
            }
            ultraProgressBarImportDM.Invalidate();
        }
        #endregion

        #region Thread Methods

        private void StartThread()
        {
            // Both events are reset so that a second import in the same form does not see the
            // previous run as already stopped.
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();
            // The transaction is opened here, before the worker starts. The worker writes through
            // it, and the form commits or rolls it back.
            DAShared.GetDatabase().BeginTransaction();
            _Tran = DAShared.GetDatabase().CurrentTransaction;
            m_ImportDMThread = new Thread(WorkerThreadFunction);
            System.Globalization.CultureInfo theCulture = new System.Globalization.CultureInfo("en-US");
            // The worker formats and parses dates, so en-US is set here and the result does not
            // depend on the user's culture.
            m_ImportDMThread.CurrentCulture = theCulture;
            m_ImportDMThread.CurrentUICulture = theCulture;
            m_ImportDMThread.Name = "Import DM data Thread";
            m_ImportDMThread.Start();
        }

        /// <summary>
        /// Does nothing when no thread was started or the last one has already finished.
        /// </summary>
        private void StopThread()
        {
            if ((m_ImportDMThread != null)
                        && m_ImportDMThread.IsAlive)
            {
                m_EventStopThread.Set();
                while (m_ImportDMThread.IsAlive)
                {
                    // Waits in 100 ms steps and pumps messages in between. The worker's finally
                    // block uses Invoke on this thread, and it could not finish without the
                    // pumping.
                    if (WaitHandle.WaitAll(new ManualResetEvent[] { m_EventThreadStopped }, 100, true))
                    {
                        break;
                    }
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Import catches its own exceptions and sets the stopped event in its finally block, so
        /// this thread always ends after signalling.
        /// </summary>
        private void WorkerThreadFunction()
        {
            ok = _DMManager.Import(fileSize, _Tran);
        }
        #endregion
        #endregion

        #region Datas

        /// <summary>
        /// Import sets this to true when it starts and checks it before each row; the form sets it
        /// to false to cancel.
        /// </summary>
        public bool p_result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        #endregion

        private void ultraButton2_Click(object sender, EventArgs e)
        {
            this.ImportData();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before any control; Return imports only
        /// while the import button is enabled, which prevents a second run during one in progress.
        /// </summary>
        private void frmImportDMData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.ExitForm();
            }
            else if (e.KeyCode == Keys.Return)
            {
                if (this.ultraButton2.Enabled)
                {
                    this.ImportData();
                }
            }
            else if (((e.Control == true) 
                        && (e.KeyCode == Keys.F)))
            {
                this.Browse();
            }
        }

        private void frmImportDMData_Load(object sender, EventArgs e)
        {
            m_changed = false;
            m_completed = false;
        }

        private void frmImportDMData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while the import still runs cancels it and waits for the rollback. After a
            // completed import, nothing is stopped.
            if ((m_ImportDMThread != null)
                        && (m_ImportDMThread.IsAlive && !m_completed))
            {
                p_result = false;
                this.StopThread();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The browse button (ultraButton1), import button (ultraButton2) and cancel button
        /// (ultraButton3) are wired here, and the path text box is read-only so only Browse can
        /// change it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportDMData));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.uTooTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraProgressBarImportDM = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.ultraButton3 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // uTooTip
            // 
            appearance1.FontData.Name = resources.GetString("resource.Name");
            this.uTooTip.Appearance = appearance1;
            this.uTooTip.ContainingControl = this;
            appearance2.FontData.Name = resources.GetString("resource.Name1");
            this.uTooTip.ToolTipTitleAppearance = appearance2;
            // 
            // ultraButton1
            // 
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.ultraButton1.Name = "ultraButton1";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uTooTip.SetUltraToolTip(this.ultraButton1, ultraToolTipInfo1);
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.ultraTextEditor1);
            this.ultraGroupBox1.Controls.Add(this.ultraButton1);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.ultraProgressBarImportDM);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
            // 
            // ultraTextEditor1
            // 
            resources.ApplyResources(this.ultraTextEditor1, "ultraTextEditor1");
            appearance3.BackColor = System.Drawing.Color.White;
            this.ultraTextEditor1.Appearance = appearance3;
            this.ultraTextEditor1.BackColor = System.Drawing.Color.White;
            this.ultraTextEditor1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraProgressBarImportDM
            // 
            resources.ApplyResources(this.ultraProgressBarImportDM, "ultraProgressBarImportDM");
            this.ultraProgressBarImportDM.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.ultraProgressBarImportDM.Name = "ultraProgressBarImportDM";
            this.ultraProgressBarImportDM.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            // 
            // ultraButton3
            // 
            resources.ApplyResources(this.ultraButton3, "ultraButton3");
            this.ultraButton3.Name = "ultraButton3";
            this.ultraButton3.Click += new System.EventHandler(this.ultraButton3_Click);
            // 
            // ultraButton2
            // 
            resources.ApplyResources(this.ultraButton2, "ultraButton2");
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // frmImportDMData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ultraButton2);
            this.Controls.Add(this.ultraButton3);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportDMData";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportDMData_FormClosing);
            this.Load += new System.EventHandler(this.frmImportDMData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImportDMData_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }


}
