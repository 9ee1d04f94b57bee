/*
 * Builds PostgreSQL statement batches for the alarm tables as strings and runs them through
 * executors inherited from DataAccess. CreateDatabaseObjects joins the four Create builders,
 * header first, into one batch. That batch drops and recreates the header, absolute, relative and
 * safe alarm tables and their sequences, which discards every stored alarm. VersionUpdate maps one
 * upgrade step to a builder, runs its SQL when it is non-empty, and reports whether anything ran.
 * The upgrade builders only return SQL, except the column-rename builder, which first reads
 * information_schema to decide whether to return a statement.
 */
using System;
using System.Linq;
using UltraWave_Suite.Database;
using System.Data;

namespace UltraWave_Suite.Alarm
{
    public partial class AlarmDataAccess : DataAccess
    {
        #region Query Builders

        /// <summary>
        ///  1) tbl_mast_alarmheader
        ///  2) tbl_mast_absolutealarm
        ///  3) tbl_mast_relativealarm
        ///  4) tbl_mast_relativelevels
        /// </summary> 
        private string CreateAlarmHeader()
        {
            // Dropping the header with CASCADE also removes the foreign keys that other tables
            // hold on it, so this drop succeeds even while those tables exist. The sequence is
            // dropped after the table because the ah_id default depends on it. The new table needs
            // tbl_mast_sensors for fk_sensors, which refuses to delete a sensor that still has
            // alarms and passes soft_id changes through. uq_alarmname makes a second header with
            // the same ah_name fail. trigger_on holds a FieldsOnTrigger ordinal.
            string str = "DROP TABLE IF EXISTS tbl_mast_alarmheader CASCADE;" +
            "DROP SEQUENCE IF EXISTS seq_alarmheader;";


            //tbl_mast_alarmheader
            string tblAlarmHeader = "CREATE SEQUENCE seq_alarmheader" +
                                    "  INCREMENT 1" +
                                    "  MINVALUE 1" +
                                    "  MAXVALUE 9223372036854775807" +
                                    "  START 1" +
                                    "  CACHE 1;" +
                                    "ALTER TABLE seq_alarmheader OWNER TO postgres;" +

                                    "CREATE TABLE tbl_mast_alarmheader (" +
                                    " ah_id integer NOT NULL DEFAULT nextval('seq_alarmheader'::regclass)," +
                                    " ah_name character varying(50) NOT NULL," +
                                    " trigger_on smallint NOT NULL," +
                                    " soft_id character varying(6) NOT NULL," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_alarmheader PRIMARY KEY (ah_id)," +
                                    " CONSTRAINT fk_sensors FOREIGN KEY (soft_id)" +
                                        " REFERENCES tbl_mast_sensors (soft_id) MATCH SIMPLE" +
                                        "  ON UPDATE CASCADE ON DELETE NO ACTION," +
                                    " CONSTRAINT uq_alarmname UNIQUE (ah_name))" +
                                    "WITH (OIDS=FALSE);" +
                                    "ALTER TABLE tbl_mast_alarmheader OWNER TO postgres;";

            return str + tblAlarmHeader;
        }

