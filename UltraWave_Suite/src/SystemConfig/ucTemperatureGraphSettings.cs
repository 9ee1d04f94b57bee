/*
 * Lets a user edit the temperature-value axis of one static trending graph: whether the axis
 * shows, its line colour, its major and minor gridlines, and an optional maximum Y value. The
 * constructor records which graph the control edits. On Load, the stored text settings are read
 * into the controls, using main-graph keys for StaticTrending_MainGraph and overlay keys, scoped
 * by the config type, for every other type. GetSettings reads the controls back into five
 * SysConfig entries. It uses the same branch and the same text formats, so a saved list reloads to
 * the same control state.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using UltraWave_Suite.Base_Classes;
using System.Windows.Forms;
using static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic;

namespace UltraWave_Suite.SystemConfig
{
    public class ucTemperatureGraphSettings : UserControl
    {
        /// <summary>
        /// Starts as the enum's default value and is replaced in the constructor; every load and
        /// save branch depends on it.
        /// </summary>
        SysConfigBusinessLogic.SysConfigTypes _CurrentConfigType = new SysConfigTypes();
        private IContainer components;
        private GroupBox groupBox15;
        /// <summary>
        /// Holds the maximum Y value, which the designer limits to a minimum of 0. It is saved only
        /// while ucMainTempValueY is checked, so that checkbox acts as the on/off switch for the
        /// limit.
        /// </summary>
        private UltraNumericEditor unMainTempValueY;
        private UltraCheckEditor ucMainTempValueY;
        private UltraCheckEditor ucTempValueMinor;
        private UltraCheckEditor ucTempValueMajor;
        private UltraCheckEditor ucShowTempValue;
        private UltraColorPicker ucpTempValueColor;
        private UltraLabel ultraLabel47;

        /// <summary>
        /// InitializeComponent runs before the type is stored, but nothing reads the field until
        /// the Load event fires after construction, so the order is harmless.
        /// </summary>
        public ucTemperatureGraphSettings(SysConfigBusinessLogic.SysConfigTypes _ConfigType)
        {
            InitializeComponent();
            _CurrentConfigType = _ConfigType;      
        }

        private void ucTemperatureGraphSettings_Load(object sender, EventArgs e)
        {
            // Only the main graph uses StaticTrendingGraphSettings keys. Any other value is
            // treated as an overlay and passed on so that each overlay keeps its own set of
            // values.
            if(_CurrentConfigType == SysConfigTypes.StaticTrending_MainGraph)
            {
                LoadMainSettings();                
            } else
            {
                LoadOverlaySettings();
            }
        }

        /// <summary>
        /// Each of the five settings is applied only when its stored text is not empty, so a
        /// missing setting leaves the control at its designer default.
        /// </summary>
        private void LoadMainSettings()
        {
            SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
            string _settingValue = string.Empty;

            _settingValue = sysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowTempValueAxis);
            if (_settingValue != string.Empty)
            {
                // Booleans are stored as integer text: "1" becomes 1 and then true, while "0"
                // becomes false. Text that is not an integer makes Convert.ToInt32 throw a
                // FormatException, which ends the load at that point.
                ucShowTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(_settingValue));
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisLineColor);
            if (_settingValue != string.Empty)
            {
                // The stored text is the Color.Name written by GetMainSettings and is turned back
                // into a colour by name, or from its ARGB hex form for an unnamed colour.
                ucpTempValueColor.Value = BLShared.ColorFromStored(_settingValue);
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines);
            if (_settingValue != string.Empty)
            {
                ucTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_settingValue));
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines);
            if (_settingValue != string.Empty)
            {
                ucTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_settingValue));
                _settingValue = string.Empty;
            }

            // An empty value here means no limit was saved, because GetMainSettings writes "" when
            // the checkbox is cleared.
            _settingValue = sysConfigBusinessLogic.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueMaxYValue);
            if (_settingValue != string.Empty)
            {
                // The checkbox is ticked before the value is set so that the loaded number is
                // shown as active. For example, "125.5" checks the box and puts 125.5 in the
                // editor.
                ucMainTempValueY.Checked = true;
                unMainTempValueY.Value = Convert.ToDouble(_settingValue);
                _settingValue = string.Empty;
            }
        }

        /// <summary>
        /// Mirrors LoadMainSettings step for step, but reads overlay keys through
        /// RetrieveGraphOverlaySetting with the current config type.
        /// </summary>
        private void LoadOverlaySettings()
        {
            SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
            string _settingValue = string.Empty;

            _settingValue = sysConfigBusinessLogic.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.ShowTempValueAxis);
            if (_settingValue != string.Empty)
            {
                ucShowTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(_settingValue));
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueAxisLineColor);
            if (_settingValue != string.Empty)
            {
                ucpTempValueColor.Value = BLShared.ColorFromStored(_settingValue);
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines);
            if (_settingValue != string.Empty)
            {
                ucTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_settingValue));
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines);
            if (_settingValue != string.Empty)
            {
                ucTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_settingValue));
                _settingValue = string.Empty;
            }

            _settingValue = sysConfigBusinessLogic.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueMaxYValue);
            if (_settingValue != string.Empty)
            {
                ucMainTempValueY.Checked = true;
                unMainTempValueY.Value = Convert.ToDouble(_settingValue);
                _settingValue = string.Empty;
            }
        }

        /// <summary>
        /// Builds exactly five entries, each tagged with the current config type, in the same order
        /// LoadMainSettings reads them.
        /// </summary>
        private List<SysConfig> GetMainSettings()
        {          
            List<SysConfig> _TempValueSettingsList = new List<SysConfig>();
            // Convert.ToInt32(true) gives 1, so a checked box is stored as "1" and an unchecked
            // one as "0". This matches the integer parse on load.
            SysConfig _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingGraphSettings.ShowTempValueAxis, Convert.ToInt32(ucShowTempValue.Checked).ToString());
            _TempValueSettingsList.Add(_TempValueSettings);

            // The picker's Color.Name is written as the stored text.
            _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingGraphSettings.TempValueAxisLineColor, ucpTempValueColor.Color.Name);
            _TempValueSettingsList.Add(_TempValueSettings);

            _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines, Convert.ToInt32(ucTempValueMajor.Checked).ToString());
            _TempValueSettingsList.Add(_TempValueSettings);

            _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines, Convert.ToInt32(ucTempValueMinor.Checked).ToString());
            _TempValueSettingsList.Add(_TempValueSettings);

            // The entry is always added, even when unchecked. In that case an empty value is
            // stored, which makes the next load skip this setting and leave the checkbox unticked.
            if (ucMainTempValueY.Checked)
            {
                _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingGraphSettings.TempValueMaxYValue, unMainTempValueY.Value.ToString());
            }
            else
            {
                _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingGraphSettings.TempValueMaxYValue, "");
            }
            _TempValueSettingsList.Add(_TempValueSettings);

            return _TempValueSettingsList;
        }

        /// <summary>
        /// Same five entries and formats as GetMainSettings, but keyed by
        /// StaticTrendingOverlaySettings.
        /// </summary>
        private List<SysConfig> GetOverlaySettings()
        {
            List<SysConfig> _TempValueSettingsList = new List<SysConfig>();
            SysConfig _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.ShowTempValueAxis, Convert.ToInt32(ucShowTempValue.Checked).ToString());
            _TempValueSettingsList.Add(_TempValueSettings);

            _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueAxisLineColor, ucpTempValueColor.Color.Name);
            _TempValueSettingsList.Add(_TempValueSettings);

            _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines, Convert.ToInt32(ucTempValueMajor.Checked).ToString());
            _TempValueSettingsList.Add(_TempValueSettings);

            _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines, Convert.ToInt32(ucTempValueMinor.Checked).ToString());
            _TempValueSettingsList.Add(_TempValueSettings);

            if(ucMainTempValueY.Checked)
            {
                _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueMaxYValue, unMainTempValueY.Value.ToString());
            } else
            {
                _TempValueSettings = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.TempValueMaxYValue, "");
            }           
            _TempValueSettingsList.Add(_TempValueSettings);

            return _TempValueSettingsList;
        }

        /// <summary>
        /// Uses the same test as the Load handler, so values are saved under the same key set they
        /// were loaded from. Callers get a fresh list on each call, with no state kept in the
        /// control.
        /// </summary>
        public List<SysConfig> GetSettings()
        {
            if (_CurrentConfigType == SysConfigTypes.StaticTrending_MainGraph)
            {
                return GetMainSettings();
            }
            return GetOverlaySettings();    
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call always runs so that the child controls added in InitializeComponent
            // are disposed along with the control.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTemperatureGraphSettings));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.unMainTempValueY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucMainTempValueY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucTempValueMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucTempValueMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowTempValue = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpTempValueColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel47 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainTempValueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainTempValueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempValueMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempValueMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowTempValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpTempValueColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.unMainTempValueY);
            this.groupBox15.Controls.Add(this.ucMainTempValueY);
            this.groupBox15.Controls.Add(this.ucTempValueMinor);
            this.groupBox15.Controls.Add(this.ucTempValueMajor);
            this.groupBox15.Controls.Add(this.ucShowTempValue);
            this.groupBox15.Controls.Add(this.ucpTempValueColor);
            this.groupBox15.Controls.Add(this.ultraLabel47);
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // unMainTempValueY
            // 
            this.unMainTempValueY.MinValue = ((object)(0));
            resources.ApplyResources(this.unMainTempValueY, "unMainTempValueY");
            this.unMainTempValueY.Name = "unMainTempValueY";
            this.unMainTempValueY.PromptChar = ' ';
            // 
            // ucMainTempValueY
            // 
            this.ucMainTempValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            resources.ApplyResources(this.ucMainTempValueY, "ucMainTempValueY");
            this.ucMainTempValueY.Name = "ucMainTempValueY";
            // 
            // ucTempValueMinor
            // 
            this.ucTempValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            resources.ApplyResources(this.ucTempValueMinor, "ucTempValueMinor");
            this.ucTempValueMinor.Name = "ucTempValueMinor";
            // 
            // ucTempValueMajor
            // 
            this.ucTempValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            resources.ApplyResources(this.ucTempValueMajor, "ucTempValueMajor");
            this.ucTempValueMajor.Name = "ucTempValueMajor";
            // 
            // ucShowTempValue
            // 
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.ucShowTempValue.Appearance = appearance1;
            this.ucShowTempValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            resources.ApplyResources(this.ucShowTempValue, "ucShowTempValue");
            this.ucShowTempValue.Name = "ucShowTempValue";
            // 
            // ucpTempValueColor
            // 
            this.ucpTempValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpTempValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpTempValueColor, "ucpTempValueColor");
            this.ucpTempValueColor.Name = "ucpTempValueColor";
            // 
            // ultraLabel47
            // 
            resources.ApplyResources(this.ultraLabel47, "ultraLabel47");
            this.ultraLabel47.Name = "ultraLabel47";
            // 
            // ucTemperatureGraphSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox15);
            this.Name = "ucTemperatureGraphSettings";
            this.Load += new System.EventHandler(this.ucTemperatureGraphSettings_Load);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainTempValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainTempValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempValueMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucTempValueMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowTempValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpTempValueColor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
