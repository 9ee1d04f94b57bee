/*
 * Loads and edits the static-trending graph axis options for four measures: RMS, max RMS, real
 * peak and crest factor. Each measure has a show-axis box, a line colour, major and minor
 * grid-line boxes, and an optional max Y override. The constructor records a config type, and that
 * one value makes both Load and GetSettings choose between the main-graph keys and the overlay
 * keys for that type. Flags are held as "0"/"1" text, colours as names, and an unused max Y as an
 * empty string, so values read on load come back out of GetSettings under the same keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemConfig
{
    using static SysConfigBusinessLogic;

    public partial class ucUSGraphSettings : UserControl
    {
        /// <summary>
        /// The one config type this instance edits. It is set in the constructor and never
        /// reassigned. Load and GetSettings both test it against StaticTrending_MainGraph, and the
        /// overlay path also passes it on every read and every row it builds.
        /// </summary>
        private SysConfigTypes _CurrentConfigType;

        /// <summary>
        /// StaticTrending_MainGraph selects the main-graph key set. Every other value is handled as
        /// an overlay and passed along as the owner of its keys.
        /// </summary>
        public ucUSGraphSettings(SysConfigTypes _ConfigType)
        {
            InitializeComponent();
            // Setting the field after InitializeComponent still works, because the Load handler
            // wired there runs only when the control is first loaded, after the constructor has
            // returned.
            _CurrentConfigType = _ConfigType;
        }

        /// <summary>
        /// Read-only view of the type given to the constructor. The methods below read
        /// _CurrentConfigType directly.
        /// </summary>
        private SysConfigTypes ConfigType
        {
            get
            {
                return _CurrentConfigType;
            }
        }

        /// <summary>
        /// Fills the controls once, when the control loads. Nothing is saved from here, so an edit
        /// is kept only if the owner later calls GetSettings and stores the rows it returns.
        /// </summary>
        private void ucUSGraphSettings_Load(object sender, EventArgs e)
        {
            // This is a plain equality test, so any type other than StaticTrending_MainGraph,
            // including one added later, goes down the overlay path.
            if (_CurrentConfigType == SysConfigTypes.StaticTrending_MainGraph)
                LoadMainSettings();
            else
                LoadOverlaySettings();
        }

        /// <summary>
        /// Reads the 20 main-graph keys through a fresh SysConfigBusinessLogic, five per measure,
        /// in the order RMS, max RMS, real peak, crest factor. A key whose text comes back as
        /// String.Empty is skipped and leaves its control as the designer set it.
        /// </summary>
        private void LoadMainSettings()
        {
            SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
            // Flags are parsed as integer, then bool. For example, "1" gives 1 and then true, and
            // "0" gives false. Any other whole number also gives true. Text that is not an
            // integer, such as "True", makes Convert.ToInt32 throw, and nothing in this method
            // catches it.
            string _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSRMSAxis);
            // Only String.Empty counts as "not set". A null would pass this test, and
            // Convert.ToInt32 turns a null string into 0, so the box would end up unchecked.
            if (_temp != String.Empty)
            {
                ucShowUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisLineColor);
            if (_temp != String.Empty)
            {
                // Colours are stored by Color.Name. On load a known name such as "Red" is rebuilt
                // with Color.FromName, and any other name is read as the ARGB hex text that
                // Color.Name gives for an unnamed colour.
                ucpUSRMSColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            // Major and minor grid-line flags are parsed the same way as the show-axis flag, so
            // "1" or "0" maps straight to Checked.
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSRmsMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSRmsMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            // When a max Y value is stored, the override box is ticked and the number is loaded.
            // For example, "250" checks ucUSRMSY and sets unUSRmsY to 250. An empty value leaves
            // both controls untouched, which is how an unset cap appears.
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRMSMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSRMSY.Checked = true;
                unUSRmsY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
            // The max RMS group repeats the same five steps, this time into the
            // ucUSMaxRMS/unUSMaxRMS controls.
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSMaxRMSAxis);
            if (_temp != String.Empty)
            {
                ucShowUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSMaxRMSColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USMaxRMSMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSMaxRMSY.Checked = true;
                unUSMaxRMSY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
            // The ucUSPeak/unUSPeak controls are filled from the RealPeak keys. That name pairing
            // matters when adding or renaming keys.
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSRealPeakAxis);
            if (_temp != String.Empty)
            {
                ucShowUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSPeakColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            // The same presence rule applies to the peak cap. A stored value ticks ucUSPeakY, and
            // an empty one leaves it as designed.
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USRealPeakMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSPeakY.Checked = true;
                unUSPeakY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
            // The ucUSCrest/unUSCrest controls are filled from the CrestFac keys.
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.ShowUSCrestFacAxis);
            if (_temp != String.Empty)
            {
                ucShowUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSCrestColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveStaticTrendingGraphSetting(StaticTrendingGraphSettings.USCrestFacMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSCrestY.Checked = true;
                unUSCrestY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
        }

        /// <summary>
        /// Mirrors LoadMainSettings step for step, with the same parsing and empty-string rule. The
        /// differences are that the keys come from StaticTrendingOverlaySettings and that every
        /// read also passes _CurrentConfigType to say which overlay is meant.
        /// </summary>
        private void LoadOverlaySettings()
        {
            SysConfigBusinessLogic bl = new SysConfigBusinessLogic();
            // The overlay flag uses the same integer-then-bool parse. For example, "0" gives an
            // unchecked ucShowUSRMS.
            string _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSRMSAxis);
            if (_temp != String.Empty)
            {
                ucShowUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSRMSColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSRmsMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSRmsMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            // As on the main path, a stored overlay cap ticks ucUSRMSY, and an empty one leaves
            // the box and editor as designed.
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSRMSY.Checked = true;
                unUSRmsY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSMaxRMSAxis);
            if (_temp != String.Empty)
            {
                ucShowUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSMaxRMSColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSMaxRMSY.Checked = true;
                unUSMaxRMSY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
            // Overlay peak controls are also paired with the RealPeak key names.
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSRealPeakAxis);
            if (_temp != String.Empty)
            {
                ucShowUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSPeakColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSPeakY.Checked = true;
                unUSPeakY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
            // Overlay crest controls are also paired with the CrestFac key names.
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSCrestFacAxis);
            if (_temp != String.Empty)
            {
                ucShowUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacAxisLineColor);
            if (_temp != String.Empty)
            {
                ucpUSCrestColor.Value = BLShared.ColorFromStored(_temp);
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines);
            if (_temp != String.Empty)
            {
                ucUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines);
            if (_temp != String.Empty)
            {
                ucUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(_temp));
                _temp = String.Empty;
            }
            _temp = bl.RetrieveGraphOverlaySetting(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacMaxYValue);
            if (_temp != String.Empty)
            {
                ucUSCrestY.Checked = true;
                unUSCrestY.Value = Convert.ToDouble(_temp);
                _temp = String.Empty;
            }
        }

        /// <summary>
        /// Builds 20 rows, five per measure, in the same order the loader reads them, all tagged
        /// StaticTrending_MainGraph. Every key gets a row each time, even when its control was
        /// never changed.
        /// </summary>
        private List<SysConfig> GetMainSettings()
        {
            List<SysConfig> colSettings = new List<SysConfig>();
            // Convert.ToInt32 turns a bool into 1 or 0, so this writes "1" or "0", the text form
            // the loaders parse back.
            SysConfig aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSRMSAxis, Convert.ToInt32(ucShowUSRMS.Checked).ToString());
            colSettings.Add(aSetting);
            // Only the colour's name is stored, for example "Red". The loaders turn it back into a
            // colour with ColorFromStored.
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisLineColor, ucpUSRMSColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSRmsMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSRmsMinor.Checked).ToString());
            colSettings.Add(aSetting);
            // An unticked override still produces a row, holding "". On the next load that empty
            // text is skipped, so the box comes back unticked and the cap stays cleared. For
            // example, ticked with 250 in the editor writes "250", and unticked writes "".
            if (ucUSRMSY.Checked)
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSMaxYValue, unUSRmsY.Value.ToString());
            else
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRMSMaxYValue, "");
            // The row is added after the if/else, so exactly one max Y row goes in whichever
            // branch ran.
            colSettings.Add(aSetting);

            // The max RMS rows follow, built the same way.
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSMaxRMSAxis, Convert.ToInt32(ucShowUSMaxRMS.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisLineColor, ucpUSMaxRMSColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSMaxRMSMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSMaxRMSMinor.Checked).ToString());
            colSettings.Add(aSetting);
            if (ucUSMaxRMSY.Checked)
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSMaxYValue, unUSMaxRMSY.Value.ToString());
            else
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USMaxRMSMaxYValue, "");
            colSettings.Add(aSetting);

            // Peak rows use the RealPeak keys, matching the pairing the loaders expect.
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSRealPeakAxis, Convert.ToInt32(ucShowUSPeak.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisLineColor, ucpUSPeakColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines, Convert.ToInt32(ucUSPeakMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines, Convert.ToInt32(ucUSPeakMinor.Checked).ToString());
            colSettings.Add(aSetting);
            if (ucUSPeakY.Checked)
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakMaxYValue, unUSPeakY.Value.ToString());
            else
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USRealPeakMaxYValue, "");
            colSettings.Add(aSetting);

            // Crest rows use the CrestFac keys.
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.ShowUSCrestFacAxis, Convert.ToInt32(ucShowUSCrest.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisLineColor, ucpUSCrestColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucUSCrestMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucUSCrestMinor.Checked).ToString());
            colSettings.Add(aSetting);
            if (ucUSCrestY.Checked)
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacMaxYValue, unUSCrestY.Value.ToString());
            else
                aSetting = new SysConfig(SysConfigTypes.StaticTrending_MainGraph, StaticTrendingGraphSettings.USCrestFacMaxYValue, "");
            colSettings.Add(aSetting);

            // The list always holds 20 rows: four measures with five keys each.
            return colSettings;
        }

        /// <summary>
        /// Builds the same 20 rows as GetMainSettings. Each row is tagged with _CurrentConfigType
        /// and uses an overlay key, so the rows match what LoadOverlaySettings read for this type.
        /// </summary>
        private List<SysConfig> GetOverlaySettings()
        {
            List<SysConfig> colSettings = new List<SysConfig>();
            // Flags are again written as "1"/"0" from Convert.ToInt32 of the checkbox state.
            SysConfig aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(ucShowUSRMS.Checked).ToString());
            colSettings.Add(aSetting);
            // The colour is written by name, the same form the overlay loader passes to
            // ColorFromStored.
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSAxisLineColor, ucpUSRMSColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSRmsMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSRmsMinor.Checked).ToString());
            colSettings.Add(aSetting);
            // An unticked overlay cap is written as "", which the overlay loader later skips. That
            // leaves the override unticked.
            if (ucUSRMSY.Checked)
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSMaxYValue, unUSRmsY.Value.ToString());
            else
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRMSMaxYValue, "");
            colSettings.Add(aSetting);

            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(ucShowUSMaxRMS.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisLineColor, ucpUSMaxRMSColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines, Convert.ToInt32(ucUSMaxRMSMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines, Convert.ToInt32(ucUSMaxRMSMinor.Checked).ToString());
            colSettings.Add(aSetting);
            if (ucUSMaxRMSY.Checked)
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSMaxYValue, unUSMaxRMSY.Value.ToString());
            else
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USMaxRMSMaxYValue, "");
            colSettings.Add(aSetting);

            // Overlay peak rows use the RealPeak overlay keys.
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(ucShowUSPeak.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakAxisLineColor, ucpUSPeakColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines, Convert.ToInt32(ucUSPeakMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines, Convert.ToInt32(ucUSPeakMinor.Checked).ToString());
            colSettings.Add(aSetting);
            if (ucUSPeakY.Checked)
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakMaxYValue, unUSPeakY.Value.ToString());
            else
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USRealPeakMaxYValue, "");
            colSettings.Add(aSetting);

            // Overlay crest rows use the CrestFac overlay keys.
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(ucShowUSCrest.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacAxisLineColor, ucpUSCrestColor.Color.Name);
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucUSCrestMajor.Checked).ToString());
            colSettings.Add(aSetting);
            aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucUSCrestMinor.Checked).ToString());
            colSettings.Add(aSetting);
            if (ucUSCrestY.Checked)
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacMaxYValue, unUSCrestY.Value.ToString());
            else
                aSetting = new SysConfig(_CurrentConfigType, StaticTrendingOverlaySettings.USCrestFacMaxYValue, "");
            colSettings.Add(aSetting);

            // Returns 20 rows, all owned by this control's config type.
            return colSettings;
        }

        /// <summary>
        /// Public entry point for the owner. It makes the same main-or-overlay choice as Load, so
        /// the returned rows use the key set that was loaded. It only reads the controls and stores
        /// nothing itself.
        /// </summary>
        public List<SysConfig> GetSettings()
        {
            // For example, an instance built with StaticTrending_MainGraph returns main-graph
            // rows. Any other type returns overlay rows tagged with that type.
            if (_CurrentConfigType == SysConfigTypes.StaticTrending_MainGraph)
                return GetMainSettings();
            else
                return GetOverlaySettings();
        }
    }
}
