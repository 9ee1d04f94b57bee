/*
 * Copies saved trending defaults into this form's controls. General display options and the
 * measurement limit come from one settings source, then per-axis line, grid and Y-limit options
 * plus the alarm and event flags come from a second. Each setting arrives as text, and an empty
 * string leaves its control holding whatever value it already had. Non-empty text is converted by
 * kind: integer flags become booleans, integers become thicknesses and LineDrawStyle values,
 * doubles become Y maximums, colour text goes through BLShared.ColorFromStored, and a comma-joined
 * pair becomes the date range. If a stored value is malformed, a Convert or parse call throws,
 * which ends the load partway with the earlier controls already filled.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinGrid;
using static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// Runs top to bottom with no early exit and no exception handling of its own, so the order
        /// below is the order in which controls change. An exception from any conversion stops the
        /// load at that point and leaves every later control untouched.
        /// </summary>
        private void LoadGraphSetiings()
        {
            // Holds the text of the setting being read at the moment. Every block assigns it from
            // a fresh retrieval before testing it, so no text carries over from one block into the
            // next.
            string Value = string.Empty;

            // Selects the all-measurements option before any setting is read, so one limit option
            // is chosen even when none of the three measure-limit settings is stored. A stored
            // most-recent or date-range setting later checks its own option.
            optAllMes.Checked = true;

            //General
            //****************************************************

            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.BackGroundColor);
            // Only the empty string counts as not stored. In that case the colour picker keeps
            // whatever colour it had before this method ran, and the same test guards every block
            // below.
            if (Value != string.Empty)
            {
                // Colours are stored by name. A known name such as "Red" comes back as that
                // colour, and the hex form "ff336699" that Color.Name gives for an unnamed colour
                // comes back as that ARGB value. Other text it doesn't know does not throw; it
                // gives a colour whose components are all zero.
                ucpBackColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            // Flags are stored as integer text and pass through Convert.ToInt32 and then
            // Convert.ToBoolean. "1" gives true, "0" gives false, and any other non-zero number
            // such as "2" or "-1" also gives true.
            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.ShowCrossCursor);
            if (Value != string.Empty)
            {
                // Text that is not an integer, such as "True", makes Convert.ToInt32 throw
                // FormatException rather than fall back to false.
                uchkShowCursors.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.EventColor);
            if (Value != string.Empty)
            {
                // Uses the same colour conversion as the background setting. The event colour
                // comes from the general source, while the alarm and event visibility flags at the
                // end of the method come from the graph settings.
                ucpEventColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            // Date and time labels on the X axis are separate flags, so the axis can be set to
            // show both, either or neither.
            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.ShowDateOnXAxis);
            if (Value != string.Empty)
            {
                uchkShowDate.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.ShowTimeOnXAxis);
            if (Value != string.Empty)
            {
                uchkShowTime.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            // Only the presence of this setting matters. Its text is never parsed, so any
            // non-empty value selects all measurements.
            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.MeasureLimit_All);
            if (Value != string.Empty)
            {
                optAllMes.Checked = true;
                Value = string.Empty;
            }

            // The three limit settings are read in the order all, most recent, date range, and
            // each one found checks its own option after any earlier one. When more than one is
            // stored, the option for the later setting is the last one set.
            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.MeasureLimit_Recent);
            if (Value != string.Empty)
            {
                optMostRecent.Checked = true;
                // The stored text is the count itself: "50" selects most-recent and puts 50 in the
                // number box. Text that is not a whole number throws FormatException.
                txtMostResNumber.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            // The stored text holds a start timestamp and an end timestamp joined by a comma, each
            // in the form dd/MMM/yyyy HH:mm:ss.
            Value = _ConfigManager.RetrieveStaticTrendingDefaultSetting(_GeneralSettings, StaticTrendingDefaults.MeasureLimit_DateRange);
            if (Value != string.Empty)
            {
                optDateRange.Checked = true;

                // The start is the text before the first comma. With no comma, IndexOf returns -1
                // and Substring(0, -1) throws ArgumentOutOfRangeException. The null format
                // provider means the current culture is used, so the MMM month abbreviation must
                // match that culture's names, and the text must fit the pattern exactly.
                dtpMesFrom.Value = DateTime.ParseExact(Value.Substring(0, Value.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", null);
                // The end is everything after the first comma, so it must contain no comma of its
                // own. The two dates are not compared, so an end earlier than the start loads
                // exactly as stored.
                dtpMesTo.Value = DateTime.ParseExact(Value.Substring((Value.IndexOf(",") + 1)), "dd/MMM/yyyy HH:mm:ss", null);

                Value = string.Empty;
            }

            //XAxis
            //********************************************************
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.XAxisLineColor);
            // From here on, every value comes from RetrieveStaticTrendingGraphSetting over
            // _GraphSettings, keyed by StaticTrendingGraphSettings, instead of the general
            // defaults source used above.
            if (Value != string.Empty)
            {
                ucpXLineColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.XAxisThikness);
            if (Value != string.Empty)
            {
                // Thickness is whole-number text: "2" sets 2, while "2.5" makes Convert.ToInt32
                // throw FormatException, because the string overload parses and does not round.
                nXThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.XAxisStyle);
            if (Value != string.Empty)
            {
                // The style is stored as the integer value of LineDrawStyle and cast back. A C#
                // enum cast does not check that the number names a defined member, so an unknown
                // number still reaches the control.
                ucXLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.XAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                // Major and minor grid lines are read as separate flags, so either may be on
                // without the other.
                ucXMajorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.XAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucXMinorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            //USRms
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowUSRMSAxis);
            // Each axis block reads the same seven settings in the same order: visibility, line
            // colour, thickness, line style, major grid, minor grid and maximum Y. An axis added
            // here loads the same way if it follows this pattern.
            if (Value != string.Empty)
            {
                ucShowUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRMSAxisLineColor);
            if (Value != string.Empty)
            {
                ucpUSRMSColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRMSAxisThikness);
            if (Value != string.Empty)
            {
                nUSRMSThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRMSAxisStyle);
            if (Value != string.Empty)
            {
                ucUSRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucUSRmsMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucUSRmsMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRMSMaxYValue);
            if (Value != string.Empty)
            {
                // A stored maximum both ticks the fixed-maximum check box and fills in the number.
                // A missing one leaves both as they were, so this method never unticks the box.
                ucMainUSRMSY.Checked = true;
                unMainUSRmsY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //USMaxRms
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowUSMaxRMSAxis);
            // The max-RMS keys, named USMaxRMS, map one to one onto controls with the same
            // USMaxRMS part. The block mirrors the RMS block above and converts in the same way.
            if (Value != string.Empty)
            {
                ucShowUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USMaxRMSAxisLineColor);
            if (Value != string.Empty)
            {
                ucpUSMaxRMSColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USMaxRMSAxisThikness);
            if (Value != string.Empty)
            {
                nUSMaxRMSThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USMaxRMSAxisStyle);
            if (Value != string.Empty)
            {
                ucUSMaxRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USMaxRMSMaxYValue);
            if (Value != string.Empty)
            {
                // The Y maximum is a double, so a fractional limit such as "0.75" loads as given.
                // The thickness, by contrast, must be a whole number.
                ucMainUSMaxRMSY.Checked = true;
                unMainUSMaxRMSY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //USPeak
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowUSRealPeakAxis);
            // Keys in this block are named ShowUSRealPeakAxis and USRealPeak, while the controls
            // use USPeak. A search by one name does not find the other half of the pairing.
            if (Value != string.Empty)
            {
                ucShowUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRealPeakAxisLineColor);
            if (Value != string.Empty)
            {
                ucpUSPeakColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRealPeakAxisThikness);
            if (Value != string.Empty)
            {
                nUSPeakThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRealPeakAxisStyle);
            if (Value != string.Empty)
            {
                ucUSPeakLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USRealPeakMaxYValue);
            if (Value != string.Empty)
            {
                // The peak maximum ties ucMainUSPeakY to unMainUSPeakY. The check box and the
                // number are set together, and only when a value is stored.
                ucMainUSPeakY.Checked = true;
                unMainUSPeakY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //USCrest
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowUSCrestFacAxis);
            // Crest factor keys carry USCrestFac while the controls carry USCrest. The conversions
            // are the same as in the other axis blocks.
            if (Value != string.Empty)
            {
                ucShowUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USCrestFacAxisLineColor);
            if (Value != string.Empty)
            {
                ucpUSCrestColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USCrestFacAxisThikness);
            if (Value != string.Empty)
            {
                // Any number that Convert.ToInt32 accepts is passed to the thickness control as it
                // is. This method applies no range of its own, so any limit is the control's.
                nUSCrestThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USCrestFacAxisStyle);
            if (Value != string.Empty)
            {
                ucUSCrestLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.USCrestFacMaxYValue);
            if (Value != string.Empty)
            {
                ucMainUSCrestY.Checked = true;
                unMainUSCrestY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //VibAccRMS
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowVibAccRMSAxis);
            // The acceleration RMS keys, named VibAccRMS, feed the check boxes and colour picker
            // of the same name. The thickness and style controls put the words in another order:
            // nVibRMSAccThikness and ucVibRMSAccLineStyle.
            if (Value != string.Empty)
            {
                ucShowVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibAccRMSAxisLineColor);
            if (Value != string.Empty)
            {
                ucpVibAccRMSColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibAccRMSAxisThikness);
            if (Value != string.Empty)
            {
                nVibRMSAccThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibAccRMSAxisStyle);
            if (Value != string.Empty)
            {
                ucVibRMSAccLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibAccRMSMaxYValue);
            if (Value != string.Empty)
            {
                // Reaching this block means every setting above converted without error. A bad
                // value earlier would have ended the method before this point, leaving these
                // controls as they were.
                ucMainVibAccRMSY.Checked = true;
                unMainVibAccRMSY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //Vib Peak
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowVibPeakAxis);
            // The vibration peak keys, named VibPeak, load into controls named VibAccPeak, with
            // the thickness and style in nVibPeakAccThikness and ucVibPeakAccLineStyle.
            if (Value != string.Empty)
            {
                ucShowVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibPeakAxisLineColor);
            if (Value != string.Empty)
            {
                ucpVibAccPeakColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibPeakAxisThikness);
            if (Value != string.Empty)
            {
                nVibPeakAccThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibPeakAxisStyle);
            if (Value != string.Empty)
            {
                ucVibPeakAccLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibPeakMaxYValue);
            if (Value != string.Empty)
            {
                ucMainVibAccPeakY.Checked = true;
                unMainVibAccPeakY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //Max Crest
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowVibCrestFacAxis);
            // Under the Max Crest heading, VibCrestFac keys are read into the VibAccCrest check
            // boxes and colour picker. The thickness and style use the short CF form:
            // nVibCFAccThikness and ucVibCFAccLineStyle.
            if (Value != string.Empty)
            {
                ucShowVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibCrestFacAxisLineColor);
            if (Value != string.Empty)
            {
                ucpVibAccCrestColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibCrestFacAxisThikness);
            if (Value != string.Empty)
            {
                nVibCFAccThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibCrestFacAxisStyle);
            if (Value != string.Empty)
            {
                ucVibCFAccLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibCrestFacMaxYValue);
            if (Value != string.Empty)
            {
                ucMainVibAccCrestY.Checked = true;
                unMainVibAccCrestY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //Vib VELO RMS
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowVibVeloRMSAxis);
            // Velocity RMS keys, named VibVeloRMS, go to ucShowVibVeloRMS and ucpVibVeloRMSColor.
            // The thickness box is nVibRmsVeloThikness and the style box is ucVibRMSVeloLineStyle.
            if (Value != string.Empty)
            {
                ucShowVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibVeloRMSAxisLineColor);
            if (Value != string.Empty)
            {
                ucpVibVeloRMSColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibVeloRMSAxisThikness);
            if (Value != string.Empty)
            {
                nVibRmsVeloThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibVeloRMSAxisStyle);
            if (Value != string.Empty)
            {
                ucVibRMSVeloLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.VibVeloRMSMaxYValue);
            if (Value != string.Empty)
            {
                ucMainVibVeloRMSY.Checked = true;
                unMainVibVeloRMSY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //Humid RelHum

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowHumidityRelValueAxis);
            // Relative-humidity keys are spelled HumidityRelValue and their controls HumRelHum.
            // The read order and conversions match every other axis block.
            if (Value != string.Empty)
            {
                ucShowHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityRelValueAxisLineColor);
            if (Value != string.Empty)
            {
                ucpHumRelHumColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityRelValueAxisThikness);
            if (Value != string.Empty)
            {
                nHumRelHumThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityRelValueAxisStyle);
            if (Value != string.Empty)
            {
                ucHumRelHumLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucHumRelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityRelValueMaxYValue);
            if (Value != string.Empty)
            {
                ucMainHumRelHumY.Checked = true;
                unMainHumRelHumY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //HUMID DRYTEMP RELHUM

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis);
            // Dry-temperature keys, named HumidityDryTempValue, feed the HumDryTemp controls.
            // These settings are read independently of the relative-humidity axis, so either axis
            // can be shown or hidden alone.
            if (Value != string.Empty)
            {
                ucShowHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor);
            if (Value != string.Empty)
            {
                ucpHumDryTempColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness);
            if (Value != string.Empty)
            {
                nHumDryTempThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle);
            if (Value != string.Empty)
            {
                ucHumDryTempLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue);
            if (Value != string.Empty)
            {
                ucMainHumDryTempY.Checked = true;
                unMainHumDryTempY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //Temperature

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowTempValueAxis);
            // Temperature settings use TempValue keys. The thickness and style controls drop the
            // Value part (nTempThikness and ucTempLineStyle), while the check boxes and colour
            // picker keep it.
            if (Value != string.Empty)
            {
                ucShowTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.TempValueAxisLineColor);
            if (Value != string.Empty)
            {
                ucpTempValueColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.TempValueAxisThikness);
            if (Value != string.Empty)
            {
                nTempThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.TempValueAxisStyle);
            if (Value != string.Empty)
            {
                ucTempLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.TempValueMaxYValue);
            if (Value != string.Empty)
            {
                ucMainTempValueY.Checked = true;
                unMainTempValueY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //RPM

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowRPMValueAxis);
            // RPM settings follow the same pattern, with the thickness and style in nRPMThikness
            // and ucRPMLineStyle.
            if (Value != string.Empty)
            {
                ucShowRPMValue.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.RPMValueAxisLineColor);
            if (Value != string.Empty)
            {
                ucpRPMValueColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.RPMValueAxisThikness);
            if (Value != string.Empty)
            {
                nRPMThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.RPMValueAxisStyle);
            if (Value != string.Empty)
            {
                ucRPMLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucRPMValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucRPMValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.RPMValueMaxYValue);
            if (Value != string.Empty)
            {
                // As with every axis, a stored RPM maximum ticks ucMainRPMValueY. The text is not
                // checked against zero or a negative number before it reaches unMainRPMValueY.
                ucMainRPMValueY.Checked = true;
                unMainRPMValueY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }


            //MFL

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowMFLValueAxis);
            // MFL is the last axis block. Its keys and controls share the MFLValue part, except
            // the thickness and style controls, which are nMFLThikness and ucMFLLineStyle.
            if (Value != string.Empty)
            {
                ucShowMFLValue.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.MFLValueAxisLineColor);
            if (Value != string.Empty)
            {
                ucpMFLValueColor.Value = BLShared.ColorFromStored(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.MFLValueAxisThikness);
            if (Value != string.Empty)
            {
                nMFLThikness.Value = Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.MFLValueAxisStyle);
            if (Value != string.Empty)
            {
                ucMFLLineStyle.Value = (LineDrawStyle)Convert.ToInt32(Value);
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines);
            if (Value != string.Empty)
            {
                ucMFLValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines);
            if (Value != string.Empty)
            {
                ucMFLValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.MFLValueMaxYValue);
            if (Value != string.Empty)
            {
                ucMainMFLValueY.Checked = true;
                unMainMFLValueY.Value = Convert.ToDouble(Value);
                Value = string.Empty;
            }

            //Events DAta

            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowAlarms);
            // Alarm and event display are plain on/off flags, with no colour, thickness or style
            // read for them here. They use the same integer-to-boolean conversion as the axis
            // flags.
            if (Value != string.Empty)
            {
                ucShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }

            // This is the last setting read. Once it converts without error, every control this
            // method touches has either been given its stored value or been left as it was.
            Value = _ConfigManager.RetrieveStaticTrendingGraphSetting(_GraphSettings, StaticTrendingGraphSettings.ShowEvents);
            if (Value != string.Empty)
            {
                ucShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(Value));
                Value = string.Empty;
            }
        }
    }
}
