/*
 * Sends chosen survey lists to a serial-connected device and logs the upload. Survey lists loaded
 * on form Load appear in the Available tree, and the add and remove buttons move node clones
 * between Available and Selected. Upload reads list IDs from the Selected node tags, loads each
 * list with its items, and stops on duplicates. It then writes the upload file with
 * GARRALIA170Sync and, over the chosen port, sets the device clock, reads its serial number and
 * uploads the file. On success it logs the lists against that serial number, which the download
 * form requires, and offers a report.
 */
namespace UltraWave_Suite.GARRALIA170
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using UltraWave_Suite.GARRALIA170;
    using System.Resources;
    using System.Reflection;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.Misc;
    using UltraWave_Suite.Listings;
    using UltraWave_Suite.SurveyList;
    using UltraWave_Suite.SurveyList.GARRALIA170Log;
    using UltraWave_Suite.Base_Classes;

    public class frmGARRALIA170Upload : Form
    {
        /// <summary>
        /// Created in LoadSurveys during Load and reused by cmdUpload_Click for retrieval and
        /// validation.
        /// </summary>
        private SurveyListBusinessLogic _SurveyManager;

        public enum TransferState { InProgress, Completed }
        /// <summary>
        /// None at construction, ModifyInProgress after any add or remove, and Completted after a
        /// successful upload; exposed read-only through CurrentStatus.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;
        private GARRALIA170Controller m_garralia170;
        private TransferState m_TransferState;
        private String m_TransferMsg;

        #region designer variables
        IContainer components;
        UltraGroupBox ultraGroupBox1;
        private UltraLabel lblselected;
        private UltraLabel ultraLabel2;
        private UltraButton cmdRemoveAll;
        private UltraButton cmdRemoveOne;
        private UltraButton cmdAddAll;
        private UltraButton cmdAddOne;
        private UltraTree utSelected;
        private UltraTree utAvailable;
        private UltraButton cmdUpload;
        private Label labelCOM;
        private ComboBox combo_SerialPorts;
        #endregion
        /// <summary>
        /// Message text is looked up here by key with BLShared.CurrentUICulture; keys such as
        /// String13, String15, String16 and String17 are shared with the download form.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Status is reset before the controls exist. The port list and default selection follow
        /// the same steps as the download form, leaving SelectedIndex at -1 when the saved port is
        /// not listed.
        /// </summary>
        public frmGARRALIA170Upload()
        {
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
            m_garralia170 = new GARRALIA170Controller();

            foreach (string strPort in m_garralia170.AvailableSystemPorts)
            {
                this.combo_SerialPorts.Items.Add(strPort);
            }

            // Retrieve default COM port
            SystemConfig.SysConfigBusinessLogic sysConfigObj = new SystemConfig.SysConfigBusinessLogic();
            string strCom = sysConfigObj.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort);
            int iIndex = this.combo_SerialPorts.FindString(strCom);
            this.combo_SerialPorts.SelectedIndex = iIndex;
        }
        public BLShared.UIStatus CurrentStatus { get { return _CurrentStatus; } }
        #region Events

        #region Form-level events
        /// <summary>
        /// Fills the Available tree from the stored survey lists, each node tagged with its list ID
        /// as a string for cmdUpload_Click; any failure is rethrown as GARRALIAException.
        /// </summary>
        private void LoadSurveys()
        {
            try
            {
                _SurveyManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                List<SurveyList> lstSurveys;
                lstSurveys = _SurveyManager.RetriveEntireSurveyList();

                // Clearing first keeps a reload from listing a survey twice.
                utAvailable.Nodes.Clear();

                for (int i = 0; i < lstSurveys.Count; i++)
                {
                    UltraTreeNode utTemp = new UltraTreeNode();
                    utTemp.Text = lstSurveys[i].SurverListName;
                    utTemp.Tag = lstSurveys[i].SurverListID.ToString();
                    utAvailable.Nodes.Add(utTemp);
                }
                // Preselects the first survey when there is one; an empty list leaves nothing
                // selected, but focus still moves to the tree.
                if (utAvailable.Nodes.Count > 0)
                {
                    utAvailable.Nodes[0].Selected = true;
                }
                utAvailable.Select();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmGARRALIA170Upload", "LoadSurveys()");
            }
        }

        #endregion

        #region Form-level events
        private void frmGARRALIA170Upload_Load(object sender, EventArgs e)
        {
            LoadSurveys();
        }
        #endregion

        #region Single select button
        /// <summary>
        /// Moves the active node by adding a clone to Selected and removing the original; the
        /// status changes only when a node actually moved.
        /// </summary>
        private void cmdAddOne_Click(object sender, EventArgs e)
        {
            if (utAvailable.ActiveNode != null)
            {
                utSelected.Nodes.Add(utAvailable.ActiveNode.Clone());
                utAvailable.ActiveNode.Remove();
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            // Reselects the first remaining node so the next click has something to act on.
            if (utAvailable.Nodes.Count > 0)
            {
                utAvailable.Nodes[0].Selected = true;
            }
            utAvailable.Select();
        }
        /// <summary>
        /// Clones every node first and clears afterwards, so the loop never walks a collection it
        /// is shrinking. The status is set even when Available was already empty.
        /// </summary>
        private void cmdAddAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < utAvailable.Nodes.Count; i++)
            {
                utSelected.Nodes.Add(utAvailable.Nodes[i].Clone());
            }
            utAvailable.Nodes.Clear();
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }
        /// <summary>
        /// Mirror of cmdAddOne_Click, moving the active Selected node back to Available and
        /// reselecting within Selected.
        /// </summary>
        private void cmdRemoveOne_Click(object sender, EventArgs e)
        {
            if (utSelected.ActiveNode != null)
            {
                utAvailable.Nodes.Add(utSelected.ActiveNode.Clone());
                utSelected.ActiveNode.Remove();
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            if (utSelected.Nodes.Count > 0)
            {
                utSelected.Nodes[0].Selected = true;
            }
            utSelected.Select();
        }
        /// <summary>
        /// Mirror of cmdAddAll_Click, moving every Selected node back to Available before clearing
        /// Selected.
        /// </summary>
        private void cmdRemoveAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < utSelected.Nodes.Count; i++)
            {
                utAvailable.Nodes.Add(utSelected.Nodes[i].Clone());
            }
            utSelected.Nodes.Clear();
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }
        #endregion

        #region Survey tree section
        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape closes the form even while a tree or
        /// button has focus.
        /// </summary>
        private void frmGARRALIA170Upload_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmGARRALIA170Upload", "frmGARRALIA170Upload_KeyDown(object sender, KeyEventArgs e)");
            }

        }
        #endregion

        #endregion

        #region Helper methods
        private void cmdUpload_Click(object sender, EventArgs e)
        {
            ProgressDialog progressDlg = null;

            // Check if anything is selected in selected list box
            if (utSelected.Nodes.Count == 0)
            {
                MessageBox.Show(_ResManager.GetString("String18", BLShared.CurrentUICulture), _ResManager.GetString("String19", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<String> IDs=new List<string>();
            // Each tag is the list ID string set in LoadSurveys; for example, a list with ID 7
            // yields "7".
            for (int i = 0; i < utSelected.Nodes.Count; i++)
            {
                IDs.Add(utSelected.Nodes[i].Tag.ToString());
            }
            List<SurveyList> upSurveyList;
            upSurveyList = _SurveyManager.RetrieveSurveyLists(IDs.ToArray());
            // Items are loaded per list so that the duplicate check and PrepareFile see the full
            // contents of every list.
            for (int i = 0; i < upSurveyList.Count; i++)
            {
                int SurveyID = Convert.ToInt32(upSurveyList[i].SurverListID);
                upSurveyList[i].SurveyListItems = _SurveyManager.RetrieveSurveyListItems(SurveyID);
            }
            _SurveyManager.ValidateSurveyName(upSurveyList);
            // Any duplicate stops the upload before the file is written or the port is opened. The
            // resource text holds literal backslash-n pairs, which are turned here into real line
            // breaks.
            if (_SurveyManager.CheckDupplicateItems(upSurveyList).Count > 0)
            {
                MessageBox.Show(_ResManager.GetString("String20", BLShared.CurrentUICulture).Replace("\\n","\n"), _ResManager.GetString("String21", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                m_TransferState = frmGARRALIA170Upload.TransferState.InProgress;
                m_TransferMsg = null;
                GARRALIA170Sync syncObj = new GARRALIA170Sync(GARRALIA170Sync.TransferDirection.Upload);
                // A false result becomes a GARRALIAException, which the catch below shows after
                // the String27 text.
                bool bcheck= syncObj.PrepareFile(upSurveyList);
                if (bcheck==false)
                {
                    throw new GARRALIAException(_ResManager.GetString("String22", BLShared.CurrentUICulture), "frmGARRALIA170Upload", "cmdUpload_Click(object sender, EventArgs e)");
                }

                // Open the serial communication port
                m_garralia170.Open((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex]);
                if (m_garralia170.p_PortState == GARRALIA170Communication.PortState.Opened)
                {
                    // Created only once the port is open, so the catch closes it only when it
                    // exists.
                    progressDlg = new ProgressDialog();

                    // Set up callback functions delegates
                    m_garralia170.m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(progressDlg.UpdateProgressBar);
                    m_garralia170.m_DelegateTransferCompleted = new DelegateTransferCompleted(progressDlg.TransferCompleted); ;
                    m_garralia170.m_DelegateSetupProgressBar = new DelegateSetupProgressBarSync170(progressDlg.SetupProgressBar);
                    progressDlg.m_DelegateCancelTransfer = new DelegateCancelTransfer(m_garralia170.CancelTransfer);

                    // Remove the "Cancel" button to avoid unexpected surprises
                    progressDlg.HideCancelBtn();

                    progressDlg.Show();
                    this.Invalidate();
                    Application.DoEvents();

                    // Synchronize the Universal Survey Terminal clock first
                    m_garralia170.SetClockReg(DateTime.Now);

                    // Get the serial number of the Universal Survey Terminal connecting to the UAS instance
                    int Sernum = m_garralia170.ReadSernum();

                    // Call GARRALIA170Communication to upload the survey program
                    m_garralia170.UploadFile(BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UASlite\\~GARRALIA170.bin", "MD");

                    // Exits only once the controller reports Completed, pumping messages so the
                    // dialog keeps drawing.
                    while (m_garralia170.p_TransferState != GARRALIA170Communication.TransferState.Completed)
                    {
                        Application.DoEvents();
                    }

                    // A null p_TransferMsg is read as success; the log is saved and the status set
                    // only on this path.
                    if (m_garralia170.p_TransferMsg == null)
                    {
                        MessageBox.Show(_ResManager.GetString("String23", BLShared.CurrentUICulture), _ResManager.GetString("String13", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Save the transaction to log file.
                        GARRALIA170LogBusinessLogic garralia170LogObj = new GARRALIA170LogBusinessLogic();
                        // Uses the Sernum read before the transfer, so the log names the device
                        // that received the file.
                        garralia170LogObj.SaveLogRecords(upSurveyList, Sernum);
                       
                        _CurrentStatus = BLShared.UIStatus.Completted;

                        // The report is offered only after the log is saved, since ShowReport
                        // reads the surveys back from that log.
                        if (MessageBox.Show(_ResManager.GetString("String24", BLShared.CurrentUICulture), _ResManager.GetString("String25", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            //  Show the formatted report if the user chooses to 
                            ShowReport(Sernum);
                        }
                    }
                    else
                    {
                        MessageBox.Show(_ResManager.GetString("String26", BLShared.CurrentUICulture), _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
 
                    }
                    // Reached on both the success and the error-message paths; exceptions close
                    // the dialog in the catch instead.
                    progressDlg.Close();
                }
                else
                {
                    // The port did not open, so no dialog was created and nothing was logged.
                    MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture) + combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex], _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Failures from file preparation, transfer, logging or ShowReport all end here,
                // shown after the String27 text.
                MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture) + ex.Message);
                if (progressDlg != null)
                    progressDlg.Close();
 
            }
        }

        private void frmGARRALIA170Upload_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the serial port whenever the form closes, whether or not an upload ran.
            this.m_garralia170.Close();
        }

        /// <summary>
        /// Reads the surveys logged for the serial number and has a frmSurveys instance render them
        /// as a formatted report. Any failure is rethrown as GARRALIAException, which the catch in
        /// cmdUpload_Click displays.
        /// </summary>
        public void ShowReport(int SerialNumber)
        {
            try
            {
                // Retrieve records from log database
                GARRALIA170LogBusinessLogic logObj = new GARRALIA170LogBusinessLogic();
                List<SurveyList> upSurveyList = logObj.RetrieveUploadedSurveys(SerialNumber);

                frmSurveys frm = new frmSurveys(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                frm.ShowReport(upSurveyList, frmSurveys.ReportMode.FormattedReport, SerialNumber);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmGARRALIA170Upload", "ShowReport(List<string> SurveyIDs)");
            }
        }
        #endregion



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGARRALIA170Upload));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelCOM = new System.Windows.Forms.Label();
            this.combo_SerialPorts = new System.Windows.Forms.ComboBox();
            this.lblselected = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdRemoveAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdRemoveOne = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddOne = new Infragistics.Win.Misc.UltraButton();
            this.utSelected = new Infragistics.Win.UltraWinTree.UltraTree();
            this.utAvailable = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdUpload = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utAvailable)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.labelCOM);
            this.ultraGroupBox1.Controls.Add(this.combo_SerialPorts);
            this.ultraGroupBox1.Controls.Add(this.lblselected);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.cmdRemoveAll);
            this.ultraGroupBox1.Controls.Add(this.cmdRemoveOne);
            this.ultraGroupBox1.Controls.Add(this.cmdAddAll);
            this.ultraGroupBox1.Controls.Add(this.cmdAddOne);
            this.ultraGroupBox1.Controls.Add(this.utSelected);
            this.ultraGroupBox1.Controls.Add(this.utAvailable);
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
            // lblselected
            // 
            resources.ApplyResources(this.lblselected, "lblselected");
            this.lblselected.Name = "lblselected";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // cmdRemoveAll
            // 
            this.cmdRemoveAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2013Button;
            resources.ApplyResources(this.cmdRemoveAll, "cmdRemoveAll");
            this.cmdRemoveAll.Name = "cmdRemoveAll";
            this.cmdRemoveAll.Click += new System.EventHandler(this.cmdRemoveAll_Click);
            // 
            // cmdRemoveOne
            // 
            this.cmdRemoveOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2013Button;
            resources.ApplyResources(this.cmdRemoveOne, "cmdRemoveOne");
            this.cmdRemoveOne.Name = "cmdRemoveOne";
            this.cmdRemoveOne.Click += new System.EventHandler(this.cmdRemoveOne_Click);
            // 
            // cmdAddAll
            // 
            this.cmdAddAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2013Button;
            resources.ApplyResources(this.cmdAddAll, "cmdAddAll");
            this.cmdAddAll.Name = "cmdAddAll";
            this.cmdAddAll.Click += new System.EventHandler(this.cmdAddAll_Click);
            // 
            // cmdAddOne
            // 
            this.cmdAddOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2013Button;
            resources.ApplyResources(this.cmdAddOne, "cmdAddOne");
            this.cmdAddOne.Name = "cmdAddOne";
            this.cmdAddOne.Click += new System.EventHandler(this.cmdAddOne_Click);
            // 
            // utSelected
            // 
            this.utSelected.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utSelected.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utSelected, "utSelected");
            this.utSelected.Name = "utSelected";
            this.utSelected.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Solid;
            // 
            // utAvailable
            // 
            this.utAvailable.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utAvailable.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utAvailable, "utAvailable");
            this.utAvailable.Name = "utAvailable";
            this.utAvailable.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Solid;
            // 
            // cmdUpload
            // 
            this.cmdUpload.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2013Button;
            resources.ApplyResources(this.cmdUpload, "cmdUpload");
            this.cmdUpload.Name = "cmdUpload";
            this.cmdUpload.Click += new System.EventHandler(this.cmdUpload_Click);
            // 
            // frmGARRALIA170Upload
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdUpload);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGARRALIA170Upload";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGARRALIA170Upload_FormClosed);
            this.Load += new System.EventHandler(this.frmGARRALIA170Upload_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGARRALIA170Upload_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utAvailable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
