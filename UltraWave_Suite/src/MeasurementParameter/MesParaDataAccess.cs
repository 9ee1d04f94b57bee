/*
 * Builds and runs PostgreSQL text for tbl_mast_measurepara, which persists a MeasurementParameter
 * as one row per setting group keyed by para_key. Setup drops and recreates the table and its
 * sequence, then loads a fixed set of default rows. Upgrade steps inspect information_schema and
 * return SQL only when a change is still needed. Saving replaces the whole table content with a
 * delete followed by one insert per group. Loading reads every row and dispatches on para_key to
 * fill a new MeasurementParameter. Statements are assembled as strings, with saved values passed
 * through EscapeSQL before they go inside quotes.
 */
using System;
using System.Data;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;


namespace UltraWave_Suite.MeasurementParameter
{
    /// <summary>
    /// Relies on ExecuteSQL, ExecuteReader and AttachAndExecuteSQL from its base class to reach the
    /// database.
    /// </summary>
    public class MesParaDataAccess : DataAccess
    {

        /// <summary>
        /// Reassigned at the start of every public method that uses it, so it only holds the
        /// statement of the latest such call.
        /// </summary>
        private string _sSQL = string.Empty;

        /// <summary>
        /// Create a tbl_mast_measurepara table
        /// </summary>
        /// <returns></returns>
        private string CreateMeasurePara()
        {
            // Returns the script without running it. The table is dropped before the sequence
            // because its para_id default depends on seq_measurepara, and running this on an
            // existing database discards every saved parameter row.
            string sSQL = string.Empty;

            sSQL = "DROP TABLE IF EXISTS tbl_mast_measurepara;DROP SEQUENCE IF EXISTS seq_measurepara;";

            
            // The sequence starts at 1 with step 1, so the first inserted row gets para_id 1.
            // Inserts in this class omit para_id and rely on the nextval default. They also set no
            // uid or active, so active takes its default true. para_value holds at most 500
            // characters, which caps a joined name list or the MeasureLimit text.
            sSQL += "CREATE SEQUENCE seq_measurepara "
                    + " INCREMENT 1 "
                    + " MINVALUE 1 "
                    + " MAXVALUE 9223372036854775807 "
                    + " START 1 "
                    + " CACHE 1;"
                    + "ALTER TABLE seq_measurepara OWNER TO postgres;"
                    + "CREATE TABLE tbl_mast_measurepara "
                    + "("
                    + "para_id integer NOT NULL DEFAULT nextval('seq_measurepara'::regclass),"
                    + " para_option smallint NOT NULL, "
                    + " para_value character varying(500) NOT NULL, "
                    + " para_key smallint NOT NULL,"
                    + " uid uuid,"
                    + " active boolean DEFAULT true, "
                    + " CONSTRAINT pk_measurepara PRIMARY KEY (para_id)"
                    + ")"
                    + "WITH ("
                    + "OIDS=FALSE"
                    + ");"
                    + "ALTER TABLE tbl_mast_measurepara OWNER TO postgres;";


            return sSQL;
        }

