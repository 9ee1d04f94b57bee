/*
 * Runs a dialog that fetches a device's identification file and configuration database, either
 * through TransferForm or by copying them from an emulator folder, and then imports that database.
 * The download button or Enter calls Import. Import runs CheckDevice to identify the device
 * through the driver check panel and validate the address, then GetDeviceInfo, then
 * GetDeviceDatabase, and finally DeviceBusinessLogic.Import. Progress comes back through delegates
 * and transfer callbacks into two bars: progressBar1 shows overall steps and progressBar2 shows
 * bytes of the current file. The USB or custom address choice is stored once both files have
 * arrived, and the constructor reloads it the next time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Net.Sockets;

using ZalnoVio.UIControls;
using ZalnoVio.Classes;
using ZalnoVio.Enums;

using ZalnoVio;

using UltraWave_Suite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Exceptions;

using FSM.DotNetSSH;


namespace UltraWave_Suite.Device
{
	public class frmImport : System.Windows.Forms.Form
	{
		/// <summary>
		/// Backing values for the p_progress_text, p_subProgress_text and p_progress_value
		/// properties, whose setters also write them into lbl_progress, lbl_SubProgress and
		/// progressBar1.
		/// </summary>
		private string m_progress_text;
		private string m_subProgress_text;
		private int m_progress_value;
		/// <summary>
		/// Stays at its default value unless DeviceBusinessLogic.Import returns true, in which case
		/// Import sets it to Completted.
		/// </summary>
		private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btn_Download;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox txt_ImportIP;
		private System.Windows.Forms.Label lbl_progress;
		private System.Windows.Forms.RadioButton btn_USB;
		private System.Windows.Forms.RadioButton btn_Custom;
		private System.Windows.Forms.Label lbl_SubProgress;
		private System.Windows.Forms.ProgressBar progressBar2;
		private ZalnoVio.UIControls.GARRALIA2xxDriverCheckPanel garraLia2xxDriverCheckPanel1;

		/// <summary>
		/// Local folder into which device.xml is written from the device or the emulator.
		/// </summary>
		private string m_MyDocFolder = BLShared.GetUASFolder();

		/// <summary>
		/// Looks up the localized message texts (String35, String43 and so on) for
		/// BLShared.CurrentUICulture from the DeviceStrings resources.
		/// </summary>
		private System.Resources.ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings", Assembly.GetExecutingAssembly());

		#region " Windows Form Designer generated code "

		/// <summary>
		/// In emulator mode the connection controls are locked and the shared device type is set to
		/// GARRALIA340. Otherwise USB with its fixed address is the default, and the last stored
		/// choice replaces it if it loads.
		/// </summary>
		public frmImport()
		{
			InitializeComponent();

			if (BLShared.GARRALIA340Emulator)
			{
				// Emulator so force Ethernet connection, no option for USB over cable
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
				//default value
				btn_USB.Checked = true;
				txt_ImportIP.Enabled = false;
				txt_ImportIP.Text = "192.168.210.1";

				// override with last know IP address
				try
				{
					XMLDeviceConnection xmlDevice = new XMLDeviceConnection();

					bool _UsbChecked = true;
					string _IP = string.Empty;

					if (xmlDevice.LoadGARRALIA340IP(ref _UsbChecked, ref _IP))
					{
						// Checking btn_Custom unchecks btn_USB because both radio buttons sit in
						// the form's own control collection, so the test below sees the loaded
						// choice. For example, a stored custom address leaves btn_USB unchecked
						// and puts that address into the enabled text box.
						btn_Custom.Checked = !_UsbChecked;
						if (!btn_USB.Checked) // not checked so custom IP
						{
							this.txt_ImportIP.Enabled = true;
							this.txt_ImportIP.Text = _IP;
						}
					}
				}
				catch (Exception _Ex)
				{
					// A failed load is logged and reported, but the form still opens with the USB
					// defaults set above.
					Log.Instance.LogMsg("frmImport: Error loading default IP from device connectivity file: " + _Ex.Message, Log.Level.Error);
					MessageBox.Show(_ResManager.GetString("String35", BLShared.CurrentUICulture));
				}
			} // if (BLShared.GARRALIA340Emulator)
		}

		/// <summary>
		/// Exposes _CurrentStatus, which reads Completted only after a successful
		/// DeviceBusinessLogic.Import.
		/// </summary>
		public UltraWave_Suite.Base_Classes.BLShared.UIStatus CurrentStatus
		{
			get { return _CurrentStatus; }
		}

		/// <summary>
		/// Returns true only when the device may be read. In GARRALIADeviceEmulator mode it sets
		/// the type to GARRALIA340 and skips every check. Otherwise it classifies the panel's
		/// connection response, rejects anything but a GARRALIA340, and then validates the custom
		/// address or sets the USB one. Every false return has already shown its own message.
		/// </summary>
		private bool CheckDevice()
		{
			if (BLShared.GARRALIADeviceEmulator)
				BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA340;
			else
			{
				// A null response and any status other than Connected are both treated as no
				// device.
				ConnectionCheckResponse _ConnectionCheckResponse = this.garraLia2xxDriverCheckPanel1.GetConnectionCheckResponse;
				if (_ConnectionCheckResponse != null)
				{
					if (_ConnectionCheckResponse.ConnectionStatus == ConnectionStatus.Connected)
					{
						// The MK2 test runs before MK1, so a response matching both is classified
						// as MK2.
						if (_ConnectionCheckResponse.IsGARRALIA270MK2DeviceConnected())
							BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk2;
						else if (_ConnectionCheckResponse.IsGARRALIA270MK1DeviceConnected())
							BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk1;
						else if (_ConnectionCheckResponse.IsGARRALIA340DeviceConnected())
							BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA340;
						else
						{
							BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
							MessageBox.Show("Unknown device");
							return false;
						}
					}
					else
					{
						MessageBox.Show("Device not connected");
						return false;
					}
				}
				else
				{
					MessageBox.Show("Device not connected");
					return false;
				}

				// Only an GARRALIA340 gets past this point, so the address check below runs only for
				// that device type.
				if (BLShared.DeviceTypeConnected != BLShared.DeviceType.GARRALIA340)
				{
					MessageBox.Show(_ResManager.GetString("z_msgDeviceNotGARRALIA340", BLShared.CurrentUICulture).Replace("\\n", "\n"),
						_ResManager.GetString("z_txtTransferFromPcToDevice", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
				}

				// USB always uses the fixed address, overwriting whatever the text box held.
				if (btn_USB.Checked == true)
					this.txt_ImportIP.Text = "192.168.210.1";
				else
				{
					//check IP adress
					try
					{
						string[] _allDigits = txt_ImportIP.Text.Split('.');
						if (_allDigits.Length == 4)
						{
							// 1-based part number that is formatted into the String36 message.
							int i = 1;
							foreach (string _strDigit in _allDigits)
							{
								if (Convert.ToByte(_strDigit) >= 255)
								{
									throw new ParseException(string.Format(_ResManager.GetString("String36", BLShared.CurrentUICulture), i));
								}
								i++;
							}
						}
						else
						{
							throw new ParseException(_ResManager.GetString("String37", BLShared.CurrentUICulture));
						}
					}
					catch (ParseException _parseExc)
					{
						MessageBox.Show(_ResManager.GetString("String38", BLShared.CurrentUICulture) + _parseExc.Message,
							_ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Log.Instance.LogMsg("No correct IP address: " + _parseExc.Message, Log.Level.Error);
						return false;
					}
					catch (FormatException _formatExc)
					{
						// Non-numeric parts and values outside 0-255 both reach the user as
						// String40 followed by the framework's exception message.
						MessageBox.Show(_ResManager.GetString("String40", BLShared.CurrentUICulture) + _formatExc.Message,
							_ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Log.Instance.LogMsg("No correct IP address: " + _formatExc.Message, Log.Level.Error);
						return false;
					}
					catch (OverflowException _overflowExc)
					{
						MessageBox.Show(_ResManager.GetString("String40", BLShared.CurrentUICulture) + _overflowExc.Message,
							_ResManager.GetString("String39", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						Log.Instance.LogMsg("No correct IP address: " + _overflowExc.Message, Log.Level.Error);
						return false;
					}
					//end check IP-adress
				}
			} // if (BLShared.GARRALIADeviceEmulator)
			return true;
		}

		/// <summary>
		/// Runs the whole import on the UI thread; the p_ setters and progress callbacks call
		/// Application.DoEvents so the labels repaint during transfers and the import. Most failure
		/// paths close the form, but a failed CheckDevice returns with the form open so the user
		/// can change the address or connection. A SocketException escaping any step is swallowed
		/// without a message and also leaves the form open.
		/// </summary>
		private void Import()
		{
			try
			{
				if (!CheckDevice())
					return;
				else
				{
					DeviceBusinessLogic _DeviceManager = null;

					this.p_progress_text = _ResManager.GetString("String49", BLShared.CurrentUICulture);
					// progressBar1 still has its designer Maximum of 20 here and is resized only
					// just before DeviceBusinessLogic.Import runs.
					this.p_progress_value = 0;
					
					Log.Instance.LogMsg("Loading device information from from device " + txt_ImportIP.Text, Log.Level.Verbose);

					// First get the device info from the device
					try
					{
						// Any exception from the identification transfer ends the import here,
						// including the timeout GetDeviceInfo throws when TransferForm reports
						// failure.
						GetDeviceInfo();
					}
					catch (Exception _ExConnect)
					{
						Log.Instance.LogMsg("Error transferring identification file from device at address " + txt_ImportIP.Text + " exception: " + _ExConnect.Message, Log.Level.Error);
						string _MsgError = _ResManager.GetString("String43", BLShared.CurrentUICulture).Replace("\\n", "\n");
						string _MsgCaption = _ResManager.GetString("String42", BLShared.CurrentUICulture).Replace("\\n", "\n");
						MessageBox.Show(_MsgError, _MsgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.Close();
						return;
					}

					// Now get the database file from the device
					XMLDeviceInfo xmlInfoFile = new XMLDeviceInfo();
					xmlInfoFile.OpenDocument();
					// The device info is loaded only after the identification transfer and is used
					// here only for the log line.
					xmlInfoFile.LoadDeviceInfo();

					Log.Instance.LogMsg("Loaded device parameters " + xmlInfoFile.ToString(), Log.Level.Verbose);

					// The address comes from the text box, which CheckDevice has already validated
					// or set to the USB address.
					_DeviceManager = new DeviceBusinessLogic(DeviceBusinessLogic.Modes.Import, txt_ImportIP.Text);
					
					// Overall value and text from the manager go to progressBar1 and lbl_progress,
					// and sub-progress goes to progressBar2 and lbl_SubProgress; these must be
					// wired before Import runs.
					_DeviceManager.p_ProgressValueDelegate += new ProgressValueDelegate(this.ProgressValue);
					_DeviceManager.p_ProgressStringDelegate += new ProgressStringDelegate(this.ProgressString);

					_DeviceManager.p_HideSubProgressDelegate += new HideSubProgressDelegate(this.HideSubProgressbar);
					_DeviceManager.p_SubProgressStringDelegate += new SubProgressStringDelegate(this.SetSubProgressText);
					_DeviceManager.p_SubProgressValueDelegate += new SubProgressValueDelegate(this.SetSubProgressValue);

					try
					{
						if (!GetDeviceDatabase(_DeviceManager))
						{
							Log.Instance.LogMsg("Error transferring database file from device at address " + txt_ImportIP.Text, Log.Level.Error);
							MessageBox.Show(_ResManager.GetString("String43", BLShared.CurrentUICulture));
							this.Close();
							return;
						}
					}
					catch (Exception _ExConnect)
					{
						Log.Instance.LogMsg("Error transferring database file from device at address " + txt_ImportIP.Text + " exception: " + _ExConnect.Message, Log.Level.Error);
						MessageBox.Show(_ResManager.GetString("String43", BLShared.CurrentUICulture));
						this.Close();
						return;
					}

					// We have the config db, so import from it

					this.p_progress_text = _ResManager.GetString("String50", BLShared.CurrentUICulture);

					// Sizing the bar from the manager keeps ProgressValue updates in range;
					// anything beyond the maximum is still clamped by p_progress_value.
					this.progressBar1.Maximum = _DeviceManager.GetProgressbarMax();
		
					// A false result shows no message and leaves _CurrentStatus unchanged, but the
					// address is still stored and the form still closes.
					if (_DeviceManager.Import())
					{
						if (!_DeviceManager.ErrorsWarningsOccured)
						{
							// Statistics is appended to the success text String51; when
							// ErrorsWarningsOccured, String61 and the hint String62 surround it
							// instead.
							MessageBox.Show(_ResManager.GetString("String51", BLShared.CurrentUICulture).Replace("\\n", "\n") + _DeviceManager.Statistics, _ResManager.GetString("String48", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show(
								_ResManager.GetString("String61", BLShared.CurrentUICulture).Replace("\\n", "\n") + _DeviceManager.Statistics + "\n\n" +
								_ResManager.GetString("String62", BLShared.CurrentUICulture).Replace("\\n", "\n"),
								_ResManager.GetString("String48", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

						this._CurrentStatus = BLShared.UIStatus.Completted;
					}

					//saving ip-address
					UltraWave_Suite.Base_Classes.XML.XMLDeviceConnection garraliaXML = new UltraWave_Suite.Base_Classes.XML.XMLDeviceConnection();
					// Reached only after both transfers succeeded, so the next construction of
					// this form preselects the same USB or custom choice.
					garraliaXML.StoreGARRALIA340IP(this.btn_USB.Checked, this.txt_ImportIP.Text);

					//Export complete
					this.p_progress_text = _ResManager.GetString("String52", BLShared.CurrentUICulture);
					this.Close();
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				//connecting error to device, already handled
			}
			catch (Exception _ImportEx)
			{
				//Undhandled error on import
				Log.Instance.LogMsg("Unhanled download error: " + _ImportEx.Message, Log.Level.Error);
				MessageBox.Show(_ResManager.GetString("String53", BLShared.CurrentUICulture).Replace("\\n", "\n") + _ImportEx.Message, _ResManager.GetString("String54", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
		}

		/// <summary>
		/// Fetches the identification file into device.xml in m_MyDocFolder, overwriting any
		/// earlier copy. With the GARRALIA340Emulator flag it copies from the emulator folder;
		/// otherwise it uses a TransferForm dialog whose start, progress and end callbacks drive
		/// progressBar2. The remote path depends on the device type CheckDevice set, and a failed
		/// transfer throws so Import can report it.
		/// </summary>
		private void GetDeviceInfo()
		{
			if (BLShared.GARRALIA340Emulator)
			{
				System.IO.File.Copy(BLShared.GetDeviceEmulatorPath() + "\\sdtappInfo.xml", this.m_MyDocFolder + "\\" + "device.xml", true);
			}
			else
			{
				string _remote;
				TransferForm _Form = new TransferForm(this.txt_ImportIP.Text, true, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));

				if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1 || BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
				{
					_remote = "/var/lock/garralia270appInfo.xml";
				}
				else
				{
					_remote = "/var/garralia280info/sdtappInfo.xml";
				}

				_Form.AddDownloadScpFile(this.m_MyDocFolder + "\\" + "device.xml", _remote);
				_Form.ShowDialog();

				// ClearFiles is called on both the failure and the success path.
				if (!_Form.p_result)
				{
					//CommError
					_Form.ClearFiles();
					throw new Exception("Transfer timeout.");
				}
				_Form.ClearFiles();
			}
		}

		/// <summary>
		/// Copies the database to the manager's SQLiteFileName, overwriting it, either from the
		/// emulator folder or from a fixed path on the device. On a failed transfer it logs, shows
		/// String43 and returns false; exceptions from the copy or the transfer propagate to
		/// Import.
		/// </summary>
		private bool GetDeviceDatabase(DeviceBusinessLogic _DeviceManager)
		{
			if (BLShared.GARRALIA340Emulator)
			{
				System.IO.File.Copy(BLShared.GetDeviceEmulatorPath() + "\\garralia280.db", _DeviceManager.SQLiteFileName, true);
			}
			else
			{
				TransferForm _Form = new TransferForm(this.txt_ImportIP.Text, true, new FileTransferEvent(this.sshCp_OnTransferStart), new FileTransferEvent(this.sshCp_OnTransferProgress), new FileTransferEvent(this.sshCp_OnTransferEnd));

				// Set before the dialog opens because sshCp_OnTransferStart reuses this text when
				// it sizes progressBar2.
				this.p_subProgress_text = _ResManager.GetString("z_txtDownloadDB", BLShared.CurrentUICulture);
				_Form.AddDownloadScpFile(_DeviceManager.SQLiteFileName, "/mnt/media/card/records/garralia280.db");
				_Form.ShowDialog();
				_Form.ClearFiles();

				if (!_Form.p_result)
				{
					Log.Instance.LogMsg("Error transferring database file from device at address " + txt_ImportIP.Text, Log.Level.Error);
					MessageBox.Show(_ResManager.GetString("String43", BLShared.CurrentUICulture));
					return false;
				}
			}
			return true;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Import();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmImport_OnLoad(object sender, System.EventArgs e)
		{
			// Both progress labels start empty, whatever text the resources applied.
			this.lbl_progress.Text = string.Empty;
			this.lbl_SubProgress.Text = string.Empty;
		}

		public void ImportComplete(List<string> CategoryIDs)
		{
		}

		public void ProgressValue(int value)
		{
			// Routed through p_progress_value so the manager's reports are clamped to the bar's
			// maximum.
			this.p_progress_value = value;
		}

		public void ProgressString(string value)
		{
			this.p_progress_text = value;
		}

		public int p_progress_value
		{
			get
			{
				return this.m_progress_value;
			}
			set
			{
				// Values above progressBar1.Maximum are clamped with a warning, and the field
				// keeps the clamped value; for example, 25 with a maximum of 20 logs a warning and
				// shows 20.
				this.m_progress_value = value;

				if (m_progress_value > this.progressBar1.Maximum)
				{
					Log.Instance.LogMsg("Progress bar going higher than maximum: " + m_progress_value.ToString() + " > " + this.progressBar1.Maximum.ToString(), Log.Level.Warning);
					m_progress_value = this.progressBar1.Maximum;
				}

				this.progressBar1.Value = this.m_progress_value;
			}
		}

		public string p_progress_text
		{
			get
			{
				return this.m_progress_text;
			}
			set
			{
				// DoEvents lets the label repaint while long work runs on the UI thread; pending
				// clicks and keys are processed at that point too.
				this.m_progress_text = value;
				this.lbl_progress.Text = value;
				System.Windows.Forms.Application.DoEvents();
			}
		}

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
				System.Windows.Forms.Application.DoEvents();
			}
		}

		#region Callback functions

		public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
		{
			// Sizes progressBar2 to the file's total bytes while keeping the current sub-progress
			// text.
			SetSubProgressText(this.p_subProgress_text, totalBytes);
		}

		public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
		{
			// Shows the bytes transferred so far; SetSubProgressValue drops any value above the
			// file size.
			SetSubProgressValue(transferredBytes);
		}

		public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
		{
			SetSubProgressValue(transferredBytes);
		}

		#endregion

		private delegate void SetSubProgressTextCallback(string text, int maxValue);
		/// <summary>
		/// When called from another thread it re-enters itself on the UI thread through Invoke, and
		/// both InvokeRequired branches do the same. On the UI thread it shows both sub-progress
		/// controls and sets the text and the bar's maximum.
		/// </summary>
		public void SetSubProgressText(string text, int maxvalue)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (this.progressBar2.InvokeRequired)
			{
				SetSubProgressTextCallback cb = new SetSubProgressTextCallback(this.SetSubProgressText);

				Invoke(cb, new object[] { text, maxvalue });
			}
			else
			{
				if (this.lbl_SubProgress.InvokeRequired)
				{
					SetSubProgressTextCallback cb = new SetSubProgressTextCallback(this.SetSubProgressText);

					Invoke(cb, new object[] { text, maxvalue });
				}
				else
				{
					lbl_SubProgress.Visible = true;
					progressBar2.Visible = true;
					System.Windows.Forms.Application.DoEvents();

					lbl_SubProgress.Text = text;
					progressBar2.Maximum = maxvalue;
					System.Windows.Forms.Application.DoEvents();
				}
			}
		}

		private delegate void SetSubProgressValueCallback(int value);
		public void SetSubProgressValue(int value)
		{
			// Values above progressBar2.Maximum are ignored rather than clamped, unlike
			// p_progress_value, and Maximum is read before any marshalling.
			if (value <= this.progressBar2.Maximum)
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (this.progressBar2.InvokeRequired)
				{
					SetSubProgressValueCallback cb = new SetSubProgressValueCallback(this.SetSubProgressValue);

					Invoke(cb, new object[] { value });
				}
				else
				{
					this.progressBar2.Value = value;
				}
			}
		}

		/// <summary>
		/// Clears the sub-progress text and bar without changing their Visible state. It does not
		/// marshal like the setters above, so it must be called on the UI thread.
		/// </summary>
		public void HideSubProgressbar()
		{
			this.lbl_SubProgress.Text = "";
			this.progressBar2.Value = 0;
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// KeyPreview, set in InitializeComponent, lets Escape and Enter reach the form even when a
		/// child control has focus. Enter starts the same Import as the download button.
		/// </summary>
		private void frmImport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				//ESC = cancel
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					this.Close();
				}

					//enter = export
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					this.Import();
				}
			}
			catch (Exception _Exception)
			{
				// Any failure is rethrown as GARRALIAException with the form and method named.
				throw new GARRALIAException(_Exception.Message, "frmImport", "frmImport_KeyDown(object sender, KeyEventArgs e)");
			}
		}

		private void btn_USB_CheckedChanged(object sender, EventArgs e)
		{
			// Only a custom address is editable; choosing USB disables the box, and CheckDevice
			// then overwrites its text with the fixed address.
			if (this.btn_USB.Checked == true)
			{
				txt_ImportIP.Enabled = false;
			}
			else
			{
				txt_ImportIP.Enabled = true;
			}
		}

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

		/// <summary>
		/// Designer layout: both bars start with Maximum 20, btn_Download is wired to button1_Click
		/// and button2 to button2_Click, and the form handles Load and KeyDown.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImport));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btn_Download = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.txt_ImportIP = new System.Windows.Forms.TextBox();
			this.lbl_progress = new System.Windows.Forms.Label();
			this.btn_USB = new System.Windows.Forms.RadioButton();
			this.btn_Custom = new System.Windows.Forms.RadioButton();
			this.lbl_SubProgress = new System.Windows.Forms.Label();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.garraLia2xxDriverCheckPanel1 = new ZalnoVio.UIControls.GARRALIA2xxDriverCheckPanel();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Maximum = 20;
			this.progressBar1.Name = "progressBar1";
			// 
			// btn_Download
			// 
			resources.ApplyResources(this.btn_Download, "btn_Download");
			this.btn_Download.Name = "btn_Download";
			this.btn_Download.UseVisualStyleBackColor = true;
			this.btn_Download.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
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
			this.btn_USB.CheckedChanged += new System.EventHandler(this.btn_USB_CheckedChanged);
			// 
			// btn_Custom
			// 
			resources.ApplyResources(this.btn_Custom, "btn_Custom");
			this.btn_Custom.Name = "btn_Custom";
			this.btn_Custom.UseVisualStyleBackColor = true;
			// 
			// lbl_SubProgress
			// 
			resources.ApplyResources(this.lbl_SubProgress, "lbl_SubProgress");
			this.lbl_SubProgress.Name = "lbl_SubProgress";
			// 
			// progressBar2
			// 
			resources.ApplyResources(this.progressBar2, "progressBar2");
			this.progressBar2.Maximum = 20;
			this.progressBar2.Name = "progressBar2";
			// 
			// garraLia2xxDriverCheckPanel1
			// 
			resources.ApplyResources(this.garraLia2xxDriverCheckPanel1, "garraLia2xxDriverCheckPanel1");
			this.garraLia2xxDriverCheckPanel1.BackColor = System.Drawing.Color.White;
			this.garraLia2xxDriverCheckPanel1.Name = "garraLia2xxDriverCheckPanel1";
			// 
			// frmImport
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
			this.Controls.Add(this.btn_Download);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImport";
			this.Load += new System.EventHandler(this.frmImport_OnLoad);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImport_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
