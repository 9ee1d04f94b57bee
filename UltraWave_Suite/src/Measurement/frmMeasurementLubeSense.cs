/*
 * A dialog for entering a new measurement or editing a stored one for a measurement node, with
 * working paths only for the Ultrasound_Basic sensor group. The constructors fix the mode, node
 * and sensor. The Load handler then resolves the sensor group, builds the measurement manager,
 * unlocks the editable fields, fills them from the stored reading in edit mode, and resets the
 * status. Value-change handlers mark the form ModifyInProgress; for txtVal1 and txtVal3 they also
 * recompute txtVal4. SaveChanges turns the editors into a BasicMeasurement, saves or updates it,
 * closes the form and refreshes the node's measurement views, and closing with pending edits asks
 * for confirmation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Node;
using UltraWave_Suite.Filters;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;

namespace UltraWave_Suite.Measurement
{
    public partial class frmMeasurementLubeSense : Form
    {           
        #region Variable Declaration

        /// <summary>
        /// Created in the Load handler once the sensor group is known, and null until then, so
        /// loading and saving must not run before Load.
        /// </summary>
        private MeasurementBusinessLogic _MeasurementManager;
        /// <summary>
        /// Sensor group of the current sensor, set in Load. Every switch in the form branches on
        /// it, and only Ultrasound_Basic has a case in the arrange, load, save and update paths.
        /// </summary>
        private SensorBusinessLogic.SensorGroups _MeasurementType;
        private BLShared.UIModes _CurrentMode;
        /// <summary>
        /// None after Load, ModifyInProgress after any edit, and Completted after a successful save
        /// or update. FormClosing and cmdSave_Click branch on it.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;
        private MeasurementNode _Category;
        
        
        /// <summary>
        /// Set only by the three-argument constructor. It is used to fetch the stored reading and
        /// as the ID when updating.
        /// </summary>
        private Nullable<int> _MeasurementID;
        private Sensor.Sensor _CurrentSensor;
        /// <summary>
        /// Wave file picked with cmdBrowse, or null after removal.
        /// </summary>
        private WaveFile _CurrentWaveFile;
        /// <summary>
        /// Set to the operator with ID 1 in Load, then replaced by the stored reading's operator in
        /// edit mode. It is written into every created measurement.
        /// </summary>
        private UltraWave_Suite.Operator.Operator _CurrentOperator;

        /// <summary>
        /// Looks up localized captions and messages by key, always with BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Measurement.MeasurementStrings", System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        /// <summary>
        /// Stays true for new entries. In edit mode it takes the stored reading's flag, and when
        /// that is false the Load handler locks every input.
        /// </summary>
        private bool _IsManual = true;

        #region Constructors

        /// <summary>
        /// Sets only the mode and status; the category and sensor stay unset.
        /// </summary>
        public frmMeasurementLubeSense()
        {
            _CurrentMode = BLShared.UIModes.NewEntry;
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// The sensor is taken from the node's category detail, so category must not be null.
        /// Fields are set before InitializeComponent so they are ready when Load runs.
        /// </summary>
        public frmMeasurementLubeSense(BLShared.UIModes CurrentMode, MeasurementNode category)
        {
            _CurrentMode = CurrentMode;
            _Category = category;
            _CurrentSensor = _Category.CategoryDetail.CategorySensor;
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// Same as the two-argument constructor, plus the ID of the stored measurement to load and
        /// later update.
        /// </summary>
        public frmMeasurementLubeSense(BLShared.UIModes CurrentMode, MeasurementNode category, int MeasurementID)
        {
            _CurrentMode = CurrentMode;
            _Category = category;
            _CurrentSensor = _Category.CategoryDetail.CategorySensor;
            _MeasurementID = MeasurementID;
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }   
        #endregion

        /// <summary>
        /// Lets code outside the form see whether it closed after a successful save (Completted) or
        /// with changes still pending.
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get
            {
                return (_CurrentStatus);
            }
        }

        #region Methods
        /// <summary>
        /// Gets the caption for the measurement window
        /// </summary>
        /// <returns>The caption of the measurement window</returns>
        private string GetFormText()
        {
            // The caption is a mode prefix (String1 for new, String2 for edit, empty otherwise)
            // followed by a suffix for the sensor group; groups without a case add nothing.
            // Example: EditEntry with Ultrasound_Basic gives String2 followed by String3.
            string formText = string.Empty;
            switch (_CurrentMode)
            {
                case BLShared.UIModes.NewEntry:
                    formText = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;
                case BLShared.UIModes.EditEntry:
                    formText = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;
                default:
                    formText = "";
                    break;
            }
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    formText += _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    formText += _ResManager.GetString("String4", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    formText += _ResManager.GetString("String5", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    formText += _ResManager.GetString("String6", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    formText += _ResManager.GetString("String7", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    formText += _ResManager.GetString("String8", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    formText += _ResManager.GetString("String9", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    formText += _ResManager.GetString("String24", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    formText += _ResManager.GetString("String25", BLShared.CurrentUICulture);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    formText += _ResManager.GetString("String26", BLShared.CurrentUICulture);
                    break;
            }
            return (formText);
        }

        /// <summary>
        /// The designer makes txtVal1 to txtVal4 and both grease editors read-only. This opens the
        /// three measured values and the shot count for typing. txtVal4, computed in
        /// NumericText_ValueChanged, and the grease quantity, derived when loading, stay read-only.
        /// The wave file and RPM group is disabled.
        /// </summary>
        private void UltrasoundBasicForm()
        {
            txtVal1.ReadOnly = false;
            txtVal2.ReadOnly = false;
            txtVal3.ReadOnly = false;
            txtVal4.ReadOnly = true;
            txtNbGreaseShot.ReadOnly = false;
            txtGreaseQty.ReadOnly = true;
            ugExtended.Enabled = false;
        }
        /// <summary>
        /// Only Ultrasound_Basic changes the layout; other groups keep the designer's read-only
        /// defaults.
        /// </summary>
        private void ArrangeForm()
        {           
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    UltrasoundBasicForm();
                    break;
            }
            
        }

        private void LoadUltrasoundBasic(BasicMeasurement CurrentMeasurement)
        {
            // Each assignment fires the editor's ValueChanged handler, which marks the form
            // modified; the Load handler resets the status afterwards.
            dtpMeasureDate.Value = CurrentMeasurement.MeasuredDateTime;
            _IsManual = CurrentMeasurement.IsManuallyEntered;
            txtVal1.Value = CurrentMeasurement.MeasuredPrimeValue;  
            txtVal2.Value = CurrentMeasurement.MeasuredPeakValue;
            txtVal3.Value = CurrentMeasurement.RealPeakValue;
            txtVal4.Value = CurrentMeasurement.CrestFactor;
           
            txtNbGreaseShot.Value = CurrentMeasurement.NbGreaseShot;
            // The grease quantity is the number of shots times the gun's amount per half stroke.
            // Example: 3 shots at 2.5 per half stroke gives 7.5. When the stored reading has no
            // grease gun the quantity is left empty.
            if (CurrentMeasurement.GreaseGun != null)
                txtGreaseQty.Value = CurrentMeasurement.NbGreaseShot * Convert.ToDouble(GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(CurrentMeasurement.GreaseGun.GreaseGunID)).AmountOfGreaseHalfStroke);
            txtSensitivity.Value = CurrentMeasurement.Sensitivity;

            // The raw stored frequency goes into Tag, while the editor shows a display value from
            // FilterBusinessLogic. CreateUltrasoundBasic reads the Tag, so an unchanged reading
            // saves back the same number. A reading without a frequency leaves Tag null and the
            // field empty.
            txtFilterFreq.Tag = CurrentMeasurement.LPFilterFrequency;
            if(CurrentMeasurement.LPFilterFrequency.HasValue)
            {
                txtFilterFreq.Value = FilterBusinessLogic.GetFilterDisplayValue(CurrentMeasurement.LPFilterFrequency.Value);
            }

            if (CurrentMeasurement.ResonantFrequency.HasValue)            
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
            else
            {
                txtMixerFreq.Value = CurrentMeasurement.ResonantFrequency;
            }
           
            txtSenSerial.Value = CurrentMeasurement.SensorSerial;
            txtInstSerial.Value = CurrentMeasurement.InstrumentSerial;

            // A MinValue date means no calibration date was stored, so the editor is left at its
            // empty designer value.
            if (CurrentMeasurement.SensorLCDateTime != DateTime.MinValue)
                dtpSenCal.Value = CurrentMeasurement.SensorLCDateTime;

            if (CurrentMeasurement.InstrumentLCDateTime != DateTime.MinValue)
                dtpInsCal.Value = CurrentMeasurement.InstrumentLCDateTime;
            // Replaces the operator set in Load, so an edited reading keeps its own operator.
            _CurrentOperator = CurrentMeasurement.Operator;
        }

        /// <summary>
        /// Fetches the stored reading by _MeasurementID and casts it to BasicMeasurement with as.
        /// </summary>
        private void LoadMeasurement()
        {
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    LoadUltrasoundBasic(_MeasurementManager.RetrieveMeasurement(Convert.ToInt32(_MeasurementID)) as BasicMeasurement);
                    break;
            }
            
        }
        #endregion
        
        #region Eventhandler

       /// <summary>
       /// Order matters: the sensor group must be resolved before the manager is built and before
       /// ArrangeForm and LoadMeasurement run, since both switch on it.
       /// </summary>
       private void frmMeasurementLubeSense_Load(object sender, EventArgs e)
        {
            NodeBusinessLogic nodeManager = new NodeBusinessLogic();
             SensorBusinessLogic sensorManager = new SensorBusinessLogic();
            OperatorBusinessLogic operatorManager = new OperatorBusinessLogic();
            _CurrentOperator = operatorManager.RetrieveOperator(1);
            
            txtSensorName.Text = _CurrentSensor.SensorName;
            txtSensorName.Tag = _CurrentSensor.SoftID;           
            // The group supplies the unit shown next to the three measured values and the type
            // stored in _MeasurementType. txtVal4 gets no unit because it is a ratio.
            SensorGroup category = sensorManager.RetrieveSensorGroup(Convert.ToInt32(_CurrentSensor.SensorGroupID));
            lblVal1Unit.Text = category.SensorGroupUnit;
            lblVal2Unit.Text = category.SensorGroupUnit;
            lblVal3Unit.Text = category.SensorGroupUnit;
            lblVal4Unit.Text = "";
            lblGreaseQtyUnit.Text = SensorBusinessLogic.GreaseMeasureUnit();

            _MeasurementType = category.SensorGroupType;
            _MeasurementManager = new MeasurementBusinessLogic(_Category.NodeID.Value, _MeasurementType);

            ArrangeForm();

            // New entries start at the current time, and edit mode overwrites the fields with the
            // stored reading. Other modes keep the designer defaults.
            if (_CurrentMode == BLShared.UIModes.NewEntry )
            {
                dtpMeasureDate.Value = DateTime.Now;
            }
            else if (_CurrentMode == BLShared.UIModes.EditEntry)
            {
                LoadMeasurement();
            }
            // A reading not entered by hand is shown for viewing only. Every input is locked, the
            // white backgrounds are cleared, both wave buttons are disabled, and cmdSave gets the
            // String38 caption.
            if (_IsManual == false)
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
                txtNbGreaseShot.ReadOnly = true;
                txtNbGreaseShot.Appearance.BackColor = Color.Empty;
                txtGreaseQty.ReadOnly = true;
                txtGreaseQty.Appearance.BackColor = Color.Empty;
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

            // Date editors format with the PC culture and the numeric editors with the application
            // culture. Only txtVal1, txtVal2 and txtSensitivity get a provider here.
            dtpMeasureDate.FormatProvider = BLShared.PCCulture;
            dtpSenCal.FormatProvider = BLShared.PCCulture;
            dtpInsCal.FormatProvider = BLShared.PCCulture;
            txtVal1.FormatProvider = BLShared.CurrentCulture;
            txtVal2.FormatProvider = BLShared.CurrentCulture;
            txtSensitivity.FormatProvider = BLShared.CurrentCulture;

            this.Text = GetFormText();
            // Filling the editors above fired their ValueChanged handlers and set
            // ModifyInProgress. Resetting the status here keeps an untouched form from prompting
            // on close.
            _CurrentStatus = BLShared.UIStatus.None;
        }

        #region Save / Update Methods
        /// <summary>
        /// Builds the measurement for the current group and hands it to the manager's save. A group
        /// without a creation case yields null, and the method returns false without saving.
        /// </summary>
        private bool SaveMeasurement()
        {
            MeasurementBase CurrentMeasurement = null;
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    CurrentMeasurement = CreateUltrasoundBasic();
                    break;
                
            }
            if (CurrentMeasurement != null)
            {
                // Overrides the true set in CreateUltrasoundBasic with the form's flag.
                CurrentMeasurement.IsManuallyEntered = _IsManual;
                return (_MeasurementManager.SaveMeasurement(CurrentMeasurement));
            }
            return (false);
        }

        /// <summary>
        /// Works like SaveMeasurement, but stamps the stored measurement ID and the node ID so the
        /// manager updates the existing record.
        /// </summary>
        private bool UpdateMeasurement()
        {
            MeasurementBase CurrentMeasurement = null;
            switch (_MeasurementType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    CurrentMeasurement = CreateUltrasoundBasic();
                    break;
                
            }
            if (CurrentMeasurement != null)
            {
                CurrentMeasurement.MeasurementID = _MeasurementID;
                CurrentMeasurement.CategoryID = _Category.NodeID;
                CurrentMeasurement.IsManuallyEntered = _IsManual;
                return (_MeasurementManager.UpdateMeasurement(CurrentMeasurement));
            }
            return (false);
        }

        #endregion

        /// <summary>
        /// NewEntry saves and any other mode updates. The status is set to Completted before Close
        /// so the FormClosing handler does not ask about unsaved changes. When the save returns
        /// false, the form stays open with its status unchanged. Any exception is rethrown as
        /// GARRALIAException carrying only the original message.
        /// </summary>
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
                    // Runs after Close and only on success, so the node's views are reloaded with
                    // the new or changed reading.
                    MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(_Category.NodeID));
                }
                
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmMeasurementLubeSense", "SaveMeasuerement()");
            }
        }

        /// <summary>
        /// With no pending edits the button just closes; with pending edits it saves through
        /// SaveChanges.
        /// </summary>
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
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmMeasurementLubeSense", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        #region Measurement Creation Methods

        /// <summary>
        /// Copies the editors into a new BasicMeasurement, skipping each empty editor so that its
        /// property keeps the type's default. Grease and grease gun are looked up from the node's
        /// category detail, each only when its ID is set.
        /// </summary>
        private MeasurementBase CreateUltrasoundBasic()
        {
            BasicMeasurement CurrentMeasurement = new BasicMeasurement();

            CurrentMeasurement.CategoryID = _Category.NodeID;
            CurrentMeasurement.IsManuallyEntered = true;
            CurrentMeasurement.Sensor = _CurrentSensor;

            // The editor value is converted through its string form back to a DateTime.
            CurrentMeasurement.MeasuredDateTime = Convert.ToDateTime(dtpMeasureDate.Value.ToString());
            if(_Category.CategoryDetail.GreaseId.HasValue)
                CurrentMeasurement.Grease = GreaseBusinessLogic.FindGrease(_Category.CategoryDetail.GreaseId.Value);

                if (_Category.CategoryDetail.GreaseGunId.HasValue)
                    CurrentMeasurement.GreaseGun = GreaseGunBusinessLogic.FindGreaseGun(_Category.CategoryDetail.GreaseGunId.Value);


            if (txtVal1.Value != null)
                CurrentMeasurement.MeasuredPrimeValue = Convert.ToDouble(txtVal1.Value.ToString());
            if (txtVal2.Value != null)
                CurrentMeasurement.MeasuredPeakValue = Convert.ToDouble(txtVal2.Value.ToString());
            if (txtVal3.Value != null)
                CurrentMeasurement.RealPeakValue = Convert.ToDouble(txtVal3.Value.ToString());
            if (txtNbGreaseShot.Value != null)
                CurrentMeasurement.NbGreaseShot = Convert.ToDouble(txtNbGreaseShot.Value.ToString());
            if (txtSensitivity.Value != null)
                CurrentMeasurement.Sensitivity = Convert.ToDouble(txtSensitivity.Value.ToString());
            // Reads the raw frequency that LoadUltrasoundBasic stored in Tag, not the displayed
            // text. For a new entry Tag is null and the frequency is left unset.
            if(txtFilterFreq.Tag != null)
                CurrentMeasurement.LPFilterFrequency = Convert.ToInt32(txtFilterFreq.Tag.ToString());
            if (txtMixerFreq.Value != null)
                CurrentMeasurement.ResonantFrequency = Convert.ToInt32(txtMixerFreq.Value.ToString());

            // Only a sensor whose SoftID equals this literal gets MixerFrequency 2; every other
            // sensor gets 1.
            if (_CurrentSensor.SoftID == "0x020B")
                CurrentMeasurement.MixerFrequency = 2;
            else
                CurrentMeasurement.MixerFrequency = 1;

            if (txtSenSerial.Value != null)
                CurrentMeasurement.SensorSerial = Convert.ToInt32(txtSenSerial.Value.ToString());
            if (txtInstSerial.Value != null)
                CurrentMeasurement.InstrumentSerial = Convert.ToInt32(txtInstSerial.Value.ToString());
            if (dtpSenCal.Value != null)
                CurrentMeasurement.SensorLCDateTime = Convert.ToDateTime(dtpSenCal.Value.ToString());
            if (dtpInsCal.Value != null)
                CurrentMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dtpInsCal.Value.ToString());
            // The operator set in Load, or the stored reading's operator in edit mode.
            CurrentMeasurement.Operator = _CurrentOperator;

            return (CurrentMeasurement);
        }


        #endregion

        /// <summary>
        /// Shared by the numeric editors. For Ultrasound_Basic, a change to txtVal1 or txtVal3
        /// recomputes txtVal4. Any other editor, and every editor in other groups, only has an
        /// empty string turned into null. The form is always marked modified at the end, even when
        /// the change came from code.
        /// </summary>
        private void NumericText_ValueChanged(object sender, EventArgs e)
        {
            UltraNumericEditor currentText = (UltraNumericEditor)sender;
            if (currentText != null)
            {
                switch (_MeasurementType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                        if (currentText.Name == "txtVal1" || currentText.Name == "txtVal3")
                        {
                            // Clearing either input nulls it and sets txtVal4 to 0.
                            if (currentText.Value == null || currentText.Value.ToString() == string.Empty)
                            {
                                currentText.Value = null;
                                txtVal4.Value = 0;
                            }
                            else
                            {
                                if (txtVal1.Value != null && txtVal3.Value != null)
                                {
                                    // Each input x becomes 10^(x/20), rounded to two decimals, and
                                    // txtVal4 is the txtVal3 result over the txtVal1 result,
                                    // rounded again. Example: txtVal1 = 20 gives 10.00 and txtVal3
                                    // = 40 gives 100.00, so txtVal4 = 10.00. A txtVal1 such as
                                    // -100 rounds to 0.00, so txtVal4 is set to 0 instead of
                                    // dividing.
                                    double Val1 = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, (Convert.ToDouble(txtVal1.Value.ToString()) / 20))), 2));
                                    if (Val1 != 0)
                                    {
                                        double Val2 = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, (Convert.ToDouble(txtVal3.Value.ToString()) / 20))), 2));
                                        // Setting txtVal4 fires this handler again for txtVal4,
                                        // which takes the plain empty-to-null branch.
                                        txtVal4.Value = Convert.ToDouble(Math.Round(Convert.ToDecimal((Val2 / Val1)), 2));
                                    }
                                    else
                                        txtVal4.Value = 0;
                                }
                                else
                                    txtVal4.Value = 0;
                            }
                        }
                        else
                        {
                            if (currentText.Value != null)
                            {
                                if (currentText.Value.ToString() == string.Empty)
                                {
                                    currentText.Value = null;
                                }
                            }
                        }
                        break;

                    default:
                        if (currentText.Value != null)
                        {
                            if (currentText.Value.ToString() == string.Empty)
                            {
                                currentText.Value = null;
                            }
                        }
                        break;
                }
            }

            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }




        /// <summary>
        /// The dialog result is not checked; a non-empty FileName counts as a choice. The name is
        /// cleared at the end so a later cancelled dialog does not reuse it.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            fdWaveFile.Multiselect = false;
            fdWaveFile.Filter = @"Wave Files (*.wav)|*.wav|All File Formats (*.*)|*.*";
            fdWaveFile.FilterIndex = 1;
            fdWaveFile.ShowDialog();
            if (fdWaveFile.FileName != string.Empty)
            {
                // The file is tied to the node, and in edit mode also to the measurement ID. A
                // file failing IsValid leaves the current wave file and fields as they were and
                // shows an error.
                WaveFile newWaveFile = new WaveFile(fdWaveFile.FileName, Convert.ToInt32(_Category.NodeID), true);
                if (newWaveFile.IsValid())
                {
                    _CurrentWaveFile = newWaveFile;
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

        /// <summary>
        /// Asks for confirmation, then clears the wave fields and reference and marks the form
        /// modified. With no file attached it does nothing.
        /// </summary>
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

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while an editor has focus. Escape
        /// closes through FormClosing, which may prompt. Enter calls SaveChanges directly, without
        /// the pending-edit check that cmdSave_Click makes.
        /// </summary>
        private void frmMeasurementLubeSense_KeyDown(object sender, KeyEventArgs e)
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
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmMeasurementLubeSense", "frmMeasurementLubeSense_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Wired to the three date editors; any change marks the form modified.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            try
            {
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmMeasurementLubeSense", "ValueChanged(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// With pending edits, answering No cancels the close and keeps the form open, while Yes
        /// closes and drops the changes. After a successful save the status is Completted, so no
        /// prompt appears.
        /// </summary>
        private void frmMeasurementLubeSense_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String16", BLShared.CurrentUICulture), 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmMeasurementLubeSense", "frmMeasurementLubeSense_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        #endregion


    }
}
