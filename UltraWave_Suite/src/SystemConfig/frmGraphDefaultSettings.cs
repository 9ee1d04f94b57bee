/*
 * Edits the static trending graph defaults, split into general, main-graph and overlay settings.
 * On load, the sensor-group combos are filled, stored defaults are read through
 * SysConfigBusinessLogic into the general tab, and the To date's minimum is set from the From
 * date. Choosing a sensor group swaps one prebuilt user control into a panel; on the overlay tab,
 * the chosen overlay in ucOverlayList sets _CurrentOverlayType, which decides which of three
 * control sets is shown. Saving the main settings writes the general values plus all five main
 * controls, reloads the defaults and graph settings, and closes the form with status Completted
 * only when every step returns true. Saving an overlay writes just that overlay's controls and its
 * show-alarms flag, then reloads only that overlay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The Graph Default form.
    /// </summary>
    public partial class frmGraphDefaultSettings : Form
    {
        /// <summary>
        /// Stays at None from the constructor unless cmdSaveMain_Click finishes its whole update
        /// and reload chain. Overlay saves never change it, so a caller reading this after the form
        /// closes learns only whether the main settings were saved.
        /// </summary>
        public UltraWave_Suite.Base_Classes.BLShared.UIStatus GetCurrentStatus
        {
            get { return _CurrentStatus; }
        }
        /// <summary>
        /// Supplies the localized display text for the sensor-group combo items, looked up in
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SystemConfig.SysCnfgStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Each main-graph control is built once with the form and reused on every group switch, so
        /// edits survive switching groups. All of them are read on save, not just the one on
        /// screen.
        /// </summary>
        private ucUSGraphSettings _USMainCtrl = new ucUSGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
        private ucAccGraphSettings _AccMainCtrl = new ucAccGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
        private ucTemperatureGraphSettings _TempMainCtrl = new ucTemperatureGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);
        private ucRPMGraphSettings _RPMMainCtrl = new ucRPMGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph);

        /// <summary>
        /// Shown for the "All" group; unlike the sensor controls it takes no config type.
        /// </summary>
        private ucXAxisGraphSettings _AxisMainCtrl = new ucXAxisGraphSettings();

        /// <summary>
        /// Three sets of four controls follow, one set per overlay type. Each instance is kept for
        /// the life of the form, so edits to one overlay stay in place while another is shown.
        /// </summary>
        private ucUSGraphSettings _USOverlay1Ctrl = new ucUSGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
        private ucAccGraphSettings _AccOverlay1Ctrl = new ucAccGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
        private ucTemperatureGraphSettings _TempOverlay1Ctrl = new ucTemperatureGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);
        private ucRPMGraphSettings _RPMOverlay1Ctrl = new ucRPMGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne);


        private ucUSGraphSettings _USOverlay2Ctrl = new ucUSGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
        private ucAccGraphSettings _AccOverlay2Ctrl = new ucAccGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
        private ucTemperatureGraphSettings _TempOverlay2Ctrl = new ucTemperatureGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);
        private ucRPMGraphSettings _RPMOverlay2Ctrl = new ucRPMGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo);

        private ucUSGraphSettings _USOverlay3Ctrl = new ucUSGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
        private ucAccGraphSettings _AccOverlay3Ctrl = new ucAccGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
        private ucTemperatureGraphSettings _TempOverlay3Ctrl = new ucTemperatureGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);
        private ucRPMGraphSettings _RPMOverlay3Ctrl = new ucRPMGraphSettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree);

        private List<SysConfig> _OverlayOneSettings = new List<SysConfig>();
        private List<SysConfig> _OverlayTwoSettings = new List<SysConfig>();
        private List<SysConfig> _OverlayThreeSettings = new List<SysConfig>();

        /// <summary>
        /// Set only by ucOverlayList_ValueChanged and read by uceOverSensorGroup_SelectionChanged.
        /// Until an overlay is picked it holds the enum's default value, which sends the
        /// sensor-group switch to its fallback paths.
        /// </summary>
        private SysConfigBusinessLogic.SysConfigTypes _CurrentOverlayType;
        private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus;
       
        /// <summary>
        /// The status starts at None, so closing the form without a completed main save reports
        /// None.
        /// </summary>
        public frmGraphDefaultSettings()
        {
            InitializeComponent();
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
        }

        /// <summary>
        /// The overlay editors start disabled and are enabled only once ucOverlayList_ValueChanged
        /// has a chosen overlay to bind them to.
        /// </summary>
        private void frmGraphDefaultSettings_Load(object sender, EventArgs e)
        {
            uceOverSensorGroup.Enabled = false;
            ucOverShowAlarm.Enabled = false;
            cmdSaveOlay.Enabled = false;

            // The first argument is the DataValue that uceSensorGroup_SelectionChanged switches
            // on, so it must match those case labels exactly. Only the second argument is
            // localized. Selecting index 0 picks Ultrasound.
            uceSensorGroup.Items.Add("Ultrasound", _ResManager.GetString("SG_Ultrasound", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Vibration", _ResManager.GetString("SG_Vibration", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Temperature", _ResManager.GetString("SG_Temperature", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("RPM", _ResManager.GetString("SG_RPM", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("All", _ResManager.GetString("SG_All", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceSensorGroup.SelectedIndex = 0;

            // The overlay combo gets the same keys but no "All" entry, since the overlay switch
            // has no axis control to show.
            uceOverSensorGroup.Items.Add("Ultrasound", _ResManager.GetString("SG_Ultrasound", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Vibration", _ResManager.GetString("SG_Vibration", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Temperature", _ResManager.GetString("SG_Temperature", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("RPM", _ResManager.GetString("SG_RPM", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture));
            uceOverSensorGroup.SelectedIndex = 0;

            // The date editors display dates in the application culture. LoadGeneralSettings runs
            // before SetMinimumDate so the minimum comes from the stored From date rather than the
            // designer default.
            this.dtpMesFrom.FormatProvider = UltraWave_Suite.Base_Classes.BLShared.CurrentCulture;
            this.dtpMesTo.FormatProvider = UltraWave_Suite.Base_Classes.BLShared.CurrentCulture;
            LoadGeneralSettings();
            SetMinimumDate();
        }

       /// <summary>
       /// Each setting is fetched by key, and an empty string means nothing is stored, so the
       /// control keeps its designer value. Flags are stored as "0" or "1" and go through
       /// Convert.ToInt32 then Convert.ToBoolean: "1" becomes checked, "0" unchecked, and
       /// non-numeric text throws, uncaught here.
       /// </summary>
       private void LoadGeneralSettings()
        {
            SysConfigBusinessLogic sb = new SysConfigBusinessLogic();
            string SetValue = string.Empty;
            // This is a fallback selection. The three measure-limit keys are then checked in the
            // order All, Recent, DateRange, and each non-empty one checks its radio button, which
            // clears the others in the same tab. So the last non-empty key wins;
            // GetGeneralSettings normally leaves only one non-empty.
            optAllMes.Checked = true;
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor);
            if (SetValue != string.Empty)
            {
                // The stored text is what GetGeneralSettings saves from Color.Name, handed back to
                // BLShared.ColorFromStored.
                this.ucpBackColor.Value = BLShared.ColorFromStored(SetValue);
                SetValue = string.Empty;
            }
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.ShowCrossCursor);
            if (SetValue != string.Empty)
            {
                this.uchkShowCursors.Checked = Convert.ToBoolean(Convert.ToInt32(SetValue));
                SetValue = string.Empty;
            }
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.ShowDateOnXAxis);
            if (SetValue != string.Empty)
            {
                this.uchkShowDate.Checked = Convert.ToBoolean(Convert.ToInt32(SetValue));
                SetValue = string.Empty;
            }
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.ShowTimeOnXAxis);
            if (SetValue != string.Empty)
            {
                this.uchkShowTime.Checked = Convert.ToBoolean(Convert.ToInt32(SetValue));
                SetValue = string.Empty;
            }
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All);
            if (SetValue != string.Empty)
            {
                optAllMes.Checked = true;
                SetValue = string.Empty;
            }
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent);
            if (SetValue != string.Empty)
            {
                optMostRecent.Checked = true;
                // The stored count becomes the numeric editor's value, for example "50" gives 50.
                // Text that is not an integer makes Convert.ToInt32 throw.
                txtMostResNumber.Value = Convert.ToInt32(SetValue);
                SetValue = string.Empty;
            }
            // Trim removes surrounding whitespace so a blank stored value counts as empty. The
            // value must contain a comma: without one, IndexOf returns -1 and Substring(0, -1)
            // throws.
            SetValue = sb.RetrieveStaticTrendingDefaultSetting(SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange).Trim();
            if (SetValue != string.Empty)
            {
                DateTime tmpDate;
                // The stored range is "from,to" in "dd/MMM/yyyy HH:mm:ss" of the current culture,
                // as GetGeneralSettings writes it, for example "05/Mar/2012 14:30:00,13/Mar/2012
                // 00:00:00". The text before the comma is the From date.
                if (DateTime.TryParseExact(SetValue.Substring(0, SetValue.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out tmpDate))
                {
                    // The From editor keeps the parsed date even if the To half then fails to
                    // parse. In that case the date-range option is not selected. A month
                    // abbreviation saved under a different culture can fail to parse in this way.
                    dtpMesFrom.Value = tmpDate;
                    if (DateTime.TryParseExact(SetValue.Substring(SetValue.IndexOf(",") + 1), "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out tmpDate))
                    {
                        // The range option is chosen only when both halves parse.
                        dtpMesTo.Value = tmpDate;
                        optDateRange.Checked = true;
                    }
                }
                SetValue = string.Empty;
            }
        }

        /// <summary>
        /// To is raised to From before MinDate is set, so its value never sits below the new
        /// minimum. Example: From 20 Mar and To 13 Mar gives To 20 Mar, then MinDate 20 Mar.
        /// Exceptions are logged at error level and not rethrown.
        /// </summary>
        private void SetMinimumDate()
        {
            try
            {
                if (dtpMesTo.DateTime < dtpMesFrom.DateTime)
                {
                    dtpMesTo.DateTime = dtpMesFrom.DateTime;
                }
                dtpMesTo.MinDate = dtpMesFrom.DateTime;

            }
            catch (Exception er)
            {
                Log.Instance.LogMsg(er.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Every change to From reapplies the floor, so To is never left earlier than From.
        /// </summary>
        private void dtpMesFrom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetMinimumDate();
            }
            catch (Exception er)
            {
                Log.Instance.LogMsg(er.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Maps the selected item's DataValue key to its prebuilt control and makes that control
        /// the panel's only child, filling it without a border. Controls.Clear removes the previous
        /// control without disposing it, so it can be added back later with its edits. A key
        /// matching no case leaves the panel unchanged.
        /// </summary>
        private void uceSensorGroup_SelectionChanged(object sender, EventArgs e)
        {
            UserControl ActiveControl = null;

            switch (uceSensorGroup.SelectedItem.DataValue.ToString())
            {
                case "Ultrasound":
                    ActiveControl = _USMainCtrl;
                    break;
                case "Vibration":
                    ActiveControl = _AccMainCtrl;
                    break;
                case "Temperature":
                    ActiveControl = _TempMainCtrl;
                    break;
                case "RPM":
                    ActiveControl = _RPMMainCtrl;
                    break;
                case "All":
                    ActiveControl = _AxisMainCtrl;
                    break;
            }

            if (ActiveControl != null)
            {
                panelMainUserControl.Controls.Clear();
                ActiveControl.Dock = DockStyle.Fill;
                ActiveControl.BorderStyle = BorderStyle.None;
                panelMainUserControl.Controls.Add(ActiveControl);
            }
        }

        /// <summary>
        /// Builds one list of general settings plus every main control's settings and writes them
        /// in a single UpdateSystemSettings call. The nested checks mean the form closes only if
        /// the update and both reloads return true. On any false result the form stays open with
        /// status unchanged and shows no message.
        /// </summary>
        private void cmdSaveMain_Click(object sender, EventArgs e)
        {
            SysConfigBusinessLogic sb = new SysConfigBusinessLogic();

            List<SysConfig> UpdateList = new List<SysConfig>();

            UpdateList.AddRange(GetGeneralSettings());
            UpdateList.AddRange(_USMainCtrl.GetSettings());
            UpdateList.AddRange(_AccMainCtrl.GetSettings());
            UpdateList.AddRange(_RPMMainCtrl.GetSettings());
            UpdateList.AddRange(_TempMainCtrl.GetSettings());
            UpdateList.AddRange(_AxisMainCtrl.GetSettings());

            if (sb.UpdateSystemSettings(UpdateList))
            {
                if (sb.ReloadStaticTrendingDefaultSettings())
                    if (sb.ReloadStaticTrendingGraphSettings())
                    {
                        _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted;
                        this.Close();
                    }
            }
        }

        /// <summary>
        /// Returns seven StaticTrending_Defaults entries: background color, three flags as "1" or
        /// "0" via Convert.ToInt32(bool), and the three measure-limit keys. All three limit keys
        /// are always written, and the unselected ones are written as "". Example: with Most Recent
        /// at 50 the entries are All "", Recent "50", DateRange "", which is what
        /// LoadGeneralSettings expects.
        /// </summary>
        private List<SysConfig> GetGeneralSettings()
        {
            List<SysConfig> TmpList = new List<SysConfig>();
            // Color.Name gives the known-color name such as "White" for named colors, and a hex
            // ARGB string for others.
            SysConfig RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor, ucpBackColor.Color.Name);
            TmpList.Add(RetVal);

            RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.ShowCrossCursor, Convert.ToInt32(this.uchkShowCursors.Checked).ToString());
            TmpList.Add(RetVal);

            RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.ShowDateOnXAxis, Convert.ToInt32(this.uchkShowDate.Checked).ToString());
            TmpList.Add(RetVal);

            RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.ShowTimeOnXAxis, Convert.ToInt32(this.uchkShowTime.Checked).ToString());
            TmpList.Add(RetVal);

            if (optAllMes.Checked)
            {
                RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All, "All");
            }
            else
            {
                RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All, "");
            }
            TmpList.Add(RetVal);

            if (optMostRecent.Checked)
            {
                RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent, this.txtMostResNumber.Value.ToString());
            }
            else
            {
                RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent, "");
            }
            TmpList.Add(RetVal);

            if (optDateRange.Checked)
            {
                // The date halves are formatted with the current culture, the same culture
                // LoadGeneralSettings parses with. The comma joins them and is where the loader
                // splits.
                RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange, dtpMesFrom.DateTime.ToString("dd/MMM/yyyy HH:mm:ss") + ',' + dtpMesTo.DateTime.ToString("dd/MMM/yyyy HH:mm:ss"));
            }
            else
            {
                RetVal = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange, "");
            }
            TmpList.Add(RetVal);

            return TmpList;
        }

        #region Overlay Settings
        /// <summary>
        /// The item's DataValue string is parsed to an int and cast to SysConfigTypes. The switch
        /// in uceOverSensorGroup_SelectionChanged and the one in cmdSaveOlay_Click act only when
        /// the result equals one of the three overlay members. Text that does not parse as an
        /// integer makes Convert.ToInt32 throw. The direct call at the end refreshes the panel for
        /// the new overlay while keeping the current sensor group.
        /// </summary>
        private void ucOverlayList_ValueChanged(object sender, EventArgs e)
        {
            _CurrentOverlayType = (SysConfigBusinessLogic.SysConfigTypes)(Convert.ToInt32(ucOverlayList.Value.ToString()));
            uceOverSensorGroup.Enabled = true;
            ucOverShowAlarm.Enabled = true;
            cmdSaveOlay.Enabled = true;
            uceOverSensorGroup_SelectionChanged(uceOverSensorGroup, e);
        }

        /// <summary>
        /// Picks the control for the pair of sensor group and _CurrentOverlayType. For Vibration,
        /// Temperature and RPM, an overlay type matching none of the three leaves ActiveControl
        /// null, so the panel keeps whatever it showed before.
        /// </summary>
        private void uceOverSensorGroup_SelectionChanged(object sender, EventArgs e)
        {
            UserControl ActiveControl = null;

            switch (uceOverSensorGroup.SelectedItem.DataValue.ToString())
            {
                // Only this branch sets Enabled. Its fallback shows the overlay-one ultrasound
                // control disabled, and choosing overlay one later enables it again.
                case "Ultrasound":
                    if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne)
                    {
                        ActiveControl = _USOverlay1Ctrl;
                        ActiveControl.Enabled = true;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo)
                    {
                        ActiveControl = _USOverlay2Ctrl;
                        ActiveControl.Enabled = true;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree)
                    {
                        ActiveControl = _USOverlay3Ctrl;
                        ActiveControl.Enabled = true;
                    }
                    else
                    {
                        ActiveControl = _USOverlay1Ctrl;
                        ActiveControl.Enabled = false;
                    }
                    break;
                case "Vibration":
                    if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne)
                    {
                        ActiveControl = _AccOverlay1Ctrl;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo)
                    {
                        ActiveControl = _AccOverlay2Ctrl;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree)
                    {
                        ActiveControl = _AccOverlay3Ctrl;
                    }
                    break;
                case "Temperature":
                    if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne)
                    {
                        ActiveControl = _TempOverlay1Ctrl;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo)
                    {
                        ActiveControl = _TempOverlay2Ctrl;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree)
                    {
                        ActiveControl = _TempOverlay3Ctrl;
                    }
                    break;
                case "RPM":
                    if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne)
                    {
                        ActiveControl = _RPMOverlay1Ctrl;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo)
                    {
                        ActiveControl = _RPMOverlay2Ctrl;
                    }
                    else if (_CurrentOverlayType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree)
                    {
                        ActiveControl = _RPMOverlay3Ctrl;
                    }
                    break;
            }

            if (ActiveControl != null)
            {
                panelOverlayUserControl.Controls.Clear();
                ActiveControl.Dock = DockStyle.Fill;
                ActiveControl.BorderStyle = BorderStyle.None;
                panelOverlayUserControl.Controls.Add(ActiveControl);
            }
        }

        /// <summary>
        /// The overlay type is read again from ucOverlayList rather than from _CurrentOverlayType.
        /// Only the four controls of that overlay are collected. If the type matches no case, the
        /// list holds just the show-alarms entry.
        /// </summary>
        private void cmdSaveOlay_Click(object sender, EventArgs e)
        {
            var UpdateList = new List<SysConfig>();
            SysConfigBusinessLogic.SysConfigTypes CurrentSetting = (SysConfigBusinessLogic.SysConfigTypes)(Convert.ToInt32(ucOverlayList.Value.ToString()));
            switch (CurrentSetting)
            {
                case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne:
                    UpdateList.AddRange(_USOverlay1Ctrl.GetSettings());
                    UpdateList.AddRange(_AccOverlay1Ctrl.GetSettings());
                    UpdateList.AddRange(_RPMOverlay1Ctrl.GetSettings());
                    UpdateList.AddRange(_TempOverlay1Ctrl.GetSettings());
                    break;
                case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo:
                    UpdateList.AddRange(_USOverlay2Ctrl.GetSettings());
                    UpdateList.AddRange(_AccOverlay2Ctrl.GetSettings());
                    UpdateList.AddRange(_RPMOverlay2Ctrl.GetSettings());
                    UpdateList.AddRange(_TempOverlay2Ctrl.GetSettings());
                    break;
                case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree:
                    UpdateList.AddRange(_USOverlay3Ctrl.GetSettings());
                    UpdateList.AddRange(_AccOverlay3Ctrl.GetSettings());
                    UpdateList.AddRange(_RPMOverlay3Ctrl.GetSettings());
                    UpdateList.AddRange(_TempOverlay3Ctrl.GetSettings());
                    break;
            }

            // The show-alarms flag is stored under the overlay's own type as "1" or "0". The
            // single checkbox serves all three overlays and is not filled from stored values in
            // this form, so its current state is what gets written for the selected overlay.
            SysConfig RetVal = new SysConfig(CurrentSetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms, Convert.ToInt32(ucOverShowAlarm.Checked).ToString());
            UpdateList.Add(RetVal);

            SysConfigBusinessLogic sb = new SysConfigBusinessLogic();
            // A successful write reloads only the saved overlay's settings. Either way the form
            // stays open and _CurrentStatus is left as it was.
            if (sb.UpdateSystemSettings(UpdateList))
            {
                sb.ReloadStaticTrendingOverlaySettings((SysConfigBusinessLogic.SysConfigTypes)(Convert.ToInt32(ucOverlayList.Value.ToString())));
            }
        }
        #endregion

    }
}