        /// <summary>
        /// Upgrade step. If the table in the session schema still has a node_id column, it returns
        /// SQL that drops that column, clears the table and reloads the default rows. Otherwise it
        /// returns an empty string, which VersionUpdate treats as nothing to do. A second run finds
        /// no node_id column and so changes nothing.
        /// </summary>
        string Make_MeasurePara_Global_2009May27()
        {
            
            IDataReader objReader = null;
            try
            {
                string sSQL = string.Empty;

                // The lookup is limited to DAShared.SessionSchema, so a table of the same name in
                // another schema does not trigger the drop.
                objReader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_mast_measurepara' " +
                    "and table_schema=" + "'" + DAShared.SessionSchema + "'" + " and column_name='node_id';");

                // Any returned row means the column exists; if Read returns false, sSQL stays
                // empty.
                if (objReader.Read())
                {
                    sSQL = "ALTER TABLE tbl_mast_measurepara DROP COLUMN node_id;" +
                           "delete from tbl_mast_measurepara;";

                    // InsertDefaultData begins with its own delete, so the rows left afterwards
                    // are exactly the default set.
                    sSQL += InsertDefaultData(); // default data
                }

                // Closed on the normal path; the finally block also closes it when Read throws.
                objReader.Close();

                return sSQL;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "Make_MeasurePara_Global_2009May27()");
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                }
            }
        }


        /// <summary>
        /// Returns, without executing it, a delete of all rows followed by eight inserts. Each
        /// insert has para_option 1 (Selected) and a preset comma-separated column list, for
        /// para_key 1 and 3 to 9. Keys 0 (MeasureLimit), 2 (SensorLimit) and 10
        /// (StaticLubeColumnLimit) get no row. After these defaults are loaded, those groups keep
        /// the All default of a new MeasurementParameter and MeasureLimit stays empty.
        /// </summary>
        string InsertDefaultData()
        {
            
            string sSQL = string.Empty;

            sSQL += "delete from tbl_mast_measurepara;";

            // Example: this para_key 1 row loads as StaticUSColumnLimitType = Selected with nine
            // names, AlarmIcon through OperatorName.
            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue," +
                "MeasuredPeak,MeasuredRealPeak,CrestFactor,MeasurementDate,MeasurementTime,OperatorName',1);";

            // para_key 3 is DynamicUSColumnLimit; it and the para_key 6 row carry the same
            // five-name list.
            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'MeasurementDate,MeasurementTime,SampleRate," +
                "LengthInSeconds,OperatorName',3);";

            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue," +
                "MeasuredRealPeak,CrestFactor,Speed,MeasurementDate,MeasurementTime,OperatorName',4);";

            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue," +
                "DewPointValue,MeasuredRelativeHumidityValue,MeasurementDate,MeasurementTime,OperatorName',5);";

            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'MeasurementDate,MeasurementTime,SampleRate," +
                "LengthInSeconds,OperatorName',6);";

            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue," +
                "MeasurementDate,MeasurementTime,OperatorName',7);";

            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue," +
                "MeasurementDate,MeasurementTime,OperatorName',8);";

            sSQL += "insert into tbl_mast_measurepara (para_option, para_value, para_key) values (1,'AlarmIcon,AlarmLevelName,MeasuredPrimeValue," +
                "Emissivity,MeasurementDate,MeasurementTime,OperatorName',9);";

            return sSQL;
        }

         
         /// <summary>
         /// Upgrade step that reads the declared length of para_value and returns an ALTER widening
         /// it to character varying(500) when it is shorter, else an empty string. Example: a
         /// length of 255 yields the ALTER, while 500 yields an empty string, so VersionUpdate
         /// returns false. If no row is found, nLength stays 0 and the ALTER is still returned.
         /// </summary>
         string MesPara_NewColumns_And_Defaults2009June13()
         {
             IDataReader objReader = null;
             try
             {
                 string sSQL = string.Empty;
                 int nLength = 0;
 
                 objReader = ExecuteReader("Select character_maximum_length from information_schema.columns " +
                     "where table_name='tbl_mast_measurepara' and table_schema=" + "'" + DAShared.SessionSchema
                     + "'" + " and column_name='para_value';");

                 if (objReader.Read())
                 {
                     // A null character_maximum_length becomes an empty string through ToString.
                     // Convert.ToInt32 rejects that with a FormatException, which reaches the
                     // caller wrapped in GARRALIAException.
                     nLength = Convert.ToInt32(objReader["character_maximum_length"].ToString());
                 }

                 objReader.Close();

                 if (nLength < 500)
                 {
                     sSQL = "ALTER TABLE tbl_mast_measurepara ALTER para_value TYPE character varying(500);";

                    
                 }

                 return sSQL;
             }
             catch (Exception ex)
             {
                 throw new GARRALIAException(ex.Message, "MesParaDataAccess", "MesPara_NewColumns_And_Defaults2009June13()");
             }
             finally
             {
                 if (objReader != null)
                 {
                     objReader.Close();
                 }

             }
         }
         /// <summary>
         /// Runs one upgrade step chosen by version; only three versions produce SQL, and the third
         /// case just reloads the default rows, clearing saved settings. Any other version leaves
         /// sSQL empty and returns false without touching the database. Exceptions, including those
         /// from the schema reads, are wrapped in GARRALIAException.
         /// </summary>
         public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
         {
             try
             {
                 bool Saved = false;
                 string sSQL = string.Empty;

                 switch (CurrentVersion)
                 {
                     case BLShared.UASVersions.Make_MeasurePara_Global_2009May27:
                         sSQL = Make_MeasurePara_Global_2009May27();
                         break;
                     case BLShared.UASVersions.MesPara_NewColumns_And_Defaults2009June13:
                         sSQL = MesPara_NewColumns_And_Defaults2009June13();
                         break;
                     case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                         sSQL = InsertDefaultData();
                         break;

                 }

                 // An empty script means no change is needed, so nothing is executed and Saved
                 // stays false. True is returned only after a non-empty script has been handed to
                 // AttachAndExecuteSQL.
                 if (sSQL != string.Empty)
                 {
                     AttachAndExecuteSQL(sSQL);
                     Saved = true;
                 }

                 return Saved;
             }
             catch (Exception ex)
             {
                 throw new GARRALIAException(ex.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
             }
         }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, and maps null
        /// to an empty string; for example it's becomes it''s.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        #region public bool CreateDatabaseObjects()
        /// <summary>
        /// Returns true or throws. The script it runs drops the table first, so any saved rows are
        /// lost and only an empty table remains until defaults are inserted.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                _sSQL = CreateMeasurePara();
                
                ExecuteSQL(_sSQL);

               
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public bool InsertDefaultParameters()
        /// <summary>
        /// Runs the default-row script, which first deletes every row; it returns true or throws
        /// GARRALIAException.
        /// </summary>
        public bool InsertDefaultParameters()
        {
            try
            {
                _sSQL = InsertDefaultData();
                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "InsertDefaultData()");
            }
        }
        #endregion

        #region public bool SaveMeasureParameter(MeasurementParameter CurrentParameter)
        /// <summary>
        /// Save a Measurement Parameter
        /// </summary>
        /// <param name="CurrentParameter"></param>
        /// <returns></returns>
        public bool SaveMeasureParameter(MeasurementParameter CurrentParameter)
        {
            // Replaces the table content with one script. Nothing is executed until the whole
            // string is built, so an exception while building it, such as a null list whose group
            // is not All, leaves the table untouched.
            _sSQL = string.Empty;

            // The delete leads the same script so rows from an earlier save never sit beside the
            // new ones; GetMeasureParameter appends names per row and would otherwise merge them.
            _sSQL = "delete from tbl_mast_measurepara;";

            // When every choice is All, the table is simply left empty, because an empty table
            // loads back as a new MeasurementParameter whose types are all already All.
            // MeasureLimit text is not kept in this case and loads back empty.
            if ((int)CurrentParameter.MeasureLimitType == (int)MesParaBusinessLogic.MeasurementLimits.All &&
                (int)CurrentParameter.StaticUSColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.StaticLubeColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.DynamicUSColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.StaticVibrationColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.DynamicVibrationColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.StaticHumidityColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.RPMColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.MFLColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.TemperatureColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All &&
                (int)CurrentParameter.SensorLimitType == (int)MesParaBusinessLogic.SensorLimits.All)
            {
                ExecuteSQL(_sSQL);
                return true;
            }
            else
            {
                // Otherwise exactly one row is written per group, eleven in all, starting with
                // MeasureLimit. Its para_option is the MeasurementLimits value (0 to 3) and its
                // para_value is the escaped MeasureLimit text. GetHashCode on these int-based
                // enums yields their integer value; for example, MeasureLimit gives para_key 0 and
                // Date_Range gives para_option 2.
                _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                                    CurrentParameter.MeasureLimitType.GetHashCode(), 
                                    EscapeSQL(CurrentParameter.MeasureLimit), 
                                    MesParaBusinessLogic.ParameterTypes.MeasureLimit.GetHashCode());
             
                // Every group follows the same pattern. All writes para_option 0 with an empty
                // para_value and ignores the list; any other value writes para_option 1 and the
                // list joined with commas. Example: ["AlarmIcon","OperatorName"] saves as
                // 'AlarmIcon,OperatorName'.
                if ((int)CurrentParameter.StaticUSColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.StaticUSColumnLimit.GetHashCode());
                }
                else
                {
                    // Any value other than All is saved as Selected here. An empty list saves an
                    // empty string and loads back as Selected with no names.
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.StaticUSColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.StaticUSColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.StaticLubeColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.StaticLubeColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.StaticLubeColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.StaticLubeColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.DynamicUSColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.DynamicUSColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.DynamicUSColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.DynamicUSColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.StaticVibrationColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.StaticVibrationColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.StaticVibrationColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.StaticVibrationColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.DynamicVibrationColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.DynamicVibrationColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.DynamicVibrationColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.DynamicVibrationColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.StaticHumidityColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.StaticHumidityColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.StaticHumidityColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.StaticHumidityColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.RPMColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.RPMColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.RPMColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.RPMColumnLimit.GetHashCode());

                }

                if ((int)CurrentParameter.MFLColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.MFLColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.MFLColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.MFLColumnLimit.GetHashCode());
                }

                if ((int)CurrentParameter.TemperatureColumnLimitType == (int)MesParaBusinessLogic.ColumnLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.TemperatureColumnLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.ColumnLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.TemperatureColumnLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.TemperatureColumnLimit.GetHashCode());
                }

                // SensorLimit follows the same rule with the SensorLimits enum, whose numbering
                // matches ColumnLimits.
                if ((int)CurrentParameter.SensorLimitType == (int)MesParaBusinessLogic.SensorLimits.All)
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.SensorLimits.All,
                    "",
                    MesParaBusinessLogic.ParameterTypes.SensorLimit.GetHashCode());
                }
                else
                {
                    _sSQL += string.Format("insert into tbl_mast_measurepara (para_option, para_value, para_key) values ({0},'{1}',{2});",
                    (int)MesParaBusinessLogic.SensorLimits.Selected,
                    EscapeSQL(string.Join(",", CurrentParameter.SensorLimit.ToArray())),
                    MesParaBusinessLogic.ParameterTypes.SensorLimit.GetHashCode());
                }

               
                // The delete and eleven inserts go to the database in a single ExecuteSQL call.
                // Any exception propagates to the caller, so this method returns true or throws.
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
        }
        #endregion

        #region public MeasurementParameter GetMeasureParameter()
        /// <summary>
        /// Retrieve the saved parameter
        /// </summary>
        /// <returns></returns>
        /// 
        public MeasurementParameter GetMeasureParameter()
        {
            // Builds a new MeasurementParameter from all rows, dispatching on para_key. Groups
            // with no row keep the defaults (All, an empty list, empty MeasureLimit), and para_id
            // is selected but not copied. Row order does not matter because each row fills only
            // its own group.
            IDataReader objReader = null;
            MeasurementParameter CurrentParameter = new MeasurementParameter();

            _sSQL = "Select para_id, para_option, para_value, para_key from tbl_mast_measurepara;";

            try
            {
                MesParaBusinessLogic.ParameterTypes pType;

                string temp = string.Empty;

                objReader = ExecuteReader(_sSQL);

                while (objReader.Read())
                {
                    // para_key and para_option are read as text and converted to int. A key
                    // outside the eleven ParameterTypes values matches no case, so the row is
                    // skipped. Casting to an enum does not check the number, so an unexpected
                    // para_option is kept as an undefined enum value.
                    pType = (MesParaBusinessLogic.ParameterTypes)Convert.ToInt32(objReader["para_key"].ToString());
                    switch (pType)
                    {
                        case MesParaBusinessLogic.ParameterTypes.MeasureLimit:
                            CurrentParameter.MeasureLimitType = (MesParaBusinessLogic.MeasurementLimits)Convert.ToInt32(objReader["para_option"].ToString());
                            CurrentParameter.MeasureLimit = objReader["para_value"].ToString();
                            break;
                       
                        case MesParaBusinessLogic.ParameterTypes.StaticUSColumnLimit:
                            CurrentParameter.StaticUSColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            // An empty para_value, saved for All or for an empty list, adds
                            // nothing; otherwise each comma-separated piece is appended. Example:
                            // 'MeasurementDate,OperatorName' adds two names. A second row with the
                            // same key would extend the list while overwriting the type.
                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.StaticUSColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.StaticLubeColumnLimit:
                            CurrentParameter.StaticLubeColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.StaticLubeColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;


                        case MesParaBusinessLogic.ParameterTypes.StaticVibrationColumnLimit:
                            CurrentParameter.StaticVibrationColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.StaticVibrationColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.StaticHumidityColumnLimit:
                            CurrentParameter.StaticHumidityColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.StaticHumidityColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.RPMColumnLimit:
                            CurrentParameter.RPMColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.RPMColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.MFLColumnLimit:
                            CurrentParameter.MFLColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.MFLColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.TemperatureColumnLimit:
                            CurrentParameter.TemperatureColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.TemperatureColumnLimit.Add(temp2[i]);
                                }
                              
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.DynamicUSColumnLimit:
                            CurrentParameter.DynamicUSColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.DynamicUSColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.DynamicVibrationColumnLimit:
                            CurrentParameter.DynamicVibrationColumnLimitType = (MesParaBusinessLogic.ColumnLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            temp = objReader["para_value"].ToString();
                            if (temp != string.Empty)
                            {
                                string[] temp2 = temp.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.DynamicVibrationColumnLimit.Add(temp2[i]);
                                }
                            }
                            break;

                        case MesParaBusinessLogic.ParameterTypes.SensorLimit:
                            CurrentParameter.SensorLimitType = (MesParaBusinessLogic.SensorLimits)Convert.ToInt32(objReader["para_option"].ToString());

                            // Uses its own local temp3 but the same empty check and comma split as
                            // the column groups.
                            string temp3 = objReader["para_value"].ToString();
                            if (temp3 != string.Empty)
                            {
                                string[] temp2 = temp3.Split(new char[] { ',' });
                                for (int i = 0; i < temp2.Length; i++)
                                {
                                    CurrentParameter.SensorLimit.Add(temp2[i]);
                                }
                            }
                            break;
                    }
                }

                // Closed before returning; the finally block repeats the close so the reader is
                // also released when Read or a conversion throws.
                objReader.Close();

                return CurrentParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objReader != null)
                {
                    objReader.Close();
                }
            }
        }
        #endregion

    }
}
