/*
 * Sets up a settings form in one of two modes: system-wide trending defaults, or the settings of a
 * single graph. The graph constructor keeps the caller's setting lists and measurement node, while
 * the parameterless one keeps none. Both constructors set the mode and a status of None before
 * building the controls. The status can be read through GetCurrentStatus. LoadSystemUI and
 * LoadGraphUI currently disable the same controls, select optAllMes and turn off cmdSaveOlay.
 */
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using static UltraWave_Suite.Base_Classes.BLShared;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.SystemConfig;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Node;
namespace UltraWave_Suite.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        // Member variables
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();

        // the resource manager
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SystemConfig.SysCnfgStrings", System.Reflection.Assembly.GetExecutingAssembly());


        /// <summary>
        /// Constructors fro a main system form call
        /// </summary>
        public frmBasicTrendingDefaults()
        {
            // System-setting mode: this constructor stores no setting lists and no category node,
            // so later code must not rely on them in this mode.
            _CurrentMode = SysConfigBusinessLogic.StaticTrendModes.SystemSetting;
            _CurrentStatus = UIStatus.None;
            // Mode and status are assigned before InitializeComponent, so they already hold their
            // values while the designer code builds the controls.
            InitializeComponent();
        }

        /// <summary>
        /// consructors fro an individual graph call
        /// </summary>
        /// <param name="MainCategory"></param>
        /// <param name="GeneralSettings"></param>
        /// <param name="GraphSettings"></param>
        /// <param name="OverlayOneSettings"></param>
        /// <param name="OverlayTwoSettings"></param>
        /// <param name="OverlayThreeSettings"></param>
        public frmBasicTrendingDefaults(MeasurementNode MainCategory, List<SysConfig> GeneralSettings, List<SysConfig> GraphSettings, List<SysConfig> OverlayOneSettings, List<SysConfig> OverlayTwoSettings, List<SysConfig> OverlayThreeSettings)
        {
            // The lists are stored by reference, not copied, so changes made through the form show
            // up in the caller's lists and the reverse.
            _GeneralSettings = GeneralSettings;
            _GraphSettings = GraphSettings;
            _OverlayOneSettings = OverlayOneSettings;
            _OverlayTwoSettings = OverlayTwoSettings;
            _OverlayThreeSettings = OverlayThreeSettings;
            _MainCategory = MainCategory;
            // Graph mode marks the form as editing one graph's general, graph and three overlay
            // setting lists, in the order the parameters give them.
            _CurrentMode = SysConfigBusinessLogic.StaticTrendModes.GraphSetting;
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }

        // return the staus

        public UIStatus GetCurrentStatus
        {
            get
            {
                // Returns the status field as it stands; both constructors start it at
                // UIStatus.None.
                return _CurrentStatus;
            }
        }

        /// <summary>
        /// load the settings from the system defaults
        /// </summary>
        private void LoadSystemUI()
        {
            // overlays
            ucOverShowAlarm.Enabled = false;
            // The alarm and event overlay options are disabled in this mode, not hidden.
            ucOverShowEvents.Enabled = false;

            // general setting
            groupBox5.Enabled = false;
            groupBox18.Enabled = false;
            groupBox6.Enabled = false;
            groupBox7.Enabled = false;

            groupBox27.Enabled = false;
            groupBox26.Enabled = false;
            groupBox25.Enabled = false;
            groupBox24.Enabled = false;
            groupBox23.Enabled = false;

            groupBox19.Enabled = false;
            groupBox20.Enabled = false;
            groupBox21.Enabled = false;
            groupBox22.Enabled = false;

            gFullPath.Enabled = false;
            // Selecting optAllMes gives the form a defined starting choice among its option
            // buttons.
            optAllMes.Checked = true;
            // The overlay save command stays disabled after loading.
            cmdSaveOlay.Enabled = false;
        }

        /// <summary>
        /// load the settings of a graph
        /// </summary>
        private void LoadGraphUI()
        {
            // overlays
            ucOverShowAlarm.Enabled = false;
            // Disables the same controls and sets the same defaults as LoadSystemUI, so both modes
            // open with an identical layout.
            ucOverShowEvents.Enabled = false;


            // general setting
            groupBox5.Enabled = false;
            groupBox18.Enabled = false;
            groupBox6.Enabled = false;
            groupBox7.Enabled = false;

            groupBox27.Enabled = false;
            groupBox26.Enabled = false;
            groupBox25.Enabled = false;
            groupBox24.Enabled = false;
            groupBox23.Enabled = false;

            groupBox19.Enabled = false;
            groupBox20.Enabled = false;
            groupBox21.Enabled = false;
            groupBox22.Enabled = false;

            gFullPath.Enabled = false;
            optAllMes.Checked = true;
            cmdSaveOlay.Enabled = false;
        }

    }
}
