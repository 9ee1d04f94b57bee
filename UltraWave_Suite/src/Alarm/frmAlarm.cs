/*
 * Runs a Windows Forms dialog that creates, edits or attaches alarm definitions for sensors. The
 * constructor fixes the mode and which buttons show. Load then fills the sensor grid through
 * LoadSensorList and prepares the ValidOn combos. After that it either loads the level rows for a
 * new alarm, one stored alarm, or the alarm list of a category. Picking a sensor runs
 * ucSensorList_ValueChanged, which rebuilds the trigger list and calls LoadUnit for the unit
 * labels; DisplayAlarm and the three Load*ModeAlarm methods convert stored values into the units
 * shown. SaveAlarm builds an Alarm through the three Add*ModeAlarm methods and hands it to
 * AlarmBusinessLogic, while AttachAlarm links an existing alarm to one or more categories. Several
 * methods share the fields _CurrentStatus, _AlarmID and _RelodSensors, and most methods rewrap any
 * exception as GARRALIAException, naming the class and the method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Views.Alarm;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Login;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Views.Sensor;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Alarm
{
	/// <summary>
	/// Dialog for creating, editing and attaching alarm definitions. The mode is fixed by the
	/// constructor and decides which buttons show and what Load fills in; CurrentStatus tells the
	/// caller how the dialog ended.
	/// </summary>
	public class frmAlarm : System.Windows.Forms.Form
	{
		#region "Variable Declaration"
		/// <summary>
		/// Set once by the constructor that ran. Load, KeyDown, FormClosing, DisplayAlarm and
		/// SaveAlarm read it to pick what to load, what Return does, whether to confirm on close,
		/// whether inputs are locked and which save call is used.
		/// </summary>
		private AlarmBusinessLogic.AlarmUIModes _CurrentMode;
		/// <summary>
		/// Starts as None. Edit handlers move it to ModifyInProgress, and a successful save or
		/// attach moves it to Completted. ErrorOccured is set when a multiple attach fails after
		/// AttachWithNew. The caller reads it through CurrentStatus once the dialog has closed.
		/// </summary>
		private BLShared.UIStatus _CurrentStatus;
		/// <summary>
		/// Null for a new alarm until SaveAndRetrieveAlarm returns one. The edit constructor sets
		/// it, and DisplayAlarm updates it for each alarm shown. Convert.ToInt32 turns a null into
		/// 0 wherever it is read as an int.
		/// </summary>
		private int? _AlarmID;
		/// <summary>
		/// Holds the category used to read alarms in attach mode, to find the sensor for
		/// AttachWithNew and to attach a single alarm. It is null for the parameterless and
		/// mode-only constructors, and Convert.ToInt32 then yields 0.
		/// </summary>
		private int? _CategoryID;
		/// <summary>
		/// Index into _AlarmList for the attach browser; null until LoadExistingAlarms finds at
		/// least one alarm.
		/// </summary>
		private int? _CurrentAlarmPossition;

		/// <summary>
		/// Holds the form's own localized resources. LoadUnit reads the base label texts from here,
		/// so the units it appends never pile up on an already changed label.
		/// </summary>
		private ResourceManager _ResForm = new ResourceManager("UltraWave_Suite.Alarm.frmAlarm", Assembly.GetExecutingAssembly());
		/// <summary>
		/// Holds the shared alarm strings: window titles, confirmation and error messages, the
		/// level names that RetrieveAlarmLevels returns as keys, and the trigger captions.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", Assembly.GetExecutingAssembly());

		/// <summary>
		/// A single business-logic instance is kept for the life of the form and is used for
		/// levels, alarms, references, attaching and the IsAttached check.
		/// </summary>
		private AlarmBusinessLogic _AlarmManager = new AlarmBusinessLogic();
		/// <summary>
		/// Used by LoadSensorList and SaveAlarm. cmdSelectRefVal_Click declares a local variable of
		/// the same name, which hides this field inside that method.
		/// </summary>
		private SensorBusinessLogic _SensorManager = new SensorBusinessLogic();

		/// <summary>
		/// Starts empty and is replaced, not appended to, by LoadExistingAlarms. cmdPrevious_Click
		/// and cmdNext_Click index into it through _CurrentAlarmPossition.
		/// </summary>
		private List<Alarm> _AlarmList = new List<Alarm>();

		/// <summary>
		/// Set only by the string-array constructor; used by AttachMultiple.
		/// </summary>
		private string[] _CategoryIDs;
		/// <summary>
		/// True only from the string-array constructor. AttachAlarm uses it to choose between
		/// AttachMultiple and AttachSingle, while SaveAlarm in AttachWithNew calls AttachMultiple
		/// directly.
		/// </summary>
		private bool _AttachMultiple;
		/// <summary>
		/// True while LoadSensorList rebinds the grid, to mute ucSensorList_ValueChanged.
		/// </summary>
		private bool _RelodSensors;
		#endregion

		//============================================================================================================================================================================
		#region "Initializing Variables"
		public frmAlarm()
		{
			// Any failure here, including inside InitializeComponent, is rethrown as
			// GARRALIAException carrying this constructor's signature.
			try
			{
				// The parameterless form defaults to NewAlarm and leaves the button visibility at
				// the designer settings instead of setting it as the other constructors do.
				_CurrentMode = AlarmBusinessLogic.AlarmUIModes.NewAlarm;
				_CurrentStatus = BLShared.UIStatus.None;
				InitializeComponent();

                // The extended-sensor switch shows only when the lite licence flag is set.
                // frmAlarm_Load hides it again before the form appears.
                this.optExtended.Visible = false;

                if (LicenseLogic.p_UASLiteLicense == true)
                {
                    this.optExtended.Visible = true;
                }
            }
			catch(Exception ex)
			{
                // Only the message of the caught exception is passed on, together with the class
                // name and this constructor's signature as context.
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm()");
            }
		}

		/// <summary>
		/// Mode-only constructor; in attach modes it shows Attach and paging buttons but sets no
		/// category, so Load then reads alarms for category 0.
		/// </summary>
		public frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode)
		{
			try
			{
				// The mode is stored before InitializeComponent, so each later handler and Load
				// sees the final mode.
				_CurrentMode = CurrentMode;
				_CurrentStatus = BLShared.UIStatus.None;
				InitializeComponent();

                this.optExtended.Visible = false;

                if (LicenseLogic.p_UASLiteLicense == true)
                {
                    this.optExtended.Visible = true;
                }

                // Uses the non-short-circuit | on two booleans. Both comparisons are evaluated,
                // and the result is the same as with ||.
                if ((_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm) | (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm))
				{
					cmdSave.Visible = true;
					cmdAttach.Visible = false;
					cmdPrevious.Visible = false;
					cmdNext.Visible = false;
				}
				else
				{
					// Every other mode, including AttachWithNew, gets Attach and the paging
					// buttons here while Save is hidden.
					cmdAttach.Visible = true;
					cmdSave.Visible = false;
					cmdPrevious.Visible = true;
					cmdNext.Visible = true;
				}
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode)");
            }
		}

		/// <summary>
		/// Relevant at Attach Mode only
		/// </summary>
		/// <param name="CategoryID"></param>
		public frmAlarm(int CategoryID)
		{
			try
			{
				// This constructor always means attach mode for one category, so the mode is not
				// taken from the caller.
				_CurrentMode = AlarmBusinessLogic.AlarmUIModes.AttachAlarm;
				_CurrentStatus = BLShared.UIStatus.None;

				// Only the single ID is kept, and _CategoryIDs stays null, so AttachAlarm later
				// goes through AttachSingle.
				_CategoryID = CategoryID;
                _AttachMultiple = false;

                InitializeComponent();

                this.optExtended.Visible = false;

                if (LicenseLogic.p_UASLiteLicense == true)
                {
                    this.optExtended.Visible = true;
                }

                cmdAttach.Visible = true;
				cmdSave.Visible = false;
				cmdPrevious.Visible = true;
				cmdNext.Visible = true;
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm(int CategoryID)");
            }
		}

		/// <summary>
		/// Relevant at attach mode only
		/// </summary>
		/// <param name="CategoryIDs"></param>
		/// <param name="CurrentMode"></param>
		public frmAlarm(string[] CategoryIDs, AlarmBusinessLogic.AlarmUIModes CurrentMode)
		{
			try
			{
				_CurrentMode = CurrentMode;
				_CurrentStatus = BLShared.UIStatus.None;

				_CategoryIDs = CategoryIDs;
				// The first entry also becomes _CategoryID, which DisplaySensor and
				// LoadExistingAlarms read. For example, {"12", "15"} gives _CategoryID 12. An
				// empty array or non-numeric text throws, and the catch wraps it.
				_CategoryID = System.Convert.ToInt32(CategoryIDs[0]);
                _AttachMultiple = true;

                InitializeComponent();

                this.optExtended.Visible = false;

                if (LicenseLogic.p_UASLiteLicense == true)
                {
                    this.optExtended.Visible = true;
                }

                // AttachAlarm mode shows Attach and paging. Any other mode passed here, such as
                // AttachWithNew, shows Save so the new alarm can be stored first.
                if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
				{
					cmdAttach.Visible = true;
					cmdSave.Visible = false;
					cmdPrevious.Visible = true;
					cmdNext.Visible = true;
				}
				else
				{
					cmdAttach.Visible=false;
					cmdSave.Visible=true;
					cmdPrevious.Visible=false;
					cmdNext.Visible=false;
				}
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm(string[] CategoryIDs, AlarmBusinessLogic.AlarmUIModes CurrentMode)");
            }
		}

		/// <summary>
		/// Relevant only edit mode
		/// </summary>
		/// <param name="CurrentMode"></param>
		/// <param name="AlarmID"></param>
		public frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode, int AlarmID)
		{
			try
			{
				_CurrentMode = CurrentMode;
				_CurrentStatus = BLShared.UIStatus.None;

				// Stored for LoadExistingAlarm, which runs from Load in EditAlarm mode and
				// retrieves the alarm by this ID.
				_AlarmID = AlarmID;
                InitializeComponent();
                this.optExtended.Visible = false;
                if (LicenseLogic.p_UASLiteLicense == true)
                {
                    this.optExtended.Visible = true;
                }
                if ((_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm) | (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm))
				{
					cmdSave.Visible=true;
					cmdAttach.Visible=false;
					cmdPrevious.Visible=false;
					cmdNext.Visible=false;
				}
				else
				{
					// In non-editing modes only Attach and Save are switched, so Previous and Next
					// keep their designer visibility.
					cmdAttach.Visible=true;
					cmdSave.Visible=false;
				}
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm(AlarmBusinessLogic.AlarmUIModes CurrentMode, int AlarmID)");
            }
		}

		/// <summary>
		/// Maps the mode to a title resource key. The default case covers any mode not listed, so
		/// the title is never left unset.
		/// </summary>
		private string GetFormText()
		{
			try
			{
				string _Text = string.Empty;

				switch (_CurrentMode)
				{
					case AlarmBusinessLogic.AlarmUIModes.NewAlarm:
						_Text = _ResManager.GetString("z_txtnewalarm", BLShared.CurrentUICulture);
						break;
					case AlarmBusinessLogic.AlarmUIModes.EditAlarm:
						_Text = _ResManager.GetString("z_txteditalarm", BLShared.CurrentUICulture);
						break;
					case AlarmBusinessLogic.AlarmUIModes.AttachAlarm:
						_Text = _ResManager.GetString("z_txtattachalarm", BLShared.CurrentUICulture);
						break;
					case AlarmBusinessLogic.AlarmUIModes.AttachWithNew:
						_Text = _ResManager.GetString("z_txtcreateandattach", BLShared.CurrentUICulture);
						break;
					default:
						_Text = _ResManager.GetString("z_txtalarm", BLShared.CurrentUICulture);
						break;
				}

				return _Text;			
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","GetFormText()");
            }
		}

		/// <summary>
		/// Read-only for callers, who check it after the dialog closes to learn whether anything
		/// was saved or attached.
		/// </summary>
		public BLShared.UIStatus CurrentStatus
		{
			get
			{
				return _CurrentStatus;
			}
		}

		/// <summary>
		/// Expects at least three levels from RetrieveAlarmLevels and uses the first three in
		/// returned order for rows one to three; fewer throws. Level names are resource keys looked
		/// up in the current UI culture.
		/// </summary>
		private void LoadLevelForNewAlarm()
		{
			try
			{
				List<AlarmLevel> _Levels = _AlarmManager.RetrieveAlarmLevels();

				// The level name is itself a resource key in AlarmStrings. If GetString finds no
				// entry it returns null, and string.Format then throws, which is wrapped below.
				txtLevelOne.Text = string.Format(_ResManager.GetString(_Levels[0].LevelName, BLShared.CurrentUICulture));
				// The level ID is kept as text in Tag. AddAbsoluteModeAlarm parses it back to
				// fetch the level, so this call must have run before any save that uses absolute
				// mode.
				txtLevelOne.Tag = _Levels[0].LevelID.ToString();
				// The colour swatch and icon both come from the level's colour record, so all
				// three rows show whatever colours the level table holds.
				lblColorOne.Appearance.BackColor = _Levels[0].LevelColor.LevelColor;
				picOne.Image = _Levels[0].LevelColor.ColorIcon.SystemImage;

				txtLevelTwo.Text = string.Format(_ResManager.GetString(_Levels[1].LevelName, BLShared.CurrentUICulture));
				txtLevelTwo.Tag = _Levels[1].LevelID.ToString();
				lblColorTwo.Appearance.BackColor = _Levels[1].LevelColor.LevelColor;
				picTwo.Image = _Levels[1].LevelColor.ColorIcon.SystemImage;

				txtLevelThree.Text = string.Format(_ResManager.GetString(_Levels[2].LevelName, BLShared.CurrentUICulture));
				txtLevelThree.Tag = _Levels[2].LevelID.ToString();
				lblColorThree.Appearance.BackColor = _Levels[2].LevelColor.LevelColor;
				picThree.Image = _Levels[2].LevelColor.ColorIcon.SystemImage;			
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadLevelForNewAlarm()");
            }
		}

		/// <summary>
		/// Used for AttachWithNew: the sensor comes from the category and is locked, since the new
		/// alarm must match the points it will be attached to.
		/// </summary>
		private void DisplaySensor()
		{
			try
			{
				// A node manager is created only for this lookup, since the category's sensor is
				// needed nowhere else in the form.
				NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
				// A null _CategoryID converts to 0 here, and RetrieveCategory is then asked for
				// category 0.
				MeasurementNode _Category = _NodeManager.RetrieveCategory(System.Convert.ToInt32(_CategoryID));					
				// Assigning the SoftID raises ucSensorList_ValueChanged, which fills the trigger
				// list and unit labels for the category's sensor.
				ucSensorList.Value = _Category.CategoryDetail.CategorySensor.SoftID;
				// The sensor and the basic/extended switch are both disabled, because switching
				// the set would reload the grid and select another sensor.
				ucSensorList.Enabled = false;

                this.optExtended.Enabled = false;
                this.optBasic.Enabled = false;
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","DisplaySensor()");
            }
		}

		/// <summary>
		/// An unknown ID leaves the form blank rather than failing.
		/// </summary>
		private void LoadExistingAlarm()
		{
			try
			{
				// A null _AlarmID converts to 0, so the edit mode lookup then asks for alarm 0.
				Alarm _Alarm = _AlarmManager.RetrieveAlarm(System.Convert.ToInt32(_AlarmID));

				if (_Alarm != null)
				{
                    // Checking optExtended raises optExtended_CheckedChanged, which reloads the
                    // grid with extended sensors before DisplayAlarm looks up the alarm's SoftID
                    // in it.
                    if (_Alarm.AlarmSensor.IsExtended == true)
                    {
                        this.optExtended.Checked = true;
                    }
                    // All field filling is left to DisplayAlarm, which the attach browser also
                    // uses.
                    DisplayAlarm(_Alarm);
				}
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadExistingAlarm()");
            }
		}

		/// <summary>
		/// Shared by edit mode and the attach browser. It locks every input in AttachAlarm mode
		/// since attaching must not change the alarm; in other modes the sensor is editable only
		/// while the alarm is not attached anywhere, because the thresholds depend on the sensor's
		/// units.
		/// </summary>
		private void DisplayAlarm(Alarm CurrentAlarm)
		{
			try
			{
                // Repeated here because the attach browser reaches DisplayAlarm without passing
                // through LoadExistingAlarm, and the grid must hold extended sensors before the
                // SoftID is assigned.
                if (CurrentAlarm.AlarmSensor.IsExtended == true)
                {
                    this.optExtended.Checked = true;
                }

                // Kept in step with the shown alarm so Attach and Save act on the alarm currently
                // displayed while paging with Previous and Next.
                _AlarmID = System.Convert.ToInt32(CurrentAlarm.AlarmID);

				// Setting the sensor raises ucSensorList_ValueChanged, which resets the trigger
				// list and reference selection; the trigger value and relative settings are
				// therefore applied after this line, not before.
				ucSensorList.Value = CurrentAlarm.AlarmSensor.SoftID;

				// The locks below are applied each time an alarm is shown in attach mode, and no
				// shown code in attach mode lifts them again, so paging keeps everything
				// read-only.
				if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
				{
					ucSensorList.ReadOnly = true;
					txtAlarmName.ReadOnly = true;

                    this.optExtended.Enabled = false;
                    this.optBasic.Enabled = false;

                    // The trigger combo is read-only rather than disabled, so the stored trigger
                    // stays readable.
                    cmbTriggerOn.ReadOnly = true;

					chkAbsolute.Enabled = false;
					chkSafe.Enabled = false;
					chkRelative.Enabled = false;

					txtThresholdOne.ReadOnly = true;
					txtThresholdTwo.ReadOnly = true;
					txtThresholdThree.ReadOnly = true;
					txtLowerLimit.ReadOnly = true;
					txtUpperLimit.ReadOnly = true;

					chkIncludeLowerLimit.Enabled = false;
					chkIncludeUpperLimit.Enabled = false;
					chkGrowingUp.Enabled = false;
					chkGrowingDown.Enabled = false;
					optReferenceValue.Enabled = false;
					optPreviousValue.Enabled = false;

					txtIncreWarning.ReadOnly = true;
					txtIncreDanger.ReadOnly = true;
					txtDecreWarning.ReadOnly = true;
					txtDecreDanger.ReadOnly = true;

					cmdSelectRefVal.Enabled = false;
				}
				else
				{
					// IsAttached is asked for each displayed alarm. An attached alarm keeps its
					// sensor fixed, while a free one can switch sensors.
					ucSensorList.Enabled = !(_AlarmManager.IsAttached(System.Convert.ToInt32(CurrentAlarm.AlarmID)));

                    // The set switch follows the sensor lock, since changing the set reloads the
                    // grid and would change the sensor.
                    this.optExtended.Enabled = ucSensorList.Enabled;
                    this.optBasic.Enabled = ucSensorList.Enabled;

                }			

				// Name and ID are filled after the sensor, so the handlers raised by the sensor
				// change do not overwrite them.
				txtAlarmName.Text = CurrentAlarm.AlarmName;
				txtAlarmName.Tag = CurrentAlarm.AlarmID.ToString();

				// Must follow the sensor assignment, since that rebuilds cmbTriggerOn.Items; the
				// stored field is matched by its integer value.
				cmbTriggerOn.Value = CurrentAlarm.TriggerField.GetHashCode();

				// Refills level names, colours and IDs each time; the Tag IDs set here are what
				// AddAbsoluteModeAlarm reads when saving.
				LoadLevelForNewAlarm();

				// Each of the three modes is optional on a stored alarm, and each branch either
				// fills or resets its own tab.
				if (CurrentAlarm.AbsoluteModeAlarm != null)
				{
					LoadAbsoluteModeAlarm(CurrentAlarm.AbsoluteModeAlarm, CurrentAlarm.AlarmSensor.SensorGroupType, CurrentAlarm.TriggerField);
				}
				else
				{
					// When a mode is absent its controls are reset so nothing is carried over from
					// the alarm shown before it in attach mode.
					txtThresholdOne.Value = 0;
					txtThresholdTwo.Value = 0;
					txtThresholdThree.Value = 0;
					chkAbsolute.Checked = false;
				}

				if (CurrentAlarm.SafeModeAlarm != null)
				{
					LoadSafeModeAlarm(CurrentAlarm.SafeModeAlarm, CurrentAlarm.AlarmSensor.SensorGroupType, CurrentAlarm.TriggerField);
				}
				else
				{
					txtLowerLimit.Value = 0;
					txtUpperLimit.Value = 0;
					chkIncludeLowerLimit.Checked = false;
					chkIncludeUpperLimit.Checked = false;
					chkSafe.Checked = false;
				}

				if (CurrentAlarm.RelativeModeAlarm != null)
				{
					LoadRelativeModeAlarm(CurrentAlarm.RelativeModeAlarm, CurrentAlarm.AlarmSensor.SensorGroupType, CurrentAlarm.TriggerField);
				}
				else
				{
					txtIncreWarning.Value = 0;
					txtIncreDanger.Value = 0;
					txtDecreWarning.Value = 0;
					txtDecreDanger.Value = 0;

					// Defaults for an alarm with no relative mode match the designer defaults:
					// both directions checked and Previous value selected.
					chkGrowingUp.Checked = true;
					chkGrowingDown.Checked = true;
					optPreviousValue.Checked = true;
				}							
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message, "frmAlarm","DisplayAlarm(Alarm CurrentAlarm)");
            }
		}

		/// <summary>
		/// Loads the category's alarms and shows the first; an empty list is handled by the caller
		/// in Load.
		/// </summary>
		private void LoadExistingAlarms()
		{
			try
			{
				// The list is replaced by the category's alarms, with a null category converted to
				// 0.
				_AlarmList = _AlarmManager.RetrieveAlarmsByCategoryID(System.Convert.ToInt32(_CategoryID));

                if (_AlarmList.Count > 0)
				{
					// Paging starts at the first alarm, and DisplayAlarm below sets _AlarmID to it
					// so Attach works without any paging.
					_CurrentAlarmPossition = 0;
					DisplayAlarm(_AlarmList[System.Convert.ToInt32(_CurrentAlarmPossition)]);		
				}
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadExistingAlarms()");
            }
		}

		/// <summary>
		/// Stored thresholds are converted for display with the same group and trigger rules as the
		/// safe and relative modes: temperature for Tempreture sensors and for Humidity_Temperature
		/// with Dry, acceleration or velocity for Accelerometer_Basic by trigger, and the raw value
		/// otherwise. Each level is optional; a missing level leaves the previous contents of that
		/// editor in place.
		/// </summary>
		private void LoadAbsoluteModeAlarm(AbsoluteModeAlarm _AbsoluteMode, SensorBusinessLogic.SensorGroups Group, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
		{
			try
			{
				// Checking raises chkAbsolute_CheckedChanged, which enables the group box and
				// hides the grey placeholder labels.
				chkAbsolute.Checked = true;

				// Alert fills row one, Warning row two and Danger row three. This order must match
				// the order in which LoadLevelForNewAlarm fills the level names.
				if (_AbsoluteMode.AbsoluteAlertLevel != null)
				{
					if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
					{
						// ThresholdValue is nullable; .Value throws for a level row with no
						// threshold, which the catch below wraps in GARRALIAException.
						txtThresholdOne.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
                    }
					else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						txtThresholdOne.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
					}
					else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						txtThresholdOne.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
					}
					else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
					{
						txtThresholdOne.Value = MeasurementBusinessLogic.ConvertVelocityValue(_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue.Value, false);
					}
					else
					{
						// Raw branch assigns the nullable value directly, so a null threshold
						// clears the editor instead of throwing as in the converted branches.
						txtThresholdOne.Value = (_AbsoluteMode.AbsoluteAlertLevel.ThresholdValue);
					}

					// Here Tag holds the stored level row ID as an object. The level-name Tags set
					// by LoadLevelForNewAlarm hold text instead.
					txtThresholdOne.Tag = _AbsoluteMode.AbsoluteAlertLevel.AbsoluteLevelID;
					// The combo items were added with the enum's hash code as the data value,
					// which for an enum is its underlying integer, so the stored ValidOn selects
					// the matching item.
					cmbValidOne.Value = _AbsoluteMode.AbsoluteAlertLevel.ValidOn.GetHashCode();
				}
				
				// The warning level goes to row two, using the same conversion choice as row one.
				if (_AbsoluteMode.AbsoluteWarningLevel != null)
				{
					if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
					{
						txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
					}
					else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
					}
					else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
					}
					else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
					{
						txtThresholdTwo.Value = MeasurementBusinessLogic.ConvertVelocityValue(_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue.Value, false);
					}
					else
					{
						txtThresholdTwo.Value = (_AbsoluteMode.AbsoluteWarningLevel.ThresholdValue);
					}

					txtThresholdTwo.Tag = _AbsoluteMode.AbsoluteWarningLevel.AbsoluteLevelID;
					cmbValidTwo.Value = _AbsoluteMode.AbsoluteWarningLevel.ValidOn.GetHashCode();					
				}
				
				// The danger level goes to row three, using the same conversion choice as row one.
				if (_AbsoluteMode.AbsoluteDangerLevel != null)
				{
					if (Group == SensorBusinessLogic.SensorGroups.Tempreture) 
					{
						txtThresholdThree.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
					}
					else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						txtThresholdThree.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
					}
					else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						txtThresholdThree.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
					}
					else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
					{
						txtThresholdThree.Value = MeasurementBusinessLogic.ConvertVelocityValue(_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue.Value, false);
					}
					else
					{
						txtThresholdThree.Value = (_AbsoluteMode.AbsoluteDangerLevel.ThresholdValue);
					}

					txtThresholdThree.Tag = _AbsoluteMode.AbsoluteDangerLevel.AbsoluteLevelID;
					cmbValidThree.Value = _AbsoluteMode.AbsoluteDangerLevel.ValidOn.GetHashCode();				
				}			
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadAbsoluteModeAlarm(AbsoluteModeAlarm _AbsoluteMode)");
            }
		}

		/// <summary>
		/// Upper and lower limits are converted with the same group and trigger rules as
		/// LoadAbsoluteModeAlarm. Both limits must have values; a null limit throws through .Value.
		/// </summary>
		private void LoadSafeModeAlarm(SafeModeAlarm _SafeMode, SensorBusinessLogic.SensorGroups Group, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
		{
			try
			{
				MeasurementBusinessLogic _MeasurementLogic = new MeasurementBusinessLogic();
				chkSafe.Checked = true;
				// The ID is kept in Tag as text, but AddSafeModeAlarm builds a new SafeModeAlarm
				// without reading it.
				chkSafe.Tag = _SafeMode.SafeModeID.ToString();

				// The stored limits pass through the same four-way group and trigger choice that
				// the threshold rows use.
				if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
				{
					txtLowerLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.LowerLimit.Value, false);
					txtUpperLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.UpperLimit.Value, false);
				}
				else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
				{
					txtLowerLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.LowerLimit.Value, false);
					txtUpperLimit.Value = MeasurementBusinessLogic.ConvertTemperatureValue(_SafeMode.UpperLimit.Value, false);
				}
				else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
				{
					txtLowerLimit.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_SafeMode.LowerLimit.Value, false);
					txtUpperLimit.Value = MeasurementBusinessLogic.ConvertAccelerationValue(_SafeMode.UpperLimit.Value, false);
				}
				else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
				{
					txtLowerLimit.Value = MeasurementBusinessLogic.ConvertVelocityValue(_SafeMode.LowerLimit.Value, false);
					txtUpperLimit.Value = MeasurementBusinessLogic.ConvertVelocityValue(_SafeMode.UpperLimit.Value, false);
				}
				else
				{
					// For groups with no conversion, both limits are shown exactly as stored.
					txtLowerLimit.Value = _SafeMode.LowerLimit.Value;
					txtUpperLimit.Value = _SafeMode.UpperLimit.Value;
				}

				// The inclusion flags are copied as stored, and AddSafeModeAlarm reads them back
				// unchanged.
				chkIncludeLowerLimit.Checked = _SafeMode.IncludeLowerLimit;
				chkIncludeUpperLimit.Checked = _SafeMode.IncludeUpperLimit;
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadSafeModeAlarm(SafeModeAlarm _SafeMode)");
            }
		}

		/// <summary>
		/// Fills the relative tab from a stored alarm. Warning and danger differences are converted
		/// with the percentage helpers rather than the value helpers, rounded to two decimals. A
		/// ReferenceValue mode with no stored reference falls back to showing Previous value.
		/// </summary>
		private void LoadRelativeModeAlarm(RelativeModeAlarm _RelativeMode, SensorBusinessLogic.SensorGroups Group, AlarmBusinessLogic.FieldsOnTrigger TriggerField)
		{
			try
			{
				MeasurementBusinessLogic _MeasurementLogic = new MeasurementBusinessLogic();
				chkRelative.Checked = true;
				// The relative mode ID is kept as text in the check box Tag.
				chkRelative.Tag = _RelativeMode.RelativeModeID.ToString();

				// A stored mode that is none of the three checked here leaves the radio buttons as
				// they were.
				if (_RelativeMode.Mode == AlarmBusinessLogic.RelativeModes.ReferenceValue)
				{
					if (_RelativeMode.Reference != null)
					{
						// Checking this option raises optReferenceValue_CheckedChanged, which
						// enables the reference picker button.
						optReferenceValue.Checked = true;

						if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
						{
							txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(_RelativeMode.Reference.ReferenceValue.Value, false),2).ToString();
						}
						else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
						{
							txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(_RelativeMode.Reference.ReferenceValue.Value, false), 2).ToString();
						}
						else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
						{
							txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(_RelativeMode.Reference.ReferenceValue.Value, false), 2).ToString();
						}
						else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
						{
							txtReferenceValue.Text = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(_RelativeMode.Reference.ReferenceValue.Value,false),2).ToString();
						}
                        else if (Group == default(SensorBusinessLogic.SensorGroups))
                        {
                            txtReferenceValue.Text = Math.Round(_RelativeMode.Reference.ReferenceValue.Value,2).ToString();
                        }
                        else
						{
							// Any other group shows the reference unrounded, formatted by the
							// nullable's ToString.
							txtReferenceValue.Text = _RelativeMode.Reference.ReferenceValue.ToString();
						}

						// The reference ID is kept as text. AddRelativeModeAlarm parses it with
						// Convert.ToInt32 to fetch the reference again when saving.
						txtReferenceValue.Tag = _RelativeMode.Reference.ReferenceID.ToString();								
					}
					else
					{
						// A ReferenceValue mode whose reference record is missing is shown as
						// Previous value, matching the fallback AddRelativeModeAlarm applies on
						// save.
						optPreviousValue.Checked = true;							
					}
				}
				else if (_RelativeMode.Mode == AlarmBusinessLogic.RelativeModes.PreviousValue)
				{
					optPreviousValue.Checked = true;
				}
				else if (_RelativeMode.Mode == AlarmBusinessLogic.RelativeModes.StartingValue)
				{
					optStartingValue.Checked = true;
				}

				// Both directions start unchecked so that only levels actually stored turn them
				// back on; the default form has both checked.
				chkGrowingUp.Checked = false;
				chkGrowingDown.Checked = false;

				// At most one level per direction is expected; if several share a type, the last
				// one wins for both the check box Tag and the values.
				for(int _Index = 0; _Index < _RelativeMode.RelativeLevels.Count; _Index++)
				{
					if (_RelativeMode.RelativeLevels[_Index].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
					{
						chkGrowingUp.Checked = true;
						// The level ID is kept as text in the direction's check box Tag.
						chkGrowingUp.Tag = _RelativeMode.RelativeLevels[_Index].RelativeLevelID.ToString();

						if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
								// Only the temperature branches use the percentage helper. The
								// acceleration and velocity branches below use the value
								// converters on the same differences, and both paths round to two
								// decimals.
								txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
								txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
								txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
								txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
								// Acceleration differences use the value converter, rounded to two
								// decimals.
								txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
								txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
								// Velocity differences use the value converter, rounded to two
								// decimals.
								txtIncreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false),2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
								txtIncreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else
						{
							// Raw branch assigns nullable differences directly, so a missing
							// difference clears the editor, whereas the converted branches leave
							// the previous value.
							txtIncreWarning.Value = _RelativeMode.RelativeLevels[_Index].WarningDifference;
							txtIncreDanger.Value = _RelativeMode.RelativeLevels[_Index].DangerDifference;
						}
					}
					else if (_RelativeMode.RelativeLevels[_Index].LevelType == AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
					{
						chkGrowingDown.Checked = true;
						chkGrowingDown.Tag = _RelativeMode.RelativeLevels[_Index].RelativeLevelID.ToString();

						if (Group == SensorBusinessLogic.SensorGroups.Tempreture)
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
                                // The same temperature percentage conversion as the increase
                                // branch, applied to the decrease editors.
                                txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
                                txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else if (Group == SensorBusinessLogic.SensorGroups.Humidity_Temperature && TriggerField == AlarmBusinessLogic.FieldsOnTrigger.Dry)
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
                                txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
                                txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertTemperaturePercentage(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || TriggerField == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
								txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
								txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else if ((Group == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && (TriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed))
						{
							if (_RelativeMode.RelativeLevels[_Index].WarningDifference != null)
							{
								txtDecreWarning.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].WarningDifference), false), 2);
							}

							if (_RelativeMode.RelativeLevels[_Index].DangerDifference != null)
							{
								txtDecreDanger.Value = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(_RelativeMode.RelativeLevels[_Index].DangerDifference), false), 2);
							}
						}
						else
						{
							txtDecreWarning.Value = _RelativeMode.RelativeLevels[_Index].WarningDifference;
							txtDecreDanger.Value = _RelativeMode.RelativeLevels[_Index].DangerDifference;
						}
					}
				}
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadRelativeModeAlarm(RelativeModeAlarm _RelativeMode)");
            }
		}

		/// <summary>
		/// Unlike most methods here it has no try/catch, so failures reach the caller's handler,
		/// which wraps them under the caller's own method name.
		/// </summary>
		private void LoadSensorList(Boolean IsExtended)
		{
            // Raised while the grid is rebound so that ucSensorList_ValueChanged returns early;
            // rebinding the data source fires ValueChanged, and without this flag the trigger
            // list, units and modify status would be rebuilt for each transient value. It must be
            // cleared again at the end of this method, or sensor changes by the user would be
            // ignored afterwards.
            _RelodSensors = true;

			List<SensorView> _CurrentSensors = new List<SensorView>();
			// The owned SoftID list depends on the logged-in user, and UserID.Value throws if no
			// user ID is set.
			LoginUserManager _LoginManager = new LoginUserManager();
			List<string> _UserOwnedSoftIDs = new List<string>();

			// The set switch decides both the sensor views and which owned list is used, so the
			// ownership checks below always compare against the same set.
			if (IsExtended == true)
			{
				_CurrentSensors = _SensorManager.RetrieveExtendedSensorViews();
				_UserOwnedSoftIDs = _LoginManager.UserOwnedExtendedSensorSoftIDs(BLShared.CurrentUser.UserID.Value);
			}
			else
			{
				_CurrentSensors = _SensorManager.RetrieveBasicSensorViews();
				_UserOwnedSoftIDs = _LoginManager.UserOwnedBasicSensorSoftIDs(BLShared.CurrentUser.UserID.Value);
			}

			// Only temperature rows are rewritten, and since the views are what the grid binds to,
			// the SensorGroupUnit column shows the configured unit.
			for(int index = 0; index < _CurrentSensors.Count; index++)
			{
				if (_CurrentSensors[index].SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
				{
					// Temperature sensors take their unit from the current measure-unit setting
					// rather than the stored group unit, so LoadUnit and the threshold labels show
					// the same unit the conversions below display values in.
					_CurrentSensors[index].SensorGroupUnit = SensorBusinessLogic.TemperatureMeasureUnit();
				}
			}

			// ucSensorList.Value becomes the SoftID string, which SaveAlarm, DisplaySensor and the
			// reference lookups rely on, while the drop-down shows the sensor name.
			ucSensorList.ValueMember = "SoftID";
			ucSensorList.DisplayMember = "SensorName";
			// Binding fires ValueChanged while _RelodSensors is still true, so the handler does
			// nothing during the rebind.
			ucSensorList.DataSource = _CurrentSensors;

            // Layout is suspended while rows are disabled, moved and hidden, and it resumes once
            // all three passes are done.
            this.ucSensorList.SuspendLayout();

            // Ownership filtering applies only when the user has some owned SoftIDs recorded; a
            // user with none sees every sensor enabled and in data source order.
            if (_LoginManager.IsUserOwnedSoftIDsExists(BLShared.CurrentUser.UserID.Value))
			{
				// Rows the user does not own are disabled rather than removed, so they still count
				// in Rows and keep their place for the reorder below.
				for (int index = 0; index < ucSensorList.Rows.Count; index++)
				{
					// A row with this SoftID is enabled by ownership of a different SoftID rather
					// than its own, so it stays usable when the user owns "0x0C01" even if
					// "0x0C02" is not in the owned list.
					if (ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0C02")
					{
						if (!(_UserOwnedSoftIDs.Contains("0x0C01")))
						{
							ucSensorList.Rows[index].Activation = Activation.Disabled;
						}
					}
					else if (!(_UserOwnedSoftIDs.Contains(ucSensorList.Rows[index].Cells["SoftID"].Value.ToString())))
					{
						ucSensorList.Rows[index].Activation = Activation.Disabled;
					}
				}

				// Moves each owned sensor to the position of its index in the owned list, so owned
				// sensors appear first and in the order the login manager returns them. Example:
				// owned list {B, A} over grid rows {A, C, B} ends as {B, A, C}. An owned SoftID
				// with no grid row is skipped, but its index is still used, so later owned rows
				// land one slot further down.
				for (int _UserIndex = 0; _UserIndex < _UserOwnedSoftIDs.Count; _UserIndex++)
				{
					for (int _GridIndex = 0; _GridIndex < ucSensorList.Rows.Count; _GridIndex++)
					{
						// SoftIDs are matched as exact, case-sensitive strings taken from each
						// cell's text.
						if (_UserOwnedSoftIDs[_UserIndex] == ucSensorList.Rows[_GridIndex].Cells["SoftID"].Value.ToString())
						{
							ucSensorList.Rows.Move(ucSensorList.Rows[_GridIndex], _UserIndex);
                        }
					}
				}
			}

			// These SoftIDs are hidden for every user after ownership sorting, so a hidden row can
			// still be owned and moved to the top. Hidden rows still count in Rows, which is why
			// row 0 below may be a hidden row.
			for (int index = 0; index < ucSensorList.Rows.Count; index++)
			{
				if (ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0206" ||
					ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0207" ||
					ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0306" ||
					ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0307" ||
					ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0209" ||
					ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0309" ||
					ucSensorList.Rows[index].Cells["SoftID"].Value.ToString() == "0x0A00")
				{
					// Hiding only removes a row from the drop-down. The row keeps its activation,
					// its position and its place in Rows.
					ucSensorList.Rows[index].Hidden = true;
				}
			}

            // Layout resumes only after every row pass is done, so the reordering and hiding are
            // applied in one update.
            this.ucSensorList.ResumeLayout();
            // Cleared before the first row is selected, so selecting row 0 below runs the full
            // ucSensorList_ValueChanged handler and fills the trigger list and unit labels for
            // that sensor.
            _RelodSensors = false;

			// Indexes row 0 with no count check, so an empty sensor list throws here. A disabled
			// first row is left unselected, which leaves the trigger combo empty until the user
			// picks a sensor.
			if (ucSensorList.Rows[0].Activation != Activation.Disabled)
			{
				ucSensorList.Rows[0].Selected = true;
			}
		}		
		#endregion

		//============================================================================================================================================================================
		#region "Form Events"						
		private void frmAlarm_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Forces the basic sensor list; with optBasic checked, optExtended is unchecked,
                // so LoadSensorList below loads basic sensors.
                this.optBasic.Checked = true;

                // Because optBasic was just checked, this loads the basic set. Assigning
                // optBasic.Checked when the designer already set it does not raise CheckedChanged,
                // so this is the only reload during Load.
                LoadSensorList(this.optExtended.Checked);

				// Items use the enum integer as data value so the Tag/Value round trip in load and
				// save works by cast.
				cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.One.GetHashCode(), AlarmBusinessLogic.ValidOn.One.ToString());
				// The four ValidOn choices are added in the same order to each of the three
				// combos, so index 0 is One in all of them.
				cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.Five.GetHashCode(), AlarmBusinessLogic.ValidOn.Five.ToString());
				cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.Ten.GetHashCode(), AlarmBusinessLogic.ValidOn.Ten.ToString());
				cmbValidOne.Items.Add(AlarmBusinessLogic.ValidOn.All.GetHashCode(), AlarmBusinessLogic.ValidOn.All.ToString());
				
				cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.One.GetHashCode(), AlarmBusinessLogic.ValidOn.One.ToString());
				cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.Five.GetHashCode(), AlarmBusinessLogic.ValidOn.Five.ToString());
				cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.Ten.GetHashCode(), AlarmBusinessLogic.ValidOn.Ten.ToString());
				cmbValidTwo.Items.Add(AlarmBusinessLogic.ValidOn.All.GetHashCode(), AlarmBusinessLogic.ValidOn.All.ToString());
				
				cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.One.GetHashCode(), AlarmBusinessLogic.ValidOn.One.ToString());
				cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.Five.GetHashCode(), AlarmBusinessLogic.ValidOn.Five.ToString());
				cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.Ten.GetHashCode(), AlarmBusinessLogic.ValidOn.Ten.ToString());
				cmbValidThree.Items.Add(AlarmBusinessLogic.ValidOn.All.GetHashCode(), AlarmBusinessLogic.ValidOn.All.ToString());

				// Selecting index 0 defaults each level to ValidOn.One. It also raises
				// ValueChanged, and Load resets that status at its end.
				cmbValidOne.SelectedIndex = 0;
				cmbValidTwo.SelectedIndex = 0;
				cmbValidThree.SelectedIndex = 0;

				// Exactly one loading path runs per mode. A mode not listed here loads no levels
				// and no alarm.
				if ((_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm))
				{
					LoadLevelForNewAlarm();
				}
				else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm)
				{
					LoadExistingAlarm();
				}
				else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
				{
					// The level rows must be filled before DisplaySensor locks the sensor, because
					// saving reads the level IDs from the level Tags.
					LoadLevelForNewAlarm();
					DisplaySensor();
				}
				else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachAlarm)
				{
					LoadExistingAlarms();
					
					// Attach mode with no alarms for the category closes at once and reports
					// ErrorOccured to the caller.
					if (_AlarmList.Count ==0)
					{
						_CurrentStatus = BLShared.UIStatus.ErrorOccured;
						Close();
					}
				}

				// The title follows the mode through GetFormText.
				this.Text = GetFormText();
                // Hidden after loading regardless of licence, so the licence check in the
                // constructors only matters before Load runs.
                this.optExtended.Visible = false;
                // The numeric editors format and parse in the application's configured culture,
                // which is also the culture cmdSelectRefVal_Click uses for reference values.
                txtThresholdOne.FormatProvider = BLShared.CurrentCulture;
				txtThresholdTwo.FormatProvider = BLShared.CurrentCulture;
				txtThresholdThree.FormatProvider = BLShared.CurrentCulture;
				txtUpperLimit.FormatProvider = BLShared.CurrentCulture;
				txtLowerLimit.FormatProvider = BLShared.CurrentCulture;
				txtIncreWarning.FormatProvider = BLShared.CurrentCulture;
				txtIncreDanger.FormatProvider = BLShared.CurrentCulture;
				txtDecreWarning.FormatProvider = BLShared.CurrentCulture;
				txtDecreDanger.FormatProvider = BLShared.CurrentCulture;
				// Reset last because loading fires many ValueChanged handlers that set
				// ModifyInProgress; without this, closing an untouched form would still ask for
				// confirmation.
				_CurrentStatus = BLShared.UIStatus.None;
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm_Load(object sender, EventArgs e)");
            }
		}	

		/// <summary>
		/// KeyPreview is on, so Escape and Return reach here from any child control. Return saves
		/// in the editing modes and attaches otherwise.
		/// </summary>
		private void frmAlarm_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Escape goes through the normal close, so FormClosing can still ask for
				// confirmation and cancel.
				if (e.KeyCode == Keys.Escape)
				{
					Close();
				}
				else if (e.KeyCode == Keys.Return)
				{
					// AttachWithNew saves here, even though that path then attaches the new alarm
					// to the categories.
					if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm || _CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm || _CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
					{
						SaveAlarm();
					}
					else
					{
						AttachAlarm();
					}
				}
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm_KeyDown(object sender, KeyEventArgs e)");
            }
		}

		/// <summary>
		/// Shared handler for the editors: any edit marks the form modified for the close prompt.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Many designer-wired editors and check boxes share this one handler, which only
				// marks the form as modified.
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","ValueChanged(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// Only NewAlarm and EditAlarm ask before discarding edits; attach modes close without
		/// asking. Closes after a successful save also pass here, but status is Completted then, so
		/// no prompt appears.
		/// </summary>
		private void frmAlarm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Attach modes never prompt, whatever the status.
				if ((_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm) || (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm))
				{
					if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
					{
						string _Message = _ResManager.GetString("z_msgconfirmclose",BLShared.CurrentUICulture);
						string _Caption = _ResManager.GetString("z_capconfirmclose",BLShared.CurrentUICulture);
						// Yes lets the close go ahead and discards the edits.
						DialogResult _UserChoice = MessageBox.Show(_Message, _Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						if (_UserChoice == DialogResult.No)
						{
							// No cancels the close and keeps the form open with its edits.
							e.Cancel = true;
						}
					}				
				}
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","frmAlarm_FormClosing(object sender, FormClosingEventArgs e)");
            }
		}

        /// <summary>
        /// Reloads the sensor list for the chosen set; optBasic needs no handler because it is the
        /// other option of the same group and this event fires when either changes.
        /// </summary>
        private void optExtended_CheckedChanged(object sender, EventArgs e)
        {
            // Each reload rebinds the grid and reselects row 0, which resets the trigger list and
            // clears any chosen reference.
            this.LoadSensorList(this.optExtended.Checked);
        }

        /// <summary>
        /// Wired by the designer but empty, since switching either option already fires
        /// optExtended_CheckedChanged.
        /// </summary>
        private void optBasic_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

		//============================================================================================================================================================================
		#region "Text Boxes Events"
		private void txtThresholdOne_Enter(object sender, EventArgs e)
		{
			// Deferred with BeginInvoke so the selection happens after the editor has finished its
			// own focus handling, which would otherwise undo it.
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtThresholdOne.SelectAll));
		}

		/// <summary>
		/// Same deferred select-all as txtThresholdOne_Enter.
		/// </summary>
		private void txtThresholdTwo_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtThresholdTwo.SelectAll));
		}

		private void txtThresholdThree_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtThresholdThree.SelectAll));
		}

		private void txtLowerLimit_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtLowerLimit.SelectAll));
		}

		private void txtUpperLimit_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtUpperLimit.SelectAll));
		}

		private void txtIncreWarning_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtIncreWarning.SelectAll));
		}

		private void txtIncreDanger_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtIncreDanger.SelectAll));
		}

		private void txtDecreWarning_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtDecreWarning.SelectAll));
		}

		private void txtDecreDanger_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(txtDecreDanger.SelectAll));
		}
		#endregion

		//============================================================================================================================================================================
		#region "Controls Events"
		private void ucSensorList_ValueChanged(object sender, EventArgs e)
		{
			try
			{
                // Skipped while LoadSensorList is rebinding; see _RelodSensors.
                if (_RelodSensors == true)
                {
                    return;
                }

				// Items from the previous sensor are cleared first, so each sensor shows only its
				// own trigger fields.
				cmbTriggerOn.Items.Clear();

				// The group is compared by enum name against the hidden SensorGroupType cell, so
				// renaming a SensorGroups member without changing the data that fills that column
				// sends the sensor to the generic "Value" trigger branch.
				if ((ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Acoustic_Basic.ToString()) | (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Acoustic_Extended.ToString()) | (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Basic.ToString()) | (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Ultrasound_Extended.ToString()))
				{
					// Each item stores the trigger enum's integer as its data value with a
					// localized caption. SaveAlarm casts that integer back to FieldsOnTrigger.
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USRMS.GetHashCode(), _ResManager.GetString("String10", BLShared.CurrentUICulture));
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS.GetHashCode(), _ResManager.GetString("String11", BLShared.CurrentUICulture));
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USPeak.GetHashCode(), _ResManager.GetString("String12", BLShared.CurrentUICulture));
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor.GetHashCode(), _ResManager.GetString("String13", BLShared.CurrentUICulture));

					// The lblP labels are hidden for acoustic, ultrasound, humidity and
					// accelerometer sensors. They are shown for temperature, RPM, mass flow and
					// any other group.
					lblP1.Visible = false;
					lblP2.Visible = false;
					lblP3.Visible = false;
					lblP4.Visible = false;
				}
				else if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Humidity_Temperature.ToString())
				{
					// Humidity/temperature sensors offer only RelativeHumidity here, although the
					// load and reference paths also convert the Dry trigger; an alarm stored with
					// Dry shows a trigger value that is not among these items.
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity.GetHashCode(), _ResManager.GetString("String2", BLShared.CurrentUICulture));
					
					lblP1.Visible = false;
					lblP2.Visible = false;
					lblP3.Visible = false;
					lblP4.Visible = false;
				}
				else if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
				{
					// Accelerometers offer four triggers. CrestFactorAcceleration gets no unit
					// from LoadUnit.
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration.GetHashCode(), _ResManager.GetString("String3", BLShared.CurrentUICulture));
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration.GetHashCode(), _ResManager.GetString("String4", BLShared.CurrentUICulture));
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration.GetHashCode(), _ResManager.GetString("String5", BLShared.CurrentUICulture));
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed.GetHashCode(), _ResManager.GetString("String6", BLShared.CurrentUICulture));					
					
					lblP1.Visible=false;
					lblP2.Visible=false;
					lblP3.Visible=false;
					lblP4.Visible=false;
				}
				else if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Tempreture.ToString())
				{
					// Temperature sensors offer a single trigger, so index 0 below always selects
					// it.
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.Temperature.GetHashCode(), _ResManager.GetString("String7", BLShared.CurrentUICulture));
					
					lblP1.Visible=true;
					lblP2.Visible=true;
					lblP3.Visible=true;
					lblP4.Visible=true;
				}
				else if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.RPM.ToString())
				{
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.RPM.GetHashCode(), _ResManager.GetString("String8", BLShared.CurrentUICulture));
					
					lblP1.Visible=true;
					lblP2.Visible=true;
					lblP3.Visible=true;
					lblP4.Visible=true;
				}
				else if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.MassFlow.ToString())
				{
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.MFL.GetHashCode(), _ResManager.GetString("String9", BLShared.CurrentUICulture));
					
					lblP1.Visible=true;
					lblP2.Visible=true;
					lblP3.Visible=true;
					lblP4.Visible=true;
				}
				else
				{
					// The generic trigger caption is the enum name itself rather than a localized
					// string.
					cmbTriggerOn.Items.Add(AlarmBusinessLogic.FieldsOnTrigger.Value.GetHashCode(), AlarmBusinessLogic.FieldsOnTrigger.Value.ToString());
					
					lblP1.Visible=true;
					lblP2.Visible=true;
					lblP3.Visible=true;
					lblP4.Visible=true;
				}

				// Selecting the first item raises cmbTriggerOn_ValueChanged, which calls LoadUnit;
				// LoadUnit is called again below so the labels are right even when the value did
				// not change.
				cmbTriggerOn.SelectedIndex=0;

				// Changing the sensor drops any chosen reference, because references are looked up
				// per trigger field and sensor and one from the old sensor would not apply.
				optPreviousValue.Checked = true;
				// Clearing the Tag means AddRelativeModeAlarm finds no reference, so a save in
				// reference mode falls back to PreviousValue until a new reference is picked.
				txtReferenceValue.Text = string.Empty;
				txtReferenceValue.Tag = null;

				LoadUnit();
                // Set last so a sensor change counts as an unsaved edit for the close
                // confirmation, even though the handler also fires during DisplayAlarm when an
                // existing alarm is loaded.
                _CurrentStatus = BLShared.UIStatus.ModifyInProgress;						
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","ucSensorList_ValueChanged(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// The coloured level labels hide when the mode is on and grey placeholders show when it is
		/// off.
		/// </summary>
		private void chkAbsolute_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Disabling the group box disables every editor inside it, while the saved values
				// stay in place.
				ugbAbsolute.Enabled = chkAbsolute.Checked;
				lblDColOne.Visible = !(chkAbsolute.Checked);
				lblDColTwo.Visible = !(chkAbsolute.Checked);
				lblDColThree.Visible = !(chkAbsolute.Checked);
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","chkAbsolute_CheckedChanged(object sender, EventArgs e)");
            }
		}

		private void chkSafe_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The safe-mode group box follows its check box in the same way.
				ugbSafe.Enabled = chkSafe.Checked;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","chkSafe_CheckedChanged(object sender, EventArgs e)");
            }
		}

		private void chkRelative_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The relative group box follows its check box in the same way.
				ugbRelative.Enabled = chkRelative.Checked;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","chkRelative_CheckedChanged(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// Builds an Alarm from the form and saves, saves and retrieves, or updates it depending on
		/// the mode. The form closes only when the business layer reports success; a failed save
		/// leaves the form open with no message.
		/// </summary>
		private void SaveAlarm()
		{
			try
			{
				// Guard for no selected sensor; everything below reads ucSensorList.Value.
				if(ucSensorList.Value == null)
				{	
					// Literal backslash-n sequences in the resource text are turned into real line
					// breaks for the message box.
					string _Mesg = _ResManager.GetString("z_msgSensorNotSelected", BLShared.CurrentUICulture).Replace(@"\n", "\n");
					string _Capt = _ResManager.GetString("z_capSensorNotSelected", BLShared.CurrentUICulture).Replace(@"\n", "\n");
					MessageBox.Show(_Mesg, _Capt, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				Alarm _Alarm = new Alarm();

				// Null for new alarms; in edit mode it carries the ID so UpdateAlarm targets the
				// existing record.
				_Alarm.AlarmID = _AlarmID;
				// The full sensor is fetched by the SoftID held in the grid's Value.
				_Alarm.AlarmSensor = _SensorManager.RetrieveSensor(ucSensorList.Value.ToString());
				// The name is trimmed and passed on without further checks in this form.
				_Alarm.AlarmName = txtAlarmName.Text.Trim();
				// The combo value is the trigger enum's integer, so it round-trips through text
				// back to the enum.
				_Alarm.TriggerField = ((AlarmBusinessLogic.FieldsOnTrigger)(Convert.ToInt32(cmbTriggerOn.Value.ToString())));

				// Each enabled mode is attached to the alarm independently; an unchecked mode
				// leaves that property null.
				if (chkAbsolute.Checked == true)
				{
					AddAbsoluteModeAlarm(_Alarm);
				}

				if (chkSafe.Checked == true)
				{
					AddSafeModeAlarm(_Alarm);
				}

				if (chkRelative.Checked == true)
				{
					AddRelativeModeAlarm(_Alarm);
				}	

				// Any mode not handled below leaves Saved false, so the form stays open.
				bool Saved = false;
				if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.NewAlarm)
				{
					// NewAlarm only needs a success flag, not the new ID.
					Saved = _AlarmManager.SaveAlarm(_Alarm);
				}
				else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
				{
					// AttachWithNew needs the new alarm ID before attaching it to the chosen
					// categories, hence SaveAndRetrieveAlarm; a null result counts as not saved.
					Alarm NewAlarm = _AlarmManager.SaveAndRetrieveAlarm(_Alarm);
					if (NewAlarm != null)
					{
						_AlarmID = NewAlarm.AlarmID;
						Saved = true;
					}
				}
				else if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.EditAlarm)
				{
					// The update uses the AlarmID carried in _Alarm to target the stored record.
					Saved = _AlarmManager.UpdateAlarm(_Alarm);
				}

				if (Saved == true)
				{
					if (_CurrentMode == AlarmBusinessLogic.AlarmUIModes.AttachWithNew)
					{
						// In AttachWithNew the alarm is already stored when attaching runs, so a
						// failed attach closes with ErrorOccured while the new alarm remains
						// saved.
						if (AttachMultiple() == true)
						{
							// The status is set before Close, so FormClosing sees Completted and
							// does not prompt.
							_CurrentStatus = BLShared.UIStatus.Completted;
							Close();
						}
						else
						{
							_CurrentStatus = BLShared.UIStatus.ErrorOccured;
							Close();
						}
					}
					else
					{
						_CurrentStatus = BLShared.UIStatus.Completted;
						Close();
					}
				}
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","SaveAlarm()");
            }
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Save button and Return key share SaveAlarm, so both apply the same sensor guard
				// and mode rules.
				SaveAlarm();			
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","cmdSave_Click(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// Only thresholds greater than zero become levels, so zero or negative entries mean the
		/// level is unused even though the mask accepts a minus sign. Example: thresholds 0, 5.5, 8
		/// produce two levels, linked to the level IDs in txtLevelTwo.Tag and txtLevelThree.Tag.
		/// Values are stored as typed, with no conversion back from the display unit.
		/// </summary>
		private void AddAbsoluteModeAlarm(Alarm CurrentAlarm)
		{
			try
			{
				AbsoluteModeAlarm newAlarm = new AbsoluteModeAlarm();

				// The editor's value is turned into text in the current thread culture and parsed
				// back in that culture. A cleared editor has a null Value, ToString then throws,
				// and the catch wraps it.
				if (Convert.ToDouble(txtThresholdOne.Value.ToString()) > 0)
				{
					AbsoluteLevel _Level = new AbsoluteLevel();
					// The level is fetched by the ID that LoadLevelForNewAlarm put in the level
					// Tag.
					_Level.AbsoluteAlarmLevel = _AlarmManager.RetrieveAlarmLevel(Convert.ToInt32(txtLevelOne.Tag.ToString()));
					_Level.ThresholdValue = Convert.ToDouble(txtThresholdOne.Value.ToString());
					// The combo's integer data value is cast back to ValidOn.
					_Level.ValidOn = (AlarmBusinessLogic.ValidOn)(Convert.ToInt32(cmbValidOne.Value.ToString()));
					newAlarm.AbsoluteLevels.Add(_Level);
				}

				if (Convert.ToDouble(txtThresholdTwo.Value.ToString()) > 0)
				{
					AbsoluteLevel _Level = new AbsoluteLevel();
					_Level.AbsoluteAlarmLevel = _AlarmManager.RetrieveAlarmLevel(Convert.ToInt32(txtLevelTwo.Tag.ToString()));
					_Level.ThresholdValue = Convert.ToDouble(txtThresholdTwo.Value.ToString());
					_Level.ValidOn = (AlarmBusinessLogic.ValidOn)(Convert.ToInt32(cmbValidTwo.Value.ToString()));
					newAlarm.AbsoluteLevels.Add(_Level);
				}

				if (Convert.ToDouble(txtThresholdThree.Value.ToString()) > 0)
				{
					AbsoluteLevel _Level = new AbsoluteLevel();
					_Level.AbsoluteAlarmLevel = _AlarmManager.RetrieveAlarmLevel(Convert.ToInt32(txtLevelThree.Tag.ToString()));
					_Level.ThresholdValue = Convert.ToDouble(txtThresholdThree.Value.ToString());
					_Level.ValidOn = (AlarmBusinessLogic.ValidOn)(Convert.ToInt32(cmbValidThree.Value.ToString()));
					newAlarm.AbsoluteLevels.Add(_Level);
				}
				// The mode object is attached even when no threshold is above zero, in which case
				// it carries an empty level list.
				CurrentAlarm.AbsoluteModeAlarm = newAlarm;
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","AddAbsoluteModeAlarm(Alarm CurrentAlarm)");
            }
		}

		/// <summary>
		/// Limits are stored as typed, with no order check between lower and upper, and with no
		/// unit conversion back from the display unit.
		/// </summary>
		private void AddSafeModeAlarm(Alarm CurrentAlarm)
		{
			try
			{
				SafeModeAlarm newAlarm = new SafeModeAlarm();
				// Both limits are always written, including zeros, once safe mode is checked.
				newAlarm.LowerLimit = Convert.ToDouble(txtLowerLimit.Value.ToString());
				newAlarm.UpperLimit = Convert.ToDouble(txtUpperLimit.Value.ToString());
				newAlarm.IncludeLowerLimit = chkIncludeLowerLimit.Checked;
				newAlarm.IncludeUpperLimit = chkIncludeUpperLimit.Checked;
				CurrentAlarm.SafeModeAlarm = newAlarm;
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","AddSafeModeAlarm(Alarm CurrentAlarm)");
            }
		}

		/// <summary>
		/// Each checked direction adds one level holding its warning and danger differences,
		/// including zeros.
		/// </summary>
		private void AddRelativeModeAlarm(Alarm CurrentAlarm)
		{
			try
			{
				RelativeModeAlarm newAlarm = new RelativeModeAlarm();		
				
				if (chkGrowingUp.Checked == true)
				{
					// The level type is fixed through the constructor, and the two differences are
					// set afterwards.
					RelativeLevel _RelatvieLevel = new RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes.GrowingUp);
					_RelatvieLevel.WarningDifference = Convert.ToDouble(txtIncreWarning.Value.ToString());
					_RelatvieLevel.DangerDifference = Convert.ToDouble(txtIncreDanger.Value.ToString());
					newAlarm.RelativeLevels.Add(_RelatvieLevel);
				}

				if (chkGrowingDown.Checked == true)
				{
					RelativeLevel _RelatvieLevel = new RelativeLevel(AlarmBusinessLogic.RelativeLevelTypes.GrowingDown);
					_RelatvieLevel.WarningDifference = Convert.ToDouble(txtDecreWarning.Value.ToString());
					_RelatvieLevel.DangerDifference = Convert.ToDouble(txtDecreDanger.Value.ToString());
					newAlarm.RelativeLevels.Add(_RelatvieLevel);
				}

				// The three options share ugbRelative, so at most one is checked, and that one
				// decides the mode.
				if (optPreviousValue.Checked == true)
				{
					newAlarm.Mode = AlarmBusinessLogic.RelativeModes.PreviousValue;
				}
				else if (optReferenceValue.Checked == true)
				{
					newAlarm.Mode = AlarmBusinessLogic.RelativeModes.ReferenceValue;

					// The Tag is set only when a reference is picked in the reference dialog or
					// loaded from an existing alarm.
					if (txtReferenceValue.Tag != null)
					{
						// The reference is fetched by the current trigger field and the ID kept in
						// the Tag.
						newAlarm.Reference = _AlarmManager.RetrieveAlarmReference((AlarmBusinessLogic.FieldsOnTrigger)(Convert.ToInt32(cmbTriggerOn.Value.ToString())), Convert.ToInt32(txtReferenceValue.Tag.ToString()));
                    }

					// Reference mode without a resolvable reference is saved as PreviousValue, so
					// an alarm is never stored in reference mode with no reference.
					if (newAlarm.Reference == null) 
					{
						newAlarm.Mode = AlarmBusinessLogic.RelativeModes.PreviousValue;
					}
				}
				else if (optStartingValue.Checked == true)
				{
					newAlarm.Mode = AlarmBusinessLogic.RelativeModes.StartingValue;
				}

				CurrentAlarm.RelativeModeAlarm = newAlarm;
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","AddRelativeModeAlarm(Alarm CurrentAlarm)");
            }
		}

		private void chkGrowingUp_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Both increase editors follow their check box, and disabled editors keep their
				// values.
				txtIncreWarning.Enabled = chkGrowingUp.Checked;
				txtIncreDanger.Enabled = chkGrowingUp.Checked;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","chkGrowingUp_CheckedChanged(object sender, EventArgs e)");
            }
		}

		private void chkGrowingDown_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				txtDecreWarning.Enabled = chkGrowingDown.Checked;
				txtDecreDanger.Enabled = chkGrowingDown.Checked;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","chkGrowingDown_CheckedChanged(object sender, EventArgs e)");
            }
		}

		private void cmdPrevious_Click(object sender, EventArgs e)
		{
			try
			{
				// Wraps to the last alarm when stepping back from the first. With an empty list
				// the index becomes -1 and the indexer throws, which cannot happen once Load has
				// closed the form for an empty list.
				if (_CurrentAlarmPossition == 0)
				{
					// For example, with 3 alarms a step back from position 0 lands on 2.
					_CurrentAlarmPossition = _AlarmList.Count - 1; 
				}
				else
				{
					_CurrentAlarmPossition = (_CurrentAlarmPossition - 1);
				}
				
				// DisplayAlarm also updates _AlarmID, so Attach acts on the alarm now shown.
				DisplayAlarm(_AlarmList[Convert.ToInt32(_CurrentAlarmPossition)]);
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","cmdPrevious_Click(object sender, EventArgs e)");
            }
		}

		private void cmdNext_Click(object sender, EventArgs e)
		{
			try
			{
				// Wraps to the first alarm after the last. Example: with 3 alarms, positions go 0,
				// 1, 2, 0.
				if (_CurrentAlarmPossition == (_AlarmList.Count - 1))
				{
					_CurrentAlarmPossition = 0;
				}
				else
				{
					_CurrentAlarmPossition = (_CurrentAlarmPossition + 1);
				}
				
				// The same display path as Previous keeps _AlarmID in step with the position.
				DisplayAlarm(_AlarmList[Convert.ToInt32(_CurrentAlarmPossition)]);
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","cmdNext_Click(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// Attaches the shown alarm to _CategoryID.
		/// </summary>
		private Boolean AttachSingle()
		{
			try
			{
				// A null category or alarm ID converts to 0 before the call. The business layer's
				// result is returned unchanged.
				return _AlarmManager.AttachAlarm(Convert.ToInt32(_CategoryID), Convert.ToInt32(_AlarmID));				
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","AttachSingle()");
            }
		}

		/// <summary>
		/// Attaches _AlarmID to every ID in _CategoryIDs, which is set only by the string-array
		/// constructor; other constructors leave it null.
		/// </summary>
		private Boolean AttachMultiple()
		{
			try
			{
				// Uses the overload that takes the category IDs as strings, all linked to the one
				// alarm.
				return _AlarmManager.AttachAlarm(_CategoryIDs, Convert.ToInt32(_AlarmID));
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","AttachMultiple()");
            }
		}

		/// <summary>
		/// Chooses multiple or single attach from the constructor used. On failure the form stays
		/// open with no message.
		/// </summary>
		private void AttachAlarm()
		{
			try
			{
				// Stays false unless the chosen attach call reports success.
				bool _IsAttached = false;

				if (_AttachMultiple == true)
				{
					_IsAttached = AttachMultiple();
				}
				else
				{
					_IsAttached = AttachSingle();
				}
			
				if (_IsAttached == true)
				{
					// The status is set before closing, so the caller sees Completted.
					_CurrentStatus = BLShared.UIStatus.Completted;
					Close();
				}
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","AttachAlarm()");
            }
		}

		private void cmdAttach_Click(object sender, EventArgs e)
		{
			try
			{
				// The Attach button and the Return key in attach mode share this path.
				AttachAlarm();
            }
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","cmdAttach_Click(object sender, EventArgs e)");
            }
		}

		private void cmdSelectRefVal_Click(object sender, EventArgs e)
		{
			try
			{
				// Reference values arrive as text in the current culture; converted ones are
				// rounded to two decimals and written back in that culture so the list shows the
				// display unit. Empty strings are left unconverted.
				List<AlarmReferenceView> _ReferenceList = _AlarmManager.RetrieveAlarmReferenceViews((AlarmBusinessLogic.FieldsOnTrigger)(Convert.ToInt32(cmbTriggerOn.Value.ToString())), ucSensorList.Value.ToString());
                // This local hides the form's _SensorManager for the rest of the method.
                SensorBusinessLogic _SensorManager = new SensorBusinessLogic();
				// The sensor's group decides which conversion the listed reference values get.
				Sensor.Sensor _Sensor = _SensorManager.RetrieveSensor(ucSensorList.Value.ToString());

				if (_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
				{
					for(int index = 0; index < _ReferenceList.Count; index++)
					{	
						if (_ReferenceList[index].ReferenceValue != string.Empty)
						{
							_ReferenceList[index].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble(_ReferenceList[index].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
						}
					}
				}
				else if ((_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature) && (Convert.ToInt32(cmbTriggerOn.Value.ToString()) == (int)(AlarmBusinessLogic.FieldsOnTrigger.Dry)))
				{
					for(int index = 0; index < _ReferenceList.Count; index++)
					{	
						if (_ReferenceList[index].ReferenceValue != string.Empty)
						{
							_ReferenceList[index].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(Convert.ToDouble(_ReferenceList[index].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
						}
					}
				}
				else if ((_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic) && ((Convert.ToInt32(cmbTriggerOn.Value.ToString()) == (int)(AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration)) | (Convert.ToInt32(cmbTriggerOn.Value.ToString()) == (int)(AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))))
				{
					for(int index = 0; index < _ReferenceList.Count; index++)
					{	
						if (_ReferenceList[index].ReferenceValue != string.Empty)
						{
							// Acceleration references use the value converter, rounded to two
							// decimals and written back in the current culture.
							_ReferenceList[index].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(_ReferenceList[index].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
						}
					}
				}
				else if ((_Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic && Convert.ToInt32(cmbTriggerOn.Value.ToString()) == (int)(AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)))
				{
					for(int index = 0; index < _ReferenceList.Count; index++)
					{	
						if (_ReferenceList[index].ReferenceValue != string.Empty)
						{
							_ReferenceList[index].ReferenceValue = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(_ReferenceList[index].ReferenceValue, BLShared.CurrentCulture), false), 2).ToString(BLShared.CurrentCulture);
						}
					}
				}

                // The list, with any converted values, is shown modally.
                frmReferenceList _List = new frmReferenceList(_ReferenceList);
                _List.ShowDialog();

                // Only a completed selection replaces the reference; cancelling keeps the earlier
                // choice and Tag.
                if (_List.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    // Only the text and the ID are kept. The value is fetched again by ID when
                    // saving.
                    txtReferenceValue.Text = _List.ReferenceValue.ToString();
                    txtReferenceValue.Tag = _List.ReferenceID;
                }
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","cmdSelectRefVal_Click(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// A reference can be picked only in reference mode; the other two modes disable the
		/// button.
		/// </summary>
		private void optPreviousValue_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Previous value needs no reference, so the picker is disabled.
				cmdSelectRefVal.Enabled = false;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","optPreviousValue_CheckedChanged(object sender, EventArgs e)");
            }
		}

		private void optReferenceValue_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Only reference mode enables the picker.
				cmdSelectRefVal.Enabled = true;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
			catch(Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","optReferenceValue_CheckedChanged(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// Changing the trigger changes the unit shown in the threshold labels.
		/// </summary>
		private void cmbTriggerOn_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// The form is marked modified before the labels are refreshed for the new trigger.
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;	
				LoadUnit();
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","cmbTriggerOn_ValueChanged(object sender, EventArgs e)");
            }
		}

		/// <summary>
		/// Appends the unit for the current sensor and trigger to the three threshold labels,
		/// reading the base texts from the form resources so repeated calls do not stack units.
		/// </summary>
		private void LoadUnit()
		{
			try
			{
				string _Unit = string.Empty;

				// All three base texts come from the form's resources for the current UI culture.
				string _AbTh = _ResForm.GetString("lblAbTh.Text", BLShared.CurrentUICulture);
				string _SMTh = _ResForm.GetString("lblSMTh.Text", BLShared.CurrentUICulture);
				string _RMTh = _ResForm.GetString("lblRMTh.Text", BLShared.CurrentUICulture);

				// Reads SelectedRow without a null check, so this must only run after a sensor row
				// is selected; cmbTriggerOn_ValueChanged can reach here while the trigger combo is
				// being filled.
				if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Humidity_Temperature.ToString())
				{
					// The humidity/temperature group unit is stored as two units joined by '-',
					// and the first part is the humidity unit. Example: "a-b" gives "a" for
					// RelativeHumidity; any other trigger uses the temperature setting instead of
					// the second part.
					string[] _Units = ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString().Split('-');

					// The comparison is done as text: the combo value's text against the enum
					// integer's text.
					if (cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity.GetHashCode().ToString())
					{
						_Unit = _Units[0];
					}
					else
					{
						// Triggers other than RelativeHumidity use the configured temperature
						// unit.
						_Unit = SensorBusinessLogic.TemperatureMeasureUnit();
					}
				}
				else if (ucSensorList.SelectedRow.Cells["SensorGroupType"].Value.ToString() == SensorBusinessLogic.SensorGroups.Accelerometer_Basic.ToString())
				{
					string[] _Units = ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString().Split('-');
					// For an accelerometer with a trigger outside these three, such as
					// CrestFactorAcceleration, _Unit stays empty and the labels show " ()".
					if (cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration.GetHashCode().ToString() | cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration.GetHashCode().ToString())
					{
						// Acceleration triggers use the configured acceleration unit rather than
						// the stored group unit.
						_Unit = SensorBusinessLogic.AccelerationMeasureUnit();
					}
					else if (cmbTriggerOn.Value.ToString() == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed.GetHashCode().ToString())
					{
						_Unit = SensorBusinessLogic.VelocityMeasureUnit();
					}
				}
				else
				{
					// Every other group shows its stored unit unchanged; temperature sensors
					// already hold the configured unit from LoadSensorList.
					_Unit = ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString();
				}

				// Each label becomes its base text followed by the unit in brackets, for example
				// "X" with unit "g" gives "X (g)".
				lblAbTh.Text = _AbTh + " (" + _Unit + ")";
				lblSMTh.Text = _SMTh + " (" + _Unit + ")";
				lblRMTh.Text = _RMTh + " (" + _Unit + ")";
			}
			catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","LoadUnit()");
            }
		}

		private void optStartingValue_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Starting value needs no reference either, so the picker is disabled.
				cmdSelectRefVal.Enabled = false;
				_CurrentStatus = BLShared.UIStatus.ModifyInProgress;			
			}
            catch (Exception ex)
			{
                throw new GARRALIAException(ex.Message,"frmAlarm","optStartingValue_CheckedChanged(object sender, EventArgs e)");
            }
		}
        #endregion

		//============================================================================================================================================================================
		#region "Windows Form Designer generated code"
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		/// <summary>
		/// The sensor picker is a grid combo bound to a SensorView list. Handlers read its hidden
		/// SensorGroupType and SensorGroupUnit columns by name.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraCombo ucSensorList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl utcAlarmModes;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.Misc.UltraGroupBox ugbAbsolute;
		private Infragistics.Win.Misc.UltraGroupBox ugbSafe;
		private Infragistics.Win.Misc.UltraGroupBox ugbRelative;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel lblAbTh;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel lblSMTh;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraButton cmdSelectRefVal;
		private System.Windows.Forms.Label lblRMTh;
		private System.Windows.Forms.RadioButton optReferenceValue;
		private System.Windows.Forms.RadioButton optPreviousValue;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkGrowingDown;
		private System.Windows.Forms.CheckBox chkGrowingUp;
		private System.Windows.Forms.TextBox txtReferenceValue;
		private Infragistics.Win.Misc.UltraButton cmdSave;
		private Infragistics.Win.Misc.UltraButton cmdAttach;
		/// <summary>
		/// Its items carry trigger enum integers as data values, which LoadUnit, SaveAlarm and the
		/// reference lookups convert back.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTriggerOn;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAlarmName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLevelOne;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLevelThree;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLevelTwo;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox picOne;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox picThree;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox picTwo;
		/// <summary>
		/// The threshold editors hold doubles under a mask that allows a leading minus and two
		/// decimals.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtThresholdOne;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtThresholdThree;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtThresholdTwo;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbValidThree;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbValidTwo;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbValidOne;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAbsolute;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSafe;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkRelative;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIncludeLowerLimit;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkIncludeUpperLimit;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtUpperLimit;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtLowerLimit;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIncreWarning;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtDecreDanger;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtDecreWarning;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIncreDanger;
		private Infragistics.Win.Misc.UltraButton cmdNext;
		private Infragistics.Win.Misc.UltraButton cmdPrevious;
		/// <summary>
		/// The tooltip manager is created with the components container, so Dispose releases it.
		/// </summary>
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uToolTips;
		private System.Windows.Forms.Label lblP4;
		private System.Windows.Forms.Label lblP3;
		private System.Windows.Forms.Label lblP2;
		private System.Windows.Forms.Label lblP1;
		/// <summary>
		/// The two set options sit together in ultraGroupBox1, which makes them mutually exclusive.
		/// </summary>
		private System.Windows.Forms.RadioButton optExtended;
		private System.Windows.Forms.RadioButton optBasic;
		private Infragistics.Win.Misc.UltraLabel lblColorThree;
		private Infragistics.Win.Misc.UltraLabel lblColorTwo;
		private Infragistics.Win.Misc.UltraLabel lblColorOne;
		private Infragistics.Win.Misc.UltraLabel lblDColOne;
		private Infragistics.Win.Misc.UltraLabel lblDColThree;
		private Infragistics.Win.Misc.UltraLabel lblDColTwo;
		private System.Windows.Forms.RadioButton optStartingValue;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Releases the designer's component container, which holds the tooltip manager, before the
		/// base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. It applies localized resources to each control and wires the
		/// event handlers that drive the form. It also defines the sensor grid columns, leaving all
		/// but the sensor name hidden. The designer defaults checked here are optBasic,
		/// optPreviousValue, chkGrowingUp and chkGrowingDown, which DisplayAlarm restores for
		/// alarms without a relative mode. KeyPreview is turned on so frmAlarm_KeyDown receives
		/// Escape and Return from any child control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Next Alarm", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Previous Alarm", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SensorViews", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HardID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupUnit");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorGroupType");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chkAbsolute = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ugbAbsolute = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblDColOne = new Infragistics.Win.Misc.UltraLabel();
			this.lblDColThree = new Infragistics.Win.Misc.UltraLabel();
			this.lblDColTwo = new Infragistics.Win.Misc.UltraLabel();
			this.lblColorOne = new Infragistics.Win.Misc.UltraLabel();
			this.lblColorThree = new Infragistics.Win.Misc.UltraLabel();
			this.lblColorTwo = new Infragistics.Win.Misc.UltraLabel();
			this.cmbValidThree = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cmbValidTwo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cmbValidOne = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.txtThresholdThree = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.txtThresholdTwo = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.txtThresholdOne = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.picThree = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.picTwo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.picOne = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.txtLevelThree = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtLevelTwo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtLevelOne = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.lblAbTh = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chkSafe = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ugbSafe = new Infragistics.Win.Misc.UltraGroupBox();
			this.txtUpperLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.txtLowerLimit = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.chkIncludeUpperLimit = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkIncludeLowerLimit = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.lblSMTh = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chkRelative = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ugbRelative = new Infragistics.Win.Misc.UltraGroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.optStartingValue = new System.Windows.Forms.RadioButton();
			this.lblP4 = new System.Windows.Forms.Label();
			this.lblP3 = new System.Windows.Forms.Label();
			this.lblP2 = new System.Windows.Forms.Label();
			this.lblP1 = new System.Windows.Forms.Label();
			this.txtDecreDanger = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.txtDecreWarning = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.txtIncreDanger = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.txtIncreWarning = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.cmdSelectRefVal = new Infragistics.Win.Misc.UltraButton();
			this.lblRMTh = new System.Windows.Forms.Label();
			this.optReferenceValue = new System.Windows.Forms.RadioButton();
			this.optPreviousValue = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.chkGrowingDown = new System.Windows.Forms.CheckBox();
			this.chkGrowingUp = new System.Windows.Forms.CheckBox();
			this.txtReferenceValue = new System.Windows.Forms.TextBox();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.optExtended = new System.Windows.Forms.RadioButton();
			this.optBasic = new System.Windows.Forms.RadioButton();
			this.cmdNext = new Infragistics.Win.Misc.UltraButton();
			this.cmdPrevious = new Infragistics.Win.Misc.UltraButton();
			this.txtAlarmName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.cmbTriggerOn = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ucSensorList = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.utcAlarmModes = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.cmdSave = new Infragistics.Win.Misc.UltraButton();
			this.cmdAttach = new Infragistics.Win.Misc.UltraButton();
			this.uToolTips = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkAbsolute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbAbsolute)).BeginInit();
			this.ugbAbsolute.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbValidThree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbValidTwo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbValidOne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThresholdThree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThresholdTwo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThresholdOne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLevelThree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLevelTwo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLevelOne)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkSafe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbSafe)).BeginInit();
			this.ugbSafe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUpperLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLowerLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeUpperLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeLowerLimit)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkRelative)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbRelative)).BeginInit();
			this.ugbRelative.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDecreDanger)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDecreWarning)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIncreDanger)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIncreWarning)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAlarmName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTriggerOn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utcAlarmModes)).BeginInit();
			this.utcAlarmModes.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.chkAbsolute);
			this.ultraTabPageControl1.Controls.Add(this.ugbAbsolute);
			resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			// 
			// chkAbsolute
			// 
			this.chkAbsolute.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.chkAbsolute, "chkAbsolute");
			this.chkAbsolute.Name = "chkAbsolute";
			this.chkAbsolute.CheckedChanged += new System.EventHandler(this.chkAbsolute_CheckedChanged);
			// 
			// ugbAbsolute
			// 
			this.ugbAbsolute.Controls.Add(this.lblDColOne);
			this.ugbAbsolute.Controls.Add(this.lblDColThree);
			this.ugbAbsolute.Controls.Add(this.lblDColTwo);
			this.ugbAbsolute.Controls.Add(this.lblColorOne);
			this.ugbAbsolute.Controls.Add(this.lblColorThree);
			this.ugbAbsolute.Controls.Add(this.lblColorTwo);
			this.ugbAbsolute.Controls.Add(this.cmbValidThree);
			this.ugbAbsolute.Controls.Add(this.cmbValidTwo);
			this.ugbAbsolute.Controls.Add(this.cmbValidOne);
			this.ugbAbsolute.Controls.Add(this.txtThresholdThree);
			this.ugbAbsolute.Controls.Add(this.txtThresholdTwo);
			this.ugbAbsolute.Controls.Add(this.txtThresholdOne);
			this.ugbAbsolute.Controls.Add(this.picThree);
			this.ugbAbsolute.Controls.Add(this.picTwo);
			this.ugbAbsolute.Controls.Add(this.picOne);
			this.ugbAbsolute.Controls.Add(this.txtLevelThree);
			this.ugbAbsolute.Controls.Add(this.txtLevelTwo);
			this.ugbAbsolute.Controls.Add(this.txtLevelOne);
			this.ugbAbsolute.Controls.Add(this.ultraLabel4);
			this.ugbAbsolute.Controls.Add(this.lblAbTh);
			this.ugbAbsolute.Controls.Add(this.ultraLabel2);
			this.ugbAbsolute.Controls.Add(this.ultraLabel1);
			resources.ApplyResources(this.ugbAbsolute, "ugbAbsolute");
			this.ugbAbsolute.Name = "ugbAbsolute";
			this.ugbAbsolute.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
			// 
			// lblDColOne
			// 
			appearance1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblDColOne.Appearance = appearance1;
			resources.ApplyResources(this.lblDColOne, "lblDColOne");
			this.lblDColOne.Name = "lblDColOne";
			// 
			// lblDColThree
			// 
			appearance2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblDColThree.Appearance = appearance2;
			resources.ApplyResources(this.lblDColThree, "lblDColThree");
			this.lblDColThree.Name = "lblDColThree";
			// 
			// lblDColTwo
			// 
			appearance3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lblDColTwo.Appearance = appearance3;
			resources.ApplyResources(this.lblDColTwo, "lblDColTwo");
			this.lblDColTwo.Name = "lblDColTwo";
			// 
			// lblColorOne
			// 
			resources.ApplyResources(this.lblColorOne, "lblColorOne");
			this.lblColorOne.Name = "lblColorOne";
			// 
			// lblColorThree
			// 
			resources.ApplyResources(this.lblColorThree, "lblColorThree");
			this.lblColorThree.Name = "lblColorThree";
			// 
			// lblColorTwo
			// 
			resources.ApplyResources(this.lblColorTwo, "lblColorTwo");
			this.lblColorTwo.Name = "lblColorTwo";
			// 
			// cmbValidThree
			// 
			this.cmbValidThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.cmbValidThree.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.cmbValidThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.cmbValidThree.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbValidThree, "cmbValidThree");
			this.cmbValidThree.Name = "cmbValidThree";
			this.cmbValidThree.ValueChanged += new System.EventHandler(this.ValueChanged);
			// 
			// cmbValidTwo
			// 
			this.cmbValidTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.cmbValidTwo.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.cmbValidTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.cmbValidTwo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbValidTwo, "cmbValidTwo");
			this.cmbValidTwo.Name = "cmbValidTwo";
			this.cmbValidTwo.ValueChanged += new System.EventHandler(this.ValueChanged);
			// 
			// cmbValidOne
			// 
			this.cmbValidOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.cmbValidOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.cmbValidOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.cmbValidOne.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbValidOne, "cmbValidOne");
			this.cmbValidOne.Name = "cmbValidOne";
			this.cmbValidOne.ValueChanged += new System.EventHandler(this.ValueChanged);
			// 
			// txtThresholdThree
			// 
			appearance4.BackColor = System.Drawing.Color.White;
			this.txtThresholdThree.Appearance = appearance4;
			this.txtThresholdThree.BackColor = System.Drawing.Color.White;
			this.txtThresholdThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtThresholdThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtThresholdThree, "txtThresholdThree");
			this.txtThresholdThree.MaskInput = "-nnn,nnn,nnn.nn";
			this.txtThresholdThree.Name = "txtThresholdThree";
			this.txtThresholdThree.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtThresholdThree.PromptChar = ' ';
			this.txtThresholdThree.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtThresholdThree.Enter += new System.EventHandler(this.txtThresholdThree_Enter);
			// 
			// txtThresholdTwo
			// 
			appearance5.BackColor = System.Drawing.Color.White;
			this.txtThresholdTwo.Appearance = appearance5;
			this.txtThresholdTwo.BackColor = System.Drawing.Color.White;
			this.txtThresholdTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtThresholdTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtThresholdTwo, "txtThresholdTwo");
			this.txtThresholdTwo.MaskInput = "-nnn,nnn,nnn.nn";
			this.txtThresholdTwo.Name = "txtThresholdTwo";
			this.txtThresholdTwo.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtThresholdTwo.PromptChar = ' ';
			this.txtThresholdTwo.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtThresholdTwo.Enter += new System.EventHandler(this.txtThresholdTwo_Enter);
			// 
			// txtThresholdOne
			// 
			appearance6.BackColor = System.Drawing.Color.White;
			this.txtThresholdOne.Appearance = appearance6;
			this.txtThresholdOne.BackColor = System.Drawing.Color.White;
			this.txtThresholdOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtThresholdOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtThresholdOne, "txtThresholdOne");
			this.txtThresholdOne.MaskInput = "-nnn,nnn,nnn.nn";
			this.txtThresholdOne.Name = "txtThresholdOne";
			this.txtThresholdOne.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtThresholdOne.PromptChar = ' ';
			this.txtThresholdOne.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtThresholdOne.Enter += new System.EventHandler(this.txtThresholdOne_Enter);
			// 
			// picThree
			// 
			this.picThree.BorderShadowColor = System.Drawing.Color.Empty;
			this.picThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			resources.ApplyResources(this.picThree, "picThree");
			this.picThree.Name = "picThree";
			// 
			// picTwo
			// 
			this.picTwo.BorderShadowColor = System.Drawing.Color.Empty;
			this.picTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			resources.ApplyResources(this.picTwo, "picTwo");
			this.picTwo.Name = "picTwo";
			// 
			// picOne
			// 
			this.picOne.BorderShadowColor = System.Drawing.Color.Empty;
			this.picOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			resources.ApplyResources(this.picOne, "picOne");
			this.picOne.Name = "picOne";
			// 
			// txtLevelThree
			// 
			appearance7.BackColor = System.Drawing.Color.White;
			this.txtLevelThree.Appearance = appearance7;
			this.txtLevelThree.BackColor = System.Drawing.Color.White;
			this.txtLevelThree.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtLevelThree.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtLevelThree, "txtLevelThree");
			this.txtLevelThree.MaxLength = 50;
			this.txtLevelThree.Name = "txtLevelThree";
			this.txtLevelThree.ReadOnly = true;
			this.txtLevelThree.TabStop = false;
			// 
			// txtLevelTwo
			// 
			appearance8.BackColor = System.Drawing.Color.White;
			this.txtLevelTwo.Appearance = appearance8;
			this.txtLevelTwo.BackColor = System.Drawing.Color.White;
			this.txtLevelTwo.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtLevelTwo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtLevelTwo, "txtLevelTwo");
			this.txtLevelTwo.MaxLength = 50;
			this.txtLevelTwo.Name = "txtLevelTwo";
			this.txtLevelTwo.ReadOnly = true;
			this.txtLevelTwo.TabStop = false;
			// 
			// txtLevelOne
			// 
			appearance9.BackColor = System.Drawing.Color.White;
			this.txtLevelOne.Appearance = appearance9;
			this.txtLevelOne.BackColor = System.Drawing.Color.White;
			this.txtLevelOne.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtLevelOne.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtLevelOne, "txtLevelOne");
			this.txtLevelOne.MaxLength = 50;
			this.txtLevelOne.Name = "txtLevelOne";
			this.txtLevelOne.ReadOnly = true;
			this.txtLevelOne.TabStop = false;
			// 
			// ultraLabel4
			// 
			resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
			this.ultraLabel4.Name = "ultraLabel4";
			// 
			// lblAbTh
			// 
			resources.ApplyResources(this.lblAbTh, "lblAbTh");
			this.lblAbTh.Name = "lblAbTh";
			// 
			// ultraLabel2
			// 
			resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
			this.ultraLabel2.Name = "ultraLabel2";
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.chkSafe);
			this.ultraTabPageControl2.Controls.Add(this.ugbSafe);
			resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			// 
			// chkSafe
			// 
			this.chkSafe.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.chkSafe, "chkSafe");
			this.chkSafe.Name = "chkSafe";
			this.chkSafe.CheckedChanged += new System.EventHandler(this.chkSafe_CheckedChanged);
			// 
			// ugbSafe
			// 
			this.ugbSafe.Controls.Add(this.txtUpperLimit);
			this.ugbSafe.Controls.Add(this.txtLowerLimit);
			this.ugbSafe.Controls.Add(this.chkIncludeUpperLimit);
			this.ugbSafe.Controls.Add(this.chkIncludeLowerLimit);
			this.ugbSafe.Controls.Add(this.ultraLabel7);
			this.ugbSafe.Controls.Add(this.ultraLabel6);
			this.ugbSafe.Controls.Add(this.lblSMTh);
			resources.ApplyResources(this.ugbSafe, "ugbSafe");
			this.ugbSafe.Name = "ugbSafe";
			this.ugbSafe.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
			// 
			// txtUpperLimit
			// 
			appearance10.BackColor = System.Drawing.Color.White;
			this.txtUpperLimit.Appearance = appearance10;
			this.txtUpperLimit.BackColor = System.Drawing.Color.White;
			this.txtUpperLimit.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtUpperLimit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtUpperLimit, "txtUpperLimit");
			this.txtUpperLimit.MaskInput = "-nnn,nnn,nnn.nn";
			this.txtUpperLimit.Name = "txtUpperLimit";
			this.txtUpperLimit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtUpperLimit.PromptChar = ' ';
			this.txtUpperLimit.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtUpperLimit.Enter += new System.EventHandler(this.txtUpperLimit_Enter);
			// 
			// txtLowerLimit
			// 
			appearance11.BackColor = System.Drawing.Color.White;
			this.txtLowerLimit.Appearance = appearance11;
			this.txtLowerLimit.BackColor = System.Drawing.Color.White;
			this.txtLowerLimit.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtLowerLimit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtLowerLimit, "txtLowerLimit");
			this.txtLowerLimit.MaskInput = "-nnn,nnn,nnn.nn";
			this.txtLowerLimit.Name = "txtLowerLimit";
			this.txtLowerLimit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtLowerLimit.PromptChar = ' ';
			this.txtLowerLimit.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtLowerLimit.Enter += new System.EventHandler(this.txtLowerLimit_Enter);
			// 
			// chkIncludeUpperLimit
			// 
			this.chkIncludeUpperLimit.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.chkIncludeUpperLimit, "chkIncludeUpperLimit");
			this.chkIncludeUpperLimit.Name = "chkIncludeUpperLimit";
			this.chkIncludeUpperLimit.CheckedChanged += new System.EventHandler(this.ValueChanged);
			// 
			// chkIncludeLowerLimit
			// 
			this.chkIncludeLowerLimit.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.chkIncludeLowerLimit, "chkIncludeLowerLimit");
			this.chkIncludeLowerLimit.Name = "chkIncludeLowerLimit";
			this.chkIncludeLowerLimit.CheckedChanged += new System.EventHandler(this.ValueChanged);
			// 
			// ultraLabel7
			// 
			resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
			this.ultraLabel7.Name = "ultraLabel7";
			// 
			// ultraLabel6
			// 
			resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
			this.ultraLabel6.Name = "ultraLabel6";
			// 
			// lblSMTh
			// 
			resources.ApplyResources(this.lblSMTh, "lblSMTh");
			this.lblSMTh.Name = "lblSMTh";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.chkRelative);
			this.ultraTabPageControl3.Controls.Add(this.ugbRelative);
			resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			// 
			// chkRelative
			// 
			this.chkRelative.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.chkRelative, "chkRelative");
			this.chkRelative.Name = "chkRelative";
			this.chkRelative.CheckedChanged += new System.EventHandler(this.chkRelative_CheckedChanged);
			// 
			// ugbRelative
			// 
			this.ugbRelative.Controls.Add(this.label4);
			this.ugbRelative.Controls.Add(this.optStartingValue);
			this.ugbRelative.Controls.Add(this.lblP4);
			this.ugbRelative.Controls.Add(this.lblP3);
			this.ugbRelative.Controls.Add(this.lblP2);
			this.ugbRelative.Controls.Add(this.lblP1);
			this.ugbRelative.Controls.Add(this.txtDecreDanger);
			this.ugbRelative.Controls.Add(this.txtDecreWarning);
			this.ugbRelative.Controls.Add(this.txtIncreDanger);
			this.ugbRelative.Controls.Add(this.txtIncreWarning);
			this.ugbRelative.Controls.Add(this.cmdSelectRefVal);
			this.ugbRelative.Controls.Add(this.lblRMTh);
			this.ugbRelative.Controls.Add(this.optReferenceValue);
			this.ugbRelative.Controls.Add(this.optPreviousValue);
			this.ugbRelative.Controls.Add(this.label7);
			this.ugbRelative.Controls.Add(this.label8);
			this.ugbRelative.Controls.Add(this.label6);
			this.ugbRelative.Controls.Add(this.label5);
			this.ugbRelative.Controls.Add(this.chkGrowingDown);
			this.ugbRelative.Controls.Add(this.chkGrowingUp);
			this.ugbRelative.Controls.Add(this.txtReferenceValue);
			resources.ApplyResources(this.ugbRelative, "ugbRelative");
			this.ugbRelative.Name = "ugbRelative";
			this.ugbRelative.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.VisualStudio2005;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// optStartingValue
			// 
			resources.ApplyResources(this.optStartingValue, "optStartingValue");
			this.optStartingValue.Name = "optStartingValue";
			this.optStartingValue.UseVisualStyleBackColor = true;
			this.optStartingValue.CheckedChanged += new System.EventHandler(this.optStartingValue_CheckedChanged);
			// 
			// lblP4
			// 
			resources.ApplyResources(this.lblP4, "lblP4");
			this.lblP4.Name = "lblP4";
			// 
			// lblP3
			// 
			resources.ApplyResources(this.lblP3, "lblP3");
			this.lblP3.Name = "lblP3";
			// 
			// lblP2
			// 
			resources.ApplyResources(this.lblP2, "lblP2");
			this.lblP2.Name = "lblP2";
			// 
			// lblP1
			// 
			resources.ApplyResources(this.lblP1, "lblP1");
			this.lblP1.Name = "lblP1";
			// 
			// txtDecreDanger
			// 
			appearance12.BackColor = System.Drawing.Color.White;
			this.txtDecreDanger.Appearance = appearance12;
			this.txtDecreDanger.BackColor = System.Drawing.Color.White;
			this.txtDecreDanger.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtDecreDanger.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtDecreDanger, "txtDecreDanger");
			this.txtDecreDanger.Name = "txtDecreDanger";
			this.txtDecreDanger.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtDecreDanger.PromptChar = ' ';
			this.txtDecreDanger.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtDecreDanger.Enter += new System.EventHandler(this.txtDecreDanger_Enter);
			// 
			// txtDecreWarning
			// 
			appearance13.BackColor = System.Drawing.Color.White;
			this.txtDecreWarning.Appearance = appearance13;
			this.txtDecreWarning.BackColor = System.Drawing.Color.White;
			this.txtDecreWarning.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtDecreWarning.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtDecreWarning, "txtDecreWarning");
			this.txtDecreWarning.Name = "txtDecreWarning";
			this.txtDecreWarning.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtDecreWarning.PromptChar = ' ';
			this.txtDecreWarning.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtDecreWarning.Enter += new System.EventHandler(this.txtDecreWarning_Enter);
			// 
			// txtIncreDanger
			// 
			appearance14.BackColor = System.Drawing.Color.White;
			this.txtIncreDanger.Appearance = appearance14;
			this.txtIncreDanger.BackColor = System.Drawing.Color.White;
			this.txtIncreDanger.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtIncreDanger.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtIncreDanger, "txtIncreDanger");
			this.txtIncreDanger.Name = "txtIncreDanger";
			this.txtIncreDanger.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtIncreDanger.PromptChar = ' ';
			this.txtIncreDanger.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtIncreDanger.Enter += new System.EventHandler(this.txtIncreDanger_Enter);
			// 
			// txtIncreWarning
			// 
			appearance15.BackColor = System.Drawing.Color.White;
			this.txtIncreWarning.Appearance = appearance15;
			this.txtIncreWarning.BackColor = System.Drawing.Color.White;
			this.txtIncreWarning.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtIncreWarning.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtIncreWarning, "txtIncreWarning");
			this.txtIncreWarning.Name = "txtIncreWarning";
			this.txtIncreWarning.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.txtIncreWarning.PromptChar = ' ';
			this.txtIncreWarning.ValueChanged += new System.EventHandler(this.ValueChanged);
			this.txtIncreWarning.Enter += new System.EventHandler(this.txtIncreWarning_Enter);
			// 
			// cmdSelectRefVal
			// 
			this.cmdSelectRefVal.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.cmdSelectRefVal, "cmdSelectRefVal");
			this.cmdSelectRefVal.Name = "cmdSelectRefVal";
			this.cmdSelectRefVal.Click += new System.EventHandler(this.cmdSelectRefVal_Click);
			// 
			// lblRMTh
			// 
			resources.ApplyResources(this.lblRMTh, "lblRMTh");
			this.lblRMTh.Name = "lblRMTh";
			// 
			// optReferenceValue
			// 
			resources.ApplyResources(this.optReferenceValue, "optReferenceValue");
			this.optReferenceValue.Name = "optReferenceValue";
			this.optReferenceValue.UseVisualStyleBackColor = true;
			this.optReferenceValue.CheckedChanged += new System.EventHandler(this.optReferenceValue_CheckedChanged);
			// 
			// optPreviousValue
			// 
			resources.ApplyResources(this.optPreviousValue, "optPreviousValue");
			this.optPreviousValue.Checked = true;
			this.optPreviousValue.Name = "optPreviousValue";
			this.optPreviousValue.TabStop = true;
			this.optPreviousValue.UseVisualStyleBackColor = true;
			this.optPreviousValue.CheckedChanged += new System.EventHandler(this.optPreviousValue_CheckedChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// chkGrowingDown
			// 
			resources.ApplyResources(this.chkGrowingDown, "chkGrowingDown");
			this.chkGrowingDown.Checked = true;
			this.chkGrowingDown.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGrowingDown.Name = "chkGrowingDown";
			this.chkGrowingDown.UseVisualStyleBackColor = true;
			this.chkGrowingDown.CheckedChanged += new System.EventHandler(this.chkGrowingDown_CheckedChanged);
			// 
			// chkGrowingUp
			// 
			resources.ApplyResources(this.chkGrowingUp, "chkGrowingUp");
			this.chkGrowingUp.Checked = true;
			this.chkGrowingUp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGrowingUp.Name = "chkGrowingUp";
			this.chkGrowingUp.UseVisualStyleBackColor = true;
			this.chkGrowingUp.CheckedChanged += new System.EventHandler(this.chkGrowingUp_CheckedChanged);
			// 
			// txtReferenceValue
			// 
			resources.ApplyResources(this.txtReferenceValue, "txtReferenceValue");
			this.txtReferenceValue.Name = "txtReferenceValue";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.optExtended);
			this.ultraGroupBox1.Controls.Add(this.optBasic);
			this.ultraGroupBox1.Controls.Add(this.cmdNext);
			this.ultraGroupBox1.Controls.Add(this.cmdPrevious);
			this.ultraGroupBox1.Controls.Add(this.txtAlarmName);
			this.ultraGroupBox1.Controls.Add(this.cmbTriggerOn);
			this.ultraGroupBox1.Controls.Add(this.ucSensorList);
			this.ultraGroupBox1.Controls.Add(this.label1);
			this.ultraGroupBox1.Controls.Add(this.label2);
			this.ultraGroupBox1.Controls.Add(this.label3);
			resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// optExtended
			// 
			resources.ApplyResources(this.optExtended, "optExtended");
			this.optExtended.Name = "optExtended";
			this.optExtended.TabStop = true;
			this.optExtended.UseVisualStyleBackColor = true;
			this.optExtended.CheckedChanged += new System.EventHandler(this.optExtended_CheckedChanged);
			// 
			// optBasic
			// 
			resources.ApplyResources(this.optBasic, "optBasic");
			this.optBasic.Checked = true;
			this.optBasic.Name = "optBasic";
			this.optBasic.TabStop = true;
			this.optBasic.UseVisualStyleBackColor = true;
			this.optBasic.CheckedChanged += new System.EventHandler(this.optBasic_CheckedChanged);
			// 
			// cmdNext
			// 
			this.cmdNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.cmdNext, "cmdNext");
			this.cmdNext.Name = "cmdNext";
			resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
			this.uToolTips.SetUltraToolTip(this.cmdNext, ultraToolTipInfo1);
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdPrevious
			// 
			this.cmdPrevious.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.cmdPrevious, "cmdPrevious");
			this.cmdPrevious.Name = "cmdPrevious";
			resources.ApplyResources(ultraToolTipInfo2, "ultraToolTipInfo2");
			this.uToolTips.SetUltraToolTip(this.cmdPrevious, ultraToolTipInfo2);
			this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
			// 
			// txtAlarmName
			// 
			appearance16.BackColor = System.Drawing.Color.White;
			this.txtAlarmName.Appearance = appearance16;
			this.txtAlarmName.BackColor = System.Drawing.Color.White;
			this.txtAlarmName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.txtAlarmName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			resources.ApplyResources(this.txtAlarmName, "txtAlarmName");
			this.txtAlarmName.MaxLength = 50;
			this.txtAlarmName.Name = "txtAlarmName";
			this.txtAlarmName.ValueChanged += new System.EventHandler(this.ValueChanged);
			// 
			// cmbTriggerOn
			// 
			this.cmbTriggerOn.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			this.cmbTriggerOn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.cmbTriggerOn.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.cmbTriggerOn.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			resources.ApplyResources(this.cmbTriggerOn, "cmbTriggerOn");
			this.cmbTriggerOn.Name = "cmbTriggerOn";
			this.cmbTriggerOn.ValueChanged += new System.EventHandler(this.cmbTriggerOn_ValueChanged);
			// 
			// ucSensorList
			// 
			this.ucSensorList.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
			appearance17.BackColor = System.Drawing.SystemColors.Window;
			appearance17.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ucSensorList.DisplayLayout.Appearance = appearance17;
			ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn2.Header.VisiblePosition = 1;
			ultraGridColumn2.Hidden = true;
			ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption");
			ultraGridColumn3.Header.VisiblePosition = 2;
			ultraGridColumn3.Hidden = true;
			ultraGridColumn3.Width = 77;
			ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption1");
			ultraGridColumn4.Header.VisiblePosition = 3;
			ultraGridColumn4.Width = 305;
			ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn5.Header.VisiblePosition = 4;
			ultraGridColumn5.Hidden = true;
			ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn6.Header.VisiblePosition = 5;
			ultraGridColumn6.Hidden = true;
			ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn7.Header.VisiblePosition = 6;
			ultraGridColumn7.Hidden = true;
			ultraGridColumn8.Header.VisiblePosition = 7;
			ultraGridColumn8.Hidden = true;
			ultraGridBand1.Columns.AddRange(new object[] {
				ultraGridColumn1,
				ultraGridColumn2,
				ultraGridColumn3,
				ultraGridColumn4,
				ultraGridColumn5,
				ultraGridColumn6,
				ultraGridColumn7,
				ultraGridColumn8});
			this.ucSensorList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ucSensorList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ucSensorList.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance18.BorderColor = System.Drawing.SystemColors.Window;
			this.ucSensorList.DisplayLayout.GroupByBox.Appearance = appearance18;
			appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ucSensorList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
			this.ucSensorList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance20.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance20.BackColor2 = System.Drawing.SystemColors.Control;
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance20.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ucSensorList.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
			this.ucSensorList.DisplayLayout.MaxColScrollRegions = 1;
			this.ucSensorList.DisplayLayout.MaxRowScrollRegions = 1;
			appearance21.BackColor = System.Drawing.SystemColors.Window;
			appearance21.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ucSensorList.DisplayLayout.Override.ActiveCellAppearance = appearance21;
			appearance22.BackColor = System.Drawing.SystemColors.Highlight;
			appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ucSensorList.DisplayLayout.Override.ActiveRowAppearance = appearance22;
			this.ucSensorList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ucSensorList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance23.BackColor = System.Drawing.SystemColors.Window;
			this.ucSensorList.DisplayLayout.Override.CardAreaAppearance = appearance23;
			appearance24.BorderColor = System.Drawing.Color.Silver;
			appearance24.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ucSensorList.DisplayLayout.Override.CellAppearance = appearance24;
			this.ucSensorList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ucSensorList.DisplayLayout.Override.CellPadding = 0;
			appearance25.BackColor = System.Drawing.SystemColors.Control;
			appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance25.BorderColor = System.Drawing.SystemColors.Window;
			this.ucSensorList.DisplayLayout.Override.GroupByRowAppearance = appearance25;
			resources.ApplyResources(appearance28, "appearance28");
			this.ucSensorList.DisplayLayout.Override.HeaderAppearance = appearance28;
			this.ucSensorList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ucSensorList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance26.BackColor = System.Drawing.SystemColors.Window;
			appearance26.BorderColor = System.Drawing.Color.Silver;
			this.ucSensorList.DisplayLayout.Override.RowAppearance = appearance26;
			this.ucSensorList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance27.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ucSensorList.DisplayLayout.Override.TemplateAddRowAppearance = appearance27;
			this.ucSensorList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ucSensorList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ucSensorList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ucSensorList.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
			this.ucSensorList.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			resources.ApplyResources(this.ucSensorList, "ucSensorList");
			this.ucSensorList.Name = "ucSensorList";
			this.ucSensorList.ValueChanged += new System.EventHandler(this.ucSensorList_ValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// utcAlarmModes
			// 
			this.utcAlarmModes.Controls.Add(this.ultraTabSharedControlsPage1);
			this.utcAlarmModes.Controls.Add(this.ultraTabPageControl1);
			this.utcAlarmModes.Controls.Add(this.ultraTabPageControl2);
			this.utcAlarmModes.Controls.Add(this.ultraTabPageControl3);
			resources.ApplyResources(this.utcAlarmModes, "utcAlarmModes");
			this.utcAlarmModes.Name = "utcAlarmModes";
			this.utcAlarmModes.SharedControlsPage = this.ultraTabSharedControlsPage1;
			ultraTab1.TabPage = this.ultraTabPageControl1;
			resources.ApplyResources(ultraTab1, "ultraTab1");
			ultraTab1.ForceApplyResources = "";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			resources.ApplyResources(ultraTab2, "ultraTab2");
			ultraTab2.ForceApplyResources = "";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			resources.ApplyResources(ultraTab3, "ultraTab3");
			ultraTab3.ForceApplyResources = "";
			this.utcAlarmModes.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab1,
				ultraTab2,
				ultraTab3});
			this.utcAlarmModes.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
			// 
			// ultraTabSharedControlsPage1
			// 
			resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			// 
			// cmdSave
			// 
			this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdAttach
			// 
			this.cmdAttach.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			resources.ApplyResources(this.cmdAttach, "cmdAttach");
			this.cmdAttach.Name = "cmdAttach";
			this.cmdAttach.Click += new System.EventHandler(this.cmdAttach_Click);
			// 
			// uToolTips
			// 
			appearance29.FontData.Name = resources.GetString("resource.Name");
			this.uToolTips.Appearance = appearance29;
			this.uToolTips.ContainingControl = this;
			this.uToolTips.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.WindowsVista;
			appearance30.FontData.Name = resources.GetString("resource.Name1");
			this.uToolTips.ToolTipTitleAppearance = appearance30;
			// 
			// frmAlarm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.utcAlarmModes);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.cmdAttach);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAlarm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAlarm_FormClosing);
			this.Load += new System.EventHandler(this.frmAlarm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAlarm_KeyDown);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkAbsolute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbAbsolute)).EndInit();
			this.ugbAbsolute.ResumeLayout(false);
			this.ugbAbsolute.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbValidThree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbValidTwo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbValidOne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThresholdThree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThresholdTwo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThresholdOne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLevelThree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLevelTwo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLevelOne)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkSafe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbSafe)).EndInit();
			this.ugbSafe.ResumeLayout(false);
			this.ugbSafe.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUpperLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLowerLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeUpperLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeLowerLimit)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkRelative)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbRelative)).EndInit();
			this.ugbRelative.ResumeLayout(false);
			this.ugbRelative.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDecreDanger)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDecreWarning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIncreDanger)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIncreWarning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtAlarmName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTriggerOn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ucSensorList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utcAlarmModes)).EndInit();
			this.utcAlarmModes.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
    }
}
