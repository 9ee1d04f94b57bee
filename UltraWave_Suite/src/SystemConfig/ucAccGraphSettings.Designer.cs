using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using UltraWave_Suite.Base_Classes;
using System.Data;
using System.Windows.Forms;
using static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic;

namespace UltraWave_Suite.SystemConfig
{
	public class ucAccGraphSettings : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private SysConfigBusinessLogic.SysConfigTypes _CurrentConfigType;
		private System.Windows.Forms.GroupBox groupBox9;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor unVibAccPeakY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccPeakY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccPeakMinor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccPeakMajor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowVibAccPeak;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpVibAccPeakColor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel29;
		private System.Windows.Forms.GroupBox groupBox10;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor unVibAccCrestY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccCrestY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccCrestMinor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccCrestMajor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowVibAccCrest;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpVibAccCrestColor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel32;
		private System.Windows.Forms.GroupBox groupBox11;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor unVibVeloRMSY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibVeloRMSY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibVeloRMSMinor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibVeloRMSMajor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowVibVeloRMS;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpVibVeloRMSColor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel35;
		private System.Windows.Forms.GroupBox groupBox12;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor unVibAccRMSY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccRMSY;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccRMSMinor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucVibAccRMSMajor;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowVibAccRMS;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpVibAccRMSColor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel38;

		public ucAccGraphSettings(SysConfigBusinessLogic.SysConfigTypes _ConfigType)
		{
			InitializeComponent();

			//
            // Set the current config type
            //
            this._CurrentConfigType = _ConfigType; 
		}

        private void ucAccGraphSettings_Load(object sender, EventArgs e)
        {
            if(this._CurrentConfigType == SysConfigTypes.StaticTrending_MainGraph)
            {
                LoadMainSettings();
            }
            else
            {
                LoadOverlaySettings();
            }
        }

