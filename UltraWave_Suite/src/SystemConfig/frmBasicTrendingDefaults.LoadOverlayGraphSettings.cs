/*
 * Fills the overlay-graph part of the trending defaults form from a list of stored SysConfig
 * records. For each key in StaticTrendingOverlaySettings, the method asks _ConfigManager for the
 * stored text. When that text is not the empty string, it converts the text and writes it into one
 * control. Thirteen measurement series are loaded one after another, each through the same seven
 * keys: axis visibility, line colour, line thickness, line style, major grid lines, minor grid
 * lines and an explicit maximum Y value. The alarm and event toggles follow them. Keys that yield
 * empty text leave their controls as they were, and the conversions have no try/catch here, so a
 * malformed value throws out of the method and leaves every later control unchanged.
 */
using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.Management;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Infragistics.Win;

using Infragistics.Win.UltraWinGrid;
using System.Transactions;
using ZalnoVio;
using System.Xml.Schema;
using System.Xml.Serialization;
using UltraWave_Suite.Base_Classes;


namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// Reads nothing itself: it only passes OverlaySettings to each of the 93 lookups and sets
        /// control properties. It therefore has to run on the form's UI thread after the controls
        /// exist. Calling it twice with different lists gives the union of both, and the second
        /// list wins wherever it has text for a key.
        /// </summary>
        private void LoadOverlayGraphSettings(List<SysConfig> OverlaySettings)
        {
            // One scratch string is shared by all 93 blocks. Each block overwrites it with a fresh
            // lookup before testing it, and the empty string is the only result a block treats as
            // nothing to load.
            string value = string.Empty;

            // The blocks do not depend on one another; reordering them changes only which controls
            // are already filled when a later conversion throws.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis);
            // The test is an ordinal comparison with "" and nothing else. A value of " " passes
            // and then Convert.ToInt32(" ") throws a FormatException. A null result would also
            // pass; Convert.ToInt32 of a null string returns 0, which would uncheck the box.
            if (value != string.Empty)
            {
                // Flags are stored as integer text and converted in two steps. For example, "1"
                // gives 1 and then true, "0" gives false, and "2" or "-1" also gives true, because
                // Convert.ToBoolean(int) tests only for non-zero. Text such as "True" throws a
                // FormatException at the ToInt32 step and never reaches ToBoolean.
                ucShowOverUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            // Colour is the one key in each series that is not parsed in this method; the stored
            // text goes unchanged to BLShared.ColorFromStored, and only its result reaches the
            // picker.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor);
            if (value != string.Empty)
            {
                // Colours are stored by name and read with BLShared.ColorFromStored, so a known name
                // such as "Red" comes back as that colour, and ARGB hex such as "ff336699" as that
                // value. An unrecognised name, including hex text like
                // "#FF0000", does not throw. It yields a colour whose alpha, red, green and blue
                // are all zero, and that colour draws as transparent.
                ucpOverUSRMSColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            // Thickness is parsed with Convert.ToInt32, which uses the current culture and integer
            // rules. So "3" and " 3 " give 3, while "3.0" or "3,5" throws a FormatException. The
            // int is then assigned to the control's Value, and any range limit there is the
            // control's own.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness);
            if (value != string.Empty)
            {
                nOverUSRMSThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle);
            if (value != string.Empty)
            {
                // The cast from int to LineDrawStyle does no validation. C# lets any int become an
                // enum value, so a stored number with no named member still reaches the combo's
                // Value without an exception at this line.
                ucOverlayUSRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            // The major grid-line flag follows the same 0 / non-zero rule as the visibility flag
            // above.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverUSRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            // Minor grid lines have their own key, separate from the major one. Both can be on,
            // both off, or either one alone, and nothing here ties them together.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverUSRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            // The maximum-Y key is the only one that drives two controls: the tick box and the
            // numeric value.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue);
            if (value != string.Empty)
            {
                // The box is ticked only when a maximum is stored; an empty result does not untick
                // it, so a box ticked earlier stays ticked. A stored "0" still ticks the box and
                // sets the maximum to 0.
                ucOverUSRMSY.Checked = true;
                unOverUSRMSY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // The next series uses the same seven-key pattern with its own USMaxRMS controls. A
            // key and its control must belong to the same series, because nothing here checks that
            // pairing; a key copied into the wrong block silently fills another series' control.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis);
            if (value != string.Empty)
            {
                ucShowOverUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor);
            if (value != string.Empty)
            {
                // Each series reads its own colour key, so two series can end up with the same
                // line colour; nothing here requires them to differ.
                ucpOverUSMaxRMSColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness);
            if (value != string.Empty)
            {
                nOverUSMaxRMSThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle);
            if (value != string.Empty)
            {
                // For example, a stored "1" becomes (LineDrawStyle)1, whichever member holds that
                // number, and is written to this series' style box.
                ucOverUSMaxRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue);
            if (value != string.Empty)
            {
                // As in the first series, the tick is set before the number. A stored "50" ticks
                // ucOverUSMaxRMSY and puts 50.0 into unOverUSMaxRMSY.
                ucOverUSMaxRMSY.Checked = true;
                unOverUSMaxRMSY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named USRealPeak fill controls named USPeak; when tracing a setting, follow the
            // key name rather than the control name.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis);
            if (value != string.Empty)
            {
                ucShowOverUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverUSPeakColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness);
            if (value != string.Empty)
            {
                nOverUSPeakThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle);
            if (value != string.Empty)
            {
                ucOverUSPeakLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue);
            if (value != string.Empty)
            {
                ucOverUSPeakY.Checked = true;
                unOverUSPeakY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named USCrestFac fill controls named USCrest, and the maximum-Y pair uses the
            // shorter USCF form (ucOverUSCFY and unOverUSCFY).
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis);
            if (value != string.Empty)
            {
                ucShowOverUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverUSCrestColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness);
            if (value != string.Empty)
            {
                nOverUSCrestThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle);
            if (value != string.Empty)
            {
                ucOverUSCrestLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue);
            if (value != string.Empty)
            {
                ucOverUSCFY.Checked = true;
                // A stored "4" ticks ucOverUSCFY and sets unOverUSCFY to 4.0. A stored "4.5" gives
                // 4.5 only where the culture's decimal separator is a dot.
                unOverUSCFY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // The vibration acceleration RMS series starts here. Its thickness and style controls
            // put the words in a different order (VibRMSAcc) from its show and colour controls
            // (VibAccRMS).
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis);
            if (value != string.Empty)
            {
                ucShowOverVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverVibAccRMSColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness);
            if (value != string.Empty)
            {
                // For example, a stored "2" sets nOverVibRMSAccThikness to 2; a stored "" skips
                // this block and keeps the thickness the control already had.
                nOverVibRMSAccThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle);
            if (value != string.Empty)
            {
                ucOverVibRMSAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue);
            if (value != string.Empty)
            {
                ucOverVibAccRMSY.Checked = true;
                unOverVibAccRMSY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named VibPeak fill controls named VibAccPeak.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis);
            if (value != string.Empty)
            {
                ucShowOverVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverVibAccPeakColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness);
            if (value != string.Empty)
            {
                nOverVibAccPeakThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle);
            if (value != string.Empty)
            {
                ucOverVibAccPeakLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue);
            if (value != string.Empty)
            {
                ucOverVibAccPeakY.Checked = true;
                unOverVibAccPeakY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named VibCrestFac fill controls named VibAccCrest. The thickness and style
            // controls here use VibAccCF instead.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis);
            if (value != string.Empty)
            {
                ucShowOverVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverVibAccCrestColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness);
            if (value != string.Empty)
            {
                nOverVibAccCFThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle);
            if (value != string.Empty)
            {
                ucOverVibAccCFLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue);
            if (value != string.Empty)
            {
                ucOverVibAccCrestY.Checked = true;
                unOverVibAccCrestY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // The vibration velocity RMS series follows the same pattern, with key and control
            // names matching apart from the Velo/VibVelo prefixes.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis);
            if (value != string.Empty)
            {
                ucShowOverVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverVibVeloRMSColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness);
            if (value != string.Empty)
            {
                nOverVibVeloRMSThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle);
            if (value != string.Empty)
            {
                ucOverVibVeloRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue);
            if (value != string.Empty)
            {
                ucOverVibVeloRMSY.Checked = true;
                unOverVibVeloRMSY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named HumidityRelValue fill controls named HumRelHum. The major grid-line box
            // below is spelt ucOverHumrelHumMajor, with a lower-case r, unlike its neighbours.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis);
            if (value != string.Empty)
            {
                ucShowOverHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverHumRelHumColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness);
            if (value != string.Empty)
            {
                nOverHumRelHumThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle);
            if (value != string.Empty)
            {
                ucOverHumRelHumLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                // The spelling here must match the declared control, so a rename that assumes the
                // HumRelHum pattern would miss this one.
                ucOverHumrelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue);
            if (value != string.Empty)
            {
                ucOverHumRelHumY.Checked = true;
                unOverHumRelHumY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named HumidityDryTempValue fill controls named HumDryTemp.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis);
            if (value != string.Empty)
            {
                ucShowOverHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverHumDryTempColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness);
            if (value != string.Empty)
            {
                nOverHumDryTempThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle);
            if (value != string.Empty)
            {
                ucOverHumDryTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue);
            if (value != string.Empty)
            {
                ucOverHumDryTempY.Checked = true;
                unOverHumDryTempY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Keys named TempValue fill controls that mostly say TempValue, but thickness and
            // style use the shorter nOverTempThikness and ucOverTempLineStyle.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis);
            if (value != string.Empty)
            {
                ucShowOverTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverTempValueColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness);
            if (value != string.Empty)
            {
                nOverTempThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle);
            if (value != string.Empty)
            {
                ucOverTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue);
            if (value != string.Empty)
            {
                ucOverTempValueY.Checked = true;
                unOverTempValueY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // The RPM series follows the same seven-key pattern.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis);
            if (value != string.Empty)
            {
                ucShowOverRPM.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverRPMColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness);
            if (value != string.Empty)
            {
                nOverRPMThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle);
            if (value != string.Empty)
            {
                ucOverRPMLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverRPMMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverRPMMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue);
            if (value != string.Empty)
            {
                ucOverRPMY.Checked = true;
                // A stored "3000" ticks ucOverRPMY and sets unOverRPMY to 3000.0. Under en-US, a
                // stored "3,000" also gives 3000.0, because the comma is read as a group
                // separator.
                unOverRPMY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // MFL is the last of the thirteen series and has the same seven keys.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis);
            if (value != string.Empty)
            {
                ucShowOverMFL.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor);
            if (value != string.Empty)
            {
                ucpOverMFLColor.Value = BLShared.ColorFromStored(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness);
            if (value != string.Empty)
            {
                nOverMFLThikness.Value = Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle);
            if (value != string.Empty)
            {
                ucOverMFLLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(value);
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines);
            if (value != string.Empty)
            {
                ucOverMFLMajor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines);
            if (value != string.Empty)
            {
                ucOverMFLMinor.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue);
            if (value != string.Empty)
            {
                ucOverMFLY.Checked = true;
                unOverMFLY.Value = Convert.ToDouble(value);
                value = string.Empty;
            }

            // Alarms and events are two stand-alone flags that belong to no series. They use the
            // same 0 / non-zero parsing, and as the final blocks they stay at their earlier state
            // if any conversion above throws.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms);
            if (value != string.Empty)
            {
                ucOverShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }

            // This is the last lookup. After it the method returns without saving or refreshing
            // anything, so any redraw or persistence is left to the caller.
            value = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents);
            if (value != string.Empty)
            {
                ucOverShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(value));
                value = string.Empty;
            }
        }
    }
}
