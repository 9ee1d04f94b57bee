/*
 * Sits between the screens and MeasurementDataAccess for sensor readings. Each instance is bound
 * to one sensor group and usually one category, checks attached wave files, converts values
 * between the configured display unit and the stored unit, and passes on saves, updates, deletes
 * and reads. Two static caches shared by every instance hold the readings and the per-category
 * views built from them. RetrieveAllMeasurements fills both caches from the current and rescue
 * databases, and the refresh methods patch or rebuild them. Collector rows are grouped into
 * measurements, and matrix lines summarise cached readings, so the static cache must be loaded
 * before the calls that read it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;

using UltraWave_Suite.Sensor;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Node;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Views.Measurement;
using UltraWave_Suite.Views.TreeView;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.ReadingsMatrix.Model;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementBusinessLogic
    {
        /// <summary>
        /// Looks up the message and caption texts used by this class by resource key, with
        /// BLShared.CurrentUICulture passed on each lookup. ResourceManager.GetString returns null
        /// for a key the resources do not contain, so a renamed key gives an empty box or a null
        /// message rather than an exception.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Measurement.MeasurementStrings", Assembly.GetExecutingAssembly());
        private static ResourceManager _ResManagerAlarmStrings = new ResourceManager("UltraWave_Suite.Alarm.AlarmStrings", Assembly.GetExecutingAssembly());

        
        /// <summary>
        /// This is a process-wide reading cache shared by all instances; null means it has not been
        /// loaded yet. RetrieveAllMeasurements fills it, and RefershMeasurementViews(int) patches
        /// one subtree.
        /// </summary>
        private static List<MeasurementBase> _Measurements = null;
        /// <summary>
        /// These are cached per-category views built from _Measurements through FilterMeasurements,
        /// so a view can hold fewer readings than the cache.
        /// </summary>
        private static List<MeasurementView> _MeasurementViews = null;

        /// <summary>
        /// Each instance owns one data-access object, and the instance methods reach the
        /// measurement tables through it together with _CurrentType. The static methods further
        /// down either create their own MeasurementDataAccess or build a fresh instance of this
        /// class, so they never share this field with a caller's instance.
        /// </summary>
        private MeasurementDataAccess _DataAccess = new MeasurementDataAccess();

        /// <summary>
        /// Chooses the data-access branch, the switch case in RetrieveMeasurements and the unit
        /// conversion applied on save and update. The same MeasurementID given to instances of
        /// different groups is looked up under different groups, so an ID is only meaningful
        /// together with an instance of the group it was saved under.
        /// </summary>
        private SensorBusinessLogic.SensorGroups _CurrentType;
        /// <summary>
        /// Null after the parameterless and type-only constructors. The single-category calls pass
        /// it through Convert.ToInt32, which turns null into 0, and readings built from collector
        /// rows copy it as their CategoryID, so such readings carry a null category when the
        /// instance has none.
        /// </summary>
        private int? _CategoryID;
        /// <summary>
        /// Working list behind _CategoryIDsString. RetrieveAllMeasurements(int) replaces it with a
        /// new list before collecting each group, so IDs gathered for one sensor group never reach
        /// the query for the next group.
        /// </summary>
        private List<string> _CategoryIDs = new List<string>();
        /// <summary>
        /// These are the category IDs as text, passed to the list queries. The single-category
        /// constructors set it to that one ID. RetrieveAllMeasurements(int) replaces it once for
        /// each sensor group.
        /// </summary>
        private string[] _CategoryIDsString;
        /// <summary>
        /// Set only by the two constructors that load or receive a node; every other constructor
        /// leaves it null, and the MeasurementNode property then returns that null to callers.
        /// </summary>
        private MeasurementNode _Category;

        /// <summary>
        /// With type None and no category, category-based calls query category 0.
        /// </summary>
        public MeasurementBusinessLogic()
        {
            _CurrentType = SensorBusinessLogic.SensorGroups.None;
        }

        /// <summary>
        /// Fixes only the sensor group. _CategoryID stays null and _CategoryIDsString is never
        /// assigned, so single-category calls query category 0 and the list queries that take the
        /// ID array receive a null array.
        /// </summary>
        public MeasurementBusinessLogic(SensorBusinessLogic.SensorGroups MeasurementType)
        {
            _CurrentType = MeasurementType;
        }

        /// <summary>
        /// The category is loaded first, and one without a sensor throws GARRALIAException, because
        /// _CurrentType is taken from that sensor.
        /// </summary>
        public MeasurementBusinessLogic(int CategoryID)
        {
            // The second argument false is passed through unchanged. If RetrieveCategory returned
            // null, reading CategoryDetail below would throw NullReferenceException before the
            // sensor check runs, so the caller would not see GARRALIAException in that case.
            NodeBusinessLogic category_bus_logic = new NodeBusinessLogic();
            _Category = category_bus_logic.RetrieveCategory(CategoryID, false);

            if (_Category.CategoryDetail.CategorySensor == null)
            {
                // The message text comes from the String17 resource. The second and third
                // arguments name a class and a method as plain text, the same three-part pattern
                // every GARRALIAException raised in this class follows.
                throw new GARRALIAException(_ResManager.GetString("String17", BLShared.CurrentUICulture), "MeasurementBusinessLogic", "MeasurementBusinessLogic(int CategoryID)");
            }

            // Taking the group from the category's own sensor keeps this instance's queries and
            // unit conversions consistent with how the category is configured, which the
            // constructor that accepts the type as an argument does not check.
            _CurrentType = _Category.CategoryDetail.CategorySensor.SensorGroupType;
            _CategoryID = CategoryID;

            // A one-element ID array, so the list queries that take _CategoryIDsString cover this
            // category alone. Example: category 42 gives the array holding only "42", and
            // RetrieveRPMMeasurements(true, true) then reads only that category.
            _CategoryIDs = new List<string>();
            _CategoryIDs.Add(CategoryID.ToString());
            _CategoryIDsString = _CategoryIDs.ToArray();
        }

        /// <summary>
        /// The same rule applies to a given node. NodeID must be set, since NodeID.Value throws
        /// when it is null.
        /// </summary>
        public MeasurementBusinessLogic(MeasurementNode CurrentCategory)
        {
            // The node is used as given and not reloaded, so its CategoryDetail must already be
            // populated; a null CategoryDetail throws NullReferenceException on the sensor check
            // instead of the wrapped exception.
            _Category = CurrentCategory;
            if (_Category.CategoryDetail.CategorySensor == null)
            {
                throw new GARRALIAException(_ResManager.GetString("String17", BLShared.CurrentUICulture), "MeasurementBusinessLogic", "MeasurementBusinessLogic(int CategoryID)");
            }
            _CurrentType = _Category.CategoryDetail.CategorySensor.SensorGroupType;
            _CategoryID = CurrentCategory.NodeID;

            _CategoryIDs = new List<string>();
            _CategoryIDs.Add(CurrentCategory.NodeID.Value.ToString());
            _CategoryIDsString = _CategoryIDs.ToArray();
        }

        /// <summary>
        /// The type is taken as given, without checking it against the category.
        /// </summary>
        public MeasurementBusinessLogic(int CategoryID, SensorBusinessLogic.SensorGroups MeasurementType)
        {
            // Nothing is loaded here, so _Category stays null and the MeasurementNode property
            // returns null for instances built this way. The type is trusted as given for every
            // later save, update and read.
            _CategoryID = CategoryID;
            _CurrentType = MeasurementType;

            _CategoryIDs = new List<string>();
            _CategoryIDs.Add(CategoryID.ToString());
            _CategoryIDsString = _CategoryIDs.ToArray();
        }

        /// <summary>
        /// Only the extended ultrasound, acoustic and accelerometer types check the wave file. A
        /// missing file passes; an invalid one shows an error box and fails validation. Every other
        /// type always passes.
        /// </summary>
        private bool ValidateMeasurement(MeasurementBase CurrentMeasurement)
        {
            try
            {
                bool BResult = true;

                if (_CurrentType == SensorBusinessLogic.SensorGroups.Acoustic_Extended || _CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                {
                    // The cast depends on the group: an object that is not an ExtendedMeasurement
                    // gives null here and passes unchecked, so validation only inspects objects of
                    // the class the group expects.
                    ExtendedMeasurement _Measument = CurrentMeasurement as ExtendedMeasurement;
                    if (_Measument != null)
                    {
                        if (_Measument.AttachedWaveFile != null)
                        {
                            if (!_Measument.AttachedWaveFile.IsValid())
                            {
                                // String11 supplies the text and String12 the caption, the same
                                // pair used in the accelerometer branch. MessageBox.Show is modal,
                                // so the save or update that called this method waits until the
                                // user closes the box before returning.
                                MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                BResult = false;
                            }
                        }
                    }
                }
                else if (_CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                {
                    // Accelerometer_Extended readings are checked through
                    // AcceleroDynamicMeasurement instead of ExtendedMeasurement. In both branches
                    // IsValid on the attached wave file is the only test applied; no value ranges
                    // are checked.
                    AcceleroDynamicMeasurement _Measument = CurrentMeasurement as AcceleroDynamicMeasurement;
                    if (_Measument != null)
                    {
                        if (_Measument.AttachedWaveFile != null)
                        {
                            if (!_Measument.AttachedWaveFile.IsValid())
                            {
                                MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture), _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                BResult = false;
                            }
                        }
                    }
                }

                return BResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool InitializeMeasurement()
        {
            try
            {
                // Asks the data layer to create its database objects. True is returned only when
                // that call completes; any exception reaches the caller, so this method never
                // returns false.
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This uses its own data-access object, so it can run before any instance exists.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                MeasurementDataAccess _DataAccess = new MeasurementDataAccess();
                return _DataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                // Only the message text of the caught exception is handed to GARRALIAException;
                // its type and stack are not passed on, so callers see the wrapped exception
                // alone.
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        public bool IsManualMeasurement(int MeasurementID)
        {
            bool Result = false;
            try
            {
                // When the mutex is not obtained, the result stays false and no query runs.
                if (MainForm.WaitMutex())
                    Result = _DataAccess.IsManualMeasurement(MeasurementID, _CurrentType);

                return Result;
            }
            catch (Exception ex)
            {
                // Errors from the query are wrapped with only their message. The finally block
                // below still runs after the wrap, before the exception leaves the method.
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "IsManualMeasurement(int MeasurementID)");
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
        }

        public double? RetrieveSensitivity(int MeasurementID)
        {
            try
            {
                // Unlike IsManualMeasurement, this call does not take the main-form mutex. The
                // nullable result is passed through unchanged, so null reaches the caller whenever
                // the data layer returns it.
                return _DataAccess.RetrieveSensitivity(MeasurementID, _CurrentType);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "RetrieveSensitivity(int MeasurementID)");
            }
        }

        public bool SaveMeasurement(MeasurementBase CurrentMeasurement)
        {
            // The one-argument form uses the plain insert path of the data layer rather than the
            // attach variant.
            return SaveMeasurement(CurrentMeasurement, false);
        }

        public bool SaveMeasurement(MeasurementBase CurrentMeasurement, bool IsAttach)
        {
            int? beginTestMeasurementId;
            beginTestMeasurementId = null;
            try
            {
                // Validation, unit conversion and the insert all happen in
                // SaveMeasurementAndRetrieveLastID, which catches its own exceptions and shows
                // them in a message box, so most failures arrive here as a null ID and become
                // false without reaching the catch below.
                beginTestMeasurementId = SaveMeasurementAndRetrieveLastID(CurrentMeasurement, IsAttach);
                // True exactly when the data layer returned a row ID.
                return beginTestMeasurementId == null ? false : true;                    
            }
            catch (Exception e)
            {
                // Errors reaching here are logged and reported as false, never rethrown.
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                return false;
            }
        }

        public int? SaveMeasurementAndRetrieveLastID(MeasurementBase CurrentMeasurement, bool IsAttach, bool needUnitConversion = true)
        {
            int? beginTestMeasurementId = null;
            try
            {
                // When validation fails, nothing is saved and null is returned. The user has
                // already seen the error box.
                if (ValidateMeasurement(CurrentMeasurement))
                {
                    // Conversion changes CurrentMeasurement in place, from the display unit to the
                    // stored unit. Saving the same object again converts it a second time. Pass
                    // needUnitConversion false when the values are already in stored units.
                    if (needUnitConversion)
                    {
                        if (_CurrentType == SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            // The private overload converts MeasuredPrimeValue in place and leaves
                            // a null value untouched; no other field of a temperature reading is
                            // converted before storing.
                            ConvertTemperatureValue(CurrentMeasurement, true);
                        }
                        else if (_CurrentType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                        {
                            // For humidity, only the temperature in MeasuredPrimeValue is
                            // converted. Relative humidity is stored as entered.
                            HumidityMeasurement _HumidityMeasurement = CurrentMeasurement as HumidityMeasurement;
                            // The as-cast above gives null for an object that is not a
                            // HumidityMeasurement. Reading MeasuredPrimeValue then throws, and the
                            // catch below shows the exception and returns null, so nothing is
                            // saved.
                            if (_HumidityMeasurement.MeasuredPrimeValue.HasValue)
                            {
                                _HumidityMeasurement.MeasuredPrimeValue = ConvertTemperatureValue(_HumidityMeasurement.MeasuredPrimeValue.Value, true);
                            }
                        }
                        else if (_CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || _CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            // For accelerometer groups, an object that is not an
                            // AcceleroStaticMeasurement reaches the converters as null and is
                            // saved unconverted.
                            ConvertAccelerationValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                            // Acceleration, meaning the prime and real peak values, and velocity,
                            // meaning Speed, are converted by two separate calls on the same
                            // object. MeasuredPeakValue is touched by neither call and is stored
                            // as entered.
                            ConvertVelocityValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                        }
                    }

                    // IsAttach picks the data-layer method: AttachAndSaveMeasurement when true,
                    // SaveMeasurement otherwise. Either way the returned int? is handed back
                    // unchanged as the new row ID.
                    if (IsAttach)
                    {
                        beginTestMeasurementId = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                    }
                    else
                    {
                        beginTestMeasurementId = _DataAccess.SaveMeasurement(CurrentMeasurement, _CurrentType);
                    }                

                   
                }
                // Null here means either that validation failed or that the data layer returned no
                // ID; callers receive the same value in both cases and cannot tell them apart.
                return beginTestMeasurementId;
            }
            catch (Exception ex)
            {
                // Any error is shown in a message box and not rethrown. The ID obtained so far,
                // usually null, is returned.
                MessageBox.Show(ex.ToString());
                return beginTestMeasurementId;
            }
        }

        public bool UpdateMeasurementParent(int NewParentID, int OldParentID, List<string> MeasureIDs)
        {
            try
            {
                // Moves the readings whose IDs are listed, given as text, from OldParentID to
                // NewParentID under the current sensor group. The bool comes straight from the
                // data layer, and errors are wrapped with their message only.
                return _DataAccess.UpdateMeasurementParent(NewParentID, OldParentID, MeasureIDs, _CurrentType);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "UpdateMeasurementParent(int ParentID, List<string> MeasureIDs)");
            }
        }

        public bool UpdateMeasurement(MeasurementBase CurrentMeasurement)
        {
            // The one-argument form uses the plain update, not the attach variant.
            return UpdateMeasurement(CurrentMeasurement, false);
        }

        public bool UpdateMeasurement(MeasurementBase CurrentMeasurement, bool IsAttach)
        {
            bool BResult = false;
            try
            {
                // Unit conversion changes the object in place, as in
                // SaveMeasurementAndRetrieveLastID, so the same object must not be updated twice
                // without reloading it.
                if (ValidateMeasurement(CurrentMeasurement))
                {
                    // Unlike the save path there is no switch to skip conversion here, so the
                    // object must hold display-unit values when passed in; stored-unit values
                    // would be converted a second time.
                    if (_CurrentType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        ConvertTemperatureValue(CurrentMeasurement, true);
                    }
                    else if (_CurrentType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        // As in the save path, a non-humidity object gives null here, the next
                        // line throws, and the catch reports it in a message box and returns
                        // false.
                        HumidityMeasurement _HumidityMeasurement = CurrentMeasurement as HumidityMeasurement;
                        if (_HumidityMeasurement.MeasuredPrimeValue.HasValue)
                        {
                            _HumidityMeasurement.MeasuredPrimeValue = ConvertTemperatureValue(_HumidityMeasurement.MeasuredPrimeValue.Value, true);
                        }
                    }
                    else if (_CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || _CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        ConvertAccelerationValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                        ConvertVelocityValue(CurrentMeasurement as AcceleroStaticMeasurement, true);
                    }

                    // AttachAndUpdateMeasurement is used when IsAttach is true and
                    // UpdateMeasurement otherwise; their bool result becomes the value this method
                    // returns.
                    if (IsAttach)
                    {
                        BResult = _DataAccess.AttachAndUpdateMeasurement(CurrentMeasurement, _CurrentType);
                    }
                    else
                    {
                        BResult = _DataAccess.UpdateMeasurement(CurrentMeasurement, _CurrentType);
                    }

                   
                }
                // False here means either that validation failed, after its own message box, or
                // that the data layer reported the update as not done.
                return BResult;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and reported as false instead of being rethrown.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        
        /// <summary>
        /// With no category set, Convert.ToInt32 turns the null _CategoryID into 0.
        /// </summary>
        public bool IsMeasurementExists(double PrimeValue, DateTime MeasureDate, int? DeviceSerialNumber)
        {            
            return _DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), PrimeValue, MeasureDate, _CurrentType, DeviceSerialNumber);
        }

        /// <summary>
        /// An existing row is matched on category, prime value, date-time, sensor group and
        /// instrument serial. The result is true only when a row ID is obtained, either by
        /// inserting or by finding and updating. An existing row that is left alone gives false.
        /// </summary>
        public bool RestoreMeasurement(MeasurementBase CurrentMeasurement, bool UpdateIfExists)
        {
            int? _ID = null;
            try
            {
                if (CurrentMeasurement != null)
                {
                    if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), CurrentMeasurement.MeasuredDateTime, _CurrentType, CurrentMeasurement.InstrumentSerial))
                    {
                        // The measurement's ToString text is appended to each verbose log line in
                        // this method, so the log shows which reading was inserted, updated or
                        // skipped.
                        String _LogMessage = "Measurement does not exist. Inserting measurement \n" + CurrentMeasurement.ToString();
                        Log.Instance.LogMsg(_LogMessage, Log.Level.Verbose);
                        // Restore goes straight to AttachAndSaveMeasurement: there is no
                        // ValidateMeasurement call and no unit conversion, so values are written
                        // exactly as they are held in the object.
                        _ID = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                    }
                    else
                    {
                        if (UpdateIfExists)
                        {
                            // The ID is looked up with the same key used by the existence check.
                            // It is then put on the measurement so the update targets the existing
                            // row.
                            _ID = _DataAccess.GetMeasurementID(Convert.ToInt32(_CategoryID), Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), CurrentMeasurement.MeasuredDateTime, _CurrentType, CurrentMeasurement.InstrumentSerial);
                            if (_ID != null)
                            {
                                string _LogMessage = "Measurement exists with ID - " + _ID + ". Updating measurement \n" + CurrentMeasurement.ToString();
                                Log.Instance.LogMsg(_LogMessage, Log.Level.Verbose);
                                CurrentMeasurement.MeasurementID = _ID;
                                // The result reported below depends on _ID alone; the bool
                                // returned by this update is not used.
                                _DataAccess.AttachAndUpdateMeasurement(CurrentMeasurement, _CurrentType);
                            }
                            else
                            {
                                
                                String _LogMessage = "Measurement exists but ID returns as null. Insert/Update failed. \n" + CurrentMeasurement.ToString();
                                Log.Instance.LogMsg(_LogMessage, Log.Level.Verbose);
                            }
                        }
                        else
                        {
                            string _LogMessage = "Measurement exists. Ignore update, since update is not requested. \n" + CurrentMeasurement.ToString();
                            Log.Instance.LogMsg(_LogMessage, Log.Level.Verbose);
                        }
                    }
                    if (_ID != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    String _LogMessage = "Measurement passed to restore is null. Skip restore.";
                    Log.Instance.LogMsg(_LogMessage, Log.Level.Error);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Restore errors are logged and reported as false, so a batch restore can go on
                // with the next reading.
                string _LogMessage = "Error occured while trying to restore measurement \n" + CurrentMeasurement.ToString() + "\n";                
                _LogMessage = "Error - " + ex.Message;
                Log.Instance.LogMsg(_LogMessage, Log.Level.Error);

                return false;
            }
        }

        /// <summary>
        /// Counter.NewMeasurements counts every insert attempt, before the returned ID is checked,
        /// so Counter must not be null. The result is true for an insert that returned an ID, or
        /// the update result when an update was requested.
        /// </summary>
        public bool RestoreMeasurement(MeasurementBase CurrentMeasurement, bool UpdateIfExists, Statistics Counter)
        {
            bool _BResult = false;
            try
            {
                // The same duplicate key as the other overload: category, prime value with null
                // read as 0, date-time, current group and instrument serial. Values are written
                // without validation or unit conversion.
                if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), CurrentMeasurement.MeasuredDateTime, _CurrentType, CurrentMeasurement.InstrumentSerial))
                {
                    int? _ID =_DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                    Counter.NewMeasurements = Counter.NewMeasurements + 1;
                    if (_ID.HasValue)
                        return true;
                }
                else
                {
                    // With UpdateIfExists false an existing reading is left as it is and the
                    // result stays false. Counter is not changed on this branch, whether or not an
                    // update runs.
                    if (UpdateIfExists)
                        _BResult = _DataAccess.AttachAndUpdateMeasurement(CurrentMeasurement, _CurrentType);
                }

                // False also results when the insert returned no ID, because _BResult is never set
                // on the insert branch; only the early return reports a successful insert.
                return _BResult;
            }
            catch (Exception ex)
            {
                // A null measurement or Counter ends here with a message box and false.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        public int? RestoreMeasurementAndRetrieveLastID(MeasurementBase CurrentMeasurement)
        {
            int? _ID = null;
            try
            {
                double? _Val = null;
                _Val = CurrentMeasurement.MeasuredPrimeValue;

                if (!_DataAccess.IsMeasurementExists(Convert.ToInt32(_CategoryID), Convert.ToDouble(_Val), CurrentMeasurement.MeasuredDateTime, _CurrentType, CurrentMeasurement.InstrumentSerial))
                {
                    // A new reading is inserted through the attach path without validation or unit
                    // conversion, and the returned ID, which may be null, is passed back.
                    _ID = _DataAccess.AttachAndSaveMeasurement(CurrentMeasurement, _CurrentType);
                }
                else
                {
                    // For an existing reading, the ID already on the object is returned without a
                    // lookup. It is null when the caller did not set it.
                    _ID = CurrentMeasurement.MeasurementID;
                }
                return _ID;
            }
            catch (Exception ex)
            {
                // _ID is still null here, because each assignment to it is the last step that can
                // throw. The full exception text, stack included, is shown in a message box.
                MessageBox.Show(ex.ToString());
                return _ID;
            }
        }

        public bool DeleteMeasurement(int MeasurementID, int NodeID)
        {
            // Answering No returns false and leaves the data untouched.
            if (MessageBox.Show(_ResManager.GetString("String18", BLShared.CurrentUICulture), _ResManager.GetString("String19", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // After the user confirms, the same steps run as in
                // DeleteMeasurementWithoutConfirmation. String18 supplies the question and
                // String19 the caption of the box.
                return DeleteMeasurementWithoutConfirmation(MeasurementID, NodeID);
            }

            return false;
        }

        public bool DeleteMeasurementWithoutConfirmation(int MeasurementID, int NodeID)
        {
            bool _BResult = false;

            // The wave file is removed only after the row was deleted. Its result is ignored, and
            // an exception from either call reaches the caller.
            if (_DataAccess.DeleteMeasurement(MeasurementID, _CurrentType))
            {
                _BResult = true;

                _DataAccess.DeleteWaveFile(MeasurementID, NodeID);
            }

            return _BResult;
        }

        public DateTime RetrieveMeasurementDateTime(int MeasurementID)
        {
            // The return type is not nullable, so DateTime.MinValue is the only sign that nothing
            // was read; callers compare against it rather than against null.
            DateTime _Return = DateTime.MinValue;
            try
            {
                // DateTime.MinValue is returned when the mutex is not obtained.
                if (MainForm.WaitMutex())
                {
                    _Return = _DataAccess.GetMeasurementDateTime(MeasurementID, _CurrentType);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
            return _Return;
        }

        public MeasurementBase RetrieveMeasurement(int MeasurementID)
        {
            // The group passed here decides which kind of reading the data layer reads; the result
            // is typed as the base class whatever the group.
            return _DataAccess.GetMeasurement(MeasurementID, _CurrentType);
        }

        public ExtendedMeasurement RetrieveUltrasoundExtendedMeasurement(int MeasurementID)
        {
            // These typed reads ignore _CurrentType and always ask for the given kind, so they
            // work on any instance, including one built without a category or group.
            return _DataAccess.GetUltrasoundExtendedMeasurement(MeasurementID);
        }

        public AcceleroDynamicMeasurement RetrieveAcceleroDynamicMeasurement(int MeasurementID)
        {
            return _DataAccess.GetAcceleroDynamicMeasurement(MeasurementID);
        }

        /// <summary>
        /// The wave cache flag is static, so switching it off for this bulk read affects every
        /// instance until it is switched back on below.
        /// </summary>
        public List<MeasurementBase> RetrieveMeasurements(bool WithOperator, bool WithAlarmLevel, bool WithWaveFile, bool WithWaveFileData)
        {
            List<MeasurementBase> lstTotalMeasurements = new List<MeasurementBase>();
            MeasurementDataAccess.IsWaveCacheActive = false;
            // A sensor group without a case here gives an empty list.
            switch (_CurrentType)
            {
                // Each case gets a typed list from the matching method and copies it element by
                // element into the base-class list, keeping the order the data layer returned. The
                // wave cases pass the three wave flags; WithAlarmLevel is not used by them.
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    {
                        List<ExtendedMeasurement> lstExtendedMeasurements = RetrieveAcousticExtendedMeasurements(WithOperator, WithWaveFile, WithWaveFileData);
                        for (int iCount = 0; iCount < lstExtendedMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstExtendedMeasurements[iCount]);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    {
                        // The ultrasound and accelerometer list methods hold the main-form mutex
                        // during their query; the acoustic list method and the static groups' list
                        // methods take no mutex.
                        List<ExtendedMeasurement> lstExtendedMeasurements = RetrieveUltrasoundExtendedMeasurements(WithOperator, WithWaveFile, WithWaveFileData);
                        for (int iCount = 0; iCount < lstExtendedMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstExtendedMeasurements[iCount]);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        List<AcceleroDynamicMeasurement> lstAcceleroMeasurements = RetrieveAcceleroDynamicMeasurements(WithOperator, WithWaveFile, WithWaveFileData);
                        for (int iCount = 0; iCount < lstAcceleroMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstAcceleroMeasurements[iCount]);                    
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.RPM:
                    {
                        // The static groups pass WithOperator and WithAlarmLevel; the wave flags
                        // are not passed to their queries.
                        List<RPMMeasurement> lstRPMMeasurements = RetrieveRPMMeasurements(WithOperator, WithAlarmLevel);
                        for (int iCount = 0; iCount < lstRPMMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstRPMMeasurements[iCount]);                       
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        List<TemperatureMeasurement> lstTemperatureMeasurements = RetrieveTemperatureMeasurements(WithOperator, WithAlarmLevel);
                        for (int iCount = 0; iCount < lstTemperatureMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstTemperatureMeasurements[iCount]);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    {
                        List<MFLMeasurement> lstMFLMeasurements = RetrieveMassFlowMeasurements(WithOperator, WithAlarmLevel);
                        for (int iCount = 0; iCount < lstMFLMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstMFLMeasurements[iCount]);
                       
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    {
                        List<HumidityMeasurement> lstHumidityMeasurements = RetrieveHumidityMeasurements(WithOperator, WithAlarmLevel);
                        for (int iCount = 0; iCount < lstHumidityMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstHumidityMeasurements[iCount]);
                        break;
                    }
            }
            // The flag is set back to true before returning, so a caller that had it off before
            // this call finds it on afterwards.
            MeasurementDataAccess.IsWaveCacheActive = true;
            return lstTotalMeasurements;
        }

        /// <summary>
        /// Only Ultrasound_Extended and Accelerometer_Extended are built from dynamic collector
        /// rows. Any other type gives an empty list.
        /// </summary>
        public List<MeasurementBase> RetrieveReadingPointOfMeasureDynamicParamFrom340(int originalCategoryId, List<DynamicReading340Result> dynamicReading340ResultList)
        {
            List<MeasurementBase> lstTotalMeasurements = new List<MeasurementBase>();
            MeasurementDataAccess.IsWaveCacheActive = false;
            // The switch reads _CurrentType, so the instance must be built for the sensor group of
            // the rows; originalCategoryId only selects which rows belong to the point being read.
            switch (_CurrentType)
            {
                
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    {
                        List<ExtendedMeasurement> lstExtendedMeasurements = RetrieveUltrasoundExtendedMeasurementsFrom340(originalCategoryId,dynamicReading340ResultList);
                        for (int iCount = 0; iCount < lstExtendedMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstExtendedMeasurements[iCount]);
                        break;
                    }
                
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        List<AcceleroDynamicMeasurement> lstAcceleroMeasurements = RetrieveAcceleroDynamicMeasurementsFrom340(originalCategoryId, dynamicReading340ResultList);
                        for (int iCount = 0; iCount < lstAcceleroMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstAcceleroMeasurements[iCount]);
                        break;
                    }

                
            }
            MeasurementDataAccess.IsWaveCacheActive = true;
            return lstTotalMeasurements;
        }

        /// <summary>
        /// Only RPM and Tempreture are built from static collector rows. Any other type gives an
        /// empty list.
        /// </summary>
        public List<MeasurementBase> RetrieveReadingPointOfMeasureStaticParamFrom340(int originalCategoryId, List<StaticReading340Result> staticReading340ResultList)
        {
            List<MeasurementBase> lstTotalMeasurements = new List<MeasurementBase>();
            MeasurementDataAccess.IsWaveCacheActive = false;
            switch (_CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.RPM:
                    {
                        List<RPMMeasurement> lstRPMMeasurements = RetrieveRPMMeasurementsFrom340(originalCategoryId, staticReading340ResultList);
                        for (int iCount = 0; iCount < lstRPMMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstRPMMeasurements[iCount]);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        List<TemperatureMeasurement> lstTemperatureMeasurements = RetrieveTemperatureMeasurementsFrom340(originalCategoryId, staticReading340ResultList);
                        for (int iCount = 0; iCount < lstTemperatureMeasurements.Count; iCount++)
                            lstTotalMeasurements.Add(lstTemperatureMeasurements[iCount]);
                        break;
                    }
                

            }
            MeasurementDataAccess.IsWaveCacheActive = true;
            return lstTotalMeasurements;
        }

        public MFLMeasurement RetrieveMassFlowMeasurement(int MeasurementID)
        {
            // Reads one mass flow reading by ID without consulting _CurrentType.
            return _DataAccess.GetMFLMeasurement(MeasurementID);
        }

        public List<ExtendedMeasurement> RetrieveUltrasoundExtendedMeasurements(string FilterConditions)
        {
            List<ExtendedMeasurement> lstMeasures = null;

            // Null, not an empty list, is returned when the mutex is not obtained.
            if (MainForm.WaitMutex())
            {
                try
                {
                    // This overload queries the single _CategoryID with the caller's filter text,
                    // not the ID array, so a null _CategoryID queries category 0.
                    lstMeasures = _DataAccess.GetUltrasoundExtendedMeasurements(Convert.ToInt32(_CategoryID), FilterConditions);
                }
                finally
                {
                    MainForm.ReleaseMutex();
                }
            }

            return lstMeasures;
        }

        public List<ExtendedMeasurement> RetrieveUltrasoundExtendedMeasurements(bool WithOperator, bool WithWaveFile, bool WithWaveFileData)
        {
            List<ExtendedMeasurement> lstMeasures = null;

            if (MainForm.WaitMutex())
            {
                try
                {
                    // Passes the ID array with an empty filter string; the leading true is the
                    // same constant every array-based list query in this class passes. The mutex
                    // is released in finally even when the query throws, and the exception then
                    // reaches the caller unwrapped.
                    lstMeasures = _DataAccess.GetUltrasoundExtendedMeasurements(_CategoryIDsString, true, WithOperator, WithWaveFile, WithWaveFileData, string.Empty);
                }
                finally
                {
                    MainForm.ReleaseMutex();
                }
            }

            return lstMeasures;
        }

        public List<ExtendedMeasurement> RetrieveUltrasoundExtendedMeasurementsFrom340(int? categoryId, List<DynamicReading340Result> dynamicReading340ResultList)
        {
            List<ExtendedMeasurement> lstMeasures = new List<ExtendedMeasurement>();
            DynamicReading340Result dynamicReading340Result = null;
            DynamicReading340Result dynamicReading340ResultNext = null;
            ExtendedMeasurement extendedMeasurement = null; ;
            NodeBusinessLogic node_bus_logic = new NodeBusinessLogic();
            int count = 0;
            try
            {
                if (!categoryId.HasValue)
                {
                    // A null categoryId, or no matching rows, gives an empty list, never null.
                    return lstMeasures;
                }
                // Only rows whose PointOfMeasureDynamic equals categoryId are kept, in their
                // original order. The run grouping below depends on that order: rows of one
                // reading must be adjacent, or that reading is split into several measurements.
                List<DynamicReading340Result> dynamicReading340ResultListWhere = dynamicReading340ResultList.Where(dynamicReading340Result => dynamicReading340Result.PointOfMeasureDynamic == Convert.ToInt32(categoryId)).ToList();
                // A null row list makes Where throw ArgumentNullException, which the catch below
                // wraps; an empty list, or one with no row for this point, stops here.
                if (dynamicReading340ResultListWhere.Count() == 0)
                {
                    return lstMeasures;
                }

                // The rows are read as runs that share ReadingPointOfMeasureDynamic. A measurement
                // is emitted when the next row starts a new run, and it is built from the last row
                // of the run that just ended. Example: reading IDs 10, 10, 11 give two
                // measurements. Reading 10 comes from the second row and reading 11 from the
                // third.
                dynamicReading340Result = dynamicReading340ResultListWhere[0];
                // count is the index of the row compared with the current one, so it starts at 1;
                // a single matching row skips the loop entirely and is emitted by the tail.
                count++;
                while (count < dynamicReading340ResultListWhere.Count)
                {
                    dynamicReading340ResultNext = dynamicReading340ResultListWhere[count];

                    // A change of reading ID closes the current run, so the current row, not the
                    // incoming one, is turned into a measurement here.
                    if (dynamicReading340ResultNext.ReadingPointOfMeasureDynamic != dynamicReading340Result.ReadingPointOfMeasureDynamic)
                    {
                        // The node is loaded from _CategoryID, not from categoryId, once for every
                        // emitted measurement. Filter and mixer frequencies come from that node.
                        MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                        extendedMeasurement = new ExtendedMeasurement();
                        // The reading point ID becomes the measurement ID. CategoryID comes from
                        // _CategoryID; the categoryId argument is used only to select rows.
                        extendedMeasurement.MeasurementID = dynamicReading340Result.ReadingPointOfMeasureDynamic;
                        extendedMeasurement.CategoryID = _CategoryID;
                        // Rms becomes the prime value, MaxRms the peak value and Peak the real
                        // peak. Because of the carry-forward below, each is the first non-null
                        // value of its run: MaxRms of 7.0 followed by null ends as 7.0.
                        extendedMeasurement.MeasuredPrimeValue = dynamicReading340Result.Rms;
                        extendedMeasurement.MeasuredPeakValue = dynamicReading340Result.MaxRms;
                        extendedMeasurement.RealPeakValue = dynamicReading340Result.Peak;
                        extendedMeasurement.Sensitivity = dynamicReading340Result.Sensivity;
                        extendedMeasurement.SensorSerial = dynamicReading340Result.SensorSerialNumber;
                        extendedMeasurement.InstrumentSerial = dynamicReading340Result.DeviceSerialNumber;
                        extendedMeasurement.SensorLCDateTime = dynamicReading340Result.SensorLastCalibDate;
                        extendedMeasurement.InstrumentLCDateTime = dynamicReading340Result.DeviceLastCalibDate;
                        extendedMeasurement.RecordTime = dynamicReading340Result.RecordTime;
                        extendedMeasurement.MeasuredDateTime = dynamicReading340Result.ReadingDateTime;
                        // Readings built from collector rows are marked as not entered by hand,
                        // and no Operator or Sensor is set on them here.
                        extendedMeasurement.IsManuallyEntered = false;
                        // Filter_mk2 and Mixer_mk2 of the node loaded from _CategoryID fill the
                        // filter and mixer frequencies; ResonantFrequency is not set on these
                        // readings.
                        extendedMeasurement.LPFilterFrequency = node.CategoryDetail.Filter_mk2;
                        extendedMeasurement.MixerFrequency = node.CategoryDetail.Mixer_mk2;
                        lstMeasures.Add(extendedMeasurement);
                    }
                    else
                    {
                        // The same reading continues. Each non-null value in the earlier row
                        // overwrites the next row's value, so the row that ends a run holds, per
                        // field, the first non-null value seen in that run. Example: Rms null,
                        // 4.2, 3.9 ends as 4.2. Fields not copied here (serials, dates,
                        // RecordTime) come from the last row of the run. The input rows are
                        // modified in place.
                        if (dynamicReading340Result.Rms.HasValue)
                            dynamicReading340ResultNext.Rms = dynamicReading340Result.Rms;
                        if (dynamicReading340Result.MaxRms.HasValue)
                            dynamicReading340ResultNext.MaxRms = dynamicReading340Result.MaxRms;
                        if (dynamicReading340Result.Peak.HasValue)
                            dynamicReading340ResultNext.Peak = dynamicReading340Result.Peak;
                        if (dynamicReading340Result.Sensivity.HasValue)
                            dynamicReading340ResultNext.Sensivity = dynamicReading340Result.Sensivity;
                    }
                    // The incoming row becomes the current one, carrying any merged values, and
                    // the index moves on to the next row.
                    dynamicReading340Result = dynamicReading340ResultNext;
                    count++;
                }
                
                // With a single matching row the loop never runs and Next stays null. Pointing it
                // at the current row lets the tail below emit that one row.
                if (dynamicReading340ResultNext == null)
                {
                    dynamicReading340ResultNext = dynamicReading340Result;
                }
                
                // After the loop, Next and the current row are always the same object, so this
                // test always passes and the last run is always emitted. The copies inside then
                // assign each field to itself.
                if (dynamicReading340ResultNext.ReadingPointOfMeasureDynamic == dynamicReading340Result.ReadingPointOfMeasureDynamic)
                {
                    if (dynamicReading340Result.Rms.HasValue)
                        dynamicReading340ResultNext.Rms = dynamicReading340Result.Rms;
                    if (dynamicReading340Result.MaxRms.HasValue)
                        dynamicReading340ResultNext.MaxRms = dynamicReading340Result.MaxRms;
                    if (dynamicReading340Result.Peak.HasValue)
                        dynamicReading340ResultNext.Peak = dynamicReading340Result.Peak;
                    if (dynamicReading340Result.Sensivity.HasValue)
                        dynamicReading340ResultNext.Sensivity = dynamicReading340Result.Sensivity;

                    MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                    extendedMeasurement = new ExtendedMeasurement();
                    // The final measurement is filled exactly like those emitted inside the loop,
                    // from the row that ends the last run.
                    extendedMeasurement.MeasurementID = dynamicReading340Result.ReadingPointOfMeasureDynamic;
                    extendedMeasurement.CategoryID = _CategoryID;
                    extendedMeasurement.MeasuredPrimeValue = dynamicReading340Result.Rms;
                    extendedMeasurement.MeasuredPeakValue = dynamicReading340Result.MaxRms;
                    extendedMeasurement.RealPeakValue = dynamicReading340Result.Peak;
                    extendedMeasurement.Sensitivity = dynamicReading340Result.Sensivity;
                    extendedMeasurement.SensorSerial = dynamicReading340Result.SensorSerialNumber;
                    extendedMeasurement.InstrumentSerial = dynamicReading340Result.DeviceSerialNumber;
                    extendedMeasurement.SensorLCDateTime = dynamicReading340Result.SensorLastCalibDate;
                    extendedMeasurement.InstrumentLCDateTime = dynamicReading340Result.DeviceLastCalibDate;
                    extendedMeasurement.RecordTime = dynamicReading340Result.RecordTime;
                    extendedMeasurement.MeasuredDateTime = dynamicReading340Result.ReadingDateTime;
                    extendedMeasurement.IsManuallyEntered = false;
                    extendedMeasurement.LPFilterFrequency = node.CategoryDetail.Filter_mk2;
                    extendedMeasurement.MixerFrequency = node.CategoryDetail.Mixer_mk2;
                    lstMeasures.Add(extendedMeasurement);
                }
                

                return lstMeasures;
            }
            catch (Exception ex)
            {
                // Any error, including a failed node lookup, is wrapped with its message and the
                // method's signature text; readings already collected in the list are discarded.
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "RetrieveUltrasoundExtendedMeasurementsFrom340(int? categoryId, List<DynamicReading340Result> dynamicReading340ResultList)");
            }
        }

        public List<AcceleroDynamicMeasurement> RetrieveAcceleroDynamicMeasurementsFrom340(int? categoryId, List<DynamicReading340Result> dynamicReading340ResultList)
        {
            List<AcceleroDynamicMeasurement> lstMeasures = new List<AcceleroDynamicMeasurement>();
            DynamicReading340Result dynamicReading340Result = null;
            DynamicReading340Result dynamicReading340ResultNext = null;
            AcceleroDynamicMeasurement acceleroDynamicMeasurement = null; ;
            NodeBusinessLogic node_bus_logic = new NodeBusinessLogic();
            int count = 0;
            try
            {
                if (!categoryId.HasValue)
                {
                    return lstMeasures;
                }
                List<DynamicReading340Result> dynamicReading340ResultListWhere = dynamicReading340ResultList.Where(dynamicReading340Result => dynamicReading340Result.PointOfMeasureDynamic == Convert.ToInt32(categoryId)).ToList();
                if (dynamicReading340ResultListWhere.Count() == 0)
                {
                    return lstMeasures;
                }

                // This uses the same run grouping as the ultrasound import, keyed on
                // ReadingPointOfMeasureDynamic. Example: IDs 5, 5, 6 give readings 5 and 6.
                dynamicReading340Result = dynamicReading340ResultListWhere[0];
                count++;
                while (count < dynamicReading340ResultListWhere.Count)
                {
                    dynamicReading340ResultNext = dynamicReading340ResultListWhere[count];

                    if (dynamicReading340ResultNext.ReadingPointOfMeasureDynamic != dynamicReading340Result.ReadingPointOfMeasureDynamic)
                    {
                        MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                        acceleroDynamicMeasurement = new AcceleroDynamicMeasurement();
                        acceleroDynamicMeasurement.MeasurementID = dynamicReading340Result.ReadingPointOfMeasureDynamic;
                        acceleroDynamicMeasurement.CategoryID = _CategoryID;
                        // RmsAcc becomes the prime value, PeakAcc the real peak and RmsVelocity
                        // the Speed. No MaxRms or Peak is read for accelerometer rows, so
                        // MeasuredPeakValue stays unset.
                        acceleroDynamicMeasurement.MeasuredPrimeValue = dynamicReading340Result.RmsAcc;
                        acceleroDynamicMeasurement.RealPeakValue = dynamicReading340Result.PeakAcc;
                        acceleroDynamicMeasurement.Speed = dynamicReading340Result.RmsVelocity;
                        acceleroDynamicMeasurement.Sensitivity = dynamicReading340Result.Sensivity;
                        acceleroDynamicMeasurement.SensorSerial = dynamicReading340Result.SensorSerialNumber;
                        acceleroDynamicMeasurement.InstrumentSerial = dynamicReading340Result.DeviceSerialNumber;
                        acceleroDynamicMeasurement.SensorLCDateTime = dynamicReading340Result.SensorLastCalibDate;
                        acceleroDynamicMeasurement.InstrumentLCDateTime = dynamicReading340Result.DeviceLastCalibDate;
                        acceleroDynamicMeasurement.RecordTime = dynamicReading340Result.RecordTime;
                        acceleroDynamicMeasurement.MeasuredDateTime = dynamicReading340Result.ReadingDateTime;
                        acceleroDynamicMeasurement.IsManuallyEntered = false;
                        acceleroDynamicMeasurement.LPFilterFrequency = node.CategoryDetail.Filter_mk2;
                        acceleroDynamicMeasurement.MixerFrequency = node.CategoryDetail.Mixer_mk2;
                        lstMeasures.Add(acceleroDynamicMeasurement);
                    }
                    else
                    {
                        // Within a run, RmsAcc, PeakAcc, RmsVelocity and Sensivity keep the first
                        // non-null value seen. The other fields come from the last row of the run.
                        // The input rows are modified in place.
                        if (dynamicReading340Result.RmsAcc.HasValue)
                            dynamicReading340ResultNext.RmsAcc = dynamicReading340Result.RmsAcc;
                        if (dynamicReading340Result.PeakAcc.HasValue)
                            dynamicReading340ResultNext.PeakAcc = dynamicReading340Result.PeakAcc;
                        if (dynamicReading340Result.RmsVelocity.HasValue)
                            dynamicReading340ResultNext.RmsVelocity = dynamicReading340Result.RmsVelocity;
                        if (dynamicReading340Result.Sensivity.HasValue)
                            dynamicReading340ResultNext.Sensivity = dynamicReading340Result.Sensivity;
                    }
                    dynamicReading340Result = dynamicReading340ResultNext;
                    count++;
                }
                if (dynamicReading340ResultNext == null)
                {
                    dynamicReading340ResultNext = dynamicReading340Result;
                }
                // Next and the current row are the same object here, so the last run is always
                // emitted.
                if (dynamicReading340ResultNext.ReadingPointOfMeasureDynamic == dynamicReading340Result.ReadingPointOfMeasureDynamic)
                {
                    if (dynamicReading340Result.RmsAcc.HasValue)
                        dynamicReading340ResultNext.RmsAcc = dynamicReading340Result.RmsAcc;
                    if (dynamicReading340Result.PeakAcc.HasValue)
                        dynamicReading340ResultNext.PeakAcc = dynamicReading340Result.PeakAcc;
                    if (dynamicReading340Result.RmsVelocity.HasValue)
                        dynamicReading340ResultNext.RmsVelocity = dynamicReading340Result.RmsVelocity;
                    // Only in this final block is a null Sensivity replaced by 0; measurements
                    // emitted inside the loop keep a null sensitivity when their run had none.
                    if (dynamicReading340Result.Sensivity.HasValue)
                        dynamicReading340ResultNext.Sensivity = dynamicReading340Result.Sensivity;
                    else
                        dynamicReading340ResultNext.Sensivity = 0;

                    MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));
                    acceleroDynamicMeasurement = new AcceleroDynamicMeasurement();
                    acceleroDynamicMeasurement.MeasurementID = dynamicReading340Result.ReadingPointOfMeasureDynamic;
                    acceleroDynamicMeasurement.CategoryID = _CategoryID;
                    acceleroDynamicMeasurement.MeasuredPrimeValue = dynamicReading340Result.RmsAcc;
                    acceleroDynamicMeasurement.RealPeakValue = dynamicReading340Result.PeakAcc;
                    acceleroDynamicMeasurement.Speed = dynamicReading340Result.RmsVelocity;
                    acceleroDynamicMeasurement.Sensitivity = dynamicReading340Result.Sensivity;
                    acceleroDynamicMeasurement.SensorSerial = dynamicReading340Result.SensorSerialNumber;
                    acceleroDynamicMeasurement.InstrumentSerial = dynamicReading340Result.DeviceSerialNumber;
                    acceleroDynamicMeasurement.SensorLCDateTime = dynamicReading340Result.SensorLastCalibDate;
                    acceleroDynamicMeasurement.InstrumentLCDateTime = dynamicReading340Result.DeviceLastCalibDate;
                    acceleroDynamicMeasurement.RecordTime = dynamicReading340Result.RecordTime;
                    acceleroDynamicMeasurement.MeasuredDateTime = dynamicReading340Result.ReadingDateTime;
                    acceleroDynamicMeasurement.IsManuallyEntered = false;
                    acceleroDynamicMeasurement.LPFilterFrequency = node.CategoryDetail.Filter_mk2;
                    acceleroDynamicMeasurement.MixerFrequency = node.CategoryDetail.Mixer_mk2;
                    lstMeasures.Add(acceleroDynamicMeasurement);
                }

                return lstMeasures;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "RetrieveAcceleroDynamicMeasurementsFrom340(int? categoryId, List<DynamicReading340Result> dynamicReading340ResultList)");
            }
        }

        public List<AcceleroDynamicMeasurement> RetrieveAcceleroDynamicMeasurements(string FilterConditions)
        {
            List<AcceleroDynamicMeasurement> lstMeasures = null;
            try
            {
                // Null is returned when the mutex is not obtained.
                if (MainForm.WaitMutex())
                {
                    // Uses the single _CategoryID, with null turned into 0, together with the
                    // caller's filter text.
                    lstMeasures = _DataAccess.GetAcceleroDynamicMeasurements(Convert.ToInt32(_CategoryID), FilterConditions);
                }
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
            return lstMeasures;
        }

        public List<AcceleroDynamicMeasurement> RetrieveAcceleroDynamicMeasurements(bool WithOperator, bool WithWaveFile, bool WithWaveFileData)
        {
            List<AcceleroDynamicMeasurement> lstMeasures = null;
            try
            {
                if (MainForm.WaitMutex())
                {
                    // Array-based counterpart of the filter overload: the three wave flags are
                    // passed through and the filter string is empty.
                    lstMeasures = _DataAccess.GetAcceleroDynamicMeasurements(_CategoryIDsString, true, WithOperator, WithWaveFile, WithWaveFileData, string.Empty);
                }
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
            return lstMeasures;
        }

        public List<HumidityMeasurement> RetrieveHumidityMeasurements()
        {
            // Single-category read with no flags or filter; a null _CategoryID queries category 0,
            // and no mutex is taken.
            return _DataAccess.GetHumidityMeasurements(Convert.ToInt32(_CategoryID));
        }

        public List<HumidityMeasurement> RetrieveHumidityMeasurements(string FilterConditions)
        {
            // Uses the ID array and passes true in both positions where the flag overload passes
            // WithOperator and WithAlarmLevel, so operator and alarm-level data are always
            // requested along with the caller's filter.
            return _DataAccess.GetHumidityMeasurements(_CategoryIDsString, true, true, true, FilterConditions);
        }

        public List<HumidityMeasurement> RetrieveHumidityMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            // Passes the caller's flags in the positions where the filter overload passes true,
            // with an empty filter string.
            return _DataAccess.GetHumidityMeasurements(_CategoryIDsString, true, WithOperator, WithAlarmLevel, String.Empty);
        }

        public List<ExtendedMeasurement> RetrieveAcousticExtendedMeasurements(string FilterConditions)
        {
            // Acoustic reads take no mutex, unlike the ultrasound reads with the same signature.
            return _DataAccess.GetAcousticExtendedMeasurements(Convert.ToInt32(_CategoryID), FilterConditions);
        }

        public List<ExtendedMeasurement> RetrieveAcousticExtendedMeasurements(bool WithOperator, bool WithWaveFile, bool WithWaveFileData)
        {
            return _DataAccess.GetAcousticExtendedMeasurements(_CategoryIDsString, true, WithOperator, WithWaveFile, WithWaveFileData, String.Empty);
        }

        
        public List<RPMMeasurement> RetrieveRPMMeasurements()
        {
            // Single-category read without filter; a null _CategoryID queries category 0 and no
            // mutex is taken.
            return _DataAccess.GetRPMMeasurements(Convert.ToInt32(_CategoryID));
        }

        public List<RPMMeasurement> RetrieveRPMMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            return _DataAccess.GetRPMMeasurements(_CategoryIDsString, true, WithOperator, WithAlarmLevel, String.Empty);
        }

        public List<RPMMeasurement> RetrieveRPMMeasurements(string FilterConditions)
        {
            // Same shape as the humidity filter overload: the ID array, both flags true and the
            // caller's filter text.
            return _DataAccess.GetRPMMeasurements(_CategoryIDsString, true, true, true, FilterConditions);
        }


        public List<RPMMeasurement> RetrieveRPMMeasurementsFrom340(int? categoryId, List<StaticReading340Result> staticReading340ResultList)
        {
            List<RPMMeasurement> lstMeasures = new List<RPMMeasurement>();
            StaticReading340Result staticReading340Result = null;
            StaticReading340Result staticReading340ResultNext = null;
            RPMMeasurement sensor = null; ;
            NodeBusinessLogic node_bus_logic = new NodeBusinessLogic();
            int count = 0;
            try
            {
                if (!categoryId.HasValue)
                {
                    return lstMeasures;
                }
                // Static rows are selected on PointOfMeasureStatic and grouped on
                // ReadingPointOfMeasureStatic, the static counterparts of the dynamic fields used
                // by the ultrasound and accelerometer imports.
                List<StaticReading340Result> staticReading340ResultListWhere = staticReading340ResultList.Where(staticReading340Result => staticReading340Result.PointOfMeasureStatic == Convert.ToInt32(categoryId)).ToList();
                if (staticReading340ResultListWhere.Count() == 0)
                {
                    return lstMeasures;
                }

                // This is run grouping on ReadingPointOfMeasureStatic. Only Value is carried
                // forward; serials and dates come from the last row of each run.
                staticReading340Result = staticReading340ResultListWhere[0];
                count++;
                while (count < staticReading340ResultListWhere.Count)
                {
                    staticReading340ResultNext = staticReading340ResultListWhere[count];

                    if (staticReading340ResultNext.ReadingPointOfMeasureStatic != staticReading340Result.ReadingPointOfMeasureStatic)
                    {
                        MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                        sensor = new RPMMeasurement();
                        // The reading point ID becomes the measurement ID. Example: reading IDs 3,
                        // 3, 4 with values 10, null, 12 give reading 3 with 10, carried into the
                        // second row, and reading 4 with 12 from the tail.
                        sensor.MeasurementID = staticReading340Result.ReadingPointOfMeasureStatic;
                        sensor.CategoryID = _CategoryID;
                        // Only the value, the serials, the calibration dates and the reading time
                        // are mapped; sensitivity and record time are not set on static readings.
                        sensor.MeasuredPrimeValue = staticReading340Result.Value;
                        sensor.SensorSerial = staticReading340Result.SensorSerialNumber;
                        sensor.InstrumentSerial = staticReading340Result.DeviceSerialNumber;
                        sensor.SensorLCDateTime = staticReading340Result.SensorLastCalibDate;
                        sensor.InstrumentLCDateTime = staticReading340Result.DeviceLastCalibDate;
                        sensor.MeasuredDateTime = staticReading340Result.ReadingDateTime;
                        sensor.IsManuallyEntered = false;
                        lstMeasures.Add(sensor);
                    }
                    else
                    {
                        if (staticReading340Result.Value.HasValue)
                            staticReading340ResultNext.Value = staticReading340Result.Value;
                    }
                    staticReading340Result = staticReading340ResultNext;
                    count++;
                }
                if (staticReading340ResultNext == null)
                {
                    staticReading340ResultNext = staticReading340Result;
                }
                // Next and the current row are the same object here, so the last run is always
                // emitted.
                if (staticReading340ResultNext.ReadingPointOfMeasureStatic == staticReading340Result.ReadingPointOfMeasureStatic)
                {
                    if (staticReading340Result.Value.HasValue)
                        staticReading340ResultNext.Value = staticReading340Result.Value;
                    MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                    sensor = new RPMMeasurement();
                    sensor.MeasurementID = staticReading340Result.ReadingPointOfMeasureStatic;
                    sensor.CategoryID = _CategoryID;
                    sensor.MeasuredPrimeValue = staticReading340Result.Value;
                    sensor.SensorSerial = staticReading340Result.SensorSerialNumber;
                    sensor.InstrumentSerial = staticReading340Result.DeviceSerialNumber;
                    sensor.SensorLCDateTime = staticReading340Result.SensorLastCalibDate;
                    sensor.InstrumentLCDateTime = staticReading340Result.DeviceLastCalibDate;
                    sensor.MeasuredDateTime = staticReading340Result.ReadingDateTime;
                    sensor.IsManuallyEntered = false;
                    lstMeasures.Add(sensor);
                }

                return lstMeasures;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "RetrieveRPMMeasurementsFrom340(int? categoryId, List<StaticReading340Result> staticReading340ResultList)");
            }
        }

        public List<TemperatureMeasurement> RetrieveTemperatureMeasurements()
        {
            return _DataAccess.GetTemperatureMeasurements(Convert.ToInt32(_CategoryID));
        }

        public List<TemperatureMeasurement> RetrieveTemperatureMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            return _DataAccess.GetTemperatureMeasurements(_CategoryIDsString, true, WithOperator, WithAlarmLevel, String.Empty);
        }

        public List<TemperatureMeasurement> RetrieveTemperatureMeasurements(string FilterConditions)
        {
            return _DataAccess.GetTemperatureMeasurements(_CategoryIDsString, true, true, true, FilterConditions);
        }

        public List<TemperatureMeasurement> RetrieveTemperatureMeasurementsFrom340(int? categoryId, List<StaticReading340Result> staticReading340ResultList)
        {
            List<TemperatureMeasurement> lstMeasures = new List<TemperatureMeasurement>();
            StaticReading340Result staticReading340Result = null;
            StaticReading340Result staticReading340ResultNext = null;
            TemperatureMeasurement tempValueSet = null; ;
            NodeBusinessLogic node_bus_logic = new NodeBusinessLogic();
            int count = 0;
            try
            {
                if (!categoryId.HasValue)
                {
                    return lstMeasures;
                }
                List<StaticReading340Result> staticReading340ResultListWhere = staticReading340ResultList.Where(staticReading340Result => staticReading340Result.PointOfMeasureStatic == Convert.ToInt32(categoryId)).ToList();
                if (staticReading340ResultListWhere.Count()  == 0)
                {
                    return lstMeasures;
                }

                // This uses the same run grouping as the RPM import. Emissivity is taken from
                // Param1 of the last row of each run and is not carried forward.
                staticReading340Result = staticReading340ResultListWhere[0];
                count++;
                while (count < staticReading340ResultListWhere.Count)
                {
                    staticReading340ResultNext = staticReading340ResultListWhere[count];

                    if (staticReading340ResultNext.ReadingPointOfMeasureStatic != staticReading340Result.ReadingPointOfMeasureStatic)
                    {
                        MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                        tempValueSet = new TemperatureMeasurement();
                        tempValueSet.MeasurementID = staticReading340Result.ReadingPointOfMeasureStatic;
                        tempValueSet.CategoryID = _CategoryID;
                        // The temperature value is copied as read; no temperature conversion is
                        // applied here, unlike the save path.
                        tempValueSet.MeasuredPrimeValue = staticReading340Result.Value;
                        tempValueSet.SensorSerial = staticReading340Result.SensorSerialNumber;
                        tempValueSet.InstrumentSerial = staticReading340Result.DeviceSerialNumber;
                        tempValueSet.SensorLCDateTime = staticReading340Result.SensorLastCalibDate;
                        tempValueSet.InstrumentLCDateTime = staticReading340Result.DeviceLastCalibDate;
                        tempValueSet.MeasuredDateTime = staticReading340Result.ReadingDateTime;
                        tempValueSet.IsManuallyEntered = false;
                        tempValueSet.Emissivity = staticReading340Result.Param1;
                        lstMeasures.Add(tempValueSet);
                    }
                    else
                    {
                        if (staticReading340Result.Value.HasValue)
                            staticReading340ResultNext.Value = staticReading340Result.Value;
                    }
                    staticReading340Result = staticReading340ResultNext;
                    count++;
                }
                if (staticReading340ResultNext == null)
                {
                    staticReading340ResultNext = staticReading340Result;
                }

                // Next and the current row are the same object here, so the last run is always
                // emitted.
                if (staticReading340ResultNext.ReadingPointOfMeasureStatic == staticReading340Result.ReadingPointOfMeasureStatic)
                {
                    if (staticReading340Result.Value.HasValue)
                        staticReading340ResultNext.Value = staticReading340Result.Value;
                    MeasurementNode node = node_bus_logic.RetrieveCategory(Convert.ToInt32(_CategoryID));

                    tempValueSet = new TemperatureMeasurement();
                    tempValueSet.MeasurementID = staticReading340Result.ReadingPointOfMeasureStatic;
                    tempValueSet.CategoryID = _CategoryID;
                    tempValueSet.MeasuredPrimeValue = staticReading340Result.Value;
                    tempValueSet.SensorSerial = staticReading340Result.SensorSerialNumber;
                    tempValueSet.InstrumentSerial = staticReading340Result.DeviceSerialNumber;
                    tempValueSet.SensorLCDateTime = staticReading340Result.SensorLastCalibDate;
                    tempValueSet.InstrumentLCDateTime = staticReading340Result.DeviceLastCalibDate;
                    tempValueSet.MeasuredDateTime = staticReading340Result.ReadingDateTime;
                    tempValueSet.IsManuallyEntered = false;
                    tempValueSet.Emissivity = staticReading340Result.Param1;
                    lstMeasures.Add(tempValueSet);
                }

                return lstMeasures;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "RetrieveTemperatureMeasurementsFrom340(int? categoryId, List<StaticReading340Result> staticReading340ResultList)");
            }
        }

        public List<MFLMeasurement> RetrieveMassFlowMeasurements()
        {
            // Mass flow reads follow the same three overload shapes as RPM and temperature: single
            // category, flags, and filter text.
            return _DataAccess.GetMFLMeasurements(Convert.ToInt32(_CategoryID));
        }

        public List<MFLMeasurement> RetrieveMassFlowMeasurements(bool WithOperator, bool WithAlarmLevel)
        {
            return _DataAccess.GetMFLMeasurements(_CategoryIDsString, true, WithOperator, WithAlarmLevel, String.Empty);
        }

        public List<MFLMeasurement> RetrieveMassFlowMeasurements(string FilterConditions)
        {
            return _DataAccess.GetMFLMeasurements(_CategoryIDsString, true, true, true, FilterConditions);
        }

        public RPMMeasurement RetrieveRPMMeasurement(int MeasurementID)
        {
            // Typed reads by ID for RPM and temperature ignore _CurrentType, like the mass flow
            // read.
            return _DataAccess.GetRPMMeasurement(MeasurementID);
        }

        public TemperatureMeasurement RetrieveTempretureMeasurement(int MeasurementID)
        {
            return _DataAccess.GetTemperatureMeasurement(MeasurementID);
        }

        public bool IsMeasurementAvailable()
        {
            // Asks the data layer for the current category and group. Unlike the static
            // MeasurementAvailable, it does not consult the reading cache.
            return _DataAccess.IsMeasurementAvailable(Convert.ToInt32(_CategoryID), _CurrentType);
        }

        public WaveFile RetrieveMeasurementWaveFile(int MeasurementID, bool withData)
        {
            try
            {
                // The wave file is looked up by reading ID and this instance's category, with a
                // null category read as 0; withData is passed through to the data layer unchanged.
                return _DataAccess.GetWaveFile(MeasurementID, Convert.ToInt32(_CategoryID), withData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public WaveFile RetrieveMeasurementWaveFile(int MeasurementID)
        {
            // The two-argument GetWaveFile is called here, so whether sample data is included is
            // left to the data layer's own overload.
            return _DataAccess.GetWaveFile(MeasurementID, Convert.ToInt32(_CategoryID));
        }

        public int? GetLastMeasurementId()
        {
            // The newest ID is looked up within this category and group; a null result is returned
            // as the data layer gives it.
            return _DataAccess.GetLastMeasurementId(Convert.ToInt32(_CategoryID), _CurrentType);
        }

        public WaveFile RetrieveLastMeasurementWaveFile()
        {
            return _DataAccess.GetLastMeasurementWaveFile(Convert.ToInt32(_CategoryID), _CurrentType);
        }

        public bool SaveFFT(WaveFile CurrentWaveFile, byte[] fft_data)
        {
            bool _BResult = false;

            try
            {
                // False is returned without saving when the mutex is not obtained.
                if (MainForm.WaitMutex())
                {
                    // The FFT bytes are saved against the given wave file; the instance's category
                    // and group play no part in this call.
                    _BResult = _DataAccess.SaveFFT(CurrentWaveFile, fft_data);
                }
                return _BResult;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
        }


        /// <summary>
        /// This clears only the reading cache; the views stay. The next RefershMeasurementViews
        /// call then reloads both.
        /// </summary>
        public static void ResetMeasurementViews()
        {
            _Measurements = null;
        }

        #region Skip Reading Logic
        /// <summary>
        /// Both caches are reset. There are no readings, and the views carry only the category ID
        /// and full path. MeasurementAvailable then misses and refreshes the subtree on demand.
        /// </summary>
        public static List<MeasurementView> RetrieveAllMeasurementViewsWithoutReadings(int NodeId)
        {
            MeasurementBusinessLogic _McBusInst = new MeasurementBusinessLogic();

            // The caches become empty lists, not null, so a later RefershMeasurementViews takes
            // its patching branch and MeasurementAvailable can call Find without throwing.
            _Measurements = new List<MeasurementBase>();
            _MeasurementViews = new List<MeasurementView>();

            List<CategoryView> lstCategories = NodeBusinessLogic.RetrieveCategories(NodeId);
            for (int iCount = 0; iCount < lstCategories.Count; iCount++)
            {
                MeasurementView view = new MeasurementView();
                // View IDs come straight from the category list, so each category under NodeId
                // gets a view even though no readings are attached.
                view.CategoryID = lstCategories[iCount].NodeID;
                // The name is the full path text from NodeBusinessLogic with the second argument
                // true; a null NodeID is passed as 0.
                view.CategoryName = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(lstCategories[iCount].NodeID), true);
                _MeasurementViews.Add(view);
            }
            return _MeasurementViews;
        }
        #endregion Skip Reading Logic


        /// <summary>
        /// The whole cache is reloaded on every call, then readings whose sensor SoftID is listed
        /// are kept. Every cached reading needs a Sensor.
        /// </summary>
        public static List<MeasurementBase> RetrieveMeasurements(List<string> SoftIDs)
        {
            MeasurementBusinessLogic _McBusInst = new MeasurementBusinessLogic();
            // This rebuilds both static caches from the current and rescue databases before
            // filtering, so the views are rebuilt too and any patches made since the last load are
            // replaced.
            _McBusInst.RetrieveAllMeasurements();

            // The result is a new list, but its elements are the cached objects themselves, so
            // changing a returned reading changes the cached reading as well.
            return new List<MeasurementBase>(_Measurements.Where(m => SoftIDs.Contains(m.Sensor.SoftID)));
        }

        /// <summary>
        /// Each call reloads the whole cache through the SoftID overload before the date filter is
        /// applied, so two calls in a row both read the database.
        /// </summary>
        public static List<MeasurementBase> RetrieveMeasurements(List<string> SoftIDs, DateTime dtFrom, DateTime dtTo)
        {
            // Both bounds are inclusive by calendar date, so a reading at 23:59 on dtTo is kept.
            return new List<MeasurementBase>(RetrieveMeasurements(SoftIDs).
                Where(m => ((m.MeasuredDateTime.Date >= dtFrom.Date) && (m.MeasuredDateTime.Date <= dtTo.Date))));
        }

        public static WaveFile RetrieveWaveFile(int measurementnodeid, int measurementdataid)
        {
            MeasurementDataAccess _DataAccess = new MeasurementDataAccess();
            // The data ID is passed first and the node ID second, the reverse of this method's
            // parameter order.
            return _DataAccess.GetWaveFile(measurementdataid, measurementnodeid);
        }

        public static void RefreshMeasurementViewFullPath(int NodeID)
        {
            try
            {
                // Only views already in the cache are renamed. With no cache loaded, nothing
                // happens.
                if (_MeasurementViews != null)
                {
                    // Categories under NodeID are read again, and each cached view with a matching
                    // CategoryID gets the current full path; categories without a cached view are
                    // skipped rather than added.
                    List<CategoryView> _CategoryList = NodeBusinessLogic.RetrieveCategories(NodeID);
                    for (int iCount = 0; iCount < _CategoryList.Count; iCount++)
                    {
                        MeasurementView View = _MeasurementViews.Find(view => view.CategoryID == _CategoryList[iCount].NodeID);
                        if (View != null)
                        {
                            View.CategoryName = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[iCount].NodeID), true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "RefreshMeasurementViewFullPath(int MeasureNodeID)");
            }
        }

        public static void RefershMeasurementViews(int NodeID)
        {
            try
            {
                // A scratch instance with group None. RetrieveAllMeasurements(NodeID) switches its
                // group and ID array as it goes, which affects only this instance.
                MeasurementBusinessLogic _McBusInst = new MeasurementBusinessLogic();
                // An unloaded cache is filled completely instead of being patched for one subtree.
                if (_Measurements == null)
                {
                    _McBusInst.RetrieveAllMeasurements();
                }
                else
                {
                    // Readings for the subtree are fetched before the old ones are removed, so a
                    // failed fetch leaves the cache as it was.
                    List<MeasurementBase> lstRecords = _McBusInst.RetrieveAllMeasurements(NodeID);
                    // The IDs are compared as text, and both sides use int ToString, so category 7
                    // matches "7".
                    List<string> _Ids = new List<string>();
                    List<CategoryView> _Categories = NodeBusinessLogic.RetrieveCategories(NodeID);
                    for (int iCount = 0; iCount < _Categories.Count; iCount++)
                    {
                        _Ids.Add(_Categories[iCount].NodeID.ToString());
                    }

                    // This drops every cached reading whose category lies under NodeID.
                    // CategoryID.Value requires every cached reading to have a category.
                    _Measurements.RemoveAll(mes => _Ids.Contains(mes.CategoryID.Value.ToString()));

                    // New views are built only from the fresh readings, after FilterMeasurements
                    // is applied again, for the categories under NodeID.
                    List<MeasurementView> newMeasurementViews = _McBusInst.GetAllMeasurementViews(lstRecords, NodeID);
                    for (int iCount = 0; iCount < newMeasurementViews.Count; iCount++)
                    {
                        // A view for a known category is replaced at the same index, so the list
                        // order is kept. Views for new categories are appended.
                        int _Index = _MeasurementViews.FindIndex(view => newMeasurementViews[iCount].CategoryID.Value == view.CategoryID.Value);
                        if (_Index < 0)
                        {
                            _MeasurementViews.Add(newMeasurementViews[iCount]);
                        }
                        else
                        {
                            _MeasurementViews.RemoveAt(_Index);
                            _MeasurementViews.Insert(_Index, newMeasurementViews[iCount]);
                        }
                    }

                    // The refreshed readings go to the end of the cache, not back to their old
                    // positions.
                    _Measurements.AddRange(lstRecords);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "RefershMeasurementViews(int NodeID)");
            }
        }

        public static void RefershMeasurementViews()
        {
            try
            {
                MeasurementBusinessLogic _McBusInst = new MeasurementBusinessLogic();
                if (_Measurements == null)
                {
                    _McBusInst.RetrieveAllMeasurements();
                }
                else
                {
                    // Views are rebuilt only from the cached readings, and FilterMeasurements is
                    // applied again. Readings are not reloaded; categories and full paths still
                    // are.
                    _MeasurementViews = new List<MeasurementView>();

                    // The current database comes first and the rescue database second, the same
                    // order RetrieveAllMeasurements uses, so the rebuilt views keep that grouping.
                    if (BLShared.CurrentDatabaseID != null)
                    {
                        // The cast needs the null check above, since casting a null int? to int
                        // throws InvalidOperationException.
                        _MeasurementViews.AddRange(_McBusInst.GetAllMeasurementViews(_Measurements, (int)BLShared.CurrentDatabaseID));
                    }

                    if (BLShared.RescueDatabaseID != null)
                    {
                        _MeasurementViews.AddRange(_McBusInst.GetAllMeasurementViews(_Measurements, (int)BLShared.RescueDatabaseID));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "RefershMeasurementViews()");
            }
        }

        public static List<MatrixLine> MaximumMeasurementValue(MeasurementNode Measurement, SensorBusinessLogic.SensorGroups SensorGroup, int? SensorGroupId, int? RecordCount)
        {
            // Passing null as the cache makes the full overload read the static reading cache,
            // which must already be loaded.
            return MaximumMeasurementValue(Measurement, SensorGroup, SensorGroupId, RecordCount, null);
        }

        public static List<MatrixLine> MaximumMeasurementValue(MeasurementNode Measurement, SensorBusinessLogic.SensorGroups SensorGroup, int? SensorGroupId, int? RecordCount, IEnumerable<MeasurementBase> MeasurementsCache)
        {
            try
            {
                List<MeasurementBase> lstRecords = new List<MeasurementBase>();
                List<MatrixLine> Result = new List<MatrixLine>();
                SensorBusinessLogic _SensBusLogic = new SensorBusinessLogic();
                IEnumerable<MeasurementBase> measurementSource;

                // A cache passed by the caller takes precedence. Without one, the static cache
                // must already be loaded, or Where throws and the error is wrapped in
                // GARRALIAException.
                if (MeasurementsCache != null)
                    measurementSource = MeasurementsCache;
                else
                    measurementSource = _Measurements;

                // A null RecordCount gives every reading of the node, newest first.
                if (RecordCount == null)
                {
                    // CategoryID is compared as a nullable int with the node ID, a null NodeID
                    // being read as 0; readings without a category never match.
                    foreach (MeasurementBase Measure in measurementSource.Where(m => m.CategoryID == Convert.ToInt32(Measurement.NodeID)).OrderByDescending(x => x.MeasuredDateTime))
                    {
                        lstRecords.Add(Measure);
                    }
                }

                else if (RecordCount == 0)
                {
                    // A RecordCount of 0 gives the single oldest reading, not an empty result.
                    foreach (MeasurementBase Measure in measurementSource.Where(m => m.CategoryID == Convert.ToInt32(Measurement.NodeID)).OrderBy(x => x.MeasuredDateTime).Take(1))
                    {
                        lstRecords.Add(Measure);
                    }
                }

                else
                {
                    // Any other RecordCount gives that many newest readings, newest first. With
                    // ten readings and a count of 3, the three latest are used. A negative count
                    // yields no lines.
                    foreach (MeasurementBase Measure in measurementSource.Where(m => m.CategoryID == Convert.ToInt32(Measurement.NodeID)).OrderByDescending(x => x.MeasuredDateTime).Take((int)RecordCount))
                    {
                        lstRecords.Add(Measure);
                    }
                }

                // Readings in these groups must be BasicMeasurement objects or derive from it. Any
                // other type makes _BMeasure null, and the first indicator throws.
                if (SensorGroup == SensorBusinessLogic.SensorGroups.None || SensorGroup == SensorBusinessLogic.SensorGroups.Ultrasound_Extended || SensorGroup == SensorBusinessLogic.SensorGroups.Acoustic_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Acoustic_Extended)
                {
                    foreach (MeasurementBase Measure in lstRecords)
                    {
                        // Each line starts from the node passed in, and the indicators filled
                        // below depend on the sensor group.
                        MatrixLine _MLine = new MatrixLine(Measurement);
                        BasicMeasurement _BMeasure = Measure as BasicMeasurement;

                        _MLine.Indicator1 = new IndicatorMatrix();
                        _MLine.Indicator1.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.USRMS;
                        // For these groups the values are taken as stored, without unit
                        // conversion; only the rounding below is applied.
                        _MLine.Indicator1.IndicatorValue = _BMeasure.MeasuredPrimeValue;
                        // Ultrasound indicators are rounded to one decimal, so 12.34 shows as
                        // 12.3.
                        if (_MLine.Indicator1.IndicatorValue != null)
                            _MLine.Indicator1.IndicatorValue = Math.Round((double)_MLine.Indicator1.IndicatorValue, 1);
                        // The sensor group is read again for each indicator. A null SensorGroupId
                        // becomes 0 through Convert.ToInt32.
                        _MLine.Indicator1.IndicatorUnit = _SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit;

                        // Indicator2 carries the peak value, Indicator3 the real peak and
                        // Indicator4 the crest factor, each rounded to one decimal when set and
                        // left null otherwise.
                        _MLine.Indicator2 = new IndicatorMatrix();
                        _MLine.Indicator2.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS;
                        _MLine.Indicator2.IndicatorValue = _BMeasure.MeasuredPeakValue;
                        if (_MLine.Indicator2.IndicatorValue != null)
                            _MLine.Indicator2.IndicatorValue = Math.Round((double)_MLine.Indicator2.IndicatorValue, 1);
                        _MLine.Indicator2.IndicatorUnit = _SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit;

                        _MLine.Indicator3 = new IndicatorMatrix();
                        _MLine.Indicator3.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.USPeak;
                        _MLine.Indicator3.IndicatorValue = _BMeasure.RealPeakValue;
                        if (_MLine.Indicator3.IndicatorValue != null)
                            _MLine.Indicator3.IndicatorValue = Math.Round((double)_MLine.Indicator3.IndicatorValue, 1);
                        _MLine.Indicator3.IndicatorUnit = _SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit;

                        _MLine.Indicator4 = new IndicatorMatrix();
                        _MLine.Indicator4.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor;
                        _MLine.Indicator4.IndicatorValue = _BMeasure.CrestFactor;
                        if (_MLine.Indicator4.IndicatorValue != null)
                            _MLine.Indicator4.IndicatorValue = Math.Round((double)_MLine.Indicator4.IndicatorValue, 1);
                        // All four ultrasound indicators take the same group unit text, the crest
                        // factor included.
                        _MLine.Indicator4.IndicatorUnit = _SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit;

                        Result.Add(_MLine);
                    }
                }

                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                {
                    foreach (MeasurementBase Measure in lstRecords)
                    {
                        MatrixLine _MLine = new MatrixLine(Measurement);
                        // A reading that is not a HumidityMeasurement gives null here, and the
                        // first property access throws, which the catch below wraps.
                        HumidityMeasurement _HMeasure = Measure as HumidityMeasurement;
                        
                        // Indicator1 is the dry temperature in the configured temperature unit; a
                        // null temperature is converted as 0 and shown as the converted 0.
                        _MLine.Indicator1 = new IndicatorMatrix();
                        _MLine.Indicator1.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.Dry;
                        _MLine.Indicator1.IndicatorValue = ConvertTemperatureValue(Convert.ToDouble(_HMeasure.MeasuredPrimeValue), false);
                        _MLine.Indicator1.IndicatorUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                        _MLine.Indicator2 = new IndicatorMatrix();
                        _MLine.Indicator2.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity;
                        // Relative humidity is shown as stored, with no conversion or rounding.
                        _MLine.Indicator2.IndicatorValue = _HMeasure.MeasuredRelativeHumidityValue;
                        // The unit is the text before the first '-' in the group unit, or the
                        // whole unit when there is no '-'.
                        string[] temp1=(_SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit).Split(new char[] { '-' });
                        _MLine.Indicator2.IndicatorUnit = temp1[0];

                        Result.Add(_MLine);
                    }
                }
                else if (SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || SensorGroup == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                {
                    foreach (MeasurementBase Measure in lstRecords)
                    {
                        MatrixLine _MLine = new MatrixLine(Measurement);
                        // A reading that is not an AcceleroStaticMeasurement gives null here, and
                        // the first property access throws and is wrapped below.
                        AcceleroStaticMeasurement _AcceleroStatic = Measure as AcceleroStaticMeasurement;

                        _MLine.Indicator1 = new IndicatorMatrix();
                        _MLine.Indicator1.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration;
                        // The stored acceleration is converted to the display unit. A null value
                        // is converted as 0.
                        _MLine.Indicator1.IndicatorValue = ConvertAccelerationValue(Convert.ToDouble(_AcceleroStatic.MeasuredPrimeValue), false);
                        _MLine.Indicator1.IndicatorUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                        _MLine.Indicator2 = new IndicatorMatrix();
                        _MLine.Indicator2.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration;
                        // The peak goes through the same acceleration conversion. A null value is
                        // converted as 0, and 0 multiplied or divided by any factor stays 0, so a
                        // null peak is shown as 0.
                        _MLine.Indicator2.IndicatorValue = ConvertAccelerationValue(Convert.ToDouble(_AcceleroStatic.RealPeakValue), false);
                        _MLine.Indicator2.IndicatorUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                        _MLine.Indicator3 = new IndicatorMatrix();
                        _MLine.Indicator3.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed;
                        // Speed is converted with the velocity setting, which is read separately
                        // from the acceleration setting.
                        _MLine.Indicator3.IndicatorValue = ConvertVelocityValue(Convert.ToDouble(_AcceleroStatic.Speed), false);
                        _MLine.Indicator3.IndicatorUnit = SensorBusinessLogic.VelocityMeasureUnit();

                        _MLine.Indicator4 = new IndicatorMatrix();
                        _MLine.Indicator4.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration;
                        // The crest factor is copied as stored, without conversion or rounding,
                        // yet labelled with the acceleration unit.
                        _MLine.Indicator4.IndicatorValue = _AcceleroStatic.CrestFactor;
                        _MLine.Indicator4.IndicatorUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                        Result.Add(_MLine);
                    }
                }
                else
                {
                    foreach (MeasurementBase Measure in lstRecords)
                    {
                        // Groups not handled above and not listed in this switch, Ultrasound_Basic
                        // among them, get an Indicator1 with no field, unit or value.
                        MatrixLine _MLine = new MatrixLine(Measurement);

                        _MLine.Indicator1 = new IndicatorMatrix();

                        switch (SensorGroup)
                        {
                            case SensorBusinessLogic.SensorGroups.MassFlow:
                                {
                                    // Mass flow and RPM take their unit text from the sensor group
                                    // record, while temperature uses the configured temperature
                                    // unit.
                                    _MLine.Indicator1.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.MFL;
                                    _MLine.Indicator1.IndicatorUnit = _SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit;
                                    // Mass flow and RPM values are shown as stored, with no unit
                                    // conversion or rounding.
                                    _MLine.Indicator1.IndicatorValue = Measure.MeasuredPrimeValue;
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.RPM:
                                {
                                    _MLine.Indicator1.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.RPM;
                                    _MLine.Indicator1.IndicatorUnit = _SensBusLogic.RetrieveSensorGroup(Convert.ToInt32(SensorGroupId)).SensorGroupUnit;
                                    _MLine.Indicator1.IndicatorValue = Measure.MeasuredPrimeValue;
                                    break;
                                }
                            case SensorBusinessLogic.SensorGroups.Tempreture:
                                {
                                    _MLine.Indicator1.IndicatorTriggerField = AlarmBusinessLogic.FieldsOnTrigger.Temperature;
                                    _MLine.Indicator1.IndicatorUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                                    // A null temperature becomes 0 before conversion, so it is
                                    // shown as the converted 0 rather than left empty.
                                    _MLine.Indicator1.IndicatorValue = ConvertTemperatureValue(Convert.ToDouble(Measure.MeasuredPrimeValue), false);
                                    break;
                                }
                        }

                        Result.Add(_MLine);
                    }
                }

                return Result;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "public static MatrixLine MaximumMeasurementValue(MeasurementNode Measurement, SensorBusinessLogic.SensorGroups SensorGroup, int? RecordCount, IEnumerable<MeasurementBase> MeasurementsCache)");
            }
        }

        /// <summary>
        /// This creates Count test readings for operator 1, with values from 0 to 100 rounded to
        /// two places. They go through SaveMeasurement, so they are treated as display units and
        /// converted.
        /// </summary>
        private void RandomBaseMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count, bool IsTempreture)
        {
            // A new OperatorBusinessLogic and Random are created per call, and operator 1 is
            // fetched again for each reading.
            OperatorBusinessLogic _OBusLogic = new OperatorBusinessLogic();
            Random _Rand = new Random();
            for (int iCount = 0; iCount < Count; iCount++)
            {
                MeasurementBase _Base = new MeasurementBase();
                _Base.CategoryID = _CategoryID;
                // Every reading gets the current time, so readings from one call differ only by
                // the time the loop takes.
                _Base.MeasuredDateTime = DateTime.Now;
                _Base.IsManuallyEntered = true;
                _Base.Sensor = CurrentSensor;
                // NextDouble returns values from 0 up to but not including 1, so values run from 0
                // to 100 after rounding; 0.123456 gives 12.35.
                _Base.MeasuredPrimeValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _Base.Operator = _OBusLogic.RetrieveOperator(1);

                // Each reading goes through SaveMeasurement with this instance's group, so
                // validation, unit conversion and any error box apply as for a user entry; the
                // bool result is ignored.
                SaveMeasurement(_Base);
            }
        }

        private void RandomBasicMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count)
        {
            OperatorBusinessLogic _OBusLogic = new OperatorBusinessLogic();
            Random _Rand = new Random();
            for (int iCount = 0; iCount < Count; iCount++)
            {
                BasicMeasurement _Basic = new BasicMeasurement();
                _Basic.CategoryID = _CategoryID;
                // The readings are spaced one week apart going back from now, so iCount 2 is dated
                // 14 days ago.
                TimeSpan ts=new TimeSpan(iCount * 7, 0, 0, 0) ;
                _Basic.MeasuredDateTime = DateTime.Now.Subtract(ts);
                _Basic.IsManuallyEntered = true;
                _Basic.Sensor = CurrentSensor;
                _Basic.MeasuredPrimeValue = Math.Round(_Rand.NextDouble() * 100, 2);
                // The peak is drawn independently of the prime value, so it can come out lower
                // than the prime value.
                _Basic.MeasuredPeakValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _Basic.Operator = _OBusLogic.RetrieveOperator(1);                

                SaveMeasurement(_Basic);
            }
        }

        private void RandomExtendedMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count)
        {
            OperatorBusinessLogic _OBusLogic = new OperatorBusinessLogic();
            Random _Rand = new Random();
            for (int iCount = 0; iCount < Count; iCount++)
            {
                ExtendedMeasurement _Extended = new ExtendedMeasurement();
                _Extended.CategoryID = _CategoryID;
                _Extended.MeasuredDateTime = DateTime.Now;
                _Extended.IsManuallyEntered = true;
                _Extended.Sensor = CurrentSensor;
                _Extended.MeasuredPrimeValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _Extended.MeasuredPeakValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _Extended.Operator = _OBusLogic.RetrieveOperator(1);

                SaveMeasurement(_Extended);
            }
        }

        private void RandomAcceleroStaticMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count)
        {
            OperatorBusinessLogic _OBusLogic = new OperatorBusinessLogic();
            Random _Rand = new Random();
            for (int iCount = 0; iCount < Count; iCount++)
            {
                AcceleroStaticMeasurement _AcceleroStatic = new AcceleroStaticMeasurement();
                _AcceleroStatic.CategoryID = _CategoryID;
                // The same weekly spacing as the basic readings: iCount 0 is now and each further
                // reading is seven days older.
                TimeSpan ts = new TimeSpan(iCount * 7, 0, 0, 0);
                _AcceleroStatic.MeasuredDateTime = DateTime.Now.Subtract(ts);
                _AcceleroStatic.IsManuallyEntered = true;
                _AcceleroStatic.Sensor = CurrentSensor;
                _AcceleroStatic.MeasuredPrimeValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _AcceleroStatic.RealPeakValue = Math.Round(_Rand.NextDouble() * 100, 2);
                // Speed is another independent random value; all three values are treated as
                // display units and converted on save.
                _AcceleroStatic.Speed = Math.Round(_Rand.NextDouble() * 100, 2);
                _AcceleroStatic.Operator = _OBusLogic.RetrieveOperator(1);

                SaveMeasurement(_AcceleroStatic);
            }
        }

        private void RandomAcceleroDynamicMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count)
        {
            OperatorBusinessLogic _OBusLogic = new OperatorBusinessLogic();
            Random _Rand = new Random();
            for (int iCount = 0; iCount < Count; iCount++)
            {
                AcceleroDynamicMeasurement _AcceleroDynamic = new AcceleroDynamicMeasurement();
                _AcceleroDynamic.CategoryID = _CategoryID;
                _AcceleroDynamic.MeasuredDateTime = DateTime.Now;
                _AcceleroDynamic.IsManuallyEntered = true;
                _AcceleroDynamic.Sensor = CurrentSensor;
                _AcceleroDynamic.MeasuredPrimeValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _AcceleroDynamic.RealPeakValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _AcceleroDynamic.Operator = _OBusLogic.RetrieveOperator(1);

                SaveMeasurement(_AcceleroDynamic);
            }
        }

        private void RandomHumidityMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count)
        {
            OperatorBusinessLogic _OBusLogic = new OperatorBusinessLogic();
            Random _Rand = new Random();
            for (int iCount = 0; iCount < Count; iCount++)
            {
                HumidityMeasurement _Humidity = new HumidityMeasurement();
                _Humidity.CategoryID = _CategoryID;
                _Humidity.MeasuredDateTime = DateTime.Now;
                _Humidity.IsManuallyEntered = true;
                _Humidity.Sensor = CurrentSensor;
                _Humidity.MeasuredPrimeValue = Math.Round(_Rand.NextDouble() * 100, 2);
                // Relative humidity is random in the same 0 to 100 range; only the temperature in
                // the prime value is converted on save.
                _Humidity.MeasuredRelativeHumidityValue = Math.Round(_Rand.NextDouble() * 100, 2);
                _Humidity.Operator = _OBusLogic.RetrieveOperator(1);

                SaveMeasurement(_Humidity);
            }
        }

        /// <summary>
        /// Sensor groups not listed create nothing; the result is always true.
        /// </summary>
        public bool RandomMeasurement(UltraWave_Suite.Sensor.Sensor CurrentSensor, int Count)
        {
            // The instance's group picks the generator, so the objects match what the save path
            // expects for that group; temperature, RPM and mass flow use plain MeasurementBase
            // objects.
            switch (_CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    RandomBasicMeasurement(CurrentSensor, Count);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    RandomHumidityMeasurement(CurrentSensor, Count);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    RandomAcceleroStaticMeasurement(CurrentSensor, Count);
                    break;
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    RandomExtendedMeasurement(CurrentSensor, Count);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    RandomAcceleroDynamicMeasurement(CurrentSensor, Count);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    RandomBaseMeasurement(CurrentSensor, Count, true);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    RandomBaseMeasurement(CurrentSensor, Count, false);
                    break;
            }
            return true;
        }

        private void RetrieveAllMeasurements()
        {
            try
            {
                // Both caches are rebuilt from scratch. The current database is loaded first, then
                // the rescue database, each only when its ID is set.
                _Measurements = new List<MeasurementBase>();
                _MeasurementViews = new List<MeasurementView>();
                List<MeasurementBase> lstRecords;
                
                if (BLShared.CurrentDatabaseID != null)
                {
                    // The database ID is passed as the root node, so each category beneath it is
                    // read group by group.
                    lstRecords = RetrieveAllMeasurements((int)BLShared.CurrentDatabaseID);
                    _Measurements.AddRange(lstRecords);
                    // Views for each database are built from that database's readings only and
                    // appended after the views of the database loaded before it.
                    _MeasurementViews.AddRange(GetAllMeasurementViews(lstRecords, (int)BLShared.CurrentDatabaseID));
                }

                if (BLShared.RescueDatabaseID != null)
                {
                    lstRecords = RetrieveAllMeasurements((int)BLShared.RescueDatabaseID);
                    _Measurements.AddRange(lstRecords);
                    _MeasurementViews.AddRange(GetAllMeasurementViews(lstRecords, (int)BLShared.RescueDatabaseID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "RetrieveMeasurements()");
            }
        }

        private List<MeasurementBase> RetrieveAllMeasurements(int NodeID)
        {
            try
            {
                // _Start times the whole method for the closing log line, while _SectionStart
                // times each group block.
                DateTime _Start = DateTime.Now;

               
                List<MeasurementBase> lstRecords = new List<MeasurementBase>();
                // These are the categories under NodeID. Each one needs a CategorySensor, because
                // every FindAll predicate below reads SensorGroupType from it.
                List<CategoryView> ca = NodeBusinessLogic.RetrieveCategories(NodeID);

                DateTime _End;
                DateTime _SectionStart = DateTime.Now;

                // Each block below replaces _CategoryIDsString and _CurrentType before it calls
                // RetrieveMeasurements, which reads both. The assignments must precede each call.
                // When this method returns, the instance is left on MassFlow and the MassFlow
                // categories, not on what it was built with.
                _CategoryIDs = new List<string>();

                List<CategoryView> _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    // Categories without a NodeID are skipped, so they are never queried.
                    if(_Categories[iCount].NodeID!=null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }
                _CategoryIDsString = _CategoryIDs.ToArray();
                // The type is set after the ID array and before the query. RetrieveMeasurements
                // picks its branch from this field.
                _CurrentType = SensorBusinessLogic.SensorGroups.Accelerometer_Basic;
                // The four flags ask for operator, alarm level and wave file information, but not
                // the wave sample data.
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _End = DateTime.Now;
                double _Time = (_End - _SectionStart).TotalSeconds;
                // The timing lines are logged at Verbose level and do not affect the result.
                Log.Instance.LogMsg("Test perf Get Static Vibration Measurements = " + _Time.ToString(), Log.Level.Verbose);
                _SectionStart = DateTime.Now;

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }
                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.Accelerometer_Extended;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _End = DateTime.Now;
                _Time = (_End - _SectionStart).TotalSeconds;
                Log.Instance.LogMsg("Test perf Get Dynamic Vibration Measurements = " + _Time.ToString(), Log.Level.Verbose);
                _SectionStart = DateTime.Now;

                _CategoryIDs = new List<string>();
               
                DateTime _Start4 = DateTime.Now;
                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic);

                _End = DateTime.Now;
                _Time = (_End - _Start4).TotalSeconds;
                Log.Instance.LogMsg("Test perf _t4.1 = " + _Time.ToString(), Log.Level.Verbose);
                _Start4 = DateTime.Now;

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _End = DateTime.Now;
                _Time = (_End - _Start4).TotalSeconds;
                Log.Instance.LogMsg("Test perf _t4.2 = " + _Time.ToString(), Log.Level.Verbose);
                _Start4 = DateTime.Now;

                _CategoryIDsString = _CategoryIDs.ToArray();

                _End = DateTime.Now;
                _Time = (_End - _Start4).TotalSeconds;
                Log.Instance.LogMsg("Test perf _t4.3 = " + _Time.ToString(), Log.Level.Verbose);
              
                _CurrentType = SensorBusinessLogic.SensorGroups.Ultrasound_Basic;
                _Start4 = DateTime.Now;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _End = DateTime.Now;
                _Time = (_End - _Start4).TotalSeconds;
                Log.Instance.LogMsg("Test perf _t4.4 = " + _Time.ToString(), Log.Level.Verbose);

                _Time = (_End - _SectionStart).TotalSeconds;
                Log.Instance.LogMsg("Test perf Get Static Ultrasound Measurements = " + _Time.ToString(), Log.Level.Verbose);
                _SectionStart = DateTime.Now;

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }
                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.Ultrasound_Extended;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                
                _End = DateTime.Now;
                _Time = (_End - _SectionStart).TotalSeconds;
                Log.Instance.LogMsg("Test perf Get Dynamic Ultrasound Measurements = " + _Time.ToString(), Log.Level.Verbose);

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.Acoustic_Basic;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Extended);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.Acoustic_Extended;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.Humidity_Temperature;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _CategoryIDs = new List<string>();
               
                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.Tempreture;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.RPM;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _CategoryIDs = new List<string>();

                _Categories = ca.FindAll(n => n.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow);

                for (int iCount = 0; iCount < _Categories.Count; iCount++)
                {
                    if (_Categories[iCount].NodeID != null)
                        _CategoryIDs.Add(_Categories[iCount].NodeID.Value.ToString());
                }

                _CategoryIDsString = _CategoryIDs.ToArray();
                _CurrentType = SensorBusinessLogic.SensorGroups.MassFlow;
                lstRecords.AddRange(RetrieveMeasurements(true, true, true, false));

                _End = DateTime.Now;
                TimeSpan ts = _End - _Start;
                // The time uses the 12-hour "hh" pattern. The seconds are written with a comma
                // instead of a dot, so 1.25 is logged as "1,25".
                Log.Instance.LogMsg(_End.ToString("hh:mm:ss,fff") + " END RetrieveAllMeasurements [took " + ts.TotalSeconds.ToString().Replace('.', ',') + "]", Log.Level.Verbose);

                // The readings come back in group order: static and dynamic accelerometer, basic
                // and extended ultrasound, basic and extended acoustic, humidity, temperature,
                // RPM, then mass flow.
                return lstRecords;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "RetrieveMeasurements(int DatabaseID)");
            }
        }

        private static List<MeasurementBase> FilterMeasurements(List<MeasurementBase> MeasureList, int NodeID)
        {
            try
            {
                List<MeasurementBase> lstFilteredRecords = new List<MeasurementBase>();
                // Filter by Sensor IDs
                MeasurementParameter.MesParaBusinessLogic _McPBusLogic = new UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic();
                // The filter settings are read again on every call, so a changed setting applies
                // to the next view build.
                MeasurementParameter.MeasurementParameter Parameter = _McPBusLogic.RetrieveMeasurementParameter();

                // Without the Selected sensor limit this is a lazy pass-through of the whole list,
                // so readings without a Sensor are allowed on that path.
                IEnumerable<MeasurementBase> _ExtractedMeasurements = MeasureList.Select(x=>x);
                // With the Selected limit, only readings whose sensor SoftID is listed are kept,
                // so every reading then needs a Sensor.
                if (Parameter.SensorLimitType == MesParaBusinessLogic.SensorLimits.Selected)
                {
                    _ExtractedMeasurements = MeasureList.Where(m => Parameter.SensorLimit.Contains(m.Sensor.SoftID));
                }

                // The sensor filter is materialized once, so the branches below do not evaluate it
                // again.
                List<MeasurementBase> _SensorFilteredMeasurements=new List<MeasurementBase>();
                foreach(MeasurementBase _TempMeasure in _ExtractedMeasurements)
                    _SensorFilteredMeasurements.Add(_TempMeasure);

                // A limit type other than the three handled here gives an empty list.
                if (Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.All)
                {
                    lstFilteredRecords.AddRange(_SensorFilteredMeasurements);
                }
                else if (Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.Most_Recent)
                {
                    // MeasureLimit is text. Convert.ToInt32 turns null into 0, so no readings are
                    // kept, and non-numeric text throws and is wrapped. Example: "3" keeps the
                    // three newest readings of each category.
                    int _Limit = Convert.ToInt32(Parameter.MeasureLimit);
                    // This keeps, per category, the MeasureLimit newest readings. GroupBy keeps
                    // the descending order inside each group. Example: with a limit of 2 and
                    // readings on days 1, 5 and 9 of one category, days 9 and 5 are kept.
                    // Categories come out in the order of their newest reading.
                    foreach (IEnumerable<MeasurementBase> _Items in
                        _SensorFilteredMeasurements.OrderByDescending(x => x.MeasuredDateTime).GroupBy(m => m.CategoryID).Select(mg => mg.Take(_Limit)))
                    {
                        foreach (var _SensorRecord in _Items)
                            lstFilteredRecords.Add(_SensorRecord);
                    }
                }
                else if (Parameter.MeasureLimitType == MesParaBusinessLogic.MeasurementLimits.Date_Range)
                {
                    // MeasureLimit holds "from,to", split at the first comma and parsed with the
                    // current culture. Without a comma, Substring throws and the error is wrapped.
                    // Both ends are inclusive by calendar date.
                    DateTime _FromDate = Convert.ToDateTime(Parameter.MeasureLimit.Substring(0, Parameter.MeasureLimit.IndexOf(",")));
                    DateTime _ToDate = Convert.ToDateTime(Parameter.MeasureLimit.Substring(Parameter.MeasureLimit.IndexOf(",") + 1));
                    foreach (MeasurementBase _SensorRecord in
                        _SensorFilteredMeasurements.Where(m => (m.MeasuredDateTime.Date >= _FromDate.Date) && (m.MeasuredDateTime.Date <= _ToDate.Date)))
                    {
                        lstFilteredRecords.Add(_SensorRecord);
                    }
                }

                return lstFilteredRecords;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "List<MeasurementBase> FilterMeasurements(int NodeID)");
            }
        }

        /// <summary>
        /// One view is built per category under NodeID, including categories without readings, with
        /// readings newest first. Sensor groups without a case below keep only the ID and name.
        /// </summary>
        private List<MeasurementView> GetAllMeasurementViews(List<MeasurementBase> List, int NodeID)
        {
            // The filter runs once over the whole input, before the readings are split by
            // category.
            List<MeasurementBase> lstFilteredRecords = FilterMeasurements(List, NodeID);

            List<MeasurementView> lstViews = new List<MeasurementView>();
            // Each category under NodeID gets a view, and each must have a CategorySensor, because
            // the switch below reads its group.
            List<CategoryView> _CategoryList = NodeBusinessLogic.RetrieveCategories(NodeID);
            for (int iCount = 0; iCount < _CategoryList.Count; iCount++)
            {
                MeasurementView View = new MeasurementView();
                View.CategoryID = _CategoryList[iCount].NodeID;
                View.CategoryName = NodeBusinessLogic.RetrieveFullPath(Convert.ToInt32(_CategoryList[iCount].NodeID), true);

                IEnumerable<MeasurementBase> _SensorMeasures =
                    lstFilteredRecords.Where(m => m.CategoryID == _CategoryList[iCount].NodeID).OrderByDescending(m => m.MeasuredDateTime);

                switch (_CategoryList[iCount].CategorySensor.SensorGroupType)
                {
                    case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        {
                            List<HumidityMeasurement> lstHumidityMeasurements = new List<HumidityMeasurement>();

                            foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                            {
                                // The as-casts yield null for a reading of another type, and the
                                // view builders then throw when reading its Sensor.
                                lstHumidityMeasurements.Add(_BaseMeasure as HumidityMeasurement);
                            }

                           View.BasicFullHumidityViewList = GetHumidityFullMeasureViews(lstHumidityMeasurements); 
                            break;
                        }
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        {
                            List<ExtendedMeasurement> lstExtendedMeasurements = new List<ExtendedMeasurement>();

                            foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                            {
                                lstExtendedMeasurements.Add(_BaseMeasure as ExtendedMeasurement);
                            }

                            View.ExtMeasureViewList = GetExtendedMeasureViews(lstExtendedMeasurements);                            
                            break;
                        }
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        {
                            List<AcceleroDynamicMeasurement> lstAcceleroDynamicMeasurements = new List<AcceleroDynamicMeasurement>();

                            foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                            {
                                lstAcceleroDynamicMeasurements.Add(_BaseMeasure as AcceleroDynamicMeasurement);
                            }

                            View.AcceleroDynamicMeasureViewList = GetAcceleroDynamicMeasureViews(lstAcceleroDynamicMeasurements);
                            break;
                        }
                    case SensorBusinessLogic.SensorGroups.RPM:
                        {
                            List<RPMMeasurement> lstRPMMeasurements = new List<RPMMeasurement>();

                            foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                            {
                                lstRPMMeasurements.Add(_BaseMeasure as RPMMeasurement);
                            }
                            
                           View.RPMFullViewList = GetRPMFullMeasureViews(lstRPMMeasurements); 
                            break;
                        }
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        {
                            List<TemperatureMeasurement> lstTemperatureMeasurements = new List<TemperatureMeasurement>();

                            foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                            {
                                lstTemperatureMeasurements.Add(_BaseMeasure as TemperatureMeasurement);
                            }

                            View.TemperatureFullViewList = GetTemperatureFullMeasureViews(lstTemperatureMeasurements);   
                            break;
                        }
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        {
                            List<MFLMeasurement> lstMFLMeasurements = new List<MFLMeasurement>();

                            foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                            {
                                lstMFLMeasurements.Add(_BaseMeasure as MFLMeasurement);
                            }
                            
                            View.MFLFullViewList = GetMFLFullMeasureViews(lstMFLMeasurements);
                            break;
                        }
                }

                // Views are added in the order NodeBusinessLogic returns the categories.
                lstViews.Add(View);
            }

            return lstViews;
        }

        /// <summary>
        /// This rebuilds the reading lists of the cached view for NodeID only. That view must
        /// already exist in _MeasurementViews. _Measurements itself is not updated.
        /// </summary>
        public static void UpdateMeasurementViewReadings(int NodeID)
        {
            // A scratch instance whose group and ID array are overwritten by
            // RetrieveAllMeasurements(NodeID).
            MeasurementBusinessLogic _UpdateMeasureBusLogic = new MeasurementBusinessLogic();

            // All readings under NodeID are loaded and filtered, but only those of NodeID itself
            // are used below.
            List<MeasurementBase> lstFilteredRecords = FilterMeasurements(_UpdateMeasureBusLogic.RetrieveAllMeasurements(NodeID), NodeID);

            // CategoryID is nullable and compared with the int NodeID. A view that is not found
            // gives null, and the first assignment below throws NullReferenceException, which this
            // method does not wrap.
            MeasurementView CatView = _MeasurementViews.Find(view => view.CategoryID == NodeID);
            NodeBusinessLogic _Node_Bus_Logic=new NodeBusinessLogic();
            // The node is read again so the group comes from its current sensor; a node without a
            // sensor throws on the switch below.
            MeasurementNode _Measure_Node = _Node_Bus_Logic.RetrieveCategory(NodeID);
            IEnumerable<MeasurementBase> _SensorMeasures =
                    lstFilteredRecords.Where(m => m.CategoryID == NodeID).OrderByDescending(m => m.MeasuredDateTime);
            switch (_Measure_Node.CategoryDetail.CategorySensor.SensorGroupType)
            {
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    {
                        List<HumidityMeasurement> lstHumidityMeasurements = new List<HumidityMeasurement>();

                        foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                        {
                            lstHumidityMeasurements.Add(_BaseMeasure as HumidityMeasurement);
                        }

                        CatView.BasicFullHumidityViewList = GetHumidityFullMeasureViews(lstHumidityMeasurements);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    {
                        List<ExtendedMeasurement> lstExtendedMeasurements = new List<ExtendedMeasurement>();

                        foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                        {
                            lstExtendedMeasurements.Add(_BaseMeasure as ExtendedMeasurement);
                        }

                        CatView.ExtMeasureViewList = GetExtendedMeasureViews(lstExtendedMeasurements);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    {
                        List<AcceleroDynamicMeasurement> lstAcceleroDynamicMeasurements = new List<AcceleroDynamicMeasurement>();

                        foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                        {
                            lstAcceleroDynamicMeasurements.Add(_BaseMeasure as AcceleroDynamicMeasurement);
                        }

                        CatView.AcceleroDynamicMeasureViewList = GetAcceleroDynamicMeasureViews(lstAcceleroDynamicMeasurements);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.RPM:
                    {
                        List<RPMMeasurement> lstRPMMeasurements = new List<RPMMeasurement>();

                        foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                        {
                            lstRPMMeasurements.Add(_BaseMeasure as RPMMeasurement);
                        }

                        CatView.RPMFullViewList = GetRPMFullMeasureViews(lstRPMMeasurements);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    {
                        List<TemperatureMeasurement> lstTemperatureMeasurements = new List<TemperatureMeasurement>();

                        foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                        {
                            lstTemperatureMeasurements.Add(_BaseMeasure as TemperatureMeasurement);
                        }

                        CatView.TemperatureFullViewList = GetTemperatureFullMeasureViews(lstTemperatureMeasurements);
                        break;
                    }
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    {
                        List<MFLMeasurement> lstMFLMeasurements = new List<MFLMeasurement>();

                        foreach (MeasurementBase _BaseMeasure in _SensorMeasures)
                        {
                            lstMFLMeasurements.Add(_BaseMeasure as MFLMeasurement);
                        }

                        CatView.MFLFullViewList = GetMFLFullMeasureViews(lstMFLMeasurements);
                        break;
                    }
            }
        }

        /// <summary>
        /// Each reading needs Sensor and Operator set. Dates and times use the PCCulture short
        /// patterns, and values are rounded to two places in CurrentCulture. Calibration dates
        /// equal to DateTime.MinValue stay unset.
        /// </summary>
        private static List<RPMFullMeasureView> GetRPMFullMeasureViews(List<RPMMeasurement> RPMMeasureList)
        {
            List<RPMFullMeasureView> lstRPMFullViews = new List<RPMFullMeasureView>();

            for (int iCount = 0; iCount < RPMMeasureList.Count; iCount++)
            {
                RPMFullMeasureView View = new RPMFullMeasureView();
                // Fields are copied one to one; the formatted strings below stay unset when their
                // source value is null.
                View.MeasurementID = RPMMeasureList[iCount].MeasurementID;
                View.CategoryID = RPMMeasureList[iCount].CategoryID;
                View.SoftID = RPMMeasureList[iCount].Sensor.SoftID;
                View.SensorName = RPMMeasureList[iCount].Sensor.SensorName;
                View.IsMannual = RPMMeasureList[iCount].IsManuallyEntered;
                // Date and time are split into two strings formatted with PCCulture, while numbers
                // and calibration dates use CurrentCulture.
                View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", RPMMeasureList[iCount].MeasuredDateTime);
                View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", RPMMeasureList[iCount].MeasuredDateTime);

                if (RPMMeasureList[iCount].MeasuredPrimeValue != null)
                {
                    // Rounded to two places before formatting: 1234.567 becomes 1234.57, written
                    // with the decimal separator of CurrentCulture.
                    View.MeasuredPrimeValue = Math.Round(Convert.ToDouble(RPMMeasureList[iCount].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                }
                View.SensorSerial = RPMMeasureList[iCount].SensorSerial;
                View.InstrumentSerial = RPMMeasureList[iCount].InstrumentSerial;
                // Calibration dates use the default date-and-time format of CurrentCulture, not
                // the short patterns used for the reading date and time.
                if (RPMMeasureList[iCount].SensorLCDateTime != DateTime.MinValue)
                    View.SensorLCDateTime = RPMMeasureList[iCount].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                if (RPMMeasureList[iCount].InstrumentLCDateTime != DateTime.MinValue)
                    View.InstrumentLCDateTime = RPMMeasureList[iCount].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                View.OperatorName = RPMMeasureList[iCount].Operator.OperatorName;
                lstRPMFullViews.Add(View);
            }

            return lstRPMFullViews;
        }

        private static List<MFLFullMeasureView> GetMFLFullMeasureViews(List<MFLMeasurement> MFLMeasureList)
        {
            List<MFLFullMeasureView> lstMFLFullViews = new List<MFLFullMeasureView>();

            for (int iCount = 0; iCount < MFLMeasureList.Count; iCount++)
            {
                // Built the same way as the RPM view, with the value shown as stored and rounded
                // to two places.
                MFLFullMeasureView View = new MFLFullMeasureView();
                View.MeasurementID = MFLMeasureList[iCount].MeasurementID;
                View.CategoryID = MFLMeasureList[iCount].CategoryID;
                View.SoftID = MFLMeasureList[iCount].Sensor.SoftID;
                View.SensorName = MFLMeasureList[iCount].Sensor.SensorName;
                View.IsMannual = MFLMeasureList[iCount].IsManuallyEntered;
                View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", MFLMeasureList[iCount].MeasuredDateTime);
                View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", MFLMeasureList[iCount].MeasuredDateTime);

                if (MFLMeasureList[iCount].MeasuredPrimeValue != null)
                {
                    View.MeasuredPrimeValue = Math.Round(Convert.ToDouble(MFLMeasureList[iCount].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                }
                View.SensorSerial = MFLMeasureList[iCount].SensorSerial;
                View.InstrumentSerial = MFLMeasureList[iCount].InstrumentSerial;
                if (MFLMeasureList[iCount].SensorLCDateTime != DateTime.MinValue)
                    View.SensorLCDateTime = MFLMeasureList[iCount].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                if (MFLMeasureList[iCount].InstrumentLCDateTime != DateTime.MinValue)
                    View.InstrumentLCDateTime = MFLMeasureList[iCount].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                View.OperatorName = MFLMeasureList[iCount].Operator.OperatorName;
                lstMFLFullViews.Add(View);
            }

            return lstMFLFullViews;
        }

        private static List<TemperatureFullMeasureView> GetTemperatureFullMeasureViews(List<TemperatureMeasurement> TemperatureMeasureList)
        {
            List<TemperatureFullMeasureView> lstTempFullViews = new List<TemperatureFullMeasureView>();

            for (int iCount = 0; iCount < TemperatureMeasureList.Count; iCount++)
            {
                TemperatureFullMeasureView View = new TemperatureFullMeasureView();
                View.MeasurementID = TemperatureMeasureList[iCount].MeasurementID;
                View.CategoryID = TemperatureMeasureList[iCount].CategoryID;
                View.SoftID = TemperatureMeasureList[iCount].Sensor.SoftID;
                View.SensorName = TemperatureMeasureList[iCount].Sensor.SensorName;
                View.IsMannual = TemperatureMeasureList[iCount].IsManuallyEntered;
                View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", TemperatureMeasureList[iCount].MeasuredDateTime);
                View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", TemperatureMeasureList[iCount].MeasuredDateTime);

                if (TemperatureMeasureList[iCount].MeasuredPrimeValue != null)
                {
                    // The stored temperature is converted to the display unit before rounding.
                    View.MeasuredPrimeValue = Math.Round(ConvertTemperatureValue(Convert.ToDouble(TemperatureMeasureList[iCount].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (TemperatureMeasureList[iCount].Emissivity != null)
                {
                    // Emissivity is rounded to two places with no unit conversion.
                    View.Emissivity = Math.Round(Convert.ToDouble(TemperatureMeasureList[iCount].Emissivity), 2).ToString(BLShared.CurrentCulture);
                }

                View.SensorSerial = TemperatureMeasureList[iCount].SensorSerial;
                View.InstrumentSerial = TemperatureMeasureList[iCount].InstrumentSerial;
                if (TemperatureMeasureList[iCount].SensorLCDateTime != DateTime.MinValue)
                    View.SensorLCDateTime = TemperatureMeasureList[iCount].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                if (TemperatureMeasureList[iCount].InstrumentLCDateTime != DateTime.MinValue)
                    View.InstrumentLCDateTime = TemperatureMeasureList[iCount].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                View.OperatorName = TemperatureMeasureList[iCount].Operator.OperatorName;
                lstTempFullViews.Add(View);
            }

            return lstTempFullViews;
        }

        private static List<HumidityFullMeasureView> GetHumidityFullMeasureViews(List<HumidityMeasurement> HumidityMeasureList)
        {
            List<HumidityFullMeasureView> lstBasicFullViews = new List<HumidityFullMeasureView>();

            for (int iCount = 0; iCount < HumidityMeasureList.Count; iCount++)
            {
                HumidityFullMeasureView View = new HumidityFullMeasureView();
                View.MeasurementID = HumidityMeasureList[iCount].MeasurementID;
                View.CategoryID = HumidityMeasureList[iCount].CategoryID;
                View.SoftID = HumidityMeasureList[iCount].Sensor.SoftID;
                View.SensorName = HumidityMeasureList[iCount].Sensor.SensorName;
                View.IsMannual = HumidityMeasureList[iCount].IsManuallyEntered;
                View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", HumidityMeasureList[iCount].MeasuredDateTime);
                View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", HumidityMeasureList[iCount].MeasuredDateTime);

                if (HumidityMeasureList[iCount].MeasuredPrimeValue != null)
                {
                    View.MeasuredPrimeValue = Math.Round(ConvertTemperatureValue(Convert.ToDouble(HumidityMeasureList[iCount].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (HumidityMeasureList[iCount].DewPointValue != null)
                {
                    // The dew point is stored in the same unit as the temperature, so it is
                    // converted the same way.
                    View.DewPointValue = Math.Round(ConvertTemperatureValue(Convert.ToDouble(HumidityMeasureList[iCount].DewPointValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (HumidityMeasureList[iCount].MeasuredRelativeHumidityValue != null)
                {
                    // Relative humidity is rounded with no unit conversion, unlike the temperature
                    // and the dew point.
                    View.MeasuredRelativeHumidityValue = Math.Round(Convert.ToDouble(HumidityMeasureList[iCount].MeasuredRelativeHumidityValue), 2).ToString(BLShared.CurrentCulture);
                }

                View.SensorSerial = HumidityMeasureList[iCount].SensorSerial;
                View.InstrumentSerial = HumidityMeasureList[iCount].InstrumentSerial;
                if (HumidityMeasureList[iCount].SensorLCDateTime != DateTime.MinValue)
                    View.SensorLCDateTime = HumidityMeasureList[iCount].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                if (HumidityMeasureList[iCount].InstrumentLCDateTime != DateTime.MinValue)
                    View.InstrumentLCDateTime = HumidityMeasureList[iCount].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                View.OperatorName = HumidityMeasureList[iCount].Operator.OperatorName;
                lstBasicFullViews.Add(View);
            }

            return lstBasicFullViews;
        }

        private static List<ExtMeasureView> GetExtendedMeasureViews(List<ExtendedMeasurement> ExtendedMeasureList)
        {
            List<ExtMeasureView> lstExtFullViews = new List<ExtMeasureView>();

            for (int iCount = 0; iCount < ExtendedMeasureList.Count; iCount++)
            {
                ExtMeasureView View = new ExtMeasureView();
                View.MeasurementID = ExtendedMeasureList[iCount].MeasurementID;
                View.CategoryID = ExtendedMeasureList[iCount].CategoryID;
                View.SoftID = ExtendedMeasureList[iCount].Sensor.SoftID;
                View.SensorName = ExtendedMeasureList[iCount].Sensor.SensorName;
                View.IsMannual = ExtendedMeasureList[iCount].IsManuallyEntered;
                View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", ExtendedMeasureList[iCount].MeasuredDateTime);
                View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", ExtendedMeasureList[iCount].MeasuredDateTime);

                // Length and wave details are filled only when a wave file is attached; otherwise
                // they keep their defaults.
                if (ExtendedMeasureList[iCount].AttachedWaveFile != null)
                {
                    // The length is NumberOfSamples * (BitsPerSample / 8) divided by SampleRate *
                    // BitsPerSample / 8, which reduces to NumberOfSamples / SampleRate. Example:
                    // 88200 samples of 16 bits at 44100 Hz give 176400 / 88200 = 2.0 s. The
                    // integer division by 8 drops bits that do not fill a whole byte.
                    int? BytesPerSample = ExtendedMeasureList[iCount].AttachedWaveFile.SampleRate * ExtendedMeasureList[iCount].AttachedWaveFile.BitsPerSample / 8;
                    double BytesPerSampleConvert = Convert.ToDouble(BytesPerSample);

                    View.LengthInSeconds = Math.Round(Convert.ToDouble((ExtendedMeasureList[iCount].AttachedWaveFile.NumberOfSamples * (ExtendedMeasureList[iCount].AttachedWaveFile.BitsPerSample / 8)) / BytesPerSampleConvert), 2);

                    View.WaveFileName = ExtendedMeasureList[iCount].AttachedWaveFile.WaveFileName;
                    View.NoOfSamples = ExtendedMeasureList[iCount].AttachedWaveFile.NumberOfSamples;
                    View.SampleRate = ExtendedMeasureList[iCount].AttachedWaveFile.SampleRate;
                    View.BitsPerSample = ExtendedMeasureList[iCount].AttachedWaveFile.BitsPerSample;                   
                }

                if (ExtendedMeasureList[iCount].MeasuredPrimeValue != null)
                {
                    // The prime value of ultrasound and acoustic readings is shown as stored,
                    // rounded to two places.
                    View.MeasuredPrimeValue = Math.Round(Convert.ToDouble(ExtendedMeasureList[iCount].MeasuredPrimeValue), 2).ToString(BLShared.CurrentCulture);
                }

                if (ExtendedMeasureList[iCount].MeasuredPeakValue != null)
                {
                    if (ExtendedMeasureList[iCount].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                    {
                        View.MeasuredPeak = Math.Round(ConvertAccelerationValue(Convert.ToDouble(ExtendedMeasureList[iCount].MeasuredPeakValue), false), 2).ToString(BLShared.CurrentCulture);
                    }

                    if (ExtendedMeasureList[iCount].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        View.MeasuredPeak = Math.Round(ConvertTemperatureValue(Convert.ToDouble(ExtendedMeasureList[iCount].MeasuredPeakValue), false), 2).ToString(BLShared.CurrentCulture);
                    }

                    else
                    {
                        View.MeasuredPeak = Math.Round(Convert.ToDouble(ExtendedMeasureList[iCount].MeasuredPeakValue),2).ToString(BLShared.CurrentCulture);
                    }
                }

                if (ExtendedMeasureList[iCount].RealPeakValue != null)
                {
                    // The real peak and the crest factor are rounded without unit conversion.
                    View.MeasuredRealPeak = Math.Round(Convert.ToDouble(ExtendedMeasureList[iCount].RealPeakValue), 2).ToString(BLShared.CurrentCulture);
                }
               
                if (ExtendedMeasureList[iCount].CrestFactor != null)
                {
                    View.CrestFactor = Math.Round(Convert.ToDouble(ExtendedMeasureList[iCount].CrestFactor), 2).ToString(BLShared.CurrentCulture);
                }
                View.SensorSerial = ExtendedMeasureList[iCount].SensorSerial;
                View.InstrumentSerial = ExtendedMeasureList[iCount].InstrumentSerial;
                // Sensitivity, resonant frequency and mixer frequency are copied without
                // formatting.
                View.Sensitivity = ExtendedMeasureList[iCount].Sensitivity;
                View.ResonantFrequency = ExtendedMeasureList[iCount].ResonantFrequency;
                View.MixerFrequency = ExtendedMeasureList[iCount].MixerFrequency;
                if (ExtendedMeasureList[iCount].SensorLCDateTime != DateTime.MinValue)
                    View.SensorLCDateTime = ExtendedMeasureList[iCount].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                if (ExtendedMeasureList[iCount].InstrumentLCDateTime != DateTime.MinValue)
                    View.InstrumentLCDateTime = ExtendedMeasureList[iCount].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                View.OperatorName = ExtendedMeasureList[iCount].Operator.OperatorName;
                lstExtFullViews.Add(View);
            }
            return lstExtFullViews;
        }

        private static List<AcceleroDynamicMeasureView> GetAcceleroDynamicMeasureViews(List<AcceleroDynamicMeasurement> AcceleroDynamicMeasureList)
        {
            List<AcceleroDynamicMeasureView> lstAcceleroDynaFullViews = new List<AcceleroDynamicMeasureView>();

            for (int iCount = 0; iCount < AcceleroDynamicMeasureList.Count; iCount++)
            {
                AcceleroDynamicMeasureView View = new AcceleroDynamicMeasureView();
                View.MeasurementID = AcceleroDynamicMeasureList[iCount].MeasurementID;
                View.CategoryID = AcceleroDynamicMeasureList[iCount].CategoryID;
                View.SoftID = AcceleroDynamicMeasureList[iCount].Sensor.SoftID;
                View.SensorName = AcceleroDynamicMeasureList[iCount].Sensor.SensorName;
                View.IsMannual = AcceleroDynamicMeasureList[iCount].IsManuallyEntered;
                View.MeasurementDate = string.Format(BLShared.PCCulture, "{0:d}", AcceleroDynamicMeasureList[iCount].MeasuredDateTime);
                View.MeasurementTime = string.Format(BLShared.PCCulture, "{0:t}", AcceleroDynamicMeasureList[iCount].MeasuredDateTime);

                if (AcceleroDynamicMeasureList[iCount].AttachedWaveFile != null)
                {
                    // The length calculation matches the ultrasound view: 88200 samples at 44100
                    // Hz are shown as 2.0 s.
                    int? BytesPerSample = AcceleroDynamicMeasureList[iCount].AttachedWaveFile.SampleRate * AcceleroDynamicMeasureList[iCount].AttachedWaveFile.BitsPerSample / 8;
                    double BytesPerSampleConvert = Convert.ToDouble(BytesPerSample);

                    View.LengthInSeconds = Math.Round(Convert.ToDouble((AcceleroDynamicMeasureList[iCount].AttachedWaveFile.NumberOfSamples * (AcceleroDynamicMeasureList[iCount].AttachedWaveFile.BitsPerSample / 8)) / BytesPerSampleConvert), 2);

                    View.WaveFileName = AcceleroDynamicMeasureList[iCount].AttachedWaveFile.WaveFileName;
                    View.NoOfSamples = AcceleroDynamicMeasureList[iCount].AttachedWaveFile.NumberOfSamples;
                    View.SampleRate = AcceleroDynamicMeasureList[iCount].AttachedWaveFile.SampleRate;
                    View.BitsPerSample = AcceleroDynamicMeasureList[iCount].AttachedWaveFile.BitsPerSample;
                }

                if (AcceleroDynamicMeasureList[iCount].MeasuredPrimeValue != null)
                {
                    // Acceleration and velocity are shown in the configured display units.
                    View.MeasuredPrimeValue = Math.Round(ConvertAccelerationValue(Convert.ToDouble(AcceleroDynamicMeasureList[iCount].MeasuredPrimeValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (AcceleroDynamicMeasureList[iCount].RealPeakValue != null)
                {
                    // The real peak uses the acceleration setting, the same as the prime value.
                    View.MeasuredRealPeak = Math.Round(ConvertAccelerationValue(Convert.ToDouble(AcceleroDynamicMeasureList[iCount].RealPeakValue), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (AcceleroDynamicMeasureList[iCount].Speed != null)
                {
                    View.Speed = Math.Round(ConvertVelocityValue(Convert.ToDouble(AcceleroDynamicMeasureList[iCount].Speed), false), 2).ToString(BLShared.CurrentCulture);
                }

                if (AcceleroDynamicMeasureList[iCount].CrestFactor != null)
                {
                    // The crest factor is rounded without unit conversion.
                    View.CrestFactor = Math.Round(Convert.ToDouble(AcceleroDynamicMeasureList[iCount].CrestFactor), 2).ToString(BLShared.CurrentCulture);
                }
                View.SensorSerial = AcceleroDynamicMeasureList[iCount].SensorSerial;
                View.InstrumentSerial = AcceleroDynamicMeasureList[iCount].InstrumentSerial;
                View.Sensitivity =  AcceleroDynamicMeasureList[iCount].Sensitivity;
                View.ResonantFrequency = AcceleroDynamicMeasureList[iCount].ResonantFrequency;
                View.MixerFrequency = AcceleroDynamicMeasureList[iCount].MixerFrequency;
                if (AcceleroDynamicMeasureList[iCount].SensorLCDateTime != DateTime.MinValue)
                    View.SensorLCDateTime = AcceleroDynamicMeasureList[iCount].SensorLCDateTime.ToString(BLShared.CurrentCulture);
                if (AcceleroDynamicMeasureList[iCount].InstrumentLCDateTime != DateTime.MinValue)
                    View.InstrumentLCDateTime = AcceleroDynamicMeasureList[iCount].InstrumentLCDateTime.ToString(BLShared.CurrentCulture);
                View.OperatorName = AcceleroDynamicMeasureList[iCount].Operator.OperatorName;
                lstAcceleroDynaFullViews.Add(View);
            }
            return lstAcceleroDynaFullViews;
        }


        /// <summary>
        /// A null prime value is left null and not converted.
        /// </summary>
        private static void ConvertTemperatureValue(MeasurementBase CurrentMeasurement, bool InsertToDB)
        {
            try
            {
                if (CurrentMeasurement.MeasuredPrimeValue != null)
                {
                    CurrentMeasurement.MeasuredPrimeValue = ConvertTemperatureValue(Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), InsertToDB);
                }                
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertTemperatureValue(MeasurementBase CurrentMeasurement)");
            }
        }

        /// <summary>
        /// With InsertToDB true, the value goes from the configured display unit to the stored
        /// unit; with false, it goes the other way. An empty setting returns the value unchanged.
        /// The setting holds the enum value as integer text, and non-numeric text throws and is
        /// wrapped. It is read on every call.
        /// </summary>
        public static double ConvertTemperatureValue(double Temperature, bool InsertToDB)
        {
            try
            {
                SysConfigBusinessLogic _SysBusLogic = new SysConfigBusinessLogic();

                double bResult = Temperature;
                string sTemperatureUnit = _SysBusLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);

                if (sTemperatureUnit != string.Empty)
                {
                    // The stored text is parsed as an int and cast to the enum; "2" gives the
                    // member whose value is 2, and an int with no matching member is cast without
                    // error.
                    SensorBusinessLogic.TemparetureUnits TempreatureUnit = (SensorBusinessLogic.TemparetureUnits)Convert.ToInt32(sTemperatureUnit);

                    // Only Fahrenheit triggers a conversion: storing applies
                    // ConvertFahrenheitToCelcius and display applies ConvertCelciusToFahrenheit;
                    // any other unit returns the value unchanged.
                    if (InsertToDB && TempreatureUnit == SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                    {
                        bResult = BLShared.ConvertFahrenheitToCelcius(Temperature);
                    }
                    else if (!InsertToDB && TempreatureUnit == SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                    {
                        bResult = BLShared.ConvertCelciusToFahrenheit(Temperature);
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertTemperatureValue(MeasurementBase CurrentMeasurement)");
            }
        }

        /// <summary>
        /// A null measurement is ignored. Callers pass the result of an as-cast, so other
        /// measurement types go through unchanged.
        /// </summary>
        private static void ConvertAccelerationValue(AcceleroStaticMeasurement CurrentMeasurement, bool InsertToDB)
        {
            try
            {
                if (CurrentMeasurement != null)
                {
                    // The prime and real peak values are converted; MeasuredPeakValue and Speed
                    // are not, Speed being handled by ConvertVelocityValue.
                    if (CurrentMeasurement.MeasuredPrimeValue != null)                    
                        CurrentMeasurement.MeasuredPrimeValue = ConvertAccelerationValue(Convert.ToDouble(CurrentMeasurement.MeasuredPrimeValue), InsertToDB);

                    if (CurrentMeasurement.RealPeakValue != null)
                        CurrentMeasurement.RealPeakValue = ConvertAccelerationValue(Convert.ToDouble(CurrentMeasurement.RealPeakValue), InsertToDB);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertAccelerationValue(BasicMeasurement CurrentMeasurement, bool InsertToDB)");
            }
        }

        public static double ConvertAccelerationValue(double Acceleration, bool InsertToDB)
        {
            try
            {
                SysConfigBusinessLogic _SysBusLogic = new SysConfigBusinessLogic();

                double bResult = Acceleration;
                string sAccelerationUnit = _SysBusLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

                if (sAccelerationUnit != string.Empty)
                {
                    // Parsed and cast the same way as the temperature setting.
                    SensorBusinessLogic.AccelerationUnits AcceleroUnit = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(sAccelerationUnit);

                    if (InsertToDB && AcceleroUnit == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        // Storing divides and displaying multiplies by the same factor, so a round
                        // trip returns the input up to floating-point rounding. Example: with a
                        // factor of 10, 50 entered is stored as 5 and shown again as 50.
                        bResult = bResult / BLShared.MillimeterPerSecSquared;
                    }
                    else if (InsertToDB && AcceleroUnit == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        // Inch units use BLShared.InchPerSecSquared in the same divide-on-store,
                        // multiply-on-display pattern; any other acceleration unit leaves the
                        // value unchanged.
                        bResult = bResult / BLShared.InchPerSecSquared;
                    }

                    else if (!InsertToDB && AcceleroUnit == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        bResult = bResult * BLShared.MillimeterPerSecSquared;
                    }
                    else if (!InsertToDB && AcceleroUnit == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        bResult = bResult * BLShared.InchPerSecSquared;
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertAccelerationValue(double Acceleration, bool InsertToDB)");
            }
        }

        /// <summary>
        /// A null measurement, or a null Speed, is left unchanged.
        /// </summary>
        private static void ConvertVelocityValue(AcceleroStaticMeasurement CurrentMeasurement, bool InsertToDB)
        {
            try
            {
                if (CurrentMeasurement != null)
                {
                    if (CurrentMeasurement.Speed != null)
                    {
                        // Only Speed is converted; the acceleration fields are left to
                        // ConvertAccelerationValue.
                        CurrentMeasurement.Speed = ConvertVelocityValue(Convert.ToDouble(CurrentMeasurement.Speed), InsertToDB);
                    }                    
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertVelocityValue(AcceleroStaticMeasurement CurrentMeasurement, bool InsertToDB)");
            }
        }

        public static double ConvertVelocityValue(double velocity, bool InsertToDB)
        {
            try
            {
                SysConfigBusinessLogic _SysBusLogic = new SysConfigBusinessLogic();

                double bResult = velocity;
                string sVelocityUnit = _SysBusLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                if (sVelocityUnit != string.Empty)
                {
                    // Parsed from integer text and cast to the enum, as for the other unit
                    // settings.
                    SensorBusinessLogic.VelocityUnits _VelocityUnits = (SensorBusinessLogic.VelocityUnits)Convert.ToInt32(sVelocityUnit);

                    if (InsertToDB && _VelocityUnits == SensorBusinessLogic.VelocityUnits.InchPerSecond)
                    {
                        // Velocity in the other unit is neither converted when stored nor when
                        // shown.
                        bResult = bResult / BLShared.InchesPerSec;
                    }
                    else if (!InsertToDB && _VelocityUnits == SensorBusinessLogic.VelocityUnits.InchPerSecond)
                    {
                        bResult = bResult * BLShared.InchesPerSec;
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertVelocityValue(double velocity, bool InsertToDB)");
            }
        }

        public static double ConvertGreaseValue(double greaseQty, bool InsertToDB)
        {
            try
            {
                SysConfigBusinessLogic _SysBusLogic = new SysConfigBusinessLogic();

                double bResult = greaseQty;
                // The grease unit setting is read from the system configuration on each call, as
                // the other converters do.
                string sGreaseUnit = _SysBusLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GreaseUnit);

                if (sGreaseUnit != string.Empty)
                {
                    SensorBusinessLogic.GreaseUnits _GreaseUnits = (SensorBusinessLogic.GreaseUnits)Convert.ToInt32(sGreaseUnit);

                    // Only oz is converted; any other grease unit passes through unchanged.
                    if (InsertToDB && _GreaseUnits == SensorBusinessLogic.GreaseUnits.oz)
                    {
                        // Storing divides by BLShared.Oz and display multiplies by it, so a round
                        // trip returns the input up to floating-point rounding.
                        bResult = bResult / BLShared.Oz;
                    }
                    else if (!InsertToDB && _GreaseUnits == SensorBusinessLogic.GreaseUnits.oz)
                    {
                        bResult = bResult * BLShared.Oz;
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "ConvertGreaseValue(double greaseQty, bool InsertToDB)");
            }
        }

        /// <summary>
        /// After RetrieveAllMeasurements(int) runs on this instance, this returns MassFlow, not the
        /// type the instance was built with.
        /// </summary>
        public SensorBusinessLogic.SensorGroups CurrentType
        {
            get { return _CurrentType; }
        }
       
        #region Alarm Methods
        public List<DataRow> GetAllUSStaticReadingsNeededForAlarmLevel(int ParentID)
        {
            try
            {
                // Returns the data layer's DataRow objects for ParentID, with no cache or unit
                // conversion; errors are wrapped with their message.
                return _DataAccess.GetAllUSStaticReadingsNeededForAlarmLevel(ParentID);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementBusinessLogic", "GetAllUSStaticReadingsNeededForAlarmLevel(int ParentID)");
            }
        }
        #endregion

        #region Properties

        public MeasurementNode MeasurementNode
        {
            get { return _Category; }
        }

        #endregion
        #region Backup

        /// <summary>
        /// The cache must be loaded, or Find throws and the error is wrapped. A miss triggers a
        /// subtree refresh from the database and a second look, so a true result may follow a
        /// database read.
        /// </summary>
        public static bool MeasurementAvailable(int CategoryID)
        {
            try
            {
                bool bResult = true;
                // CategoryID is nullable and compared with the int argument, so readings without a
                // category never match.
                if (_Measurements.Find(mes => mes.CategoryID == CategoryID) == null)
                {
                    // CategoryID is used as the node whose subtree is refreshed, so only that
                    // category and those beneath it are reloaded before the second look.
                    RefershMeasurementViews(CategoryID);
                    if (_Measurements.Find(mes => mes.CategoryID == CategoryID) == null)
                    {
                        bResult = false;
                    }
                }

                return bResult;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "MeasurementAvailable(int CategoryID)");
            }
        }

        #endregion Backup
    }
}
