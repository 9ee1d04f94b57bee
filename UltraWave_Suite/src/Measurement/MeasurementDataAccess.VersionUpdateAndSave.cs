/*
 * Schema-upgrade steps and measurement persistence for the measurement tables. Each upgrade helper
 * queries information_schema.columns for the current session schema. It appends ALTER or UPDATE
 * statements only where a column is missing or still has its old name, and returns the script so
 * VersionUpdate can run it in one AttachAndExecuteSQL call; the wavefile steps instead run through
 * a BackgroundProcess dialog. GetTableName and GetPrimeValueColumnName map a sensor group to its
 * table and main value column, and the lookup methods build their SQL from those two names. Save
 * and update methods dispatch by sensor group to per-type routines; the plain variants wrap that
 * dispatch in a transaction, while the Attach variants open none.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Base_Forms;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// This function add compress column to wavefiles
        /// </summary>
        public void Add_Compressed_Column_To_WaveFile_2010Aug19(System.ComponentModel.BackgroundWorker bg)
        {
            // Declared outside the try so the finally block can still close it when the query or
            // Read throws.
            IDataReader reader = null;


            try
            {
                string ssql = string.Empty;
                bool exists = false;

                // check if tbl_trans_wavefiles.compressed and exists
                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_trans_wavefiles' and table_schema='" + DAShared.SessionSchema + "' and column_name='compressed';");
                // The query returns a row only when the column already exists in the session
                // schema, so a single Read is enough to decide.
                if (reader.Read())
                    exists = true;
                // Closed here on the normal path; the finally only matters when an exception skips
                // this line.
                reader.Close();

                // BackgroundWorker.ReportProgress throws InvalidOperationException unless
                // WorkerReportsProgress is true, so the worker passed in must be set up that way;
                // 30 and 70 are the only percentages this step reports.
                bg.ReportProgress(30);

                // Only a missing column produces an ALTER; NOT NULL with DEFAULT 0 gives every
                // existing row the value 0 so the constraint holds for old data.
                if (!exists)
                    ssql += "ALTER TABLE tbl_trans_wavefiles ADD COLUMN compressed smallint NOT NULL DEFAULT 0;";

                // When the column already exists the script stays empty and nothing is executed,
                // so running this step again changes nothing.
                if (ssql != string.Empty)
                    AttachAndExecuteSQL(ssql);

                bg.ReportProgress(70);
            }
            catch (Exception e)
            {
                // Only the message text of the original exception is passed on, tagged with the
                // class and method name.
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Add_Compressed_Column_To_WaveFile_2010Aug19()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Builds, but does not execute, the upgrade script for the humidity, temperature,
        /// ultrasound and accelerometer tables. Each probe is followed by one conditional
        /// statement: a rename is emitted only while the old column is still present, and an add
        /// only while the new column is absent. On an already upgraded schema only the two
        /// unconditional filter updates remain in the script.
        /// </summary>
        private string Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()
        {
            // Reused for every probe; each reader is closed before the variable is reassigned, so
            // the finally block only ever deals with the last one.
            IDataReader reader = null;
            try
            {
                string ssql = string.Empty;
                bool exists = false;

                // The humidity table's mes_rms becomes mes_dry, which is the name
                // GetPrimeValueColumnName returns for the humidity group.
                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_humiditybasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_rms';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (exists)
                    ssql += "ALTER TABLE tbl_tran_measur_humiditybasic RENAME COLUMN mes_rms TO mes_dry;";

                // Reset before each probe, otherwise a true left over from the previous column
                // would suppress the next ALTER.
                exists = false;


                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_humiditybasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_peak';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (exists)
                    ssql += "ALTER TABLE tbl_tran_measur_humiditybasic RENAME COLUMN mes_peak TO mes_relativehumidity;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_tempbasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_emissivity';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                // The column is added with DEFAULT 1, so rows that already exist read an
                // emissivity of 1.
                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_tempbasic ADD COLUMN mes_emissivity double precision DEFAULT 1;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_realpeak';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_realpeak double precision;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                // No default is given, so existing rows get null for mes_recordtime.
                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_recordtime integer;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultrabasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_samplerate';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                // Existing rows receive 128000 through the column default.
                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_ultrabasic ADD COLUMN mes_samplerate integer DEFAULT 128000;";

                exists = false;

                // Unlike the column steps this update has no existence check, so every execution
                // of the script multiplies again: a stored 4 becomes 40 after one run and 400
                // after two. The script must therefore run once per database.
                ssql += "update tbl_tran_measur_ultrabasic set mes_filter = mes_filter * 10;";

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultraextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_realpeak';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_ultraextended ADD COLUMN mes_realpeak double precision;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_ultraextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_ultraextended ADD COLUMN mes_recordtime integer;";

                exists = false;

                // Same unconditional tenfold scaling for the extended ultrasound table, with the
                // same run-once requirement.
                ssql += "update tbl_tran_measur_ultraextended set mes_filter = mes_filter * 10;";


                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_peak';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                // After this rename the basic accelerometer table uses mes_realpeak, the same name
                // that is added to the ultrasound tables above.
                if (exists)
                    ssql += "ALTER TABLE tbl_tran_measur_accelerobasic RENAME COLUMN mes_peak TO mes_realpeak;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_speed';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_accelerobasic ADD COLUMN mes_speed double precision;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_accelerobasic ADD COLUMN mes_recordtime integer;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_accelerobasic' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_samplerate';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_accelerobasic ADD COLUMN mes_samplerate integer DEFAULT 128000;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_acceleroextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_peak';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (exists)
                    ssql += "ALTER TABLE tbl_tran_measur_acceleroextended RENAME COLUMN mes_peak TO mes_realpeak;";

                exists = false;

                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_acceleroextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_recordtime';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_acceleroextended ADD COLUMN mes_recordtime integer;";

                exists = false;

                // Returns the concatenated, semicolon-separated statements, or an empty string if
                // nothing applies. The probes reflect the schema at build time, so the script has
                // to be executed before the schema changes again.
                return ssql;

            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// This function add speed column for accelero dynamic
        /// </summary>
        private string Add_column_speed_for_Accelero_dynamic_2012November16()
        {
            // Follows the same probe-then-append pattern as the methods above, for a single
            // column.
            IDataReader reader = null;
            try
            {
                string ssql = string.Empty;
                bool exists = false;

                // This probe targets the extended accelerometer table; the basic table receives
                // mes_speed in the 2012January17 step.
                reader = ExecuteReader("SELECT column_name FROM information_schema.columns where table_name='tbl_tran_measur_acceleroextended' and table_schema='" + DAShared.SessionSchema + "' and column_name='mes_speed';");
                if (reader.Read())
                    exists = true;
                reader.Close();

                if (!exists)
                    ssql += "ALTER TABLE tbl_tran_measur_acceleroextended ADD COLUMN mes_speed double precision;";

                exists = false;

                // An empty string here means the column exists, so VersionUpdate appends nothing
                // from this step.
                return ssql;

            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Add_column_speed_for_Accelero_dynamic_2012November16()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }


        /// <summary>
        /// This function clean filter and mixer from DB
        /// </summary>
        private string Clean_filter_and_mixer_settings_2012November16()
        {
            // Never assigned: the method only builds fixed UPDATE text and runs no query.
            IDataReader reader = null;
            try
            {
                // The statements run in the order appended. In ultrabasic, rows with a null
                // mes_mixer are skipped by the first update because of the is-not-null test. They
                // are also skipped by the second, since NULL NOT IN (0, 1, 2) evaluates to unknown
                // in SQL. A row is therefore reset only by its softid or by a non-null mixer
                // outside 0 to 2; for example, mixer 5 with another softid becomes mixer 1 and
                // resonant 38460.
                string ssql = string.Empty;
                // XEnergy380
                ssql += "update tbl_tran_measur_ultrabasic set mes_mixer = 2, mes_resonant = 0 where (mes_softid = '0x0219' or mes_softid = '0x0229') and mes_mixer is not null;";
                // XEnergy381
                ssql += "update tbl_tran_measur_ultrabasic set mes_mixer = 1, mes_resonant = 38460 where mes_softid = '0x020B' or mes_mixer not in (0, 1, 2);";
                // XEnergy382
                ssql += "update tbl_tran_measur_ultraextended set mes_mixer = 1, mes_resonant = 38460 where mes_softid = '0x030B' or mes_mixer not in (0, 1, 2);";
                // XVib3600C
                ssql += "update tbl_tran_measur_accelerobasic set mes_mixer = 2, mes_resonant = 0;";
                // These two filter overrides apply only to the listed softid values; accelerometer
                // rows with any other softid keep their stored mes_filter, although every row got
                // mixer 2 and resonant 0 just above.
                ssql += "update tbl_tran_measur_accelerobasic set mes_filter = 170 where mes_softid = '0x0C01';";
                ssql += "update tbl_tran_measur_accelerobasic set mes_filter = 180 where mes_softid = '0x0C02';";
                // XVib3600D
                ssql += "update tbl_tran_measur_acceleroextended set mes_mixer = 2, mes_resonant = 0;";
                // The same softid-based filter overrides, applied to the extended accelerometer
                // table.
                ssql += "update tbl_tran_measur_acceleroextended set mes_filter = 170 where mes_softid = '0x0E01';";
                ssql += "update tbl_tran_measur_acceleroextended set mes_filter = 180 where mes_softid = '0x0E02';";

                // VersionUpdate appends this script after the speed-column script, so both run in
                // one AttachAndExecuteSQL call.
                return ssql;

            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "Clean_filter_and_mixer_settings_2012November16()");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }


        /// <summary>
        /// Runs the upgrade step matching CurrentVersion. SQL steps return a script that is
        /// executed here in one call, while the wavefile steps run modally through
        /// BackgroundProcess and produce no script. The result is true only when a script was
        /// executed.
        /// </summary>
        public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Stays false unless a non-empty script is executed below; the wavefile dialog
                // steps leave it false.
                bool newDBConnect = false;
                string ssql = string.Empty;

                // Any version not listed here leaves ssql empty, so the method does nothing and
                // returns false.
                switch (CurrentVersion)
                {
                    
                    case BLShared.UASVersions.Add_Humidity_Accelarometer_Tables_2010Mar12:
                    // The rerun version executes the same script again as the original version.
                    case BLShared.UASVersions.Add_Humidity_Accelarometer_Tables_2010Mar12_RerunForBugFix:
                        ssql = Add_Humidity_Accelarometer_Tables_2010Mar12();
                        break;

                    case BLShared.UASVersions.Add_Compressed_Column_To_WaveFile_2010Aug19:
                        // modify wavefile structure by adding 'compressed' column 
                        BackgroundProcess c = new BackgroundProcess(BackgroundProcess.Processes.ModifyWavefileStruct);
                        // ShowDialog blocks until the background process window closes, so this
                        // step finishes before VersionUpdate returns.
                        c.ShowDialog();
                        break;

                    case BLShared.UASVersions.Compress_Existing_Wavefiles_2010Aug23:
                        // run background 'Compressing existing wavefiles'
                        BackgroundProcess b = new BackgroundProcess(BackgroundProcess.Processes.CompressWavefiles);
                        // The compression run is also modal and returns no SQL, so this case
                        // returns false as well.
                        b.ShowDialog();
                        break;

                    case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                        ssql = Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17();
                        break;

                    case BLShared.UASVersions.Update_MeasurementNodes_names_and_Add_speed_for_vib_dyn_2012November16:
                        ssql = Add_column_speed_for_Accelero_dynamic_2012November16();
                        // Both scripts are concatenated and executed together; if the first
                        // returns an empty string, only the cleanup statements run.
                        ssql += Clean_filter_and_mixer_settings_2012November16();
                        break;

                    case BLShared.UASVersions.Add_LubeCheckerPro_Management_2016May24:
                        ssql = Add_LubeCheckerPro_Management_2016May24();
                        break;

                    case BLShared.UASVersions.Apply_LubeExpert_Changes_2018January15:
                        ssql = Add_Column_mes_greasegun_id_2018Jan15();
                        // The column-adding script is placed first, so within the combined script
                        // the update that follows runs after it.
                        ssql += Update_tbl_tran_measur_ultrabasic_Set_greasegun_id_2018Jan15();
                        break;

                    case BLShared.UASVersions.Add_fk_grease_constraint_2018April30:
                        ssql = Add_fk_grease_constraint_2018April30();
                        break;

                }

                // An empty script means no statement for this version, so nothing is sent to the
                // database.
                if (ssql != string.Empty)
                {
                    AttachAndExecuteSQL(ssql);
                    newDBConnect = true;
                }

                return newDBConnect;
            }
            catch (Exception ex)
            {
                // Wraps the message of any failure from the helpers, the dialogs or the execution
                // itself.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Maps a sensor group to its measurement table. Any group not listed returns an empty
        /// string, and callers that concatenate it produce SQL with no table name, which the
        /// database rejects.
        /// </summary>
        private string GetTableName(SensorBusinessLogic.SensorGroups CurrentType)
        {
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return "tbl_tran_measur_ultrabasic";
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return "tbl_tran_measur_ultraextended";
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return "tbl_tran_measur_acousticbasic";
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return "tbl_tran_measur_acousticextended";
                case SensorBusinessLogic.SensorGroups.RPM:
                    return "tbl_tran_measur_rpmbasic";
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return "tbl_tran_measur_tempbasic";
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return "tbl_tran_measur_massflowbasic";
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return "tbl_tran_measur_humiditybasic";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return "tbl_tran_measur_accelerobasic";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return "tbl_tran_measur_acceleroextended";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gives the column GetMeasurementID compares against the prime value: mes_dry for the
        /// humidity group, matching the rename in the 2012January17 step, and mes_rms for every
        /// other listed group. Unlisted groups get an empty string.
        /// </summary>
        private string GetPrimeValueColumnName(SensorBusinessLogic.SensorGroups CurrentType)
        {
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.RPM:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return "mes_dry";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    return "mes_rms";
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return "mes_rms";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Reads mes_flag for one measurement and returns it as a boolean; when no row matches, the
        /// result stays false.
        /// </summary>
        public bool IsManualMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader reader = null;
            bool flag = false;

            // The SQL is stored in the shared _sSQL field, which every query method in the class
            // overwrites.
            _sSQL = "select mes_flag from " + this.GetTableName(CurrentType) + " where mes_id=" + MeasurementID + ";";
            try
            {
                reader = this.ExecuteReader(_sSQL);
                if (reader.Read())
                {
                    // The value goes through text, then an integer, then a boolean: "1" gives true
                    // and "0" gives false. A database null turns into an empty string, which
                    // Convert.ToInt32 rejects with a FormatException that the catch below wraps.
                    flag = Convert.ToBoolean(Convert.ToInt32(reader["mes_flag"].ToString()));
                }
                reader.Close();

            }
            catch (Exception ex)
            {

                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "IsManualMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)");
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns the stored sensitivity for extended measurements only; for any other group the
        /// result is null without a query.
        /// </summary>
        public double? RetrieveSensitivity(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader reader = null;
            double? retVal = null;
            // Only the extended ultrasound, acoustic and accelerometer groups are queried.
            if ((CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                || (CurrentType == SensorBusinessLogic.SensorGroups.Acoustic_Extended)
                || (CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                )
            {
                _sSQL = "select mes_sensivity from " + this.GetTableName(CurrentType) + " where mes_id=" + MeasurementID + ";";
                try
                {
                    double tempDoub;
                    reader = this.ExecuteReader(_sSQL);
                    // TryParse screens out null or non-numeric text so the conversion below cannot
                    // fail; such values leave the result null.
                    if (reader.Read() && double.TryParse(reader["mes_sensivity"].ToString(), out tempDoub))
                    {
                        retVal = Convert.ToDouble(reader["mes_sensivity"].ToString());
                    }
                    reader.Close();

                }
                catch (Exception ex)
                {

                    throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "IsManualMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)");
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

            }
            return retVal;
        }

        /// <summary>
        /// True when GetMeasurementID finds a row for the same node, prime value, serial and
        /// timestamp; each check is written to the verbose log together with its outcome.
        /// </summary>
        public bool IsMeasurementExists(int CategoryID, double PrimeValue, DateTime MeasureDate, SensorBusinessLogic.SensorGroups CurrentType, int? DeviceSerialNumber)
        {

            bool retVal = false;
            try
            {
                int? exisingMid = GetMeasurementID(CategoryID, PrimeValue, MeasureDate, CurrentType, DeviceSerialNumber);
                if (exisingMid != null)
                {
                    retVal = true;
                }
                string msg = "Cheked for the measurement. DB " + _Database.DbType.ToString() +
            " measurementnode id = " + CategoryID.ToString() + "Prime value = " + "DeviceSerialNumber = " + DeviceSerialNumber.ToString() + PrimeValue.ToString() + "datetime = " +
            MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss") +
            " Found - " + retVal.ToString();
                Log.Instance.LogMsg(msg, Log.Level.Verbose);
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up an existing measurement id by exact node id, prime value, instrument serial and
        /// timestamp, returning null when no row matches; the match depends on the values being
        /// written exactly as they were saved.
        /// </summary>
        public int? GetMeasurementID(int CategoryID, double PrimeValue, DateTime MeasureDate, SensorBusinessLogic.SensorGroups CurrentType, int? DeviceSerialNumber)
        {
            IDataReader reader = null;
            int? retVal = null;

            // A null serial must be tested with "is null", because "= null" never matches in SQL;
            // ds keeps the text version for the log.
            string ds = "null";
            string serialCondition = " is null";
            if (DeviceSerialNumber != null)
            {
                ds = DeviceSerialNumber.ToString();
                serialCondition = "=" + ds;
            }            

            // For example, node 12, an ultrasound-basic value of 3.5, serial 4711 and 5 March 2012
            // 14:07:09 give "where node_id=12 and mes_rms=3.5 and mes_instserial=4711 and
            // mes_datetime='05/Mar/2012 14:07:09'". The date uses invariant culture, and the value
            // is formatted with BLShared.NumberFormatInfo_P rather than the current culture.
            _sSQL = "select mes_id from " + this.GetTableName(CurrentType) +
                " where node_id=" + CategoryID + " and " + GetPrimeValueColumnName(CurrentType) + "=" + PrimeValue.ToString(BLShared.NumberFormatInfo_P)
                + " and mes_instserial" + serialCondition +
                " and mes_datetime='" + MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "';";
            try
            {
                reader = this.ExecuteReader(_sSQL, true);
                if (reader.Read())
                {
                    // Only the first row is read; if several rows match, the id from the first one
                    // returned is used.
                    retVal = Convert.ToInt32(reader["mes_id"].ToString());
                }
                reader.Close();
                string msg = "reading from DB " + _Database.DbType.ToString() +
               " measurementnode id = " + CategoryID.ToString() + GetPrimeValueColumnName(CurrentType) + " = " + PrimeValue.ToString() +
               "DeviceSerialNumber = " + ds +
               "datetime = " + MeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                if (retVal != null)
                    msg = msg + " id found = " + retVal.ToString();
                Log.Instance.LogMsg(msg, Log.Level.Verbose);
                return retVal;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

        }

        /// <summary>
        /// Saves one measurement inside its own transaction and returns the new id, or null. The
        /// transaction is committed only when the per-type save returns an id; otherwise, or on an
        /// exception, it is rolled back.
        /// </summary>
        public int? SaveMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            int? newMeasurementID = null;

            try
            {
                // Every path after this point ends the transaction with either a commit or a
                // rollback.
                _Database.BeginTransaction();

                // insert the new measurment into the corresponding tables
                switch (CurrentType)
                {
                    // The basic ultrasound, acoustic and accelerometer groups have no case here,
                    // so they reach the default branch and return null.
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        // The as cast yields null when the object is not of the expected subtype;
                        // the routine then receives null.
                        newMeasurementID = this.SaveUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);

                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        newMeasurementID = this.SaveAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.RPM:
                        newMeasurementID = this.SaveRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        newMeasurementID = this.SaveTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        newMeasurementID = this.SaveMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                        break;
                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        newMeasurementID = this.SaveHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        newMeasurementID = this.SaveAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                        break;
                    // An unsupported group is logged as an error and leads to a rollback, since no
                    // id was produced.
                    default:
                        Log.Instance.LogMsg("Unknown sensor group type " + CurrentType.ToString() + " passed to SaveMeasurement function in MeasurementDataAccess", Log.Level.Error);
                        newMeasurementID = null;
                        break;
                }

                // A null id means nothing usable was saved, so any writes already made are undone.
                if (newMeasurementID != null)
                {
                    _Database.CommitTransaction();
                }
                else
                {
                    _Database.RollBackTransaction();
                }
                return newMeasurementID;

            }
            catch (Exception ex)
            {
                // The rollback runs before rethrowing, so a failed save leaves no partial rows
                // inside this transaction.
                _Database.RollBackTransaction();
                throw ex;
            }

        }

        /// <summary>
        /// Uses the same dispatch as SaveMeasurement, but neither begins nor ends a transaction.
        /// Successful saves are written to the verbose log with the new id and the measurement
        /// text.
        /// </summary>
        public int? AttachAndSaveMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            int? newMeasurementID = null;

            try
            {
                // insert the new measurment into the corresponding tables
                switch (CurrentType)
                {
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        newMeasurementID = this.SaveUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);

                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        newMeasurementID = this.SaveAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.RPM:
                        newMeasurementID = this.SaveRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        newMeasurementID = this.SaveTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        newMeasurementID = this.SaveMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                        break;
                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        newMeasurementID = this.SaveHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        newMeasurementID = this.SaveAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                        break;
                    default:
                        // The log text names SaveMeasurement even though this is the Attach
                        // variant.
                        Log.Instance.LogMsg("Unknown sensor group type " + CurrentType.ToString() + " passed to SaveMeasurement function in MeasurementDataAccess", Log.Level.Error);
                        newMeasurementID = null;
                        break;
                }

                // Only a non-null id is logged; failures return null without a log entry here,
                // except for the unknown-group case above.
                if (newMeasurementID != null)
                {
                    Log.Instance.LogMsg("measurement data saved to DB " + _Database.DbType.ToString() + " new id= " + newMeasurementID.ToString() + " info " +
                        CurrentMeasurement.ToString(), Log.Level.Verbose);
                }
                
                return newMeasurementID;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Updates one measurement inside its own transaction: it commits when the per-type update
        /// returns true and rolls back when it returns false or throws.
        /// </summary>
        public bool UpdateMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            bool state = false;          

            try
            {
                _Database.BeginTransaction();

                // update the measurment in the corresponding tables
                switch (CurrentType)
                {
                    // As with saving, the basic ultrasound, acoustic and accelerometer groups are
                    // not handled and fall through to the default branch.
                    case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                        state = this.UpdateUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                        state = this.UpdateAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.RPM:
                        state = this.UpdateRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Tempreture:
                        state = this.UpdateTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.MassFlow:
                        state = this.UpdateMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                        break;
                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                        state = this.UpdateHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                        break;
                    case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                        state = this.UpdateAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);
                        break;
                    default:
                        Log.Instance.LogMsg("Unknown sensor group type " + CurrentType.ToString() + " passed to UpdateMeasurement function in MeasurementDataAccess", Log.Level.Error);
                        state = false;
                        break;
                }

                // A false result rolls back any partial changes made by the per-type update.
                if (state)
                {
                    _Database.CommitTransaction();                   
                }
                else
                {
                    _Database.RollBackTransaction();
                }
                return state;

            }
            catch (Exception ex)
            {
                // The rollback comes first so the exception is rethrown with the transaction
                // already closed.
                _Database.RollBackTransaction();
                throw ex;
            }

        }

        /// <summary>
        /// Uses the same dispatch as UpdateMeasurement, with no transaction and no logging; each
        /// case returns the per-type result directly.
        /// </summary>
        public bool AttachAndUpdateMeasurement(MeasurementBase CurrentMeasurement, SensorBusinessLogic.SensorGroups CurrentType)
        {
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return this.UpdateUltrasoundExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                    
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return this.UpdateAcousticExtendedMeasurement(CurrentMeasurement as ExtendedMeasurement);
                    
                case SensorBusinessLogic.SensorGroups.RPM:
                    return this.UpdateRPMBasicMeasurement(CurrentMeasurement as RPMMeasurement);
                    
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return this.UpdateTemperatureMeasurement(CurrentMeasurement as TemperatureMeasurement);
                    
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return this.UpdateMassFlowBasicMeasurement(CurrentMeasurement as MFLMeasurement);
                    
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return this.UpdateHumidityMeasurement(CurrentMeasurement as HumidityMeasurement);
                    
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return this.UpdateAcceleroDynamicMeasurement(CurrentMeasurement as AcceleroDynamicMeasurement);

                // Unsupported groups return false silently, unlike UpdateMeasurement, which logs
                // an error.
                default:
                    
                    return false;
                    
            }
        }

    }

}
