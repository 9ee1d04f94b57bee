using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using UltraWave_Suite.Base_Classes;
using System.Resources;

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        private void frmBasicTrendingDefaults_Load(object sender, EventArgs e)
        {
            #region load Combos
            // Each combo gets its own array of the enum names in declaration order. Index 0 is
            // therefore the first LineDrawStyle name.
            ucXLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));

            ucUSMaxRMSLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucUSRMSLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucUSCrestLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucUSPeakLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));

            ucVibPeakAccLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucVibRMSAccLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucVibCFAccLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucVibRMSVeloLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));

            ucHumRelHumLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucHumDryTempLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucTempLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucRPMLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucMFLLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));

            ucOverlayUSRMSLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverUSMaxRMSLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverUSPeakLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverUSCrestLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));

            ucOverVibRMSAccLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverVibAccPeakLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverVibAccCFLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverVibVeloRMSLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));

            ucOverHumRelHumLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverHumDryTempLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverTempLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverRPMLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));
            ucOverMFLLineStyle.DataSource = Enum.GetNames(typeof(LineDrawStyle));


            // Every style combo starts on the first enum name until a load sets it.
            ucXLineStyle.SelectedIndex = 0;

            ucUSMaxRMSLineStyle.SelectedIndex = 0;
            ucUSRMSLineStyle.SelectedIndex = 0;
            ucUSPeakLineStyle.SelectedIndex = 0;
            ucUSCrestLineStyle.SelectedIndex = 0;

            ucVibRMSAccLineStyle.SelectedIndex = 0;
            ucVibPeakAccLineStyle.SelectedIndex = 0;
            ucVibCFAccLineStyle.SelectedIndex = 0;
            ucVibRMSVeloLineStyle.SelectedIndex = 0;

            ucHumRelHumLineStyle.SelectedIndex = 0;
            ucHumDryTempLineStyle.SelectedIndex = 0;
            ucTempLineStyle.SelectedIndex = 0;
            ucRPMLineStyle.SelectedIndex = 0;
            ucMFLLineStyle.SelectedIndex = 0;

            ucOverlayUSRMSLineStyle.SelectedIndex = 0;
            ucOverUSMaxRMSLineStyle.SelectedIndex = 0;
            ucOverUSPeakLineStyle.SelectedIndex = 0;
            ucOverUSCrestLineStyle.SelectedIndex = 0;

            ucOverVibRMSAccLineStyle.SelectedIndex = 0;
            ucOverVibAccPeakLineStyle.SelectedIndex = 0;
            ucOverVibAccCFLineStyle.SelectedIndex = 0;
            ucOverVibVeloRMSLineStyle.SelectedIndex = 0;

            ucOverHumRelHumLineStyle.SelectedIndex = 0;
            ucOverHumDryTempLineStyle.SelectedIndex = 0;
            ucOverTempLineStyle.SelectedIndex = 0;
            ucOverRPMLineStyle.SelectedIndex = 0;
            ucOverMFLLineStyle.SelectedIndex = 0;

            // The first argument is the data value and the second is the localized display text.
            // Code that compares Value therefore sees the fixed English key in every culture.
            uceSensorGroup.Items.Add("Ultrasound", _ResManager.GetString("SG_Ultrasound", BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Temperature", _ResManager.GetString("SG_Temperature", BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("RPM", _ResManager.GetString("SG_RPM", BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("MFL", _ResManager.GetString("SG_MFL", BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Humidity", _ResManager.GetString("SG_Humidity", BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("Vibration", _ResManager.GetString("SG_Vibration", BLShared.CurrentUICulture));
            uceSensorGroup.Items.Add("All", _ResManager.GetString("SG_All", BLShared.CurrentUICulture));
            uceSensorGroup.SelectedIndex = 0;

            // The overlay list has no "All" entry, unlike the main sensor group list.
            uceOverSensorGroup.Items.Add("Ultrasound", _ResManager.GetString("SG_Ultrasound", BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Temperature", _ResManager.GetString("SG_Temperature", BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("RPM", _ResManager.GetString("SG_RPM", BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("MFL", _ResManager.GetString("SG_MFL", BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Humidity", _ResManager.GetString("SG_Humidity", BLShared.CurrentUICulture));
            uceOverSensorGroup.Items.Add("Vibration", _ResManager.GetString("SG_Vibration", BLShared.CurrentUICulture));
            uceOverSensorGroup.SelectedIndex = 0;
            #endregion

            //load system settings or graph settings
            if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.SystemSetting)
            {
                LoadSystemUI();
                LoadSystemSetiings();
            }
            else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
            {
                LoadGraphUI();
                LoadGraphSetiings();
            }

            //Set Date time format
            this.dtpMesFrom.FormatProvider = BLShared.CurrentCulture;
            this.dtpMesTo.FormatProvider = BLShared.CurrentCulture;
            SetMinimumDate();
        }

        #region Helpers
        private void ucOverlayList_ValueChanged(object sender, EventArgs e)
        {
            // These overlay groups and the save button are enabled on every selection change.
            // gFullPath is always disabled.
            groupBox5.Enabled = true;
            groupBox18.Enabled = true;
            groupBox6.Enabled = true;
            groupBox7.Enabled = true;
            groupBox27.Enabled = true;
            groupBox26.Enabled = true;
            groupBox25.Enabled = true;
            groupBox24.Enabled = true;
            groupBox23.Enabled = true;
            groupBox19.Enabled = true;
            groupBox20.Enabled = true;
            groupBox21.Enabled = true;
            groupBox22.Enabled = true;

            gFullPath.Enabled = false;

            ucOverShowAlarm.Enabled = true;
            ucOverShowEvents.Enabled = true;

            cmdSaveOlay.Enabled = true;

            // In system mode the selected type is passed straight through, with no check that it
            // is an overlay type.
            if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.SystemSetting)
                LoadOverlaySystemSettings((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(ucOverlayList.Value.ToString()));
            else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
            {
                // Value is taken as an integer SysConfigTypes code. A null or non-numeric Value
                // throws here. Only the three overlay types load anything; any other code leaves
                // the controls enabled with their current contents.
                switch ((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(ucOverlayList.Value.ToString()))
                {
                    case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne:
                        LoadOverlayGraphSettings(_OverlayOneSettings);
                        break;
                    case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo:
                        LoadOverlayGraphSettings(_OverlayTwoSettings);
                        break;
                    case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree:
                        LoadOverlayGraphSettings(_OverlayThreeSettings);
                        break;
                    default:
                        break;
                }
            }
        }

        private void ucShowPeak_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the show box also clears both grid options. Checking it again does not
            // restore them.
            if (!ucShowUSMaxRMS.Checked)
            {
                ucUSMaxRMSMajor.Checked = false;
                ucUSMaxRMSMinor.Checked = false;
            }
        }

        private void ucCrestShow_CheckedChanged(object sender, EventArgs e)
        {
            if (!ucShowUSCrest.Checked)
            {
                ucUSCrestMajor.Checked = false;
                ucUSCrestMinor.Checked = false;
            }
        }

        private void ucShowRMS_CheckedChanged(object sender, EventArgs e)
        {
            if (!ucShowUSRMS.Checked)
            {
                ucUSRmsMajor.Checked = false;
                ucUSRmsMinor.Checked = false;
            }
        }

        private void ucOverRmsShow_CheckedChanged(object sender, EventArgs e)
        {
            if (!ucShowOverUSRMS.Checked)
            {
                ucOverUSRMSMajor.Checked = false;
                ucOverUSRMSMinor.Checked = false;
            }
        }

        private void ucOverPeakShow_CheckedChanged(object sender, EventArgs e)
        {
            if (!ucShowOverUSPeak.Checked)
            {
                ucOverUSPeakMajor.Checked = false;
                ucOverUSPeakMinor.Checked = false;
            }
        }

        private void ucOverCrestShow_CheckedChanged(object sender, EventArgs e)
        {
            if (!ucShowOverUSCrest.Checked)
            {
                ucOverUSCrestMajor.Checked = false;
                ucOverUSCrestMinor.Checked = false;
            }
        }

        private void ucMainRMSY_CheckedChanged(object sender, EventArgs e)
        {
            // The Y-axis value editor can only be edited while its checkbox is checked.
            unMainUSRmsY.Enabled = ucMainUSRMSY.Checked;
        }

        private void ucMainPeakY_CheckedChanged(object sender, EventArgs e)
        {
            unMainUSMaxRMSY.Enabled = ucMainUSMaxRMSY.Checked;
        }

        private void ucMainCFY_CheckedChanged(object sender, EventArgs e)
        {
            unMainUSCrestY.Enabled = ucMainUSCrestY.Checked;
        }

        private void ucOverlayRMSY_CheckedChanged(object sender, EventArgs e)
        {
            unOverUSRMSY.Enabled = ucOverUSRMSY.Checked;
        }

        private void ucOverlayPeakY_CheckedChanged(object sender, EventArgs e)
        {
            unOverUSPeakY.Enabled = ucOverUSPeakY.Checked;
        }

        private void ucOverlayCFY_CheckedChanged(object sender, EventArgs e)
        {
            unOverUSCFY.Enabled = ucOverUSCFY.Checked;
        }
        #endregion

        #region Save
        private void SaveMain()
        {
            // In any other mode nothing is saved and the form stays open.
            if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.SystemSetting)
                SaveSystemSettings();
            else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
                SaveGraphSettings();
        }

        private void cmdSaveMain_Click(object sender, EventArgs e)
        {
            SaveMain();
        }

        private void SaveSystemSettings()
        {
            List<SysConfig> sysSettings = new List<SysConfig>();

            // Both groups go into one list, so they are written by a single UpdateSystemSettings
            // call.
            AddDefaultSettings(sysSettings);

            AddMainGraphSettings(sysSettings);    

            // The form closes and reports Completted only if the update and both reloads succeed.
            // On any failure it stays open and _CurrentStatus is left unchanged.
            if ((_ConfigManager.UpdateSystemSettings(sysSettings)))
            {
                if (_ConfigManager.ReloadStaticTrendingDefaultSettings())
                    if (_ConfigManager.ReloadStaticTrendingGraphSettings())
                    {
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        this.Close();
                    }
            }
        }

        private void SaveGraphSettings()
        {
            // Graph mode writes nothing to storage here. It only refills the two lists held by the
            // form, and clears them first so that saving twice does not leave duplicate entries.
            _GeneralSettings.Clear();
            _GraphSettings.Clear();

            // Unlike system mode, general and main-graph entries go into separate lists.
            AddDefaultSettings(_GeneralSettings);
            AddMainGraphSettings(_GraphSettings);
            

            _CurrentStatus = BLShared.UIStatus.Completted;
            this.Close();
        }

        private void AddDefaultSettings(List<SysConfig> TrendingSettings)
        {
            //-Backgroun color
            SysConfig BackC = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor, this.ucpBackColor.Color.Name);
            TrendingSettings.Add(BackC);

            //Cursor
            SysConfig cursor = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.ShowCrossCursor, Convert.ToInt32(uchkShowCursors.Checked).ToString());
            TrendingSettings.Add(cursor);

            //-Event color
            SysConfig event_color = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.EventColor, this.ucpEventColor.Color.Name);
            TrendingSettings.Add(event_color);

            //-Date on X axis
            SysConfig date = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.ShowDateOnXAxis, Convert.ToInt32(uchkShowDate.Checked).ToString());
            TrendingSettings.Add(date);

            //-Time on X axis
            SysConfig time = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.ShowTimeOnXAxis, Convert.ToInt32(uchkShowTime.Checked).ToString());
            TrendingSettings.Add(time);

            //-Measurement limitation
            SysConfig MeasureAll = null;

            // All three limit keys are always written, and each option that is not selected gets
            // an empty value. That way a stored choice from an earlier save cannot stay active
            // next to the new one.
            if (this.optAllMes.Checked)
            {
                MeasureAll = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All, "All");
            }
            else
            {
                MeasureAll = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_All, "");
            }
            // AddDefaultSettings always adds exactly eight entries: background, cursor, event
            // colour, date, time and the three limit keys.
            TrendingSettings.Add(MeasureAll);

            SysConfig MeasureRe = null;
            if (this.optMostRecent.Checked)
            {
                // The count is stored as text, and only when the most-recent option is selected.
                MeasureRe = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent, this.txtMostResNumber.Value.ToString());
            }
            else
            {
                MeasureRe = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_Recent, "");
            }
            TrendingSettings.Add(MeasureRe);

            SysConfig MeasureDate = null;

            if (this.optDateRange.Checked)
            {
                // The range is stored as two timestamps in the same fixed pattern, joined by a
                // comma. With no format provider, the month abbreviation follows the thread's
                // current culture, not BLShared.CurrentCulture set on the pickers, so whatever
                // reads this back must parse under a matching culture.
                MeasureDate = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange, this.dtpMesFrom.DateTime.ToString("dd/MMM/yyyy HH:mm:ss") + "," + this.dtpMesTo.DateTime.ToString("dd/MMM/yyyy HH:mm:ss"));
            }
            else
            {
                MeasureDate = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_Defaults, SysConfigBusinessLogic.StaticTrendingDefaults.MeasureLimit_DateRange, "");
            }

            TrendingSettings.Add(MeasureDate);
        }
        #endregion
    }
}
