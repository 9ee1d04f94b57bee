using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using UltraWave_Suite.Views.Sensor;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using System.Xml.Serialization;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// Business rules for the sensor catalogue. Each instance holds its own data access object and
    /// resource manager. The unit helpers and the forbidden SoftID list are static.
    /// </summary>
    public class SensorBusinessLogic
    {
        /// <summary>
        /// Sensor Unit - Temprature
        /// </summary>
        public enum TemparetureUnits
        {
            /// <summary>
            /// C
            /// </summary>
            Celcius,
            /// <summary>
            /// F
            /// </summary>
            Fahrenheit
        }
        /// <summary>
        /// Velocity unit
        /// </summary>
        public enum VelocityUnits
        {
            /// <summary>
            /// mm/s
            /// </summary>
            MillimeterSecond,
            /// <summary>
            /// inch/s
            /// </summary>
            InchPerSecond
        }
        /// <summary>
        /// Settings store a member's numeric position; for example "1" means
        /// MillimeterPerSecSquared. Changing the order changes what saved settings mean.
        /// </summary>
        public enum AccelerationUnits
        {
            g,
            MillimeterPerSecSquared,
            InchPerSecSquared
        }
        /// <summary>
        /// Settings store 0 for Hertz and any other value for CPM. FrequencyUnit relies on Hertz
        /// being first.
        /// </summary>
        public enum FrequencyUnits
        {
            Hertz,
            CPM
        }

        /// <summary>
        /// GreaseMeasureUnit reads 0 as g and anything else as oz, which matches this order.
        /// </summary>
        public enum GreaseUnits
        {
            g,
            oz
        }
        /// <summary>
        /// Sensor Group
        /// </summary>
        public enum SensorGroups
        {
            /// <summary>
            /// Ultrasound Basic
            /// </summary>
            Ultrasound_Basic,
            /// <summary>
            /// Ultrasound Extended
            /// </summary>
            Ultrasound_Extended,
            /// <summary>
            /// Acoustic Basic
            /// </summary>
            Acoustic_Basic,
            /// <summary>
            /// Acoustic Extended
            /// </summary>
            Acoustic_Extended,
            /// <summary>
            /// RPM
            /// </summary>
            RPM,
            /// <summary>
            /// Tempreture
            /// </summary>
            Tempreture,
            /// <summary>
            /// Mass Flow
            /// </summary>
            MassFlow,
            /// <summary>
            /// Nothing
            /// </summary>
            None,
            /// <summary>
            /// Humidity and Temperature
            /// </summary>
            Humidity_Temperature,
            /// <summary>
            /// Accelerometer Basic
            /// </summary>
            Accelerometer_Basic,
            /// <summary>
            /// Accelerometer Extended
            /// </summary>
            Accelerometer_Extended,
            /// <summary>
            /// Vibration severity after ISO 10816
            /// </summary>
            Iso10816
        }
        /// <summary>
        /// Message texts are looked up by key in the current UI culture. In ValidateSensor each
        /// even key is the message text and the next odd key is its caption.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Sensor.SensorStrings", Assembly.GetExecutingAssembly());
        readonly SensorDataAccess _DataAccess = new SensorDataAccess();

        public bool InitializeSensor()
        {
            try
            {
                
                // Database objects are created first so the bulk save has tables to write to. The
                // sensor auto ID is set only after all built-in sensors are stored.
                _DataAccess.CreateDatabaseObjects();
                //Create new SensorGroup, this is used by the XMLSerializer to deserailize the resource stream
                List<SensorGroup> lstSensorGroup = new List<SensorGroup>();
                Stream tmpStream = null;
                // The serializer type is List<SensorGroup>, so the Sensors resource root must be
                // that list. The empty list created above only supplies the type.
                XmlSerializer serializer = new XmlSerializer(lstSensorGroup.GetType());
                
                //Create new MemoryStream, that is used to deserialize the resource data
                tmpStream = new MemoryStream(Properties.Resources.Sensors);
                
                //deserializa the sensor data to the SensorGroup
                lstSensorGroup = (List<SensorGroup>)serializer.Deserialize(tmpStream);
                
                //Save Sensors
                _DataAccess.SaveAllSensorsWithGroups(lstSensorGroup);
                //Set Sensor Auto ID
                _DataAccess.SetSensorAutoID();
                
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private bool ValidateSensor(Sensor CurrentSensor)
        {
            bool _Ret = true;
            // Checks run in order and stop at the first failure, so the user sees one message box
            // at a time.
            if (CurrentSensor.SensorGroupID == null)
            {
                MessageBox.Show(
                    _ResManager.GetString("String10"
                    , BLShared.CurrentUICulture),
                    _ResManager.GetString("String11",
                    BLShared.CurrentUICulture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                _Ret = false;
            }
            else if (CurrentSensor.SoftID == string.Empty)
            {
                MessageBox.Show(
                    _ResManager.GetString("String12",
                    BLShared.CurrentUICulture),
                    _ResManager.GetString("String13",
                    BLShared.CurrentUICulture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                _Ret = false;
            }
            else if (CurrentSensor.HardID == string.Empty)
            {
                MessageBox.Show(
                    _ResManager.GetString("String14",
                    BLShared.CurrentUICulture),
                    _ResManager.GetString("String15",
                    BLShared.CurrentUICulture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                _Ret = false;
            }
            else if (CurrentSensor.SensorName == string.Empty)
            {
                MessageBox.Show(
                    _ResManager.GetString("String16",
                    BLShared.CurrentUICulture),
                    _ResManager.GetString("String17",
                    BLShared.CurrentUICulture),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                _Ret = false;
            }
            else
            {
                //check for valid SoftID (base on soft ID)
                Sensor _CheckSensor = RetrieveSensor(CurrentSensor.SoftID); // given softid sensor
                // A SoftID already in the database is allowed only when it belongs to the sensor
                // being edited. A new sensor has a null SensorID, so any match rejects it.
                if (_CheckSensor != null) // if softid th sensor exists in database
                {
                    if (_CheckSensor.SensorID != CurrentSensor.SensorID) // and the sensor is not the given sensor (update)
                    {
                        MessageBox.Show(
                            _ResManager.GetString("String18", BLShared.CurrentUICulture)
                            , _ResManager.GetString("String19", BLShared.CurrentUICulture),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        _Ret = false;
                    }
                }
                //check for valid SensorName (base on sensor name) within the same sensor group
                if (_Ret)
                {
                    // Value is safe here because a null group was rejected first. Names must be
                    // unique only within the group; the same name may exist in another group.
                    List<Sensor> lsSensors = RetrieveSensor(CurrentSensor.SensorGroupID.Value, CurrentSensor.SensorName); // sensors on given sensor group containing given sensor name
                    if (lsSensors.Count > 0)
                    {
                        // Only the first returned sensor is compared.
                        if (lsSensors[0].SensorID != CurrentSensor.SensorID) // sensor on given sensor group contianing given sensor name is not the given sensor
                        {
                            MessageBox.Show(
                                _ResManager.GetString("String20", BLShared.CurrentUICulture)
                                , _ResManager.GetString("String21", BLShared.CurrentUICulture),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            _Ret = false;
                        }
                    }
                }

            }
            return _Ret;
        }
        /// <summary>
        /// Brings stored groups and sensors in line with the Sensors resource. It adds missing
        /// groups and sensors and updates existing ones, matched by SoftID. Nothing is deleted, so
        /// a sensor dropped from the resource stays in the database.
        /// </summary>
        private bool VerifyAndUpdateSensors(bool SensorNameExtensionChanged)
        {
            try
            {
                //Create new SensorGroup [from resource], this is used by the XMLSerializer to deserailize the resource stream
                List<SensorGroup> lstNewSensorGroup = new List<SensorGroup>();
                Stream tmpStream = null;
                XmlSerializer serializer = new XmlSerializer(lstNewSensorGroup.GetType());

                //Create new MemoryStream, that is used to deserialize the resource data
                tmpStream = new MemoryStream(Properties.Resources.Sensors); //new and updated sensors present in the resource file

                //deserializa the new updated sensor data (from resources) to the SensorGroups
                lstNewSensorGroup = (List<SensorGroup>)serializer.Deserialize(tmpStream);

                //for check purposes, we are going to retrieve the SensorGroup from the Database
                for (int i = 0; i < lstNewSensorGroup.Count; i++)
                {
                    // Groups are matched by SensorGroupType, not by ID, and are never deleted. A
                    // type missing from the database is added, and its new ID is used for the
                    // sensors below.
                    SensorGroup oldGroup = RetrieveSensorGroup(lstNewSensorGroup[i].SensorGroupType);
                    int? groupID = null;
                    //If the SensorGroup does not exist in Database, save it, otherwise use the existing one [we never delete a SensorGroup]
                    //sensorgroups are generic groupings of sensors
                    if (oldGroup == null)
                    {
                        groupID = _DataAccess.SaveSensorGroup(lstNewSensorGroup[i]);
                    }
                    else
                    {
                        groupID = oldGroup.SensorGroupID;
                    }
                    
                    
                    //going through all the sensors in the sensorgroup
                    for (int j = 0; j < lstNewSensorGroup[i].Sensors.Count; j++)
                    {
                        // Reads the database rather than the loaded sensor data. SoftID is the key
                        // that ties a resource sensor to its stored row.
                        Sensor oldSensor = RetrieveSensorFromDB(lstNewSensorGroup[i].Sensors[j].SoftID);
                        if (oldSensor == null)
                        {
                            //this is a new sensor, save it
                            List<Sensor> updatedSensors = new List<Sensor>();
                            updatedSensors.Add(lstNewSensorGroup[i].Sensors[j]);
                            _DataAccess.SaveSensors(Convert.ToInt32(groupID), updatedSensors);
                        }
                        else
                        {
                            // An existing sensor takes the resource values. The flag is passed
                            // through unchanged.
                            _DataAccess.UpdateSensor(oldSensor, lstNewSensorGroup[i].Sensors[j], SensorNameExtensionChanged);
                        }
                    }
                    


                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorBusinessLogic", "VerifyAndUpdateSensors(Boolean SensorNameExtensionChanged)");
            }
        }

        /// <summary>
        /// Updates measurement node names for the ultrasound and accelerometer groups only, pairing
        /// each resource sensor with the stored one by SoftID.
        /// </summary>
        private void UpdateMeasurementNodeNames_2012November16()
        {
            try
            {
                //Create new SensorGroup [from resource], this is used by the XMLSerializer to deserailize the resource stream
                List<SensorGroup> lstNewSensorGroup = new List<SensorGroup>();
                Stream tmpStream = null;
                XmlSerializer serializer = new XmlSerializer(lstNewSensorGroup.GetType());

                //Create new MemoryStream, that is used to deserialize the resource data
                tmpStream = new MemoryStream(Properties.Resources.Sensors); //new and updated sensors present in the resource file

                //deserializa the new updated sensor data (from resources) to the SensorGroups
                lstNewSensorGroup = (List<SensorGroup>)serializer.Deserialize(tmpStream);

                //for check purposes, we are going to retrieve the SensorGroup from the Database
                for (int i = 0; i < lstNewSensorGroup.Count; i++)
                {
                    // There is no null check, so every group type in the resource must already be
                    // in the database from earlier upgrades. A missing group throws, and the error
                    // is rethrown as GARRALIAException.
                    SensorGroup oldGroup = RetrieveSensorGroup(lstNewSensorGroup[i].SensorGroupType);
                    //update the MeasurementNode names if they are Ultrasound
                    if (oldGroup.SensorGroupType == SensorGroups.Ultrasound_Basic ||
                        oldGroup.SensorGroupType == SensorGroups.Ultrasound_Extended ||
                        oldGroup.SensorGroupType == SensorGroups.Accelerometer_Basic ||
                        oldGroup.SensorGroupType == SensorGroups.Accelerometer_Extended)
                    {
                        //going through all the sensors in the sensorgroup
                        for (int j = 0; j < lstNewSensorGroup[i].Sensors.Count; j++)
                        {
                            Sensor oldSensor = RetrieveSensor(lstNewSensorGroup[i].Sensors[j].SoftID);
                            _DataAccess.UpdateMeasurementNodeNamesExtension_2012November16(oldSensor, lstNewSensorGroup[i].Sensors[j]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorBusinessLogic", "UpdateMeasurementNodeNames_2012November16()");
            }
        }

        /// <summary>
        /// The function update Sensors with in the DB after a Sensor Switch and making the system compatible with Ultra5
        /// </summary>
        /// <param name="oldSoftID">Current SoftID</param>
        /// <param name="newSoftID">New SoftID</param>
        /// <returns></returns>
        private bool UpdateSensorSoftID(string oldSoftID, string newSoftID)
        {
            try{
                // Changes the text of a stored SoftID. The constraint replacement has to run first
                // in the same upgrade for this to succeed at database level.
                _DataAccess.UpdateSensorSoftID(oldSoftID, newSoftID);
                
                return true;
            }catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorBusinessLogic", "UpdateSensorSoftID(string oldSoftID, string newSoftID)");
            }
        }
        /// <summary>
        /// This to replace FK cosntraints on the SoftID columns. This is used to chnage the text values of SoftIDs between sensors.
        /// Without this the ongoing scenario will fail at DB level.
        /// </summary>
        /// <returns></returns>
        private bool ReplaceSoftID_FK_Constraints()
        {
            try
            {
                _DataAccess.ReplaceSoftID_FK_Constraints();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorBusinessLogic", "ReplaceSoftID_FK_Constraints()");
            }
        }

        /// <summary>
        /// Handle version specific changes
        /// </summary>
        /// <param name="CurrentVersion"></param>
        /// <returns></returns>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Each branch handles one schema version. Versions not listed fall through to a
                // plain database update.
                if (CurrentVersion == BLShared.UASVersions.Add_New_Sensors_2009Sept21)
                {
                    // The parameter columns are added before the sensor pass because the resource
                    // sensors carry parameter values.
                    _DataAccess.VersionUpdate(BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27);
                    VerifyAndUpdateSensors(false);
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_Humidity_Accelarometer_SensorTypes_2010Mar11
                    || CurrentVersion == BLShared.UASVersions.Add_Needle_USSensors_Modify_Existing_Names_2010May31
                    || CurrentVersion == BLShared.UASVersions.Change_Accelerometer_mVG_Sensors_2010June03)
                {
                    // Order matters. The parameter columns must exist before sensors carrying
                    // ParameterOne to ParameterFour are written. The version's own schema change
                    // comes next. The sequence change runs last, after VerifyAndUpdateSensors has
                    // inserted any new rows.
                    _DataAccess.VersionUpdate(BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27);
                    _DataAccess.VersionUpdate(CurrentVersion);
                    VerifyAndUpdateSensors(false);
                    _DataAccess.VersionUpdate(BLShared.UASVersions.Change_SensorSeq_Current_Value_2009Oct27);
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Rename_Sensors_Name_2011April27)
                {
                    VerifyAndUpdateSensors(false);
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17)
                {
                    //SoftID Changed for both US + EUS. the following cosntraints and table changes are to facilitate this change.
                    ReplaceSoftID_FK_Constraints();
                    // Replacing the constraints and renaming the SoftIDs must both happen before
                    // VerifyAndUpdateSensors, which matches built-in sensors by SoftID. Without
                    // the rename, the lookup for "0x0E01" finds nothing, and a second sensor is
                    // inserted instead of the stored "0x0D01" row being updated.
                    UpdateSensorSoftID("0x0D01", "0x0E01");
                    UpdateSensorSoftID("0x0D02", "0x0E02");

                    // True tells the data layer that sensor name extensions changed in this
                    // version.
                    VerifyAndUpdateSensors(true);

                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16)
                {
                    UpdateMeasurementNodeNames_2012November16();
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_FlexID2_RS2NL_RS2T_sensors
                    || CurrentVersion == BLShared.UASVersions.Add_FlexID3_RenameEDS_2019January29)
                {
                    VerifyAndUpdateSensors(false);
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_LubeCheckerPro_Management_2016May24)
                {
                    VerifyAndUpdateSensors(false);
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_UltraSense_Sensor_2021February10)
                {
                    VerifyAndUpdateSensors(false);
                    return true;
                }
                else if (CurrentVersion == BLShared.UASVersions.Add_RS2A_ExtAmp_Sensor_2023May)
                {
                    VerifyAndUpdateSensors(false);
                    return true;
                }
                else
                {//simple version update fo a new database version
                    _DataAccess.VersionUpdate(CurrentVersion);
                    return true;
                }
                
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        /// <summary>
        /// Save Sensors and Sensor Groups to the database
        /// </summary>
        /// <param name="SensorGroups"></param>
        /// <returns></returns>
        public bool SaveSensorsWithGroups(List<SensorGroup> SensorGroups)
        {
            return _DataAccess.SaveAllSensorsWithGroups(SensorGroups);
            
        }
        /// <summary>
        /// Save Sensors and Sensor Groups to the database
        /// </summary>
        /// <param name="SensorGroups"></param>
        /// <param name="SaveWithID"></param>
        /// <returns></returns>
        public bool SaveSensorsWithGroups(List<SensorGroup> SensorGroups, bool SaveWithID)
        {
            // The data layer's counter is reset before each bulk save so the count starts from
            // zero for this call.
            _DataAccess.SensorCounter = 0;
            return _DataAccess.SaveAllSensorsWithGroups(SensorGroups, SaveWithID);
        }
        /// <summary>
        /// Save Sensor to Database
        /// </summary>
        /// <param name="SensorID"></param>
        /// <param name="GroupID"></param>
        /// <param name="SoftID"></param>
        /// <param name="SensorName"></param>
        /// <param name="HardID"></param>
        /// <returns></returns>
        public bool SaveSensor(int? SensorID, int GroupID, string SoftID, string SensorName, string HardID, int? ParameterOne, int? ParameterTwo, int? ParameterThree, int? ParameterFour)
        {
            bool _Ret = false;
            Sensor NewSensor = new Sensor();
            NewSensor.SensorID = SensorID;
            NewSensor.SoftID = SoftID;
            NewSensor.SensorGroupID = GroupID;
            NewSensor.SensorName = SensorName;
            NewSensor.HardID = HardID;
            NewSensor.ParameterOne = ParameterOne;
            NewSensor.ParameterTwo = ParameterTwo;
            NewSensor.ParameterThree = ParameterThree;
            NewSensor.ParameterFour = ParameterFour;
            List<Sensor> SaveSensors = new List<Sensor>();
            SaveSensors.Add(NewSensor);
            // ValidateSensor shows message boxes, so this must run on the UI thread. On failure
            // nothing is written and false is returned.
            if (ValidateSensor(NewSensor)) //Validates the sensor based on Sensor[Soft]ID, Sensor[Sensor]Name, Sensor[Hard]ID
            {
                // A null SensorID marks a new sensor to insert; any value updates that row.
                if (!SensorID.HasValue) //if sensorID is null [New Sensor] then save it 
                    _Ret = _DataAccess.SaveSensors(GroupID, SaveSensors);
                else //update the sensor
                    _Ret = _DataAccess.UpdateSensors(SaveSensors);
            }
            return _Ret;
        }


        /// <summary>
        /// Create new sensorsoft id inside its group id for creating a intell sensor.
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public string CreateIntellSensorSoftID(int GroupID)
        {
            try
            {
                string strBaseSoftId = string.Empty;
                List<Sensor> lstSensorsinGroup = RetrieveAllSensorsInSensorGroup(GroupID);
                // The base is the first sensor's SoftID without its last two characters; for
                // example "0x0209" gives "0x02". Candidates are that base plus a hex number. An
                // empty group makes the index fail, and the error is rethrown as
                // GARRALIAException.
                strBaseSoftId = lstSensorsinGroup[0].SoftID.Substring(0, lstSensorsinGroup[0].SoftID.Length - 2);
                int iInitialSoftId = 255;
                bool blFoundSoftId = false;
                string _TestID = string.Empty;
                // Numbers are tried from 255 (hex "FF") down to 1, so the highest free number
                // wins: "0x02FF" is used before "0x02FE". Zero is never tried. Only sensors
                // already in this group count as taken.
                for (int i = iInitialSoftId; i > 0; i--)
                {
                    _TestID = strBaseSoftId + i.ToString("X");
                    IEnumerable<Sensor> _soft = from sen in lstSensorsinGroup
                                                where sen.SoftID == _TestID
                                                select sen;
                    List<Sensor> lstExistSoftId = new List<Sensor>();
                    foreach (Sensor sen in _soft)
                    {
                        lstExistSoftId.Add(sen);
                    }
                    if (lstExistSoftId.Count == 0)
                    {
                        strBaseSoftId = _TestID;
                        blFoundSoftId = true;
                        break;
                    }
                }
                // When every number is used, an error is logged and the result is an empty string,
                // so callers must check for it before saving.
                if (!blFoundSoftId)
                {
                    Log.Instance.LogMsg("Can not create a new softid under group id - " + GroupID.ToString() + ". all the ids already created", Log.Level.Error);
                    strBaseSoftId = string.Empty;
                }
                return strBaseSoftId;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorBusinessLogic", "CreateIntellSensorSoftID(int GroupID)");
            }
        }



        /// <summary>
        /// Delete Sensor from Database
        /// </summary>
        /// <param name="SensorID"></param>
        /// <returns></returns>
        public bool DeleteSensor(int SensorID)
        {
            // delete this before we delete the sensor
            Sensor getSoftID = RetrieveSensor(SensorID);
            // Measurement nodes that use this sensor's SoftID are removed from every database
            // before the sensor row is deleted, so no node is left referring to a deleted sensor.
            List<string> SoftIDs = new List<string>();
            SoftIDs.Add(getSoftID.SoftID);
            NodeBusinessLogic nb = new NodeBusinessLogic();
            List<DatabaseNode> _Databases = nb.RetrieveDatabases(false);
            for (int i = 0; i < _Databases.Count; i++)
            {
                // delete all measurement nodes
                List<MeasurementNode> _Categories = nb.RetrieveAllCategories(_Databases[i].NodeID.Value, SoftIDs, false);
                for (int j = 0; j < _Categories.Count; j++)
                {
                    nb.DeleteNode(_Categories[j].NodeID.Value);
                }
            }
            // now delete the sensors
            return _DataAccess.DeleteSensor(SensorID);
        }
        /// <summary>
        /// Retrieve Sensor based on SensorID
        /// </summary>
        /// <param name="SensorID"></param>
        /// <returns></returns>
        public Sensor RetrieveSensor(int SensorID)
        {
            return _DataAccess.GetSensor(SensorID);
        }
        /// <summary>
        /// Retrieve Sensor based on SensorGroupID and SensorName
        /// </summary>
        /// <param name="GroupID"></param>
        /// <param name="SensorName"></param>
        /// <returns></returns>
        public List<Sensor> RetrieveSensor(int GroupID, string SensorName)
        {
            return _DataAccess.GetAllSensorsInSensorGroup(GroupID, SensorName);
        }
        /// <summary>
        /// Retrieve Sensor based on SoftID
        /// </summary>
        /// <param name="SoftID"></param>
        /// <returns></returns>
        public Sensor RetrieveSensor(string SoftID)
        {
            return _DataAccess.GetSensor(SoftID);
        }
        /// <summary>
        /// Retrieve Sensor from database based on SoftID [this will not hit the loadedDT]
        /// </summary>
        /// <param name="SoftID"></param>
        /// <returns></returns>
        public Sensor RetrieveSensorFromDB(string SoftID)
        {
            return _DataAccess.GetSensorFromDB(SoftID);
        }
        /// <summary>
        /// Retrieve all Sensors from Database
        /// </summary>
        /// <returns></returns>
        public List<Sensor> RetrieveAllSensors()
        {
            // Returns the data layer's list as it is, with no copy made here. ClearAllSensors
            // clears what it holds.
            return _DataAccess.AllSensors;
        }
        /// <summary>
        /// Clears the AllSensors list
        /// </summary>
        public void ClearAllSensors()
        {
            _DataAccess.ClearAllSensors();
        }
        /// <summary>
        /// Retrieve all the sensors in the Sensor Group
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public List<Sensor> RetrieveAllSensorsInSensorGroup(int GroupID)
        {
            // Passing an empty name asks for every sensor in the group.
            return _DataAccess.GetAllSensorsInSensorGroup(GroupID, string.Empty);
        }
        /// <summary>
        /// Retrieve Sensor Group only, with out sensors with in the sensor group
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public SensorGroup RetrieveSensorGroup(int GroupID)
        {
            SensorGroup ret = null;
            try
            {
                // If the mutex is not obtained, the result stays null, the same as for a group
                // that does not exist.
                if (MainForm.WaitMutex())
                {
                    ret = _DataAccess.GetSensorGroup(GroupID);
                }
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
            return ret;
        }
        /// <summary>
        /// Based on Sensor Type, retrieve the Sensor Group only, with out sensord within the sensor groups
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public SensorGroup RetrieveSensorGroup(SensorBusinessLogic.SensorGroups Type)
        {
            SensorGroup ret = null;
            try
            {
                if (MainForm.WaitMutex())
                {
                    ret = _DataAccess.GetSensorGroup(Type);
                }
            }
            finally
            {
                MainForm.ReleaseMutex();
            }
            return ret;
        }
        /// <summary>
        /// Retrieve all the sensor groups with sensors
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public SensorGroup RetrieveSensorGroupWithSensors(int GroupID)
        {
            return _DataAccess.GetSensorGroupWithSensors(GroupID);
        }
        /// <summary>
        /// All the sensor group details from database without SensorGroup - > Sensors connection
        /// </summary>
        /// <returns></returns>
        public List<SensorGroup> RetrieveAllSensorGroups()
        {
            return _DataAccess.GetAllSensorGroups();
        }
        /// <summary>
        /// Retrieve All Sensor Groups along with sensors
        /// </summary>
        /// <returns></returns>
        public List<SensorGroup> RetrieveAllSensorGroupsWithSensors()
        {
            return _DataAccess.GetAllSensorGroupsWithSensors();
        }
        /// <summary>
        /// Retrieve Sensor View based on SoftID
        /// </summary>
        /// <param name="SoftID"></param>
        /// <returns></returns>
        public SensorView RetrieveSensorView(string SoftID)
        {
            return _DataAccess.GetSensorView(SoftID);
        }
        /// <summary>
        /// Retrieve a List of Sensors from Database
        /// </summary>
        /// <returns></returns>
        public List<SensorView> RetrieveAllSensorViews()
        {
            return _DataAccess.GetAllSensorViews();
        }
        /// <summary>
        /// Retrieve a List of Intelligent Sensors from Database
        /// </summary>
        /// <returns></returns>
        public List<SensorView> RetrieveAllIntelligentSensorViews()
        {
            List<SensorView> AllIntelSensors = new List<SensorView>();
            List<SensorView> AllSensors = _DataAccess.GetAllSensorViews();
            for (int i = 0; i < AllSensors.Count; i++)
            {
                // Views with a SensorID of 100 or more count as intelligent sensors; lower IDs are
                // left out.
                if (AllSensors[i].SensorID >= 100)
                    AllIntelSensors.Add(AllSensors[i]);
            }
            return AllIntelSensors;
        }
        /// <summary>
        /// Retrieve a List of Hardware Sensors from Database
        /// </summary>
        /// <returns></returns>
        public List<SensorView> RetrieveExtendedSensorViews()
        {
            return _DataAccess.GetAllSensorViews(true);
        }
        /// <summary>
        /// Retrieve a List of Hardware Sensors from Database
        /// </summary>
        /// <returns></returns>
        public List<SensorView> RetrieveSensorViews()
        {
            return _DataAccess.GetSensorViews();
        }
        // for CAR Linkage
        public List<SensorView> RetrieveExtendedSensorViews(bool isRaw)
        {
            return _DataAccess.GetAllSensorViews(true, isRaw);
        }
        /// <summary>
        /// Retrieve a List of Hardware Sensors from Database
        /// </summary>
        /// <returns></returns>
        public List<SensorView> RetrieveBasicSensorViews()
        {
            return _DataAccess.GetAllSensorViews(false);
        }

        public SensorGroups RetrieveSensorGroupType(int GroupID)
        {
            return _DataAccess.GetSensorGroupType(GroupID);
        }
        public SensorGroups RetrieveSensorGroupType(string SoftID)
        {
            return _DataAccess.GetSensorGroupType(SoftID);
        }

        #region Item Selectors
        /// <summary>
        /// Return a Sensor based on SensorID
        /// </summary>
        /// <param name="SensorID"></param>
        /// <returns></returns>
        public Sensor RandomSensor(int SensorID)
        {
            // Same as RetrieveSensor(SensorID); nothing random is involved.
            return RetrieveSensor(SensorID);
        }
        /// <summary>
        /// Retrieve Temperature Measurement Unit
        /// </summary>
        /// <returns></returns>
        public static string TemperatureMeasureUnit()
        {
            SysConfigBusinessLogic SysConfigBL = new SysConfigBusinessLogic();
            // An empty setting gives "Celcius".
            string uom = TemparetureUnits.Celcius.ToString();
            string tempUnit = SysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
            if (tempUnit != string.Empty)
            {
                // The stored index is cast and the member name is returned; for example "1" gives
                // "Fahrenheit", not a unit symbol. A number with no member comes back as digits,
                // for example "5". A non-numeric setting throws FormatException.
                uom = ((TemparetureUnits)(Convert.ToInt32(tempUnit))).ToString();
            }
            return uom;
        }
        /// <summary>
        /// Retrieve Acceleration Measurement Unit
        /// </summary>
        /// <returns></returns>
        public static string AccelerationMeasureUnit()
        {
            SysConfigBusinessLogic SysConfigBL = new SysConfigBusinessLogic();
            string uom = "g";
            string accUnit = SysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
            if (accUnit != string.Empty)
            {
                // 0 gives "g" and 1 gives "mm/s²". Every other number, not only 2, gives
                // "inch/s²".
                AccelerationUnits AccUnit = (AccelerationUnits)(Convert.ToInt32(accUnit));
                if (AccUnit == AccelerationUnits.g)
                    uom = "g";
                else if (AccUnit == AccelerationUnits.MillimeterPerSecSquared)
                    uom = "mm/s²";
                else
                    uom = "inch/s²";
            }
            return uom;
        }
        public static string VelocityMeasureUnit()
        {
            SysConfigBusinessLogic SysConfigBL = new SysConfigBusinessLogic();
            string uom = "mm/s";
            string qty = SysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
            if (qty != string.Empty)
            {
                // 0 means mm/s and any other number means inch/s, matching the order of
                // VelocityUnits.
                if (Convert.ToInt32(qty) == 0)
                    uom = "mm/s";
                else
                    uom = "inch/s";
            }
            return uom;
        }

        public static string FrequencyUnit()
        {
            SysConfigBusinessLogic SysConfigBL = new SysConfigBusinessLogic();
            string uom = "Hz";
            string qty = SysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
            if (qty != string.Empty)
            {
                // 0 means Hz and any other number means cpm, matching the order of FrequencyUnits.
                if (Convert.ToInt32(qty) == 0)
                    uom = "Hz";
                else
                    uom = "cpm";
            }
            return uom;
        }
        
        public static string GreaseMeasureUnit()
        {
            SysConfigBusinessLogic SysConfigBL = new SysConfigBusinessLogic();
            string uom = "g";
            string v = SysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.GreaseUnit);
            if (v != string.Empty)
            {
                if (Convert.ToInt32(v) == 0)
                    uom = "g";
                else
                    uom = "oz";
            }
            return uom;
        }
        public static Nullable<double> AmountGreaseHalfStroke(){
            Nullable<double> ret = null;
            SysConfigBusinessLogic SysConfigBL = new SysConfigBusinessLogic();
            string v = SysConfigBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AmountGreaseHalfStroke);
            if (v != string.Empty)
            {
                // The setting is parsed with the current culture and then passed to
                // ConvertGreaseValue. An empty setting leaves the result null.
                ret = Convert.ToDouble(v);
                ret = MeasurementBusinessLogic.ConvertGreaseValue(ret.Value, false);
            }
            return ret;
        }

        public SensorInsertConuterDelegate SensorCounterDelegate
        {
            set
            {
                _DataAccess.SensorCounterDelegate = value;
            }
            get
            {
                return _DataAccess.SensorCounterDelegate;
            }

        }
        #endregion

        private static List<string> forbiddenSensorsfor270survey = new List<string>();

        public static List<string> ForbiddenSensorsFor270Survey
        {
            get {
                // The list is filled on first read. Every caller gets the same static list, so a
                // change made by one caller is seen by all, and an emptied list is refilled on the
                // next read.
                if (forbiddenSensorsfor270survey.Count == 0)
                {
                    //UED Radial
                    forbiddenSensorsfor270survey.Add("0x0209");
                    //UED Axial 
                    forbiddenSensorsfor270survey.Add("0x0219");
                    //UTT Radial X channel 
                    forbiddenSensorsfor270survey.Add("0x0229");
                    //UTT Radial Y channel 
                    forbiddenSensorsfor270survey.Add("0x0239");
                    // EUED Radial 
                    forbiddenSensorsfor270survey.Add("0x0309");
                    //EUED Axial 
                    forbiddenSensorsfor270survey.Add("0x0319");
                    //EUTT Radial X channel 
                    forbiddenSensorsfor270survey.Add("0x0329");
                    //EUTT Radial Y channel 
                    forbiddenSensorsfor270survey.Add("0x0339");
                }
                return forbiddenSensorsfor270survey;
            }
        }
    }
}
