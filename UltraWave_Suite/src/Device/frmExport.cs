/*
 * Sends PC-side data to a connected device over SSH/SCP, with progress shown on two bars. The user
 * chooses USB or a custom IP address. button1_Click reads the driver check panel to set
 * BLShared.DeviceTypeConnected, asks for confirmation and calls Export, which continues only for
 * the 340 type or the emulator. ExportToGARRALIA340 reads device information and the update
 * package log, may force an update package install and wait for the device to return, then builds
 * a SQLite file with DeviceBusinessLogic.Export. It then stops the device process, uploads the
 * file, restarts the process, stores the connection choice and deletes recordings. Each remote
 * step is a modal TransferForm whose p_result decides whether the sequence continues, and the
 * progress setters pump messages so the UI repaints during this blocking work.
 */
using FSM.DotNetSSH;
using ZalnoVio.Classes;
using ZalnoVio.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.Exceptions;
using UltraWave_Suite.Device.Synchronisation;
using System.Text;
using System.Drawing;

namespace UltraWave_Suite.Device
{
	public class frmExport : Form
	{
		/// <summary>
		/// Backing fields for p_progress_text, p_subProgress_text and p_progress_value; the setters
		/// also push the values into the controls.
		/// </summary>
		string m_progress_text;
		string m_subProgress_text;
		/// <summary>
		/// Local folder that receives files downloaded from the device, such as the device info XML
		/// and the update package log.
		/// </summary>
		string m_MyDocFolder = BLShared.GetUASFolder();
		int m_progress_value;
		/// <summary>
		/// Delegate types used to re-call SetSubProgressText and SetSubProgressValue on the UI
		/// thread when a transfer callback arrives from another thread.
		/// </summary>
		private delegate void SetSubProgressTextCallback(string text, int maxValue);
		private delegate void SetSubProgressValueCallback(int value);
		ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		/// Compared with the build number read from the device's update package log; a lower device
		/// value, together with a first number of 2 or less, forces an update install.
		/// </summary>
		private int _EmbeddedUpdatePackageVersion = 1774;
		/// <summary>
		/// Timeout in seconds. It is also used as progressBar2's maximum while waiting for the
		/// device and is inserted into the timeout message.
		/// </summary>
		private int _DeviceWaitTimeout = 120;
		private IContainer components;
		private Button button2;
		private Button button1;
		private ProgressBar progressBar1;
		private TextBox txt_ImportIP;
		private Label lbl_progress;
		private RadioButton btn_USB;
		private RadioButton btn_Custom;
		private ProgressBar progressBar2;
		private Label lbl_SubProgress;
		private ZalnoVio.UIControls.GARRALIA2xxDriverCheckPanel garraLia2xxDriverCheckPanel1;

		public frmExport()
		{
			this.InitializeComponent();
			// Overrides the designer maximum of 20. ExportToGARRALIA340 later sets 50 + 50 per
			// update file during a forced update, and 90 before the data export.
			this.progressBar1.Maximum = 140;
			// The emulator locks the connection controls and assumes the GARRALIA340 type.
			if (BLShared.GARRALIA340Emulator)
			{
				BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA340;
				this.btn_USB.Checked = false;
				this.btn_USB.Enabled = false;
				this.btn_Custom.Checked = true;
				this.btn_Custom.Enabled = false;
				this.txt_ImportIP.Enabled = false;
				this.txt_ImportIP.Text = "GARRALIA340 Emulator";
			}
			else
			{
				// Defaults are USB and the fixed USB address with the text box disabled; a stored
				// connection can override them below.
				this.btn_USB.Checked = true;
				this.txt_ImportIP.Enabled = false;
				this.txt_ImportIP.Text = "192.168.210.1";
				try
				{
					XMLDeviceConnection xMLDeviceConnection = new XMLDeviceConnection();
					bool flag = true;
					string text = string.Empty;
					// LoadGARRALIA340IP fills flag with the stored USB choice and text with the
					// stored address. When it returns false, the defaults above stay.
					if (xMLDeviceConnection.LoadGARRALIA340IP(ref flag, ref text))
					{
						// Checking btn_Custom unchecks btn_USB because both radio buttons share
						// the form as container, so the following test sees the stored custom
						// choice and shows its address.
						this.btn_Custom.Checked = !flag;
						if (!this.btn_USB.Checked)
						{
							this.txt_ImportIP.Enabled = true;
							this.txt_ImportIP.Text = text;
						}
					}
				}
				catch (Exception ex)
				{
					// A failure here is only logged and reported; the form still opens with the
					// USB defaults.
					Log.Instance.LogMsg("frmExport: Error loading default IP from device connectivity file: " + ex.Message, Log.Level.Error);
					MessageBox.Show(this._ResManager.GetString("String35", BLShared.CurrentUICulture));
				}
			}
		}

