/*
 * Reads and writes sensor types and sensors in tbl_mast_sensortypes and tbl_mast_sensors by
 * building SQL text and passing it to the inherited ExecuteSQL, ExecuteReader and
 * AttachAndExecuteSQL calls. Schema setup (CreateDatabaseObjects) and upgrades (VersionUpdate) get
 * their SQL from private helpers that return strings, where an empty string means there is nothing
 * to run. Saving inserts a group first, reads back its new id, and then inserts that group's
 * sensors as one concatenated batch. Reads map reader rows into Sensor, SensorGroup and SensorView
 * objects. GetSensor(string) answers from a static list that GetAllSensors loads once and every
 * instance shares until ClearAllSensors drops it.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;

#endregion

namespace UltraWave_Suite.Sensor
{
    /// <summary>
    /// Sensor configuration, Database classes and all related calsses to sensor comes to this layer
    /// </summary>
    public class SensorDataAccess : DataAccess
    {
        /// <summary>
        /// Called by the SensorCounter setter on every assignment. The constructor points it at
        /// IncreaseSensorCounter so it is set from the start, and the SensorCounterDelegate
        /// property lets a caller swap in its own handler to follow each insert counted by the
        /// private SaveSensors overload.
        /// </summary>
        private SensorInsertConuterDelegate _SensorCounterDelegate;
        /// <summary>
        /// Backing value for SensorCounter. It starts at 0 and nothing in this class resets it, so
        /// it keeps growing across every SaveSensors(..., SaveWithID) call made on the same
        /// instance.
        /// </summary>
        private int _SenCnt;

        /// <summary>
        /// Cached list of every sensor with its group type, used by GetSensor(string) and through
        /// it by UpdateSensorSoftID. It is filled on first read and then returned as is, so
        /// inserts, updates and deletes made afterwards are not in it until ClearAllSensors is
        /// called and the next read reloads.
        /// </summary>
        public List<Sensor> AllSensors 
        {
            get
            {
                // Null means not loaded yet (or cleared), so the first access pays for one joined
                // query through GetAllSensors; later accesses reuse the same list object.
                if (_AllSensors == null)
                    _AllSensors = GetAllSensors();
                return _AllSensors;
            }
        }

        /// <summary>
        /// Static, so the cache is shared by every SensorDataAccess instance: one instance clearing
        /// it makes all of them reload on their next read.
        /// </summary>
        private static List<Sensor> _AllSensors;

        /// <summary>
        /// Scratch field for the statement being built. Almost every method overwrites it at its
        /// start, and some helpers called in the middle of a method (GetSensorGroupType, GetSensor)
        /// overwrite it again, so its value is only meaningful right after it is assigned.
        /// </summary>
        private string _sSQL = string.Empty;
        /// <summary>
        /// Sets a default handler so the SensorCounter setter can call Invoke without first
        /// checking for null.
        /// </summary>
        public SensorDataAccess()
        {
            _SensorCounterDelegate = this.IncreaseSensorCounter;
        }

        /// <summary>
        /// Drops the shared cache for all instances; the next AllSensors read runs GetAllSensors
        /// again and picks up the current table contents.
        /// </summary>
        public void ClearAllSensors()
        {
            _AllSensors = null;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and string.Format then writes it as an empty string,
        /// so a null SoftID is stored as ''.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Create Database Objects

        /// <summary>
        /// This method just Create sql of sensor, there is not database connection in that
        /// </summary>
        private string CreateSensorGroup()
        {
            // The table is dropped before its sequence because the st_id default depends on
            // seq_sensortypes, and PostgreSQL refuses to drop a sequence that a column default
            // still uses unless CASCADE is given.
            string DropQueries = "DROP TABLE IF EXISTS tbl_mast_sensortypes;" + "DROP SEQUENCE IF EXISTS seq_sensortypes;";
            // The sequence is created first so that the column default nextval('seq_sensortypes')
            // can resolve it when the table is created; ids then start at 1 and grow by 1.
            string SensorGroupCreation = "CREATE SEQUENCE seq_sensortypes " + 
                                            " INCREMENT 1 " +
                                            " MINVALUE 1 " +
                                            " MAXVALUE 9223372036854775807 " +
                                            " START 1 " +
                                            " CACHE 1;" +
                                        "ALTER TABLE seq_sensortypes OWNER TO postgres;" +
                                        "CREATE TABLE tbl_mast_sensortypes" + 
                                        "(" +
                                            "st_id integer NOT NULL DEFAULT nextval('seq_sensortypes'::regclass), " +
		                                    " st_name character varying(50) NOT NULL," + 
                                            "st_unit character varying(10) NOT NULL," + 
                                            "st_key smallint NOT NULL," +
                                            " uid uuid," +
                                            " active boolean DEFAULT true, " +
		                                    "CONSTRAINT pk_sensortypes PRIMARY KEY (st_id)" +
                                        ")" +
                                        "WITH (OIDS=FALSE);" +
                                        "ALTER TABLE tbl_mast_sensortypes OWNER TO postgres;";
            // Only returns text; CreateDatabaseObjects runs it in the same batch as the other
            // statements.
            return DropQueries + SensorGroupCreation;
        }

        /// <summary>
        /// This method just Create sql of sensor, there is not database connection in that
        /// </summary>
        /// <returns></returns>
        private string CreateSensor()
        {
            // Same order as CreateSensorGroup: table first, then the sequence its sen_id default
            // depends on.
            string DropQueries = "DROP TABLE IF EXISTS tbl_mast_sensors;" + "DROP SEQUENCE IF EXISTS seq_sensors;";
            // Besides the id, each sensor row holds its type (st_id), a name of at most 100
            // characters, soft_id of at most 6 and hard_id of at most 15 characters. uk_softid
            // makes soft_id unique, which is what lets the soft_id lookups and the soft_id foreign
            // keys in ReplaceSoftID_FK_Constraints work. Deleting a sensor type cascades to its
            // sensors.
            string SensorCreation = "CREATE SEQUENCE seq_sensors " +
                                            " INCREMENT 1 " +
                                            " MINVALUE 1 " +
                                            " MAXVALUE 9223372036854775807 " +
                                            " START 1 " +
                                            " CACHE 1;" +
                                        "ALTER TABLE seq_sensors OWNER TO postgres;" +
                                        "CREATE TABLE tbl_mast_sensors ( " +
                                             "sen_id integer NOT NULL DEFAULT nextval('seq_sensors'::regclass), " +
		                                     " st_id integer NOT NULL, " +
                                             " sen_name character varying(100) NOT NULL, " +
                                             " soft_id character varying(6) NOT NULL, " +
                                             " hard_id character varying(15) NOT NULL, " +
                                             "uid uuid, " +
                                             "active boolean  DEFAULT true, " +
                                             "para_one integer, " +
                                             "para_two integer, " +
                                             "para_three integer, " +
                                             "para_four integer, " +
                                             " CONSTRAINT pk_sensors PRIMARY KEY (sen_id), " +
		                                     " CONSTRAINT fk_sensortypes FOREIGN KEY (st_id) " +
      			                              "     REFERENCES tbl_mast_sensortypes (st_id) MATCH SIMPLE " +
      			                              "     ON UPDATE NO ACTION ON DELETE CASCADE, " +
		                                     " CONSTRAINT uk_softid UNIQUE (soft_id)" +
                                        ")" +
                                        "WITH (OIDS=FALSE);" +
                                        "ALTER TABLE tbl_mast_sensors OWNER TO postgres;";

            // Returned with the drops in front so the script can be run again on a database that
            // already has these objects.
            return DropQueries + SensorCreation;
        }
        
        /// <summary>
        /// This method create all sensor related tables and sequences and return true if every thing correct else throw error message
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // tbl_mast_sensors is dropped before anything else because its fk_sensortypes
                // references tbl_mast_sensortypes; dropping the type table first would fail while
                // that constraint exists. Its types are then created before the sensors so the
                // foreign key has a target, and the second DROP TABLE IF EXISTS in CreateSensor is
                // a no-op by then.
                _sSQL = "DROP TABLE IF EXISTS tbl_mast_sensors;" + CreateSensorGroup() + CreateSensor();

                // Everything runs as one batch, so any failure surfaces here as an exception and
                // true is never returned.
                base.ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds ALTER TABLE statements for only those of para_one to para_four that are missing
        /// from tbl_mast_sensors in the session schema. Example: if para_one and para_two already
        /// exist, two statements are returned, for para_three and para_four. It only queries;
        /// VersionUpdate runs the result.
        /// </summary>
        private string Add_Sensor_Parameter_Columns_2009Oct27()
        {
            IDataReader dr = null;
            try
            {
                string sSQL = string.Empty;
                bool bColumnExist = false;

                // information_schema is filtered by DAShared.SessionSchema so a table of the same
                // name in another schema does not count as having the column.
                dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_one';");
                if (dr.Read())
                    bColumnExist = true;
                // The reader is closed before dr is reused for the next column query, so only one
                // of the four readers is open at a time.
                dr.Close();
                if (!bColumnExist)
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_one integer;";

                bColumnExist = false;
                dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_two';");
                if (dr.Read())
                    bColumnExist = true;
                dr.Close();
                if (!bColumnExist)
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_two integer;";

                bColumnExist = false;
                dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_three';");
                if (dr.Read())
                    bColumnExist = true;
                dr.Close();
                if (!bColumnExist)
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_three integer;";
                
                bColumnExist = false;
                dr = this.ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + DAShared.SessionSchema + "' and table_name='tbl_mast_sensors' and column_name='para_four';");
                if (dr.Read())
                    bColumnExist = true;
                dr.Close();
                if (!bColumnExist)
                    sSQL += "ALTER TABLE tbl_mast_sensors ADD COLUMN para_four integer;";

                
                // Empty when all four columns already exist, which makes VersionUpdate skip
                // execution and return false.
                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorDataAccess", "Add_Sensor_Parameter_Columns_2009Oct27()");
            }
            finally
            {
                // On the normal path the reader is already closed; this catches the case where a
                // query or Read throws while it is still open.
                if (dr != null) dr.Close();
            }
            
        }
        /// <summary>
        /// Returns a setval statement that moves seq_sensors to 99 when its last_value is below 99,
        /// else an empty string. With is_called true, the next nextval gives 100, so sensors added
        /// later by the sequence get ids from 100 up. Example: last_value 12 gives setval(..., 99,
        /// true), next new sen_id 100; last_value 150 gives an empty string and no change.
        /// </summary>
        private string Change_SensorSequence_ForCurrent_Value()
        {
            IDataReader dr = null;
            try
            {
                string sSQL = string.Empty;

                int iCurrentVal = 0;

                // last_value is read from the sequence itself, so this reflects ids handed out,
                // not the ids currently in the table.
                dr = this.ExecuteReader("select last_value from seq_sensors;");
                if (dr.Read())
                    iCurrentVal = Convert.ToInt32(dr["last_value"].ToString());
                dr.Close();

                // The sequence name is qualified with the session schema in double quotes, so
                // setval targets that schema's seq_sensors regardless of the search path.
                if (iCurrentVal < 99)
                    sSQL = "SELECT setval('\"" + DAShared.SessionSchema + "\".seq_sensors', 99, true);";             

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorDataAccess", "Change_SensorSeq_Current_Value_2009Oct27()");
            }
            finally
            {
                if (dr != null) dr.Close();
            }

        }
        /// <summary>
        /// Sets seq_sensors to the highest sen_id below 100, so the next id the sequence hands out
        /// follows the last low-numbered sensor. Example: if sen_id values 1 to 42 and 150 exist,
        /// max is 42, setval(..., 42, true) runs and the next nextval gives 43.
        /// </summary>
        private string Change_SensorSequence_ForNew_Sensors()
        {
            IDataReader dr = null;
            try
            {
                string sSQL = string.Empty;

                int MaxSensorID = 0;

                // With no sen_id below 100, max() returns NULL. Its ToString is empty and
                // Convert.ToInt32 throws, which surfaces as the GARRALIAException below.
                dr = this.ExecuteReader("select max(sen_id) as last_value from tbl_mast_sensors where sen_id<100;");
                if (dr.Read())
                    MaxSensorID = Convert.ToInt32(dr["last_value"].ToString());
                dr.Close();

                // The query only looks at sen_id below 100, so whenever a value is read this test
                // holds and the setval statement is always produced.
                if (MaxSensorID < 100)
                    sSQL = "SELECT setval('\"" + DAShared.SessionSchema + "\".seq_sensors', " + MaxSensorID.ToString() + ", true);";

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorDataAccess", "Change_SensorSeq_Current_Value_2009Oct27()");
            }
            finally
            {
                if (dr != null) dr.Close();
            }

        }
        

        /// <summary>
        /// Maps a version step to the SQL it needs, runs it through AttachAndExecuteSQL and reports
        /// whether anything was run. Versions not listed in the switch, and steps whose helper
        /// finds nothing to do, leave sSQL empty and return false.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool ret = false;
                string sSQL = string.Empty;

                switch (CurrentVersion)
                {
                    // Both the first run and the rerun use the same helper; because it only adds
                    // missing columns, running it a second time adds nothing that already exists.
                    case BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27:
                    case BLShared.UASVersions.Add_Sensor_Parameter_Columns_2009Oct27_RerunForBugFix:
                        sSQL = Add_Sensor_Parameter_Columns_2009Oct27();
                        break;
                    // This step pushes the sequence up to 99 so new sensors start at 100.
                    case BLShared.UASVersions.Change_SensorSeq_Current_Value_2009Oct27:
                        sSQL = Change_SensorSequence_ForCurrent_Value();
                        break;
                    // These three steps share one helper that sets the sequence from the highest
                    // sen_id below 100.
                    case BLShared.UASVersions.Add_Humidity_Accelarometer_SensorTypes_2010Mar11:
                    case BLShared.UASVersions.Add_Needle_USSensors_Modify_Existing_Names_2010May31:
                    case BLShared.UASVersions.Change_Accelerometer_mVG_Sensors_2010June03:
                        sSQL = Change_SensorSequence_ForNew_Sensors();
                        break;
                    // This step renames one sensor; the statement is fixed text and runs every
                    // time this step is passed.
                    case BLShared.UASVersions.Rename_LubeSense1_2017February14:
                        sSQL = Change_LubeSense_Sensor_Name();
                        break;
                }

                // Empty text means the helper decided there is nothing to change, so nothing is
                // sent to the database and false is returned.
                if (sSQL!=string.Empty)
                {
                    base.AttachAndExecuteSQL(sSQL);
                    ret = true;
                }

                return ret;
            }
            catch (Exception ex)
            {
                // Every failure, including ones from the helpers, is rewrapped here as a
                // GARRALIAException carrying the inner message.
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// LIKE without wildcards matches the whole name and is case sensitive in PostgreSQL, so
        /// only rows named exactly LubeSense1 change. Rows already named LUBEsense1 no longer
        /// match, so running it again changes nothing.
        /// </summary>
        public string Change_LubeSense_Sensor_Name ()
        {
            const string sSQL = "update tbl_mast_sensors set sen_name='LUBEsense1' where sen_name like 'LubeSense1';";
            return sSQL;
        }

        /// <summary>
        /// Runs the same sequence bump as the Change_SensorSeq_Current_Value step directly through
        /// ExecuteSQL. It returns true whether or not setval was needed; failures come out as
        /// exceptions.
        /// </summary>
        public bool SetSensorAutoID()
        {
            string strSQL = Change_SensorSequence_ForCurrent_Value();

            if (strSQL != string.Empty)
                base.ExecuteSQL(strSQL);

            return true;
        }

        #endregion

        #region Save

        /// <summary>
        /// For being independent on Database and don't get SerialID, I'm going to use static query to save SensorGroup and Sensor
        /// </summary>
        public int? SaveSensorGroup(SensorGroup CurrentGroup)
        {
            // The insert and the text from _Database.LastInsertID("") are sent as one batch, and
            // the first column of the first row read back is taken as the new group id. If no row
            // comes back the result stays null.
            IDataReader dr = null;
            int? ret = null;

            // st_key stores the enum's GetHashCode, which for an int-based enum is its numeric
            // value; GetSensorGroup, GetAllSensorGroups and GetAllSensors cast st_key back to
            // SensorGroups, so both sides rely on that value.
            _sSQL = string.Format("insert into tbl_mast_sensortypes (st_name, st_unit, st_key) values('{0}','{1}',{2});", EscapeSQL(CurrentGroup.SensorGroupName), EscapeSQL(CurrentGroup.SensorGroupUnit), CurrentGroup.SensorGroupType.GetHashCode());
          
            // Appended to the same statement so the id is read on the same call that did the
            // insert, before any other insert can run through this method.
            _sSQL += _Database.LastInsertID("");

            try
            {
                dr = ExecuteReader(_sSQL);
                // Only the first row is used; the value is converted through its string form, so
                // it must be a whole number that fits in an int.
                if (dr.Read())
                    ret = Convert.ToInt32(dr[0].ToString());
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// For being independent on Database and don't get SerialID, I'm going to use static query to save SensorGroup and Sensor
        /// </summary>
        private int? SaveSensorGroup(SensorGroup CurrentGroup, bool SaveWithID)
        {
            IDataReader dr = null;
            int? ret = null;

            // With SaveWithID the row keeps CurrentGroup.SensorGroupID. An explicit st_id does not
            // call nextval, so seq_sensortypes does not move past the ids inserted this way.
            if (SaveWithID)
                _sSQL = string.Format("insert into tbl_mast_sensortypes (st_id, st_name, st_unit, st_key) values({0},'{1}','{2}',{3});", CurrentGroup.SensorGroupID, EscapeSQL(CurrentGroup.SensorGroupName), EscapeSQL(CurrentGroup.SensorGroupUnit), CurrentGroup.SensorGroupType.GetHashCode());
            else
                _sSQL = string.Format("insert into tbl_mast_sensortypes (st_name, st_unit, st_key) values('{0}','{1}',{2});", EscapeSQL(CurrentGroup.SensorGroupName), EscapeSQL(CurrentGroup.SensorGroupUnit), CurrentGroup.SensorGroupType.GetHashCode());

            // The id read back comes from the same LastInsertID text as the public overload, and
            // SaveAllSensorsWithGroups uses it as the st_id for the group's sensors.
            _sSQL += _Database.LastInsertID("");

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                    ret = Convert.ToInt32(dr[0].ToString());
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Save Sensors to database and return true is every thing correct else throw error message
        /// </summary>
        public bool SaveSensors(int GroupID, List<Sensor> CurrentSensors)
        {
            // Builds one insert per sensor, all under GroupID, and sends them as a single
            // ExecuteSQL batch. An empty list gives an empty string and nothing is executed, yet
            // true is still returned.
            _sSQL = string.Empty;
            
            for (int i = 0; i < CurrentSensors.Count; i++)
            {
                List<string> parameter = new List<string>();
                string s = "insert into tbl_mast_sensors (st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four) values ({0},'{1}','{2}','{3}',{4},{5},{6},{7});";

                parameter.Add(GroupID.ToString());
                // SensorName is escaped with Replace directly, so a null name throws
                // NullReferenceException here, while null SoftID or HardID go through EscapeSQL
                // and are written as ''.
                parameter.Add(CurrentSensors[i].SensorName.Replace("'", "''"));
                parameter.Add(EscapeSQL(CurrentSensors[i].SoftID));
                parameter.Add(EscapeSQL(CurrentSensors[i].HardID));
                // A missing parameter is written as the SQL literal null rather than a quoted
                // value. Example: ParameterOne 5 with the other three unset gives values
                // (...,5,null,null,null).
                if (!CurrentSensors[i].ParameterOne.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterOne.ToString());
                if (!CurrentSensors[i].ParameterTwo.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterTwo.ToString());
                if (!CurrentSensors[i].ParameterThree.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterThree.ToString());
                if (!CurrentSensors[i].ParameterFour.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterFour.ToString());

                // Each statement ends with a semicolon, so the concatenated text is a sequence of
                // inserts; a duplicate soft_id in any of them breaks uk_softid and ExecuteSQL
                // throws.
                _sSQL += string.Format(s, parameter.ToArray());
            }

            try
            {
                if (_sSQL.Length > 0)
                    ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates every column of each sensor, including its group, matching rows by SensorID, and
        /// sends all the updates as one batch. Unlike SaveSensors, ExecuteSQL is called even when
        /// the list is empty.
        /// </summary>
        public bool UpdateSensors(List<Sensor> CurrentSensors)
        {
            _sSQL = string.Empty;

            for (int i = 0; i < CurrentSensors.Count; i++)
            {
                List<string> parameter = new List<string>();
                // Placeholders 0 to 6 are the name, the two ids and the four parameters; 7 is
                // st_id and 8 is sen_id, which is why the group and sensor ids are added last.
                string s = "update tbl_mast_sensors set sen_name='{0}', soft_id='{1}', hard_id='{2}', para_one={3}, para_two={4}, para_three={5}, para_four={6}, st_id={7} where sen_id={8};";

                parameter.Add(CurrentSensors[i].SensorName.Replace("'","''"));
                parameter.Add(EscapeSQL(CurrentSensors[i].SoftID));
                parameter.Add(EscapeSQL(CurrentSensors[i].HardID));
                if (!CurrentSensors[i].ParameterOne.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterOne.ToString());
                if (!CurrentSensors[i].ParameterTwo.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterTwo.ToString());
                if (!CurrentSensors[i].ParameterThree.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterThree.ToString());
                if (!CurrentSensors[i].ParameterFour.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterFour.ToString());

                // SensorGroupID must name an existing st_id or fk_sensortypes rejects the batch.
                parameter.Add(CurrentSensors[i].SensorGroupID.ToString());
                parameter.Add(CurrentSensors[i].SensorID.ToString());

                _sSQL += string.Format(s, parameter.ToArray());
            }

            try
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update Sensor to database and return true is every thing correct else throw error message
        /// </summary>
        public bool UpdateSensor(Sensor CurrentSensor, Sensor NewSensor, bool SensorNameExtensionChanged)
        {
            // Returns false without doing anything when CurrentSensor is null or has no SensorID;
            // NewSensor is read without a null check, so it must be given. True means the checks
            // passed, even when nothing had changed and no SQL ran.
            try
            {
                bool ret = false;
                string sOldNameExtension = string.Empty;
                string sNewNameExtensoin = string.Empty;

                if (CurrentSensor != null)
                {
                    if (CurrentSensor.SensorID.HasValue)
                    {
                        _sSQL = string.Empty;

                        // The single bar evaluates both sides; either a name change or a changed
                        // extension flag rebuilds the node names.
                        if (CurrentSensor.SensorName != NewSensor.SensorName | SensorNameExtensionChanged)
                        {
                            // The sensor row itself is renamed first, then a node rename may be
                            // appended to the same batch.
                            _sSQL = string.Format("update tbl_mast_sensors set sen_name='{0}' where sen_id={1};", EscapeSQL(NewSensor.SensorName), CurrentSensor.SensorID.Value);

                            // Extended sensors are looked up by the old node name plus (Dynamic);
                            // the new suffix is (Ht) for heterodyned and (Rw) for raw. When the
                            // new sensor is neither, the new name stays empty and no node rename
                            // is added.
                            if (CurrentSensor.IsExtended)
                            {
                                sOldNameExtension = CurrentSensor.SensorName + "(Dynamic)";

                                if (NewSensor.IsDynamicHeterodyned)
                                    sNewNameExtensoin = NewSensor.SensorName + "(Ht)";
                                else if (NewSensor.IsDynamicRaw)
                                    sNewNameExtensoin = NewSensor.SensorName + "(Rw)";
                            }
                            else
                            {
                                // Basic sensors are looked up by the old name plus (Static).
                                sOldNameExtension = CurrentSensor.SensorName + "(Static)";
                                // For Accelerometer_Basic, Acoustic_Basic and None the new node
                                // gets (St); every other group gets the plain new name. Example:
                                // Accelerometer_Basic sensor A1 renamed to B1 turns node
                                // A1(Static) into B1(St).
                                if (CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                                    CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                                    CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.None)
                                {
                                    // An empty new name falls back to the current name, so the
                                    // node keeps its sensor name with the (St) suffix.
                                    if (NewSensor.SensorName != string.Empty)
                                        sNewNameExtensoin = NewSensor.SensorName + "(St)";
                                    else
                                        sNewNameExtensoin = CurrentSensor.SensorName + "(St)";
                                }
                                else
                                    sNewNameExtensoin = NewSensor.SensorName;
                            }

                            // Nodes are matched by exact old name, so a node whose name does not
                            // follow the Name(Dynamic) or Name(Static) pattern is left unchanged.
                            if (sNewNameExtensoin != string.Empty)
                                _sSQL += string.Format("update tbl_mast_nodes set node_name='{0}' where node_name='{1}';", EscapeSQL(sNewNameExtensoin), EscapeSQL(sOldNameExtension));
                        }

                        // The hard id update is independent of the name logic and runs whenever
                        // the two HardID values differ.
                        if (CurrentSensor.HardID != NewSensor.HardID)
                            _sSQL += string.Format("update tbl_mast_sensors set hard_id='{0}' where sen_id='{1}';", EscapeSQL(NewSensor.HardID), CurrentSensor.SensorID.Value);

                        if (_sSQL.Length > 0)
                            ExecuteSQL(_sSQL);

                        // Reached once the id check passes, whether or not any statement was
                        // built.
                        ret = true;
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites the node names of one sensor. Nodes are found through tbl_mast_categorydetail
        /// by soft_id, not by their current name, so this works whatever the nodes are called now.
        /// Suffixes are "(DY-Ht)" and "(DY-Rw)" for extended sensors and "(ST-Ht)" and "(ST-Rw)"
        /// for basic ones; an extended sensor that is neither heterodyned nor raw, and a basic one
        /// outside those groups, gives the plain sensor name. Example: static raw sensor "A1" gives
        /// "A1(ST-Rw)".
        /// </summary>
        public bool UpdateMeasurementNodeNamesExtension_2012November16(Sensor CurrentSensor, Sensor NewSensor)
        {
            // Unlike UpdateSensor, the suffix is chosen from CurrentSensor's own flags and name;
            // NewSensor only supplies the plain name used in the fallback cases.
            try
            {
                
                bool ret = false;
                string sOldNameExtension= string.Empty;

                if (CurrentSensor != null)
                {
                    if (CurrentSensor.SensorID.HasValue)
                    {
                        _sSQL = string.Empty;

                        // For extended sensors the heterodyned check comes first, so a sensor
                        // flagged both ways gets (DY-Ht).
                        if (CurrentSensor.IsExtended)
                        {
                            if (CurrentSensor.IsDynamicHeterodyned)
                                sOldNameExtension = CurrentSensor.SensorName + "(DY-Ht)";
                            else if (CurrentSensor.IsDynamicRaw)
                                sOldNameExtension = CurrentSensor.SensorName + "(DY-Rw)";
                            else
                                sOldNameExtension = NewSensor.SensorName;
                        }
                        else
                        {
                            if (CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic ||
                                    CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                                    CurrentSensor.SensorGroupType == SensorBusinessLogic.SensorGroups.None)
                            {
                                // A basic sensor in these groups that is neither static
                                // heterodyned nor static raw also gets (ST-Ht), so every sensor in
                                // these groups ends up with a suffix.
                                if (CurrentSensor.IsStaticHeterodyned)
                                    sOldNameExtension = CurrentSensor.SensorName + "(ST-Ht)";
                                else if (CurrentSensor.IsStaticRaw)
                                    sOldNameExtension = CurrentSensor.SensorName + "(ST-Rw)";
                                else
                                    sOldNameExtension = CurrentSensor.SensorName + "(ST-Ht)";
                            }
                            else
                                sOldNameExtension = NewSensor.SensorName;
                        }

                        // The subselect finds the nodes through tbl_mast_categorydetail by
                        // soft_id, so every node linked to this sensor gets the same name.
                        _sSQL += string.Format("update tbl_mast_nodes set node_name='{0}' where node_id in (select node_id from tbl_mast_categorydetail where soft_id ='{1}');", EscapeSQL(sOldNameExtension), EscapeSQL(CurrentSensor.SoftID));

                        // Runs even when the subselect matches no node; the update then changes no
                        // rows and true is still returned.
                        ExecuteSQL(_sSQL);

                        ret = true;
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Moves a sensor from oldSoftID to newSoftID in tbl_mast_sensors. Nothing happens when the
        /// ids are equal or when oldSoftID is not found; true is returned in every case that does
        /// not throw.
        /// </summary>
        public bool UpdateSensorSoftID(string oldSoftID, string newSoftID)
        {
            try
            {
                _sSQL = string.Empty;

                // Both lookups use GetSensor(string), which searches the static AllSensors cache,
                // so the checks follow the cached list and not the current table.
                if (oldSoftID != newSoftID)
                    if (GetSensor(oldSoftID) != null)
                    {
                        // A row that already holds newSoftID is deleted first, because uk_softid
                        // would otherwise reject the update. Where the soft_id foreign keys from
                        // ReplaceSoftID_FK_Constraints exist, that delete also removes the rows
                        // referencing the deleted sensor.
                        if (GetSensor(newSoftID) != null)
                            _sSQL += string.Format("delete from tbl_mast_sensors where soft_id='{0}';", EscapeSQL(newSoftID));

                        // With those ON UPDATE CASCADE keys in place, the new soft_id is carried
                        // into every referencing row by the database.
                        _sSQL += string.Format("update tbl_mast_sensors set soft_id='{0}' where soft_id='{1}';", EscapeSQL(newSoftID), EscapeSQL(oldSoftID));
                    }

                // The delete and update run as one batch, so the delete always precedes the
                // update.
                if (_sSQL.Length > 0)
                    ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces fk_sensors on thirteen tables with foreign keys on soft_id that cascade both
        /// updates and deletes from tbl_mast_sensors. All drops come before all adds in one batch.
        /// </summary>
        public bool ReplaceSoftID_FK_Constraints()
        {
            try
            {
                _sSQL = string.Empty;

                // The drops have no IF EXISTS, so each of these thirteen tables must already have
                // a constraint named fk_sensors or the batch fails.
                _sSQL += "ALTER TABLE tbl_mast_alarmheader DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_mast_categorydetail DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_mast_mesreference DROP CONSTRAINT fk_sensors;";

                _sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_acousticbasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_acousticextended DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_humiditybasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_massflowbasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_rpmbasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_tempbasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic DROP CONSTRAINT fk_sensors;";
                _sSQL += "ALTER TABLE tbl_tran_measur_ultraextended DROP CONSTRAINT fk_sensors;";

                // The master tables reference soft_id through their own soft_id column; uk_softid
                // on tbl_mast_sensors is what PostgreSQL requires for soft_id to be a foreign key
                // target.
                _sSQL += "ALTER TABLE tbl_mast_alarmheader ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_mast_categorydetail ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_mast_mesreference ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";

                // The measurement tables reference soft_id through mes_softid instead; existing
                // rows whose mes_softid has no matching sensor make this ADD fail.
                _sSQL += "ALTER TABLE tbl_tran_measur_accelerobasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_acceleroextended ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_acousticbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_acousticextended ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_humiditybasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_massflowbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_rpmbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_tempbasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_ultrabasic ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
                _sSQL += "ALTER TABLE tbl_tran_measur_ultraextended ADD CONSTRAINT fk_sensors FOREIGN KEY (mes_softid) REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE ON UPDATE CASCADE ON DELETE CASCADE;";
             
                // One call, so the constraints are only swapped when the whole batch goes through.
                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Same inserts as the public SaveSensors, with an option to keep each sensor's own sen_id.
        /// An explicit sen_id does not call nextval, so seq_sensors does not advance for these
        /// rows. ExecuteSQL is called even for an empty list.
        /// </summary>
        private bool SaveSensors(int GroupID, List<Sensor> CurrentSensors, bool SaveWithID)
        {
            _sSQL = string.Empty;

            for (int i = 0; i < CurrentSensors.Count; i++)
            {
                List<string> parameter = new List<string>();
                string s = string.Empty;

                if (SaveWithID)
                {
                    // With SaveWithID every placeholder shifts by one: sen_id is 0, st_id 1, and
                    // the name, ids and parameters follow.
                    s = "insert into tbl_mast_sensors (sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four) values ({0},{1},'{2}','{3}','{4}',{5},{6},{7},{8});";
                    parameter.Add(CurrentSensors[i].SensorID.ToString());
                }
                else
                {
                    s = "insert into tbl_mast_sensors (st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four) values ({0},'{1}','{2}','{3}',{4},{5},{6},{7});";
                }

                // GroupID comes from the caller, i.e. the id read back after the group insert, not
                // from each sensor's SensorGroupID.
                parameter.Add(GroupID.ToString());
                parameter.Add(CurrentSensors[i].SensorName.Replace("'","''"));
                parameter.Add(EscapeSQL(CurrentSensors[i].SoftID));
                parameter.Add(EscapeSQL(CurrentSensors[i].HardID));
                if (!CurrentSensors[i].ParameterOne.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterOne.ToString());
                if (!CurrentSensors[i].ParameterTwo.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterTwo.ToString());
                if (!CurrentSensors[i].ParameterThree.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterThree.ToString());
                if (!CurrentSensors[i].ParameterFour.HasValue)
                    parameter.Add("null");
                else
                    parameter.Add(CurrentSensors[i].ParameterFour.ToString());

                _sSQL += string.Format(s, parameter.ToArray());
                // Counted while the batch is built, before ExecuteSQL runs, so the counter
                // includes sensors whose insert later fails. Each increment goes through the
                // setter and so calls the counter delegate.
                SensorCounter++;
            }

            try
            {
                // All inserts of the group go in one call.
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Save all Sensor Groups and Sensor
        /// </summary>
        public bool SaveAllSensorsWithGroups(List<SensorGroup> SensorGroups)
        {
            // Saves each group and then its sensors under the id returned for that group. Each
            // group is a separate insert and a separate sensor batch, so an exception partway
            // stops the loop after the groups already sent.
            try
            {
                for (int i = 0; i < SensorGroups.Count; i++)
                {
                    // The parameterless overload inserts without st_id, so the sequence picks the
                    // id.
                    int? ret = SaveSensorGroup(SensorGroups[i]);

                    // A group whose id did not come back is skipped along with its sensors. Its
                    // Sensors list must be non-null, since SaveSensors reads its Count.
                    if (ret.HasValue)
                        SaveSensors(Convert.ToInt32(ret), SensorGroups[i].Sensors);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Save all Sensor Groups and Sensor
        /// </summary>
        public bool SaveAllSensorsWithGroups(List<SensorGroup> SensorGroups, bool SaveWithID)
        {
            // Same loop as the overload above, passing SaveWithID to both the group insert and the
            // sensor inserts, so groups and sensors keep their ids together.
            try
            {
                for (int i = 0; i < SensorGroups.Count; i++)
                {
                    // Even with SaveWithID the sensors are inserted under the id read back from
                    // the database, not SensorGroupID directly.
                    int? ret = SaveSensorGroup(SensorGroups[i], SaveWithID);

                    if (ret.HasValue)
                        SaveSensors(Convert.ToInt32(ret), SensorGroups[i].Sensors, SaveWithID);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// This method delete Sensor def to Sensor ID and return true if every thing correct else throw error message
        /// </summary>
        public bool DeleteSensor(int SensorID)
        {
            try
            {
                // Deletes by sen_id only; an unknown id deletes nothing and true is still
                // returned. The cached AllSensors list is not touched.
                _sSQL = string.Format("delete from tbl_mast_sensors where sen_id={0}", SensorID);
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion        

        #region Get from Database

        /// <summary>
        /// Get Sensor and its SensorGroup by SensorID from Database
        /// </summary>
        public Sensor GetSensor(int SensorID)
        {
            // Loads one sensor by sen_id and returns null when there is no such row.
            IDataReader dr = null;
            Sensor ret = null;

            _sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where sen_id={0};", SensorID);

            try
            {
                dr = ExecuteReader(_sSQL);
                // sen_id is the primary key, so at most one row can come back.
                if (dr.Read())
                {
                    ret = new Sensor();
                    ret.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    ret.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    ret.SensorName = dr["sen_name"].ToString();
                    ret.SoftID = dr["soft_id"].ToString();
                    ret.HardID = dr["hard_id"].ToString();
                    // A NULL column reads back as an empty string, which leaves the nullable
                    // parameter unset instead of making Convert.ToInt32 throw.
                    if (dr["para_one"].ToString() != string.Empty)
                        ret.ParameterOne = Convert.ToInt32(dr["para_one"].ToString());
                    if (dr["para_two"].ToString() != string.Empty)
                        ret.ParameterTwo = Convert.ToInt32(dr["para_two"].ToString());
                    if (dr["para_three"].ToString() != string.Empty)
                        ret.ParameterThree = Convert.ToInt32(dr["para_three"].ToString());
                    if (dr["para_four"].ToString() != string.Empty)
                        ret.ParameterFour = Convert.ToInt32(dr["para_four"].ToString());
                }
                // The reader is closed before the group type lookup, which opens a second reader.
                dr.Close();
                // The type is found in a second query by soft_id rather than by joining in this
                // one.
                if (ret != null)
                    ret.SensorGroupType = GetSensorGroupType(ret.SoftID);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Reads from the static AllSensors cache, so it can miss sensors added since the cache was
        /// loaded. soft_id is unique, so FirstOrDefault gives the single match or null.
        /// </summary>
        public Sensor GetSensor(string SoftID)
        {
            return AllSensors.Where(s => s.SoftID == SoftID).FirstOrDefault();
        }

        /// <summary>
        /// Same mapping as GetSensor(int), but looked up by soft_id straight from the table,
        /// bypassing the AllSensors cache.
        /// </summary>
        public Sensor GetSensorFromDB(string SoftID)
        {
            IDataReader dr = null;
            Sensor ret = null;

            _sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where soft_id='{0}';", EscapeSQL(SoftID));

            try
            {
                dr = ExecuteReader(_sSQL, true);
                if (dr.Read())
                {
                    ret = new Sensor();
                    ret.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    ret.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    ret.SensorName = dr["sen_name"].ToString();
                    ret.SoftID = dr["soft_id"].ToString();
                    ret.HardID = dr["hard_id"].ToString();
                    if (dr["para_one"].ToString() != string.Empty)
                        ret.ParameterOne = Convert.ToInt32(dr["para_one"].ToString());
                    if (dr["para_two"].ToString() != string.Empty)
                        ret.ParameterTwo = Convert.ToInt32(dr["para_two"].ToString());
                    if (dr["para_three"].ToString() != string.Empty)
                        ret.ParameterThree = Convert.ToInt32(dr["para_three"].ToString());
                    if (dr["para_four"].ToString() != string.Empty)
                        ret.ParameterFour = Convert.ToInt32(dr["para_four"].ToString());
                }
                dr.Close();
                if (ret != null)
                    ret.SensorGroupType = GetSensorGroupType(ret.SoftID);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Loads every sensor with its group type in one joined query; this is what fills the
        /// AllSensors cache.
        /// </summary>
        public List<Sensor> GetAllSensors()
        {
            IDataReader dr = null;
            List<Sensor> ret = new List<Sensor>();

            // The inner join drops sensors with no matching type row; st_id is NOT NULL with a
            // foreign key, so in a schema built by CreateSensor every sensor has one.
            _sSQL = @"Select s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four 
                                , t.st_key
                        from tbl_mast_sensors s
                        inner join tbl_mast_sensortypes t
                            on t.st_id=s.st_id;";
            try
            {
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    Sensor sen = new Sensor();
                    sen.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    sen.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    sen.SensorName = dr["sen_name"].ToString();
                    sen.SoftID = dr["soft_id"].ToString();
                    sen.HardID = dr["hard_id"].ToString();
                    if (dr["para_one"].ToString() != string.Empty)
                        sen.ParameterOne = Convert.ToInt32(dr["para_one"].ToString());
                    if (dr["para_two"].ToString() != string.Empty)
                        sen.ParameterTwo = Convert.ToInt32(dr["para_two"].ToString());
                    if (dr["para_three"].ToString() != string.Empty)
                        sen.ParameterThree = Convert.ToInt32(dr["para_three"].ToString());
                    if (dr["para_four"].ToString() != string.Empty)
                        sen.ParameterFour = Convert.ToInt32(dr["para_four"].ToString());
                    // st_key is cast straight to SensorGroups, so it has to hold a value that
                    // SaveSensorGroup wrote from the enum.
                    sen.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());
                    ret.Add(sen);
                }
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }

        }

        /// <summary>
        /// Get All Sensor that are in selected SensorGroup, if SensorName parameter set, search just for Descriped name and return records
        /// </summary>
        /// <param name="GroupID">ID of Parent SensorGroup</param>
        /// <param name="SensorName">Name of Sensor that must be seached, "" return all records</param>
        public List<Sensor> GetAllSensorsInSensorGroup(int GroupID, string SensorName)
        {
            IDataReader dr = null;
            List<Sensor> ret = new List<Sensor>();

            // An empty name lists the whole group; any other name must match sen_name exactly,
            // case included. A null name goes to the second branch, where Replace throws.
            if (SensorName == string.Empty)
                _sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where st_id={0};", GroupID);
            else
                _sSQL = string.Format("Select sen_id, st_id, sen_name, soft_id, hard_id, para_one, para_two, para_three, para_four from tbl_mast_sensors where st_id={0} and sen_name='{1}';", GroupID, SensorName.Replace("'","''"));
                
            try
            {
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    Sensor sen = new Sensor();
                    sen.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    sen.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    sen.SensorName = dr["sen_name"].ToString();
                    sen.SoftID = dr["soft_id"].ToString();
                    sen.HardID = dr["hard_id"].ToString();
                    if (dr["para_one"].ToString() != string.Empty)
                        sen.ParameterOne = Convert.ToInt32(dr["para_one"].ToString());
                    if (dr["para_two"].ToString() != string.Empty)
                        sen.ParameterTwo = Convert.ToInt32(dr["para_two"].ToString());
                    if (dr["para_three"].ToString() != string.Empty)
                        sen.ParameterThree = Convert.ToInt32(dr["para_three"].ToString());
                    if (dr["para_four"].ToString() != string.Empty)
                        sen.ParameterFour = Convert.ToInt32(dr["para_four"].ToString());
                    ret.Add(sen);
                }
                dr.Close();
                // One extra query per sensor fills in its type after the reader is closed, so a
                // group of 20 sensors costs 21 queries.
                for(int i=0;i<ret.Count;i++)
                    ret[i].SensorGroupType = GetSensorGroupType(ret[i].SoftID);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            
        }

        /// <summary>
        /// Get selected SensorGroup
        /// </summary>
        public SensorGroup GetSensorGroup(int GroupID)
        {
            IDataReader dr = null;
            SensorGroup ret = null;

            _sSQL = string.Format("select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes where st_id={0};", GroupID);

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                {
                    ret = new SensorGroup();
                    ret.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    ret.SensorGroupName = dr["st_name"].ToString();
                    ret.SensorGroupUnit = dr["st_unit"].ToString();
                    ret.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());
                }
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        public SensorGroup GetSensorGroup(SensorBusinessLogic.SensorGroups Type)
        {
            IDataReader dr = null;
            SensorGroup ret = null;

            // Matches by st_key, the enum value stored by SaveSensorGroup. If several rows share a
            // key, whichever the database returns first is used.
            _sSQL = string.Format("select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes where st_key={0};", Type.GetHashCode());

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                {
                    ret = new SensorGroup();
                    ret.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    ret.SensorGroupName = dr["st_name"].ToString();
                    ret.SensorGroupUnit = dr["st_unit"].ToString();
                    ret.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());
                }
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Get selected SensorGroup with list of its childs
        /// </summary>
        public SensorGroup GetSensorGroupWithSensors(int GroupID)
        {
            // A missing group gives null here and the next line throws NullReferenceException, so
            // GroupID must exist.
            SensorGroup ret = GetSensorGroup(GroupID);

            // The empty name selects every sensor of the group.
            ret.Sensors = GetAllSensorsInSensorGroup(GroupID, string.Empty);

            return ret;
        }

        /// <summary>
        /// Get All SensorGroup from Database without sensors    
        /// </summary>
        public List<SensorGroup> GetAllSensorGroups()
        {
            IDataReader dr = null;
            List<SensorGroup> ret = new List<SensorGroup>();

           _sSQL = "select st_id, st_name, st_unit, st_key from tbl_mast_sensortypes;";

            try
            {
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    SensorGroup senG = new SensorGroup();
                    senG.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    senG.SensorGroupName = dr["st_name"].ToString();
                    senG.SensorGroupUnit = dr["st_unit"].ToString();
                    senG.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());

                    ret.Add(senG);
                }
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Get All SensorGroup from Database with their sensor childs 
        /// </summary>
        public List<SensorGroup> GetAllSensorGroupsWithSensors()
        {
            // Groups come from one query, then each group loads its sensors, and each sensor its
            // type, so the query count grows with the number of sensors.
            List<SensorGroup> SensorGroups = GetAllSensorGroups();

            // SensorGroupID goes through Convert.ToInt32, so a group without an id would throw
            // here.
            for (int i = 0; i < SensorGroups.Count; i++)
                SensorGroups[i].Sensors = GetAllSensorsInSensorGroup(Convert.ToInt32(SensorGroups[i].SensorGroupID), string.Empty);

            return SensorGroups;
        }

        #endregion

        #region Views

        public Views.Sensor.SensorView GetSensorView(string SoftID)
        {
            Views.Sensor.SensorView view = null;
            IDataReader dr = null;

            // Implicit join on st_id; only sensors with a matching type row are found.
            _sSQL = "select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and s.soft_id='{0}';";

            _sSQL = string.Format(_sSQL, EscapeSQL(SoftID));

            try
            {
                dr = ExecuteReader(_sSQL);
                // soft_id is unique, so only the first row is used and null means no sensor with
                // that soft_id.
                if (dr.Read())
                {
                    view = new Views.Sensor.SensorView();
                    view.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    view.SensorName = dr["sen_name"].ToString();
                    view.SoftID = dr["soft_id"].ToString();
                    view.HardID = dr["hard_id"].ToString();

                    view.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    view.SensorGroupName = dr["st_name"].ToString();
                    view.SensorGroupUnit = dr["st_unit"].ToString();
                    view.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());

                }
                dr.Close();
                return view;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        public List<Views.Sensor.SensorView> GetAllSensorViews()
        {
            List<Views.Sensor.SensorView> views = new List<Views.Sensor.SensorView>();
            IDataReader dr = null;

            try
            {
                // Lists every sensor with its type fields, in whatever order the database returns
                // them.
                _sSQL = "select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id;";
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    Views.Sensor.SensorView view = new Views.Sensor.SensorView();
                    view.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    view.SensorName = dr["sen_name"].ToString();
                    view.SoftID = dr["soft_id"].ToString();
                    view.HardID = dr["hard_id"].ToString();

                    view.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    view.SensorGroupName = dr["st_name"].ToString();
                    view.SensorGroupUnit = dr["st_unit"].ToString();
                    view.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());

                    views.Add(view);
                }
                dr.Close();
                return views;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        public List<Views.Sensor.SensorView> GetAllSensorViews(bool IsExtended)
        {
            List<Views.Sensor.SensorView> views = new List<Views.Sensor.SensorView>();
            IDataReader dr = null;
            List<string> Groups = new List<string>();

            // The extended list has three groups and the basic list seven; a sensor whose group is
            // in neither list is never returned. Each entry is the enum value as text, joined into
            // an IN list.
            if (IsExtended)
            {
                Groups.Add(SensorBusinessLogic.SensorGroups.Acoustic_Extended.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Extended.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Extended.GetHashCode().ToString());
            }
            else
            {
                Groups.Add(SensorBusinessLogic.SensorGroups.Acoustic_Basic.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Basic.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.MassFlow.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.RPM.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Tempreture.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Humidity_Temperature.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Basic.GetHashCode().ToString());
            }

            try
            {
                // Results are sorted by sensor name.
                _sSQL = @"select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and t.st_key in ({0}) order by s.sen_name;";
                _sSQL = string.Format(_sSQL, string.Join<string>(",", Groups.ToArray()));

                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    Views.Sensor.SensorView view = new Views.Sensor.SensorView();
                    view.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    view.SensorName = dr["sen_name"].ToString();
                    view.SoftID = dr["soft_id"].ToString();
                    view.HardID = dr["hard_id"].ToString();

                    view.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    view.SensorGroupName = dr["st_name"].ToString();
                    view.SensorGroupUnit = dr["st_unit"].ToString();
                    view.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());

                    views.Add(view);
                }
                dr.Close();
                return views;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Lists sensors of four groups (Ultrasound_Extended, Accelerometer_Extended, RPM,
        /// Tempreture), keeping one view per hard_id.
        /// </summary>
        public List<Views.Sensor.SensorView> GetSensorViews()
        {
            List<Views.Sensor.SensorView> views = new List<Views.Sensor.SensorView>();
            IDataReader _Reader = null;
            List<string> Groups = new List<string>();

            Groups.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Extended.GetHashCode().ToString());
            Groups.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Extended.GetHashCode().ToString());
            Groups.Add(SensorBusinessLogic.SensorGroups.RPM.GetHashCode().ToString());
            Groups.Add(SensorBusinessLogic.SensorGroups.Tempreture.GetHashCode().ToString());
            

            try
            {
                _sSQL = @"SELECT t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id FROM tbl_mast_sensortypes t,tbl_mast_sensors s WHERE t.st_id=s.st_id and t.st_key IN ({0}) ORDER BY s.sen_name;";
                _sSQL = string.Format(_sSQL, string.Join<string>(",", Groups.ToArray()));

                _Reader = ExecuteReader(_sSQL);
                while (_Reader.Read())
                {
                    // List.Find returns the first view with the same hard id, so a later row for
                    // an already seen sensor is skipped. Rows are sorted by name, so the
                    // alphabetically first name is the one kept. Example: rows named Acc100 X and
                    // Acc100 Y sharing a hard id give one view.
                    Views.Sensor.SensorView view = views.Find(s => s.HardID == _Reader["hard_id"].ToString());

                    if (view == null)
                    {
                        view = new Views.Sensor.SensorView();
                        view.SensorID = Convert.ToInt32(_Reader["sen_id"].ToString());
                        view.SensorName = _Reader["sen_name"].ToString();
                        view.SoftID = _Reader["soft_id"].ToString();
                        view.HardID = _Reader["hard_id"].ToString();

                        view.SensorGroupID = Convert.ToInt32(_Reader["st_id"].ToString());
                        view.SensorGroupName = _Reader["st_name"].ToString();
                        view.SensorGroupUnit = _Reader["st_unit"].ToString();
                        view.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(_Reader["st_key"].ToString());

                        // Any name containing Acc100 is shown as plain Acc100, so variants of that
                        // sensor display under one name.
                        if (view.SensorName.Contains("Acc100"))
                            view.SensorName = "Acc100";

                        views.Add(view);
                    }
                }
                _Reader.Close();
                return views;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_Reader != null) _Reader.Close();
            }
        }

        public List<Views.Sensor.SensorView> GetAllSensorViews(bool IsExtended, bool IsRaw)
        {
            List<Views.Sensor.SensorView> views = new List<Views.Sensor.SensorView>();
            IDataReader dr = null;
            List<string> Groups = new List<string>();

            if (IsExtended)
            {
                Groups.Add(SensorBusinessLogic.SensorGroups.Acoustic_Extended.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Extended.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Extended.GetHashCode().ToString());
            }
            else
            {
                Groups.Add(SensorBusinessLogic.SensorGroups.Acoustic_Basic.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Ultrasound_Basic.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.MassFlow.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.RPM.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Tempreture.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Humidity_Temperature.GetHashCode().ToString());
                Groups.Add(SensorBusinessLogic.SensorGroups.Accelerometer_Basic.GetHashCode().ToString());
            }

            try
            {
                _sSQL = @"select t.st_id, t.st_name, t.st_unit, t.st_key, s.sen_id, s.sen_name, s.soft_id, s.hard_id from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and t.st_key in ({0}) order by s.sen_name;";
                _sSQL = string.Format(_sSQL, string.Join<string>(",", Groups.ToArray()));

                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    Views.Sensor.SensorView view = new Views.Sensor.SensorView();
                    view.SensorID = Convert.ToInt32(dr["sen_id"].ToString());
                    view.SensorName = dr["sen_name"].ToString();
                    view.SoftID = dr["soft_id"].ToString();
                    view.HardID = dr["hard_id"].ToString();

                    view.SensorGroupID = Convert.ToInt32(dr["st_id"].ToString());
                    view.SensorGroupName = dr["st_name"].ToString();
                    view.SensorGroupUnit = dr["st_unit"].ToString();
                    view.SensorGroupType = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());

                    // A temporary Sensor with only SoftID set is used to read IsDynamicRaw and
                    // IsDynamicHeterodyned, so the filter sees what those properties give from
                    // SoftID alone.
                    Sensor s = new Sensor();
                    s.SoftID = view.SoftID;

                    // Basic groups are returned whatever IsRaw says. For extended groups, IsRaw
                    // true keeps dynamic raw sensors and false keeps dynamic heterodyned ones.
                    if (!IsExtended || (IsExtended & IsRaw && s.IsDynamicRaw) || (IsExtended && !IsRaw && s.IsDynamicHeterodyned))
                        views.Add(view);
                }
                dr.Close();
                return views;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Returns None when the id is not found, so None is both a real group type and the
        /// not-found result.
        /// </summary>
        public SensorBusinessLogic.SensorGroups GetSensorGroupType(int SensorGroupID)
        {
            IDataReader dr = null;
            SensorBusinessLogic.SensorGroups ret = SensorBusinessLogic.SensorGroups.None;

            _sSQL = string.Format("select st_key from tbl_mast_sensortypes where st_id={0};", SensorGroupID);

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                    ret = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        public SensorBusinessLogic.SensorGroups GetSensorGroupType(string SoftID)
        {
            IDataReader dr = null;
            SensorBusinessLogic.SensorGroups ret = SensorBusinessLogic.SensorGroups.None;

            // Finds the type through the sensor's st_id; an unknown soft_id gives None, as in the
            // overload above.
            _sSQL = "select t.st_key from tbl_mast_sensortypes t,tbl_mast_sensors s where t.st_id=s.st_id and s.soft_id='{0}';";

            _sSQL = string.Format(_sSQL, EscapeSQL(SoftID));

            try
            {
                dr = ExecuteReader(_sSQL, true);
                if (dr.Read())
                    ret = (SensorBusinessLogic.SensorGroups)Convert.ToInt32(dr["st_key"].ToString());
                dr.Close();
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        #endregion

        #region ----- Counters

        /// <summary>
        /// Default target of the counter delegate, set by the constructor; it does nothing with the
        /// count.
        /// </summary>
        private void IncreaseSensorCounter(int Counter)
        {
            
        }

        /// <summary>
        /// Count of sensors queued for insert by the private SaveSensors overload. Every
        /// assignment, including the increment there, passes the new value to the counter delegate.
        /// </summary>
        public int SensorCounter
        {
            get 
            { 
                return _SenCnt; 
            }
            set 
            { 
                _SenCnt = value;
                // Invoke is called without a null check, so SensorCounterDelegate must not be set
                // to null before the counter changes.
                _SensorCounterDelegate.Invoke(_SenCnt);
            }
        }

        /// <summary>
        /// Lets a caller receive each new counter value, for example to follow progress while
        /// SaveAllSensorsWithGroups(..., SaveWithID) runs.
        /// </summary>
        public SensorInsertConuterDelegate SensorCounterDelegate
        {
            get
            {
                return _SensorCounterDelegate;
            }
            set
            {
                _SensorCounterDelegate = value;
            }
        }
        #endregion        
    }
}
