/*
 * Shows and collects the X-axis settings of the static trending main graph: line colour, major and
 * minor grid lines, and whether alarms are shown. On Load it reads each stored value and applies
 * only the non-empty ones, so designer defaults stay otherwise. GetSettings turns the current
 * control state back into SysConfig entries under the same setting keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    public partial class ucXAxisGraphSettings : UserControl
    {
        public ucXAxisGraphSettings()
        {
            InitializeComponent();
        }

        private void ucXAxisGraphSettings_Load(object sender, EventArgs e)
        {
            SysConfigBusinessLogic oSysConfig = new SysConfigBusinessLogic();
            string sSettingValue = string.Empty;

            sSettingValue = oSysConfig.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisLineColor);
            if (sSettingValue != string.Empty)
            {
                // A setting is blank until it is first saved, and in that case the picker keeps
                // its default of Black.
                ucpXLineColor.Value = BLShared.ColorFromStored(sSettingValue);
                sSettingValue = string.Empty;
            }

            // Flags are stored as integer text: "1" becomes 1 and then true, "0" becomes false,
            // and any other non-zero number also reads as true. Non-numeric text makes
            // Convert.ToInt32 throw.
            sSettingValue = oSysConfig.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMajorGridLines);
            if (sSettingValue != string.Empty)
            {
                ucXMajorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(sSettingValue));
                sSettingValue = string.Empty;
            }

            sSettingValue = oSysConfig.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMinorGridLines);
            if (sSettingValue != string.Empty)
            {
                ucXMinorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(sSettingValue));
                sSettingValue = string.Empty;
            }

            sSettingValue = oSysConfig.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms);
            if (sSettingValue != string.Empty)
            {
                ucShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(sSettingValue));
                sSettingValue = string.Empty;
            }
        }

        public List<SysConfig> GetSettings()
        {
            List<SysConfig> settings = new List<SysConfig>();

            // The colour is saved by its Name, for example "Black" for the default, and is read
            // back on Load through ColorFromStored.
            SysConfig setting = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisLineColor, ucpXLineColor.Color.Name);
            settings.Add(setting);

            // Convert.ToInt32(true) is 1, so each check box is stored as "1" or "0", which is the
            // form Load expects.
            setting = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMajorGridLines, Convert.ToInt32(ucXMajorGrid.Checked).ToString());
            settings.Add(setting);

            setting = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMinorGridLines, Convert.ToInt32(ucXMinorGrid.Checked).ToString());
            settings.Add(setting);

            setting = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms, Convert.ToInt32(ucShowAlarm.Checked).ToString());
            settings.Add(setting);

            return settings;
        }
    }
}