        /// <summary>
        /// Builds the drop-and-create batch for absolute thresholds: rows linking a header to an
        /// alarm level with a th_value. Both the header table and tbl_mast_alarmlevels must already
        /// exist. Deleting either a header or a level row deletes its thresholds through the two ON
        /// DELETE CASCADE keys.
        /// </summary>
        private string CreateAbsoluteAlarm()
        {
            // The table is dropped before its sequence, since the det_id default calls nextval on
            // seq_absolutealarm.
            string str = "DROP TABLE IF EXISTS tbl_mast_absolutealarm;" +
            "DROP SEQUENCE IF EXISTS seq_absolutealarm;";

            //tbl_mast_absolutealarm
            string tblAbsoluteAlarm = "CREATE SEQUENCE seq_absolutealarm" +
                                          "  INCREMENT 1" +
                                          "  MINVALUE 1" +
                                          "  MAXVALUE 9223372036854775807" +
                                          "  START 1" +
                                          "  CACHE 1;" +
                                          "ALTER TABLE seq_absolutealarm OWNER TO postgres;" +

                                          "CREATE TABLE tbl_mast_absolutealarm (" +
                                          " det_id integer NOT NULL DEFAULT nextval('seq_absolutealarm'::regclass), " +
                                          " ah_id integer NOT NULL, " +
                                          " level_id integer NOT NULL, " +
                                          " th_value double precision NOT NULL, " +
                                          " valid_on smallint NOT NULL," +
                                          " uid uuid," +
                                          " active boolean DEFAULT true," +
                                          " CONSTRAINT pk_absolutealarm PRIMARY KEY (det_id), " +

                                          " CONSTRAINT fk_alarmheader FOREIGN KEY (ah_id) " +
                                          "     REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                          "     ON UPDATE NO ACTION ON DELETE CASCADE, " +
                                          " CONSTRAINT fk_alarmlevels FOREIGN KEY (level_id) " +
                                          "     REFERENCES tbl_mast_alarmlevels (al_id) MATCH SIMPLE " +
                                          "     ON UPDATE NO ACTION ON DELETE CASCADE)" +
                                          "WITH (OIDS=FALSE);" +
                                          "ALTER TABLE tbl_mast_absolutealarm OWNER TO postgres;";

            return str + tblAbsoluteAlarm;
        }

        /// <summary>
        /// Builds the relative alarm pair. tbl_mast_relativealarm rows belong to a header, and
        /// tbl_mast_relativelevels rows belong to a relative alarm, with optional warning_value and
        /// danger_value. Deleting a header therefore cascades through both tables.
        /// </summary>
        private string CreateRelativeAlarms()
        {
            // relativelevels is dropped first because its fk_relativeheader references
            // relativealarm; dropping the referenced table without CASCADE would fail while levels
            // exist. Both sequences go last because the det_id and rl_id defaults depend on them.
            string l_Create = "DROP TABLE IF EXISTS tbl_mast_relativelevels;" +
                "DROP TABLE IF EXISTS tbl_mast_relativealarm;" +
                "DROP SEQUENCE IF EXISTS seq_relativelevels;" +
                "DROP SEQUENCE IF EXISTS seq_relativealarm;";

            //tbl_mast_relativealarm
            string tblrelmast = "CREATE SEQUENCE seq_relativealarm" +
                                "  INCREMENT 1" +
                                "  MINVALUE 1" +
                                "  MAXVALUE 9223372036854775807" +
                                "  START 1" +
                                "  CACHE 1;" +
                                "ALTER TABLE seq_relativealarm OWNER TO postgres;" +

                                "CREATE SEQUENCE seq_relativelevels" +
                                "  INCREMENT 1" +
                                "  MINVALUE 1" +
                                "  MAXVALUE 9223372036854775807" +
                                "  START 1" +
                                "  CACHE 1;" +
                                "ALTER TABLE seq_relativelevels OWNER TO postgres;" +


                                "CREATE TABLE tbl_mast_relativealarm (" +

                                "  det_id integer NOT NULL DEFAULT nextval('seq_relativealarm'::regclass), " +
                                " ah_id integer NOT NULL, " +
                                " is_refvalue smallint NOT NULL,  " +
                                "refval_id integer," +
                                " uid uuid," +
                                " active boolean DEFAULT true," +
                                " CONSTRAINT pk_relativealarm PRIMARY KEY (det_id), " +

                                " CONSTRAINT fk_alarmheader FOREIGN KEY (ah_id) " +
                                "     REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                "     ON UPDATE NO ACTION ON DELETE CASCADE)" +

                                "WITH (OIDS=FALSE);" +
                                "ALTER TABLE tbl_mast_relativealarm OWNER TO postgres;";

            // tbl_mast_relativelevels.
            string tblrelreflevel = "CREATE TABLE tbl_mast_relativelevels (" +