        private void LoadMainSettings()
        {
            SysConfigBusinessLogic objSharedLibConfigBusinessLogic = new SysConfigBusinessLogic();
            string strVal = string.Empty;

            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibAccRMSAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisLineColor);
            if(strVal != string.Empty)
            {
                this.ucpVibAccRMSColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines);
            if(strVal != string.Empty)
            {
                this.ucVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines);
            if(strVal != string.Empty)
            {
                this.ucVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSMaxYValue);
            if(strVal != string.Empty)
            {
                this.ucVibAccRMSY.Checked = true;
                this.unVibAccRMSY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }

            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibPeakAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibAccPeakColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibAccPeakY.Checked = true;
                this.unVibAccPeakY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }

            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibCrestFacAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibAccCrestColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibAccCrestY.Checked = true;
                this.unVibAccCrestY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }

            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibVeloRMSAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibVeloRMSColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibVeloRMSY.Checked = true;
                this.unVibVeloRMSY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }
        }

        private void LoadOverlaySettings()
        {
            SysConfigBusinessLogic objSharedLibConfigBusinessLogic = new SysConfigBusinessLogic();
            string strVal = string.Empty;

            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibAccRMSAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibAccRMSColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibAccRMSY.Checked = true;
                this.unVibAccRMSY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }

            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibPeakAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibAccPeakColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibAccPeakY.Checked = true;
                this.unVibAccPeakY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }

            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibCrestFacAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibAccCrestColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibAccCrestY.Checked = true;
                this.unVibAccCrestY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }

            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibVeloRMSAxis);
            if (strVal != string.Empty)
            {
                this.ucShowVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor);
            if (strVal != string.Empty)
            {
                this.ucpVibVeloRMSColor.Value = BLShared.ColorFromStored(strVal);
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines);
            if (strVal != string.Empty)
            {
                this.ucVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(strVal));
                strVal = string.Empty;
            }
            strVal = objSharedLibConfigBusinessLogic.RetrieveGraphOverlaySetting(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSMaxYValue);
            if (strVal != string.Empty)
            {
                this.ucVibVeloRMSY.Checked = true;
                this.unVibVeloRMSY.Value = Convert.ToDouble(strVal);
                strVal = string.Empty;
            }
        }

        private List<SysConfig> GetMainSettings()
        {
            List<SysConfig> lstSetting = new List<SysConfig>();

            SysConfig settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibAccRMSAxis, Convert.ToInt32(ucShowVibAccRMS.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisLineColor, ucpVibAccRMSColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibAccRMSMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibAccRMSMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if(ucVibAccRMSY.Checked)
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSMaxYValue, unVibAccRMSY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSMaxYValue, "");
            }
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibVeloRMSAxis, Convert.ToInt32(ucShowVibVeloRMS.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisLineColor, ucpVibVeloRMSColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibVeloRMSMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibVeloRMSMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if(ucVibVeloRMSY.Checked)
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSMaxYValue, unVibVeloRMSY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSMaxYValue, "");
            }
            lstSetting.Add(settingItem);
            
            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibPeakAxis, Convert.ToInt32(ucShowVibAccPeak.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisLineColor, ucpVibAccPeakColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines, Convert.ToInt32(ucVibAccPeakMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines, Convert.ToInt32(ucVibAccPeakMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if (ucVibAccPeakY.Checked)
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakMaxYValue, unVibAccPeakY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakMaxYValue, "");
            }
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibCrestFacAxis, Convert.ToInt32(ucShowVibAccCrest.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisLineColor, ucpVibAccCrestColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucVibAccCrestMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucVibAccCrestMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if (ucVibAccCrestY.Checked)
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacMaxYValue, unVibAccCrestY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacMaxYValue, "");
            }
            lstSetting.Add(settingItem);


            return lstSetting;
        }

        private List<SysConfig> GetOverlaySettings()
        {
            List<SysConfig> lstSetting = new List<SysConfig>();

            SysConfig settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibAccRMSAxis, Convert.ToInt32(ucShowVibAccRMS.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisLineColor, ucpVibAccRMSColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibAccRMSMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibAccRMSMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if (ucVibAccRMSY.Checked)
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSMaxYValue, unVibAccRMSY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibAccRMSMaxYValue, "");
            }
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibPeakAxis, Convert.ToInt32(ucShowVibAccPeak.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakAxisLineColor, ucpVibAccPeakColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines, Convert.ToInt32(ucVibAccPeakMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines, Convert.ToInt32(ucVibAccPeakMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if (ucVibAccPeakY.Checked)
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakMaxYValue, unVibAccPeakY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibPeakMaxYValue, "");
            }
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibCrestFacAxis, Convert.ToInt32(ucShowVibAccCrest.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisLineColor, ucpVibAccCrestColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucVibAccCrestMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucVibAccCrestMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if (ucVibAccCrestY.Checked)
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacMaxYValue, unVibAccCrestY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibCrestFacMaxYValue, "");
            }
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.ShowVibVeloRMSAxis, Convert.ToInt32(ucShowVibVeloRMS.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor, ucpVibVeloRMSColor.Color.Name);
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibVeloRMSMajor.Checked).ToString());
            lstSetting.Add(settingItem);

            settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibVeloRMSMinor.Checked).ToString());
            lstSetting.Add(settingItem);

            if (ucVibVeloRMSY.Checked)
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSMaxYValue, unVibVeloRMSY.Value.ToString());
            }
            else
            {
                settingItem = new SysConfig(this._CurrentConfigType, StaticTrendingOverlaySettings.VibVeloRMSMaxYValue, "");
            }
            lstSetting.Add(settingItem);

            return lstSetting;
        }


        public List<SysConfig> GetSettings()
        {
            if (this._CurrentConfigType == SysConfigTypes.StaticTrending_MainGraph)
            {
                return GetMainSettings();
            }
            else
            {
                return GetOverlaySettings();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAccGraphSettings));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.unVibAccPeakY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucVibAccPeakY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibAccPeakMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibAccPeakMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowVibAccPeak = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpVibAccPeakColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel29 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.unVibAccCrestY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucVibAccCrestY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibAccCrestMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibAccCrestMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowVibAccCrest = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpVibAccCrestColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel32 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.unVibVeloRMSY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucVibVeloRMSY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibVeloRMSMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibVeloRMSMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowVibVeloRMS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpVibVeloRMSColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel35 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.unVibAccRMSY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucVibAccRMSY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibAccRMSMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucVibAccRMSMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowVibAccRMS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpVibAccRMSColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel38 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibAccPeakY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccPeakY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccPeakMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccPeakMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibAccPeak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibAccPeakColor)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibAccCrestY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccCrestY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccCrestMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccCrestMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibAccCrest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibAccCrestColor)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibVeloRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibVeloRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibVeloRMSMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibVeloRMSMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibVeloRMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibVeloRMSColor)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibAccRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccRMSMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccRMSMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibAccRMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibAccRMSColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.unVibAccPeakY);
            this.groupBox9.Controls.Add(this.ucVibAccPeakY);
            this.groupBox9.Controls.Add(this.ucVibAccPeakMinor);
            this.groupBox9.Controls.Add(this.ucVibAccPeakMajor);
            this.groupBox9.Controls.Add(this.ucShowVibAccPeak);
            this.groupBox9.Controls.Add(this.ucpVibAccPeakColor);
            this.groupBox9.Controls.Add(this.ultraLabel29);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // unVibAccPeakY
            // 
            resources.ApplyResources(this.unVibAccPeakY, "unVibAccPeakY");
            this.unVibAccPeakY.MinValue = 0;
            this.unVibAccPeakY.Name = "unVibAccPeakY";
            this.unVibAccPeakY.PromptChar = ' ';
            // 
            // ucVibAccPeakY
            // 
            this.ucVibAccPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccPeakY, "ucVibAccPeakY");
            this.ucVibAccPeakY.Name = "ucVibAccPeakY";
            // 
            // ucVibAccPeakMinor
            // 
            this.ucVibAccPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccPeakMinor, "ucVibAccPeakMinor");
            this.ucVibAccPeakMinor.Name = "ucVibAccPeakMinor";
            // 
            // ucVibAccPeakMajor
            // 
            this.ucVibAccPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccPeakMajor, "ucVibAccPeakMajor");
            this.ucVibAccPeakMajor.Name = "ucVibAccPeakMajor";
            // 
            // ucShowVibAccPeak
            // 
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.ucShowVibAccPeak.Appearance = appearance1;
            this.ucShowVibAccPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowVibAccPeak, "ucShowVibAccPeak");
            this.ucShowVibAccPeak.Name = "ucShowVibAccPeak";
            // 
            // ucpVibAccPeakColor
            // 
            this.ucpVibAccPeakColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpVibAccPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpVibAccPeakColor, "ucpVibAccPeakColor");
            this.ucpVibAccPeakColor.Name = "ucpVibAccPeakColor";
            // 
            // ultraLabel29
            // 
            resources.ApplyResources(this.ultraLabel29, "ultraLabel29");
            this.ultraLabel29.Name = "ultraLabel29";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.unVibAccCrestY);
            this.groupBox10.Controls.Add(this.ucVibAccCrestY);
            this.groupBox10.Controls.Add(this.ucVibAccCrestMinor);
            this.groupBox10.Controls.Add(this.ucVibAccCrestMajor);
            this.groupBox10.Controls.Add(this.ucShowVibAccCrest);
            this.groupBox10.Controls.Add(this.ucpVibAccCrestColor);
            this.groupBox10.Controls.Add(this.ultraLabel32);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // unVibAccCrestY
            // 
            resources.ApplyResources(this.unVibAccCrestY, "unVibAccCrestY");
            this.unVibAccCrestY.MinValue = 0;
            this.unVibAccCrestY.Name = "unVibAccCrestY";
            this.unVibAccCrestY.PromptChar = ' ';
            // 
            // ucVibAccCrestY
            // 
            resources.ApplyResources(this.ucVibAccCrestY, "ucVibAccCrestY");
            this.ucVibAccCrestY.Name = "ucVibAccCrestY";
            // 
            // ucVibAccCrestMinor
            // 
            this.ucVibAccCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccCrestMinor, "ucVibAccCrestMinor");
            this.ucVibAccCrestMinor.Name = "ucVibAccCrestMinor";
            // 
            // ucVibAccCrestMajor
            // 
            this.ucVibAccCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccCrestMajor, "ucVibAccCrestMajor");
            this.ucVibAccCrestMajor.Name = "ucVibAccCrestMajor";
            // 
            // ucShowVibAccCrest
            // 
            appearance2.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            this.ucShowVibAccCrest.Appearance = appearance2;
            this.ucShowVibAccCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowVibAccCrest, "ucShowVibAccCrest");
            this.ucShowVibAccCrest.Name = "ucShowVibAccCrest";
            // 
            // ucpVibAccCrestColor
            // 
            this.ucpVibAccCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpVibAccCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpVibAccCrestColor, "ucpVibAccCrestColor");
            this.ucpVibAccCrestColor.Name = "ucpVibAccCrestColor";
            // 
            // ultraLabel32
            // 
            resources.ApplyResources(this.ultraLabel32, "ultraLabel32");
            this.ultraLabel32.Name = "ultraLabel32";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.unVibVeloRMSY);
            this.groupBox11.Controls.Add(this.ucVibVeloRMSY);
            this.groupBox11.Controls.Add(this.ucVibVeloRMSMinor);
            this.groupBox11.Controls.Add(this.ucVibVeloRMSMajor);
            this.groupBox11.Controls.Add(this.ucShowVibVeloRMS);
            this.groupBox11.Controls.Add(this.ucpVibVeloRMSColor);
            this.groupBox11.Controls.Add(this.ultraLabel35);
            this.groupBox11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // unVibVeloRMSY
            // 
            resources.ApplyResources(this.unVibVeloRMSY, "unVibVeloRMSY");
            this.unVibVeloRMSY.MinValue = 0;
            this.unVibVeloRMSY.Name = "unVibVeloRMSY";
            this.unVibVeloRMSY.PromptChar = ' ';
            // 
            // ucVibVeloRMSY
            // 
            resources.ApplyResources(this.ucVibVeloRMSY, "ucVibVeloRMSY");
            this.ucVibVeloRMSY.Name = "ucVibVeloRMSY";
            // 
            // ucVibVeloRMSMinor
            // 
            this.ucVibVeloRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibVeloRMSMinor, "ucVibVeloRMSMinor");
            this.ucVibVeloRMSMinor.Name = "ucVibVeloRMSMinor";
            // 
            // ucVibVeloRMSMajor
            // 
            this.ucVibVeloRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibVeloRMSMajor, "ucVibVeloRMSMajor");
            this.ucVibVeloRMSMajor.Name = "ucVibVeloRMSMajor";
            // 
            // ucShowVibVeloRMS
            // 
            appearance3.FontData.BoldAsString = resources.GetString("resource.BoldAsString2");
            this.ucShowVibVeloRMS.Appearance = appearance3;
            this.ucShowVibVeloRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowVibVeloRMS, "ucShowVibVeloRMS");
            this.ucShowVibVeloRMS.Name = "ucShowVibVeloRMS";
            // 
            // ucpVibVeloRMSColor
            // 
            this.ucpVibVeloRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpVibVeloRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpVibVeloRMSColor, "ucpVibVeloRMSColor");
            this.ucpVibVeloRMSColor.Name = "ucpVibVeloRMSColor";
            // 
            // ultraLabel35
            // 
            resources.ApplyResources(this.ultraLabel35, "ultraLabel35");
            this.ultraLabel35.Name = "ultraLabel35";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.unVibAccRMSY);
            this.groupBox12.Controls.Add(this.ucVibAccRMSY);
            this.groupBox12.Controls.Add(this.ucVibAccRMSMinor);
            this.groupBox12.Controls.Add(this.ucVibAccRMSMajor);
            this.groupBox12.Controls.Add(this.ucShowVibAccRMS);
            this.groupBox12.Controls.Add(this.ucpVibAccRMSColor);
            this.groupBox12.Controls.Add(this.ultraLabel38);
            this.groupBox12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // unVibAccRMSY
            // 
            resources.ApplyResources(this.unVibAccRMSY, "unVibAccRMSY");
            this.unVibAccRMSY.MinValue = 0;
            this.unVibAccRMSY.Name = "unVibAccRMSY";
            this.unVibAccRMSY.PromptChar = ' ';
            // 
            // ucVibAccRMSY
            // 
            this.ucVibAccRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccRMSY, "ucVibAccRMSY");
            this.ucVibAccRMSY.Name = "ucVibAccRMSY";
            // 
            // ucVibAccRMSMinor
            // 
            this.ucVibAccRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccRMSMinor, "ucVibAccRMSMinor");
            this.ucVibAccRMSMinor.Name = "ucVibAccRMSMinor";
            // 
            // ucVibAccRMSMajor
            // 
            this.ucVibAccRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucVibAccRMSMajor, "ucVibAccRMSMajor");
            this.ucVibAccRMSMajor.Name = "ucVibAccRMSMajor";
            // 
            // ucShowVibAccRMS
            // 
            appearance4.FontData.BoldAsString = resources.GetString("resource.BoldAsString3");
            this.ucShowVibAccRMS.Appearance = appearance4;
            this.ucShowVibAccRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowVibAccRMS, "ucShowVibAccRMS");
            this.ucShowVibAccRMS.Name = "ucShowVibAccRMS";
            // 
            // ucpVibAccRMSColor
            // 
            this.ucpVibAccRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpVibAccRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            resources.ApplyResources(this.ucpVibAccRMSColor, "ucpVibAccRMSColor");
            this.ucpVibAccRMSColor.Name = "ucpVibAccRMSColor";
            // 
            // ultraLabel38
            // 
            resources.ApplyResources(this.ultraLabel38, "ultraLabel38");
            this.ultraLabel38.Name = "ultraLabel38";
            // 
            // ucAccGraphSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox12);
            this.Name = "ucAccGraphSettings";
            this.Load += new System.EventHandler(this.ucAccGraphSettings_Load);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibAccPeakY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccPeakY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccPeakMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccPeakMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibAccPeak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibAccPeakColor)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibAccCrestY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccCrestY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccCrestMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccCrestMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibAccCrest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibAccCrestColor)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibVeloRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibVeloRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibVeloRMSMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibVeloRMSMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibVeloRMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibVeloRMSColor)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unVibAccRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccRMSMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucVibAccRMSMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowVibAccRMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpVibAccRMSColor)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
