/*
 * Implements a WinForms dialog that updates the firmware of a connected device. Clicking the check
 * button identifies the device and confirms the choice with the user. In mode 1 it then downloads
 * the device's identification XML and update-package log over SCP through modal TransferForm
 * dialogs. It sends the parsed details to an extranet proxy and, if images come back, downloads
 * the first one by FTP with retries, uploads it to the device and runs it there. Afterwards it
 * saves the connection choice and waits for the device to come back, driving the shared status
 * label and progress bar from both UI and worker threads.
 */
using Infragistics.Win.UltraWinProgressBar;
using GARRALIA.SharedClasses;
using ZalnoVio.UIControls;
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using FSM.DotNetSSH;
using UltraWave_Suite.Base_Classes.XML;
using ZalnoVio.Enums;
using EX = UltraWave_Suite.Exceptions;
using GARRALIA.SharedClasses.Enums;
using System.IO;
using System.Resources;
using System.Reflection;
using UltraWave_Suite.Device.Synchronisation;

namespace UltraWave_Suite.Device.Update
{
	/// <summary>
	/// Summary description for frmUpdate.
	/// </summary>
	public class frmUpdate : Form
	{
		/// <summary>
		/// Created in the constructor so that the Cancel button can always query it. It is replaced
		/// with a new connection before each download, so Cancel aborts whichever connection was
		/// made most recently.
		/// </summary>
		private FtpConnection ftp;
		/// <summary>
		/// Base folder under which the downloaded device.xml and updatePackageVersion.log are
		/// stored, with the Documents and company-label subfolders appended at each use.
		/// </summary>
		private string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
		private int m_mode;         // mode == 0 the continue to flash, mode == 1, firmware install
        /// <summary>
        /// Local folder for the downloaded update package. It can read the static _CompanyLabel
        /// here because static field initializers run before any instance field initializer.
        /// </summary>
        private string _UpdateFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\" + _CompanyLabel + "\\UASlite\\Update\\";
        /// <summary>
        /// Localized message source for every dialog in this form. Each message read from it has
        /// its literal backslash-n sequences replaced with real line breaks before display.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings",
                                                                   Assembly.GetExecutingAssembly());
        /// <summary>
        /// Number of seconds to wait for the device after installation. It is also the progress bar
        /// maximum during that wait and the value formatted into the timeout message.
        /// </summary>
        private int _DeviceWaitTimeout = 120;

        private IContainer components;
        private TextBox txtIPAddress;
        private Button btn_CheckForUpdates;
        private Label lbl_UpdateStatus;
        private Button btn_Cancel;
        private RadioButton btn_USB;
        private RadioButton btn_Custom;
        private GARRALIA2xxDriverCheckPanel garraLia2xxDriverCheckPanel1;
        private UltraProgressBar ultraProgressBar1;

		/// <summary>
		/// Initializes a new instance of the <see cref="frmUpdate"/> class.
		/// </summary>
		/// <param name="mode">The mode [0=firmware update xml check  (old) ] [1=firmware update web interface (new)].</param>
		public frmUpdate(int mode)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Progress callbacks are bound to this form so that FTP transfers can move the shared
			// progress bar.
			ftp = new FtpConnection(new DelegateUpdateProgressBar(UpdateProgressBar), new DelegateSetupProgressBar(SetupProgressBar));
			btn_USB.Checked = true;
			txtIPAddress.Enabled = false;
            txtIPAddress.Text = "192.168.210.1";

			m_mode = mode;