                                    "  rl_id integer NOT NULL DEFAULT nextval('seq_relativelevels'::regclass), " +
                                    " det_id integer NOT NULL, " +
                                    " rl_type smallint NOT NULL, " +
                                    " warning_value double precision, " +
                                    " danger_value double precision," +
                                    " uid uuid," +
                                    " active boolean DEFAULT true," +
                                    " CONSTRAINT pk_relativelevels PRIMARY KEY (rl_id), " +
                        
                                    " CONSTRAINT fk_relativeheader FOREIGN KEY (det_id) " +
                                    "     REFERENCES tbl_mast_relativealarm (det_id) MATCH SIMPLE " +
                                    "     ON UPDATE NO ACTION ON DELETE CASCADE)" +

                                    "WITH (OIDS=FALSE);" +
                                    "ALTER TABLE tbl_mast_relativelevels OWNER TO postgres;";

            // Both sequences are created before either table, since each table's id default calls
            // nextval on one of them. relativealarm is created before relativelevels because of
            // the foreign key.
            return l_Create + tblrelmast + tblrelreflevel;
        }

        /// <summary>
        /// Builds the safe-range alarm table, where each row gives a header a lower_limit and an
        /// upper_limit. Both limits are NOT NULL, so they must be supplied whatever has_lowlimit
        /// and has_uplimit hold.
        /// </summary>
        private string CreateSafeAlarm()
        {
            string str = "DROP TABLE IF EXISTS tbl_mast_safealarm;" +
            "DROP SEQUENCE IF EXISTS seq_safealarm;";

            // tbl_mast_safealarm,
            string tblSafeAlarm = "CREATE SEQUENCE seq_safealarm" +
                                  "   INCREMENT 1" +
                                  "  MINVALUE 1" +
                                  "  MAXVALUE 9223372036854775807" +
                                  "  START 1" +
                                  "  CACHE 1;" +
                                  "ALTER TABLE seq_safealarm OWNER TO postgres;" +

                                  "CREATE TABLE tbl_mast_safealarm (" +
                                  " det_id integer NOT NULL DEFAULT nextval('seq_safealarm'::regclass)," +
                                  " ah_id integer NOT NULL," +
                                  " lower_limit double precision NOT NULL, " +
                                  " upper_limit double precision NOT NULL, " +
                                  " has_lowlimit smallint NOT NULL, " +
                                  " has_uplimit smallint NOT NULL," +
                                  " uid uuid," +
                                  " active boolean DEFAULT true," +
                                  " CONSTRAINT pk_safealarm PRIMARY KEY (det_id), " +

                                  " CONSTRAINT fk_safealarmheader FOREIGN KEY (ah_id) " +
                                  "     REFERENCES tbl_mast_alarmheader (ah_id) MATCH SIMPLE " +
                                  "     ON UPDATE NO ACTION ON DELETE CASCADE)" +

                                  "WITH (OIDS=FALSE);" +
                                  "ALTER TABLE tbl_mast_safealarm OWNER TO postgres;";

            return str + tblSafeAlarm;
        }

        /// <summary>
        /// Returns one UPDATE that sets trigger_on to FieldsOnTrigger.Value for headers whose
        /// sensor's type has st_key 4, 5 or 6. Enum GetHashCode yields the ordinal, so Value gives
        /// 3. The trigger_on&lt;&gt;3 filter leaves rows already at 3 untouched, so a rerun changes
        /// nothing.
        /// </summary>
        public string Correct_NonUltrasonic_Alarm_Trriger2009Aug28()
        {
            string Qstr = string.Empty; ;
            Qstr = "update tbl_mast_alarmheader set trigger_on=" +
                        AlarmBusinessLogic.FieldsOnTrigger.Value.GetHashCode() +
                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id in " +
                        "(select st_id from tbl_mast_sensortypes where st_key in (4,5,6))) and" +
                        " trigger_on<>" + AlarmBusinessLogic.FieldsOnTrigger.Value.GetHashCode() + ";";

            return Qstr;
        }

