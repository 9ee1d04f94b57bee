/*
 * Copies stored static trending defaults and graph settings from _ConfigManager into the controls
 * of frmBasicTrendingDefaults, one key at a time, in a single method. Each key comes back as a
 * string, and an empty string means nothing is stored, so the control keeps whatever value it
 * already had. Flags are stored as integer text and colours go through BLShared.ColorFromStored.
 * Line styles are stored as the integer of an Infragistics LineDrawStyle, and limits as numbers or
 * a comma-separated pair of timestamps. No exception is caught, so one value that fails to parse
 * ends the load and leaves every later control unchanged.
 */
#region UsingDirectives

using System;
using static UltraWave_Suite.SystemConfig.SysConfigBusinessLogic;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;



#endregion

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {

        #region Methods

        /// <summary>
        /// Reads keys in a fixed order. First come the general defaults: background, cursor, event
        /// colour, X-axis date and time, and the measure limit. Next come the X-axis line settings,
        /// then one block per plotted value, and last the alarm and event flags. The method only
        /// writes to controls and returns nothing. The order matters for the measure limit options,
        /// because an option whose key holds a value is set after any option before it. It also
        /// matters when a parse fails, because the controls before the failure have already been
        /// changed and those after it have not.
        /// </summary>
        private void LoadSystemSetiings()
        {
            string svalue = string.Empty;
            // Selects the all-measurements option before any key is read, so one option is chosen
            // even when none of the three measure limit keys holds a value.
            optAllMes.Checked = true;
            // Default keys come from RetrieveStaticTrendingDefaultSetting with the
            // StaticTrendingDefaults enum. The graph keys further down come from
            // RetrieveStaticTrendingGraphSetting with StaticTrendingGraphSettings.
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.BackGroundColor);
            // Only the exact empty string skips a block. A value made of spaces passes this test
            // and goes on to the parser.
            if (svalue != string.Empty)
            {
                // Colours are stored by name, for example "Red", or as ARGB hex for an unnamed
                // colour. An unknown name does not throw. It gives a colour whose ARGB parts are
                // all zero, so a misspelled name gives a transparent colour instead of an error.
                ucpBackColor.Value = BLShared.ColorFromStored(svalue);
                // The next retrieval overwrites this reset, so each empty test below always sees
                // the value just read for its own key.
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.ShowCrossCursor);
            // A null result from the retrieval also passes this test. For the flag blocks,
            // Convert.ToInt32(null) returns 0, so the check box is cleared.
            if (svalue != string.Empty)
            {
                // Flags are stored as integer text and become a bool through Int32. "0" gives
                // false, while "1" or any other non-zero integer such as "2" or "-1" gives true.
                // Text such as "true" or "1.0" is not an integer, so Convert.ToInt32 throws
                // FormatException and the load stops here.
                uchkShowCursors.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.EventColor);
            if (svalue != string.Empty)
            {
                ucpEventColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            // The date and time flags for the X axis are separate keys, so both, one or neither
            // may be on. Nothing here stops both from being cleared.
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.ShowDateOnXAxis);
            if (svalue != string.Empty)
            {
                uchkShowDate.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.ShowTimeOnXAxis);
            if (svalue != string.Empty)
            {
                uchkShowTime.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            // The three measure limit keys are tested in the order all, most recent, date range.
            // For the all option only the presence of a value counts, and its text is never
            // parsed.
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_All);
            if (svalue != string.Empty)
            {
                // Repeats the selection made at the start of the method. Nothing between the two
                // lines changes optAllMes, so a stored value here leaves the form as it was.
                optAllMes.Checked = true;
                svalue = string.Empty;
            }
            // The most recent key holds the count itself. For example, "25" selects the option and
            // puts 25 into txtMostResNumber.
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_Recent);
            if (svalue != string.Empty)
            {
                optMostRecent.Checked = true;
                // The option is checked before the count is parsed. A value such as "25.0"
                // therefore leaves optMostRecent selected and then throws FormatException.
                txtMostResNumber.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            // This key is tested last of the three, so when it holds a value its option is the
            // last one set, after either option above.
            svalue = _ConfigManager.RetrieveStaticTrendingDefaultSetting(StaticTrendingDefaults.MeasureLimit_DateRange);
            if (svalue != string.Empty)
            {
                optDateRange.Checked = true;
                // The value holds two timestamps split at the first comma, with the start before
                // it and the end after it. The format is a two-digit day, an abbreviated month
                // name, a four-digit year and a 24-hour time. With CurrentCulture, "/" and ":"
                // stand for that culture's date and time separators and MMM for its month
                // abbreviations. Text written under another culture can therefore fail with
                // FormatException. A value with no comma makes IndexOf return -1, and Substring
                // throws ArgumentOutOfRangeException.
                dtpMesFrom.Value = DateTime.ParseExact(svalue.Substring(0, svalue.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                // The end is everything after the first comma. A space after the comma is not
                // trimmed, and ParseExact with no styles rejects it. A second comma stays inside
                // the end text and fails the parse. Start and end are not compared here, so a
                // start later than the end reaches the pickers as is.
                dtpMesTo.Value = DateTime.ParseExact((string)(svalue.Substring(svalue.IndexOf(",") + 1)), "dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                svalue = string.Empty;
            }

            // The X-axis block has colour, thickness, style and grid flags. Unlike the plotted
            // value blocks after it, it has no show flag and no Y maximum.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpXLineColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisThikness);
            if (svalue != string.Empty)
            {
                // Thickness is stored as integer text, so "2" gives 2. A decimal such as "1.5"
                // makes Convert.ToInt32 throw FormatException.
                nXThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisStyle);
            if (svalue != string.Empty)
            {
                // The style is the integer of an Infragistics LineDrawStyle member. The cast does
                // not check the number, so an integer with no matching member is assigned as an
                // unnamed enum value instead of throwing.
                ucXLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                // Major and minor grid lines are separate flags, so both can be on together or
                // both off.
                ucXMajorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.XAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucXMinorGrid.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            // Each plotted value block below follows one order: show flag, line colour, thickness,
            // line style, major grid, minor grid and an optional Y maximum. A key can be added to
            // one block without touching the others, because no block reads another's controls.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSRMSAxis);
            if (svalue != string.Empty)
            {
                ucShowUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpUSRMSColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            // Same integer rule as the X-axis thickness. The number is assigned to nUSRMSThikness
            // without a range check here.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisThikness);
            if (svalue != string.Empty)
            {
                nUSRMSThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisStyle);
            if (svalue != string.Empty)
            {
                ucUSRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucUSRmsMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucUSRmsMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            // A stored Y maximum both ticks ucMainUSRMSY and puts the number into unMainUSRmsY.
            // The reverse is not done: with no stored value, the check box keeps its previous
            // state rather than being cleared.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainUSRMSY.Checked = true;
                unMainUSRmsY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // The USMaxRMS block repeats the USRMS layout key for key with its own controls, so
            // its show flag, colour and Y maximum are stored apart from those of USRMS.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSMaxRMSAxis);
            if (svalue != string.Empty)
            {
                ucShowUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpUSMaxRMSColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisThikness);
            if (svalue != string.Empty)
            {
                // Integer thickness for USMaxRMS. Text that is not an integer stops the load here,
                // before the style and grid flags of this block are read.
                nUSMaxRMSThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisStyle);
            if (svalue != string.Empty)
            {
                ucUSMaxRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainUSMaxRMSY.Checked = true;
                unMainUSMaxRMSY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }


            // The key names end in RealPeak while the controls drop that word, as in ucShowUSPeak
            // and ucpUSPeakColor. Key and control are paired only by these assignments.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSRealPeakAxis);
            if (svalue != string.Empty)
            {
                ucShowUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpUSPeakColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisThikness);
            if (svalue != string.Empty)
            {
                nUSPeakThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisStyle);
            if (svalue != string.Empty)
            {
                ucUSPeakLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakMaxYValue);
            if (svalue != string.Empty)
            {
                // The check box is ticked before the number is parsed, so text that fails to parse
                // still leaves ucMainUSPeakY ticked when the exception leaves the method.
                ucMainUSPeakY.Checked = true;
                unMainUSPeakY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }


            // The CrestFac keys feed controls named with Crest only. Searching by key name alone
            // will not find the controls.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSCrestFacAxis);
            if (svalue != string.Empty)
            {
                ucShowUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpUSCrestColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisThikness);
            if (svalue != string.Empty)
            {
                nUSCrestThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisStyle);
            if (svalue != string.Empty)
            {
                ucUSCrestLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacMaxYValue);
            // The Y maximum for the USCrest block follows the same culture-dependent parse as the
            // other maxima.
            if (svalue != string.Empty)
            {
                ucMainUSCrestY.Checked = true;
                unMainUSCrestY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // For VibAccRMS the thickness and style go to nVibRMSAccThikness and
            // ucVibRMSAccLineStyle, whose word order differs from the key names. When either side
            // is renamed, match them here by key.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibAccRMSAxis);
            if (svalue != string.Empty)
            {
                ucShowVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpVibAccRMSColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisThikness);
            if (svalue != string.Empty)
            {
                nVibRMSAccThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisStyle);
            if (svalue != string.Empty)
            {
                ucVibRMSAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibAccRMSMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainVibAccRMSY.Checked = true;
                unMainVibAccRMSY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // These key names have no Acc, as in ShowVibPeakAxis and VibPeakAxisLineColor, while
            // the controls do, as in ucShowVibAccPeak and ucpVibAccPeakColor. The link between
            // them exists only in these assignments.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibPeakAxis);
            if (svalue != string.Empty)
            {
                ucShowVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpVibAccPeakColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisThikness);
            if (svalue != string.Empty)
            {
                nVibPeakAccThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisStyle);
            if (svalue != string.Empty)
            {
                ucVibPeakAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibPeakMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainVibAccPeakY.Checked = true;
                unMainVibAccPeakY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // The VibCrestFac keys feed controls named VibAccCrest, VibCFAcc or VibCF. As in the
            // two blocks above, the mapping is set only by these lines.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibCrestFacAxis);
            if (svalue != string.Empty)
            {
                ucShowVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpVibAccCrestColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisThikness);
            if (svalue != string.Empty)
            {
                nVibCFAccThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisStyle);
            if (svalue != string.Empty)
            {
                ucVibCFAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibCrestFacMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainVibAccCrestY.Checked = true;
                unMainVibAccCrestY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // If any earlier block throws, the method stops before this point. The VibVeloRMS
            // controls then keep their designer or previously loaded values.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowVibVeloRMSAxis);
            if (svalue != string.Empty)
            {
                ucShowVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpVibVeloRMSColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisThikness);
            if (svalue != string.Empty)
            {
                // The thickness goes to nVibRmsVeloThikness and the style, below, to
                // ucVibRMSVeloLineStyle. The case of Rms differs between the two names.
                nVibRmsVeloThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisStyle);
            if (svalue != string.Empty)
            {
                ucVibRMSVeloLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.VibVeloRMSMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainVibVeloRMSY.Checked = true;
                unMainVibVeloRMSY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // The HumidityRelValue keys feed controls named HumRelHum, with the same seven
            // settings as the blocks above.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowHumidityRelValueAxis);
            if (svalue != string.Empty)
            {
                ucShowHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpHumRelHumColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisThikness);
            if (svalue != string.Empty)
            {
                nHumRelHumThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisStyle);
            if (svalue != string.Empty)
            {
                ucHumRelHumLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucHumRelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityRelValueMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainHumRelHumY.Checked = true;
                // Only a non-empty key ticks ucMainHumRelHumY. An empty key leaves both the check
                // box and unMainHumRelHumY as they were.
                unMainHumRelHumY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }


            // The HumidityDryTempValue keys feed controls named HumDryTemp, following the same
            // per-key order as the other plotted values.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis);
            if (svalue != string.Empty)
            {
                ucShowHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpHumDryTempColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness);
            if (svalue != string.Empty)
            {
                nHumDryTempThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle);
            if (svalue != string.Empty)
            {
                ucHumDryTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainHumDryTempY.Checked = true;
                unMainHumDryTempY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }


            // In this block the thickness and style go to nTempThikness and ucTempLineStyle.
            // Unlike the block's other controls, those two names have no Value.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowTempValueAxis);
            if (svalue != string.Empty)
            {
                ucShowTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpTempValueColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisThikness);
            if (svalue != string.Empty)
            {
                nTempThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisStyle);
            if (svalue != string.Empty)
            {
                ucTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.TempValueMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainTempValueY.Checked = true;
                // Culture-dependent parse as for the other Y maxima. For example, "100" gives 100
                // under any culture because it has no separator.
                unMainTempValueY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // In the RPM block the thickness and style controls, nRPMThikness and ucRPMLineStyle,
            // also leave out Value, while the key names keep it.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowRPMValueAxis);
            if (svalue != string.Empty)
            {
                ucShowRPMValue.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpRPMValueColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisThikness);
            if (svalue != string.Empty)
            {
                nRPMThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisStyle);
            if (svalue != string.Empty)
            {
                ucRPMLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucRPMValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucRPMValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.RPMValueMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainRPMValueY.Checked = true;
                unMainRPMValueY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }

            // The MFL block is the last plotted value block and follows the same seven-key order.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowMFLValueAxis);
            if (svalue != string.Empty)
            {
                ucShowMFLValue.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisLineColor);
            if (svalue != string.Empty)
            {
                ucpMFLValueColor.Value = BLShared.ColorFromStored(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisThikness);
            if (svalue != string.Empty)
            {
                nMFLThikness.Value = Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisStyle);
            if (svalue != string.Empty)
            {
                ucMFLLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(svalue);
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines);
            if (svalue != string.Empty)
            {
                ucMFLValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines);
            if (svalue != string.Empty)
            {
                ucMFLValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.MFLValueMaxYValue);
            if (svalue != string.Empty)
            {
                ucMainMFLValueY.Checked = true;
                // A value that parses to a double the editor cannot hold is passed straight to
                // unMainMFLValueY. Its handling is left to that control.
                unMainMFLValueY.Value = Convert.ToDouble(svalue);
                svalue = string.Empty;
            }




            // The alarm and event flags are the last keys read, and neither has colour, style or
            // grid settings of its own. The event colour is one of the default keys read at the
            // start. Both flags use the same integer encoding as the others, so "0" clears the box
            // and any other integer ticks it.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowAlarms);
            if (svalue != string.Empty)
            {
                ucShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }

            // After this block the form shows the stored state, and each key without a value
            // leaves its control as it was. Nothing is returned or reported to the caller.
            svalue = _ConfigManager.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowEvents);
            if (svalue != string.Empty)
            {
                ucShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(svalue));
                svalue = string.Empty;
            }
        }

        #endregion



    }


}