		private void Export()
		{
			// Only the GARRALIA340, or the emulator, can receive the export; other types only get a
			// message.
			if (BLShared.GARRALIADeviceEmulator || BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
			{
				this.ExportToGARRALIA340();
			}
			else
			{
				// Resource strings hold literal backslash-n sequences, so they are replaced with
				// real newlines before display; the same pattern is used for every message below.
				MessageBox.Show(this._ResManager.GetString("z_msgDeviceNotGARRALIA340", BLShared.CurrentUICulture).Replace("\\n", "\n"), this._ResManager.GetString("z_txtTransferFromPcToDevice", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Returns true when the export may use txt_ImportIP.Text. In USB mode it rewrites the box
		/// to the fixed USB address and skips the checks. In custom mode a bad address shows a
		/// message and returns false.
		/// </summary>
		private bool ValidIPAddress()
		{
			if (this.btn_USB.Checked)
			{
				this.txt_ImportIP.Text = "192.168.210.1";
				return true;
			}
			try
			{
				string[] array = this.txt_ImportIP.Text.Split(new char[]
				{
					'.'
				});
				if (array.Length == 4)
				{
					int num = 1;
					string[] array2 = array;
					for (int i = 0; i < array2.Length; i++)
					{
						string s = array2[i];
						// Each of the four parts must parse as a byte below 255; num is the
						// 1-based position of the rejected part for the message. Empty or
						// non-numeric parts throw FormatException. Parts above 255 throw
						// OverflowException, which is not caught here and reaches the handler in
						// ExportToGARRALIA340.
						if (Convert.ToByte(s) >= 255)
						{
                            string format = this._ResManager.GetString("String36", BLShared.CurrentUICulture);
                            throw new ParseException(string.Format(format, num));
						}
						num++;
					}
				}
				else
				{
					throw new ParseException(this._ResManager.GetString("String37", BLShared.CurrentUICulture));
				}
				return true;
			}
			catch (ParseException ex)
			{
				MessageBox.Show(this._ResManager.GetString("String38", BLShared.CurrentUICulture) + ex.Message, this._ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
			}
			catch (FormatException ex2)
			{
				MessageBox.Show(this._ResManager.GetString("String40", BLShared.CurrentUICulture) + ex2.Message, this._ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				Log.Instance.LogMsg("No correct IP address: " + ex2.Message, Log.Level.Error);
			}
			// Reached only after a ParseException or FormatException has been shown and logged.
			return false;
		}
		
		/// <summary>
		/// Runs the whole export sequence. Early failures return, either closing the form or
		/// leaving it open. Only the completed paths and the emulator path reach the final Close.
		/// Exceptions not handled by an inner step are logged and shown by the outer catch.
		/// </summary>
		private void ExportToGARRALIA340()
		{
			try
			{
				// The emulator flag skips address validation, since no network connection is used.
				if (!BLShared.GARRALIADeviceEmulator && !this.ValidIPAddress())
				{
					return;
				}
				else
				{
					// num and num2 receive the two numbers parsed from the device update package
					// log. They stay 0 when the log is missing or empty, and 0 and 0 meet the
					// forced update condition below.
					int num = 0;
					int num2 = 0;
					// Set when the downloaded device info file cannot be opened. After the process
					// stops, that file is then deleted on the device.
					bool flag = false;
					XMLDevice340Info xMLDevice340Info = new XMLDevice340Info();
					if (!BLShared.GARRALIADeviceEmulator)
					{
						this.p_progress_text = "Checking device";
						this.p_progress_value = 0;
						Log.Instance.LogMsg("Loading device information from device " + this.txt_ImportIP.Text, Log.Level.Verbose);
						try
						{
							// Each remote step builds a TransferForm, queues work, shows it
							// modally and checks p_result. The throw here routes a failed download
							// into the catch below, which reports it and closes the form.
							TransferForm transferForm = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
							transferForm.AddDownloadScpFile(m_MyDocFolder + "\\device.xml", "/var/garralia280info/sdtappInfo.xml");
							transferForm.ShowDialog();
							if (!transferForm.p_result)
							{
								transferForm.ClearFiles();
								throw new Exception("Transfer timeout.");
							}
							transferForm.ClearFiles();
						}
						catch (Exception ex)
						{
							Log.Instance.LogMsg("Error transferring identification file from device at address " + this.txt_ImportIP.Text + " exception: " + ex.Message, Log.Level.Error);
							string @string = this._ResManager.GetString("String43", BLShared.CurrentUICulture).Replace("\\n", "\n");
							string text = this._ResManager.GetString("String42", BLShared.CurrentUICulture).Replace("\\n", "\n");
							MessageBox.Show(@string, text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.Close();
							return;
						}
						try
						{
							// An unreadable device info file does not stop the export: the failure
							// is recorded in flag and LoadDeviceInfo still runs.
							xMLDevice340Info.OpenDocument();
						}
						catch (Exception)
						{
							flag = true;
						}
						xMLDevice340Info.LoadDeviceInfo();
						this.p_progress_text = "Checking device update package";
						this.p_progress_value = 0;
						Log.Instance.LogMsg("Loading device update package information from device " + this.txt_ImportIP.Text, Log.Level.Verbose);
						// A failure in this block is only logged. The export continues with num
						// and num2 at their current values, which are still 0 if the download
						// failed.
						try
						{
							TransferForm transferForm2 = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
							transferForm2.AddDownloadScpFile(m_MyDocFolder + "\\updatePackageVersion.log", "/var/garralia280info/Log/updatePackageVersion.log");
							transferForm2.ShowDialog();
							if (!transferForm2.p_result)
							{
								transferForm2.ClearFiles();
								throw new Exception("Transfer timeout.");
							}
							string text2 = File.ReadAllText(m_MyDocFolder + "\\updatePackageVersion.log");
							if (text2 != string.Empty)
							{
								DeviceBusinessLogic.GetUpdatePackageVersion(text2, ref num, ref num2);
							}
							transferForm2.ClearFiles();
						}
						catch (Exception ex2)
						{
							Log.Instance.LogMsg("Error transferring device update package log file from device at address " + this.txt_ImportIP.Text + " exception: " + ex2.Message, Log.Level.Error);
						}
						Log.Instance.LogMsg("Loaded device parameters " + xMLDevice340Info.ToString(), Log.Level.Verbose);
					}
					else
					{
						// In emulator mode the device info comes from the emulator folder and the
						// update log is not read. The forced update block below is skipped.
						XMLDeviceInfo xMLDeviceInfo = new XMLDeviceInfo(Path.Combine(BLShared.GetDeviceEmulatorPath(), "sdtappInfo.xml"));
						xMLDeviceInfo.OpenDocument();
						xMLDeviceInfo.LoadDeviceInfo();
					}
					this.HideSubProgressbar();
					DeviceBusinessLogic deviceBusinessLogic = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Export, this.txt_ImportIP.Text);
					// Subscribes this form's progress methods to the business logic's delegates,
					// so DeviceBusinessLogic.Export drives both bars.
					deviceBusinessLogic.p_ProgressValueDelegate = (ProgressValueDelegate)Delegate.Combine(deviceBusinessLogic.p_ProgressValueDelegate, new ProgressValueDelegate(this.ProgressValue));
					deviceBusinessLogic.p_ProgressStringDelegate = (ProgressStringDelegate)Delegate.Combine(deviceBusinessLogic.p_ProgressStringDelegate, new ProgressStringDelegate(this.ProgressString));
					deviceBusinessLogic.p_HideSubProgressDelegate = (HideSubProgressDelegate)Delegate.Combine(deviceBusinessLogic.p_HideSubProgressDelegate, new HideSubProgressDelegate(this.HideSubProgressbar));
					deviceBusinessLogic.p_SubProgressStringDelegate = (SubProgressStringDelegate)Delegate.Combine(deviceBusinessLogic.p_SubProgressStringDelegate, new SubProgressStringDelegate(this.SetSubProgressText));
					deviceBusinessLogic.p_SubProgressValueDelegate = (SubProgressValueDelegate)Delegate.Combine(deviceBusinessLogic.p_SubProgressValueDelegate, new SubProgressValueDelegate(this.SetSubProgressValue));
					bool flag2 = false;
					bool flag3 = false;
					if (!BLShared.GARRALIADeviceEmulator)
					{
						string startupPath = Application.StartupPath;
						// Example: device values 2 and 1700 against the embedded 1774 force the
						// update; 3 and 0 do not, because the first number is above 2.
						if (num <= 2 && num2 < this._EmbeddedUpdatePackageVersion)
						{
							this.p_progress_text = "Force device update";
							this.p_progress_value = 0;
							List<FTPFile> list = new List<FTPFile>();
							FTPFile item = new FTPFile(startupPath + "\\Resources\\updatePackage\\", "updatePackage.self");
							list.Add(item);
							// With the single update file this gives 100. ForceDeviceUpdate_340
							// adds 10 after each upload and 10 after each install.
							this.progressBar1.Maximum = 50 + list.Count * 50;
							// ForceDeviceUpdate_340 reports its own failures and returns no
							// result, so flag2 is set and the wait for the device follows even if
							// the install failed.
							this.ForceDeviceUpdate_340(list);
							flag2 = true;
							// If the device does not answer within _DeviceWaitTimeout seconds, the
							// export stops here with the form still open.
							if (!this.GARRALIA340DeviceUdpdateComplete())
							{
								Log.Instance.LogMsg($"GARRALIA340 was not power on after {this._DeviceWaitTimeout} seconds.", Log.Level.Warning);
								string string2 = this._ResManager.GetString("String73", BLShared.CurrentUICulture).Replace("\\n", "\n");
								string string3 = this._ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
								MessageBox.Show(string.Format(string2, this._DeviceWaitTimeout), string3, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
							// Clears the countdown text left by WaitForDeviceCallback and restores
							// the normal label colour.
							this.lbl_SubProgress.ForeColor = SystemColors.ControlText;
							this.m_subProgress_text = string.Empty;
							this.lbl_SubProgress.Text = string.Empty;
						}
					}
					// The data export phase uses a fresh 0 to 90 scale and starts at 10;
					// DeviceBusinessLogic.Export reports further values through ProgressValue.
					this.progressBar1.Maximum = 90;
					this.p_progress_text = this._ResManager.GetString("String41", BLShared.CurrentUICulture);
					this.p_progress_value = 10;
					// If Export returns false, nothing further happens and the form stays open.
					if (deviceBusinessLogic.Export())
					{
						// Closes pooled SQLite connections and runs finalizers so the generated
						// database file is released before it is uploaded or copied.
						System.Data.SQLite.SQLiteConnection.ClearAllPools();
						GC.Collect();
						GC.WaitForPendingFinalizers();
						if (!BLShared.GARRALIADeviceEmulator)
						{
							TransferForm transferForm3 = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
							// The device process is stopped before its database is replaced and
							// restarted after the upload.
							transferForm3.AddSystemCommandScp("/sbin/garralia280stop", false);
							transferForm3.ShowDialog();
							if (!transferForm3.p_result)
							{
								// After a forced update, a failed stop command is reported as a
								// warning that the update was performed; otherwise it is an error.
								// Both paths return with progress reset.
								if (flag2)
								{
									Log.Instance.LogMsg("Update performed, device is probaly shut down.", Log.Level.Error);
									transferForm3.ClearFiles();
									string string4 = this._ResManager.GetString("z_msgUpdatePerformed", BLShared.CurrentUICulture).Replace("\\n", "\n");
									string string5 = this._ResManager.GetString("z_capCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
									MessageBox.Show(string4, string5, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									this.p_progress_text = string.Empty;
									this.p_progress_value = this.progressBar1.Minimum;
									return;
								}
								Log.Instance.LogMsg("Error closing process, aborting update process.", Log.Level.Error);
								transferForm3.ClearFiles();
								string string6 = this._ResManager.GetString("z_msgCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
								string string7 = this._ResManager.GetString("z_capCloseProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
								MessageBox.Show(string6, string7, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								this.p_progress_text = string.Empty;
								this.p_progress_value = this.progressBar1.Minimum;
								return;
							}
							else
							{
								Log.Instance.LogMsg("Stopped process.", Log.Level.Verbose);
								transferForm3.ClearFiles();
								// Removes the device info file that could not be opened earlier.
								if (flag)
								{
									TransferForm transferForm4 = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
									transferForm4.AddSystemCommandScp("rm /var/garralia280info/sdtappInfo.xml", false);
									Log.Instance.LogMsg("remove device xml file on device.", Log.Level.Verbose);
									transferForm4.ShowDialog();
									if (!transferForm4.p_result)
									{
										Log.Instance.LogMsg("Error removing device xml file on device.", Log.Level.Error);
										MessageBox.Show(this._ResManager.GetString("z_msgRemoveDeviceInfoFile", BLShared.CurrentUICulture));
										transferForm4.ClearFiles();
										this.Close();
										return;
									}
									transferForm4.ClearFiles();
								}
								// The device clock is set only when no forced update ran during
								// this export.
								if (!flag2 && !flag3)
								{
									Log.Instance.LogMsg("Creating timeSyncForm.", Log.Level.Verbose);
									TransferForm transferForm5 = new TransferForm(this.txt_ImportIP.Text, false, null, null, null);
									transferForm5.SetTimeDate();
								}
								this.p_progress_text = this._ResManager.GetString("String42", BLShared.CurrentUICulture);
								this.p_progress_value += 10;
								TransferForm transferForm6 = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
								// Uploads the database file built by DeviceBusinessLogic.Export
								// into the device's records folder.
								transferForm6.AddUploadScpFile(deviceBusinessLogic.SQLiteFileName, "/mnt/media/card/records/garralia280.db");
								Log.Instance.LogMsg("Uploading " + deviceBusinessLogic.SQLiteFileName, Log.Level.Verbose);
								transferForm6.ShowDialog();
								if (!transferForm6.p_result)
								{
									Log.Instance.LogMsg("Error transferring database file to device at address " + this.txt_ImportIP.Text, Log.Level.Error);
									MessageBox.Show(this._ResManager.GetString("String43", BLShared.CurrentUICulture));
									transferForm6.ClearFiles();
									this.Close();
									return;
								}
								transferForm6.ClearFiles();
								TransferForm transferForm7 = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
								transferForm7.AddSystemCommandScp("/sbin/garralia280start", false);
								transferForm7.ShowDialog();
								if (!transferForm7.p_result)
								{
									Log.Instance.LogMsg("Error starting process, aborting update process.", Log.Level.Error);
									transferForm7.ClearFiles();
									string string8 = this._ResManager.GetString("z_msgStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
									string string9 = this._ResManager.GetString("z_capStartProcessError", BLShared.CurrentUICulture).Replace("\\n", "\n");
									MessageBox.Show(string8, string9, MessageBoxButtons.OK, MessageBoxIcon.Hand);
									return;
								}
								else
								{
									Log.Instance.LogMsg("Started process.", Log.Level.Verbose);
									transferForm7.ClearFiles();
									// The connection choice is stored only after the process
									// restarts successfully, so the next session starts with the
									// address that worked.
									Log.Instance.LogMsg("Transferring done, storing IP address to XML " + this.txt_ImportIP.Text, Log.Level.Error);
									XMLDeviceConnection xMLDeviceConnection = new XMLDeviceConnection();
									xMLDeviceConnection.StoreGARRALIA340IP(this.btn_USB.Checked, this.txt_ImportIP.Text);
									this.p_progress_text = this._ResManager.GetString("String44", BLShared.CurrentUICulture);
									// Fills the main bar before the cleanup step.
									this.p_progress_value = this.progressBar1.Maximum;
									this.p_progress_text = this._ResManager.GetString("String45", BLShared.CurrentUICulture);
									TransferForm transferForm8 = new TransferForm(this.txt_ImportIP.Text, false, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
									// Deletes recordings on the device card in three commands, one
									// per file pattern, with both case spellings of the REC
									// extension.
									transferForm8.AddSystemCommandScp("rm -rf /mnt/media/card/records/*.wav", false);
									transferForm8.AddSystemCommandScp("rm -rf /mnt/media/card/records/*.REC", false);
									transferForm8.AddSystemCommandScp("rm -rf /mnt/media/card/records/*.rec", false);
									Log.Instance.LogMsg("Cleaned up wave files.", Log.Level.Verbose);
									transferForm8.ShowDialog();
									if (!transferForm8.p_result)
									{
										Log.Instance.LogMsg("Error cleaning wav files. & rec files.", Log.Level.Error);
										MessageBox.Show(this._ResManager.GetString("z_msgCleaningwavError", BLShared.CurrentUICulture));
										transferForm8.ClearFiles();
										this.Close();
										return;
									}
									transferForm8.ClearFiles();
									this.p_progress_text = this._ResManager.GetString("String46", BLShared.CurrentUICulture);
									// The success message includes the statistics collected by
									// DeviceBusinessLogic.
									MessageBox.Show(this._ResManager.GetString("String47", BLShared.CurrentUICulture).Replace("\\n", "\n") + deviceBusinessLogic.Statistics, this._ResManager.GetString("String48", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
						}
						else
						{
							// The emulator gets the database by overwriting the copy in its
							// folder, and every file in its records folder is deleted.
							File.Copy(deviceBusinessLogic.SQLiteFileName, BLShared.GetDeviceEmulatorPath() + "\\garralia280.db", true);
							DirectoryInfo directoryInfo = new DirectoryInfo(BLShared.GetDeviceEmulatorPath() + "\\records");
							FileInfo[] files = directoryInfo.GetFiles();
							foreach (FileInfo file in files)
							{
								file.Delete();
							}
						}
						// Reached after a completed device sequence or the emulator copy.
						this.Close();
					}
					return;
				}
			}
			catch (Exception ex3)
			{
				// Catches anything the inner steps did not handle, including an OverflowException
				// from ValidIPAddress for an address part above 255. The form stays open.
				Log.Instance.LogMsg("Upload error: " + ex3.Message, Log.Level.Error);
				MessageBox.Show(ex3.Message);
			}
			
		}

		/// <summary>
		/// Installs each update file by uploading it to the device's home folder, then running
		/// chmod on it and executing it, all through one reused TransferForm. A failed step shows a
		/// message and returns without telling the caller. Exceptions are shown and logged, and
		/// queued files are cleared.
		/// </summary>
		private void ForceDeviceUpdate_340(List<FTPFile> tarImagesList)
		{
			TransferForm transferForm = null;
			try
			{
				transferForm = new TransferForm(this.txt_ImportIP.Text, true, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));
				// An empty list skips the loop and still reports the update as completed.
				if (tarImagesList.Count > 0)
				{
					for (int i = 0; i < tarImagesList.Count; i++)
					{
						string text = tarImagesList[i].p_fileName;
						string text2 = tarImagesList[i].p_filePath;
						Log.Instance.LogMsg($"Updating archive {text}", Log.Level.Verbose);
						this.p_subProgress_text = string.Format("Uploading archive {0}", text);
						// The sub progress text set just above is used as the label when the
						// transfer start callback fires.
						transferForm.AddUploadScpFile(text2 + text, "/home/" + text);
						transferForm.ShowDialog();
						if (!transferForm.p_result)
						{
							Log.Instance.LogMsg($"Error uploading archive {text}", Log.Level.Error);
							transferForm.ClearFiles();
							string @string = this._ResManager.GetString("String66", BLShared.CurrentUICulture).Replace("\\n", "\n");
							string string2 = this._ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
							MessageBox.Show(@string, string2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						else
						{
							Log.Instance.LogMsg($"Uploaded archive {text}.", Log.Level.Verbose);
							transferForm.ClearFiles();
							// Each successful upload and each successful install add 10 to the
							// main bar.
							this.p_progress_value += 10;
							Log.Instance.LogMsg($"Installing archive {text}", Log.Level.Verbose);
							this.p_subProgress_text = $"Installing archive {text}";
							transferForm.AddSystemCommandScp("chmod 777 /home/" + text, false);
							transferForm.AddSystemCommandScp("/home/" + text, false);
							transferForm.ShowDialog();
							if (!transferForm.p_result)
							{
								Log.Instance.LogMsg($"Error installing archive {text}", Log.Level.Error);
								transferForm.ClearFiles();
								string string3 = this._ResManager.GetString("String67", BLShared.CurrentUICulture).Replace("\\n", "\n");
								string string4 = this._ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
								MessageBox.Show(string3, string4, MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
							Log.Instance.LogMsg($"{text} installed.", Log.Level.Verbose);
							transferForm.ClearFiles();
							this.p_progress_value += 10;
						}
					}
				}
				this.p_subProgress_text = "Update completed.";
				Log.Instance.LogMsg("Update completed.", Log.Level.Verbose);
			}
			catch (Exception ex)
			{
				this.p_subProgress_text = "Error during the update process.";
				Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);
				if (transferForm != null)
				{
					transferForm.ClearFiles();
				}
				MessageBox.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Waits ms milliseconds in a loop that keeps pumping window messages, so the form stays
		/// responsive; the loop runs continuously for the whole wait.
		/// </summary>
		private void WaitFor(int ms)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			while (stopwatch.ElapsedMilliseconds < (long)ms)
			{
				Application.DoEvents();
			}
			stopwatch.Stop();
		}
		
		/// <summary>
		/// Returns true once Device.Update.DeviceConnection.WaitForDevice reports the device
		/// reachable again at the current address within _DeviceWaitTimeout seconds. The finally
		/// block clears both static callbacks, so later waits do not call into this form.
		/// </summary>
		private bool GARRALIA340DeviceUdpdateComplete()
		{
			// Sets progressBar2 to a 0 to timeout scale that WaitForDeviceCallback updates.
			this.progressBar2.Maximum = this._DeviceWaitTimeout;
			this.progressBar2.Value = 1;
			try
			{
				Device.Update.DeviceConnection.WaitCallback = new Device.Update.DeviceConnection.DeviceWaitCallback(this.WaitForDeviceCallback);
				Device.Update.DeviceConnection.WaitMainCallback = new Device.Update.DeviceConnection.DeviceMainWaitCallback(this.WaitForDeviceMainCallback);
				// Half a second of pumped waiting before polling the device.
				this.WaitFor(500);
				if (!Device.Update.DeviceConnection.WaitForDevice(this._DeviceWaitTimeout, this.txt_ImportIP.Text, "sdtrnd"))
				{
					return false;
				}
			}
			finally
			{
				Device.Update.DeviceConnection.WaitCallback = null;
				Device.Update.DeviceConnection.WaitMainCallback = null;
			}
			return true;
		}
		
		/// <summary>
		/// Called by DeviceConnection with a seconds count. It shows the count in the sub progress
		/// label, marshalling to the UI thread when needed, and sets progressBar2 to timeout minus
		/// second.
		/// </summary>
		private void WaitForDeviceCallback(int second)
		{
			if (this.lbl_SubProgress.InvokeRequired)
			{
				this.lbl_SubProgress.BeginInvoke(new MethodInvoker(delegate()
				{
					this.lbl_SubProgress.Text = string.Format(this._ResManager.GetString("String72", BLShared.CurrentUICulture).Replace("\\n", "\n"), second);
                    lbl_SubProgress.Refresh();
				}));
			}
			else
			{
				this.lbl_SubProgress.Text = string.Format(this._ResManager.GetString("String72", BLShared.CurrentUICulture).Replace("\\n", "\n"), second);
                lbl_SubProgress.Refresh();
            }
			// Example: with a timeout of 120 and second 30, the bar shows 90. A count above 120
			// would give a negative value, so the bar is left unchanged.
			if (this._DeviceWaitTimeout - second >= 0)
			{
				this.SetSubProgressValue(this._DeviceWaitTimeout - second);
			}
		}

		/// <summary>
		/// Pumps messages while DeviceConnection waits, so the form keeps repainting.
		/// </summary>
		private void WaitForDeviceMainCallback()
		{
			Application.DoEvents();
		}
		
		/// <summary>
		/// Outside emulator mode, the driver panel's last response must show a connected device.
		/// The device is classified in the order 340, 270 mk2, 270 mk1, and an unknown type stops
		/// the action. The user then confirms before Export runs.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (!BLShared.GARRALIADeviceEmulator)
			{
				ConnectionCheckResponse getConnectionCheckResponse = this.garraLia2xxDriverCheckPanel1.GetConnectionCheckResponse;
				if (getConnectionCheckResponse != null && getConnectionCheckResponse.ConnectionStatus == ConnectionStatus.Connected)
				{
					// BLShared.DeviceTypeConnected is shared state that Export reads to decide
					// whether this device can receive the data.
					if (getConnectionCheckResponse.IsGARRALIA340DeviceConnected())
					{
						BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA340;
					}
					else if (getConnectionCheckResponse.IsGARRALIA270MK2DeviceConnected())
					{
						BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk2;
					}
					else if (getConnectionCheckResponse.IsGARRALIA270MK1DeviceConnected())
					{
						BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk1;
					}
					else
					{
						BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
						MessageBox.Show("Unknown device");
						return;
					}
				}
				else if (!BLShared.GARRALIADeviceEmulator)
				{
					MessageBox.Show("Device not connected");
					return;
				}
			}
			if (MessageBox.Show(this._ResManager.GetString("z_msgTransferFromPcToDevice", BLShared.CurrentUICulture).Replace("\\n", "\n"), this._ResManager.GetString("z_txtTransferFromPcToDevice", BLShared.CurrentUICulture), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				this.Export();
			}
		}

		/// <summary>
		/// Closes the form without exporting.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Clears the designer texts of both progress labels when the form first loads.
		/// </summary>
		private void OnLoad_frmExport(object sender, EventArgs e)
		{
			this.lbl_progress.Text = string.Empty;
			this.lbl_SubProgress.Text = string.Empty;
		}
		
		/// <summary>
		/// Target of DeviceBusinessLogic's progress value delegate; it goes through the clamping
		/// setter.
		/// </summary>
		public void ProgressValue(int value)
		{
			this.p_progress_value = value;
		}

		public void ProgressString(string value)
		{
			this.p_progress_text = value;
		}
		
		/// <summary>
		/// The setter clamps values above progressBar1.Maximum and logs a warning. Example: maximum
		/// 90 and value 100 log a warning and show 90.
		/// </summary>
		public int p_progress_value
		{
			get
			{
				return this.m_progress_value;
			}
			set
			{
				this.m_progress_value = value;
				if (this.m_progress_value > this.progressBar1.Maximum)
				{
					Log.Instance.LogMsg("Progress bar going higher than maximum: " + this.m_progress_value.ToString() + " > " + this.progressBar1.Maximum.ToString(), Log.Level.Warning);
					this.m_progress_value = this.progressBar1.Maximum;
				}
				this.progressBar1.Value = this.m_progress_value;
			}
		}
		
		/// <summary>
		/// The setter updates the label and pumps messages, so the text appears while the UI thread
		/// is busy with the export.
		/// </summary>
		public string p_progress_text
		{
			get
			{
				return this.m_progress_text;
			}
			set
			{
				this.m_progress_text = value;
				this.lbl_progress.Text = value;
				Application.DoEvents();
			}
		}
		
		/// <summary>
		/// Holds the label text that sshCp_OnTransferStart passes to SetSubProgressText when a
		/// transfer begins.
		/// </summary>
		public string p_subProgress_text
		{
			get
			{
				return this.m_subProgress_text;
			}
			set
			{
				this.m_subProgress_text = value;
				this.lbl_SubProgress.Text = value;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Transfer start: makes the sub bar visible with the current sub text and uses the file's
		/// total bytes as its maximum.
		/// </summary>
		public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
		{
			this.SetSubProgressText(this.p_subProgress_text, totalBytes);
		}
		
		/// <summary>
		/// Progress and end callbacks both set the sub bar to the bytes transferred so far.
		/// </summary>
		public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
		{
			this.SetSubProgressValue(transferredBytes);
		}
		
		public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
		{
			this.SetSubProgressValue(transferredBytes);
		}
		
		/// <summary>
		/// Marshals synchronously to the UI thread when needed, then shows the sub label and bar,
		/// sets the text and uses maxvalue as the bar's maximum.
		/// </summary>
		public void SetSubProgressText(string text, int maxvalue)
		{
			if (this.progressBar2.InvokeRequired)
			{
				SetSubProgressTextCallback method = new SetSubProgressTextCallback(this.SetSubProgressText);
				this.progressBar2.Invoke(method, new object[]{text, maxvalue});
				return;
			}
			if (this.lbl_SubProgress.InvokeRequired)
			{
				SetSubProgressTextCallback method2 = new SetSubProgressTextCallback(this.SetSubProgressText);
				this.lbl_SubProgress.Invoke(method2, new object[]{text, maxvalue});
				return;
			}
			this.lbl_SubProgress.Visible = true;
			this.progressBar2.Visible = true;
			Application.DoEvents();
			this.lbl_SubProgress.Text = text;
			this.progressBar2.Maximum = maxvalue;
			Application.DoEvents();
		}
		
		/// <summary>
		/// Values above progressBar2.Maximum are ignored; otherwise the value is set, on the UI
		/// thread if needed.
		/// </summary>
		public void SetSubProgressValue(int value)
		{
			if (value <= this.progressBar2.Maximum)
			{
				if (this.progressBar2.InvokeRequired)
				{
					SetSubProgressValueCallback method = new SetSubProgressValueCallback(this.SetSubProgressValue);
					this.progressBar2.Invoke(method, new object[]{value});
					return;
				}
				this.progressBar2.Value = value;
			}
		}
		
		/// <summary>
		/// Clears the sub label and resets the sub bar to 0; visibility is left unchanged.
		/// </summary>
		public void HideSubProgressbar()
		{
			this.lbl_SubProgress.Text = "";
			this.progressBar2.Value = 0;
			Application.DoEvents();
		}
		
		/// <summary>
		/// KeyPreview is enabled in InitializeComponent, so the form sees these keys first: Escape
		/// closes it and Enter acts like the export button. Exceptions are rethrown as
		/// GARRALIAException.
		/// </summary>
		private void frmExport_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					this.Close();
				}
				else if (e.KeyCode == Keys.Return)
				{
					this.button1_Click(this.button1, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "frmExport", "frmExport_KeyDown(object sender, KeyEventArgs e)");
			}
		}
		
		/// <summary>
		/// The address box is editable only while the custom option is checked.
		/// </summary>
		private void btn_Custom_CheckedChanged(object sender, EventArgs e)
		{
			if (this.btn_Custom.Checked)
			{
				this.txt_ImportIP.Enabled = true;
			}
			else
			{
				this.txt_ImportIP.Enabled = false;
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout. Both progress bars start with a maximum of 20, which the constructor
		/// and export steps override for progressBar1. The form has a fixed border with no minimize
		/// or maximize buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraWave_Suite.Device.frmExport));
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.txt_ImportIP = new System.Windows.Forms.TextBox();
			this.lbl_progress = new System.Windows.Forms.Label();
			this.btn_USB = new System.Windows.Forms.RadioButton();
			this.btn_Custom = new System.Windows.Forms.RadioButton();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.lbl_SubProgress = new System.Windows.Forms.Label();
			this.garraLia2xxDriverCheckPanel1 = new ZalnoVio.UIControls.GARRALIA2xxDriverCheckPanel();
			this.SuspendLayout();
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Maximum = 20;
			this.progressBar1.Name = "progressBar1";
			// 
			// txt_ImportIP
			// 
			resources.ApplyResources(this.txt_ImportIP, "txt_ImportIP");
			this.txt_ImportIP.Name = "txt_ImportIP";
			// 
			// lbl_progress
			// 
			resources.ApplyResources(this.lbl_progress, "lbl_progress");
			this.lbl_progress.Name = "lbl_progress";
			// 
			// btn_USB
			// 
			resources.ApplyResources(this.btn_USB, "btn_USB");
			this.btn_USB.Checked = true;
			this.btn_USB.Name = "btn_USB";
			this.btn_USB.TabStop = true;
			this.btn_USB.UseVisualStyleBackColor = true;
			// 
			// btn_Custom
			// 
			resources.ApplyResources(this.btn_Custom, "btn_Custom");
			this.btn_Custom.Name = "btn_Custom";
			this.btn_Custom.UseVisualStyleBackColor = true;
			this.btn_Custom.CheckedChanged += new System.EventHandler(this.btn_Custom_CheckedChanged);
			// 
			// progressBar2
			// 
			resources.ApplyResources(this.progressBar2, "progressBar2");
			this.progressBar2.Maximum = 20;
			this.progressBar2.Name = "progressBar2";
			// 
			// lbl_SubProgress
			// 
			resources.ApplyResources(this.lbl_SubProgress, "lbl_SubProgress");
			this.lbl_SubProgress.Name = "lbl_SubProgress";
			// 
			// garraLia2xxDriverCheckPanel1
			// 
			resources.ApplyResources(this.garraLia2xxDriverCheckPanel1, "garraLia2xxDriverCheckPanel1");
			this.garraLia2xxDriverCheckPanel1.BackColor = System.Drawing.Color.White;
			this.garraLia2xxDriverCheckPanel1.Name = "garraLia2xxDriverCheckPanel1";
			// 
			// frmExport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.garraLia2xxDriverCheckPanel1);
			this.Controls.Add(this.lbl_SubProgress);
			this.Controls.Add(this.progressBar2);
			this.Controls.Add(this.btn_Custom);
			this.Controls.Add(this.btn_USB);
			this.Controls.Add(this.lbl_progress);
			this.Controls.Add(this.txt_ImportIP);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExport";
			this.Load += new System.EventHandler(this.OnLoad_frmExport);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExport_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
