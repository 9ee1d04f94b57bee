/*
 * Runs a queued list of remote file transfers, copies, process launches and commands on a
 * background thread while the form shows a status label and a progress bar. Callers queue tasks
 * through the Add methods, which pass them straight to a Base.FileTransfer object built in the
 * constructor. Loading the form starts the worker thread, which calls FileTransfer.Run. The form
 * hands itself to FileTransfer, and its public delegate fields point at the form's progress,
 * status and finish methods. Two ManualResetEvents, also given to FileTransfer, carry the stop
 * request to the worker and the worker's confirmation back.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Device.Synchronisation.Base;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.Device.Synchronisation
{
    public partial class TransferForm : Form
    {
        #region Constructors
        /// <summary>
        /// Builds the form, binds the delegate fields to this form's own methods and creates both
        /// events unsignalled. The FileTransfer object then gets the two events, the three host
        /// callbacks, this form and the IP address. The window opens minimized.
        /// </summary>
        public TransferForm(
            string ipAddress, bool HideMode,
            FSM.DotNetSSH.FileTransferEvent remoteHostActionStart,
            FSM.DotNetSSH.FileTransferEvent remoteHostActionProgress,
            FSM.DotNetSSH.FileTransferEvent remoteHostActionEnd
            )
        {
            InitializeComponent();

            m_silentMode = HideMode;

            // These delegates sit in public fields so the FileTransfer object, which holds this
            // form, can reach the UI update methods through them.
            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
            m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
            m_DelegateProcessInfo = new DelegateProcessInfo(ProcessInfo);

            // The first event is the stop request and the second is the worker's confirmation;
            // StartThread resets both again before each run.
            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);

            m_RemoteIP = ipAddress;
            m_fileTransfer = new Base.FileTransfer(m_EventStopThread, m_EventThreadStopped, remoteHostActionStart, remoteHostActionProgress, remoteHostActionEnd, this, m_RemoteIP);
            WindowState = FormWindowState.Minimized;
        }
        #endregion
        #region Public Methods
       
        /// <summary>
        /// Each Add method only forwards to FileTransfer, so the task order is the order of these
        /// calls.
        /// </summary>
        public void AddDownloadFile(string localfile, string remotefile)
        {
            m_fileTransfer.AddDownloadFile(localfile, remotefile);
        }
        public void AddDownloadScpFile(string localfile, string remotefile)
        {
            m_fileTransfer.AddDownloadScpFile(localfile, remotefile);

        }
        public void AddUploadFile(string localfile, string remotefile)
        {
            m_fileTransfer.AddUploadFile(localfile, remotefile);
        }
        public void AddUploadScpFile(string localfile, string remotefile)
        {
            m_fileTransfer.AddUploadScpFile(localfile, remotefile);
        }

        public void AddProcess(string processName)
        {
            m_fileTransfer.AddProcess(processName);
        }
        public void AddProcessScp(string processName)
        {
            m_fileTransfer.AddProcessScp(processName);
        }

        public void AddCopyTask(string localfile, string remotefile)
        {
            m_fileTransfer.AddCopyTask(localfile, remotefile);
        }
        public void AddCopyScpTask(string localfile, string remotefile)
        {
            m_fileTransfer.AddCopyScpTask(localfile, remotefile);
        }

        public void AddCommand(string commandString)
        {
            m_fileTransfer.AddCommand(commandString);
        }
        /// <summary>
        /// Check if a file exists on the linux device via SSH
        /// </summary>
        /// <param name="fileName">name of the file</param>
        /// <returns>true if the file exists</returns>
        public bool FileExistsOnLinux(string fileName)
        {
            
            // Runs on the calling thread, not on the worker thread.
            return m_fileTransfer.FileExistsOnLinux(fileName);
        }
        /// <summary>
        /// Add a task to the run list (executed via SCP).
        /// </summary>
        /// <param name="commandString">The command to execute</param>
        /// <param name="runInBackground">Whether to hide the tasks window</param>
        public void AddCommandScp(string commandString, bool runInBackground )
        {
            m_fileTransfer.AddCommandScp(commandString, runInBackground);
        }
        public void AddSystemCommandScp(string commandString, bool runInBackground)
        {
            m_fileTransfer.AddSystemCommandScp(commandString, runInBackground);
        }
       

        public void SetTimeDate()
        {
            // The connected device type picks the time-setting routine; for any other type no time
            // is set.
            if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1 || BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                m_fileTransfer.SetTimeDate();
            else if( BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                // 340 time should be setup on next connection, since on this point the sshClient not exist yet
                m_fileTransfer.SetTimeDate340();
        }
        /// <summary>
        /// FileTransfer fills reply and result by reference. A result of 0 shows the device reply
        /// followed by the localized success text. Any other code is logged as unknown and shows
        /// the failure text instead.
        /// </summary>
        public void UploadKey(byte[] key)
        {
            string reply = "";
            int result = 0;
            m_fileTransfer.UploadKey(key, ref reply, ref result);
            Log.Instance.LogMsg("Key upgrade reply: " + reply, Log.Level.Verbose);
            Log.Instance.LogMsg("Key upgrade code: " + result.ToString(), Log.Level.Verbose);
            string msg;
            string cap;
            if (result == 0)
            {
                // Resource strings hold a literal backslash-n, and Replace turns it into a real
                // line break.
                msg = _ResManager.GetString("z_msgKeyUpgradeDone", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                cap = _ResManager.GetString("z_capKeyUpgradeDone", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                MessageBox.Show(reply + "\n\n" + msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Log.Instance.LogMsg("Key upgrade code unknown!", Log.Level.Error);
                msg = _ResManager.GetString("z_msgKeyUpgradeFailed", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                cap = _ResManager.GetString("z_capKeyUpgradeFailed", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void ClearFiles()
        {
            m_fileTransfer.ClearFiles();
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Body of the worker thread: all queued tasks run inside FileTransfer.Run, off the UI
        /// thread.
        /// </summary>
        private void WorkerThreadFunction()
        {
            m_fileTransfer.Run();
        }
        /// <summary>
        /// Stop the downloading thread
        /// </summary>
        private void StopThread()
        {
            // Does nothing unless a worker exists and is still running. Otherwise it signals the
            // stop event and then waits for the stopped event in 100 ms slices. Between slices
            // Application.DoEvents keeps the form's message loop running. The loop ends when the
            // event is set or the thread dies.
            if ((m_SyncThread!= null) && (m_SyncThread.IsAlive == true))
            {
                m_EventStopThread.Set();

                while (m_SyncThread.IsAlive)
                {
                    ManualResetEvent[] handles = new ManualResetEvent[] { m_EventThreadStopped };
                    if (WaitHandle.WaitAll(handles, 100, true))
                    {
                        break;
                    }
                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// Sets the label and writes the text to the verbose log. It touches a control, so it must
        /// run on the UI thread.
        /// </summary>
        public void ProcessInfo(string s)
        {
            lbl_Status.Text = s;

            Log.Instance.LogMsg(s, Log.Level.Verbose);
        }
        
        /// <summary>
        /// ProgressBar throws ArgumentOutOfRangeException if value falls outside min..max, so
        /// callers must pass a value in range, e.g. (0, 100, 0).
        /// </summary>
        private void SetupProgressBar(int min, int max, int value)
        {
            progressBarSync.Minimum = min;
            progressBarSync.Maximum = max;
            progressBarSync.Value = value;
        }
        private void UpdateProgressBar(int value)
        {
            progressBarSync.Value = value;
        }
        private void StatusBarText(string s)
        {
            lbl_Status.Text = s;
        }
        /// <summary>
        /// Closing the form ends the visible transfer once the worker reports it is done.
        /// </summary>
        public void ThreadFinished()
        {
            bool result = p_result;
            Close();
        }

        /// <summary>
        /// Resetting both events first keeps signals from an earlier run from ending StopThread's
        /// wait at once.
        /// </summary>
        private void StartThread()
        {
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();
            m_SyncThread = new Thread(new ThreadStart(WorkerThreadFunction));
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }
        private void btnStopThread_Click(object sender, EventArgs e)
        {
            StopThread();
        }

        /// <summary>
        /// Ctrl+C only changes the status text. It doesn't signal the stop event, and the key still
        /// goes on to the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) // Override:  HOOK
        {
            if (keyData == (Keys.Control | Keys.C))
            {
                lbl_Status.Text = "Stopping synchronisation thread";
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion
        #region Private Members
        /// <summary>
        /// Stays null until the form loads; StopThread checks for that.
        /// </summary>
        private Thread m_SyncThread;
        private string m_RemoteIP;
        private bool m_result;
        private bool m_silentMode;
        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;
        /// <summary>
        /// Looks up localized message and caption strings from the named resource set in this
        /// assembly.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        #region Public Members
        public DelegateStatusBarText m_DelegateStatusBarText;
        public DelegateThreadFinished m_DelegateThreadFinished;
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;
        public DelegateProcessInfo m_DelegateProcessInfo;
        private Base.FileTransfer m_fileTransfer;

        /// <summary>
        /// Result flag that code outside the form can set and read.
        /// </summary>
        public bool p_result
        {
            get { return m_result; }
            set { m_result = value; }
        }



        #endregion

        /// <summary>
        /// Work starts here, when the form loads, not when it is constructed.
        /// </summary>
        private void OnLoad_TransferForm(object sender, EventArgs e)
        {
            StartThread();
        }


          }
}
