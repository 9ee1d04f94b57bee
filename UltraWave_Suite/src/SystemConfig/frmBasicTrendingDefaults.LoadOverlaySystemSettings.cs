/*
 * Copies one stored set of trending-overlay chart settings into this form's controls. The set is
 * chosen by a SysConfigBusinessLogic.SysConfigTypes value. Settings are read one key at a time
 * from _ConfigManager as strings, converted with System.Convert, and written straight into
 * checkboxes, colour pickers, line-style selectors and number controls. There are thirteen overlay
 * groups, each read with the same seven steps: show axis, line colour, thickness, line style,
 * major grid, minor grid and an optional maximum Y. Two chart-wide flags for alarms and events are
 * read last. The method keeps no state of its own between calls, apart from what it leaves in the
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// Reads 93 keys in a fixed order and converts each one in place. An empty string means
        /// "nothing stored", and the control then keeps whatever value it already had. No control
        /// is ever reset or unchecked here. So if this runs once for one OverlayConfigType and then
        /// again for another, any key the second set lacks still shows the first set's value. There
        /// is no try/catch, so a malformed entry raises out of the method partway through. Controls
        /// before it are already updated, and those after it are left untouched.
        /// </summary>
        private void LoadOverlaySystemSettings(SysConfigBusinessLogic.SysConfigTypes OverlayConfigType)
        {
            // One scratch string reused for every key; each retrieval overwrites it before it is
            // tested, so its starting value never reaches a control.
            string s_Retreived = string.Empty;

            // ***********
            // U / S   R M S  O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis);

            // The guard compares by string value, so only "" is skipped. A null return passes it:
            // Convert.ToInt32 on a null string yields 0, so the checkbox would be unchecked
            // instead of left alone.
            if (s_Retreived != string.Empty)
            {
                // Flags are stored as integer text and parsed in two steps. "1" becomes 1, which
                // becomes true. "0" becomes false. Any other integer, such as "2" or "-1", also
                // becomes true, because ToBoolean(int) only tests for non-zero. Text like "True"
                // or "yes" throws FormatException, because it is parsed as an integer first.
                ucShowOverUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            // The line colour for the same overlay is fetched next; it is independent of the show
            // flag, so a hidden axis still gets its stored colour loaded.
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor);

            // This method does no checking of the colour text. Whatever BLShared.ColorFromStored
            // returns is assigned to the picker's Value as it is, so any parsing rule or failure
            // comes from that helper.
            if (s_Retreived != string.Empty)
            {
                // Colours are stored by name, for example "Red" or "SteelBlue", or as ARGB hex
                // such as "ff336699". ColorFromStoredName does not throw on a name it does not
                // know. It returns a colour carrying that name with an ARGB value of 0. So text such as "#FF0000" or "255, 0, 0" loads
                // silently as a fully transparent black rather than failing.
                ucpOverUSRMSColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            // Thickness is read as a whole number; the same key pattern, with "Thikness" spelled
            // as in the enum, repeats for every group below.
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Convert.ToInt32 accepts surrounding spaces and a sign, so " 3 " loads as 3. It
                // throws FormatException on "2.5" or "0x3", and OverflowException on "3000000000".
                // Any value that parses is handed to the control unchanged, so any range limit is
                // the control's own.
                nOverUSRMSThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            // Line style is stored as the integer behind an Infragistics LineDrawStyle member, not
            // as the member's name.
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // An integer cast to an enum is not checked by C#. A stored "99" becomes
                // (LineDrawStyle)99 without error here, even if no member has that value. A null
                // read gives 0, which is whatever member is numbered 0.
                ucOverlayUSRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            // Major grid-line visibility uses the same 0/1 integer encoding as the show flag.
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Same two-step parse as the show flag, so "0" turns major grid lines off and any
                // other integer turns them on.
                ucOverUSRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            // Minor grid lines are read separately from major ones; either can be on without the
            // other.
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Same integer-to-bool rule; "1" shows minor grid lines for the U/S RMS axis.
                ucOverUSRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            // Maximum Y is optional and stored as plain number text.
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // The checkbox is set only because a value exists. There is no stored flag for it.
                // With no stored value, the checkbox keeps its earlier state, which may still be
                // checked, and the number control keeps its old value.
                ucOverUSRMSY.Checked = true;
                unOverUSRMSY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }

            // ***********
            // U / S   M A X   R M S  O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis);

            // U/S Max RMS group: keys ShowUSMaxRMSAxis through USMaxRMSMaxYValue fill
            // ucShowOverUSMaxRMS, ucpOverUSMaxRMSColor, nOverUSMaxRMSThikness,
            // ucOverUSMaxRMSLineStyle, ucOverUSMaxRMSMajor, ucOverUSMaxRMSMinor, and the
            // ucOverUSMaxRMSY/unOverUSMaxRMSY pair.
            if (s_Retreived != string.Empty)
            {
                // A stored "-1" shows this axis too, since only zero maps to false.
                ucShowOverUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Same colour path as the U/S RMS group; the two groups draw from separate keys,
                // so their colours are stored and loaded independently.
                ucpOverUSMaxRMSColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Thickness "0" is accepted by the parse and passed to the control as 0.
                nOverUSMaxRMSThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // A stored "0" selects the LineDrawStyle member numbered 0; the text is never
                // matched against member names.
                ucOverUSMaxRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Major and minor grid flags for this group are read in that order; a failure in
                // the major one stops the minor one from loading.
                ucOverUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // As in every group, storing "0" still checks this box. Presence of the key, not
                // its value, decides the checkbox, and unOverUSMaxRMSY then gets 0.
                ucOverUSMaxRMSY.Checked = true;
                unOverUSMaxRMSY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }

            // ***********
            // U / S   R E A L   P E A K  O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis);

            // U/S Real Peak group: keys are named USRealPeak*, while the controls they fill are
            // named with USPeak (ucShowOverUSPeak, ucpOverUSPeakColor, nOverUSPeakThikness,
            // ucOverUSPeakLineStyle, ucOverUSPeakMajor, ucOverUSPeakMinor,
            // ucOverUSPeakY/unOverUSPeakY).
            if (s_Retreived != string.Empty)
            {
                ucShowOverUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // The peak overlay's colour is loaded from USRealPeakAxisLineColor only, never
                // from the RMS colour keys above.
                ucpOverUSPeakColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Integer parse as before; " 4" with a leading space loads as 4.
                nOverUSPeakThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // Unvalidated enum cast again: whatever integer is stored becomes the peak line
                // style.
                ucOverUSPeakLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Major grid flag for the peak axis.
                ucOverUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Minor grid flag for the peak axis; "+1" parses and gives true.
                ucOverUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // The max-Y checkbox for the peak axis is forced on whenever USRealPeakMaxYValue
                // is non-empty.
                ucOverUSPeakY.Checked = true;
                // Exponent text is accepted, so "2.5e1" loads as 25 where the current culture uses
                // "." as its decimal point.
                unOverUSPeakY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }


            // ***********
            // U / S  C R E S T   F A C T O R  O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis);

            // U/S crest factor group: keys use USCrestFac. Most controls use USCrest, but the
            // max-Y pair is ucOverUSCFY and unOverUSCFY, so a search for "Crest" misses those two
            // controls.
            if (s_Retreived != string.Empty)
            {
                ucShowOverUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Colour for the crest-factor axis, read from USCrestFacAxisLineColor.
                ucpOverUSCrestColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Crest-factor thickness goes to nOverUSCrestThikness.
                nOverUSCrestThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // Crest-factor line style goes to ucOverUSCrestLineStyle by the same unchecked
                // cast.
                ucOverUSCrestLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Grid flags for this axis go to ucOverUSCrestMajor and then ucOverUSCrestMinor.
                ucOverUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Enables the crest-factor max-Y option on ucOverUSCFY before writing the number
                // into unOverUSCFY.
                ucOverUSCFY.Checked = true;
                unOverUSCFY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }



            // ***********
            // V I B    A C C   R M S   O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis);

            // Vibration acceleration RMS group. The show, colour, grid and max-Y controls use
            // VibAccRMS, while the thickness and style controls use VibRMSAcc
            // (nOverVibRMSAccThikness, ucOverVibRMSAccLineStyle). Keep both spellings when
            // renaming.
            if (s_Retreived != string.Empty)
            {
                ucShowOverVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Colour for the acceleration RMS axis, from VibAccRMSAxisLineColor.
                ucpOverVibAccRMSColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // VibAccRMSAxisThikness lands in nOverVibRMSAccThikness.
                nOverVibRMSAccThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // VibAccRMSAxisStyle lands in ucOverVibRMSAccLineStyle.
                ucOverVibRMSAccLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Major grid for acceleration RMS; like every flag, a value such as "yes" throws
                // here and stops the rest of the load.
                ucOverVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }


            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Minor grid for acceleration RMS.
                ucOverVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Acceleration RMS max-Y; the parsed double goes to unOverVibAccRMSY.
                ucOverVibAccRMSY.Checked = true;
                unOverVibAccRMSY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }




            // ***********
            // V I B   A C C   R E A L   P E A K   O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis);

            // Vibration acceleration peak group. Its keys have no "Acc" (ShowVibPeakAxis,
            // VibPeakAxisLineColor, VibPeakMaxYValue and so on), but they fill the VibAccPeak
            // controls such as ucShowOverVibAccPeak and unOverVibAccPeakY.
            if (s_Retreived != string.Empty)
            {
                ucShowOverVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // The peak colour key VibPeakAxisLineColor feeds ucpOverVibAccPeakColor.
                ucpOverVibAccPeakColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // VibPeakAxisThikness feeds nOverVibAccPeakThikness.
                nOverVibAccPeakThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // VibPeakAxisStyle feeds ucOverVibAccPeakLineStyle.
                ucOverVibAccPeakLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // VibPeakAxisShowMajorGridLines feeds ucOverVibAccPeakMajor.
                ucOverVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                // VibPeakAxisShowMinorGridLines feeds ucOverVibAccPeakMinor.
                ucOverVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // VibPeakMaxYValue checks ucOverVibAccPeakY and sets unOverVibAccPeakY.
                ucOverVibAccPeakY.Checked = true;
                unOverVibAccPeakY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }

            // ***********
            // V I B   A C C   C R E S T   F A C T O R    O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis);

            // Vibration acceleration crest factor group: keys are VibCrestFac*. Thickness and
            // style go to controls named with CF (nOverVibAccCFThikness, ucOverVibAccCFLineStyle),
            // and the rest use VibAccCrest.
            if (s_Retreived != string.Empty)
            {
                ucShowOverVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Colour for the acceleration crest-factor axis.
                ucpOverVibAccCrestColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // VibCrestFacAxisThikness is read into nOverVibAccCFThikness.
                nOverVibAccCFThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // VibCrestFacAxisStyle is read into ucOverVibAccCFLineStyle.
                ucOverVibAccCFLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Major then minor grid flags for this axis go to ucOverVibAccCrestMajor and
                // ucOverVibAccCrestMinor.
                ucOverVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Max-Y for acceleration crest factor uses the Crest-named pair, not CF.
                ucOverVibAccCrestY.Checked = true;
                unOverVibAccCrestY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }


            // ***********
            // V I B   V E L O C I T Y   R M S   O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis);

            if (s_Retreived != string.Empty)
            {
                // Vibration velocity RMS group: keys VibVeloRMS* map one-to-one onto controls that
                // also use VibVeloRMS, with no name swaps.
                ucShowOverVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Velocity RMS colour.
                ucpOverVibVeloRMSColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Velocity RMS thickness.
                nOverVibVeloRMSThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // Velocity RMS line style; an out-of-range integer is passed through without
                // error.
                ucOverVibVeloRMSLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Velocity RMS major and minor grid flags follow in that order.
                ucOverVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Velocity RMS max-Y: a non-empty key turns the option on and loads the number.
                ucOverVibVeloRMSY.Checked = true;
                unOverVibVeloRMSY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }


            // ***********
            // H U M I D I T Y   R E L A T I V E   V A L U E   O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis);

            if (s_Retreived != string.Empty)
            {
                // Relative humidity group: keys are HumidityRelValue*, and the controls use
                // HumRelHum. The major-grid control is spelled ucOverHumrelHumMajor with a
                // lower-case "r", unlike its siblings.
                ucShowOverHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Relative humidity line colour.
                ucpOverHumRelHumColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Relative humidity thickness.
                nOverHumRelHumThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // Relative humidity line style.
                ucOverHumRelHumLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // The one control in this group spelled with a lower-case "rel" receives the
                // major-grid flag.
                ucOverHumrelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Relative humidity minor grid flag.
                ucOverHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Relative humidity max-Y; a stored "100" checks the box and loads 100.
                ucOverHumRelHumY.Checked = true;
                unOverHumRelHumY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }

            // ***********
            // H U M I D I T Y   D R Y   T E M P   O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis);

            if (s_Retreived != string.Empty)
            {
                // Dry temperature group: keys HumidityDryTemp* fill the HumDryTemp controls. This
                // group is separate from the plain temperature group that follows, and each has
                // its own keys.
                ucShowOverHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Dry temperature colour.
                ucpOverHumDryTempColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // Dry temperature thickness.
                nOverHumDryTempThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // Dry temperature line style.
                ucOverHumDryTempLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Dry temperature major and minor grid flags.
                ucOverHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Dry temperature max-Y; a stored value such as "-20" is accepted, since no sign
                // or range check is made here.
                ucOverHumDryTempY.Checked = true;
                unOverHumDryTempY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }

            // ***********
            // T E M P    V A L U E    O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis);

            if (s_Retreived != string.Empty)
            {
                // Temperature group: keys are TempValue*. The show, colour, grid and max-Y
                // controls say TempValue, but thickness and style drop it (nOverTempThikness,
                // ucOverTempLineStyle).
                ucShowOverTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // Temperature colour.
                ucpOverTempValueColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // TempValueAxisThikness lands in nOverTempThikness.
                nOverTempThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // TempValueAxisStyle lands in ucOverTempLineStyle.
                ucOverTempLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // Temperature major and minor grid flags.
                ucOverTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // Temperature max-Y.
                ucOverTempValueY.Checked = true;
                unOverTempValueY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }



            // ***********
            // R P M   V A L U E   O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis);

            if (s_Retreived != string.Empty)
            {
                // RPM group: keys RPMValue* fill controls named with RPM only, from ucShowOverRPM
                // to the ucOverRPMY/unOverRPMY pair.
                ucShowOverRPM.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // RPM colour.
                ucpOverRPMColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // RPM thickness.
                nOverRPMThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // RPM line style.
                ucOverRPMLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // RPM major and minor grid flags.
                ucOverRPMMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverRPMMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // RPM max-Y; a large value like "1.2e4" parses to 12000 where the current culture
                // uses "." as its decimal point.
                ucOverRPMY.Checked = true;
                unOverRPMY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }


            // ***********
            // M F L   V A L U E  O V E R L A Y
            // ***********
            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis);

            if (s_Retreived != string.Empty)
            {
                // MFL group, the last per-axis group: keys MFLValue* fill the MFL controls in the
                // same seven-step order.
                ucShowOverMFL.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor);

            if (s_Retreived != string.Empty)
            {
                // MFL colour.
                ucpOverMFLColor.Value = BLShared.ColorFromStored(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness);

            if (s_Retreived != string.Empty)
            {
                // MFL thickness.
                nOverMFLThikness.Value = Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle);

            if (s_Retreived != string.Empty)
            {
                // MFL line style.
                ucOverMFLLineStyle.Value = (LineDrawStyle)Convert.ToInt32(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines);

            if (s_Retreived != string.Empty)
            {
                // MFL major and minor grid flags.
                ucOverMFLMajor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines);

            if (s_Retreived != string.Empty)
            {
                ucOverMFLMinor.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue);

            if (s_Retreived != string.Empty)
            {
                // MFL max-Y.
                ucOverMFLY.Checked = true;
                unOverMFLY.Value = Convert.ToDouble(s_Retreived);
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms);

            // ShowAlarms is a single chart-wide flag with no colour, style or axis settings, and
            // uses the same 0/1 integer encoding.
            if (s_Retreived != string.Empty)
            {
                ucOverShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }

            s_Retreived = _ConfigManager.RetrieveGraphOverlaySetting(OverlayConfigType, 
                SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents);

            // ShowEvents is the final key read. Because nothing runs after it, a failed parse here
            // leaves every other control already loaded.
            if (s_Retreived != string.Empty)
            {
                ucOverShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(s_Retreived));
                s_Retreived = string.Empty;
            }
        }
    }
}
