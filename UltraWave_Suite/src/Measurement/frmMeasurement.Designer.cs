using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Filters;
using UltraWave_Suite.Node;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Properties;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    public class frmMeasurement : Form
    {
        private MeasurementBusinessLogic _MeasurementManager;
        private SensorBusinessLogic.SensorGroups _MeasurementType;
        private readonly ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Measurement.MeasurementStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private BLShared.UIModes _CurrentMode;
        private BLShared.UIStatus _CurrentStatus;
        private MeasurementNode _Category;
        private int? _MeasurementID;
        private Sensor.Sensor _CurrentSensor;
        private WaveFile _CurrentWaveFile;
        private Operator.Operator _CurrentOperator;
        private bool _IsManual = true;

        public frmMeasurement()
        {
            _CurrentMode = BLShared.UIModes.NewEntry;
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }

        public frmMeasurement(BLShared.UIModes CurrentMode, MeasurementNode category)
        {
            _CurrentMode = CurrentMode;
            _Category = category;
            _CurrentSensor = _Category.CategoryDetail.CategorySensor;
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }

        public frmMeasurement(BLShared.UIModes CurrentMode, MeasurementNode category, int MeasurementID)
        {
            _CurrentMode = CurrentMode;
            _Category = category;
            _CurrentSensor = _Category.CategoryDetail.CategorySensor;
            _MeasurementID = MeasurementID;
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }

        public BLShared.UIStatus CurrentStatus { get { return _CurrentStatus; } }

        #region Form Methods

        private void frmMeasurement_Load(object sender, EventArgs e)
        {
            //Node load
            var nodeBl = new NodeBusinessLogic();
            var sensorBl = new SensorBusinessLogic();
            var operatormanager = new OperatorBusinessLogic();

            _CurrentOperator = operatormanager.RetrieveOperator(1);

            //Sensor load
            txtSensorName.Text = _CurrentSensor.SensorName;
            txtSensorName.Tag = _CurrentSensor.SoftID;

            //Sensor group load
            SensorGroup sensorGroup = sensorBl.RetrieveSensorGroup(Convert.ToInt32(_CurrentSensor.SensorGroupID));
            if (sensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
            {
                lblVal1Unit.Text = SensorBusinessLogic.TemperatureMeasureUnit();
                lblVal2Unit.Text = SensorBusinessLogic.TemperatureMeasureUnit();
            }
            else if (sensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || sensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
            {
                string[] units = sensorGroup.SensorGroupUnit.Split('-');
                lblVal1Unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                lblVal2Unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                lblVal3Unit.Text = "";
                lblVal4Unit.Text = SensorBusinessLogic.VelocityMeasureUnit();
            }
            else if (sensorGroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
            {
                string[] units = sensorGroup.SensorGroupUnit.Split('-');
                lblVal1Unit.Text = units[0];
                lblVal2Unit.Text = SensorBusinessLogic.TemperatureMeasureUnit();
            }
            else
            {
                lblVal1Unit.Text = sensorGroup.SensorGroupUnit;
                lblVal2Unit.Text = sensorGroup.SensorGroupUnit;
                lblVal3Unit.Text = sensorGroup.SensorGroupUnit;
                lblVal4Unit.Text = "";
            }

            _MeasurementType = sensorGroup.SensorGroupType;
            _MeasurementManager = new MeasurementBusinessLogic(Convert.ToInt32(_Category.NodeID), _MeasurementType);

            ArrangeForm();
            if (_CurrentMode == BLShared.UIModes.NewEntry)
            {
                dtpMeasureDate.Value = DateTime.Now;
            }
            else if (_CurrentMode == BLShared.UIModes.EditEntry)
            {
                LoadMeasurement();
            }

            if (!_IsManual)
            {
                dtpMeasureDate.ReadOnly = true;
                txtVal1.ReadOnly = true;
                txtVal1.Appearance.BackColor = Color.Empty;
                txtVal2.ReadOnly = true;
                txtVal2.Appearance.BackColor = Color.Empty;
                txtVal3.ReadOnly = true;
                txtVal3.Appearance.BackColor = Color.Empty;
                txtVal4.ReadOnly = true;
                txtVal4.Appearance.BackColor = Color.Empty;
                txtSensitivity.ReadOnly = true;
                txtMixerFreq.ReadOnly = true;
                txtSenSerial.ReadOnly = true;
                txtInstSerial.ReadOnly = true;
                dtpSenCal.ReadOnly = true;
                dtpInsCal.ReadOnly = true;
                txtRPM.ReadOnly = true;
                txtSampleRate.ReadOnly = true;
                txtNoSamples.ReadOnly = true;
                cmdRemoveWaveFile.Enabled = false;
                cmdBrowse.Enabled = false;
                cmdSave.Text = _ResManager.GetString("String38", BLShared.CurrentUICulture);
            }

            //set Culture-lized information

            dtpMeasureDate.FormatProvider = BLShared.PCCulture;
            dtpSenCal.FormatProvider = BLShared.PCCulture;
            dtpInsCal.FormatProvider = BLShared.PCCulture;
            txtVal1.FormatProvider = BLShared.CurrentCulture;
            txtVal2.FormatProvider = BLShared.CurrentCulture;
            txtSensitivity.FormatProvider = BLShared.CurrentCulture;



            Text = GetFormText();
            _CurrentStatus = BLShared.UIStatus.None;
        }

        private void frmMeasurement_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurement", "frmMeasurement_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            try
            {
                    _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurement", "ValueChanged(object sender, EventArgs e)");
            }
        }
        private void frmMeasurement_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String16", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        System.Windows.Forms.DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurement", "frmMeasurement_FormClosing(object sender, FormClosingEventArgs e)");
            }

        }
        #endregion


        #region Load Extraction

        private string GetFormText()
        {
            string returnResult = string.Empty;
            switch (_CurrentMode)
            {
                case BLShared.UIModes.NewEntry:
                    returnResult = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;
                case BLShared.UIModes.EditEntry:
                    returnResult = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;
                default:
                    returnResult = "";
                    break;
            }

            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    returnResult += _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    returnResult += _ResManager.GetString("String4", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    returnResult += _ResManager.GetString("String5", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    returnResult += _ResManager.GetString("String6", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    returnResult += _ResManager.GetString("String7", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    returnResult += _ResManager.GetString("String8", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    returnResult += _ResManager.GetString("String9", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    returnResult += _ResManager.GetString("String24", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    returnResult += _ResManager.GetString("String25", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    returnResult += _ResManager.GetString("String26", BLShared.CurrentUICulture);
                    break;
            }
            return returnResult;
        }

        #region Form Construction

        private void UltrasoundBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            txtVal3.ReadOnly = false;
            txtVal4.ReadOnly = true;
            ugExtended.Enabled = false;
        }

        private void AccelerometerBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            txtVal3.ReadOnly = true;
            txtVal4.ReadOnly = false;
            ugExtended.Enabled = false;
            lblVal1.Text= _ResManager.GetString("String22", BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
            lblVal3.Text = _ResManager.GetString("String36", BLShared.CurrentUICulture);
            lblVal4.Text = _ResManager.GetString("String37", BLShared.CurrentUICulture);
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
        }

        private void AccelerometerExtendedForm()
        {
            lblVal1.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
            lblVal3.Text = _ResManager.GetString("String36", BLShared.CurrentUICulture);
            lblVal4.Text = _ResManager.GetString("String37", BLShared.CurrentUICulture);
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
        }

        private void AcousticBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            lblLP.Enabled = false;
            txtFilterFreq.Enabled = false;
            lblMixer.Enabled = false;
            txtMixerFreq.Enabled = false;
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
            ugExtended.Enabled = false;
        }

        private void AcousticExtendedForm()
        {
            txtVal1.ReadOnly = true;
            txtVal2.ReadOnly = true;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            lblLP.Enabled = false;
            txtFilterFreq.Enabled = false;
            lblMixer.Enabled = false;
            txtMixerFreq.Enabled = false;
            lblMixer.Visible = false;
            txtMixerFreq.Visible = false;
        }

        private void HumidityForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            txtVal1.MinValue = 0;
            txtVal1.MaxValue = 100;
            lblVal1.Text = _ResManager.GetString("String20", BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String34", BLShared.CurrentUICulture);
            ugExtended.Enabled = false;
            ugParameters.Enabled = false;
        }

        private void TemperatureForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            lblVal1.Text = _ResManager.GetString("String10", BLShared.CurrentUICulture);
            lblVal2.Text = _ResManager.GetString("String35", BLShared.CurrentUICulture);
            lblVal2.Visible = true;
            lblVal2Unit.Visible = false;
            txtVal2.Visible = true;
            ugExtended.Enabled = false;
            ugParameters.Enabled = false;
        }

        private void BasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            lblVal1.Text = _ResManager.GetString("String10", BLShared.CurrentUICulture);
            lblVal2.Visible = false;
            lblVal2Unit.Visible = false;
            txtVal2.Visible = false;
            lblVal3.Visible = false;
            lblVal4.Visible = false;
            txtVal3.Visible = false;
            txtVal4.Visible = false;
            lblVal3Unit.Visible = false;
            lblVal4Unit.Visible = false;
            ugExtended.Enabled = false;
            ugParameters.Enabled = false;
        }

        private void ArrangeForm()
        {
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    UltrasoundBasicForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    AcousticBasicForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    AcousticExtendedForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    HumidityForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    AccelerometerBasicForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    AccelerometerExtendedForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    TemperatureForm();
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    BasicForm();
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                case SensorBusinessLogic.SensorGroups.None:
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Get Measurement

        private void LoadUltrasoundBasic(BasicMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtVal3.Value = CurrentMeasurement.RealPeakValue;
            txtVal4.Value = CurrentMeasurement.CrestFactor;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue((int) CurrentMeasurement.LPFilterFrequency);
            }
            if (CurrentMeasurement.ResonantFrequency != null)
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            else
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadAcceleroBasic(AcceleroStaticMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            if (CurrentMeasurement.MeasuredPrimeValue != null) {txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;}
            else { txtVal1.Value = null; }

            if (CurrentMeasurement.RealPeakValue != null) { txtVal2.Value = CurrentMeasurement.RealPeakValue; }
            else { txtVal2.Value = null; }

            if (CurrentMeasurement.CrestFactor != null) { txtVal3.Value = CurrentMeasurement.CrestFactor; }
            else { txtVal3.Value = null; }

            if (CurrentMeasurement.Speed != null) { txtVal4.Value = CurrentMeasurement.Speed; }
            else { txtVal4.Value = null; }

            if (CurrentMeasurement.MeasuredPrimeValue != null)
            {
                txtVal1.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.MeasuredPrimeValue.Value, false);
            }
            if (CurrentMeasurement.RealPeakValue != null)
            {
                txtVal2.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.RealPeakValue.Value, false);
            }

            if (CurrentMeasurement.Speed != null)
            {
                txtVal4.Value = MeasurementBusinessLogic.ConvertVelocityValue(CurrentMeasurement.Speed.Value, false);
            }

            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue((int)CurrentMeasurement.LPFilterFrequency);
            }

            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadUltrasoundExtended(ExtendedMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtVal3.Value = CurrentMeasurement.RealPeakValue;
            txtVal4.Value = CurrentMeasurement.CrestFactor;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue((int) CurrentMeasurement.LPFilterFrequency);
            }
            if (CurrentMeasurement.ResonantFrequency != null)
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            else
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }

            txtRPM.Value = CurrentMeasurement.AverageRPM;
            _CurrentWaveFile = CurrentMeasurement.AttachedWaveFile;
            if (_CurrentWaveFile != null)
            {
                txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                txtWaveFileName.Value = _CurrentWaveFile.WaveFileName;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadAcceleroExtended(AcceleroDynamicMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.RealPeakValue;
            txtVal3.Value = CurrentMeasurement.CrestFactor;
            txtVal4.Value = CurrentMeasurement.Speed;

            if (CurrentMeasurement.MeasuredPrimeValue != null)
            {
                txtVal1.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.MeasuredPrimeValue.Value, false);
            }
            if (CurrentMeasurement.RealPeakValue != null)
            {
                txtVal2.Value = MeasurementBusinessLogic.ConvertAccelerationValue(CurrentMeasurement.RealPeakValue.Value, false);
            }
            if (CurrentMeasurement.Speed != null)
            {
                txtVal4.Value = MeasurementBusinessLogic.ConvertVelocityValue(CurrentMeasurement.Speed.Value, false);
            }
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if (CurrentMeasurement.LPFilterFrequency != null)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue((int)CurrentMeasurement.LPFilterFrequency);
            }

            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            txtRPM.Value = CurrentMeasurement.AverageRPM;
            _CurrentWaveFile = CurrentMeasurement.AttachedWaveFile;
            if (_CurrentWaveFile != null)
            {
                txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                txtWaveFileName.Value = _CurrentWaveFile.WaveFileName;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadHumidity(HumidityMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredRelativeHumidityValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadAcousticBasic(BasicMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadAcousticExtended(ExtendedMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            txtRPM.Value = CurrentMeasurement.AverageRPM;
            _CurrentWaveFile = CurrentMeasurement.AttachedWaveFile;
            if (_CurrentWaveFile != null)
            {
                txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                txtWaveFileName.Value = _CurrentWaveFile.WaveFileName;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadTempreture(TemperatureMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            if (CurrentMeasurement.MeasuredPrimeValue != null)
            {
                txtVal1.Value = MeasurementBusinessLogic.ConvertTemperatureValue(CurrentMeasurement.MeasuredPrimeValue.Value, false);
            }

            if (CurrentMeasurement.Emissivity != null)
            {
                txtVal2.Value = CurrentMeasurement.Emissivity;
            }

            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadBasic(MeasurementBase CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadRPM(RPMMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadMassFlow(MFLMeasurement CurrentMeasurement)
        {
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;

            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
            {
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;
            }
            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
            {
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            }
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        private void LoadMeasurement()
        {
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    LoadUltrasoundBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as BasicMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    LoadAcceleroBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as AcceleroStaticMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    LoadUltrasoundExtended(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as ExtendedMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    LoadAcceleroExtended(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as AcceleroDynamicMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    LoadAcousticBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as BasicMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    LoadAcousticExtended(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as ExtendedMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    LoadTempreture(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as TemperatureMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    LoadHumidity(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as HumidityMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    LoadRPM(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as RPMMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    LoadMassFlow(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as MFLMeasurement);
                    break;
                case SensorBusinessLogic.SensorGroups.None:
                default:
                    break;
            }
        }

        #endregion

        #endregion

        #region Save Changes

        private bool SaveMeasurement()
        {
            MeasurementBase CurrentMeasurement = null;
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    CurrentMeasurement = CreateUltrasoundBasic();
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    CurrentMeasurement = CreateUltrasoundExtended();
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    CurrentMeasurement = CreateAcousticBasic();
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    CurrentMeasurement = CreateAcousticExtended();
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    CurrentMeasurement = CreateHumidity();
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    CurrentMeasurement = CreateTemperature();
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    CurrentMeasurement = CreateMassFlow();
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    CurrentMeasurement = CreateRPM();
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    CurrentMeasurement = CreateAcceleroBasic();
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    CurrentMeasurement = CreateAcceleroExtended();
                    break;
                default:
                    CurrentMeasurement = CreateBasic();
                    break;
            }
            if (CurrentMeasurement != null)
            {
                CurrentMeasurement.IsManuallyEntered = _IsManual;
                return _MeasurementManager.SaveMeasurement(CurrentMeasurement);
            }
            return false;
        }

        private bool UpdateMeasurement()
        {
            MeasurementBase CurrentMeasurement = null;
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    CurrentMeasurement = CreateUltrasoundBasic();
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    CurrentMeasurement = CreateAcceleroBasic();
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    CurrentMeasurement = CreateUltrasoundExtended();
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    CurrentMeasurement = CreateAcceleroExtended();
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    CurrentMeasurement = CreateAcousticBasic();
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    CurrentMeasurement = CreateAcousticExtended();
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    CurrentMeasurement = CreateHumidity();
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    CurrentMeasurement = CreateTemperature();
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    CurrentMeasurement = CreateMassFlow();
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    CurrentMeasurement = CreateRPM();
                    break;
                default:
                    CurrentMeasurement = CreateBasic();
                    break;
            }

            if (CurrentMeasurement != null)
            {
                CurrentMeasurement.MeasurementID = _MeasurementID;
                CurrentMeasurement.CategoryID = _Category.NodeID;
                CurrentMeasurement.IsManuallyEntered = _IsManual;
                return _MeasurementManager.UpdateMeasurement(CurrentMeasurement);
            }
            return false;
        }

        private void SaveChanges()
        {
            try
            {
                if (_CurrentMode == BLShared.UIModes.NewEntry)
                {
                    if (SaveMeasurement())
                    {
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        Close();
                    }
                }
                else
                {
                    if (UpdateMeasurement())
                    {
                        _CurrentStatus = BLShared.UIStatus.Completted;
                        Close();
                    }
                }

                if (_CurrentStatus == BLShared.UIStatus.Completted)
                {
                    MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(_Category.NodeID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurement", "SaveMeasuerement()");
            }

        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    SaveChanges();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurement", "cmdSave_Click(object sender, EventArgs e)");
            }
        }
        #endregion

        #region CreateMeasurement

        private MeasurementBase CreateUltrasoundBasic()
        {
            BasicMeasurement tempMeasurement = new BasicMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            }
            if (txtVal3.Value != null)
            {
                tempMeasurement.RealPeakValue = Convert.ToDouble(txtVal3.Value.ToString());
            }

            if (txtSensitivity.Value != null)
            {
                tempMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            }
            if (txtFilterFreq.Tag != null)
            {
                tempMeasurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString());
            }
            if (txtMixerFreq.Value != null)
            {
                tempMeasurement.ResonantFrequency = Convert.ToInt32(txtMixerFreq.Value.ToString());
            }
            if (_CurrentSensor.SoftID == "0x020B")
            {
                tempMeasurement.MixerFrequency = 2;
            }
            else
            {
                tempMeasurement.MixerFrequency = 1;
            }
            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateAcceleroBasic()
        {
            AcceleroStaticMeasurement tempMeasurement = new AcceleroStaticMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.RealPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            }
            if (txtVal4.Value != null)
            {
                tempMeasurement.Speed = Convert.ToDouble(txtVal4.Value.ToString());
            }

            if (txtSensitivity.Value != null)
            {
                tempMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            }
            if (txtFilterFreq.Tag != null)
            {
                tempMeasurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString());
            }
            tempMeasurement.MixerFrequency = 2;
            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateUltrasoundExtended()
        {
            ExtendedMeasurement tempMeasurement = new ExtendedMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            }
            if (txtVal3.Value != null)
            {
                tempMeasurement.RealPeakValue = Convert.ToDouble(txtVal3.Value.ToString());
            }

            if (txtSensitivity.Value != null)
            {
                tempMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            }
            if (txtFilterFreq.Tag != null)
            {
                tempMeasurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString());
            }
            if (txtMixerFreq.Value != null)
            {
                tempMeasurement.ResonantFrequency = Convert.ToInt32(txtMixerFreq.Value.ToString());
            }
            if (_CurrentSensor.SoftID == "0x030B")
            {
                tempMeasurement.MixerFrequency = 2;
            }
            else if (_CurrentSensor.IsDynamicHeterodyned)
            {
                tempMeasurement.MixerFrequency = 1;
            }
            else if (_CurrentSensor.IsDynamicRaw)
            {
                tempMeasurement.MixerFrequency = 0;
            }
            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            if (txtRPM.Value != null)
            {
                tempMeasurement.AverageRPM = Convert.ToInt32(txtRPM.Value.ToString());
            }
            if (_CurrentWaveFile != null)
            {
                tempMeasurement.AttachedWaveFile = _CurrentWaveFile;
            }
            return tempMeasurement;
        }

        private MeasurementBase CreateAcceleroExtended()
        {
            AcceleroDynamicMeasurement tempMeasurement = new AcceleroDynamicMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.RealPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            }
            if (txtVal4.Value != null)
            {
                tempMeasurement.Speed = Convert.ToDouble(txtVal4.Value.ToString());
            }
            if (txtSensitivity.Value != null)
            {
                tempMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            }
            if (txtFilterFreq.Tag != null)
            {
                tempMeasurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString());
            }
            tempMeasurement.MixerFrequency = 2;
            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            if (txtRPM.Value != null)
            {
                tempMeasurement.AverageRPM = Convert.ToInt32(txtRPM.Value.ToString());
            }
            if (_CurrentWaveFile != null)
            {
                tempMeasurement.AttachedWaveFile = _CurrentWaveFile;
            }

            return tempMeasurement;
        }

        private MeasurementBase CreateAcousticBasic()
        {
            BasicMeasurement tempMeasurement = new BasicMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            }

            if (txtSensitivity.Value != null)
            {
                tempMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            }

            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateHumidity()
        {
            HumidityMeasurement tempMeasurement = new HumidityMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredRelativeHumidityValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal2.Value.ToString());
            }
            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateMassFlow()
        {
            MFLMeasurement tempMeasurement = new MFLMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }

            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateRPM()
        {
            RPMMeasurement tempMeasurement = new RPMMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }

            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateTemperature()
        {
            TemperatureMeasurement tempMeasurement = new TemperatureMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.Emissivity = Convert.ToDouble(txtVal2.Value.ToString());
            }

            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        private MeasurementBase CreateAcousticExtended()
        {
            ExtendedMeasurement tempMeasurement = new ExtendedMeasurement();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }
            if (txtVal2.Value != null)
            {
                tempMeasurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            }

            if (txtSensitivity.Value != null)
            {
                tempMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            }

            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            if (txtRPM.Value != null)
            {
                tempMeasurement.AverageRPM = Convert.ToInt32(txtRPM.Value.ToString());
            }
            if (_CurrentWaveFile != null)
            {
                tempMeasurement.AttachedWaveFile = _CurrentWaveFile;
            }
            return tempMeasurement;
        }

        private MeasurementBase CreateBasic()
        {
            MeasurementBase tempMeasurement = new MeasurementBase();
            tempMeasurement.CategoryID = _Category.NodeID;
            tempMeasurement.IsManuallyEntered = true;
            tempMeasurement.Sensor = _CurrentSensor;
            tempMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if (txtVal1.Value != null)
            {
                tempMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            }


            if (txtSenSerial.Value != null)
            {
                tempMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            }
            if (txtInstSerial.Value != null)
            {
                tempMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            }
            if (dtpSenCal.Value != null)
            {
                tempMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            }
            if (dtpInsCal.Value != null)
            {
                tempMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            }
            tempMeasurement.Operator = _CurrentOperator;
            return tempMeasurement;
        }

        #endregion

        #region NumericTextBox


        private void NumericText_ValueChanged(object sender, EventArgs e)
        {
            UltraNumericEditor nmValue = (UltraNumericEditor)sender;
            if (nmValue != null)
            {
                if ((_MeasurementType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic) || (_MeasurementType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended))
                {
                    if (nmValue.Name == "txtVal1" || nmValue.Name == "txtVal3")
                    {
                        if (nmValue.Value.ToString() == string.Empty)
                        {
                            nmValue.Value = null;
                            txtVal4.Value = 0;
                        }
                        else
                        {
                            if ((txtVal1.Value != null) && (txtVal3.Value != null))
                            {
                                double db1, db2;
                                db1 = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, (Convert.ToDouble(txtVal1.Value.ToString()) / 20))), 2));
                                if (db1 == 0)
                                {
                                    txtVal4.Value = 0;
                                }
                                else
                                {
                                    db2 = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, (Convert.ToDouble(txtVal3.Value.ToString()) / 20))), 2));
                                    txtVal4.Value = Convert.ToDouble(Math.Round(Convert.ToDecimal(db2 / db1), 2));
                                }
                            }
                            else
                            {
                                txtVal4.Value = 0;
                            }
                        }
                    }
                }
                if ((_MeasurementType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) || (_MeasurementType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended))
                {
                    if (nmValue.Name == "txtVal1" || nmValue.Name == "txtVal2")
                    {
                        if (nmValue.Value.ToString() == string.Empty)
                        {
                            nmValue.Value = null;
                            txtVal3.Value = 0;
                        }
                        else
                        {
                            if ((txtVal1.Value != null) && (txtVal2.Value != null))
                            {
                                if (Convert.ToDouble(txtVal1.Value.ToString()) == 0)
                                {
                                    txtVal3.Value = 0;
                                }
                                else
                                {
                                    txtVal3.Value = Math.Round(Convert.ToDouble(txtVal2.Value.ToString()) / Convert.ToDouble(txtVal1.Value.ToString()), 2);
                                }
                            }
                            else
                            {
                                txtVal3.Value = 0;
                            }
                        }
                    }
                }
                if ((nmValue.Value != null) && (nmValue.Value.ToString() == string.Empty))
                {
                    nmValue.Value = null;
                }
            }
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }
        #endregion

        #region Wave file
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            fdWaveFile.Multiselect = false;
            fdWaveFile.Filter = "Wave Files (*.wav)|*.wav|All File Formats (*.*)|*.*";
            fdWaveFile.FilterIndex = 1;

            fdWaveFile.ShowDialog();
            if (fdWaveFile.FileName != string.Empty)
            {
                WaveFile wavefile = new WaveFile(fdWaveFile.FileName, Convert.ToInt32(_Category.NodeID), true);
                if (wavefile.IsValid())
                {
                    _CurrentWaveFile = wavefile;
                    if (_CurrentMode == BLShared.UIModes.EditEntry)
                    {
                        _CurrentWaveFile.MeasurementID = _MeasurementID;
                    }
                    txtWaveFileName.Text = _CurrentWaveFile.WaveFileName;
                    txtSampleRate.Value = _CurrentWaveFile.SampleRate;
                    txtNoSamples.Value = _CurrentWaveFile.NumberOfSamples;
                    _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                }
                else
                {
                    MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            fdWaveFile.FileName = string.Empty;
        }

        private void cmdRemoveWaveFile_Click(object sender, EventArgs e)
        {
            if (_CurrentWaveFile != null)
            {
                if (MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    txtWaveFileName.Text = string.Empty;
                    txtNoSamples.Value = null;
                    txtSampleRate.Value = null;
                    _CurrentWaveFile = null;
                    _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
                }
            }
        }
        #endregion

        #region Dispose form

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMeasurement));
            var appearance1 = new Infragistics.Win.Appearance();
            var appearance2 = new Infragistics.Win.Appearance();
            var appearance3 = new Infragistics.Win.Appearance();
            var appearance4 = new Infragistics.Win.Appearance();
            var appearance5 = new Infragistics.Win.Appearance();
            var ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Remove Attached Wave file from the Measurement", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            var appearance6 = new Infragistics.Win.Appearance();
            var appearance7 = new Infragistics.Win.Appearance();
            var appearance8 = new Infragistics.Win.Appearance();
            var appearance9 = new Infragistics.Win.Appearance();
            var appearance10 = new Infragistics.Win.Appearance();
            var appearance11 = new Infragistics.Win.Appearance();
            ugMeasurements = new Infragistics.Win.Misc.UltraGroupBox();
            lblVal4Unit = new Infragistics.Win.Misc.UltraLabel();
            txtVal4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblVal4 = new Infragistics.Win.Misc.UltraLabel();
            lblVal3Unit = new Infragistics.Win.Misc.UltraLabel();
            txtVal3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblVal3 = new Infragistics.Win.Misc.UltraLabel();
            txtVal1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblVal2Unit = new Infragistics.Win.Misc.UltraLabel();
            lblVal1Unit = new Infragistics.Win.Misc.UltraLabel();
            txtVal2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblVal2 = new Infragistics.Win.Misc.UltraLabel();
            lblVal1 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            dtpMeasureDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            ugParameters = new Infragistics.Win.Misc.UltraGroupBox();
            txtFilterFreq = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtMixerFreq = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblLP = new Infragistics.Win.Misc.UltraLabel();
            txtSensitivity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            lblMixer = new Infragistics.Win.Misc.UltraLabel();
            lblSensitivity = new Infragistics.Win.Misc.UltraLabel();
            ugInfo = new Infragistics.Win.Misc.UltraGroupBox();
            ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            dtpInsCal = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            dtpSenCal = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            txtInstSerial = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            txtSenSerial = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            ugExtended = new Infragistics.Win.Misc.UltraGroupBox();
            cmdRemoveWaveFile = new Infragistics.Win.Misc.UltraButton();
            cmdBrowse = new Infragistics.Win.Misc.UltraButton();
            txtWaveFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtSampleRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            txtNoSamples = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            txtRPM = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            cmdSave = new Infragistics.Win.Misc.UltraButton();
            fdWaveFile = new OpenFileDialog();
            txtSensorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            uToolTips = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(ugMeasurements)).BeginInit();
            ugMeasurements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtVal4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtVal3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtVal1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtVal2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtpMeasureDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ugParameters)).BeginInit();
            ugParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtFilterFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMixerFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ugInfo)).BeginInit();
            ugInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtpInsCal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtpSenCal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtInstSerial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSenSerial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ugExtended)).BeginInit();
            ugExtended.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtWaveFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSampleRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNoSamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtRPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSensorName)).BeginInit();
            SuspendLayout();
            ugMeasurements.Controls.Add(lblVal4Unit);
            ugMeasurements.Controls.Add(txtVal4);
            ugMeasurements.Controls.Add(lblVal4);
            ugMeasurements.Controls.Add(lblVal3Unit);
            ugMeasurements.Controls.Add(txtVal3);
            ugMeasurements.Controls.Add(lblVal3);
            ugMeasurements.Controls.Add(txtVal1);
            ugMeasurements.Controls.Add(lblVal2Unit);
            ugMeasurements.Controls.Add(lblVal1Unit);
            ugMeasurements.Controls.Add(txtVal2);
            ugMeasurements.Controls.Add(lblVal2);
            ugMeasurements.Controls.Add(lblVal1);
            resources.ApplyResources(ugMeasurements, "ugMeasurements");
            ugMeasurements.Name = "ugMeasurements";
            resources.ApplyResources(lblVal4Unit, "lblVal4Unit");
            lblVal4Unit.Name = "lblVal4Unit";
            appearance1.BackColor = Color.White;
            txtVal4.Appearance = appearance1;
            txtVal4.BackColor = Color.White;
            txtVal4.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtVal4.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtVal4, "txtVal4");
            txtVal4.MaskInput = "-nnn,nnn,nnn.nn";
            txtVal4.Name = "txtVal4";
            txtVal4.Nullable = true;
            txtVal4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtVal4.PromptChar = ' ';
            txtVal4.ReadOnly = true;
            txtVal4.Value = null;
            txtVal4.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(lblVal4, "lblVal4");
            lblVal4.Name = "lblVal4";
            resources.ApplyResources(lblVal3Unit, "lblVal3Unit");
            lblVal3Unit.Name = "lblVal3Unit";
            appearance2.BackColor = Color.White;
            txtVal3.Appearance = appearance2;
            txtVal3.BackColor = Color.White;
            txtVal3.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtVal3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtVal3, "txtVal3");
            txtVal3.MaskInput = "-nnn,nnn,nnn.nn";
            txtVal3.Name = "txtVal3";
            txtVal3.Nullable = true;
            txtVal3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtVal3.PromptChar = ' ';
            txtVal3.ReadOnly = true;
            txtVal3.Value = null;
            txtVal3.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(lblVal3, "lblVal3");
            lblVal3.Name = "lblVal3";
            appearance3.BackColor = Color.White;
            txtVal1.Appearance = appearance3;
            txtVal1.BackColor = Color.White;
            txtVal1.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtVal1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtVal1, "txtVal1");
            txtVal1.MaskInput = "-nnn,nnn,nnn.nn";
            txtVal1.Name = "txtVal1";
            txtVal1.Nullable = true;
            txtVal1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtVal1.PromptChar = ' ';
            txtVal1.ReadOnly = true;
            txtVal1.Value = null;
            txtVal1.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(lblVal2Unit, "lblVal2Unit");
            lblVal2Unit.Name = "lblVal2Unit";
            resources.ApplyResources(lblVal1Unit, "lblVal1Unit");
            lblVal1Unit.Name = "lblVal1Unit";
            appearance4.BackColor = Color.White;
            txtVal2.Appearance = appearance4;
            txtVal2.BackColor = Color.White;
            txtVal2.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtVal2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtVal2, "txtVal2");
            txtVal2.MaskInput = "-nnn,nnn,nnn.nn";
            txtVal2.Name = "txtVal2";
            txtVal2.Nullable = true;
            txtVal2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtVal2.PromptChar = ' ';
            txtVal2.ReadOnly = true;
            txtVal2.Value = null;
            txtVal2.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(lblVal2, "lblVal2");
            lblVal2.Name = "lblVal2";
            resources.ApplyResources(lblVal1, "lblVal1");
            lblVal1.Name = "lblVal1";
            resources.ApplyResources(ultraLabel1, "ultraLabel1");
            ultraLabel1.Name = "ultraLabel1";
            resources.ApplyResources(ultraLabel2, "ultraLabel2");
            ultraLabel2.Name = "ultraLabel2";
            dtpMeasureDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            dtpMeasureDate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            dtpMeasureDate.DateTime = new DateTime(2012, 3, 19, 0, 0, 0, 0);
            dtpMeasureDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(dtpMeasureDate, "dtpMeasureDate");
            dtpMeasureDate.MaskInput = "{date} {time}";
            dtpMeasureDate.Name = "dtpMeasureDate";
            dtpMeasureDate.Nullable = false;
            dtpMeasureDate.Value = new DateTime(2012, 3, 19, 0, 0, 0, 0);
            dtpMeasureDate.ValueChanged += ValueChanged;
            ugParameters.Controls.Add(txtFilterFreq);
            ugParameters.Controls.Add(txtMixerFreq);
            ugParameters.Controls.Add(lblLP);
            ugParameters.Controls.Add(txtSensitivity);
            ugParameters.Controls.Add(lblMixer);
            ugParameters.Controls.Add(lblSensitivity);
            resources.ApplyResources(ugParameters, "ugParameters");
            ugParameters.Name = "ugParameters";
            resources.ApplyResources(txtFilterFreq, "txtFilterFreq");
            txtFilterFreq.Name = "txtFilterFreq";
            txtFilterFreq.ReadOnly = true;
            txtMixerFreq.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtMixerFreq.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtMixerFreq, "txtMixerFreq");
            txtMixerFreq.Name = "txtMixerFreq";
            txtMixerFreq.Nullable = true;
            txtMixerFreq.PromptChar = ' ';
            txtMixerFreq.Value = null;
            txtMixerFreq.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(lblLP, "lblLP");
            lblLP.Name = "lblLP";
            txtSensitivity.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtSensitivity.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtSensitivity, "txtSensitivity");
            txtSensitivity.Name = "txtSensitivity";
            txtSensitivity.Nullable = true;
            txtSensitivity.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            txtSensitivity.PromptChar = ' ';
            txtSensitivity.Value = null;
            txtSensitivity.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(lblMixer, "lblMixer");
            lblMixer.Name = "lblMixer";
            resources.ApplyResources(lblSensitivity, "lblSensitivity");
            lblSensitivity.Name = "lblSensitivity";
            ugInfo.Controls.Add(ultraLabel9);
            ugInfo.Controls.Add(ultraLabel8);
            ugInfo.Controls.Add(dtpInsCal);
            ugInfo.Controls.Add(dtpSenCal);
            ugInfo.Controls.Add(ultraLabel7);
            ugInfo.Controls.Add(txtInstSerial);
            ugInfo.Controls.Add(txtSenSerial);
            ugInfo.Controls.Add(ultraLabel10);
            resources.ApplyResources(ugInfo, "ugInfo");
            ugInfo.Name = "ugInfo";
            resources.ApplyResources(ultraLabel9, "ultraLabel9");
            ultraLabel9.Name = "ultraLabel9";
            resources.ApplyResources(ultraLabel8, "ultraLabel8");
            ultraLabel8.Name = "ultraLabel8";
            dtpInsCal.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            dtpInsCal.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            dtpInsCal.DateTime = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpInsCal.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(dtpInsCal, "dtpInsCal");
            dtpInsCal.MaskInput = "{date} {time}";
            dtpInsCal.Name = "dtpInsCal";
            dtpInsCal.Value = null;
            dtpInsCal.ValueChanged += ValueChanged;
            dtpSenCal.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            dtpSenCal.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            dtpSenCal.DateTime = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtpSenCal.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(dtpSenCal, "dtpSenCal");
            dtpSenCal.MaskInput = "{date} {time}";
            dtpSenCal.Name = "dtpSenCal";
            dtpSenCal.Value = null;
            dtpSenCal.ValueChanged += ValueChanged;
            resources.ApplyResources(ultraLabel7, "ultraLabel7");
            ultraLabel7.Name = "ultraLabel7";
            txtInstSerial.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtInstSerial.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtInstSerial, "txtInstSerial");
            txtInstSerial.Name = "txtInstSerial";
            txtInstSerial.Nullable = true;
            txtInstSerial.PromptChar = ' ';
            txtInstSerial.Value = null;
            txtInstSerial.ValueChanged += NumericText_ValueChanged;
            txtSenSerial.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtSenSerial.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtSenSerial, "txtSenSerial");
            txtSenSerial.Name = "txtSenSerial";
            txtSenSerial.Nullable = true;
            txtSenSerial.PromptChar = ' ';
            txtSenSerial.Value = null;
            txtSenSerial.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(ultraLabel10, "ultraLabel10");
            ultraLabel10.Name = "ultraLabel10";
            ugExtended.Controls.Add(cmdRemoveWaveFile);
            ugExtended.Controls.Add(cmdBrowse);
            ugExtended.Controls.Add(txtWaveFileName);
            ugExtended.Controls.Add(txtSampleRate);
            ugExtended.Controls.Add(ultraLabel11);
            ugExtended.Controls.Add(ultraLabel12);
            ugExtended.Controls.Add(ultraLabel13);
            ugExtended.Controls.Add(txtNoSamples);
            ugExtended.Controls.Add(txtRPM);
            ugExtended.Controls.Add(ultraLabel14);
            resources.ApplyResources(ugExtended, "ugExtended");
            ugExtended.Name = "ugExtended";
            appearance5.Image = Properties.Resources.cancel_f2;
            cmdRemoveWaveFile.Appearance = appearance5;
            cmdRemoveWaveFile.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            cmdRemoveWaveFile.ImageSize = new Size(12, 12);
            resources.ApplyResources(cmdRemoveWaveFile, "cmdRemoveWaveFile");
            cmdRemoveWaveFile.Name = "cmdRemoveWaveFile";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            uToolTips.SetUltraToolTip(cmdRemoveWaveFile, ultraToolTipInfo1);
            cmdRemoveWaveFile.Click += cmdRemoveWaveFile_Click;
            cmdBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(cmdBrowse, "cmdBrowse");
            cmdBrowse.Name = "cmdBrowse";
            cmdBrowse.Click += cmdBrowse_Click;
            appearance6.BackColor = Color.White;
            txtWaveFileName.Appearance = appearance6;
            txtWaveFileName.BackColor = Color.White;
            txtWaveFileName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtWaveFileName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtWaveFileName, "txtWaveFileName");
            txtWaveFileName.Name = "txtWaveFileName";
            txtWaveFileName.ReadOnly = true;
            txtWaveFileName.TabStop = false;
            appearance7.BackColor = Color.White;
            txtSampleRate.Appearance = appearance7;
            txtSampleRate.BackColor = Color.White;
            txtSampleRate.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtSampleRate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtSampleRate, "txtSampleRate");
            txtSampleRate.Name = "txtSampleRate";
            txtSampleRate.Nullable = true;
            txtSampleRate.PromptChar = ' ';
            txtSampleRate.ReadOnly = true;
            txtSampleRate.Value = null;
            resources.ApplyResources(ultraLabel11, "ultraLabel11");
            ultraLabel11.Name = "ultraLabel11";
            resources.ApplyResources(ultraLabel12, "ultraLabel12");
            ultraLabel12.Name = "ultraLabel12";
            resources.ApplyResources(ultraLabel13, "ultraLabel13");
            ultraLabel13.Name = "ultraLabel13";
            appearance8.BackColor = Color.White;
            txtNoSamples.Appearance = appearance8;
            txtNoSamples.BackColor = Color.White;
            txtNoSamples.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtNoSamples.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtNoSamples, "txtNoSamples");
            txtNoSamples.Name = "txtNoSamples";
            txtNoSamples.Nullable = true;
            txtNoSamples.PromptChar = ' ';
            txtNoSamples.ReadOnly = true;
            txtNoSamples.Value = null;
            txtRPM.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtRPM.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtRPM, "txtRPM");
            txtRPM.Name = "txtRPM";
            txtRPM.Nullable = true;
            txtRPM.PromptChar = ' ';
            txtRPM.Value = null;
            txtRPM.ValueChanged += NumericText_ValueChanged;
            resources.ApplyResources(ultraLabel14, "ultraLabel14");
            ultraLabel14.Name = "ultraLabel14";
            cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(cmdSave, "cmdSave");
            cmdSave.Name = "cmdSave";
            cmdSave.Click += cmdSave_Click;
            appearance9.BackColor = Color.White;
            txtSensorName.Appearance = appearance9;
            txtSensorName.BackColor = Color.White;
            txtSensorName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            txtSensorName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(txtSensorName, "txtSensorName");
            txtSensorName.Name = "txtSensorName";
            txtSensorName.ReadOnly = true;
            txtSensorName.TabStop = false;
            appearance10.FontData.Name = resources.GetString("resource.Name");
            uToolTips.Appearance = appearance10;
            uToolTips.ContainingControl = this;
            uToolTips.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            appearance11.FontData.Name = resources.GetString("resource.Name1");
            uToolTips.ToolTipTitleAppearance = appearance11;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(txtSensorName);
            Controls.Add(cmdSave);
            Controls.Add(ugExtended);
            Controls.Add(ugInfo);
            Controls.Add(ugParameters);
            Controls.Add(dtpMeasureDate);
            Controls.Add(ultraLabel2);
            Controls.Add(ultraLabel1);
            Controls.Add(ugMeasurements);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmMeasurement";
            FormClosing += frmMeasurement_FormClosing;
            Load += frmMeasurement_Load;
            KeyDown += frmMeasurement_KeyDown;
            ((System.ComponentModel.ISupportInitialize)(ugMeasurements)).EndInit();
            ugMeasurements.ResumeLayout(false);
            ugMeasurements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtVal4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtVal3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtVal1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtVal2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtpMeasureDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ugParameters)).EndInit();
            ugParameters.ResumeLayout(false);
            ugParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtFilterFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtMixerFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ugInfo)).EndInit();
            ugInfo.ResumeLayout(false);
            ugInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dtpInsCal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtpSenCal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtInstSerial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSenSerial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ugExtended)).EndInit();
            ugExtended.ResumeLayout(false);
            ugExtended.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtWaveFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSampleRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNoSamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtRPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSensorName)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        private UltraGroupBox ugMeasurements;
        private UltraLabel lblVal2;
        private UltraLabel lblVal1;
        private UltraNumericEditor txtVal2;
        private UltraLabel ultraLabel1;
        private UltraLabel ultraLabel2;
        private UltraDateTimeEditor dtpMeasureDate;
        private UltraLabel lblVal2Unit;
        private UltraLabel lblVal1Unit;
        private UltraGroupBox ugParameters;
        private UltraLabel lblLP;
        private UltraNumericEditor txtSensitivity;
        private UltraLabel lblMixer;
        private UltraLabel lblSensitivity;
        private UltraNumericEditor txtMixerFreq;
        private UltraGroupBox ugInfo;
        private UltraLabel ultraLabel7;
        private UltraNumericEditor txtInstSerial;
        private UltraNumericEditor txtSenSerial;
        private UltraLabel ultraLabel10;
        private UltraLabel ultraLabel9;
        private UltraLabel ultraLabel8;
        private UltraDateTimeEditor dtpInsCal;
        private UltraDateTimeEditor dtpSenCal;
        private UltraGroupBox ugExtended;
        private UltraLabel ultraLabel11;
        private UltraLabel ultraLabel12;
        private UltraLabel ultraLabel13;
        private UltraNumericEditor txtNoSamples;
        private UltraNumericEditor txtRPM;
        private UltraLabel ultraLabel14;
        private UltraButton cmdSave;
        private UltraNumericEditor txtSampleRate;
        private UltraTextEditor txtWaveFileName;
        private UltraButton cmdBrowse;
        private OpenFileDialog fdWaveFile;
        private UltraTextEditor txtSensorName;
        private UltraButton cmdRemoveWaveFile;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uToolTips;
        private UltraNumericEditor txtVal1;
        private UltraLabel lblVal3Unit;
        private UltraNumericEditor txtVal3;
        private UltraLabel lblVal3;
        private UltraLabel lblVal4Unit;
        private UltraNumericEditor txtVal4;
        private UltraLabel lblVal4;
        private UltraTextEditor txtFilterFreq;
        #endregion

    }
}
