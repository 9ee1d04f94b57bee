/*
 * Turns the state of the overlay-axis controls on this trending defaults form into SysConfig
 * entries, and handles the form's keyboard shortcuts and its measurement date range.
 * AddOverlaySettings reads thirteen axis groups plus the alarm and event flags and appends one
 * entry per value to a list the caller supplies, all tagged with one config type; it saves nothing
 * itself. The key handler sends Escape, Enter and Ctrl+S to closing the form, SaveMain and
 * SaveOverlay. Changing the from-date calls SetMinimumDate, which keeps the to-date no earlier
 * than the from-date and logs failures instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// Appends exactly 93 entries to OverlaySettings: 13 axis groups of 7 entries each (show
        /// flag, line colour, thickness, line style, major grid flag, minor grid flag, max Y
        /// value), then ShowAlarms and ShowEvents. The list is only added to and never cleared, so
        /// entries already in it stay, and calling this twice on the same list gives every key
        /// twice. A null list throws NullReferenceException at the first Add, before anything is
        /// appended. Every entry gets the same ConfigType, so one call fills one configuration
        /// level.
        /// </summary>
        private void AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes ConfigType, List<SysConfig> OverlaySettings)
        {
            // The null start value is overwritten at once. Each later line builds a fresh
            // SysConfig and adds it, so the entries in the list are distinct objects even though
            // they share this one variable.
            SysConfig newSetting = null;
            // Check boxes are stored as text, not as bool words: Convert.ToInt32 gives 1 for
            // checked and 0 for unchecked, so "1" or "0" is stored. All show, major-grid,
            // minor-grid, alarm and event flags below use this same encoding, and whatever reads
            // them back must parse that digit.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(ucShowOverUSRMS.Checked).ToString());
            OverlaySettings.Add(newSetting);
            // The colour is stored as the Name string of the picker's Color rather than as a
            // number. Reading it back therefore has to rebuild the colour from that name.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor, ucpOverUSRMSColor.Color.Name);
            OverlaySettings.Add(newSetting);
            // The thickness is stored as the text of the numeric box's Value, so the entry holds
            // that number exactly as ToString formats it.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness, nOverUSRMSThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            // The line style is stored as the selected list position, not the style's text.
            // Reordering the items in any style list changes what every stored index means.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle, ucOverlayUSRMSLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            // Major and minor grid lines are two independent flags, so both, one or neither can be
            // on for each axis.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverUSRMSMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverUSRMSMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            // The max Y entry is always added, checked or not, so the group count of seven never
            // changes. Only its content depends on the check box: the number when checked, empty
            // text when unchecked.
            if (ucOverUSRMSY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue, unOverUSRMSY.Value.ToString());
            }
            else
            {
                // When the limit box is unchecked the numeric box is ignored and an empty string
                // is written under the same key. Any reader of a MaxYValue key must therefore
                // accept an empty value as well as a number.
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #region US Max RMS Acc Axis
            // Same seven-entry pattern as the block above, driven by the US Max RMS controls and
            // keys. Keep the control-to-key pairing in step when editing, because nothing checks
            // that a control matches its key.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(ucShowOverUSMaxRMS.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor, ucpOverUSMaxRMSColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness, nOverUSMaxRMSThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle, ucOverUSMaxRMSLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverUSMaxRMSMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverUSMaxRMSMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverUSMaxRMSY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue, unOverUSMaxRMSY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region US RealPeak Acc Axis
            // The US real-peak axis reads the ucShowOverUSPeak / ucpOverUSPeakColor family of
            // controls but writes the USRealPeak keys. The control names and key names differ
            // here, so match them by position in the block.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(ucShowOverUSPeak.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor, ucpOverUSPeakColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness, nOverUSPeakThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle, ucOverUSPeakLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines, Convert.ToInt32(ucOverUSPeakMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines, Convert.ToInt32(ucOverUSPeakMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverUSPeakY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue, unOverUSPeakY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region US CrestFac Acc Axis
            // In the crest-factor block the limit controls are ucOverUSCFY and unOverUSCFY, while
            // every other control uses the Crest spelling. Search for both spellings when
            // renaming.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(ucShowOverUSCrest.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor, ucpOverUSCrestColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness, nOverUSCrestThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle, ucOverUSCrestLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucOverUSCrestMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucOverUSCrestMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverUSCFY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue, unOverUSCFY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region Vib Acc Axis
            // This region holds four vibration axes one after another: acceleration RMS, velocity
            // RMS, peak and crest factor, seven entries each. The thickness and style controls
            // here use the VibRMSAcc ordering (nOverVibRMSAccThikness, ucOverVibRMSAccLineStyle),
            // while the other controls in the block use VibAccRMS.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis, Convert.ToInt32(ucShowOverVibAccRMS.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor, ucpOverVibAccRMSColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness, nOverVibRMSAccThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle, ucOverVibRMSAccLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverVibAccRMSMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverVibAccRMSMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverVibAccRMSY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue, unOverVibAccRMSY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            // Velocity RMS axis: same seven entries, from the VibVeloRMS controls into the
            // VibVeloRMS keys.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis, Convert.ToInt32(ucShowOverVibVeloRMS.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor, ucpOverVibVeloRMSColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness, nOverVibVeloRMSThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle, ucOverVibVeloRMSLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverVibVeloRMSMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverVibVeloRMSMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverVibVeloRMSY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue, unOverVibVeloRMSY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            // The VibPeak keys are filled from controls named VibAccPeak, so the stored peak axis
            // takes its values from those acceleration-peak controls.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis, Convert.ToInt32(ucShowOverVibAccPeak.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor, ucpOverVibAccPeakColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness, nOverVibAccPeakThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle, ucOverVibAccPeakLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines, Convert.ToInt32(ucOverVibAccPeakMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines, Convert.ToInt32(ucOverVibAccPeakMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverVibAccPeakY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue, unOverVibAccPeakY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            // The crest-factor keys take thickness and style from the CF-named controls
            // (nOverVibAccCFThikness, ucOverVibAccCFLineStyle) and every other value from the
            // Crest-named controls.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis, Convert.ToInt32(ucShowOverVibAccCrest.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor, ucpOverVibAccCrestColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness, nOverVibAccCFThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle, ucOverVibAccCFLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucOverVibAccCrestMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucOverVibAccCrestMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverVibAccCrestY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue, unOverVibAccCrestY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region Hum Axis
            // The humidity region writes two axes, relative humidity and dry temperature. The
            // major-grid box for relative humidity is spelled ucOverHumrelHumMajor with a
            // lower-case r, unlike its neighbours.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis, Convert.ToInt32(ucShowOverHumRelHum.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor, ucpOverHumRelHumColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness, nOverHumRelHumThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle, ucOverHumRelHumLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines, Convert.ToInt32(ucOverHumrelHumMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines, Convert.ToInt32(ucOverHumRelHumMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverHumRelHumY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue, unOverHumRelHumY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            // Dry-temperature axis: seven more entries under the HumidityDryTempValue keys.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis, Convert.ToInt32(ucShowOverHumDryTemp.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor, ucpOverHumDryTempColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness, nOverHumDryTempThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle, ucOverHumDryTempLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines, Convert.ToInt32(ucOverHumDryTempMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines, Convert.ToInt32(ucOverHumDryTempMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverHumDryTempY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue, unOverHumDryTempY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region Temp Axis            
            // Temperature axis: seven entries under the TempValue keys. Its thickness and style
            // controls drop the Value part of the name (nOverTempThikness, ucOverTempLineStyle).
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis, Convert.ToInt32(ucShowOverTempValue.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor, ucpOverTempValueColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness, nOverTempThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle, ucOverTempLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines, Convert.ToInt32(ucOverTempValueMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines, Convert.ToInt32(ucOverTempValueMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverTempValueY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue, unOverTempValueY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region RPM Axis
            // RPM axis: same seven-entry layout under the RPMValue keys.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis, Convert.ToInt32(ucShowOverRPM.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor, ucpOverRPMColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness, nOverRPMThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle, ucOverRPMLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines, Convert.ToInt32(ucOverRPMMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines, Convert.ToInt32(ucOverRPMMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverRPMY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue, unOverRPMY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion
            #region MFL Axis
            // MFL axis: the last axis group, again seven entries under the MFLValue keys.
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis, Convert.ToInt32(ucShowOverMFL.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor, ucpOverMFLColor.Color.Name);
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness, nOverMFLThikness.Value.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle, ucOverMFLLineStyle.SelectedIndex.ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines, Convert.ToInt32(ucOverMFLMajor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines, Convert.ToInt32(ucOverMFLMinor.Checked).ToString());
            OverlaySettings.Add(newSetting);
            if (ucOverMFLY.Checked)
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue, unOverMFLY.Value.ToString());
            }
            else
            {
                newSetting = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue, "");
            }
            OverlaySettings.Add(newSetting);
            #endregion  

            #region alarms and events
            // The alarm and event flags come last and use their own variables, s and e, instead of
            // newSetting. The result is the same: one "1"/"0" entry each, with no colour, style or
            // limit entries.
            SysConfig s = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms, Convert.ToInt32(ucOverShowAlarm.Checked).ToString());
            OverlaySettings.Add(s);
            SysConfig e = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents, Convert.ToInt32(ucOverShowEvents.Checked).ToString());
            OverlaySettings.Add(e);
            #endregion
        }
        /// <summary>
        /// Keyboard shortcuts for the form. Escape closes it, Enter runs SaveMain, and Ctrl+S runs
        /// SaveOverlay only while the overlay save button is enabled, so the shortcut can never do
        /// more than the button allows.
        /// </summary>
        private void frmBasicTrendingDefaults_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // No modifier is tested for Escape or Enter, so Ctrl+Escape also closes the form
                // and Ctrl+Enter also runs SaveMain. Only S needs Control.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    // Enter goes to SaveMain, not to the overlay save. The overlay settings are
                    // saved from the keyboard only through Ctrl+S.
                    SaveMain();
                }
                else if (e.Control && e.KeyCode == Keys.S && cmdSaveOlay.Enabled)
                {
                    // cmdSaveOlay.Enabled is checked in the same condition, so when the button is
                    // disabled Ctrl+S does nothing and no exception is raised.
                    SaveOverlay();
                }
            }
            catch (Exception Ex)
            {
                // Any exception from closing or saving is rethrown as a GARRALIAException built
                // from three strings: the message, the form name and the handler signature.
                // Because the original exception object is not passed, its type and stack trace
                // are not part of the new exception.
                throw new GARRALIAException(Ex.Message, "frmBasicTrendingDefaults", "frmBasicTrendingDefaults_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        /// <summary>
        /// Each change to the from-date re-applies the range rule. Errors are logged at Error level
        /// and swallowed, so a failing date update never stops the form.
        /// </summary>
        private void dtpMesFrom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // SetMinimumDate catches its own exceptions, so this outer catch only sees
                // failures that escape that method.
                SetMinimumDate();
            }
            catch (Exception ex)
            {
                // Only the message text is logged, without the exception type or stack trace.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Keeps the to-date picker at or after the from-date. If the from-date is moved to day 10
        /// while the to-date is day 5, the to-date becomes day 10 and its minimum becomes day 10.
        /// If the to-date is already day 12, it stays at day 12 and only the minimum moves.
        /// </summary>
        private void SetMinimumDate()
        {
            try
            {
                // The to-date is moved before MinDate is raised. By the time the new lower bound
                // is set, the current value already meets it.
                if (dtpMesTo.DateTime < dtpMesFrom.DateTime)
                {
                    dtpMesTo.DateTime = dtpMesFrom.DateTime;
                }
                // MinDate is set on every call, not only when the to-date was moved. Moving the
                // from-date earlier therefore also lowers the to-date's minimum again.
                dtpMesTo.MinDate = dtpMesFrom.DateTime;
            }
            catch (Exception ex)
            {
                // Failures from either assignment are logged at Error level and not rethrown. If
                // the first assignment throws, MinDate keeps its old value for this change.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
    }
}
