/*
 * Lets the current user view and edit application-wide defaults on tabbed pages. These cover the
 * default database and its icon, the navigation pin icon, FFT sample count and window function,
 * time-domain point count, measurement units, proxy connection, tree connector style, and which
 * basic and extended sensors the user owns and in what order. On Load the form fills its combos
 * from business-logic lists and builds two checkbox trees of sensors, then LoadDefaultSettings
 * overlays the stored values, so the lists must exist first. Saving runs
 * ValidateOwnedSensorSelection and then SaveSettings, which writes through the shared
 * _ConfigManager, updates global state in BLShared and stores sensor ownership. The drag handlers
 * share _DragSource so nodes are only reordered within the tree they came from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.Resources;
using System.Reflection;
using System.Linq;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmDefaultSettings : System.Windows.Forms.Form
    {

        #region Class Attribute(s)
        /// <summary>
        /// Responsible for retrieving string resources from specific resource file.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SystemConfig.SysCnfgStrings", Assembly.GetExecutingAssembly());

        //Config Type [Local or LAN]
        private SysConfigBusinessLogic.SysConfigTypes _CofigType;

        /// <summary>
        /// Track the source of the drag and drop operation.
        /// </summary>
        private string _DragSource = string.Empty;

        /// <summary>
        /// Responsible for accessing and updating SYS_CONFIG repository and provide related methods.
        /// </summary>
        SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();

        #endregion

        #region Consturctors
        /// <summary>
        /// Only builds the controls; no data is loaded until the Load event runs
        /// frmDefaultSettings_Load.
        /// </summary>
        public frmDefaultSettings()
        {
            InitializeComponent();
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Reads each stored default as a string through _ConfigManager and applies it to its
        /// control; an empty string means no stored value and leaves the control as it is. It
        /// relies on frmDefaultSettings_Load having filled the combos, unit items and sensor trees
        /// first, because values are matched against their items and node keys.
        /// </summary>
        private void LoadDefaultSettings()
        {
            string DefaultSettingValue = String.Empty;

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseID);
            if (DefaultSettingValue != String.Empty)
            { 
                // The database combo's ValueMember is DatabaseID, so the stored text is converted
                // to Int32 to match it; a non-numeric stored value would make Convert.ToInt32
                // throw.
                cmbDatabase.Value = Convert.ToInt32(DefaultSettingValue);
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);
            if (DefaultSettingValue != String.Empty)
            { 
                // LoadPicturebox also puts the image ID in the picture box Tag, which SaveSettings
                // reads back; if no image is found for the ID the box keeps its previous image and
                // Tag.
                LoadPicturebox(upicDBIcon, Convert.ToInt32(DefaultSettingValue));
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon);
            if (DefaultSettingValue != String.Empty)
            { 
                LoadPicturebox(upicPinIcon, Convert.ToInt32(DefaultSettingValue));
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue =  _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber);
            if (DefaultSettingValue != String.Empty)
            { 
                // Set as the raw string, to be matched against the PointNumber value member of the
                // FFT point list.
                cmbNoOfSamples.Value = DefaultSettingValue;
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue =_ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            if (DefaultSettingValue != String.Empty)
            {
                // Likewise a string, matched against the WindowTypeCode value member of the window
                // type list.
                cmbWinFunction.Value = DefaultSettingValue;
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            if (DefaultSettingValue != String.Empty)
            {
                // Unit combos hold integer values added in frmDefaultSettings_Load, so stored unit
                // text must convert to one of those integers.
                cmbTempUnits.Value = Convert.ToInt32(DefaultSettingValue);
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
            // Acceleration and frequency fall back to their first item when nothing is stored;
            // temperature and velocity are left without a selection instead.
            if (DefaultSettingValue != String.Empty)
            {
                cmbAccelerationUnits.Value = Convert.ToInt32(DefaultSettingValue);
                DefaultSettingValue = string.Empty;
            }
            else
                cmbAccelerationUnits.SelectedIndex = 0;

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
            if (DefaultSettingValue != String.Empty)
            {
                cmbVelocityUnits.Value = Convert.ToInt32(DefaultSettingValue);
                DefaultSettingValue = string.Empty;
            }

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
            if (DefaultSettingValue != String.Empty)
            {
                cmbFreqUnits.Value = Convert.ToInt32(DefaultSettingValue);
                DefaultSettingValue = string.Empty;
            }
            else
                cmbFreqUnits.SelectedIndex = 0;

            DefaultSettingValue = _ConfigManager.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints);
            if (DefaultSettingValue != String.Empty)
            {
                // The track bar accepts 10000 to 20000. The label is written here directly from
                // the String1 format resource with the value inserted, the same way
                // utbTdPoints_ValueChanged writes it.
                utbTdPoints.Value = Convert.ToInt32(DefaultSettingValue);
                ulblNoPoints.Text = string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture), utbTdPoints.Value.ToString());
                DefaultSettingValue = string.Empty;
            }

            //retrieve Sensor Owned By current user

            Login.LoginUserManager userOwnedSensors = new Login.LoginUserManager();

            // Ownership is applied only when the current user has saved SoftIDs; otherwise every
            // node stays checked as built in frmDefaultSettings_Load.
            if(userOwnedSensors.IsUserOwnedSoftIDsExists(Base_Classes.BLShared.CurrentUser.UserID.Value))
            {
                List<string> BasicSoftID = userOwnedSensors.UserOwnedBasicSensorSoftIDs(Base_Classes.BLShared.CurrentUser.UserID.Value);

                //uncheck the sensor not in the list
                for (int i = 0; i < utBasic.Nodes.Count; i++)
                {
                    // Nodes are keyed by SoftID, so any node whose key is not in the saved basic
                    // list is unchecked; saved ones keep the Checked state they were built with.
                    if (!BasicSoftID.Contains(utBasic.Nodes[i].Key))
                        utBasic.Nodes[i].CheckedState = CheckState.Unchecked;
                }

                //arrange the order as saved in the list
                for (int i = 0; i < BasicSoftID.Count; i++)
                {
                    // Moves each saved SoftID to position i so the saved order ends up at the top
                    // of the tree. Example: nodes A,B,C,D with saved list C,A. At i=0 C moves to
                    // 0, giving C,A,B,D; at i=1 A is placed at 1, leaving C,A,B,D. Hidden nodes
                    // are not moved.
                    UltraTreeNode basicNode = utBasic.Nodes[BasicSoftID[i]];
                    if (basicNode.Visible)
                        basicNode.Reposition(utBasic.Nodes, i);
                }

                // The extended tree gets the same uncheck-then-reorder treatment from its own
                // saved list.
                List<string> ExtendedSoftID = userOwnedSensors.UserOwnedExtendedSensorSoftIDs(Base_Classes.BLShared.CurrentUser.UserID.Value);

                for (int i = 0; i < utExt.Nodes.Count; i++)
                {
                    if (!ExtendedSoftID.Contains(utExt.Nodes[i].Key))
                        utExt.Nodes[i].CheckedState = CheckState.Unchecked;
                }

                for (int i = 0; i < ExtendedSoftID.Count; i++)
                {
                    UltraTreeNode extNode = utExt.Nodes[ExtendedSoftID[i]];
                    if (extNode.Visible)
                        extNode.Reposition(utExt.Nodes, i);
                }
            }


            //Proxy settings
            if (_ConfigManager.ProxySetting != null)
            {
                // Setting these check boxes, when the value changes, raises their CheckedChanged
                // handlers, which enable or disable the proxy and authentication group boxes.
                ucApplyProxySettings.Checked = _ConfigManager.ProxySetting.ProxySettingsEnabled;
                txtAddress.Text = _ConfigManager.ProxySetting.Address;
                txtPort.Text = _ConfigManager.ProxySetting.Port;
                ucEnableProxyAuth.Checked = _ConfigManager.ProxySetting.AuthenticationEnabled;
                txtUserName.Text = _ConfigManager.ProxySetting.UserName;
                txtPassword.Text = _ConfigManager.ProxySetting.Password;
                txtDomain.Text = _ConfigManager.ProxySetting.Domain;
            }
            else
            {
                // With no stored proxy setting both boxes are cleared. Since the designer starts
                // both as checked, this disables the proxy and authentication groups through their
                // CheckedChanged handlers.
                ucEnableProxyAuth.Checked = false;
                ucApplyProxySettings.Checked = false;
            }

            if (Base_Classes.BLShared.LayoutSettings != null)
            {
                // Default and None both select rbNone; SaveSettings writes rbNone back as None, so
                // a Default style becomes None after a save.
                switch (Base_Classes.BLShared.LayoutSettings.ConnectorStyle)
                {
                    case NodeConnectorStyle.Default:
                    case NodeConnectorStyle.None:
                        rbNone.Checked = true;
                        break;
                    case NodeConnectorStyle.Dotted:
                        rbDotted.Checked = true;
                        break;
                    case NodeConnectorStyle.Dashed:
                        rbDashed.Checked = true;
                        break;
                    case NodeConnectorStyle.Solid:
                        rbSolid.Checked = true;
                        break;
                    case NodeConnectorStyle.Inset:
                        rbInsert.Checked = true;
                        break;
                    case NodeConnectorStyle.Raised:
                        rbRaised.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills every list-based control before calling LoadDefaultSettings last, because that
        /// method looks up combo values, unit items and tree node keys that must already exist.
        /// </summary>
        private void frmDefaultSettings_Load(object sender, EventArgs e)
        {
            //Load System Node Images
            Node.NodeBusinessLogic NodeMgr = new Node.NodeBusinessLogic();
            List<Views.Node.DatabaseView> dbs= NodeMgr.RetrieveDatabaseViews();
            // The combo displays DatabaseName and uses DatabaseID as its value, as set up in the
            // designer.
            cmbDatabase.DataSource = dbs;

            //Load FFT Sample Values & Window Functions
            SystemReference.SysRefBusinessLogic _SysRefManager = new SystemReference.SysRefBusinessLogic();
            List<SystemReference.FFTPoint> FFTPoints = _SysRefManager.RetrieveFFTPoints();
            // Shown by PointLines, with PointNumber as the value that is saved.
            cmbNoOfSamples.DataSource = FFTPoints;

            List<SystemReference.WindowType> WinTypes = _SysRefManager.RetrieveWindowTypes();
            // Shown by WindowTypeName, with WindowTypeCode as the value that is saved.
            cmbWinFunction.DataSource = WinTypes;

            //Add Units Combo items
            cmbTempUnits.Items.Add(Sensor.SensorBusinessLogic.TemparetureUnits.Celcius.GetHashCode(), Sensor.SensorBusinessLogic.TemparetureUnits.Celcius.ToString());
            // Each unit item's value is the GetHashCode of its enum member and its text is the
            // display label; LoadDefaultSettings and SaveSettings exchange these values as
            // integers converted to and from strings.
            cmbTempUnits.Items.Add(Sensor.SensorBusinessLogic.TemparetureUnits.Fahrenheit.GetHashCode(), Sensor.SensorBusinessLogic.TemparetureUnits.Fahrenheit.ToString());
            cmbAccelerationUnits.Items.Add(Sensor.SensorBusinessLogic.AccelerationUnits.g.GetHashCode(), "g");
            cmbAccelerationUnits.Items.Add(Sensor.SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared.GetHashCode(), "mm/s²");
            cmbAccelerationUnits.Items.Add(Sensor.SensorBusinessLogic.AccelerationUnits.InchPerSecSquared.GetHashCode(), "inch/s²");
            cmbVelocityUnits.Items.Add(Sensor.SensorBusinessLogic.VelocityUnits.MillimeterSecond.GetHashCode(), "mm/s");
            cmbVelocityUnits.Items.Add(Sensor.SensorBusinessLogic.VelocityUnits.InchPerSecond.GetHashCode(), "inch/s");
            cmbFreqUnits.Items.Add(Sensor.SensorBusinessLogic.FrequencyUnits.Hertz.GetHashCode(), "Hz");
            cmbFreqUnits.Items.Add(Sensor.SensorBusinessLogic.FrequencyUnits.CPM.GetHashCode(), "cpm");

            //Load Supported Sensors
            Sensor.SensorBusinessLogic sensorManager = new Sensor.SensorBusinessLogic();
            // Each sensor becomes a top-level node keyed by SoftID, which is the key used for
            // ownership, ordering and the picture lookup.
            List<Views.Sensor.SensorView> BasicSnrs = sensorManager.RetrieveSensorViews();

            for (int i = 0; i < BasicSnrs.Count; i++)
            {
                UltraTreeNode basicNode = new UltraTreeNode(BasicSnrs[i].SoftID, BasicSnrs[i].SensorName);
                // Nodes start checked, so every sensor counts as owned until LoadDefaultSettings
                // unchecks those missing from the user's saved list.
                basicNode.CheckedState = CheckState.Checked;
                // Inactive sensors are hidden but still added and still checked, so they are
                // counted by ValidateOwnedSensorSelection and saved by SaveSettings unless
                // something unchecks them.
                if (!IsSensorActive(BasicSnrs[i].HardID, BasicSnrs[i].SoftID))
                    basicNode.Visible = false;
                utBasic.Nodes.Add(basicNode);

                // For this one SoftID the displayed text is replaced with AC1 instead of the
                // sensor name; the key stays the SoftID.
                if (BasicSnrs[i].SoftID == "0x0C01")
                    basicNode.Text = "AC1";
            }
            List<Views.Sensor.SensorView> ExtSnrs = sensorManager.RetrieveExtendedSensorViews();

            for (int i = 0; i < ExtSnrs.Count; i++)
            {
                UltraTreeNode extNode = new UltraTreeNode(ExtSnrs[i].SoftID, ExtSnrs[i].SensorName);
                extNode.CheckedState = CheckState.Checked;
                // Extended sensors with these SoftIDs are hidden in the same way, without
                // consulting IsSensorActive, and also stay checked.
                if (ExtSnrs[i].SoftID == "0x0306" || ExtSnrs[i].SoftID == "0x0307" || ExtSnrs[i].SoftID == "0x0309" || ExtSnrs[i].SoftID == "0x0319"
                    || ExtSnrs[i].SoftID == "0x0E02" || ExtSnrs[i].SoftID == "0x0329")
                    extNode.Visible = false;
                utExt.Nodes.Add(extNode);
            }
            // Runs last, once all combos and trees are populated.
            LoadDefaultSettings();
        }

        /// <summary>
        /// Returns false at once for a fixed set of SoftIDs, whatever the hardware ID; for any
        /// other sensor the answer comes from SensorIsActive on the HardID.
        /// </summary>
        private bool IsSensorActive(string HardID, string SoftID)
        {
            if (SoftID == "0x0206" ||
                SoftID == "0x0207" ||
                SoftID == "0x0209" ||
                SoftID == "0x0C02" ||
                SoftID == "0x0A00")
                return false;

            return Sensor.SensorsParameters340BusinessLogic.SensorIsActive(HardID);
        }

        private void cmdBrowseDBIcon_Click(object sender, EventArgs e)
        {
            // Opens the image picker modally in select mode. The picture is replaced only when the
            // dialog reports Completted, so cancelling keeps the current image and Tag.
            SystemImage.frmImages Images = new SystemImage.frmImages(SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, SystemImage.ImageBusinessLogic.ControlMode.SelectImage);
            Images.ShowDialog();

            //Image Management section
            if (Images.CurrentStatus == BLShared.UIStatus.Completted)
                LoadPicturebox(upicDBIcon, Convert.ToInt32(Images.SelectedImageID));
        }

        private void cmdBrowsePinIcon_Click(object sender, EventArgs e)
        {
            // Same flow as the database icon, but the choice goes to upicPinIcon, whose Tag
            // SaveSettings also uses to refresh the global navigation pin.
            SystemImage.frmImages Images = new SystemImage.frmImages(SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, SystemImage.ImageBusinessLogic.ControlMode.SelectImage);
            Images.ShowDialog();

            if (Images.CurrentStatus == BLShared.UIStatus.Completted)
                LoadPicturebox(upicPinIcon, Convert.ToInt32(Images.SelectedImageID));
        }

        /// <summary>
        /// Shows the image with the given ID and records the ID as a string in Tag, which is what
        /// SaveSettings persists. The stored ID is taken from the retrieved image rather than from
        /// the argument.
        /// </summary>
        private void LoadPicturebox(UltraPictureBox PictureBox, Int32 ImageID)
        {
            SystemImage.ImageBusinessLogic ImageMgr = new SystemImage.ImageBusinessLogic();
            SystemImage.SysImage CurrentImage = ImageMgr.RetrieveImage(ImageID);

            if (CurrentImage != null)
            {
                PictureBox.Image = CurrentImage.OriginalSystemImage;
                PictureBox.Tag = CurrentImage.ImageID.ToString();
            }
        }

        /// <summary>
        /// Builds one SysConfig per setting that has a value, each tagged with _CofigType, and
        /// writes them together through UpdateSystemSettings. Only if that returns true does it
        /// update the global navigation pin, save the proxy details, reload defaults, apply the
        /// connector style and close the form. Sensor ownership is saved after that block in either
        /// case.
        /// </summary>
        private void SaveSettings()
        {
            List<SysConfig> SystemSettings = new List<SysConfig>();
            //Database Setting
            if (cmbDatabase.Value != null)
            {
                // Settings whose control value or Tag is null are skipped, so nothing is sent for
                // them.
                SysConfig DBidSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.DatabaseID, cmbDatabase.Value.ToString());
                SystemSettings.Add(DBidSetting);
            }

            //Database Icon
            if (upicDBIcon.Tag != null)
            {
                SysConfig DBIconSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.DatabaseIconID, upicDBIcon.Tag.ToString());
                SystemSettings.Add(DBIconSetting);
            }

            //Navigation Pin
            if (upicPinIcon.Tag != null)
            {
                SysConfig PinIconSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon, upicPinIcon.Tag.ToString());
                SystemSettings.Add(PinIconSetting);
            }

            //No of samples
            if (cmbNoOfSamples.Value != null)
            {
                SysConfig NoOfSamplesSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber, cmbNoOfSamples.Value.ToString());
                SystemSettings.Add(NoOfSamplesSetting);
            }

            //Win Function
            if (cmbWinFunction.Value != null)
            {
                SysConfig WinFunctionSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.WindowFuntionType, cmbWinFunction.Value.ToString());
                SystemSettings.Add(WinFunctionSetting);
            }

            //Temperature Units
            if (cmbTempUnits.Value != null)
            {
                SysConfig TempUnitsSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, cmbTempUnits.Value.ToString());
                SystemSettings.Add(TempUnitsSetting);
            }

            // The time-domain point count is always sent, since the track bar always holds a
            // value.
            SysConfig TDNumbrData = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints, utbTdPoints.Value.ToString());
            SystemSettings.Add(TDNumbrData);

            //Acceleration Units
            if (cmbAccelerationUnits.Value != null)
            {
                SysConfig AccUnitsSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.AccelerationUnit, cmbAccelerationUnits.Value.ToString());
                SystemSettings.Add(AccUnitsSetting);
            }

            //Velocity Units
            if (cmbVelocityUnits.Value != null)
            {
                SysConfig VeloUnitsSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.VelocityUnit, cmbVelocityUnits.Value.ToString());
                SystemSettings.Add(VeloUnitsSetting);
            }

            //Frequency Units
            if (cmbFreqUnits.Value != null)
            {
                SysConfig FreqUnitsSetting = new SysConfig(_CofigType, SysConfigBusinessLogic.DefaultSettings.FrequencyUnit, cmbFreqUnits.Value.ToString());
                SystemSettings.Add(FreqUnitsSetting);
            }

            if (_ConfigManager.UpdateSystemSettings(SystemSettings))
            {
                //Update App Global Indicator
                if (upicPinIcon.Tag != null)
                {
                    Int32 ImageID = -1;
                    // The Tag holds the image ID as text; if it does not parse, or no image is
                    // found, the global pin keeps its current image.
                    if (Int32.TryParse(upicPinIcon.Tag.ToString(), out ImageID))
                    {

                        SystemImage.ImageBusinessLogic manager = new SystemImage.ImageBusinessLogic();
                        SystemImage.SysImage navImage = manager.RetrieveImage(ImageID);

                        if (navImage != null)
                        {
                            // BLShared.NavigationPin takes the image's SystemImage, not the
                            // OriginalSystemImage shown in the picture box.
                            Base_Classes.BLShared.NavigationPin = navImage.SystemImage;
                        }
                    }
                }


                //Save Proxy Settings Session
                ProxySetting proxySetting = new ProxySetting();
                proxySetting.ProxySettingsEnabled = ucApplyProxySettings.Checked;
                proxySetting.Address = txtAddress.Text;
                proxySetting.Port = txtPort.Text;
                proxySetting.AuthenticationEnabled = ucEnableProxyAuth.Checked;

                // Credentials are kept only while authentication is enabled; otherwise user name,
                // password and domain are saved as empty strings.
                if (ucEnableProxyAuth.Checked)
                {
                    proxySetting.UserName = txtUserName.Text;
                    proxySetting.Password = txtPassword.Text;
                    proxySetting.Domain = txtDomain.Text;
                }
                else
                {
                    proxySetting.UserName = string.Empty;
                    proxySetting.Password = string.Empty;
                    proxySetting.Domain = string.Empty;
                }

                _ConfigManager.SaveProxySetting(proxySetting);
                // Runs after the settings list and the proxy have both been written.
                _ConfigManager.ReloadDefaultSettings();


                //Update users layout settings
                if (Base_Classes.BLShared.LayoutSettings != null)
                {
                    // The first checked radio button wins; if none is checked the stored connector
                    // style is left as it was.
                    if (rbNone.Checked)
                        Base_Classes.BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.None;
                    else if (rbDotted.Checked)
                        Base_Classes.BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Dotted;
                    else if (rbDashed.Checked)
                        Base_Classes.BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Dashed;
                    else if (rbSolid.Checked)
                        Base_Classes.BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Solid;
                    else if (rbInsert.Checked)
                        Base_Classes.BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Inset;
                    else if (rbRaised.Checked)
                        Base_Classes.BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Raised;
                }

                // Closes only on a successful write, and a failed write leaves the form open. The
                // sensor ownership below is saved either way.
                this.Close();
            }

            //save owned sensors
            List<string> Basicsoftids = new List<string>();

            // Collects the keys of checked nodes in their current tree order, hidden ones
            // included. The order produced by drag and drop is what gets saved and is later
            // restored by LoadDefaultSettings.
            for (int i = 0; i < utBasic.Nodes.Count; i++)
            {
                if (utBasic.Nodes[i].CheckedState == CheckState.Checked)
                    Basicsoftids.Add(utBasic.Nodes[i].Key);
            }

            List<string> Extendedsoftids = new List<string>();

            for (int i = 0; i < utExt.Nodes.Count; i++)
            {
                if (utExt.Nodes[i].CheckedState == CheckState.Checked)
                    Extendedsoftids.Add(utExt.Nodes[i].Key);
            }
            Login.LoginUserManager _SensorOwnerMgr = new Login.LoginUserManager();
            // Stores both lists for the current user; LoadDefaultSettings reads them back to
            // restore check states and order.
            _SensorOwnerMgr.SaveUserOwnedSoftIDs(BLShared.CurrentUser.UserID.Value, Basicsoftids, Extendedsoftids);
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees these keys before the focused control.
        /// Escape closes without saving; Return follows the same path as the Save button.
        /// </summary>
        private void frmDefaultSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.Return)
            {
                if (ValidateOwnedSensorSelection())
                    SaveSettings();
            }
        }

        /// <summary>
        /// Saves only when at least one basic sensor is checked.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (ValidateOwnedSensorSelection())
                SaveSettings();
        }

        private void utBasic_SelectionDragStart(object sender, EventArgs e)
        {
            // Records which tree started the drag. The DragOver and DragDrop handlers compare it
            // with the tree's Tag, Basic or Ext, so nodes cannot be dropped into the other tree.
            _DragSource = "Basic";
            utBasic.DoDragDrop(utBasic.SelectedNodes, DragDropEffects.Move);
        }

        private void utBasic_DragOver(object sender, DragEventArgs e)
        {
            UltraTree treeView = sender as UltraTree;

            // make sure the drag is from the same instance of the
            // tree view because we don't want to allow a drop to
            // be interpreted between two different tree controls
            //
            if (treeView is null == false && treeView.Tag.ToString() == _DragSource)
            {
                // get the node that the mouse is over.
                // if the mouse is not over a valid node
                // fall back to the default drag effect
                //    
                if (utBasic.GetNodeFromPoint(utBasic.PointToClient(new Point(e.X, e.Y))) != null)
                {
                    // Move is set only while the pointer is over a node; elsewhere the effect is
                    // left unset by this handler.
                    e.Effect = DragDropEffects.Move;
                    utBasic.Refresh();
                }
            }
        }

        /// <summary>
        /// Accepts a drop only when the drag started in this same tree and the pointer is over a
        /// node; otherwise nothing moves.
        /// </summary>
        private void utBasic_DragDrop(object sender, DragEventArgs e)
        {
            // get the source control
            UltraTree treeView = sender as UltraTree;

            // make sure the drag is from the same instance of the
            // tree view because we don't want to allow a drop to
            // be interpreted between two different tree controls
            //
            if (treeView is null == false && treeView.Tag.ToString() == _DragSource)
            {
                // get the node that the mouse is over.
                // if the mouse is not over a valid node
                // cancel the dnd operation
                //    
                UltraTreeNode TargetNode = utBasic.GetNodeFromPoint(utBasic.PointToClient(new Point(e.X, e.Y)));
                // The selected nodes are first copied into a list so the moves work from a fixed
                // snapshot. Each one is placed directly after the target, so later nodes land
                // ahead of earlier ones: dropping X then Y on T gives T,Y,X.
                if (TargetNode != null)
                {
                    List<UltraTreeNode> SelectedNodes = new List<UltraTreeNode>();

                    for (int i = 0; i < utBasic.SelectedNodes.Count; i++)
                        SelectedNodes.Add(utBasic.SelectedNodes[i]);

                    for (int i = 0; i < SelectedNodes.Count; i++)
                        SelectedNodes[i].Reposition(TargetNode, NodePosition.Next);
                }
            }
        }

        private void utExt_SelectionDragStart(object sender, EventArgs e)
        {
            // Same pattern as the basic tree, marking the drag as coming from Ext.
            _DragSource = "Ext";
            utExt.DoDragDrop(utExt.SelectedNodes, DragDropEffects.Move);
        }

        private void utExt_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree treeView = sender as UltraTree;

            // make sure the drag is from the same instance of the
            // tree view because we don't want to allow a drop to
            // be interpreted between two different tree controls
            //
            if (treeView is null == false && treeView.Tag.ToString() == _DragSource)
            {
                // get the node that the mouse is over.
                // if the mouse is not over a valid node
                // cancel the dnd operation
                //    
                UltraTreeNode TargetNode = utExt.GetNodeFromPoint(utExt.PointToClient(new Point(e.X, e.Y)));
                // Same snapshot-and-move logic as utBasic_DragDrop, so several dropped nodes also
                // end up after the target in reverse selection order.
                if (TargetNode != null)
                {
                    List<UltraTreeNode> SelectedNodes = new List<UltraTreeNode>();

                    for (int i = 0; i < utExt.SelectedNodes.Count; i++)
                        SelectedNodes.Add(utExt.SelectedNodes[i]);

                    for (int i = 0; i < SelectedNodes.Count; i++)
                        SelectedNodes[i].Reposition(TargetNode, NodePosition.Next);
                }
            }
        }

        private void utExt_DragOver(object sender, DragEventArgs e)
        {
            UltraTree treeView = sender as UltraTree;

            // make sure the drag is from the same instance of the
            // tree view because we don't want to allow a drop to
            // be interpreted between two different tree controls
            //
            if (treeView is null == false && treeView.Tag.ToString() == _DragSource)
            {
                if (utExt.GetNodeFromPoint(utExt.PointToClient(new Point(e.X, e.Y))) != null)
                {
                    // Same rule as utBasic_DragOver: Move is offered only over a node of this
                    // tree.
                    e.Effect = DragDropEffects.Move;
                    utExt.Refresh();
                }
            }
        }

        /// <summary>
        /// Sets every node of the chosen tree, visible or hidden, to the check state of that tree's
        /// select-all box. This overrides any individual choices and any ownership loaded by
        /// LoadDefaultSettings.
        /// </summary>
        private void SelectSensors(bool IsBasic)
        {
            UltraTree Tree =null;
            bool isChecked = true;
            if (IsBasic)
            {
                Tree = utBasic;
                isChecked = chkBasic.Checked;
            }
            else
            {
                Tree = utExt;
                isChecked = chkExt.Checked;
            }


            for (int i = 0; i < Tree.Nodes.Count; i++)
            {
                if (isChecked)
                    Tree.Nodes[i].CheckedState = CheckState.Checked;
                else
                    Tree.Nodes[i].CheckedState = CheckState.Unchecked;
            }
        }
        private void chkBasic_CheckedChanged(object sender, EventArgs e)
        {
            // The caption switches between String2 and String3 with the check state before all
            // nodes are updated.
            if (chkBasic.Checked)
                chkBasic.Text = _ResManager.GetString("String2", BLShared.CurrentUICulture);
            else
                chkBasic.Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);

            SelectSensors(true);
        }

        private void chkExt_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExt.Checked)
                chkExt.Text = _ResManager.GetString("String2", BLShared.CurrentUICulture);
            else
                chkExt.Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);

            SelectSensors(false);
        }

        private void utbTdPoints_ValueChanged(object sender, EventArgs e)
        {
            // Rewrites the label from the String1 format resource each time the slider value
            // changes.
            ulblNoPoints.Text = string.Format(_ResManager.GetString("String1", BLShared.CurrentUICulture), utbTdPoints.Value.ToString());
        }

        private void ucEnableProxyAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the user, password and domain fields only while authentication is on. Their
            // contents stay, and SaveSettings blanks them when saving with authentication off.
            ugAuth.Enabled = ucEnableProxyAuth.Checked;
        }

        private void ucApplyProxySettings_CheckedChanged(object sender, EventArgs e)
        {
            // Enables or disables the whole proxy group, including the nested authentication
            // group.
            ugProxySettings.Enabled = ucApplyProxySettings.Checked;
        }

        /// <summary>
        /// Maps a sensor SoftID to an image key in the application's Properties resources and shows
        /// that image in picBoxSensor. Several SoftIDs share one key, and any SoftID with no case
        /// clears the picture.
        /// </summary>
        private void LoadSensorPic(string sensorSoftID)
        {
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("UltraWave_Suite.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            string resKey = string.Empty;

            switch (sensorSoftID)
            {
                //Integrated (new)US Sensor = FW03
                case "0x020A":
                case "0x030A":
                case "0x040A":
                    resKey = "intSensorUS";
                    break;

                //New sherlog Sensor = FW01
                case "0x0208":
                case "0x0308":
                case "0x0408":

                    resKey = "extSensorSherlog";
                    break;

                case "0x0220":
                case "0x0320":
                case "0x0420":

                    resKey = "extSensorFlexID2";
                    break;

                case "0x0225":
                case "0x0325":

                    resKey = "extSensorFlexID2";
                    break;

                case "0x020B":
                case "0x030B":

                    resKey = "extSensorPara";
                    break;

                case "0x0211":
                case "0x0311":
                case "0x0411":

                    resKey = "extSensorParaDish2";
                    break;

                case "0x0203":
                case "0x0303":
                case "0x0403":

                    resKey = "extSensorClosed18";
                    break;

                case "0x0202":
                case "0x0302":
                case "0x0402":

                    resKey = "extSensorClosed08";
                    break;

                case "0x0204":
                case "0x0304":
                case "0x0404":

                    resKey = "extSensorOpen10mm";
                    break;

                case "0x0205":
                case "0x0305":
                case "0x0405":

                    resKey = "extSensorOpen16mm";
                    break;

                case "0x0201":
                case "0x0301":
                case "0x0401":

                    resKey = "newextSensorCableLemoBnc";
                    break;

                case "0x0219":
                case "0x0229":
                case "0x0239":

                    resKey = "extSensNeedle";
                    break;

                case "0x020C":
                case "0x030C":
                case "0x040C":
                case "0x020E":
                case "0x030E":
                case "0x040E":
                case "0x020F":
                case "0x030F":
                case "0x040F":
                case "0x0210":
                case "0x0310":
                case "0x0410":
                case "0x0214":
                case "0x0314":
                case "0x0414":
                case "0x0215":
                case "0x0315":
                case "0x0415":
                case "0x0216":
                case "0x0316":
                case "0x0416":
                case "0x0217":
                case "0x0317":
                case "0x0417":

                    resKey = "extSensRS1Needle";
                    break;

                case "0x020D":
                case "0x030D":
                case "0x040D":
                case "0x0221":
                case "0x0321":
                case "0x0421":

                    resKey = "extSensorRS1Threaded";
                    break;

                case "0x0222":
                case "0x0322":
                case "0x0422":

                    resKey = "extSensorLUBEsense1";
                    break;

                //INT-AC1
                case "0x0C01":
                case "0x0E01":
                case "0x0C02":
                case "0x0E02":
                    resKey = "accelerometer";
                    break;

                case "0x0801":
                    resKey = "extSensorRPM";
                    break;

                case "0x0802":
                    resKey = "intSensorRPM";
                    break;

                case "0x0902":
                    resKey = "extSensorPyro";
                    break;

                case "0x0903":
                    resKey = "intSensorPyro";
                    break;

                case "0x0A01":
                case "0x0A02":
                case "0x0A03":

                    resKey = "extSensorMflLowPres";
                    break;

                case "0x0A04":
                case "0x0A05":
                    
                    resKey = "extSensorMflHighPres";
                    break;

                case "0x0601":

                    resKey = "extSensordBA";
                    break;

                case "0x0901":

                    resKey = "extSensorThermocoupleIF";
                    break;
            }

            if (resKey != string.Empty)
            {
                // GetObject returns null for a key missing from the resources, which also leaves
                // the picture empty.
                System.Drawing.Image image = (System.Drawing.Image)resManager.GetObject(resKey);
                picBoxSensor.Image = image;
            }
            else
                picBoxSensor.Image = null;
        }

        private void utBasic_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // The picture is shown only when exactly one node is selected; multi-selection or none
            // clears it. Only the basic tree drives the picture.
            if (utBasic.SelectedNodes.Count == 1)
                LoadSensorPic(utBasic.SelectedNodes[0].Key);
            else
                picBoxSensor.Image = null;
        }

        private void utBasic_Leave(object sender, EventArgs e)
        {
            // Clears the picture when focus moves away from the basic tree.
            picBoxSensor.Image = null;
        }

        /// <summary>
        /// Counts checked basic nodes, hidden ones included. When there are none it shows the
        /// String6 message with String7 as caption and returns false. The extended tree is not
        /// checked, so it may be left with nothing selected.
        /// </summary>
        private bool ValidateOwnedSensorSelection()
        {
            //validate sensor selection
            int basicCnt = 0;
            for (int i = 0; i < utBasic.Nodes.Count; i++)
            {
                if (utBasic.Nodes[i].CheckedState == CheckState.Checked)
                    basicCnt++;
            }

            if (basicCnt == 0)
            {
                MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture));
                return false;
            }

            return true;
        }

        #endregion
    }
}
