/*
 * A single-instance window that asks a remote service for a software update, downloads the
 * installer over FTP with up to four attempts, then runs it with msiexec and exits the
 * application. GetInstance creates and shows the form, and the Update button drives the whole
 * flow. The FTP connection reports progress through SetupProgressBar and UpdateProgressBar; the
 * latter marshals itself onto the UI thread when needed. UpdateProgressBar stores bytes received
 * and total size in m_Count and m_Size. getTransferRate and getTimeRemaining combine those with
 * the m_Start tick stamp. The m_CancelButtonClicked and m_forceExit flags decide whether closing
 * the form first asks the user.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.UASUpdate
{
	public class UpdateForm : Form
	{
		/// <summary>
		/// Lets UpdateProgressBar pass itself to Control.Invoke when it is called off the UI
		/// thread.
		/// </summary>
		private delegate void UpdateProgressBarCallback(DownloadProgressChangedArgs e);

		/// <summary>
		/// Looks up localized strings by key; the culture is passed on each call.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.UASUpdate.UpdateStrings", System.Reflection.Assembly.GetExecutingAssembly());

		/// <summary>
		/// Replaced with a new connection on each retry. The progress handlers and close logic read
		/// whichever connection is current.
		/// </summary>
		private FtpConnection ftp;

		private string m_UpdateImageFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\Fernwood\\UASlite\\Update";

		private string m_UpdateImageFile;

		private string m_XMLAuthFile;

		private string m_remoteFile;

		/// <summary>
		/// Tick stamp of the current download attempt. A value of -1 means no attempt has started,
		/// which makes getTransferRate return an empty string.
		/// </summary>
		private long m_Start;

		private long m_Count;

		private long m_Size;

		private bool m_CancelButtonClicked;

		private bool m_forceExit;

		private static UpdateForm instance;

		private IContainer components;

		private Button btn_Cancel;
		private Label lbl_UpdateStatus;
		private Button btn_Update;
		private Label lbl_DownloadStatus;
		private Label lbl_TransferRate;
		private Label lbl_TimeRemaining;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;

		/// <summary>
		/// Setting MinimumSize and MaximumSize to the designer size fixes the window size. Show()
		/// runs inside the constructor, so GetInstance both creates and displays the form.
		/// </summary>
		private UpdateForm()
		{
			InitializeComponent();
			m_CancelButtonClicked = false;
			m_forceExit = false;
			base.MinimumSize = base.Size;
			base.MaximumSize = base.MinimumSize;
			m_UpdateImageFile = string.Concat(string.Concat(m_UpdateImageFolder, "\\"), string.Concat("Ultranalysis Suite Lite", " Setup.msi"));
			m_XMLAuthFile = string.Concat(m_UpdateImageFolder, "\\auth.xml");
			Show();
		}

		/// <summary>
		/// Returns the open form if one exists. Otherwise it builds a new one and subscribes
		/// remover, so a closed form is not reused.
		/// </summary>
		public static UpdateForm GetInstance()
		{
			if (instance == null)
			{
				instance = new UpdateForm();
				instance.FormClosed += remover;
			}
			return instance;
		}

		/// <summary>
		/// Unlike GetInstance, this never creates a form and returns null when none is open.
		/// </summary>
		public static UpdateForm p_Instance => instance;

		private static void remover(object sender, FormClosedEventArgs e)
		{
			instance.FormClosed -= remover;
			instance = null;
		}

		public void SetupProgressBar(int min, int max, int value)
		{
			ultraProgressBar1.Maximum = max;
			ultraProgressBar1.Minimum = min;
			ultraProgressBar1.Value = value;
		}

		/// <summary>
		/// The first InvokeRequired check re-enters this method on the form's thread, and the later
		/// checks cover each control in turn. Once the transfer is complete or aborted, no updates
		/// are made. The percentage uses integer division: 512 of 2048 bytes gives 51200 / 2048 =
		/// 25. m_Count and m_Size must be stored before the rate and time helpers run, because both
		/// helpers read them.
		/// </summary>
		public void UpdateProgressBar(DownloadProgressChangedArgs e)
		{
			UpdateProgressBarCallback updateProgressBarCallback;
			if (InvokeRequired && !ftp.p_Complete && !ftp.p_Abort)
			{
				updateProgressBarCallback = UpdateProgressBar;
				Invoke(updateProgressBarCallback, new object[1] { e });
				return;
			}
			UpdateProgressBarCallback updateProgressBarCallback2;
			if (ultraProgressBar1.InvokeRequired && !ftp.p_Complete && !ftp.p_Abort)
			{
				updateProgressBarCallback2 = UpdateProgressBar;
				ultraProgressBar1.Invoke(updateProgressBarCallback2, new object[1] { e });
				return;
			}
			UpdateProgressBarCallback updateProgressBarCallback3;
			if (lbl_DownloadStatus.InvokeRequired && !ftp.p_Complete && !ftp.p_Abort)
			{
				updateProgressBarCallback3 = UpdateProgressBar;
				lbl_DownloadStatus.Invoke(updateProgressBarCallback3, new object[1] { e });
				return;
			}
			UpdateProgressBarCallback updateProgressBarCallback4;
			if (lbl_TransferRate.InvokeRequired && !ftp.p_Complete && !ftp.p_Abort)
			{
				updateProgressBarCallback4 = UpdateProgressBar;
				lbl_TransferRate.Invoke(updateProgressBarCallback4, new object[1] { e });
				return;
			}
			UpdateProgressBarCallback updateProgressBarCallback5;
			if (lbl_TimeRemaining.InvokeRequired && !ftp.p_Complete && !ftp.p_Abort)
			{
				updateProgressBarCallback5 = UpdateProgressBar;
				lbl_TimeRemaining.Invoke(updateProgressBarCallback5, new object[1] { e });
				return;
			}
			if (ftp.p_Complete || ftp.p_Abort)
			{
				return;
			}
			int num = Convert.ToInt32(Convert.ToInt64(e.BytesDownloaded * 100L) / e.TotleBytes);
			// Resets the range to 0–100, replacing the values given to SetupProgressBar.
			ultraProgressBar1.Maximum = 100;
			ultraProgressBar1.Value = num;
			m_Count = e.BytesDownloaded;
			m_Size = e.TotleBytes;
			Text = string.Format(_ResManager.GetString("String21", BLShared.CurrentCulture), num.ToString());
			lbl_DownloadStatus.Text = string.Format(_ResManager.GetString("String22", BLShared.CurrentCulture), GetFileSize(e.BytesDownloaded), GetFileSize(e.TotleBytes), num.ToString());
			string text = getTransferRate();
			lbl_TransferRate.Text = string.Format(_ResManager.GetString("String23", BLShared.CurrentCulture), text);
			string text2 = getTimeRemaining();
			lbl_TimeRemaining.Text = string.Format(_ResManager.GetString("String24", BLShared.CurrentCulture), text2);
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			// Setting this flag lets UpdateForm_FormClosing close the form without asking for
			// confirmation. The form itself is not closed here.
			m_CancelButtonClicked = true;
			if (ftp != null && ftp.p_Connected)
			{
				ftp.Abort();
			}
		}

		/// <summary>
		/// On success the method ends with the application exiting. Paths that return early leave
		/// the form open. With no update image, or a downloaded file that cannot be found, the
		/// button is re-enabled and the form closed. Any exception is logged and shown, using the
		/// internet-problem text as the caption.
		/// </summary>
		private async void btn_Update_Click(object sender, EventArgs e)
		{
			try
			{
				btn_Update.Enabled = false;
				m_Size = 0L;
				m_Count = 0L;
				// A value of -1 keeps the rate display blank until the first download attempt sets
				// a real start time.
				m_Start = -1L;
				lbl_UpdateStatus.Text = _ResManager.GetString("String5", BLShared.CurrentUICulture);
				Log.Instance.LogMsg(lbl_UpdateStatus.Text, Log.Level.Verbose);
				lbl_UpdateStatus.Invalidate();
				// The measured database size is sent with the update request.
				long Databasesize = await SysConfigBusinessLogic.DatabaseSize();
				GARRALIA.SharedClasses.Enums.Environment environment = GARRALIA.SharedClasses.Enums.Environment.PROD;
				ExtranetProxyClient extranetProxyClient = new ExtranetProxyClient("", "");
				UpdateRequestResponse updateRequestResponse = extranetProxyClient.CreateSoftwareUpdateRequest(environment, Databasesize);
				if (updateRequestResponse.updateImages.Count == 0)
				{
					_ = updateRequestResponse.friendlyMessage;
					lbl_UpdateStatus.Text = _ResManager.GetString("String6", BLShared.CurrentUICulture);
					MessageBox.Show(_ResManager.GetString("String7", BLShared.CurrentUICulture));
				}
				else
				{
					if (!Directory.Exists(m_UpdateImageFolder))
					{
						Directory.CreateDirectory(m_UpdateImageFolder);
					}
					// A leftover installer is deleted so the later File.Exists check reflects only
					// this download.
					if (File.Exists(m_UpdateImageFile))
					{
						File.Delete(m_UpdateImageFile);
					}
					// With the loop running from 0 to num inclusive, this gives one first attempt
					// plus three retries. Only the first update image is used.
					int num = 3;
					lbl_UpdateStatus.Text = _ResManager.GetString("String8", BLShared.CurrentUICulture);
					lbl_UpdateStatus.Invalidate();
					ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
					ftp.SetupFTPParameters(updateRequestResponse.updateImages[0].ftpHost, updateRequestResponse.updateImages[0].ftpUserName, updateRequestResponse.updateImages[0].ftpPassword);
					for (int i = 0; i <= num; i++)
					{
						Log.Instance.LogMsg("Downloading setup.", Log.Level.Verbose);
						if (i == 0)
						{
							lbl_UpdateStatus.Text = _ResManager.GetString("String9", BLShared.CurrentUICulture);
						}
						else
						{
							lbl_UpdateStatus.Text = string.Format(_ResManager.GetString("String10", BLShared.CurrentUICulture), i);
							ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
							ftp.SetupFTPParameters(updateRequestResponse.updateImages[0].ftpHost, updateRequestResponse.updateImages[0].ftpUserName, updateRequestResponse.updateImages[0].ftpPassword);
						}
						lbl_UpdateStatus.Invalidate();
						// Each attempt restarts the clock, so the rate and time left measure only
						// the current attempt.
						m_Start = DateTime.Now.Ticks;
						ftp.DownloadFile(updateRequestResponse.updateImages[0].filePath, m_UpdateImageFile, updateRequestResponse.updateImages[0].fileName);
						if (ftp.p_Success)
						{
							Log.Instance.LogMsg($"file {updateRequestResponse.updateImages[0].fileName} path {updateRequestResponse.updateImages[0].filePath} downloaded.", Log.Level.Verbose);
							break;
						}
						if (ftp.p_Abort)
						{
							MessageBox.Show(_ResManager.GetString("String20", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							btn_Update.Enabled = true;
							return;
						}
						// After the fourth failed attempt the user is told and the method returns,
						// leaving the Update button disabled.
						if (i == num)
						{
							MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture));
							return;
						}
					}
					lbl_UpdateStatus.Text = _ResManager.GetString("String12", BLShared.CurrentUICulture);
					lbl_UpdateStatus.Invalidate();
					Log.Instance.LogMsg("Download complete.", Log.Level.Verbose);
					MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture));
					Base_Classes.License.LicenseLogic licenseLogic = new Base_Classes.License.LicenseLogic();
					// The installer is launched only when an active licence is found. Otherwise a
					// message is shown and the form stays open.
					if (licenseLogic.CheckActiveLicence())
					{
						if (File.Exists(m_UpdateImageFile))
						{
							Process process = new Process();
							process.StartInfo.FileName = "msiexec.exe";
							// The path is wrapped in quotes so spaces in the folder or file name
							// stay part of one argument.
							process.StartInfo.Arguments = "/i \"" + m_UpdateImageFile + "\"";
							process.Start();
							if (Application.MessageLoop)
							{
								// m_forceExit is set before the exit so UpdateForm_FormClosing
								// aborts any connected transfer instead of asking the user.
								// Without a running message loop, the process is ended directly
								// with exit code 1.
								m_forceExit = true;
								Application.Exit();
								Application.DoEvents();
								return;
							}
							else
							{
								m_forceExit = true;
								new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode).Demand();
								System.Environment.Exit(1);
								return;
							}
						}
						else
						{
							MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture));
						}
					}
					else
					{
						MessageBox.Show(_ResManager.GetString("String16", BLShared.CurrentUICulture), _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				btn_Update.Enabled = true;
				Close();
			}
			catch (Exception ex)
			{
				lbl_UpdateStatus.Text = _ResManager.GetString("String19", BLShared.CurrentUICulture);
				Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);
				string text = _ResManager.GetString("z_msgInternetProblem", BLShared.CurrentUICulture).Replace("\\n", "\n");
				string caption = text;
				MessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Uses 1024-based units, choosing the largest unit the value reaches. For example,
		/// 1,572,864 bytes is at least 1,048,576, so it shows as "1.50 MB". Zero or negative input
		/// gives "0 Bytes".
		/// </summary>
		private string GetFileSize(double byteCount)
		{
			string result = "0 Bytes";
			if (byteCount >= 1.073741824E+09)
			{
				result = string.Format("{0:##.##}", byteCount / 1.073741824E+09) + " GB";
			}
			else if (byteCount >= 1048576.0)
			{
				result = string.Format("{0:#0.00}", byteCount / 1048576.0) + " MB";
			}
			else if (byteCount >= 1024.0)
			{
				result = string.Format("{0:##.##}", byteCount / 1024.0) + " KB";
			}
			else if (byteCount > 0.0 && byteCount < 1024.0)
			{
				result = byteCount.ToString() + " Bytes";
			}
			return result;
		}

		/// <summary>
		/// Computes bytes per second as m_Count times 10,000,000 ticks per second, divided by the
		/// elapsed ticks. For example, 5,242,880 bytes over 20,000,000 ticks gives 2,621,440 B/s,
		/// which is above 1,048,576 and shows as "2.5 MBps". Rates above 1000 but not above
		/// 1,048,576 are divided by 1024 and shown in KBps.
		/// </summary>
		private string getTransferRate()
		{
			if (m_Start < 0)
			{
				return "";
			}
			long num = 0L;
			long num2 = DateTime.Now.Ticks - m_Start;
			if (num2 > 0)
			{
				num = m_Count * 10000000 / num2;
			}
			if (num > 0)
			{
				if (num > 1048576)
				{
					return Convert.ToDouble((double)num / 1048576.0).ToString("0.0") + " MBps";
				}
				if (num > 1000)
				{
					return Convert.ToDouble((double)num / 1024.0).ToString("0.0") + " KBps";
				}
				return Convert.ToString(num) + " Bps";
			}
			return "";
		}

		/// <summary>
		/// Returns an empty string until a size, elapsed time and nonzero rate are known. For
		/// example, with a size of 10,000,000 bytes and 2,000,000 received after 40,000,000 ticks,
		/// the rate is 500,000 B/s. That leaves 8,000,000 / 500,000 = 16 seconds. Totals above 3600
		/// or 60 seconds are shown as whole hours or minutes.
		/// </summary>
		private string getTimeRemaining()
		{
			if (m_Size < 1)
			{
				return "";
			}
			long num = DateTime.Now.Ticks - m_Start;
			if (num < 1)
			{
				return "";
			}
			long num2 = m_Count * 10000000 / num;
			if (num2 < 1)
			{
				return "";
			}
			long num3 = (m_Size - m_Count) / num2;
			if (num3 < 0)
			{
				num3 = 0L;
			}
			if (num3 > 3600)
			{
				return ((double)num3 / 3600.0).ToString("0") + " Hours";
			}
			if (num3 > 60)
			{
				return ((double)num3 / 60.0).ToString("0") + " Minutes";
			}
			return num3.ToString("0") + " Seconds";
		}

		/// <summary>
		/// When the close did not come from the Cancel button or a forced exit, the user is asked.
		/// Answering Yes aborts any connected transfer and lets the form close; No cancels the
		/// close. A forced exit aborts without asking. After Cancel, the form closes without asking
		/// again, since btn_Cancel_Click has already aborted the transfer.
		/// </summary>
		private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!m_CancelButtonClicked && !m_forceExit)
			{
				string text = _ResManager.GetString("z_msgCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
				string caption = _ResManager.GetString("z_capCancelUpdateDL", BLShared.CurrentUICulture).Replace("\\n", "\n");
				if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (ftp != null && ftp.p_Connected)
					{
						ftp.Abort();
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
			else if (m_forceExit && ftp != null && ftp.p_Connected)
			{
				ftp.Abort();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Localized text and placement come from the form's resources. It wires
		/// both button Click handlers and the FormClosing handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraWave_Suite.UASUpdate.UpdateForm));
			btn_Cancel = new System.Windows.Forms.Button();
			lbl_UpdateStatus = new System.Windows.Forms.Label();
			btn_Update = new System.Windows.Forms.Button();
			lbl_DownloadStatus = new System.Windows.Forms.Label();
			lbl_TransferRate = new System.Windows.Forms.Label();
			lbl_TimeRemaining = new System.Windows.Forms.Label();
			ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			SuspendLayout();
			resources.ApplyResources(btn_Cancel, "btn_Cancel");
			btn_Cancel.Name = "btn_Cancel";
			btn_Cancel.UseVisualStyleBackColor = true;
			btn_Cancel.Click += new System.EventHandler(btn_Cancel_Click);
			resources.ApplyResources(lbl_UpdateStatus, "lbl_UpdateStatus");
			lbl_UpdateStatus.Name = "lbl_UpdateStatus";
			resources.ApplyResources(btn_Update, "btn_Update");
			btn_Update.Name = "btn_Update";
			btn_Update.UseVisualStyleBackColor = true;
			btn_Update.Click += new System.EventHandler(btn_Update_Click);
			resources.ApplyResources(lbl_DownloadStatus, "lbl_DownloadStatus");
			lbl_DownloadStatus.Name = "lbl_DownloadStatus";
			resources.ApplyResources(lbl_TransferRate, "lbl_TransferRate");
			lbl_TransferRate.Name = "lbl_TransferRate";
			resources.ApplyResources(lbl_TimeRemaining, "lbl_TimeRemaining");
			lbl_TimeRemaining.Name = "lbl_TimeRemaining";
			resources.ApplyResources(ultraProgressBar1, "ultraProgressBar1");
			ultraProgressBar1.Name = "ultraProgressBar1";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(ultraProgressBar1);
			base.Controls.Add(lbl_TimeRemaining);
			base.Controls.Add(lbl_TransferRate);
			base.Controls.Add(lbl_DownloadStatus);
			base.Controls.Add(btn_Update);
			base.Controls.Add(lbl_UpdateStatus);
			base.Controls.Add(btn_Cancel);
			base.Name = "UpdateForm";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(UpdateForm_FormClosing);
			ResumeLayout(false);
		}
	}
}
