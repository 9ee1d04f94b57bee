/*
 * Reads the current state of the main trending graph's entry controls on the form and turns each
 * one into a SysConfig entry tagged StaticTrending_MainGraph. The entries are appended in a fixed
 * order to a list the caller supplies. Checkbox states become "1" or "0", colors are stored by
 * their Name, widths and Y limits by the control Value's ToString text, and line styles by the
 * selected list index. The X axis gets five entries, and each of thirteen plotted series gets the
 * same seven (show flag, color, width, style, major grid, minor grid, max Y), with alarm and event
 * flags at the end. The method only reads controls and adds to the list; it does not clear, save
 * or deduplicate anything, so the caller decides what happens to the entries afterwards.
 */
#region USING
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic;
#endregion

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        #region AddMainGraphSettings
        /// <summary>
        /// Converts the values of all main trending graph data entry fields to system configuration settings
        /// and appends them to the given list.
        /// </summary>
        /// <param name="TrendingSettings"> List that the main trending graph settings are added to </param>
        private void AddMainGraphSettings(List<SysConfig> TrendingSettings)
        {
            // Each SysConfig pairs the group StaticTrending_MainGraph with one
            // StaticTrendingGraphSettings key and a string value, so every control value is turned
            // into text before construction. The color is written as its Name, so whatever reads
            // this setting back must turn that name text into a color again.
            SysConfig MainTrendXAxis = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisLineColor, ucpXLineColor.Color.Name);
            // Add appends without looking for an existing entry with the same key, so calling this
            // method twice on one list gives two entries for every key. TrendingSettings must not
            // be null, or this first Add throws NullReferenceException.
            TrendingSettings.Add(MainTrendXAxis);

            // x line width 
            SysConfig MainTrendXAxisLineWidth = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisThikness, nXThikness.Value.ToString());
            // Value is formatted with ToString() and no format provider, so the text follows the
            // current culture's number format. Code that parses it back should use the same
            // culture for fractional widths to round-trip.
            TrendingSettings.Add(MainTrendXAxisLineWidth);

            // x line style
            SysConfig MainTrendXAxisLineStyle = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisStyle, ucXLineStyle.SelectedIndex.ToString());
            // The style is stored as a list position, not as the item text, so the item order in
            // the style control has to stay in step with whatever maps the index back to a line
            // style. Reordering those items changes what already saved values mean.
            TrendingSettings.Add(MainTrendXAxisLineStyle);

            // x major gridlines
            SysConfig MainTrendXAxisMajorGridLines = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisShowMajorGridLines, Convert.ToInt32(ucXMajorGrid.Checked).ToString());
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false, so a checked box is
            // saved as "1" and an unchecked one as "0". Every flag in this method uses this same
            // encoding.
            TrendingSettings.Add(MainTrendXAxisMajorGridLines);

            // x minor gridlines
            SysConfig MainTrendXAxisMinorGridLines = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.XAxisShowMinorGridLines, Convert.ToInt32(ucXMinorGrid.Checked).ToString());
            // This is the last of the five X axis entries. From here on, every series adds the
            // same seven keys in the same order.
            TrendingSettings.Add(MainTrendXAxisMinorGridLines);

            // showUSRMS
            SysConfig MainTrendUSRMSShow;
            // One variable holds every series entry below. Each step assigns a new SysConfig
            // before adding it, so reassigning the variable does not touch entries already in the
            // list.
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSRMSAxis, Convert.ToInt32(ucShowUSRMS.Checked).ToString());
            // The show flag opens each series block. The color, width, style, grid and max Y
            // entries after it are written whatever this flag's value is.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // USRMS line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisLineColor, ucpUSRMSColor.Color.Name);
            // Uses the same color-name encoding as the X axis color.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US RMS line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisThikness, nUSRMSThikness.Value.ToString());
            // Follows the same culture-dependent ToString rule as the X axis width.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US RMS line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisStyle, ucUSRMSLineStyle.SelectedIndex.ToString());
            // Stores the index of the selected item in ucUSRMSLineStyle, which ties the value to
            // that control's item order.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US RMS Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSRmsMajor.Checked).ToString());
            // Saved as "1" or "0" from ucUSRmsMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US RMS Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSRmsMinor.Checked).ToString());
            // Saved as "1" or "0" from ucUSRmsMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US RMS max y value
            if (ucMainUSRMSY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSMaxYValue, unMainUSRmsY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSMaxYValue, ""); }
            // Both branches assign the same USRMSMaxYValue key, so the key is always added. The
            // checkbox only decides the value: when ucMainUSRMSY is checked, the entry carries
            // unMainUSRmsY's Value text; when it is unchecked, the entry carries an empty string
            // and the number field is ignored. Because of this, the entry count of the list never
            // depends on these checkboxes.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS 
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSMaxRMSAxis, Convert.ToInt32(ucShowUSMaxRMS.Checked).ToString());
            // The second series block repeats the seven-key pattern with the USMaxRMS keys and
            // controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisLineColor, ucpUSMaxRMSColor.Color.Name);
            // Color name taken from ucpUSMaxRMSColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisThikness, nUSMaxRMSThikness.Value.ToString());
            // Width text taken from nUSMaxRMSThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisStyle, ucUSMaxRMSLineStyle.SelectedIndex.ToString());
            // Style index taken from ucUSMaxRMSLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSMaxRMSMajor.Checked).ToString());
            // Major grid flag from ucUSMaxRMSMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSMaxRMSMinor.Checked).ToString());
            // Minor grid flag from ucUSMaxRMSMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US MaxRMS max y value
            if (ucMainUSMaxRMSY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSMaxYValue, unMainUSMaxRMSY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSMaxYValue, ""); }
            // Uses the same both-branches pattern as the US RMS limit: the key is always written,
            // and its value is empty when ucMainUSMaxRMSY is unchecked.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showUSPeak
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSRealPeakAxis, Convert.ToInt32(ucShowUSPeak.Checked).ToString());
            // In the third series block the keys are named USRealPeak while the controls are named
            // USPeak. Go by these lines when pairing a key with its control.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // USPeak line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisLineColor, ucpUSPeakColor.Color.Name);
            // Color name taken from ucpUSPeakColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Peak line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisThikness, nUSPeakThikness.Value.ToString());
            // Width text taken from nUSPeakThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Peak line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisStyle, ucUSPeakLineStyle.SelectedIndex.ToString());
            // Style index taken from ucUSPeakLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Peak Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines, Convert.ToInt32(ucUSPeakMajor.Checked).ToString());
            // Major grid flag from ucUSPeakMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Peak Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines, Convert.ToInt32(ucUSPeakMinor.Checked).ToString());
            // Minor grid flag from ucUSPeakMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Peak max y value
            if (ucMainUSPeakY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakMaxYValue, unMainUSPeakY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakMaxYValue, ""); }
            // The limit value is unMainUSPeakY's text when ucMainUSPeakY is checked, otherwise an
            // empty string.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showUSCrest
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSCrestFacAxis, Convert.ToInt32(ucShowUSCrest.Checked).ToString());
            // The fourth block pairs the USCrestFac keys with the USCrest controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // USCrest line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisLineColor, ucpUSCrestColor.Color.Name);
            // Color name taken from ucpUSCrestColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Crest line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisThikness, nUSCrestThikness.Value.ToString());
            // Width text taken from nUSCrestThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Crest line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisStyle, ucUSCrestLineStyle.SelectedIndex.ToString());
            // Style index taken from ucUSCrestLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Crest Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucUSCrestMajor.Checked).ToString());
            // Major grid flag from ucUSCrestMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Crest Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucUSCrestMinor.Checked).ToString());
            // Minor grid flag from ucUSCrestMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // US Crest max y value
            if (ucMainUSCrestY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacMaxYValue, unMainUSCrestY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacMaxYValue, ""); }
            // The limit is set only when ucMainUSCrestY is checked; otherwise the key is written
            // with an empty value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showVibAccRMSAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibAccRMSAxis, Convert.ToInt32(ucShowVibAccRMS.Checked).ToString());
            // The fifth block covers the VibAccRMS keys and is fed from the VibAccRMS controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibAccRMS line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisLineColor, ucpVibAccRMSColor.Color.Name);
            // Color name taken from ucpVibAccRMSColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibAccRMS line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisThikness, nVibRMSAccThikness.Value.ToString());
            // The width comes from nVibRMSAccThikness, whose name orders its parts differently
            // from the key.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibAccRMS line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisStyle, ucVibRMSAccLineStyle.SelectedIndex.ToString());
            // Style index taken from ucVibRMSAccLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibAccRMS Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibAccRMSMajor.Checked).ToString());
            // Major grid flag from ucVibAccRMSMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibAccRMS Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibAccRMSMinor.Checked).ToString());
            // Minor grid flag from ucVibAccRMSMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibAccRMS max y value
            if (ucMainVibAccRMSY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSMaxYValue, unMainVibAccRMSY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibAccRMSMaxYValue, ""); }
            // The limit value is unMainVibAccRMSY's text when ucMainVibAccRMSY is checked,
            // otherwise an empty string.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showVibVeloRMSAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibVeloRMSAxis, Convert.ToInt32(ucShowVibVeloRMS.Checked).ToString());
            // The sixth block covers the VibVeloRMS keys and their controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibVeloRMS line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisLineColor, ucpVibVeloRMSColor.Color.Name);
            // Color name taken from ucpVibVeloRMSColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibVeloRMS line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisThikness, nVibRmsVeloThikness.Value.ToString());
            // Width text taken from nVibRmsVeloThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibVeloRMS line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisStyle, ucVibRMSVeloLineStyle.SelectedIndex.ToString());
            // Style index taken from ucVibRMSVeloLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibVeloRMS Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines, Convert.ToInt32(ucVibVeloRMSMajor.Checked).ToString());
            // Major grid flag from ucVibVeloRMSMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibVeloRMS Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines, Convert.ToInt32(ucVibVeloRMSMinor.Checked).ToString());
            // Minor grid flag from ucVibVeloRMSMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibVeloRMS max y value
            if (ucMainVibVeloRMSY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSMaxYValue, unMainVibVeloRMSY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibVeloRMSMaxYValue, ""); }
            // The key is always written, with an empty value when ucMainVibVeloRMSY is unchecked.
            TrendingSettings.Add(MainTrendUSRMSShow);


            // showVibPeakAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibPeakAxis, Convert.ToInt32(ucShowVibAccPeak.Checked).ToString());
            // The VibPeak keys take their values from controls named VibAccPeak (ucShowVibAccPeak,
            // ucpVibAccPeakColor and the rest). Any rename on either side must keep this pairing
            // intact.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibPeak line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisLineColor, ucpVibAccPeakColor.Color.Name);
            // Color name taken from ucpVibAccPeakColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibPeak line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisThikness, nVibPeakAccThikness.Value.ToString());
            // Width text taken from nVibPeakAccThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibPeak line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisStyle, ucVibPeakAccLineStyle.SelectedIndex.ToString());
            // Style index taken from ucVibPeakAccLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibPeak Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines, Convert.ToInt32(ucVibAccPeakMajor.Checked).ToString());
            // Major grid flag from ucVibAccPeakMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibPeak Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines, Convert.ToInt32(ucVibAccPeakMinor.Checked).ToString());
            // Minor grid flag from ucVibAccPeakMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibPeak max y value
            if (ucMainVibAccPeakY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakMaxYValue, unMainVibAccPeakY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibPeakMaxYValue, ""); }
            // The limit value is unMainVibAccPeakY's text when ucMainVibAccPeakY is checked,
            // otherwise an empty string.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showVibCrestFacAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowVibCrestFacAxis, Convert.ToInt32(ucShowVibAccCrest.Checked).ToString());
            // The VibCrestFac keys are fed from the VibAccCrest controls and, for width and style,
            // from the VibCFAcc controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibCrestFac line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisLineColor, ucpVibAccCrestColor.Color.Name);
            // Color name taken from ucpVibAccCrestColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibCrestFac line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisThikness, nVibCFAccThikness.Value.ToString());
            // Width text taken from nVibCFAccThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibCrestFac line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisStyle, ucVibCFAccLineStyle.SelectedIndex.ToString());
            // Style index taken from ucVibCFAccLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibCrestFac Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucVibAccCrestMajor.Checked).ToString());
            // Major grid flag from ucVibAccCrestMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibCrestFac Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucVibAccCrestMinor.Checked).ToString());
            // Minor grid flag from ucVibAccCrestMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // VibCrestFac max y value
            if (ucMainVibAccCrestY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacMaxYValue, unMainVibAccCrestY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.VibCrestFacMaxYValue, ""); }
            // The key is always written, with an empty value when ucMainVibAccCrestY is unchecked.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showHumRelHumAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowHumidityRelValueAxis, Convert.ToInt32(ucShowHumRelHum.Checked).ToString());
            // The HumidityRelValue keys are paired with the HumRelHum controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumRelHum line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisLineColor, ucpHumRelHumColor.Color.Name);
            // Color name taken from ucpHumRelHumColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumRelHum line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisThikness, nHumRelHumThikness.Value.ToString());
            // Width text taken from nHumRelHumThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumRelHum line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisStyle, ucHumRelHumLineStyle.SelectedIndex.ToString());
            // Style index taken from ucHumRelHumLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumRelHum Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines, Convert.ToInt32(ucHumRelHumMajor.Checked).ToString());
            // Major grid flag from ucHumRelHumMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumRelHum Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines, Convert.ToInt32(ucHumRelHumMinor.Checked).ToString());
            // Minor grid flag from ucHumRelHumMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumRelHum max y value
            if (ucMainHumRelHumY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueMaxYValue, unMainHumRelHumY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityRelValueMaxYValue, ""); }
            // The limit value is unMainHumRelHumY's text when ucMainHumRelHumY is checked,
            // otherwise an empty string.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showHumDryTempAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis, Convert.ToInt32(ucShowHumDryTemp.Checked).ToString());
            // The HumidityDryTempValue keys are paired with the HumDryTemp controls.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumDryTemp line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor, ucpHumDryTempColor.Color.Name);
            // Color name taken from ucpHumDryTempColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumDryTemp line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness, nHumDryTempThikness.Value.ToString());
            // Width text taken from nHumDryTempThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumDryTemp line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle, ucHumDryTempLineStyle.SelectedIndex.ToString());
            // Style index taken from ucHumDryTempLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumDryTemp Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines, Convert.ToInt32(ucHumDryTempMajor.Checked).ToString());
            // Major grid flag from ucHumDryTempMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumDryTemp Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines, Convert.ToInt32(ucHumDryTempMinor.Checked).ToString());
            // Minor grid flag from ucHumDryTempMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // HumDryTemp max y value
            if (ucMainHumDryTempY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue, unMainHumDryTempY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue, ""); }
            // The key is always written, with an empty value when ucMainHumDryTempY is unchecked.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showTempValueAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowTempValueAxis, Convert.ToInt32(ucShowTempValue.Checked).ToString());
            // The TempValue block uses the same seven-key pattern.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // TempValue line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisLineColor, ucpTempValueColor.Color.Name);
            // Color name taken from ucpTempValueColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // TempValue line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisThikness, nTempThikness.Value.ToString());
            // Width text taken from nTempThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // TempValue line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisStyle, ucTempLineStyle.SelectedIndex.ToString());
            // Style index taken from ucTempLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // TempValue Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines, Convert.ToInt32(ucTempValueMajor.Checked).ToString());
            // Major grid flag from ucTempValueMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // TempValue Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines, Convert.ToInt32(ucTempValueMinor.Checked).ToString());
            // Minor grid flag from ucTempValueMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // TempValue max y value
            if (ucMainTempValueY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueMaxYValue, unMainTempValueY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.TempValueMaxYValue, ""); }
            // The limit value is unMainTempValueY's text when ucMainTempValueY is checked,
            // otherwise an empty string.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showRPMValueAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowRPMValueAxis, Convert.ToInt32(ucShowRPMValue.Checked).ToString());
            // The RPMValue block uses the same seven-key pattern.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // RPMValue line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisLineColor, ucpRPMValueColor.Color.Name);
            // Color name taken from ucpRPMValueColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // RPMValue line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisThikness, nRPMThikness.Value.ToString());
            // Width text taken from nRPMThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // RPMValue line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisStyle, ucRPMLineStyle.SelectedIndex.ToString());
            // Style index taken from ucRPMLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // RPMValue Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines, Convert.ToInt32(ucRPMValueMajor.Checked).ToString());
            // Major grid flag from ucRPMValueMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // RPMValue Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines, Convert.ToInt32(ucRPMValueMinor.Checked).ToString());
            // Minor grid flag from ucRPMValueMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // RPMValue max y value
            if (ucMainRPMValueY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueMaxYValue, unMainRPMValueY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.RPMValueMaxYValue, ""); }
            // The key is always written, with an empty value when ucMainRPMValueY is unchecked.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showMFLValueAxis
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowMFLValueAxis, Convert.ToInt32(ucShowMFLValue.Checked).ToString());
            // The MFLValue block is the thirteenth and last series block.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // MFLValue line color
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisLineColor, ucpMFLValueColor.Color.Name);
            // Color name taken from ucpMFLValueColor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // MFLValue line width
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisThikness, nMFLThikness.Value.ToString());
            // Width text taken from nMFLThikness.Value.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // MFLValue line style
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisStyle, ucMFLLineStyle.SelectedIndex.ToString());
            // Style index taken from ucMFLLineStyle.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // MFLValue Major grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines, Convert.ToInt32(ucMFLValueMajor.Checked).ToString());
            // Major grid flag from ucMFLValueMajor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // MFLValue Minor grid lines
            MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines, Convert.ToInt32(ucMFLValueMinor.Checked).ToString());
            // Minor grid flag from ucMFLValueMinor.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // MFLValue max y value
            if (ucMainMFLValueY.Checked)
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueMaxYValue, unMainMFLValueY.Value.ToString()); }
            else
            { MainTrendUSRMSShow = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.MFLValueMaxYValue, ""); }
            // With this entry, the thirteen series blocks have added 91 entries (13 × 7) after the
            // five for the X axis, making 96 so far.
            TrendingSettings.Add(MainTrendUSRMSShow);

            // showAlarms
            SysConfig showAlarm = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowAlarms, Convert.ToInt32(ucShowAlarm.Checked).ToString());
            // The alarm and event flags belong to the graph as a whole, sit outside any series
            // block, and use the same "1"/"0" encoding.
            TrendingSettings.Add(showAlarm);

            // showEvents
            SysConfig showEvent = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowEvents, Convert.ToInt32(ucShowEvents.Checked).ToString());
            // This is the final entry, so a full run appends 98 entries: 5 for the X axis, 91 for
            // the series and 2 flags. Any code that reads these entries by position depends on
            // this exact order.
            TrendingSettings.Add(showEvent);
        }
        #endregion
    }
}
