/*
 * Shows a single window that downloads one file from a remote location into a shared local update
 * folder. When the file arrives, the window either hands its path to a caller-supplied callback or
 * starts it with msiexec. GetInstance creates and shows the form on first use, and a FormClosed
 * handler clears the static reference, so GetInstance returns the same open form until it closes.
 * Clicking Update starts an asynchronous WebClient download. Its progress events feed the bar and
 * the size, rate and time labels through m_Start, m_Count and m_Size. DownloadCompleted reports
 * the outcome and closes the form, and FormClosing asks for confirmation unless the download
 * succeeded or Cancel already asked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.IO;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.UASUpdate
{
    public partial class DownloadToolsForm : Form
    {
        #region Private Properties

        /// <summary>
        /// Looks up this form's localized texts in the UpdateStrings resources of the running
        /// assembly; every label, title and message box below reads its wording from here by key.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.UASUpdate.UpdateStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Stays null until the first Update click, which creates a new client; Cancel and
        /// FormClosing call CancelAsync on it only while it is busy.
        /// </summary>
        private WebClient webClient = null;

        /// <summary>
        /// Name of the file both remotely and locally; it is appended to m_remoteFileLocation to
        /// build the URI and to m_UpdateImageFolder to build the target path.
        /// </summary>
        private string m_UpdateImageFile = null;

        /// <summary>
        /// Local target folder under the all-users public folder; btn_Update_Click creates it when
        /// it is missing.
        /// </summary>
        private string m_UpdateImageFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UASlite\\Update";

        /// <summary>
        /// Base of the remote address; the file name is appended with no separator added, so this
        /// value must already end in one.
        /// </summary>
        private string m_remoteFileLocation = null;
        /// <summary>
        /// Tick count at the start of the download, or -1 before it starts, which makes
        /// getTransferRate return an empty string.
        /// </summary>
        private long m_Start;
        /// <summary>
        /// Bytes received so far, copied from every progress event.
        /// </summary>
        private long m_Count;
        /// <summary>
        /// Total bytes expected; it stays 0 while the server reports no total, which makes
        /// getTimeRemaining return an empty string.
        /// </summary>
        private long m_Size;
        // indicates button clicked
        private bool m_CancelButtonClicked;
        // force exit even download is not completed
        private bool m_forceExit;
        // download success or not
        private bool m_success;
        /// <summary>
        /// Set through GetInstance or p_OnAfterDownload; when null, DownloadCompleted shows a
        /// completion message and launches the file with msiexec itself.
        /// </summary>
        private OnAfterDownload m_OnAfterDownload;

        #endregion

        #region Singleton pattern

        /// <summary>
        /// The open form, or null once it has closed.
        /// </summary>
        private static DownloadToolsForm instance = null;

        /// <summary>
        /// Private, so forms are only made through GetInstance; the form shows itself at the end of
        /// construction.
        /// </summary>
        private DownloadToolsForm(string updateImageFile, string remoteFileLocation)
        {
            InitializeComponent();

            // Indicates cancel button not clicked
            m_CancelButtonClicked = false;
            m_forceExit = false;

            //Set form size as a minimum and maximum for resizing
            this.MinimumSize = this.Size;
            // With minimum and maximum both equal to the designer size, the window can't be
            // resized.
            this.MaximumSize = this.MinimumSize;
            m_UpdateImageFile = updateImageFile;
            m_remoteFileLocation = remoteFileLocation;

            // Showing the form here means GetInstance returns a visible form without a separate
            // Show call.
            Show();
        }

        /// <summary>
        /// Returns the open form, creating it on the first call. Later calls ignore the file and
        /// location arguments and keep the existing ones. The callback is always replaced, so
        /// passing none clears one set earlier.
        /// </summary>
        public static DownloadToolsForm GetInstance(string updateImageFile, string remoteFileLocation, OnAfterDownload afterDownload = null)
        {

            if (instance == null)
            {
                instance = new DownloadToolsForm(updateImageFile, remoteFileLocation);

                // remover clears the static field when this form closes, so the next GetInstance
                // call builds a fresh form.
                instance.FormClosed += new FormClosedEventHandler(remover);
            }

            instance.m_OnAfterDownload = afterDownload;
            return instance;
        }

        /// <summary>
        /// Returns the open form or null; it never creates one.
        /// </summary>
        public static DownloadToolsForm p_Instance
        {
            get
            {
                return instance;
            }
        }

        public OnAfterDownload p_OnAfterDownload
        {
            set
            {
                this.m_OnAfterDownload = value;
            }
            get
            {
                return this.m_OnAfterDownload;
            }
        }

        /// <summary>
        /// Runs on FormClosed: it detaches itself and drops the static reference so the closed form
        /// is not handed out again.
        /// </summary>
        private static void remover(object sender, FormClosedEventArgs e)
        {
            instance.FormClosed -= new FormClosedEventHandler(remover);
            instance = null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Value is set last, so it is checked against the new range rather than the old one.
        /// </summary>
        public void SetupProgressBar(int min, int max, int value)
        {
            this.progressBar.Maximum = max;
            this.progressBar.Minimum = min;
            this.progressBar.Value = value;
        }

        /// <summary>
        /// Handles WebClient progress events on the form, updating the bar, the title percentage
        /// and the size, rate and remaining-time labels.
        /// </summary>
        public void UpdateProgressBar(object sender, DownloadProgressChangedEventArgs e)
        {
            // A total of zero or less means the server sent no length, so only the byte count and
            // the transfer rate are updated; the bar, percentage and remaining time keep their
            // last values.
            if (e.TotalBytesToReceive <= 0)
            {
                m_Count = e.BytesReceived;
                lbl_TransferRate.Text = String.Format(_ResManager.GetString("String23", BLShared.CurrentCulture), getTransferRate());
                return;
            }

            // Maximum is set before Value so the new value fits the range; both are converted to
            // int because the ProgressBar takes int values.
            this.progressBar.Maximum = Convert.ToInt32(e.TotalBytesToReceive);
            this.progressBar.Value = Convert.ToInt32(e.BytesReceived);

            m_Count = e.BytesReceived;
            m_Size = e.TotalBytesToReceive;

            // The value is widened to long before multiplying by 100 so the product does not
            // overflow int. For example, 512000 of 2048000 bytes gives 51200000 / 2048000 = 25.
            int progress = Convert.ToInt32((Convert.ToInt64(this.progressBar.Value) * 100) / e.TotalBytesToReceive);

            this.Text = String.Format(_ResManager.GetString("String21", BLShared.CurrentCulture), progress.ToString());

            // GetFileSize turns both counts into readable sizes, such as 1.50 MB and 3.00 MB.
            lbl_DownloadStatus.Text = String.Format(_ResManager.GetString("String22", BLShared.CurrentCulture), GetFileSize(e.BytesReceived), GetFileSize(e.TotalBytesToReceive), progress.ToString());
            lbl_TransferRate.Text = String.Format(_ResManager.GetString("String23", BLShared.CurrentCulture), getTransferRate());
            lbl_TimeRemaining.Text = String.Format(_ResManager.GetString("String24", BLShared.CurrentCulture), getTimeRemaining());
        }

        /// <summary>
        /// Runs once when the WebClient finishes, fails or is cancelled. It first detaches both
        /// handlers from the sending client; this works because delegates built from the same
        /// method on the same form compare equal. The form closes at the end whatever the outcome.
        /// </summary>
        public void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            (sender as WebClient).DownloadFileCompleted -= new AsyncCompletedEventHandler(DownloadCompleted);
            (sender as WebClient).DownloadProgressChanged -= new DownloadProgressChangedEventHandler(UpdateProgressBar);

            // Success needs both no cancellation and no error. An error raised during the
            // asynchronous transfer arrives here in e.Error, not in btn_Update_Click's catch.
            if (!e.Cancelled && e.Error == null)
            {
                // Setting the flag before Close lets FormClosing skip its confirmation prompt.
                this.m_success = true;
                this.lbl_UpdateStatus.Text = this._ResManager.GetString("String12", BLShared.CurrentUICulture);
                this.lbl_UpdateStatus.Invalidate();

                Log.Instance.LogMsg(String.Format("file {0} path {1} downloaded.", this.m_UpdateImageFile, this.m_remoteFileLocation), Log.Level.Verbose);

                // Without a callback, the user sees a completion message before the file is
                // launched or reported missing.
                if (this.m_OnAfterDownload == null)
                {
                    MessageBox.Show(this._ResManager.GetString("String13", BLShared.CurrentUICulture));
                }
                // The path is rebuilt from folder and file name, the same path DownloadFileAsync
                // wrote to.
                if (File.Exists(m_UpdateImageFolder + "\\" + m_UpdateImageFile))
                {
                    if (this.m_OnAfterDownload != null)
                    {
                        // The callback gets the full local path and this form, and takes the place
                        // of the msiexec launch.
                        this.m_OnAfterDownload.Invoke(this.m_UpdateImageFolder + "\\" + this.m_UpdateImageFile, (Form)this);
                    }
                    else
                    {
                        // Starts msiexec with /i and the quoted path, so a path containing spaces
                        // arrives as one argument; nothing here waits for it to finish.
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        p.StartInfo.FileName = "msiexec.exe";
                        p.StartInfo.Arguments = "/i \"" + m_UpdateImageFolder + "\\" + m_UpdateImageFile + "\"";
                        p.Start();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this._ResManager.GetString("String15", BLShared.CurrentUICulture));
                }
            }
            else
            {
                // Cancellation and errors share one error message, titled with the String9 text.
                System.Windows.Forms.MessageBox.Show(this._ResManager.GetString("String20", BLShared.CurrentUICulture), this._ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // On failure m_success is still false, so unless Cancel set its flag, FormClosing asks
            // again and a No keeps the form open.
            this.Close();
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Asks for confirmation. On Yes, it sets the flag before cancelling and closing, so
        /// FormClosing does not ask a second time; on No, nothing changes.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Any two-character backslash-n sequence in the resource text becomes a real line
            // break.
            String t = _ResManager.GetString("z_msgCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
            String c = _ResManager.GetString("z_capCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
            if (MessageBox.Show(t, c, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Set flag to true indicating Cancel button clicked
                m_CancelButtonClicked = true;

                // CancelAsync is only called while a download runs; the cancellation then reaches
                // DownloadCompleted with e.Cancelled set.
                if (webClient != null && webClient.IsBusy)
                    webClient.CancelAsync();

                this.Close();
            }
        }

        /// <summary>
        /// Starts the download. It resets the counters, makes sure the local folder exists and
        /// builds a new WebClient. It then attaches the completion and progress handlers and calls
        /// DownloadFileAsync, which returns at once.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled first, so a second click can't start another download while this one
                // runs.
                this.btn_Update.Enabled = false;

                m_Size = 0;
                m_Count = 0;
                // -1 tells getTransferRate that no download has started yet.
                m_Start = -1;

                lbl_UpdateStatus.Text = _ResManager.GetString("String5", BLShared.CurrentUICulture);

                Log.Instance.LogMsg(lbl_UpdateStatus.Text, Log.Level.Verbose);

                lbl_UpdateStatus.Invalidate();

                if (!Directory.Exists(m_UpdateImageFolder))
                {
                    // Also creates any missing parent folders.
                    Directory.CreateDirectory(m_UpdateImageFolder);
                }

                // Delete the file locally if it exists, to prevent file irregularity.
                if (File.Exists(m_UpdateImageFile))
                {
                    File.Delete(m_UpdateImageFile);
                }

                // With retryCount at 0 the loop below runs once, with i equal to 0.
                int retryCount = 0;

                webClient = new WebClient();

                // Plain concatenation, so the remote location must end with a separator for the
                // file name to form the right path; an invalid result throws here and is caught
                // below.
                Uri uri = new Uri(m_remoteFileLocation + m_UpdateImageFile);

                // Handlers are attached before the download starts, so no early progress or
                // completion event is missed.
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadCompleted);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(UpdateProgressBar);

                for (int i = 0; i <= retryCount; i++)
                {
                    Log.Instance.LogMsg("Downloading tool " + m_UpdateImageFile, Log.Level.Verbose);

                    if (i == 0)
                    {
                        lbl_UpdateStatus.Text = _ResManager.GetString("String9", BLShared.CurrentUICulture);
                    }
                    else
                    {
                        lbl_UpdateStatus.Text = String.Format(_ResManager.GetString("String10", BLShared.CurrentUICulture), i);
                    }

                    lbl_UpdateStatus.Invalidate();

                    // Taken right before the start, so the rate and remaining-time estimates
                    // measure from the beginning of the transfer.
                    m_Start = DateTime.Now.Ticks;

                    webClient.DownloadFileAsync(uri, m_UpdateImageFolder + "\\" + m_UpdateImageFile);
                }

            }
            catch (Exception ex)
            {
                // Only failures before the transfer starts land here, such as an invalid URI or a
                // folder that can't be created.
                lbl_UpdateStatus.Text = _ResManager.GetString("String19", BLShared.CurrentUICulture);

                Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);

                String t = _ResManager.GetString("z_msgInternetProblem", BLShared.CurrentUICulture).Replace("\\n", "\n");
                MessageBox.Show(ex.Message, t, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Convert bytes to a friendly string representation. (KB MG, GB, etc).
        /// </summary>
        /// <param name="byteCount"></param>
        /// <returns></returns>
        private string GetFileSize(double byteCount)
        {
            // Thresholds are powers of 1024. For example, 1572864 bytes is at least 1048576, so it
            // becomes 1.5 with two fixed decimals: 1.50 MB. 1536 bytes gives 1.5 KB, because that
            // format drops trailing zeros. A zero or negative count stays 0 Bytes.
            string size = "0 Bytes";
            if (byteCount >= 1073741824.0)
                size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
            else if (byteCount >= 1048576.0)
                size = String.Format("{0:#0.00}", byteCount / 1048576.0) + " MB";
            else if (byteCount >= 1024.0)
                size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
            else if (byteCount > 0 && byteCount < 1024.0)
                size = byteCount.ToString() + " Bytes";
            return size;
        }


        /// <summary>
        /// Average rate since m_Start in bytes per second; a DateTime tick is 100 ns, so 10,000,000
        /// ticks make one second. For example, 5,242,880 bytes in 20,000,000 ticks gives 2,621,440
        /// B/s, above 1048576, shown as 2.5 MBps. Before the start, or with no measurable rate, it
        /// returns an empty string.
        /// </summary>
        private string getTransferRate()
        {

            if (m_Start < 0)
                return "";

            long rate = 0;
            long time = DateTime.Now.Ticks - m_Start;
            if (time > 0)
                rate = (m_Count * 10000000) / time;

            if (rate > 0)
            {
                // Rates above 1000 but not above 1048576 are divided by 1024, so 1010 B/s reads as
                // 1.0 KBps.
                if (rate > 1048576)
                    return Convert.ToDouble(rate / 1048576.0).ToString("0.0") + " MBps";
                else if (rate > 1000)
                    return Convert.ToDouble(rate / 1024.0).ToString("0.0") + " KBps";
                else
                    return Convert.ToString(rate) + " Bps";
            }
            else
                return "";

        }


        /// <summary>
        /// Estimates the seconds left as remaining bytes divided by the average rate since m_Start,
        /// then shows hours, minutes or seconds rounded to whole units. It returns an empty string
        /// when the total is unknown, no time has passed or the rate is below one byte per second.
        /// </summary>
        private string getTimeRemaining()
        {

            if (m_Size < 1)
                return "";

            long delta = DateTime.Now.Ticks - m_Start;

            if (delta < 1)
                return "";

            long rate = (m_Count * 10000000) / delta;

            if (rate < 1)
                return "";

            // Integer division: 10,485,760 bytes left at 262,144 B/s gives 40, shown as 40
            // Seconds, while 7,800 seconds would show as 2 Hours.
            long remaining = ((m_Size - m_Count) / rate);

            // Clamped for the case where more bytes were counted than the reported total.
            if (remaining < 0)
                remaining = 0;

            if (remaining > 3600)
            {
                return (remaining / 3600.0).ToString("0") + " Hours";
            }
            else
            {
                if (remaining > 60)
                    return (remaining / 60.0).ToString("0") + " Minutes";
                else
                    return remaining.ToString("0") + " Seconds";
            }
        }

        /// <summary>
        /// Three cases. While the download has neither succeeded nor been cancelled through the
        /// button, the user must confirm, and a No keeps the form open. After success, any
        /// still-busy client is cancelled and the form closes. After a confirmed Cancel click, the
        /// form closes without another prompt.
        /// </summary>
        private void DownloadToolsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_CancelButtonClicked == false && m_success == false)
            {
                String t = _ResManager.GetString("z_msgCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
                String c = _ResManager.GetString("z_capCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
                if (MessageBox.Show(t, c, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (webClient != null && webClient.IsBusy)
                        webClient.CancelAsync();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (m_success == true)
            {
                if (webClient != null && webClient.IsBusy)
                    webClient.CancelAsync();
            }
        }

        private void DownloadToolsForm_Load(object sender, EventArgs e)
        {
            // Fills the status label with the file name through a localized format string once the
            // form loads.
            this.lbl_UpdateStatus.Text = String.Format(this._ResManager.GetString("lbl_UpdateStatus_init", BLShared.CurrentUICulture), this.m_UpdateImageFile);
            this.lbl_UpdateStatus.Invalidate();
        }
        #endregion

        /// <summary>
        /// Callback for the finished file: it receives the full local path and the download form,
        /// and when set it takes over from the completion message and the msiexec launch.
        /// </summary>
        public delegate void OnAfterDownload(string filePath, Form downloadForm);


    }
}
