/*
 * Builds and runs PostgreSQL statements that create, migrate, read and write the
 * system-configuration table and the alarm icon and alarm level tables, and it also queries server
 * and session state. Most migration helpers first check whether a row or table already exists and
 * return either an SQL script or an empty string. VersionUpdate picks one helper per upgrade step
 * and executes the script only when it is not empty, which lets steps be re-run without adding
 * duplicates. Settings are addressed by the pair config_type and config_key, which come from the
 * numeric values of SysConfigBusinessLogic enums. Most statements are assembled as text in the
 * shared _sSQL field before execution, while icon data goes through command parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Properties;
using UltraWave_Suite.SystemConfig;

using static UltraWave_Suite.MainForm;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// Data-access layer for system settings and schema maintenance, built on the ExecuteSQL,
    /// ExecuteReader and _Database members it inherits from DataAccess. Every migration helper is a
    /// string generator, so a step is applied only when VersionUpdate or CreateDatabaseObjects
    /// passes the result on for execution.
    /// </summary>
    public class SysConfigDataAccess : DataAccess
    {
        /// <summary>
        /// Holds the most recent statement built by the public save, update, delete and read
        /// methods. Each of those methods overwrites it before use, so it never carries a value
        /// from one call into the next.
        /// </summary>
        private string _sSQL = string.Empty;

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a '...' SQL literal; for
        /// example O'Neil becomes O''Neil. A null input stays null, and string.Format then renders
        /// it as an empty literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles each double quote so that the value can sit inside a "..." SQL identifier; for
        /// example a"b becomes a""b. A null input stays null.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? null : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Returns a drop-then-create script for the settings table. Rows are keyed by config_id
        /// and must also be unique per (config_type, config_key), which is the pair that every
        /// update and lookup in this class uses.
        /// </summary>
        private string CreateSysConfig()
        {
            string str1 = "DROP TABLE IF EXISTS tbl_mast_sysconfig;";
            string str2 = "CREATE TABLE tbl_mast_sysconfig (config_id integer NOT NULL,config_type integer NOT NULL,config_key integer NOT NULL,config_value character varying(200) NOT NULL, uid uuid, active boolean DEFAULT true, CONSTRAINT pk_configuration PRIMARY KEY (config_id), CONSTRAINT uq_configuration UNIQUE (config_type, config_key))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_sysconfig OWNER TO postgres;";

            return str1 + str2;
        }

        /// <summary>
        /// Returns a drop-then-create script for the alarm icon table. Its unique ai_key is the
        /// column that UpdateAlarmIcon matches when it replaces image bytes.
        /// </summary>
        private string CreateAlarmIcons()
        {
            string str1 = "DROP TABLE IF EXISTS tbl_mast_alarmicons;";
            string str2 = "CREATE TABLE tbl_mast_alarmicons (ai_id integer NOT NULL, ai_key character varying(10) NOT NULL, ai_data bytea NOT NULL, uid uuid, active boolean DEFAULT true, CONSTRAINT pk_alarmicons PRIMARY KEY (ai_id),  CONSTRAINT uq_iconkey UNIQUE (ai_key))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_alarmicons OWNER TO postgres;";

            return str1 + str2;
        }

        /// <summary>
        /// Returns a drop-then-create script for alarm levels. The foreign key on al_color points
        /// to tbl_mast_alarmcolors, so that table must already exist when the script runs, or the
        /// CREATE fails.
        /// </summary>
        private string CreateAlarmLevels()
        {
            string str1 = "DROP TABLE IF EXISTS tbl_mast_alarmlevels;";
            string str2 = "CREATE TABLE tbl_mast_alarmlevels (al_id integer NOT NULL, al_name character varying(20) NOT NULL, al_color integer NOT NULL, uid uuid, active boolean DEFAULT true, CONSTRAINT pk_alarmlevels PRIMARY KEY (al_id), CONSTRAINT fk_alarmcolor FOREIGN KEY (al_color) REFERENCES tbl_mast_alarmcolors (al_id) MATCH SIMPLE ON UPDATE NO ACTION ON DELETE NO ACTION, CONSTRAINT uq_levelname UNIQUE (al_name))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_alarmlevels OWNER TO postgres;";

            return str1 + str2;
        }

        /// <summary>
        /// Returns a script that drops and then recreates the user-owned sensors table together
        /// with its sequence. The sequence is created before the table because the owned_id default
        /// calls nextval on it. Rows are deleted in cascade when the referenced user in
        /// tbl_mast_usermaster is deleted.
        /// </summary>
        private string CreateUserOwnedSensors()
        {
            string str1 = "DROP TABLE IF EXISTS tbl_mast_userowned_sensors;DROP SEQUENCE IF EXISTS seq_userownedsensors;";
            string str2 = "CREATE SEQUENCE seq_userownedsensors  INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE seq_userownedsensors OWNER TO postgres;CREATE TABLE tbl_mast_userowned_sensors(  owned_id integer NOT NULL DEFAULT nextval('seq_userownedsensors'::regclass),  user_id integer NOT NULL,  basic_sensors character varying(500) NOT NULL,  ext_sensors character varying(500) NOT NULL,  CONSTRAINT pk_userowned PRIMARY KEY (owned_id),  CONSTRAINT fk_user FOREIGN KEY (user_id)      REFERENCES tbl_mast_usermaster (user_id) MATCH SIMPLE      ON UPDATE NO ACTION ON DELETE CASCADE)WITH (OIDS=FALSE);ALTER TABLE tbl_mast_userowned_sensors OWNER TO postgres;";

            return str1 + str2;
        }

        /// <summary>
        /// Builds ten UPDATE statements that set config_value to '0'. One targets the main graph's
        /// US crest-factor axis flag, and three each target the axis, events and alarms flags of
        /// overlays one, two and three. Rows that do not exist are left alone, because an UPDATE
        /// that matches nothing creates nothing.
        /// </summary>
        private string System_Setting_Change_2009Aug12()
        {
            try
            {
                string str = string.Empty;
                // Each statement ends with a semicolon, so the concatenated string runs as one
                // multi-statement batch.
                return str
                    //graph 1
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph.GetHashCode(), SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSCrestFacAxis.GetHashCode())
                    //overlay 1
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis.GetHashCode())
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents.GetHashCode())
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms.GetHashCode())
                    //overlay 2
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis.GetHashCode())
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents.GetHashCode())
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms.GetHashCode())
                    //overlay 3
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis.GetHashCode())
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents.GetHashCode())
                    + string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};",
                    0, SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree.GetHashCode(), SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms.GetHashCode());
                    
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "System_Setting_Change_2009Aug12()");
            }
        }

        /// <summary>
        /// Renames two window-function codes, both in the stored default setting and in
        /// tbl_mast_funwindows. Every UPDATE filters on the old value, so running the script a
        /// second time matches no rows and changes nothing.
        /// </summary>
        private string System_Setting_Change_2017Dec26()
        {
            try
            {
                // The sysconfig updates change only a row whose current value is the old code. A
                // user who picked a different window keeps that choice.
                return string.Empty + string.Format("update tbl_mast_sysconfig set config_value='BLACKMAN-HARRIS' where config_type={0} and config_key={1} and config_value='BLACKMAN';",
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(), SysConfigBusinessLogic.DefaultSettings.WindowFuntionType.GetHashCode()) +

                            string.Format("update tbl_mast_sysconfig set config_value='FLAT_TOP' where config_type={0} and config_key={1} and config_value='RAISED_SIN';",
                    SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(), SysConfigBusinessLogic.DefaultSettings.WindowFuntionType.GetHashCode()) +

                            "update tbl_mast_funwindows set win_code='BLACKMAN-HARRIS', win_name='BLACKMAN-HARRIS' where win_code='BLACKMAN';" +

                            "update tbl_mast_funwindows set win_code='FLAT_TOP', win_name='FLAT_TOP' where win_code='RAISED_SIN';";
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "System_Setting_Change_2009Aug12()");
            }
        }
        /// <summary>
        /// Returns an INSERT for the database-version default setting only when no row with that
        /// type and key exists. Otherwise it returns an empty string, and VersionUpdate then
        /// executes nothing for this step.
        /// </summary>
        private string Insert_SystemSetting_LatestVersion_2009Oct06()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                // The {0} and {1} placeholders receive the numeric values that GetHashCode returns
                // for the setting-type and setting-key enum members.
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.DatabaseVersion.GetHashCode());

                // A single row is enough to show that the setting is already present; the row's
                // content is never read.
                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                // Closes the reader before returning so the connection is free for the script that
                // follows. The finally block covers the path where an exception is thrown.
                reader.Close();

                // flag stays true only when Read found no row.
                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    // Uses the fixed config_id 115 and the value '0'. The formatted result looks
                    // like values(115,<type>,<key>,'0',True), where the bool true is written as
                    // the SQL literal True.
                    str = string.Format(str, 115, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.DatabaseVersion.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                // Releases the reader when an exception escapes before the explicit Close.
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Same check-then-insert pattern as the version setting, here for the temperature unit
        /// with config_id 116 and value '0'. An empty string means the row already exists.
        /// </summary>
        private string Insert_SystemSetting_TempUnit_2009Oct12()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.TemperatureUnit.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 116, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.TemperatureUnit.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns the create script for the user-owned sensors table only if information_schema
        /// shows no table of that name in the current session schema. Otherwise it returns an empty
        /// string.
        /// </summary>
        private string Add_User_Owned_Sensors_2009Nov09()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                // The table lookup is limited to DAShared.SessionSchema, so a table with the same
                // name in another schema does not count as present.
                string str = "Select table_name from information_schema.tables where table_name='tbl_mast_userowned_sensors' and table_schema='" + DAShared.SessionSchema + "';";
                reader = ExecuteReader(str);

                if (reader.Read())
                    flag = false;
                reader.Close();

                str = string.Empty;

                // CreateUserOwnedSensors also drops the table and sequence first. This branch is
                // reached only when the table is absent, so the drop has nothing to remove.
                if (flag)
                    str = CreateUserOwnedSensors();

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Add_User_Owned_Sensors_2009Nov09()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the time-domain point count, using config_id 117. Unlike its
        /// sibling helpers, it is public.
        /// </summary>
        public string Insert_SystemSetting_TDPoints_2009Nov30()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    // The default value is 10000, stored as the text '10000' because config_value
                    // is a character column.
                    str = string.Format(str, 117, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints.GetHashCode(), 10000, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the allowed trial launch count, using config_id 118 and an initial
        /// value of '0'.
        /// </summary>
        public string Insert_SystemSetting_Allowed_TrialLaunches_2010Jav20()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.TrialLaunches.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 118, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.TrialLaunches.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LatestVersion_2009Oct06()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the demo-data initial date, using config_id 119.
        /// </summary>
        public string Insert_SystemSetting_InitDate_DemoData_2010Jan21()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    // Inserts an empty config_value ('') because "" is passed as the value
                    // argument.
                    str = string.Format(str, 119, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.DemoDataInitDate.GetHashCode(), "", true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_InitDate_DemoData_2010Jan21()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the velocity unit, using config_id 120 and value '0'.
        /// </summary>
        private string Insert_SystemSetting_VelocityUnit_2010Mar22()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.VelocityUnit.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 120, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.VelocityUnit.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_VelocityUnit_2010Mar22()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the grease unit, using config_id 402 and value '0'.
        /// </summary>
        private string Insert_SystemSetting_GreaseUnit_2016June02()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.GreaseUnit.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    // Each setting has its own fixed config_id. Because config_id is the primary
                    // key, two helpers that shared an id would fail on the second insert.
                    str = string.Format(str, 402, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.GreaseUnit.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_GreaseUnit_2016June02()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the grease amount per half stroke, using config_id 403 and value
        /// '0'.
        /// </summary>
        private string Insert_SystemSetting_AmountGreaseHalfStroke_2016June02()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.AmountGreaseHalfStroke.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 403, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.AmountGreaseHalfStroke.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_AmountGreaseHalfStroke_2016June02()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
        /// <summary>
        /// Check-then-insert for the frequency unit, using config_id 545 and value '0'.
        /// </summary>
        private string Insert_SystemSetting_FrequencyUnits_2017November14()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.FrequencyUnit.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 545, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.FrequencyUnit.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_FrequencyUnits_2017November14()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
        /// <summary>
        /// Check-then-insert for the LUB expert mode flag, using config_id 544 and value '0'.
        /// </summary>
        private string Insert_SystemSetting_LUBExpertMode_2016December08()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.LUBExpertMode.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 544, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.LUBExpertMode.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_LUBExpertMode_2016December08()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Check-then-insert for the acceleration unit, using config_id 401 and value '0'.
        /// VersionUpdate appends its result to the graph-settings reset script for the same upgrade
        /// step.
        /// </summary>
        private string Insert_SystemSetting_AccelerationUnit_2012July09()
        {
            IDataReader reader = null;
            try
            {
                bool flag = true;
                string str = string.Empty;
                str = "select config_id from tbl_mast_sysconfig where config_type={0} and config_key={1};";
                str = string.Format(str, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                    SysConfigBusinessLogic.DefaultSettings.AccelerationUnit.GetHashCode());

                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = false;
                reader.Close();

                if (flag)
                {
                    str = "insert into tbl_mast_sysconfig (config_id,config_type,config_key,config_value,active) values({0},{1},{2},'{3}',{4});";
                    str = string.Format(str, 401, SysConfigBusinessLogic.SysConfigTypes.Default_Settings.GetHashCode(),
                        SysConfigBusinessLogic.DefaultSettings.AccelerationUnit.GetHashCode(), 0, true);
                }
                else
                    str = string.Empty;

                return str;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "Insert_SystemSetting_AccelerationUnit_2012July09()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Rebuilds the graph settings. It deletes every row whose config_type is 2, 3, 4 or 5,
        /// then reinserts the defaults from the embedded SystemConfig XML resource. Only entries
        /// whose type equals one of the four static-trending types are reinserted.
        /// </summary>
        private string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            try
            {
                string str1 = string.Empty;
                // The delete comes first in the script, so the inserts that follow cannot collide
                // with the old rows on the primary key or on the (config_type, config_key) unique
                // constraint.
                string str2 = str1
                    + string.Format("delete from tbl_mast_sysconfig where config_type=2 or config_type=3 or config_type=4 or config_type=5;");
                List<SysConfig> list = new List<SysConfig>();
                Stream stream = null;
                // The serializer is built for List<SysConfig>, so the resource must hold an XML
                // array of SysConfig elements.
                XmlSerializer xmlSerializer = new XmlSerializer(list.GetType());
                stream = new MemoryStream(Resources.SystemConfig);

                list = (List<SysConfig>)xmlSerializer.Deserialize(stream);
                for (int index = 0; index < list.Count; ++index)
                {
                    int? sysConfigTypeId = list[index].SysConfigTypeID;
                    int hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph.GetHashCode();
                    // With the non-short-circuit &, the test is true only when the type id is
                    // present and equal. An entry with a null type id therefore fails all four
                    // tests and reaches continue. An entry whose type matches any one of the four
                    // falls through to the INSERT.
                    if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                    {
                        sysConfigTypeId = list[index].SysConfigTypeID;
                        hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne.GetHashCode();
                        if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                        {
                            sysConfigTypeId = list[index].SysConfigTypeID;
                            hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode();
                            if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                            {
                                sysConfigTypeId = list[index].SysConfigTypeID;
                                hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree.GetHashCode();
                                if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                                    continue;
                            }
                        }
                    }
                    // Inserts config_id, type, key and value exactly as read from the resource;
                    // the active column is left to its DEFAULT true.
                    str2 += string.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');",
                    list[index].SysConfigID, list[index].SysConfigTypeID, list[index].SysConfigSettingID, list[index].ConfigValue);
                }
                return str2;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "System_Setting_Change_2009Aug12()");
            }
        }
        /// <summary>
        /// Performs the same delete-and-reinsert from the SystemConfig resource as the 2012
        /// graph-settings step. It is reached through its own VersionUpdate case.
        /// </summary>
        private string Modify_Graph_Settings_For_LubeSense_2016July07()
        {
            try
            {
                string str1 = string.Empty;
                string str2 = str1
                    + string.Format("delete from tbl_mast_sysconfig where config_type=2 or config_type=3 or config_type=4 or config_type=5;");
                List<SysConfig> list = new List<SysConfig>();
                Stream stream = null;
                XmlSerializer xmlSerializer = new XmlSerializer(list.GetType());
                stream = new MemoryStream(Resources.SystemConfig);

                list = (List<SysConfig>)xmlSerializer.Deserialize(stream);
                for (int index = 0; index < list.Count; ++index)
                {
                    int? sysConfigTypeId = list[index].SysConfigTypeID;
                    int hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_MainGraph.GetHashCode();
                    if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                    {
                        sysConfigTypeId = list[index].SysConfigTypeID;
                        hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne.GetHashCode();
                        if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                        {
                            sysConfigTypeId = list[index].SysConfigTypeID;
                            hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo.GetHashCode();
                            if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                            {
                                sysConfigTypeId = list[index].SysConfigTypeID;
                                hashCode = SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree.GetHashCode();
                                if (!(sysConfigTypeId.GetValueOrDefault() == hashCode & sysConfigTypeId.HasValue))
                                    continue;
                            }
                        }
                    }
                    str2 += string.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');",
                    list[index].SysConfigID, list[index].SysConfigTypeID, list[index].SysConfigSettingID, list[index].ConfigValue);
                }
                return str2;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "System_Setting_Change_2009Aug12()");
            }
        }

        /// <summary>
        /// Returns true whenever DAShared accepts the name; any failure is rethrown as
        /// GARRALIAException.
        /// </summary>
        public bool SetSessionSchema(string SchemaName)
        {
            try
            {
                DAShared.SetSessionSchema(SchemaName);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "SetSessionSchema(string SchemaName)");
            }
        }

        /// <summary>
        /// Drops the named schema with CASCADE, so every table, sequence and other object inside it
        /// is removed as well. It returns true when no exception occurs, including when the schema
        /// did not exist.
        /// </summary>
        public bool DropSchemaCascade(string SchemaName)
        {
            IDataReader reader = null;
            try
            {
                // The name is wrapped in double quotes after quote doubling, so a name such as
                // my"schema becomes "my""schema" and keeps its exact case.
                string str = "DROP SCHEMA IF EXISTS \"" + EscapeIdentifier(SchemaName) + "\" cascade;";
                this.ExecuteSQL(str);
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "DropSchemaCascade(string SchemaName)");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns true when information_schema lists tbl_mast_sysconfig in the given schema. This
        /// is how callers tell whether a schema already holds the configuration tables.
        /// </summary>
        public bool IsConfigurationObjectExists(string SchemaName)
        {
            IDataReader reader = null;
            try
            {
                bool flag = false;
                // The schema name is matched as a literal with its single quotes doubled, so the
                // comparison is exact and case-sensitive.
                string str = "Select table_name from information_schema.tables where table_name='tbl_mast_sysconfig' and table_schema='" + EscapeLiteral(SchemaName) + "';";
                reader = ExecuteReader(str);
                if (reader.Read())
                    flag = true;
                return flag;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsConfigurationObjectExists(string SchemaName)");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Runs the same check against the schema currently stored in DAShared.SessionSchema.
        /// </summary>
        public bool IsConfigurationObjectExists()
        {
            try
            {
                return IsConfigurationObjectExists(DAShared.SessionSchema);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsConfigurationExists()");
            }
        }

        /// <summary>
        /// Lists the schemas that are not in IgnoreList, each with a display text, sorted by that
        /// text.
        /// </summary>
        public List<Schema> SchemaList(List<string> IgnoreList)
        {
            IDataReader reader = null;
            try
            {
                List<Schema> schemaList = new List<Schema>();
                // IgnoreList entries are joined verbatim into NOT IN (...), so each entry must
                // already be a quoted SQL literal such as 'public'. The list needs at least one
                // entry, because not in () is a syntax error.
                string str1 = "Select schema_name from information_schema.schemata where schema_name not in (" + string.Join(",", IgnoreList.ToArray()) + ");";
                reader = ExecuteReader(str1);
                while (reader.Read())
                {
                    Schema schema = new Schema();
                    schema.SchemaCode = reader["schema_name"].ToString();
                    // The display text drops everything up to and including the first underscore.
                    // For example, site_North_A is shown as North_A, and a name without an
                    // underscore is shown unchanged.
                    if (reader["schema_name"].ToString().IndexOf("_") >= 0)
                        schema.SchemaText = reader["schema_name"].ToString().Substring(reader["schema_name"].ToString().IndexOf("_") + 1);
                    else
                        schema.SchemaText = reader["schema_name"].ToString();
                    schemaList.Add(schema);
                }
                reader.Close();
                // Sorts with the culture-sensitive string CompareTo on SchemaText, not on
                // SchemaCode.
                schemaList.Sort((Comparison<Schema>)((x, y) => x.SchemaText.CompareTo(y.SchemaText)));

                return schemaList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "SchemaList(List<string> IgnoreList)");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Applies one upgrade step. The matching generator returns a script, which runs through
        /// AttachAndExecuteSQL only when it is non-empty. The method returns true if something was
        /// executed. A version with no case, or a step whose rows already exist, returns false.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                bool flag = false;
                string sql = string.Empty;
                // Some cases concatenate two generators. Each part is empty when its rows already
                // exist, so the combined script holds only the statements that are still needed.
                switch (CurrentVersion)
                {
                    case BLShared.UASVersions.System_Setting_Change_2009Aug12:
                        sql = System_Setting_Change_2009Aug12();
                        break;
                    case BLShared.UASVersions.Insert_SystemSetting_LatestVersion_2009Oct06:
                        sql = Insert_SystemSetting_LatestVersion_2009Oct06();
                        break;
                    case BLShared.UASVersions.Insert_SystemSetting_TempUnit_2009Oct12:
                        sql = this.Insert_SystemSetting_TempUnit_2009Oct12();
                        break;
                    // This case writes through UpdateAlarmIcon directly and leaves sql empty. Its
                    // return value therefore comes only from the icon updates.
                    case BLShared.UASVersions.UpdateAlarmIcon_2009Nov06:
                        flag = this.UpdateAlarmIcon_2009Nov06();
                        break;
                    case BLShared.UASVersions.Add_User_Owned_Sensors_2009Nov09:
                        sql = Add_User_Owned_Sensors_2009Nov09();
                        break;
                    case BLShared.UASVersions.Insert_SystemSetting_TDPoints_2009Nov30:
                        sql = this.Insert_SystemSetting_TDPoints_2009Nov30();
                        break;
                    case BLShared.UASVersions.Insert_SystemSetting_Allowed_TrialLaunches_2010Jan20:
                        sql = this.Insert_SystemSetting_Allowed_TrialLaunches_2010Jav20();
                        break;
                    case BLShared.UASVersions.Insert_SystemSetting_InitDate_DemoData_2010Jan21:
                        sql = this.Insert_SystemSetting_InitDate_DemoData_2010Jan21();
                        break;
                    case BLShared.UASVersions.Insert_SystemSetting_AccelerationUnit_2010Mar22:
                        sql = this.Insert_SystemSetting_VelocityUnit_2010Mar22();
                        break;
                    // The graph-settings rebuild always produces text because of its leading
                    // DELETE, so this case always executes and returns true.
                    case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        sql = Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
                            + this.Insert_SystemSetting_AccelerationUnit_2012July09();
                        break;
                    case BLShared.UASVersions.Add_LubeCheckerPro_Management_2016May24:
                        sql = this.Insert_SystemSetting_GreaseUnit_2016June02()
                            + this.Insert_SystemSetting_AmountGreaseHalfStroke_2016June02();
                        break;
                    case BLShared.UASVersions.Modify_Graph_Settings_For_LubeSense_2016July07:
                        sql = this.Modify_Graph_Settings_For_LubeSense_2016July07();
                        break;
                    case BLShared.UASVersions.Add_LUBExpert_Mode_SystemSetting_2016December08:
                        sql = this.Insert_SystemSetting_LUBExpertMode_2016December08();
                        break;
                    case BLShared.UASVersions.Add_Frequency_Units_2017November14:
                        sql = this.Insert_SystemSetting_FrequencyUnits_2017November14();
                        break;
                    case BLShared.UASVersions.UpdateWindowingSettings_2017December26:
                        sql = System_Setting_Change_2017Dec26();
                        break;
                }
                // An empty script means that nothing needed changing, and flag keeps whatever
                // value it already had.
                if (sql != string.Empty)
                {
                    this.AttachAndExecuteSQL(sql);
                    flag = true;
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Drops and recreates the four tables in one batch. Existing settings, icons, alarm levels
        /// and user-owned sensors are discarded. The alarm colour and user master tables must
        /// already exist for the foreign keys to be created.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                // Order matters within the batch: each piece drops its own table before creating
                // it, and the sequence must exist before the sensors table refers to it.
                this._sSQL = this.CreateSysConfig() + this.CreateAlarmIcons() + this.CreateAlarmLevels() + this.CreateUserOwnedSensors();
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            { 
                throw ex;
            }
        }

        /// <summary>
        /// Inserts every entry as a new row. For example, SysConfig(7, 1, 3, "a'b") produces values
        /// (7,1,3,'a''b'). An existing config_id or (type, key) pair makes the batch fail on the
        /// table constraints.
        /// </summary>
        public bool SaveSystemSettings(List<SysConfig> SysConfigList)
        {
            this._sSQL = string.Empty;
            // The statements are accumulated into one string and executed in a single ExecuteSQL
            // call.
            for (int index = 0; index < SysConfigList.Count; ++index)
                this._sSQL += string.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');", SysConfigList[index].SysConfigID, SysConfigList[index].SysConfigTypeID, SysConfigList[index].SysConfigSettingID, EscapeLiteral(SysConfigList[index].ConfigValue));
            try
            {
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts only the entries whose type matches sysconfigType and skips the rest. Paired
        /// with DeleteSystemSettings for the same type, it replaces one group of settings without
        /// touching the others.
        /// </summary>
        public bool SaveSystemSettings(List<SysConfig> SysConfigList, SysConfigBusinessLogic.SysConfigTypes sysconfigType)
        {
            this._sSQL = string.Empty;
            for (int index = 0; index < SysConfigList.Count; ++index)
            {
                // Every entry must have a SysConfigTypeID, because .Value on a null one throws
                // InvalidOperationException before the try block is reached.
                if (SysConfigList[index].SysConfigTypeID.Value == sysconfigType.GetHashCode())
                    this._sSQL += string.Format("insert into tbl_mast_sysconfig (config_id, config_type, config_key, config_value) values ({0},{1},{2},'{3}');", SysConfigList[index].SysConfigID, SysConfigList[index].SysConfigTypeID, SysConfigList[index].SysConfigSettingID, EscapeLiteral(SysConfigList[index].ConfigValue));
            }
            try
            {
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes all rows of one setting type. Run it before inserting a full replacement set,
        /// because otherwise the primary key and the unique (type, key) pair reject the new rows.
        /// </summary>
        public bool DeleteSystemSettings(SysConfigBusinessLogic.SysConfigTypes sysConfigType)
        {
            this._sSQL = string.Empty;
            this._sSQL += string.Format("delete from tbl_mast_sysconfig where config_type={0};", sysConfigType.GetHashCode());
            try
            {
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates config_value for each entry, matched by type and key; config_id is never
        /// changed. An entry with no matching row is skipped silently, because the UPDATE affects
        /// zero rows and inserts nothing.
        /// </summary>
        public bool UpdateSystemSettings(List<SysConfig> SysConfigList)
        {
            this._sSQL = string.Empty;
            // Only the value is quote-escaped. The type and key are nullable ints, and
            // string.Format writes them as plain numbers.
            for (int index = 0; index < SysConfigList.Count; ++index)
                this._sSQL += string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};", EscapeLiteral(SysConfigList[index].ConfigValue), SysConfigList[index].SysConfigTypeID, SysConfigList[index].SysConfigSettingID);
            try
            {
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Single-row form of UpdateSystemSettings, executed through ExecuteSQL on the class's
        /// usual connection path.
        /// </summary>
        public bool UpdateSystemSetting(SysConfig CurrentConfig)
        {
            this._sSQL = string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};", EscapeLiteral(CurrentConfig.ConfigValue), CurrentConfig.SysConfigTypeID, CurrentConfig.SysConfigSettingID);
            try
            {
                this.ExecuteSQL(this._sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same update inside the caller's transaction. It neither opens nor closes the
        /// connection, so the caller must already have an open connection that Trans belongs to.
        /// The change becomes permanent only when the caller commits.
        /// </summary>
        public bool UpdateSystemSetting(SysConfig CurrentConfig, IDbTransaction Trans)
        {
            this._sSQL = string.Format("update tbl_mast_sysconfig set config_value='{0}' where config_type={1} and config_key={2};", EscapeLiteral(CurrentConfig.ConfigValue), CurrentConfig.SysConfigTypeID, CurrentConfig.SysConfigSettingID);
            // The command is bound to the connection that _Database hands out, which has to be the
            // one the transaction was started on.
            IDbCommand command = this._Database.GetCommand();
            command.CommandText = this._sSQL;
            command.Connection = this._Database.GetConnection();
            command.Transaction = Trans;
            try
            { 
                command.ExecuteNonQuery();
                Log.Instance.LogMsg("updated system settings for DB " + this._Database.DbType.ToString(), Log.Level.Verbose);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the setting for one type and key, or null when no row matches. The returned
        /// object carries the config_id from the row and the type and key that were passed in.
        /// </summary>
        public SysConfig GetSystemSetting(int ConfigTypeID, int ConfigSettingTypeID)
        {
            IDataReader reader = (IDataReader)null;
            SysConfig sysConfig = (SysConfig)null;
            this._sSQL = string.Format("select config_id, config_value from tbl_mast_sysconfig where config_type={0} and config_key={1};", ConfigTypeID, 
                ConfigSettingTypeID);
            try
            {
                reader = this.ExecuteReader(this._sSQL);
                // Values are read as text and converted, so a config_id column of any numeric type
                // converts the same way.
                if (reader.Read())
                    sysConfig = new SysConfig(Convert.ToInt32(reader["config_id"].ToString()), ConfigTypeID, ConfigSettingTypeID, reader["config_value"].ToString());
                reader.Close();
                return sysConfig;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IDataReader dataReader = reader;
                if (dataReader != null)
                    dataReader.Close();
            }
        }

        /// <summary>
        /// Returns every row of one setting type in a new list. The read runs only after
        /// MainForm.WaitMutex returns true; otherwise the list comes back empty.
        /// </summary>
        public List<SysConfig> GetSystemSettings(int ConfigTypeID)
        {   
            IDataReader reader = (IDataReader)null;
            List<SysConfig> sysConfigList = new List<SysConfig>();
            this._sSQL = string.Format("select config_id, config_key, config_value from tbl_mast_sysconfig where config_type={0};", ConfigTypeID);
            try
            {
                // The query and the loop sit inside the mutex, so concurrent callers read these
                // settings one at a time.
                if (MainForm.WaitMutex())
                {
                    reader = this.ExecuteReader(this._sSQL, true);
                    while (reader.Read())
                    {
                        SysConfig sysConfig = new SysConfig(Convert.ToInt32(reader["config_id"].ToString()), ConfigTypeID, Convert.ToInt32(reader["config_key"].ToString()), reader["config_value"].ToString());
                        sysConfigList.Add(sysConfig);
                    }
                }
                return sysConfigList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IDataReader dataReader = reader;
                if (dataReader != null)
                    dataReader.Close();
                // ReleaseMutex is called in finally, so it also runs when the reader throws and
                // when WaitMutex returned false.
                MainForm.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns all rows of the settings table, each with its id, type, key and value converted
        /// from text.
        /// </summary>
        public List<SysConfig> GetAllSystemSettings()
        {   
            IDataReader dataReader = (IDataReader)null;
            List<SysConfig> sysConfigList = new List<SysConfig>();
            this._sSQL = "select config_id, config_type, config_key, config_value from tbl_mast_sysconfig;";
            try
            {
                dataReader = this.ExecuteReader(this._sSQL);
                while (dataReader.Read())
                {
                    SysConfig sysConfig = new SysConfig(Convert.ToInt32(dataReader["config_id"].ToString()), Convert.ToInt32(dataReader["config_type"].ToString()), Convert.ToInt32(dataReader["config_key"].ToString()), dataReader["config_value"].ToString());
                    sysConfigList.Add(sysConfig);
                }
                dataReader.Close();
                return sysConfigList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IDataReader dataReader1 = dataReader;
                if (dataReader1 != null)
                    dataReader1.Close();
            }
        }

        /// <summary>
        /// Replaces the image bytes of the icon row whose ai_key matches. It uses command
        /// parameters, so binary data goes to the bytea column without being converted to text. A
        /// key with no row updates nothing and still returns true.
        /// </summary>
        private bool UpdateAlarmIcon(string IconKey, byte[] ImageData)
        {
            IDbCommand cmd = this._Database.GetCommand();
            // FormatParameterName produces both the placeholder in the SQL and the parameter
            // names, so the two always match for the active provider.
            string sql = "update tbl_mast_alarmicons set ai_data=" + this._Database.FormatParameterName("ai_data") + " where ai_key=" + this._Database.FormatParameterName("ai_key") + ";";
            cmd.CommandText = sql;
            cmd.Connection = this._Database.GetConnection();
            this._Database.OpenConnection();
            // Enlists the command in _Database.CurrentTransaction, so the update commits or rolls
            // back with whatever transaction is active on that object.
            cmd.Transaction = this._Database.CurrentTransaction;
            try
            {
                IDataParameter parameter1 = this._Database.GetParameter();
                parameter1.ParameterName = this._Database.FormatParameterName("ai_key");
                parameter1.Value = (object)IconKey;
                IDataParameter parameter2 = this._Database.GetParameter();
                parameter2.ParameterName = this._Database.FormatParameterName("ai_data");
                parameter2.Value = (object)ImageData;
                cmd.Parameters.Add((object)parameter1);
                cmd.Parameters.Add((object)parameter2);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a generic Exception with the original exception as
                // its inner exception. The connection is closed in finally either way.
                throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
            }
            finally
            {
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Replaces the four icons keyed Green, Blue, Orange and Red with images from the embedded
        /// resources. The updates run in that order, and the first failure stops the rest.
        /// </summary>
        private bool UpdateAlarmIcon_2009Nov06()
        {
            try
            {
                this.UpdateAlarmIcon("Green", Resources.Alarm_Normal);
                this.UpdateAlarmIcon("Blue", Resources.Alarm_Alert);
                this.UpdateAlarmIcon("Orange", Resources.Alarm_Warning);
                this.UpdateAlarmIcon("Red", Resources.Alarm_Danger);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a new icon row, passing the id, key and image bytes as parameters. A duplicate
        /// IconID or IconKey breaks the primary key or the uq_iconkey constraint and comes back as
        /// the wrapped exception.
        /// </summary>
        public bool SaveAlarmIcon(int IconID, string IconKey, byte[] ImageData)
        {
            IDbCommand cmd = this._Database.GetCommand();
            cmd.CommandText = "Insert into tbl_mast_alarmicons (ai_id, ai_key, ai_data) values (" + this._Database.FormatParameterName("ai_id") + "," + this._Database.FormatParameterName("ai_key") + "," + this._Database.FormatParameterName("ai_data") + ")";
            cmd.Connection = this._Database.GetConnection();
            this._Database.OpenConnection();

            try
            {
                IDataParameter parameter1 = this._Database.GetParameter();
                parameter1.ParameterName = this._Database.FormatParameterName("ai_id");
                parameter1.Value = (object)IconID;
                IDataParameter parameter2 = this._Database.GetParameter();
                parameter2.ParameterName = this._Database.FormatParameterName("ai_key");
                parameter2.Value = (object)IconKey;
                IDataParameter parameter3 = this._Database.GetParameter();
                parameter3.ParameterName = this._Database.FormatParameterName("ai_data");
                parameter3.Value = (object)ImageData;

                cmd.Parameters.Add((object)parameter1);
                cmd.Parameters.Add((object)parameter2);
                cmd.Parameters.Add((object)parameter3);

                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
            }
            finally
            {
                this._Database.CloseConnection();
            }
        }

        /// <summary>
        /// Adds an alarm level linked to the colour whose al_color text equals ColorKey. It returns
        /// false without inserting when no such colour exists, and true after the insert.
        /// </summary>
        public bool SaveAlarmLevel(string ColorKey, int LevelID, string LevelName)
        {
            IDataReader reader = (IDataReader)null;
            int? nullable = new int?();
            bool flag = false;
            // Resolves the colour key to its numeric al_id first, because tbl_mast_alarmlevels
            // stores the colour as a foreign key number.
            this._sSQL = string.Format("select al_id from tbl_mast_alarmcolors where al_color='{0}';", EscapeLiteral(ColorKey));
            try
            {
                reader = this.ExecuteReader(this._sSQL);
                if (reader.Read())
                    nullable = new int?(Convert.ToInt32(reader["al_id"].ToString()));
                reader.Close();
                // Only the first matching colour row is used; when there is none, nothing is
                // inserted and false is returned.
                if (nullable.HasValue)
                {
                    // Boxing a nullable that holds a value yields the plain int, so
                    // Convert.ToInt32 gets the colour id. For example, colour id 3 with LevelID 10
                    // and name High gives values(10,'High',3).
                    this._sSQL = string.Format("insert into tbl_mast_alarmlevels (al_id, al_name, al_color) values({0},'{1}',{2});", (object)LevelID, (object)EscapeLiteral(LevelName), (object)Convert.ToInt32((object)nullable));
                    this.ExecuteSQL(this._sSQL);
                    flag = true;
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IDataReader dataReader = reader;
                if (dataReader != null)
                    dataReader.Close();
            }
        }

        /// <summary>
        /// Reports whether more than one distinct client address is connected to the server. For
        /// example, two distinct addresses give true, while one address, or no row at all, gives
        /// false.
        /// </summary>
        public bool IsDBAlreadyUsed(string ipAddress)
        {   
            IDataReader reader = (IDataReader)null;
            try
            {
                // count(distinct ...) ignores null client_addr values, so connections without a
                // client address are not counted. PostgreSQL names the result column count, which
                // is the name read below.
                string sql = "select count(distinct client_addr) from pg_stat_activity;";
                int? nullable = new int?();
                reader = this.ExecuteReader(sql);
                if (reader.Read())
                    nullable = new int?(Convert.ToInt32(reader["count"].ToString()));
                int? nullable2 = nullable;
                int num = 1;
                // The non-short-circuit & form returns true only when a count was read and it is
                // above 1.
                if (nullable2.GetValueOrDefault() > num & nullable2.HasValue)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsDBAlreadyUsed(string ipAddress)");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        public bool IsDBAlreadyUsedByIP(string ipAddress)
        {   
            IDataReader reader = (IDataReader)null;
            try
            {
                if (ipAddress == "localhost")
                    ipAddress = "127.0.0.1";

                string sql = "select count(distinct client_addr) from pg_stat_activity;";
                int? nullable = new int?();
                reader = this.ExecuteReader(sql);
                if (reader.Read())
                    nullable = new int?(Convert.ToInt32(reader["count"].ToString()));
                int? nullable2 = nullable;
                int num = 1;
                if (nullable2.GetValueOrDefault() > num & nullable2.HasValue)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "IsDBAlreadyUsed(string ipAddress)");
            }
            finally
            {
                IDataReader dataReader = reader;
                if (dataReader != null)
                    dataReader.Close();
            }
        }

        /// <summary>
        /// Returns a host name for each distinct connected client address. It skips empty addresses
        /// and any address that contains ::.
        /// </summary>
        public List<string> GetMachinesNameConnectedToDb()
        {   
            List<string> stringList = new List<string>();
            IDataReader reader = (IDataReader)null;
            try
            {
                string sql = "select distinct client_addr from pg_stat_activity;";
                reader = this.ExecuteReader(sql);
                while (reader.Read())
                {
                    string str = "";
                    string hostAddress = reader["client_addr"].ToString();
                    // A null client_addr reads back as an empty string through DBNull.ToString, so
                    // those connections are skipped here along with ::-style addresses.
                    if (hostAddress != string.Empty && !hostAddress.Contains("::"))
                    {
                        // The loopback address is replaced with the server host from the stored
                        // connection settings, and every other address is resolved by reverse DNS.
                        // A lookup failure ends the whole call with a GARRALIAException.
                        if (hostAddress == "127.0.0.1")
                            str = DAShared.GetDBConnection().ServerHost;
                        else
                            str = System.Net.Dns.GetHostByAddress(hostAddress).HostName;

                        stringList.Add(str);
                    }
                }
                return stringList;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "GetMachinesNameConnectedToDb()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns the server's version as the integer server_version_num, or 0 when the query
        /// yields no row.
        /// </summary>
        public int GetServerVersion()
        {
            IDataReader reader = (IDataReader)null;
            int num = 0;
            try
            {
                // current_setting returns text, so the first column is converted with
                // Convert.ToInt32.
                reader = this.ExecuteReader("SELECT current_setting('server_version_num');");
                if (reader.Read())
                    num = Convert.ToInt32(reader[0].ToString());
                return num;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Returns true for any server whose server_version_num is at or below 80409. For example,
        /// a server reporting 90605 returns false.
        /// </summary>
        public bool MustUpgradeDatabase()
        {
            try
            {
                return GetServerVersion() <= 80409;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SysConfigDataAccess", "MustUpgradeDatabase()");
            }
        }
    }
}
