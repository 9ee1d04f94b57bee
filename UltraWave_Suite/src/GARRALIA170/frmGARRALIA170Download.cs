/*
 * Downloads survey data from a serial-connected device into the local database. The constructor
 * fills the port list from GARRALIA170Controller and preselects the saved default port. The
 * Download click opens that port, wires the controller and a ProgressDialog to each other's
 * callbacks, and stops unless the upload log already holds a record for the device's serial
 * number. After the transfer it scans the downloaded file with GARRALIA170Sync and saves it. It
 * collects new category IDs from the sync object's NewCategoryAdded event into _CategoryIDs and
 * passes that list to ImportComplete; closing the form closes the port.
 */
namespace UltraWave_Suite.GARRALIA170
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Resources;
    using UltraWave_Suite.GARRALIA170;
    using System.Collections.Generic;
    using UltraWave_Suite.SurveyList;
    using UltraWave_Suite.SurveyList.GARRALIA170Log;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.Misc;
    using UltraWave_Suite.Base_Classes;

    public class frmGARRALIA170Download : Form
    {
        private GARRALIA170Controller m_garralia170;
        private TransferState m_TransferState;
        private string m_TransferMsg;
        private BLShared.UIStatus _CurrentStatus;

        public enum TransferState { InProgress, Completed }
        IContainer components;
        UltraGroupBox ultraGroupBox1;
        private UltraButton btn_Download;
        private ComboBox combo_SerialPorts;
        private Label labelCOM;
        /// <summary>
        /// Every message box reads its text here by key, using BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Holds the category IDs reported during the current download. It is cleared at the start
        /// of each click and handed to ImportComplete as the same list instance, so a handler that
        /// keeps it will see the next click's Clear.
        /// </summary>
        List<string> _CategoryIDs = new List<string>();

        public delegate void ImportCompleted(List<string> CategoryIDs);
        public event ImportCompleted ImportComplete;
        void GARRALIA170_ImportCompleted(List<string> CategoryIDs)
        {
 
        }

        public frmGARRALIA170Download()
        {
            InitializeComponent();
            m_garralia170 = new GARRALIA170Controller();

            foreach (string strPort in m_garralia170.AvailableSystemPorts)
            {
                this.combo_SerialPorts.Items.Add(strPort);
            }

            // Retrieve default COM port
            SystemConfig.SysConfigBusinessLogic sysConfigObj = new SystemConfig.SysConfigBusinessLogic();
            string strCom = sysConfigObj.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort);
            // FindString returns -1 when the saved port is not listed, leaving no selection; the
            // click handler then returns without opening a port.
            int iIndex = this.combo_SerialPorts.FindString(strCom);
            this.combo_SerialPorts.SelectedIndex = iIndex;

            // A handler with an empty body keeps ImportComplete non-null, so invoking it after a
            // save cannot fail for lack of subscribers; callers add their own handlers with +=.
            ImportComplete = new ImportCompleted(GARRALIA170_ImportCompleted);
        }

        public BLShared.UIStatus CurrentStatus { get { return _CurrentStatus; } }
        void DisableButtons()
        {
            this.btn_Download.Enabled = false;
        }
        private void btn_Download_Click(object sender, EventArgs e)
        {
            // Cleared before the port check, so a click with no port selected also leaves the list
            // empty.
            _CategoryIDs.Clear();

            if (combo_SerialPorts.SelectedIndex < 0)
            {
                return;
            }

            // Open the serial communication port
            this.m_garralia170.Open((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex]);
            // The outcome of Open is read from p_PortState; any other state skips to the error box
            // that names the port.
            if (m_garralia170.p_PortState == GARRALIA170Communication.PortState.Opened)
            {
                m_TransferState = frmGARRALIA170Download.TransferState.InProgress;
                m_TransferMsg = null;

                GARRALIA170Sync syncObj = new GARRALIA170Sync(GARRALIA170Sync.TransferDirection.Download);
                ProgressDialog progressDlg = new ProgressDialog();
                try
                {
                    // The callbacks are wired before the first device call so that progress,
                    // completion and cancel requests from the dialog reach the right object.
                    m_garralia170.m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(progressDlg.UpdateProgressBar);
                    m_garralia170.m_DelegateTransferCompleted = new DelegateTransferCompleted(progressDlg.TransferCompleted);
                    m_garralia170.m_DelegateSetupProgressBar = new DelegateSetupProgressBarSync170(progressDlg.SetupProgressBar);
                    progressDlg.m_DelegateCancelTransfer = new DelegateCancelTransfer(m_garralia170.CancelTransfer);

                    // Make sure the UAS instance upload at least one survey
                    int Sernum = m_garralia170.ReadSernum();

                    GARRALIA170LogBusinessLogic garralia170LogObj = new GARRALIA170LogBusinessLogic();
                    // The log records checked here are written by the upload form after a
                    // successful upload for the same serial number. Without one, the exception
                    // below reaches the catch, which shows its text, and finally closes the
                    // dialog.
                    if (!garralia170LogObj.IsLogRecordExistsWithDevice(Sernum))
                    {
                        Log.Instance.LogMsg(String.Format("Cannot download data because no upload has been done from that UAS instance."), Log.Level.Verbose);
                        throw new Exception(String.Format(_ResManager.GetString("String11", BLShared.CurrentUICulture)));
                    }

                    // Showing the dialog and pumping messages lets it paint before the transfer
                    // starts.
                    progressDlg.Show();
                    Invalidate();
                    Application.DoEvents();

                    // Call GARRALIA170Communication to download the survey data
                    m_garralia170.DownloadFile(null, "MD");

                    // Busy-waits while pumping messages so the dialog stays responsive; it exits
                    // only once the controller reports Completed.
                    while (m_garralia170.p_TransferState != GARRALIA170Communication.TransferState.Completed)
                    {
                        Application.DoEvents();
                    }

                    // A null p_TransferMsg is read as success; any message produces the generic
                    // failure box instead.
                    if (m_garralia170.p_TransferMsg == null)
                    {
                        string strNumberOfSurveys = string.Empty;

                        // If not survey mode, read the downloaded file and parse them into DB
                        if (syncObj.p_mode == GARRALIA170Sync.TransferDirection.Download)
                        {
                            syncObj.m_DelegateSetupProgressBar = new DelegateSetupProgressBarSync170(progressDlg.SetupProgressBar);

                            syncObj.ScanFile(BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UASlite\\~GARRALIA170.bin");

                            // Print out scan results to debug file.
                            syncObj.printListsToDebug();

                            // Subscribed before SaveDownloadedData so that categories created
                            // during the save land in _CategoryIDs. Each click builds a new sync
                            // object, so handlers never pile up.
                            syncObj.NewCategoryAdded += new GARRALIA170Sync.AddNewCategory(a_GARRALIA170Sync_NewCategoryAdded);

                            strNumberOfSurveys = syncObj.SaveDownloadedData(Sernum);
                            // Completted is set only on this path; a failed or refused download
                            // leaves CurrentStatus unchanged.
                            _CurrentStatus = BLShared.UIStatus.Completted;
                            ImportComplete(_CategoryIDs);
                        }

                        // strNumberOfSurveys is the text returned by SaveDownloadedData, appended
                        // to the base message; it stays empty when the mode branch is skipped.
                        MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture) + strNumberOfSurveys, _ResManager.GetString("String13", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(_ResManager.GetString("String14", BLShared.CurrentUICulture), _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
 
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    progressDlg.Close();
                }
            }
            else
            {
                MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture) + combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex], _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Records each new category ID as text; for example, 42 becomes "42".
        /// </summary>
        void a_GARRALIA170Sync_NewCategoryAdded(int CategoryID)
        {
            _CategoryIDs.Add(CategoryID.ToString());
        }

        /// <summary>
        /// Releases the serial port whenever the form closes, whether or not a download ran.
        /// </summary>
        private void frmGARRALIA170Download_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_garralia170.Close();
        }

        private void TransferCompleted(TransferState state, String msg)
        {
            // State of the file transfer process
            m_TransferState = state;

            // An eror message from the GARRALIA170Controller
            m_TransferMsg = msg;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGARRALIA170Download));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelCOM = new System.Windows.Forms.Label();
            this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
            this.btn_Download = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.labelCOM);
            this.ultraGroupBox1.Controls.Add(this.combo_SerialPorts);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // labelCOM
            // 
            resources.ApplyResources(this.labelCOM, "labelCOM");
            this.labelCOM.Name = "labelCOM";
            // 
            // combo_SerialPorts
            // 
            this.combo_SerialPorts.FormattingEnabled = true;
            resources.ApplyResources(this.combo_SerialPorts, "combo_SerialPorts");
            this.combo_SerialPorts.Name = "combo_SerialPorts";
            // 
            // btn_Download
            // 
            this.btn_Download.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2013Button;
            resources.ApplyResources(this.btn_Download, "btn_Download");
            this.btn_Download.Name = "btn_Download";
            this.btn_Download.Click += new System.EventHandler(this.btn_Download_Click);
            // 
            // frmGARRALIA170Download
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Download);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGARRALIA170Download";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGARRALIA170Download_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