        /// <summary>
        /// Returns seven UPDATEs in one string that remap trigger_on per sensor type key, writing
        /// ordinals obtained from FieldsOnTrigger through GetHashCode.
        /// </summary>
        public string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {

            string Qstr = string.Empty;

            // Keys 4, 5 and 6 are forced from any other value to RPM (12), Temperature (11) and
            // MFL (13). Keys 9 and 8 only remap codes 0 and 1. For key 9, USRMS (0) becomes
            // RMSAcceleration (7) and USMaxRMS (1) becomes PeakAcceleration (8); for key 8, 0
            // becomes RelativeHumidity (6) and 1 becomes Dry (5). Within a key, no statement's
            // target code is another statement's source code, so their order does not change the
            // result.
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +
                        
                        AlarmBusinessLogic.FieldsOnTrigger.RPM.GetHashCode() +

            //for accelerometer case 1, 2 and 3 values will come from different columns 
                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 4)) and" +
                        " trigger_on<>" + AlarmBusinessLogic.FieldsOnTrigger.RPM.GetHashCode() + ";";

            //Case 4
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +
                        
                        AlarmBusinessLogic.FieldsOnTrigger.Temperature.GetHashCode() +
                        
                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 5)) and" +
                        " trigger_on<>" + AlarmBusinessLogic.FieldsOnTrigger.Temperature.GetHashCode() + ";";

            //Case 5
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +

                        AlarmBusinessLogic.FieldsOnTrigger.MFL.GetHashCode() +

                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 6)) and" +
                        " trigger_on<>" + AlarmBusinessLogic.FieldsOnTrigger.MFL.GetHashCode() + ";";

            //Case 6 accelerometer
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +

                        AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration.GetHashCode() +

                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 9)) and" +
                        " trigger_on=" + AlarmBusinessLogic.FieldsOnTrigger.USRMS.GetHashCode() + ";";


            //Case 7
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +

                        AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration.GetHashCode() +

                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 9)) and" +
                        " trigger_on=" + AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS.GetHashCode() + ";";

            //Humiditymeter - Case 6
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +
                        
                        AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity.GetHashCode() +

                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 8)) and" +
                        " trigger_on=" + AlarmBusinessLogic.FieldsOnTrigger.USRMS.GetHashCode() + ";";

            //Humiditymeter - Case 7
            Qstr += "update tbl_mast_alarmheader set trigger_on=" +
                        
                        AlarmBusinessLogic.FieldsOnTrigger.Dry.GetHashCode() +

                        " where soft_id in (Select soft_id from tbl_mast_sensors where st_id " +
                        "in (select st_id from tbl_mast_sensortypes where st_key = 8)) and" +
                        " trigger_on=" + AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS.GetHashCode() + ";";


            return Qstr;
        }

        /// <summary>
        /// Returns three UPDATEs on tbl_mast_alarmlevels whose end state is al_id 3 named Alert and
        /// al_id 4 named Warning, matching AlarmLevels.Alert and AlarmLevels.Warning.
        /// </summary>
        public string Invert_Warning_Alert_Alarm_levels_2009Sept28()
        {
            string sql = "";


            // Row 4 first gets an interim name, then row 3 takes Alert, then row 4 takes Warning.
            // If row 4 held Alert beforehand, no two rows share that name between statements.
            sql += "update tbl_mast_alarmlevels set al_name = 'Alert2' where al_id = 4;" +
                        "update tbl_mast_alarmlevels set al_name = 'Alert' where al_id = 3;" +
                        "update tbl_mast_alarmlevels set al_name = 'Warning' where al_id = 4;";

            return sql;
        }

        /// <summary>
        /// Returns the rename of alert_value to warning_value only while that column still exists
        /// in tbl_mast_relativelevels, and an empty string otherwise. RENAME COLUMN fails on a
        /// missing column, as in tables CreateRelativeAlarms already built with warning_value.
        /// </summary>
        public string Modify_alert_value_column_2009Sept29()
        {
            IDataReader dr = null;

            try
            {
                string sql = string.Empty;

                // The lookup is limited to DAShared.SessionSchema, so a table of the same name in
                // another schema does not count.
                dr = (ExecuteReader("Select column_name from information_schema.columns where " +
                                    " table_name='tbl_mast_relativelevels' and table_schema='" +
                                    DAShared.SessionSchema + "' and column_name='alert_value';"));


                // A single row is enough to show the old column is present.
                if (dr.Read())
                {
                    sql += "ALTER TABLE tbl_mast_relativelevels RENAME COLUMN alert_value TO warning_value;";
                }

                // The finally block also closes the reader on the path where the query throws.
                dr.Close();
                return sql;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "Modify_alert_value_column_2009Sept29()");
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// Returns statements that replace fk_sensors with ON DELETE CASCADE and ON UPDATE NO
        /// ACTION. Afterwards, deleting a sensor deletes its headers and, through their cascading
        /// keys, their absolute, relative, level and safe rows. Changing a soft_id that alarms
        /// reference is refused.
        /// </summary>
        public string Alarm_DeleteCascade_With_Sensors_2009Oct28()
        {
            try
            {
                string sql = string.Empty;

                // DROP CONSTRAINT has no IF EXISTS, so the batch fails when fk_sensors is absent
                // from the table.
                sql = "ALTER TABLE tbl_mast_alarmheader DROP CONSTRAINT fk_sensors;" +
                      "ALTER TABLE tbl_mast_alarmheader ADD CONSTRAINT fk_sensors FOREIGN KEY (soft_id) " +
                      "REFERENCES tbl_mast_sensors (soft_id)" +
                      "    ON UPDATE NO ACTION ON DELETE CASCADE;";

                return sql;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess",
                    "Alarm_DeleteCascade_With_Sensors_2009Oct28()");
            }
        }
        #endregion

        #region Executors

        /// <summary>
        /// Rebuilds all alarm tables in one ExecuteSQL call and returns true, or throws
        /// GARRALIAException.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // The header comes first because the other three tables declare foreign keys to
                // it, and creating them earlier would fail. Its CASCADE drop also clears those
                // keys before the later drops run.
                string FinalSql = CreateAlarmHeader() + CreateAbsoluteAlarm() + CreateRelativeAlarms() + CreateSafeAlarm();
                ExecuteSQL(FinalSql);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "AlarmDataAccess", "CreateDatabaseObjects()");
            }
        }

        /// <summary>
        /// Runs the alarm part of one upgrade step. It returns true when the step has a builder
        /// here and that builder produced SQL. It returns false for any other version, or when the
        /// rename check found nothing to do.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            //This is the method used to upgrade the database to the current version.
            //To perform any additional steps to change database during the version upgrade.
            try
            {

                bool RetVal = false; string sql = string.Empty;

                // Versions without a case leave sql empty and end in a false result.
                switch (CurrentVersion)
                {
                    case Base_Classes.BLShared.UASVersions.Correct_NonUltrasonic_Alarm_Trriger2009Aug28:
                        sql = Correct_NonUltrasonic_Alarm_Trriger2009Aug28();
                        break;

                    case Base_Classes.BLShared.UASVersions.Invert_Warning_Alert_Alarm_levels_2009Sept28:
                        sql = Invert_Warning_Alert_Alarm_levels_2009Sept28();
                        break;

                    case Base_Classes.BLShared.UASVersions.Modify_alert_value_column_2009Sept29:
                        sql = Modify_alert_value_column_2009Sept29();
                        break;

                    case Base_Classes.BLShared.UASVersions.Alarm_DeleteCascade_With_Sensors_2009Oct28:
                        sql = Alarm_DeleteCascade_With_Sensors_2009Oct28();
                        break;

                    case Base_Classes.BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        sql = Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        break;
                }

                // Empty SQL is not sent, so a repeated rename step does nothing.
                if (sql != string.Empty)
                {
                    AttachAndExecuteSQL(sql);
                    RetVal = true;
                }
                return RetVal;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MesParaDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }


        #endregion

    }
}