			// Restores the connection choice saved by a previous update. If loading throws, the
			// error is logged and shown, and the USB defaults set above stay in effect.
			try
			{
                XMLDeviceConnection xml = new XMLDeviceConnection();
                bool is340USB = true;
                string IPAdress = string.Empty;

                // The two ref arguments receive the saved choice; the radio buttons are only
                // touched when this returns true.
                if (xml.LoadGARRALIA340IP(ref is340USB, ref IPAdress))
                {
                    // Checking the custom button unchecks its sibling btn_USB in the same
                    // container, so the test below then sees the new state and enables the address
                    // box.
                    btn_Custom.Checked = !is340USB;
                    if (btn_USB.Checked == false)
                    {
                        txtIPAddress.Enabled = true;
                        txtIPAddress.Text = IPAdress;
                    }
                }
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("frmUpdate: Error loading default IP from device connectivity file: " + ex.Message, Log.Level.Error);
				// The message and caption both come from localized resources, with escaped line
				// breaks expanded.
				string err       = _ResManager.GetString("z_msgLoadIPFailed", BLShared.CurrentUICulture).Replace("\\n", "\n");
				string caption   = _ResManager.GetString("z_capLoadIPFailed", BLShared.CurrentUICulture).Replace("\\n", "\n");
				MessageBox.Show(err, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

             
		}

		/// <summary>
		/// Check if a new update is available
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">EventArgs</param>
		private void btnCheckForUpdates_Click(object sender, EventArgs e)
		{

            // The driver-check panel supplies the latest connection result; a null result is
            // treated the same as not connected.
            ZalnoVio.Classes.ConnectionCheckResponse c = garraLia2xxDriverCheckPanel1.GetConnectionCheckResponse;
            if (c != null && c.ConnectionStatus == ConnectionStatus.Connected)
            {
                // Sets the application-wide BLShared.DeviceTypeConnected, which other code reads.
                // The checks run in a fixed order and the first match wins; anything unrecognised
                // is stored as unknown and ends the click.
                if (c.IsGARRALIA340DeviceConnected())
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA340;
                else if (c.IsGARRALIA270MK2DeviceConnected())
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk2;
                else if (c.IsGARRALIA270MK1DeviceConnected())
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.GARRALIA270_mk1;
                else
                {
                    BLShared.DeviceTypeConnected = BLShared.DeviceType.unknown;
                    MessageBox.Show("Unknown device");
                    return;
                }

                // extended UA suite strictly for GARRALIA340 devices
                if (BLShared.DeviceTypeConnected != BLShared.DeviceType.GARRALIA340)
                {
                    // Only the 340 device type may continue, so every other recognised type stops
                    // here with a warning.
                    string Message = _ResManager.GetString("z_msgDeviceNotGARRALIA340", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string Caption = _ResManager.GetString("z_txtTransferFromPcToDevice", BLShared.CurrentUICulture);
                    MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string msg   = _ResManager.GetString("z_msgTransferFromPcToDevice", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string title = _ResManager.GetString("z_txtTransferFromPcToDevice", BLShared.CurrentUICulture);
                // The update only starts after the user confirms with OK; Cancel leaves the form
                // open and unchanged.
                if (MessageBox.Show(msg, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The constructor's mode argument selects the update path: 1 runs the
                    // web-interface flow, any other value runs the older check.
                    if (m_mode == 1)
                        CheckForUpdates_New();
                    else
                        CheckForUpdates();
                }
            }
            else
            {
                MessageBox.Show("Device not connected");
            }
    
		}

		/// <summary>
		/// Check for firmware updates
		/// </summary>
		private void CheckForUpdates()
		{
		}

        /// <summary>
        /// Check for firmware updates
        /// </summary>
        private void CheckForUpdates_New()
        {
            // Set to -1 here and to 0 once the identification file has loaded. GetDeviceInfo
            // therefore receives 0 and 0 whenever the package log cannot be read.
            int _deviceUpdatePackageType = -1;
            int _deviceUpdatePackageVersion = -1;

            try
            {
                // Creates the folder where the downloaded package is saved before anything is
                // fetched.
                if (!System.IO.Directory.Exists(_UpdateFolder))
                    System.IO.Directory.CreateDirectory(_UpdateFolder);

                // Download new device.xml file via FTP.
                lbl_UpdateStatus.Text = "Getting device information.";

                Log.Instance.LogMsg("Loading device information from from device " + txtIPAddress.Text, Log.Level.Verbose);

                XMLDevice340Info xmlDeviceInfo;

                //Get connected device IP or UARTIP address
                if (btn_USB.Checked)
                {
                    // In USB mode the fixed address overwrites the text box. That value is then
                    // used for all transfers and saved at the end.
                    txtIPAddress.Text = "192.168.210.1";
                }
                else
                {
                    // check if the IP is ok
                    try
                    {
                        // A custom address must have exactly four dot-separated fields, each
                        // converted with Convert.ToByte. A field that is not numeric raises
                        // FormatException, which is handled by the second catch below.
                        string[] split = txtIPAddress.Text.Split(new Char[] { '.' });
                        if (split.Length == 4)
                        {
                            int counter = 1;
                            foreach (string s in split)
                            {
                                if (Convert.ToByte(s) >= 255)
                                    throw new EX.ParseException("IP address field " + counter + " may not exceed 255.");
                                counter++;
                            }
                        }
                        else
                            throw new EX.ParseException("No valid 4 fields seperated by a point");
                    }
                    catch (EX.ParseException ex)
                    {
                        string Message = _ResManager.GetString("z_msgBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string Caption = _ResManager.GetString("z_capBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(Message + "\n" + ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        return;
                    }
                    catch (FormatException ex)
                    {
                        string Message = _ResManager.GetString("z_msgBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string Caption = _ResManager.GetString("z_capBadIPFormat", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(Message + "\n" + ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Log.Instance.LogMsg("No correct IP address: " + ex.Message, Log.Level.Error);
                        return;
                    }
                }

                // From here on the device is contacted, so the button acts as an abort for the
                // connection.
                btn_Cancel.Text = "Cancel";

                // check the type of device and get the device identification file from the device.
                try
                {
                    // We use a event handler which is called when a single file is transfered.
                    TransferForm transfer = new TransferForm(txtIPAddress.Text, false,
                                                            new FileTransferEvent(sshCp_OnTransferStart),
                                                            new FileTransferEvent(sshCp_OnTransferProgress),
                                                            new FileTransferEvent(sshCp_OnTransferEnd));

                    // Fetches the device's identification file into the local UASlite folder;
                    // XMLDevice340Info reads it from there afterwards.
                    transfer.AddDownloadScpFile(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\device.xml",
                                                "/var/garralia280info/sdtappInfo.xml");
                    // ShowDialog blocks until the transfer form closes, and p_result then reports
                    // whether the queued files were transferred.
                    transfer.ShowDialog();

                    // A failed identification download is fatal. The queued files are cleared, the
                    // error is logged and shown, and the whole form closes.
                    if (transfer.p_result == false)
                    {
                        transfer.ClearFiles();
                        throw new Exception("Transfer timeout.");
                    }
                    transfer.ClearFiles();
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("Error transferring identification file from device at address " + txtIPAddress.Text + " exception: " + ex.Message, Log.Level.Error);
                    string Message = _ResManager.GetString("String43", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string Caption = _ResManager.GetString("String42", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }

                // Parses the device.xml that was just downloaded; its fields are later converted
                // by GetDeviceInfo.
                xmlDeviceInfo = new XMLDevice340Info();
                xmlDeviceInfo.OpenDocument();
                xmlDeviceInfo.LoadDeviceInfo();
                Log.Instance.LogMsg("Loading device update package information from device " + txtIPAddress.Text, Log.Level.Verbose);

                // Once the device is identified, a missing or unreadable package log means package
                // type 0 and version 0 rather than -1.
                _deviceUpdatePackageType = 0;
                _deviceUpdatePackageVersion = 0;

                // get the update package version log file from the device.
                try
                {
                    // We use a event handler which is called when a single file is transfered.
                    TransferForm transfer = new TransferForm(txtIPAddress.Text, true,
                                                            new FileTransferEvent(sshCp_OnTransferStart),
                                                            new FileTransferEvent(sshCp_OnTransferProgress),
                                                            new FileTransferEvent(sshCp_OnTransferEnd));

                    // This transfer form is created with true as its second argument, unlike the
                    // other transfer forms.
                    transfer.AddDownloadScpFile(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\updatePackageVersion.log",
                                                    "/var/garralia280info/Log/updatePackageVersion.log");
                    transfer.ShowDialog();

                    if (transfer.p_result == false)
                    {
                        transfer.ClearFiles();
                        throw new Exception("Transfer timeout.");
                    }
                    // We parse the update package version log file
                    string logContent = File.ReadAllText(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UASlite\\updatePackageVersion.log");
                    // The two version numbers are only parsed from a non-empty log; an empty file
                    // keeps them at 0.
                    if (!System.String.IsNullOrEmpty(logContent))
                        DeviceBusinessLogic.GetUpdatePackageVersion(logContent, ref _deviceUpdatePackageType, ref _deviceUpdatePackageVersion);
                        
                    transfer.ClearFiles();
                }
                catch (Exception ex)
                {
                    // Errors here are only logged, so a device without a package log can still be
                    // updated and reports version 0.
                    Log.Instance.LogMsg("Error transferring device update package log file from device at address " + txtIPAddress.Text + " exception: " + ex.Message, Log.Level.Error);
                }

                Log.Instance.LogMsg("Loaded device parameters " + xmlDeviceInfo.ToString(), Log.Level.Verbose);

                // Connect to serivce provider.
                lbl_UpdateStatus.Text = "Trying to access update server.";
                lbl_UpdateStatus.Invalidate();

                // Builds the request from the parsed XML plus the combined package number, for
                // example type 1 and version 23 give 123.
                GARRALIADeviceInfo deviceInfo = GetDeviceInfo(xmlDeviceInfo, _deviceUpdatePackageType, _deviceUpdatePackageVersion);

                ExtranetProxyClient proxy = new ExtranetProxyClient("", "");

                // For the 340 device the combined package number is written back into the XML
                // object before its apps information is serialised to JSON, so the JSON carries
                // that number too.
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                {
                    deviceInfo.p_DeviceType = DeviceType.AQUASCAT340;
                    xmlDeviceInfo.p_updatePackageVersion = deviceInfo.p_UpdatePackageVersionNo.ToString();
                    deviceInfo.p_DeviceAppsVersionNo = DeviceDetection.GetGARRALIA340AppsInfoToJSONString(xmlDeviceInfo);
                }

                // The server's answer decides everything that follows: an empty updateImages list
                // means the device is up to date, otherwise the first image is installed.
                UpdateRequestResponse updateResponse = proxy.CreateDeviceUpdateRequest(deviceInfo, GARRALIA.SharedClasses.Enums.Environment.dnd, false);

                // Only updateImages[0] is used below; any further images in the response are
                // ignored.
                if (updateResponse.updateImages.Count == 0)
                {
                    lbl_UpdateStatus.Text = "Retrieved update firmware information, everything up to date.";
                    string Message = _ResManager.GetString("z_msgDeviceUpToDate", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string Caption = _ResManager.GetString("z_capDeviceUpToDate", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The loop runs from 0 to retries inclusive, so there is one first attempt
                    // plus three retries, four downloads at most.
                    int retries = 3;  // updatePackage can be large, retry is usefull

                    // Transfer identification component files.
                    TransferForm transfer = new TransferForm(txtIPAddress.Text, false,
                                                            new FileTransferEvent(sshCp_OnTransferStart),
                                                            new FileTransferEvent(sshCp_OnTransferProgress),
                                                            new FileTransferEvent(sshCp_OnTransferEnd));

                    // Create the ftp connection
                    ftp = new FtpConnection(new DelegateUpdateProgressBar(UpdateProgressBar), new DelegateSetupProgressBar(SetupProgressBar));
                    // Host, user and password for the download come from the first update image in
                    // the server response.
                    ftp.SetupFTPParameters(updateResponse.updateImages[0].ftpHost, updateResponse.updateImages[0].ftpUserName, updateResponse.updateImages[0].ftpPassword);

                    // Every retry builds a fresh FtpConnection with the same parameters, so each
                    // attempt starts from a new connection.
                    for (int i = 0; i <= retries; i++)
                    {
                        Log.Instance.LogMsg("Downloading update package.", Log.Level.Verbose);
                        if (i == 0)
                            lbl_UpdateStatus.Text = "Downloading update package.";
                        else
                        {
                            lbl_UpdateStatus.Text = string.Format("Downloading update package (retry {0}).", i);

                            ftp = new FtpConnection(new DelegateUpdateProgressBar(UpdateProgressBar), new DelegateSetupProgressBar(SetupProgressBar));
                            ftp.SetupFTPParameters(updateResponse.updateImages[0].ftpHost, updateResponse.updateImages[0].ftpUserName, updateResponse.updateImages[0].ftpPassword);
                        }

                        lbl_UpdateStatus.Invalidate();

                        // The archive is always saved locally as updatePackage.self, overwriting
                        // any earlier download, and is uploaded from that fixed name.
                        ftp.DownloadFile(updateResponse.updateImages[0].filePath, _UpdateFolder + "updatePackage.self",
                                                          updateResponse.updateImages[0].fileName);

                        // The loop exits on the first success. If the last attempt, i equal to 3,
                        // also fails, the user is told and the method returns without touching the
                        // device.
                        if (ftp.p_Success)
                        {
                            Log.Instance.LogMsg(string.Format("file {0} path {1} downloaded.",
                                                               updateResponse.updateImages[0].fileName,
                                                               updateResponse.updateImages[0].filePath), Log.Level.Verbose);
                            break;
                        }
                        else if (i == retries)
                        {
                            MessageBox.Show(string.Format("Could not download the archive {0} from the FTP server, aborting update process.",
                                                           updateResponse.updateImages[0].fileName));
                            return;
                        }
                        // A failed attempt before the last one simply moves on to the next
                        // iteration, which builds a new connection.
                        continue;

                    } // for retry loop.

                    Log.Instance.LogMsg(string.Format("Updating archive {0}", updateResponse.updateImages[0].fileName), Log.Level.Verbose);

                    lbl_UpdateStatus.Text = string.Format("Uploading archive {0}", updateResponse.updateImages[0].fileName);
                    lbl_UpdateStatus.Invalidate();

                    // The package is uploaded to /home on the device under the file name the
                    // server supplied; the same name is made executable and run below.
                    transfer.AddUploadScpFile(_UpdateFolder + "updatePackage.self", "/home/" + updateResponse.updateImages[0].fileName);
                    transfer.ShowDialog();

                    if (transfer.p_result == false)
                    {
                        Log.Instance.LogMsg(string.Format("Error uploading archive {0}",  updateResponse.updateImages[0].fileName),  Log.Level.Error);
                        transfer.ClearFiles();

                        string Message = _ResManager.GetString("String66", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string Caption = _ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    Log.Instance.LogMsg(string.Format("Uploaded archive {0}.", updateResponse.updateImages[0].fileName), Log.Level.Verbose);

                    transfer.ClearFiles();

                    Log.Instance.LogMsg(string.Format("Installing archive {0}", updateResponse.updateImages[0].fileName), Log.Level.Verbose);

                    lbl_UpdateStatus.Text = string.Format("Installing archive {0}", updateResponse.updateImages[0].fileName);
                    lbl_UpdateStatus.Invalidate();

                    // The same transfer form runs two remote commands in order: the first makes
                    // the uploaded file executable, the second runs it as the installer.
                    transfer.AddSystemCommandScp("chmod 777 /home/" + updateResponse.updateImages[0].fileName, false);
                    transfer.AddSystemCommandScp("/home/" + updateResponse.updateImages[0].fileName, false);
                    transfer.ShowDialog();

                    // A failed install shows an error and returns early, so the IP is not saved
                    // and the post-install device wait is skipped.
                    if (transfer.p_result == false)
                    {
                        Log.Instance.LogMsg(string.Format("Error installing archive {0}", updateResponse.updateImages[0].fileName), Log.Level.Error);
                        transfer.ClearFiles();

                        string Message = _ResManager.GetString("String67", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        string Caption = _ResManager.GetString("z_capUPProgramError", BLShared.CurrentUICulture).Replace("\\n", "\n");
                        MessageBox.Show(Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    Log.Instance.LogMsg(updateResponse.updateImages[0].fileName + " installed.", Log.Level.Verbose);

                    transfer.ClearFiles();

                    lbl_UpdateStatus.Text = "Update completed.";
                    lbl_UpdateStatus.Invalidate();
                    Log.Instance.LogMsg("Update completed.", Log.Level.Verbose);

                }// if updateResponse.updateImages.Count == 0
                // Update XML file with selected IP
                Log.Instance.LogMsg("Update process done, storing custom IP address to XML " + txtIPAddress.Text, Log.Level.Error);

                // Runs after both the up-to-date branch and a successful install. It saves the USB
                // choice and address so that the constructor restores them next time.
                XMLDeviceConnection xml = new XMLDeviceConnection();
                xml.StoreGARRALIA340IP(btn_USB.Checked, txtIPAddress.Text);

                // Blocks for up to _DeviceWaitTimeout seconds while the device answers on the
                // fixed USB address; if it does not, the timeout message is shown just before the
                // form closes.
                if (!GARRALIA340DeviceUdpdateComplete())
                    UpdateStatus(string.Format(_ResManager.GetString("String73", BLShared.CurrentUICulture), _DeviceWaitTimeout));

                Close();
            }
            catch (Exception ex)
            {
                // Any unhandled exception in the whole update flow ends up here. It keeps the form
                // open, shows the exception text and logs it.
                lbl_UpdateStatus.Text = "Error during the update process.";
                Log.Instance.LogMsg("Error during the update process: " + ex.Message, Log.Level.Verbose);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// read the xml file and build the attribut information
        /// </summary>
        /// <param name="xmldev">device information read from the device xml file</param>
        /// <returns>device class with usefull content</returns>
        private GARRALIADeviceInfo GetDeviceInfo(XMLDevice340Info xmldev, int _deviceUpdatePackageType, int _deviceUpdatePackageVersion)
        {
            int val;
            // Fields whose XML text does not parse as an integer are skipped and keep the
            // GARRALIADeviceInfo default value.
            GARRALIADeviceInfo device = new GARRALIADeviceInfo();

            if (int.TryParse(xmldev.p_PCBNr, out val))
                device.p_PcbNr = val;
            if (int.TryParse(xmldev.p_eqNr, out val))
                device.p_EquipmentNr = val;
            device.p_PcbSerialId = xmldev.p_SerialNr;

            if (int.TryParse(xmldev.p_PCBIssue, out val))
                device.p_PcbIssue = val;
            if (int.TryParse(xmldev.p_kernelVersion, out val))
                device.p_KernelVersionNo = val;
            if (int.TryParse(xmldev.p_fpgaVersion, out val))
                device.p_FpgaVersionNo = val;
            if (int.TryParse(xmldev.p_firmwareVersion, out val))
                device.p_FirmwareVersionNo = val;
            if (int.TryParse(xmldev.p_ubootVersion, out val))
                device.p_UbootVersionNo = val;
            device.p_DeviceType = DeviceType.AQUASCAT340;
            // Concatenates the two numbers as decimal text before parsing, so type 2 and version
            // 15 give "215", which becomes 215, and 0 and 0 give "00", which becomes 0.
            String updatePackageVersion = string.Format("{0}{1}", _deviceUpdatePackageType, _deviceUpdatePackageVersion); // "1101";
            device.p_UpdatePackageVersionNo = int.Parse(updatePackageVersion);

            return device;
        }

        /// <summary>
        /// Setup progress bar
        /// </summary>
        /// <param name="min">minimale zahl</param>
        /// <param name="max">maximal zahl</param>
        public void SetupProgressBar(int min, int max, int value)
        {
            // Can be called from transfer threads; Invoke runs this same method synchronously on
            // the UI thread, and that call takes the else branch.
            if (ultraProgressBar1.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                SetupProgressBarCallback d = new SetupProgressBarCallback(SetupProgressBar);
                this.Invoke(d, min, max, value);
            }
            else
            {
                ultraProgressBar1.Maximum = max;
                ultraProgressBar1.Minimum = min;
                ultraProgressBar1.Value = value;
            }
        }

        /// <summary>
        /// Delegate with the same signature as SetupProgressBar, used to marshal the call to the UI
        /// thread.
        /// </summary>
        private delegate void SetupProgressBarCallback(int min, int max, int value);

        /// <summary>
        /// Waits for the given number of milliseconds without blocking the UI: it spins and calls
        /// Application.DoEvents so that painting and input keep being handled.
        /// </summary>
        private void WaitFor(int ms)
        {
            var sw = Stopwatch.StartNew();

            while (sw.ElapsedMilliseconds < ms)
                Application.DoEvents();

            sw.Stop();
        }

        /// <summary>
        /// Returns true once DeviceConnection.WaitForDevice reports the device reachable within
        /// _DeviceWaitTimeout seconds, and false on timeout.
        /// </summary>
        private bool GARRALIA340DeviceUdpdateComplete()
        {
            // Sets the bar range from 0 to the timeout (120) before the wait, so the callback
            // values below fit in that range.
            SetupProgressBar(0, _DeviceWaitTimeout, 1);

            try
            {
                // DeviceConnection holds these callbacks in shared members, so they are set just
                // for this wait and always cleared in the finally block, even if the wait throws.
                DeviceConnection.WaitCallback = WaitForDeviceCallback;
                DeviceConnection.WaitMainCallback = WaitForDeviceMainCallback;

                // Gives the device half a second, while still pumping UI messages, before polling
                // starts.
                WaitFor(500);

                if (!DeviceConnection.WaitForDevice(_DeviceWaitTimeout, "192.168.210.1", "sdtrnd"))
                    return false;   // Timeout            
            }
            finally
            {
                DeviceConnection.WaitCallback = null;
                DeviceConnection.WaitMainCallback = null;
            }

            return true;            // Device available
        }

        /// <summary>
        /// Receives a seconds value from DeviceConnection, shows it in the localized status text
        /// and sets the bar to the timeout minus that value. For example, 100 with a timeout of 120
        /// moves the bar to 20.
        /// </summary>
        private void WaitForDeviceCallback(int second)
        {
            UpdateStatus(string.Format(_ResManager.GetString("String72", BLShared.CurrentUICulture), second));
            UpdateProgressBar(_DeviceWaitTimeout - second);
        }

        /// <summary>
        /// Pumps pending UI messages so that the form stays responsive during the wait.
        /// </summary>
        private void WaitForDeviceMainCallback()
        {
            Application.DoEvents();
        }
        
        /// <summary>
        /// Shows the text on the status label. Calls from another thread are queued with
        /// BeginInvoke and paint the text red, while calls on the UI thread use the normal control
        /// text colour.
        /// </summary>
        public void UpdateStatus(string text)
        {
            if (lbl_UpdateStatus.InvokeRequired)
            {
                // BeginInvoke does not wait, so the caller continues before the label has changed.
                lbl_UpdateStatus.BeginInvoke(new MethodInvoker(() =>
                {
                    lbl_UpdateStatus.Text = text;
                    lbl_UpdateStatus.ForeColor = Color.Red;
                    lbl_UpdateStatus.Refresh();
                }));
            }
            else
            {
                lbl_UpdateStatus.ForeColor = SystemColors.ControlText;
                lbl_UpdateStatus.Text = text;
                lbl_UpdateStatus.Refresh();
            }
        }

        /// <summary>
        /// Update progress bar
        /// </summary>
        /// <param name="value">position</param>
        public void UpdateProgressBar(int value)
        {
            // Moves the bar to value and marshals to the UI thread with a blocking Invoke when
            // called from another thread. The value must lie within the range set by
            // SetupProgressBar.
            if (ultraProgressBar1.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                UpdateProgressBarCallback d = new UpdateProgressBarCallback(UpdateProgressBar);
                this.Invoke(d, value);
            }
            else
            {
                ultraProgressBar1.Value = value;
            }
        }
        private delegate void UpdateProgressBarCallback(int value);

        /// <summary>
        /// Start event handler.
        /// </summary>
        /// <param name="src">Local path.</param>
        /// <param name="dst">Remote path.</param>
        /// <param name="transferredBytes">Transfered bytes</param>
        /// <param name="totalBytes">Total bytes to transfer.</param>
        /// <param name="message">Status message.</param>
        public void sshCp_OnTransferStart(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // Resets the bar so that its minimum and value are the bytes already sent and its
            // maximum is the total bytes; the progress and end handlers then only move the value.
            SetupProgressBar(transferredBytes, totalBytes, transferredBytes);
        }

        /// <summary>
        /// Progress event handler.
        /// </summary>
        /// <param name="src">Local path.</param>
        /// <param name="dst">Remote path.</param>
        /// <param name="transferredBytes">Transfered bytes</param>
        /// <param name="totalBytes">Total bytes to transfer.</param>
        /// <param name="message">Status message.</param>
        public void sshCp_OnTransferProgress(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // Progress and end events both just move the bar to the transferred byte count.
            UpdateProgressBar(transferredBytes);
        }

        /// <summary>
        /// End event handler.
        /// </summary>
        /// <param name="src">Local path.</param>
        /// <param name="dst">Remote path.</param>
        /// <param name="transferredBytes">Transfered bytes</param>
        /// <param name="totalBytes">Total bytes to transfer.</param>
        /// <param name="message">Status message.</param>
        public void sshCp_OnTransferEnd(string src, string dst, int transferredBytes, int totalBytes, string message)
        {
            UpdateProgressBar(transferredBytes);
        }

        /// <summary>
        /// Aborts the current FTP connection only if it reports being connected, then closes the
        /// form in every case.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // just abort the ftp connection and close the window
            if (ftp.p_Connected)
            {
                ftp.Abort();
            }
            this.Close();
        }

        /// <summary>
        /// The address box can only be edited when the custom connection is selected; the two radio
        /// buttons share this one handler through btn_USB's CheckedChanged.
        /// </summary>
        private void btn_USB_CheckedChanged(object sender, EventArgs e)
        {
            if (btn_USB.Checked)
            {
                txtIPAddress.Enabled = false;
            }
            else
            {
                txtIPAddress.Enabled = true;
            }
        }

        /// <summary>
        /// Downloads one fixed test file from a fixed FTP server and reports success through
        /// result. An exception leaves result unchanged and is only logged and shown on the label.
        /// </summary>
        private void TestFTPTransfer(ref bool result)
        {
            string fileName = "garralia270app.r728";
            string LocalPath = "ftpTestFile";
            string RemotePath = "GARRALIA270Firmware/Issue4";

            try
            {
                btn_Cancel.Text = "Cancel";

                // Create the ftp connection
                ftp = new FtpConnection(new DelegateUpdateProgressBar(UpdateProgressBar), new DelegateSetupProgressBar(SetupProgressBar));
                ftp.SetupFTPParameters("ftp.firmware-host.example", "<ftp-user>", "<ftp-password>");

                // The timeout is logged before the download so that slow test runs can be compared
                // with the configured limit.
                Log.Instance.LogMsg(string.Format("using timeout {0}ms", ftp.p_Timeout), Log.Level.Verbose);

                Log.Instance.LogMsg(string.Format("downloading file {0} path {1}.", fileName, RemotePath), Log.Level.Verbose);
                ftp.DownloadFile(RemotePath, LocalPath, fileName);

                Log.Instance.LogMsg(string.Format("download complete."), Log.Level.Verbose);

                // Set only when the download returned without an exception; the caller uses it to
                // count passes.
                result = ftp.p_Success;
            }
            catch (Exception ex)
            {
                lbl_UpdateStatus.Text = "Error during the FTP test process.";
                Log.Instance.LogMsg("Error during the FTP test process: " + ex.Message, Log.Level.Verbose);
            }
        }

        /// <summary>
        /// Ctrl+T starts a ten-round FTP download test that logs the time of each round, tracks the
        /// fastest and slowest passing rounds and then opens the log viewer.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            int max_count = 10;
            // Other keys, and Ctrl+T after the test, still go to the base handler so normal dialog
            // keys keep working.
            if (keyData == (Keys.T | Keys.Control))
            {
                Log.Instance.LogMsg(string.Format("{0}.", "======================= FTP integrity test started ========================="), Log.Level.Verbose);
                Log.Instance.LogMsg(string.Format("{0}.", "Using test firmware information, downloading files in loop.."), Log.Level.Verbose);
                lbl_UpdateStatus.Text = "Using test firmware information, downloading files in loop..";
                lbl_UpdateStatus.Invalidate();

                int passed_counter = 0;
                Stopwatch fastest = new Stopwatch();
                Stopwatch slowest = new Stopwatch();

                // Each round times one TestFTPTransfer call with its own stopwatch, and only
                // passing rounds count towards the fastest and slowest times.
                for (int i = 1; i <= max_count; i++)
                {
                    bool local_result = false;
                    Stopwatch singleTest = new Stopwatch();
                    lbl_UpdateStatus.Text = string.Format("FTP download loop {0} of {1}..", i, max_count);
                    lbl_UpdateStatus.Invalidate();
                    singleTest.Start();
                    TestFTPTransfer(ref local_result);
                    singleTest.Stop();
                    Log.Instance.LogMsg(string.Format("loop{0} {1} in {2} seconds.", i, local_result, singleTest.ElapsedMilliseconds / 1000.0), Log.Level.Verbose);

                    if (local_result)
                    {
                        passed_counter++;

                        // The first passing round sets both fastest and slowest. If no round
                        // passes, both keep their unstarted stopwatches and report 0 seconds.
                        if (passed_counter == 1)
                        {
                            fastest = singleTest;
                            slowest = singleTest;
                        }

                        // Only references are stored, and each round has its own stopwatch, so a
                        // stored time is not overwritten by later rounds.
                        if(singleTest.ElapsedMilliseconds <  fastest.ElapsedMilliseconds)
                            fastest = singleTest;

                        if (singleTest.ElapsedMilliseconds > slowest.ElapsedMilliseconds)
                            slowest = singleTest;
                    }
                } // for loop

                // Shows passed rounds out of ten, with times converted from milliseconds to
                // seconds, for example 4500 ms shows as 4.5.
                lbl_UpdateStatus.Text = string.Format("{0} of {1} successful transfers (fastest {2}sec - slowest {3}sec).",
                                                        passed_counter, 
                                                        max_count, 
                                                        fastest.ElapsedMilliseconds/1000.0,
                                                        slowest.ElapsedMilliseconds / 1000.0);

                Log.Instance.LogMsg(string.Format("{0} of {1} successful transfers (fastest {2}sec - slowest {3}sec).",
                                                    passed_counter,
                                                    max_count,
                                                    fastest.ElapsedMilliseconds / 1000.0,
                                                    slowest.ElapsedMilliseconds / 1000.0), Log.Level.Verbose);
                Log.Instance.ViewLog();
            }

            // Always passes the key to the base handler, including after the test has run.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Folder name used in the local Documents paths for the update folder, device.xml and the
        /// package log.
        /// </summary>
        static string _CompanyLabel = "GARRALIA";

        /// <summary>
        /// Clears the status label when the form loads, replacing any designer text.
        /// </summary>
        private void frmUpdate_Load(object sender, EventArgs e)
        {
            lbl_UpdateStatus.Text = string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components only on an explicit dispose, then lets the
            // base form dispose the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUpdate));
            this.txtIPAddress = new TextBox();
            this.btn_CheckForUpdates = new Button();
            this.lbl_UpdateStatus = new Label();
            this.btn_Cancel = new Button();
            this.btn_USB = new RadioButton();
            this.btn_Custom = new RadioButton();
            this.garraLia2xxDriverCheckPanel1 = new GARRALIA2xxDriverCheckPanel();
            this.ultraProgressBar1 = new UltraProgressBar();
            this.SuspendLayout();
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // btn_CheckForUpdates
            // 
            resources.ApplyResources(this.btn_CheckForUpdates, "btn_CheckForUpdates");
            this.btn_CheckForUpdates.Name = "btn_CheckForUpdates";
            this.btn_CheckForUpdates.UseVisualStyleBackColor = true;
            this.btn_CheckForUpdates.Click += new EventHandler(this.btnCheckForUpdates_Click);
            // 
            // lbl_UpdateStatus
            // 
            resources.ApplyResources(this.lbl_UpdateStatus, "lbl_UpdateStatus");
            this.lbl_UpdateStatus.Name = "lbl_UpdateStatus";
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_USB
            // 
            resources.ApplyResources(this.btn_USB, "btn_USB");
            this.btn_USB.Checked = true;
            this.btn_USB.Name = "btn_USB";
            this.btn_USB.TabStop = true;
            this.btn_USB.UseVisualStyleBackColor = true;
            this.btn_USB.CheckedChanged += new EventHandler(this.btn_USB_CheckedChanged);
            // 
            // btn_Custom
            // 
            resources.ApplyResources(this.btn_Custom, "btn_Custom");
            this.btn_Custom.Name = "btn_Custom";
            this.btn_Custom.UseVisualStyleBackColor = true;
            // 
            // garraLia2xxDriverCheckPanel1
            // 
            resources.ApplyResources(this.garraLia2xxDriverCheckPanel1, "garraLia2xxDriverCheckPanel1");
            this.garraLia2xxDriverCheckPanel1.BackColor = Color.White;
            this.garraLia2xxDriverCheckPanel1.Name = "garraLia2xxDriverCheckPanel1";
            // 
            // ultraProgressBar1
            // 
            resources.ApplyResources(this.ultraProgressBar1, "ultraProgressBar1");
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            // 
            // frmUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ultraProgressBar1);
            this.Controls.Add(this.garraLia2xxDriverCheckPanel1);
            this.Controls.Add(this.btn_Custom);
            this.Controls.Add(this.btn_USB);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_UpdateStatus);
            this.Controls.Add(this.btn_CheckForUpdates);
            this.Controls.Add(this.txtIPAddress);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.Load += new EventHandler(this.frmUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	} // class frmUpdate
}
