                /*
                 * Drives a settings dialog that chooses which measurements, which result columns
                 * per sensor type and which sensors are shown, and saves the choice as one
                 * MeasurementParameter. On Load, the sensor list is filled first, then the saved
                 * parameter is applied as check marks, then some columns are forced off and
                 * hidden, and finally the column captions are translated. Radio buttons show one
                 * column list per sensor type, and Static/Dynamic buttons filter the sensor list
                 * by item tag. Apply reads every check mark back into a new parameter and saves it
                 * through MesParaBusinessLogic. The dialog closes and reports Completted only if
                 * that save succeeds.
                 */
                using UltraWave_Suite.Base_Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace UltraWave_Suite.MeasurementParameter
{
    public partial class frmMesParameter : Form
    {
        /// <summary>
        /// Stays None unless a save succeeds. Closing with Escape or the title bar leaves it at
        /// None.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;

        /// <summary>
        /// Reads the form's own strings table. It is used only for the "AlarmIcon" caption in
        /// TranslateListViewCaptions.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.MeasurementParameter.MesParaStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// One instance serves both LoadParameterData, which reads the saved settings, and Apply,
        /// which writes them.
        /// </summary>
        private MesParaBusinessLogic _ParaManager = new MesParaBusinessLogic();

        public frmMesParameter()
        {
            // Builds every column list with fixed item keys. The string indexers in
            // frmMesParameter_Load and the keys saved by Apply depend on those keys.
            InitializeComponent();
        }

        /// <summary>
        /// Read-only. Its value is Completted only when SaveMeasurementParameter returned true
        /// before the form closed.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }

        /// <summary>
        /// Rebuilds uvlSensors from all stored sensors. Each item is keyed by SoftID, so the saved
        /// sensor selection is a list of SoftIDs. Each item is tagged "Dynamic" or "Static" so that
        /// ShowHideStaticDynamicSensors can filter the list. It must run before LoadParameterData,
        /// or no sensor could receive its saved check mark.
        /// </summary>
        private void LoadInitialData()
        {
            var sensorManager = new Sensor.SensorBusinessLogic();
            var sensors = sensorManager.RetrieveAllSensors();
            var sensorParam = Sensor.SensorsParameters340BusinessLogic.GetSensorsParametersList();
            // Clearing first lets a second call rebuild the list without duplicating items.
            uvlSensors.Items.Clear();
            for (int i = 0; i < sensors.Count; i++)
            {
                // Looks up the configuration entry whose SoftId matches this sensor.
                // SingleOrDefault returns null when there is no match and throws when two entries
                // share the SoftId.
                var sp = sensorParam.Where(sensorParameters340 => sensorParameters340.SoftId == sensors[i].SoftID).SingleOrDefault();
                Infragistics.Win.UltraWinListView.UltraListViewItem item = new Infragistics.Win.UltraWinListView.UltraListViewItem();
                // The key is what Apply saves and what LoadParameterData matches with Exists and
                // IndexOf, so it must be unique within the list.
                item.Key = sensors[i].SoftID;
                // The caption prefers the configuration name and falls back to the sensor's own
                // name when no configuration entry exists.
                if (sp != null)
                {
                    item.Value = sp.ConfigName;
                }
                else
                {
                    item.Value = sensors[i].SensorName;
                }
                // Only IsExtended decides the tag. Extended sensors are listed under Dynamic,
                // whatever their group.
                if (sensors[i].IsExtended)
                {
                    item.Tag = "Dynamic";
                    uvlSensors.Items.Add(item);
                }
                else if ((sensors[i].SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)||(sensors[i].SensorGroupType==UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic))
                {
                    // The basic ultrasound or accelerometer branch and the final else both tag
                    // "Static", so every non-extended sensor lands in the Static view.
                    item.Tag = "Static";
                    uvlSensors.Items.Add(item);
                }
                else
                {
                    item.Tag = "Static";
                    uvlSensors.Items.Add(item);
                }
            }
            // Applies the current Static/Dynamic radio state to the freshly added items. Otherwise
            // all of them would stay visible until a radio button changed.
            ShowHideStaticDynamicSensors();
        }

        /// <summary>
        /// Turns the stored parameter into control states: the measurement limit option and its
        /// inputs, then the check marks in each column list and in the sensor list. It only sets
        /// check marks and never clears one, so it relies on items starting unchecked.
        /// </summary>
        private void LoadParameterData()
        {

            MeasurementParameter parameter = _ParaManager.RetrieveMeasurementParameter();

            // With no stored parameter, every control keeps its designer default.
            if (parameter != null)
            {
           

                // Index 0, 1 and 2 of uoptMesOptions stand for All, Most_Recent and Date_Range, in
                // the same order that Apply reads back. Any other limit type leaves the option set
                // untouched.
                switch (parameter.MeasureLimitType)
                {
                    case MesParaBusinessLogic.MeasurementLimits.All:
                        uoptMesOptions.CheckedIndex = 0;
                        break;
                    case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                        uoptMesOptions.CheckedIndex = 1;
                        // MeasureLimit holds the count as text, for example "25", which becomes 25
                        // in the numeric editor. Text that is not an integer makes Convert.ToInt32
                        // throw.
                        txtMostRecent.Value = Convert.ToInt32(parameter.MeasureLimit);
                        break;
                    case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                        uoptMesOptions.CheckedIndex = 2;
                        // The range is stored as "from,to" and is split at the first comma. The
                        // part before it is the From date and the rest is the To date, each parsed
                        // with Convert.ToDateTime. A limit string without a comma makes IndexOf
                        // return -1, and Substring then throws.
                        dtpFromDate.Value = Convert.ToDateTime(parameter.MeasureLimit.Substring(0, parameter.MeasureLimit.IndexOf(",")));
                        dtpToDate.Value = Convert.ToDateTime(parameter.MeasureLimit.Substring(parameter.MeasureLimit.IndexOf(",") + 1));
                        break;
                }
                // The same pattern repeats for every column list. All checks every item. Selected
                // checks only the stored keys that still exist in the list. Any other limit type
                // leaves the list unchecked.
                if (parameter.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticUSColumns.Items.Count; i++)
                    {
                        uvlStaticUSColumns.Items[i].CheckState= CheckState.Checked;
                    }
                }
                else if (parameter.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    // Stored keys with no matching item are skipped, so a saved key list is not
                    // required to match the designer keys.
                    for (int i = 0; i < parameter.StaticUSColumnLimit.Count; i++)
                    {
                        if (uvlStaticUSColumns.Items.Exists(parameter.StaticUSColumnLimit[i]))
                        {
                            uvlStaticUSColumns.Items[uvlStaticUSColumns.Items.IndexOf(parameter.StaticUSColumnLimit[i])].CheckState= CheckState.Checked;
                        }
                    }
                }

                if (parameter.StaticLubeColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticLubeColumns.Items.Count; i++)
                    {
                        uvlStaticLubeColumns.Items[i].CheckState= CheckState.Checked;
                    }
                }
                else if (parameter.StaticLubeColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.StaticLubeColumnLimit.Count; i++)
                    {
                        if (uvlStaticLubeColumns.Items.Exists(parameter.StaticLubeColumnLimit[i]))
                        {
                            uvlStaticLubeColumns.Items[uvlStaticLubeColumns.Items.IndexOf(parameter.StaticLubeColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.StaticVibrationColumnLimitType==  MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticVibrationColumns.Items.Count; i++)
                    {
                        uvlStaticVibrationColumns.Items[i].CheckState= CheckState.Checked;
                    }
                }
                else if (parameter.StaticVibrationColumnLimitType ==MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.StaticVibrationColumnLimit.Count; i++)
                    {
                        if (uvlStaticVibrationColumns.Items.Exists(parameter.StaticVibrationColumnLimit[i]))
                        {
                            uvlStaticVibrationColumns.Items[uvlStaticVibrationColumns.Items.IndexOf(parameter.StaticVibrationColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlStaticHumidityColumns.Items.Count; i++)
                    {
                        uvlStaticHumidityColumns.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else if (parameter.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.StaticHumidityColumnLimit.Count; i++)
                    {
                        if (uvlStaticHumidityColumns.Items.Exists(parameter.StaticHumidityColumnLimit[i]))
                        {
                            uvlStaticHumidityColumns.Items[uvlStaticHumidityColumns.Items.IndexOf(parameter.StaticHumidityColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlRPMColumns.Items.Count; i++)
                    {
                        uvlRPMColumns.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else if (parameter.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.RPMColumnLimit.Count; i++)
                    {
                        if (uvlRPMColumns.Items.Exists(parameter.RPMColumnLimit[i]))
                        {
                            uvlRPMColumns.Items[uvlRPMColumns.Items.IndexOf(parameter.RPMColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlMFLColumns.Items.Count; i++)
                    {
                        uvlMFLColumns.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else if (parameter.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.MFLColumnLimit.Count; i++)
                    {
                        if (uvlMFLColumns.Items.Exists(parameter.MFLColumnLimit[i]))
                        {
                            uvlMFLColumns.Items[uvlMFLColumns.Items.IndexOf(parameter.MFLColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlTemperatureColumns.Items.Count; i++)
                    {
                        uvlTemperatureColumns.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else if (parameter.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.TemperatureColumnLimit.Count; i++)
                    {
                        if (uvlTemperatureColumns.Items.Exists(parameter.TemperatureColumnLimit[i]))
                        {
                            uvlTemperatureColumns.Items[uvlTemperatureColumns.Items.IndexOf(parameter.TemperatureColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlDynamicUSColumns.Items.Count; i++)
                    {
                        uvlDynamicUSColumns.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else if (parameter.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.DynamicUSColumnLimit.Count; i++)
                    {
                        if (uvlDynamicUSColumns.Items.Exists(parameter.DynamicUSColumnLimit[i]))
                        {
                            uvlDynamicUSColumns.Items[uvlDynamicUSColumns.Items.IndexOf(parameter.DynamicUSColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }

                if (parameter.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                {
                    for (int i = 0; i < uvlDynamicVibrationColumns.Items.Count; i++)
                    {
                        uvlDynamicVibrationColumns.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else if (parameter.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                {
                    for (int i = 0; i < parameter.DynamicVibrationColumnLimit.Count; i++)
                    {
                        if (uvlDynamicVibrationColumns.Items.Exists(parameter.DynamicVibrationColumnLimit[i]))
                        {
                            uvlDynamicVibrationColumns.Items[uvlDynamicVibrationColumns.Items.IndexOf(parameter.DynamicVibrationColumnLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }	

                // The sensor selection follows the same All/Selected rule. Its keys are SoftIDs,
                // so a sensor that no longer exists is skipped.
                if (parameter.SensorLimitType== MesParaBusinessLogic.SensorLimits.All )
                {
                    for (int i = 0; i < uvlSensors.Items.Count; i++)
                    {
                        uvlSensors.Items[i].CheckState = CheckState.Checked;
                    }
                }
                else  if (parameter.SensorLimitType== MesParaBusinessLogic.SensorLimits.Selected )
                {
                    for (int i = 0; i < parameter.SensorLimit.Count; i++)
                    {
                        if (uvlSensors.Items.Exists(parameter.SensorLimit[i]))
                        {
                            uvlSensors.Items[uvlSensors.Items.IndexOf(parameter.SensorLimit[i])].CheckState = CheckState.Checked;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The order matters. Sensors are loaded before the saved check marks are applied, and the
        /// forced unchecks below run after the stored selection so they override it. Translation
        /// comes last, replacing the captions set in the designer.
        /// </summary>
        private void frmMesParameter_Load(object sender, EventArgs e)
        {

            // Both date editors format through the same culture object, BLShared.PCCulture.
            dtpFromDate.FormatProvider = BLShared.PCCulture;
            dtpToDate.FormatProvider = BLShared.PCCulture;
            LoadInitialData();
            LoadParameterData();

            // These five columns are unchecked even if the saved parameter selected them. Apply
            // reads only checked items, so they drop out of the next save.
            uvlStaticUSColumns.Items["ResonantFrequency"].CheckState = CheckState.Unchecked;
            uvlStaticUSColumns.Items["MixerFrequency"].CheckState = CheckState.Unchecked;
            uvlStaticUSColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticUSColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticUSColumns.Items["Sensitivity"].CheckState = CheckState.Unchecked;

            // Hiding the items after unchecking them means the user cannot check them again in
            // this dialog, so they stay out of every save.
            uvlStaticUSColumns.Items["ResonantFrequency"].Visible = false;
            uvlStaticUSColumns.Items["MixerFrequency"].Visible = false;
            uvlStaticUSColumns.Items["SensorLCDateTime"].Visible = false;
            uvlStaticUSColumns.Items["InstrumentLCDateTime"].Visible = false;
            uvlStaticUSColumns.Items["Sensitivity"].Visible = false;

            uvlStaticLubeColumns.Items["ResonantFrequency"].CheckState = CheckState.Unchecked;
            uvlStaticLubeColumns.Items["MixerFrequency"].CheckState = CheckState.Unchecked;
            uvlStaticLubeColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticLubeColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticLubeColumns.Items["Sensitivity"].CheckState = CheckState.Unchecked;

            uvlStaticLubeColumns.Items["ResonantFrequency"].Visible = false;
            uvlStaticLubeColumns.Items["MixerFrequency"].Visible = false;
            uvlStaticLubeColumns.Items["SensorLCDateTime"].Visible = false;
            uvlStaticLubeColumns.Items["InstrumentLCDateTime"].Visible = false;
            uvlStaticLubeColumns.Items["Sensitivity"].Visible = false;

            uvlDynamicUSColumns.Items["ResonantFrequency"].CheckState = CheckState.Unchecked;
            uvlDynamicUSColumns.Items["MixerFrequency"].CheckState = CheckState.Unchecked;
            uvlDynamicUSColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlDynamicUSColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlDynamicUSColumns.Items["Sensitivity"].CheckState = CheckState.Unchecked;

            uvlDynamicUSColumns.Items["ResonantFrequency"].Visible = false;
            uvlDynamicUSColumns.Items["MixerFrequency"].Visible = false;
            uvlDynamicUSColumns.Items["SensorLCDateTime"].Visible = false;
            uvlDynamicUSColumns.Items["InstrumentLCDateTime"].Visible = false;
            uvlDynamicUSColumns.Items["Sensitivity"].Visible = false;

            uvlStaticVibrationColumns.Items["ResonantFrequency"].CheckState = CheckState.Unchecked;
            uvlStaticVibrationColumns.Items["MixerFrequency"].CheckState = CheckState.Unchecked;
            uvlStaticVibrationColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticVibrationColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticVibrationColumns.Items["Sensitivity"].CheckState = CheckState.Unchecked;

            uvlStaticVibrationColumns.Items["ResonantFrequency"].Visible = false;
            uvlStaticVibrationColumns.Items["MixerFrequency"].Visible = false;
            uvlStaticVibrationColumns.Items["SensorLCDateTime"].Visible = false;
            uvlStaticVibrationColumns.Items["InstrumentLCDateTime"].Visible = false;
            uvlStaticVibrationColumns.Items["Sensitivity"].Visible = false;

            uvlDynamicVibrationColumns.Items["ResonantFrequency"].CheckState = CheckState.Unchecked;
            uvlDynamicVibrationColumns.Items["MixerFrequency"].CheckState = CheckState.Unchecked;
            uvlDynamicVibrationColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlDynamicVibrationColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlDynamicVibrationColumns.Items["Sensitivity"].CheckState = CheckState.Unchecked;

            uvlDynamicVibrationColumns.Items["ResonantFrequency"].Visible = false;
            uvlDynamicVibrationColumns.Items["MixerFrequency"].Visible = false;
            uvlDynamicVibrationColumns.Items["SensorLCDateTime"].Visible = false;
            uvlDynamicVibrationColumns.Items["InstrumentLCDateTime"].Visible = false;
            uvlDynamicVibrationColumns.Items["Sensitivity"].Visible = false;

            // The humidity, temperature, RPM and MFL lists have no frequency or sensitivity items.
            // Only the two LC date-time columns are removed from these lists. The string indexer
            // is used with keys present in each list's designer items.
            uvlStaticHumidityColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticHumidityColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlStaticHumidityColumns.Items["SensorLCDateTime"].Visible = false;
            uvlStaticHumidityColumns.Items["InstrumentLCDateTime"].Visible = false;

            uvlTemperatureColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlTemperatureColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlTemperatureColumns.Items["SensorLCDateTime"].Visible = false;
            uvlTemperatureColumns.Items["InstrumentLCDateTime"].Visible = false;

            uvlRPMColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlRPMColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlRPMColumns.Items["SensorLCDateTime"].Visible = false;
            uvlRPMColumns.Items["InstrumentLCDateTime"].Visible = false;

            uvlMFLColumns.Items["SensorLCDateTime"].CheckState = CheckState.Unchecked;
            uvlMFLColumns.Items["InstrumentLCDateTime"].CheckState = CheckState.Unchecked;
            uvlMFLColumns.Items["SensorLCDateTime"].Visible = false;
            uvlMFLColumns.Items["InstrumentLCDateTime"].Visible = false;

            // Each list is paired with its own band name, which selects that list's captions in
            // the main strings table.
            TranslateListViewCaptions(uvlStaticUSColumns.Items, "BasicFullMeasureViewList");
            TranslateListViewCaptions(uvlStaticLubeColumns.Items, "LubeStaticFullMeasureViewList");
            TranslateListViewCaptions(uvlDynamicUSColumns.Items, "ExtMeasureViewList");
            TranslateListViewCaptions(uvlStaticVibrationColumns.Items, "BasicFullAcceleroViewList");
            TranslateListViewCaptions(uvlDynamicVibrationColumns.Items, "AcceleroDynamicMeasureViewList");
            TranslateListViewCaptions(uvlStaticHumidityColumns.Items, "BasicFullHumidityViewList");
            TranslateListViewCaptions(uvlTemperatureColumns.Items, "TemperatureFullViewList");
            TranslateListViewCaptions(uvlRPMColumns.Items, "RPMFullViewList");
            TranslateListViewCaptions(uvlMFLColumns.Items, "MFLFullViewList");
        }

        /// <summary>
        /// Builds a new MeasurementParameter from the current control states and saves it. Every
        /// column list and the sensor list are collected, whether visible or not. On a successful
        /// save it marks the status Completted and closes the form.
        /// </summary>
        private void Apply()
        {
            MeasurementParameter param = new MeasurementParameter();

            // CheckedIndex is -1 when no option is checked, and 0 to 2 match the item order used
            // in LoadParameterData.
            int index = uoptMesOptions.CheckedIndex;

            switch (index)
            {
                // No checked option is saved the same way as the first option, All.
                case -1:
                case 0:
                    param.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.All;
                    break;
                case 1:
                    param.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.Most_Recent;
                    param.MeasureLimit = txtMostRecent.Value.ToString();
                    break;
                case 2:
                    param.MeasureLimitType = MesParaBusinessLogic.MeasurementLimits.Date_Range;
                    // Writes the same "from,to" form that LoadParameterData splits at the first
                    // comma. Both halves use DateTime.ToString(), so the round trip depends on
                    // Convert.ToDateTime parsing that text back.
                    param.MeasureLimit = dtpFromDate.Value.ToString() + "," + dtpToDate.Value.ToString();
                    break;
            }

            // One key list per column list. Each is filled from checked items only and becomes
            // that type's Selected columns.
            List<String> StaticUSlist = new List<string>();
            List<String> StaticLubelist = new List<string>();
            List<String> DynamicUSList = new List<string>();
            List<String> StaticVibrationlist = new List<string>();
            List<String> DynamicVibrationList = new List<string>();
            List<String> StaticHumiditylist = new List<string>();
            List<String> RPMlist = new List<string>();
            List<String> MFLlist = new List<string>();
            List<String> Temperaturelist = new List<string>();

            // Hidden items are included in this scan, but the ones hidden on Load were also
            // unchecked there, so they contribute nothing.
            for (int i = 0; i < uvlStaticUSColumns.Items.Count; i++)
            {
                if (uvlStaticUSColumns.Items[i].CheckState == CheckState.Checked)
                {
                    StaticUSlist.Add(uvlStaticUSColumns.Items[i].Key);
                }
            }
            
            for (int i = 0; i < uvlStaticLubeColumns.Items.Count; i++)
            {
                if (uvlStaticLubeColumns.Items[i].CheckState == CheckState.Checked)
                {
                    StaticLubelist.Add(uvlStaticLubeColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlStaticVibrationColumns.Items.Count; i++)
            {
                if (uvlStaticVibrationColumns.Items[i].CheckState == CheckState.Checked)
                {
                    StaticVibrationlist.Add(uvlStaticVibrationColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlStaticHumidityColumns.Items.Count; i++)
            {
                if (uvlStaticHumidityColumns.Items[i].CheckState == CheckState.Checked)
                {
                    StaticHumiditylist.Add(uvlStaticHumidityColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlRPMColumns.Items.Count; i++)
            {
                if (uvlRPMColumns.Items[i].CheckState == CheckState.Checked)
                {
                    RPMlist.Add(uvlRPMColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlMFLColumns.Items.Count; i++)
            {
                if (uvlMFLColumns.Items[i].CheckState == CheckState.Checked)
                {
                    MFLlist.Add(uvlMFLColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlTemperatureColumns.Items.Count; i++)
            {
                if (uvlTemperatureColumns.Items[i].CheckState == CheckState.Checked)
                {
                    Temperaturelist.Add(uvlTemperatureColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlDynamicUSColumns.Items.Count; i++)
            {
                if (uvlDynamicUSColumns.Items[i].CheckState == CheckState.Checked)
                {
                    DynamicUSList.Add(uvlDynamicUSColumns.Items[i].Key);
                }
            }

            for (int i = 0; i < uvlDynamicVibrationColumns.Items.Count; i++)
            {
                if (uvlDynamicVibrationColumns.Items[i].CheckState == CheckState.Checked)
                {
                    DynamicVibrationList.Add(uvlDynamicVibrationColumns.Items[i].Key);
                }
            }

            // An empty selection is saved as All, not as an empty Selected list. For example,
            // unchecking every ultrasound column gives All, and the next load then checks all of
            // its items.
            if (StaticUSlist.Count > 0)
            {
                param.StaticUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.StaticUSColumnLimit = StaticUSlist;
            }
            else
            {
                param.StaticUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (StaticLubelist.Count > 0)
            {
                param.StaticLubeColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.StaticLubeColumnLimit = StaticLubelist;
            }
            else
            {
                param.StaticLubeColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (StaticVibrationlist.Count > 0)
            {
                param.StaticVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.StaticVibrationColumnLimit = StaticVibrationlist;
            }
            else
            {
                param.StaticVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (StaticHumiditylist.Count > 0)
            {
                param.StaticHumidityColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.StaticHumidityColumnLimit = StaticHumiditylist;
            }
            else
            {
                param.StaticHumidityColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (RPMlist.Count > 0)
            {
                param.RPMColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.RPMColumnLimit = RPMlist;
            }
            else
            {
                param.RPMColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (MFLlist.Count > 0)
            {
                param.MFLColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.MFLColumnLimit = MFLlist;
            }
            else
            {
                param.MFLColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (Temperaturelist.Count > 0)
            {
                param.TemperatureColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.TemperatureColumnLimit = Temperaturelist;
            }
            else
            {
                param.TemperatureColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (DynamicUSList.Count > 0)
            {
                param.DynamicUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.DynamicUSColumnLimit = DynamicUSList;
            }
            else
            {
                param.DynamicUSColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            if (DynamicVibrationList.Count >0)
            {
                param.DynamicVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.Selected;
                param.DynamicVibrationColumnLimit = DynamicVibrationList;
            }
            else
            {
                param.DynamicVibrationColumnLimitType = MesParaBusinessLogic.ColumnLimits.All;
            }

            // Collects the SoftID keys of checked sensors, including sensors hidden by the
            // Static/Dynamic filter.
            List<String> list = new List<string>(); 

            for (int i = 0; i < uvlSensors.Items.Count; i++)
            {
                if (uvlSensors.Items[i].CheckState == CheckState.Checked)
                {
                    list.Add(uvlSensors.Items[i].Key);
                }
            }

            // Selected is stored only for a partial choice. With 5 sensors and 3 checked it saves
            // those 3 keys. With 0 or all 5 checked it saves All, which the next load shows as
            // every sensor checked.
            if ((list.Count > 0) && (uvlSensors.Items.Count != list.Count))
            {
                param.SensorLimitType = MesParaBusinessLogic.SensorLimits.Selected;
                param.SensorLimit = list;
            }
            else
            {
                param.SensorLimitType = MesParaBusinessLogic.SensorLimits.All;
            }

            // If the save returns false, the form stays open and CurrentStatus keeps its previous
            // value.
            if (_ParaManager.SaveMeasurementParameter(param))
            {
                _CurrentStatus = BLShared.UIStatus.Completted;
                this.Close();
            }

        }

        /// <summary>
        /// Runs Apply and rethrows any failure as a GARRALIAException tagged with this form and
        /// handler.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                Apply();
            }
            catch (System.Exception ex)
            {
                // Only the message is carried into GARRALIAException; the original exception object is
                // not passed on.
                throw new GARRALIAException(ex.Message, "frmMesParameter", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys arrive here even while a child control has
        /// focus. Escape closes without saving, and Return saves the same way cmdSave does.
        /// </summary>
        private void frmMesParameter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    Apply();
                }
            }
            catch (System.Exception ex)
            {
                // As in cmdSave_Click, the exception is rethrown with only its message and this
                // handler's name.
                throw new GARRALIAException(ex.Message, "frmMesParameter", "frmMesParameter_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Shows items tagged "Static" only while radStatic is checked, and every other item only
        /// while radDynamic is checked. It changes only visibility, so check marks on hidden
        /// sensors survive and are still saved by Apply.
        /// </summary>
        private void ShowHideStaticDynamicSensors()
        {
            for (int i = 0; i < uvlSensors.Items.Count; i++)
            {
                if (uvlSensors.Items[i].Tag == "Static" )
                {
                    if (radStatic.Checked == true)
                    {
                        uvlSensors.Items[i].Visible = true;
                    }
                    else
                    {
                        uvlSensors.Items[i].Visible = false;
                    }
                }
                else if (radDynamic.Checked == true)
                {
                    uvlSensors.Items[i].Visible = true;
                }
                else
                {
                    uvlSensors.Items[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Both sensor-filter handlers clear the other button and then reapply the filter. The
        /// unchecked button's own handler also runs, so the filter can be applied twice.
        /// </summary>
        private void radStatic_CheckedChanged(object sender, EventArgs e)
        {
            if (radStatic.Checked == true)
            {
                radDynamic.Checked = false;
            }
            ShowHideStaticDynamicSensors();
        }

        private void radDynamic_CheckedChanged(object sender, EventArgs e)
        {
            if (radDynamic.Checked == true)
            {
                radStatic.Checked = false;
            }
            ShowHideStaticDynamicSensors();
        }

        /// <summary>
        /// Each column-type handler follows one pattern. When its button becomes checked it clears
        /// the other type buttons and shows its own list. When it becomes unchecked it hides that
        /// list. Clearing another button raises that button's CheckedChanged, which hides its list,
        /// so one list stays visible.
        /// </summary>
        private void radRPM_CheckedChanged(object sender, EventArgs e)
        {
            if (radRPM.Checked == true)
            {
                radHumidity.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;

                uvlRPMColumns.Visible = true;
            }
            else
            {
                uvlRPMColumns.Visible = false;
            }
        }

        /// <summary>
        /// Unlike the other static-type handlers, this one also clears radLube.
        /// </summary>
        private void radUS_CheckedChanged(object sender, EventArgs e)
        {
            if (radUS.Checked == true)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radVibration.Checked = false;
                radLube.Checked = false;

                uvlStaticUSColumns.Visible = true;
            }
            else
            {
                uvlStaticUSColumns.Visible = false;
            }
        }

        private void radVibration_CheckedChanged(object sender, EventArgs e)
        {
            if (radVibration.Checked == true)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radUS.Checked = false;

                uvlStaticVibrationColumns.Visible = true;
            }
            else
            {
                uvlStaticVibrationColumns.Visible = false;
            }
        }

        /// <summary>
        /// The Dynamic tab has only two lists, and the two handlers clear each other so only one
        /// list is visible.
        /// </summary>
        private void radDynamicUS_CheckedChanged(object sender, EventArgs e)
        {
            if (radDynamicUS.Checked == true)
            {
                radDynamicVibration.Checked = false;
                uvlDynamicUSColumns.Visible = true;
            }
            else
            {
                uvlDynamicUSColumns.Visible = false;
            }
        }

        private void radDynamicVibration_CheckedChanged(object sender, EventArgs e)
        {
            if (radDynamicVibration.Checked == true)
            {
                radDynamicUS.Checked = false;

                uvlDynamicVibrationColumns.Visible = true;
            }
            else
            {
                uvlDynamicVibrationColumns.Visible = false;
            }
        }

        private void radHumidity_CheckedChanged(object sender, EventArgs e)
        {
            if(radHumidity.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                uvlStaticHumidityColumns.Visible = true;
            }
            else
            {
                uvlStaticHumidityColumns.Visible = false;
            }
        }

        private void radMFL_CheckedChanged(object sender, EventArgs e)
        {
            if(radMFL.Checked )
            {
                radRPM.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                uvlMFLColumns.Visible = true;
            }
            else
            {
                uvlMFLColumns.Visible = false;
            }
        }

        private void radTemperature_CheckedChanged(object sender, EventArgs e)
        {
            if(radTemperature.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radHumidity.Checked = false;
                radUS.Checked = false;
                radVibration.Checked = false;
                uvlTemperatureColumns.Visible = true;
            }
            else
            {
                uvlTemperatureColumns.Visible = false;
            }

        }

        /// <summary>
        /// Clears every other static-type button, the same as radUS_CheckedChanged.
        /// </summary>
        private void radLube_CheckedChanged(object sender, EventArgs e)
        {
            if (radLube.Checked)
            {
                radRPM.Checked = false;
                radMFL.Checked = false;
                radTemperature.Checked = false;
                radHumidity.Checked = false;
                radVibration.Checked = false;
                radUS.Checked = false;
                uvlStaticLubeColumns.Visible = true;
            }
            else
            {
                uvlStaticLubeColumns.Visible = false;
            }
        }

        /// <summary>
        /// Replaces each item's caption with a resource string, keeping the item keys unchanged.
        /// The keys are what Apply saves, so translation never affects stored data.
        /// </summary>
        private void TranslateListViewCaptions(Infragistics.Win.UltraWinListView.UltraListViewItemsCollection collection, string bandName)
        {
            // The column headers are looked up in the application-wide MainStrings table rather
            // than in the form's own table.
            ResourceManager ugresManager = new ResourceManager("UltraWave_Suite.MainStrings", Assembly.GetExecutingAssembly());
            
            foreach (var item in collection)
            {
                // The alarm icon column gets its caption from the form's own strings table under
                // "AlarmLevel".
                if (item.Key == "AlarmIcon")
                {
                    item.Value = _ResManager.GetString("AlarmLevel", BLShared.CurrentUICulture);
                }
                else
                {
                    // The resource name joins a prefix, the band name and the item key. For
                    // example, key "SoftID" in the RPM list becomes
                    // "ugMeasurementList_ColHdr_RPMFullViewList_SoftID". The lookup uses
                    // BLShared.CurrentUICulture.
                    item.Value = ugresManager.GetString("ugMeasurementList_ColHdr_" + bandName + "_" + item.Key, BLShared.CurrentUICulture);
                }
            }
        }
    }
}
