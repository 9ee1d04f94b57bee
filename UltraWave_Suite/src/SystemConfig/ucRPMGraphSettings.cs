/*
 * Edits the RPM value axis settings of either the static trending main graph or an overlay graph,
 * as picked by the config type given to the constructor. On Load the stored string values go into
 * the show, color, major and minor grid and max Y controls; GetSettings reverses this and turns
 * the current control states back into SysConfig entries. The stored config type is the only
 * shared state. It picks both the settings enumeration and the retrieval call, so the main and
 * overlay paths read and write matching keys. GetSettings reads the controls whenever it is
 * called, so it returns loaded values only after Load has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Printing;
using UltraWave_Suite.Base_Classes;


namespace UltraWave_Suite.SystemConfig
{
    public partial class ucRPMGraphSettings : UserControl
    {
        /// <summary>
        /// Set once in the constructor. It chooses main or overlay handling in both Load and
        /// GetSettings, and it is the type given to every SysConfig built here.
        /// </summary>
        private SysConfigBusinessLogic.SysConfigTypes _CurrentConfigType;

        public ucRPMGraphSettings(SysConfigBusinessLogic.SysConfigTypes _ConfigType)
        {
            InitializeComponent();
            _CurrentConfigType = _ConfigType;
        }

        /// <summary>
        /// Any config type other than StaticTrending_MainGraph takes the overlay path.
        /// </summary>
        private void ucRPMGraphSettings_Load(object sender, EventArgs e)
        {
            if (_CurrentConfigType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph)
                LoadMainSettings();
            else
                LoadOverlaySettings();
        }

        /// <summary>
        /// Flags are stored as integer strings. "1" becomes 1 through Convert.ToInt32 and then true
        /// through ToBoolean, and "0" gives false. An empty string means nothing is stored, so that
        /// control keeps its designer default. A non-numeric string makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        private void LoadMainSettings()
        {
            SysConfigBusinessLogic SCSector = new SysConfigBusinessLogic();
            String _ConfigValue = SCSector.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis);

            if (_ConfigValue != String.Empty)
            {
                ucShowRPMValue.Checked = System.Convert.ToBoolean(Convert.ToInt32(_ConfigValue));
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor);
            if (_ConfigValue != String.Empty)
            {
                ucpRPMValueColor.Value = BLShared.ColorFromStored(_ConfigValue);
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines);
            if (_ConfigValue != String.Empty)
            {
                ucRPMValueMajor.Checked = System.Convert.ToBoolean(Convert.ToInt32(_ConfigValue));
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines);
            if (_ConfigValue != String.Empty)
            {
                ucRPMValueMinor.Checked = System.Convert.ToBoolean(Convert.ToInt32(_ConfigValue));
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue);
            if (_ConfigValue != String.Empty)
            {
                ucMainRPMValueY.Checked = true;
                unMainRPMValueY.Value = Convert.ToDouble(_ConfigValue);
                _ConfigValue = String.Empty;
            }
        }


        /// <summary>
        /// Loads the same five settings and applies them the same way as LoadMainSettings. The
        /// difference is that each one is looked up for this overlay's config type through
        /// RetrieveGraphOverlaySetting with StaticTrendingOverlaySettings keys.
        /// </summary>
        private void LoadOverlaySettings()
        {
            SysConfigBusinessLogic SCSector = new SysConfigBusinessLogic();
            String _ConfigValue = SCSector.RetrieveGraphOverlaySetting(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis);
            if (_ConfigValue != String.Empty)
            {
                ucShowRPMValue.Checked = System.Convert.ToBoolean(Convert.ToInt32(_ConfigValue));
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveGraphOverlaySetting(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor);
            if (_ConfigValue != String.Empty)
            {
                ucpRPMValueColor.Value = BLShared.ColorFromStored(_ConfigValue);
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveGraphOverlaySetting(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines);
            if (_ConfigValue != String.Empty)
            {
                ucRPMValueMajor.Checked = System.Convert.ToBoolean(Convert.ToInt32(_ConfigValue));
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveGraphOverlaySetting(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines);
            if (_ConfigValue != String.Empty)
            {
                ucRPMValueMinor.Checked = System.Convert.ToBoolean(Convert.ToInt32(_ConfigValue));
                _ConfigValue = String.Empty;
            }

            _ConfigValue = SCSector.RetrieveGraphOverlaySetting(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue);
            if (_ConfigValue != String.Empty)
            {
                ucMainRPMValueY.Checked = true;
                unMainRPMValueY.Value = Convert.ToDouble(_ConfigValue);
                _ConfigValue = String.Empty;
            }
        }

        /// <summary>
        /// Builds five entries in a fixed order. Booleans are written as "1" or "0" through
        /// Convert.ToInt32(bool), the same form that LoadMainSettings parses back.
        /// </summary>
        private List<SysConfig> GetMainSettings()
        {
            List<SysConfig> _SysConfigs = new List<SysConfig>();
            SysConfig _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis, System.Convert.ToInt32(ucShowRPMValue.Checked).ToString());
            _SysConfigs.Add(_sconfig);

            // Color.Name gives the name for a named color, such as "Black", and a hex ARGB string
            // for any other color.
            _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor, ucpRPMValueColor.Color.Name);
            _SysConfigs.Add(_sconfig);

            _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines, System.Convert.ToInt32(ucRPMValueMajor.Checked).ToString());
            _SysConfigs.Add(_sconfig);

            _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines, System.Convert.ToInt32(ucRPMValueMinor.Checked).ToString());
            _SysConfigs.Add(_sconfig);

            // When the checkbox is cleared an empty string is saved, and the next load treats that
            // as absent. For example, a checked editor holding 5000 is saved as "5000"; on reload
            // the checkbox is ticked and the editor shows 5000.
            if (ucMainRPMValueY.Checked)
                _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue, unMainRPMValueY.Value.ToString());
            else
                _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue, "");
            _SysConfigs.Add(_sconfig);
            return _SysConfigs;
        }

        /// <summary>
        /// Mirrors GetMainSettings with StaticTrendingOverlaySettings keys, so each entry matches a
        /// key read by LoadOverlaySettings.
        /// </summary>
        private List<SysConfig> GetOverlaySettings()
        {
            List<SysConfig> _SysConfigs = new List<SysConfig>();
            SysConfig _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis, System.Convert.ToInt32(ucShowRPMValue.Checked).ToString());
            _SysConfigs.Add(_sconfig);

            _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor, ucpRPMValueColor.Color.Name);
            _SysConfigs.Add(_sconfig);

            _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines, System.Convert.ToInt32(ucRPMValueMajor.Checked).ToString());
            _SysConfigs.Add(_sconfig);

            _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines, System.Convert.ToInt32(ucRPMValueMinor.Checked).ToString());
            _SysConfigs.Add(_sconfig);

            if (ucMainRPMValueY.Checked)
                _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue, unMainRPMValueY.Value.ToString());
            else
                _sconfig = new SysConfig(_CurrentConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue, "");
            _SysConfigs.Add(_sconfig);
            return _SysConfigs;
        }

        /// <summary>
        /// Branches on the same test as the Load handler, so the keys written are the keys that
        /// were read for this config type.
        /// </summary>
        public List<SysConfig> GetSettings()
        {
            if (_CurrentConfigType == SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph)
                return GetMainSettings();
            return GetOverlaySettings();
        }

    }
}
