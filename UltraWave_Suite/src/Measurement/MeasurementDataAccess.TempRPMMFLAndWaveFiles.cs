/*
 * Loads temperature, RPM and MFL measurement rows into their objects, builds the SQL text for
 * inserting and updating rows in the tables those measurements share a layout with, and stores,
 * replaces and reads wave-file and FFT records. Each getter reads one row by mes_id and closes the
 * reader before it loads the related operator and sensor objects through their business-logic
 * classes. All SQL is assembled in the shared _sSQL field, so each method overwrites whatever the
 * previous call left there. Wave files pass through the _WaveFiles list, which acts as a bounded
 * cache: PostgreSQL saves and full reads append to its end and, once it exceeds
 * _WaveFileCacheCapacity, drop the entry at index 0. SQLite and the other database types get
 * different column sets throughout.
 */
using System;
using System.Collections.Generic;
using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Alarm;
using Npgsql;
using System.Data;
using System.Data.Common;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Returns null when no row in tbl_tran_measur_tempbasic has this mes_id. The select list
        /// depends on the flags: mes_softid is added only when LoadSensor is set, and mes_op_id
        /// only when LoadOperator is set and the database is not SQLite. The reads below test the
        /// same conditions, so the two must stay in step or the column lookup fails. This reader is
        /// the only one of the three that also selects mes_emissivity.
        /// </summary>
        public TemperatureMeasurement GetTemperatureMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic SensorBL = new SensorBusinessLogic();
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();
            IDataReader IDReader = null;
            TemperatureMeasurement CurTemperatureMeasurement = null;
            // SoftID and the two nullable locals carry values out of the reader block so the
            // related objects can be loaded after the reader is closed.
            String SoftID = string.Empty;
            // Stays null when mes_rms is empty, so MeasuredPrimeValue ends up null rather than
            // zero for a row without a value.
            double? CurMeasuredPrimeValue = null;
            int? CurOperatorID = null;

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_emissivity ";
            if (LoadSensor == true)
                _sSQL += ", mes_softid";
            // On SQLite mes_op_id is never selected, and the read of that column further down is
            // guarded by exactly the same condition.
            if (LoadOperator == true && base._Database.DbType != DAShared.DbTypes.SQLite)
                _sSQL += ", mes_op_id";
            _sSQL += " from tbl_tran_measur_tempbasic where mes_id={0};";
            // MeasurementID is an int, so the formatted text holds only digits and an optional
            // sign; for example, 42 gives "... from tbl_tran_measur_tempbasic where mes_id=42;".
            _sSQL = String.Format(_sSQL, MeasurementID);

            try
            {
                IDReader = base.ExecuteReader(_sSQL);
                // Only the first row is used. In the block below, a DBNull column turns into ""
                // through ToString, which is why the optional columns are compared with
                // String.Empty and otherwise keep the object's defaults. node_id, mes_id and
                // mes_datetime have no such check, so an empty value there makes Convert throw a
                // FormatException. mes_flag is parsed as text ("True"/"False") on SQLite and as an
                // integer elsewhere, where any nonzero value becomes true.
                if (IDReader.Read() == true)
                {
                    // instantiate new object
                    CurTemperatureMeasurement = new TemperatureMeasurement();

                    // get measurement ID
                    CurTemperatureMeasurement.MeasurementID = Convert.ToInt32(IDReader["mes_id"].ToString());

                    // get Category ID
                    CurTemperatureMeasurement.CategoryID = Convert.ToInt32(IDReader["node_id"].ToString());

                    // see if measurement was manually entered or not
                    if (base._Database.DbType == DAShared.DbTypes.SQLite)
                        CurTemperatureMeasurement.IsManuallyEntered = Convert.ToBoolean(IDReader["mes_flag"].ToString());
                    else
                        CurTemperatureMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IDReader["mes_flag"].ToString()));

                    // get SoftID if the sensor is to be loaded
                    if (LoadSensor == true)
                        SoftID = IDReader["mes_softid"].ToString();

                    // get Measured Value if it's available
                    if (IDReader["mes_rms"].ToString() != String.Empty)
                        CurMeasuredPrimeValue = Convert.ToDouble(IDReader["mes_rms"].ToString());

                    // get measured date and time;
                    CurTemperatureMeasurement.MeasuredDateTime = Convert.ToDateTime(IDReader["mes_datetime"].ToString());

                    // get Sensor Serial
                    if (IDReader["mes_senserial"].ToString() != String.Empty)
                        CurTemperatureMeasurement.SensorSerial = Convert.ToInt32(IDReader["mes_senserial"].ToString());

                    // get instrument serial
                    if (IDReader["mes_instserial"].ToString() != String.Empty)
                        CurTemperatureMeasurement.InstrumentSerial = Convert.ToInt32(IDReader["mes_instserial"].ToString());

                    // get sensor Last Calibration Date
                    if (IDReader["mes_senlcdate"].ToString() != String.Empty)
                        CurTemperatureMeasurement.SensorLCDateTime = Convert.ToDateTime(IDReader["mes_senlcdate"].ToString());

                    // get Instrument Last Calibration Date
                    if (IDReader["mes_inslcdate"].ToString() != String.Empty)
                        CurTemperatureMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IDReader["mes_inslcdate"].ToString());

                    // get OperatorID
                    if (LoadOperator == true && base._Database.DbType != DAShared.DbTypes.SQLite)
                       CurOperatorID = Convert.ToInt32(IDReader["mes_op_id"].ToString());

                    // Temperature emissivity
                    if (IDReader["mes_emissivity"].ToString() != String.Empty)
                        CurTemperatureMeasurement.Emissivity = Convert.ToDouble(IDReader["mes_emissivity"].ToString());
                }
                // Closed here, before the business-logic lookups below run their own queries; the
                // finally block only closes it again on the way out.
                IDReader.Close();

                if (CurTemperatureMeasurement != null)
                {
                    // On SQLite mes_op_id is never read, so CurOperatorID is still null and
                    // Convert.ToInt32 turns the null into 0, which is then the id passed to
                    // RetrieveOperator.
                    if (LoadOperator == true)
                        CurTemperatureMeasurement.Operator = OperatorBL.RetrieveOperator(Convert.ToInt32(CurOperatorID));
                    // SoftID is "" when mes_softid was null in the row, and that empty string is
                    // what RetrieveSensor receives.
                    if (LoadSensor == true)
                        CurTemperatureMeasurement.Sensor = SensorBL.RetrieveSensor(SoftID);

                    // set measured prime value
                    CurTemperatureMeasurement.MeasuredPrimeValue = CurMeasuredPrimeValue;
                }

                // Null here means no row matched; the related lookups above are skipped in that
                // case.
                return CurTemperatureMeasurement;
            }
            catch (Exception e)
            {
                // The exception goes back to the caller once the finally block has run.
                throw e;
            }
            finally
            {
                // IDReader is still null if ExecuteReader itself threw, and this guard avoids a
                // NullReferenceException in that case.
                if (IDReader != null)
                    IDReader.Close();
            }
        }

        /// <summary>
        /// Follows the same steps and flag rules as GetTemperatureMeasurement, but reads
        /// tbl_tran_measur_rpmbasic. Because no emissivity column is selected, Emissivity is never
        /// assigned on the returned object.
        /// </summary>
        public RPMMeasurement GetRPMMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic SensorBL = new SensorBusinessLogic();
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();
            IDataReader IDReader = null;
            RPMMeasurement CurRPMMeasurement = null;
            String SoftID = string.Empty;
            double? CurMeasuredPrimeValue = null;
            int? CurOperatorID = null;

            // Same column list as the temperature query minus mes_emissivity; the optional columns
            // are appended under the same conditions.
            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate ";
            if (LoadSensor == true)
                _sSQL += ", mes_softid";
            if (LoadOperator == true && base._Database.DbType != DAShared.DbTypes.SQLite)
                _sSQL += ", mes_op_id";
            _sSQL += " from tbl_tran_measur_rpmbasic where mes_id={0};";
            // For example, MeasurementID 7 yields "... from tbl_tran_measur_rpmbasic where
            // mes_id=7;".
            _sSQL = String.Format(_sSQL, MeasurementID);

            try
            {
                IDReader = base.ExecuteReader(_sSQL);
                // Only the first row is read. Empty optional columns are skipped, and mes_flag is
                // parsed as text on SQLite and as an integer elsewhere, the same way as in the
                // temperature reader.
                if (IDReader.Read() == true)
                {
                    // instantiate new object
                    CurRPMMeasurement = new RPMMeasurement();

                    // get measurement ID
                    CurRPMMeasurement.MeasurementID = Convert.ToInt32(IDReader["mes_id"].ToString());

                    // get Category ID
                    CurRPMMeasurement.CategoryID = Convert.ToInt32(IDReader["node_id"].ToString());

                    // see if measurement was manually entered or not
                    if (base._Database.DbType == DAShared.DbTypes.SQLite)
                        CurRPMMeasurement.IsManuallyEntered = Convert.ToBoolean(IDReader["mes_flag"].ToString());
                    else
                        CurRPMMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IDReader["mes_flag"].ToString()));

                    // get SoftID if the sensor is to be loaded
                    if (LoadSensor == true)
                        SoftID = IDReader["mes_softid"].ToString();

                    // get Measured Value if it's available
                    if (IDReader["mes_rms"].ToString() != String.Empty)
                        CurMeasuredPrimeValue = Convert.ToDouble(IDReader["mes_rms"].ToString());

                    // get measured date and time;
                    CurRPMMeasurement.MeasuredDateTime = Convert.ToDateTime(IDReader["mes_datetime"].ToString());

                    // get Sensor Serial
                    if (IDReader["mes_senserial"].ToString() != String.Empty)
                        CurRPMMeasurement.SensorSerial = Convert.ToInt32(IDReader["mes_senserial"].ToString());

                    // get instrument serial
                    if (IDReader["mes_instserial"].ToString() != String.Empty)
                        CurRPMMeasurement.InstrumentSerial = Convert.ToInt32(IDReader["mes_instserial"].ToString());

                    // get sensor Last Calibration Date
                    if (IDReader["mes_senlcdate"].ToString() != String.Empty)
                        CurRPMMeasurement.SensorLCDateTime = Convert.ToDateTime(IDReader["mes_senlcdate"].ToString());

                    // get Instrument Last Calibration Date
                    if (IDReader["mes_inslcdate"].ToString() != String.Empty)
                        CurRPMMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IDReader["mes_inslcdate"].ToString());

                    // get OperatorID
                    if (LoadOperator == true && base._Database.DbType != DAShared.DbTypes.SQLite)
                       CurOperatorID = Convert.ToInt32(IDReader["mes_op_id"].ToString());
                }
                // Closed before the operator and sensor lookups, which issue their own queries.
                IDReader.Close();

                if (CurRPMMeasurement != null)
                {
                    // On SQLite CurOperatorID stays null and Convert.ToInt32 gives 0 for it.
                    if (LoadOperator == true)
                        CurRPMMeasurement.Operator = OperatorBL.RetrieveOperator(Convert.ToInt32(CurOperatorID));
                    if (LoadSensor == true)
                        CurRPMMeasurement.Sensor = SensorBL.RetrieveSensor(SoftID);

                    // set measured prime value
                    CurRPMMeasurement.MeasuredPrimeValue = CurMeasuredPrimeValue;
                }

                // Null when no row had this mes_id.
                return CurRPMMeasurement;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Guards against the reader never having been created.
                if (IDReader != null)
                    IDReader.Close();
            }
        }

        /// <summary>
        /// Same steps and flag rules as GetRPMMeasurement, reading tbl_tran_measur_massflowbasic;
        /// no emissivity column is selected here either.
        /// </summary>
        public MFLMeasurement GetMFLMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic SensorBL = new SensorBusinessLogic();
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();
            IDataReader IDReader = null;
            MFLMeasurement CurMFLMeasurement = null;
            String SoftID = string.Empty;
            double? CurMeasuredPrimeValue = null;
            int? CurOperatorID = null;

            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate ";
            if (LoadSensor == true)
                _sSQL += ", mes_softid";
            if (LoadOperator == true && base._Database.DbType != DAShared.DbTypes.SQLite)
                _sSQL += ", mes_op_id";
            // The table name here is the only difference from the RPM query text.
            _sSQL += " from tbl_tran_measur_massflowbasic where mes_id={0};";
            _sSQL = String.Format(_sSQL, MeasurementID);

            try
            {
                IDReader = base.ExecuteReader(_sSQL);
                // Only the first matching row is mapped; the column handling matches the other two
                // readers.
                if (IDReader.Read() == true)
                {
                    // instantiate new object
                    CurMFLMeasurement = new MFLMeasurement();

                    // get measurement ID
                    CurMFLMeasurement.MeasurementID = Convert.ToInt32(IDReader["mes_id"].ToString());

                    // get Category ID
                    CurMFLMeasurement.CategoryID = Convert.ToInt32(IDReader["node_id"].ToString());

                    // see if measurement was manually entered or not
                    if (base._Database.DbType == DAShared.DbTypes.SQLite)
                        CurMFLMeasurement.IsManuallyEntered = Convert.ToBoolean(IDReader["mes_flag"].ToString());
                    else
                        CurMFLMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(IDReader["mes_flag"].ToString()));

                    // get SoftID if the sensor is to be loaded
                    if (LoadSensor == true)
                        SoftID = IDReader["mes_softid"].ToString();

                    // get Measured Value if it's available
                    if (IDReader["mes_rms"].ToString() != String.Empty)
                        CurMeasuredPrimeValue = Convert.ToDouble(IDReader["mes_rms"].ToString());

                    // get measured date and time;
                    CurMFLMeasurement.MeasuredDateTime = Convert.ToDateTime(IDReader["mes_datetime"].ToString());

                    // get Sensor Serial
                    if (IDReader["mes_senserial"].ToString() != String.Empty)
                        CurMFLMeasurement.SensorSerial = Convert.ToInt32(IDReader["mes_senserial"].ToString());

                    // get instrument serial
                    if (IDReader["mes_instserial"].ToString() != String.Empty)
                        CurMFLMeasurement.InstrumentSerial = Convert.ToInt32(IDReader["mes_instserial"].ToString());

                    // get sensor Last Calibration Date
                    if (IDReader["mes_senlcdate"].ToString() != String.Empty)
                        CurMFLMeasurement.SensorLCDateTime = Convert.ToDateTime(IDReader["mes_senlcdate"].ToString());

                    // get Instrument Last Calibration Date
                    if (IDReader["mes_inslcdate"].ToString() != String.Empty)
                        CurMFLMeasurement.InstrumentLCDateTime = Convert.ToDateTime(IDReader["mes_inslcdate"].ToString());

                    // get OperatorID
                    if (LoadOperator == true && base._Database.DbType != DAShared.DbTypes.SQLite)
                       CurOperatorID = Convert.ToInt32(IDReader["mes_op_id"].ToString());
                }
                // Closed before the related lookups so their queries run with no reader open from
                // this method.
                IDReader.Close();

                if (CurMFLMeasurement != null)
                {
                    // On SQLite the operator id passed here is 0, because mes_op_id was never
                    // read.
                    if (LoadOperator == true)
                        CurMFLMeasurement.Operator = OperatorBL.RetrieveOperator(Convert.ToInt32(CurOperatorID));
                    if (LoadSensor == true)
                        CurMFLMeasurement.Sensor = SensorBL.RetrieveSensor(SoftID);

                    // set measured prime value
                    CurMFLMeasurement.MeasuredPrimeValue = CurMeasuredPrimeValue;
                }

                // Returns null when no row matched.
                return CurMFLMeasurement;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Covers the path where ExecuteReader threw before IDReader was assigned.
                if (IDReader != null)
                    IDReader.Close();
            }
        }

        /// <summary>
        /// Builds one insert statement for any table that uses the shared basic measurement
        /// columns, and appends the text from LastInsertID("") after it. On SQLite the caller's
        /// MeasurementID is written into mes_id and mes_op_id is left out. On other databases
        /// mes_id is not supplied and mes_op_id is the last value. The placeholders are filled by
        /// position, so values must be added to lParams in exactly the column order of the chosen
        /// template.
        /// </summary>
        private String BuildGeneralInsertSQL(string TableName, MeasurementBase CurrentMeasurement)
        {
            List<String> lParams = new List<String>();
            // Quoted placeholders (mes_softid and mes_datetime) receive raw text. Unquoted ones
            // receive a number, the word null, or a value that already carries its own quotes.
            if (base._Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "insert into " + TableName + " (mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate) values ({0},{1},{2},'{3}',{4},'{5}',{6},{7},{8},{9});";
            else
                _sSQL = "insert into " + TableName + " (node_id, mes_flag, mes_softid, mes_rms, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_op_id) values ({0},{1},'{2}',{3},'{4}',{5},{6},{7},{8},{9});";

            // Only SQLite takes an explicit mes_id, so this leading value shifts every later index
            // by one between the two templates.
            if (base._Database.DbType == DAShared.DbTypes.SQLite)
                lParams.Add(CurrentMeasurement.MeasurementID.ToString());
            lParams.Add(CurrentMeasurement.CategoryID.ToString());
            // The flag is stored as an integer, so true becomes "1" and false becomes "0".
            lParams.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // CurrentMeasurement.Sensor must not be null here. Single quotes are doubled so the
            // value stays inside its quoted literal; for example, ab'c becomes ab''c. A null
            // SoftID is rendered by String.Format as empty text, which gives ''.
            lParams.Add(CurrentMeasurement.Sensor.SoftID == null ? null : CurrentMeasurement.Sensor.SoftID.Replace("'", "''"));
            // A missing value is written as unquoted null, so the column stores NULL rather than
            // zero.
            if (!CurrentMeasurement.MeasuredPrimeValue.HasValue)
                lParams.Add("null");
            else
                lParams.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));
            // HH is the 24-hour clock, so a reading taken at 2:05:09 PM is written as 14:05:09.
            lParams.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            // The serial slots are unquoted, so null here becomes SQL NULL, and a present value is
            // written as its plain integer.
            if (!CurrentMeasurement.SensorSerial.HasValue)
                lParams.Add("null");
            else
                lParams.Add(CurrentMeasurement.SensorSerial.ToString());
            if (!CurrentMeasurement.InstrumentSerial.HasValue)
                lParams.Add("null");
            else
                lParams.Add(CurrentMeasurement.InstrumentSerial.ToString());
            // DateTime.MinValue stands for "no calibration date" and is stored as NULL. Any other
            // value gets its own quotes because this placeholder is unquoted in the template.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                lParams.Add("null");
            else
                lParams.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                lParams.Add("null");
            else
                lParams.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            // CurrentMeasurement.Operator must not be null on non-SQLite databases.
            if (base._Database.DbType != DAShared.DbTypes.SQLite)
                lParams.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            // Both paths add exactly ten values for the ten placeholders {0}..{9}; if the count
            // and the template ever disagreed, String.Format would throw a FormatException.
            _sSQL = String.Format(_sSQL, lParams.ToArray());
            // The text from LastInsertID is appended directly after the insert's semicolon, so the
            // returned string may hold more than one statement.
            _sSQL += base._Database.LastInsertID("");

            return _sSQL;
        }

        /// <summary>
        /// Builds an update for the row whose mes_id is CurrentMeasurement.MeasurementID. node_id,
        /// mes_flag and mes_softid are not changed. Outside SQLite mes_op_id is also set, which
        /// moves the where placeholder from {6} to {7}, giving seven values on SQLite and eight
        /// elsewhere.
        /// </summary>
        private String BuildGeneralUpdateSQL(string TableName, MeasurementBase CurrentMeasurement)
        {
            List<String> lParams = new List<String>();
            if (base._Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "update " + TableName + " set mes_rms={0}, mes_datetime='{1}', mes_senserial={2}, mes_instserial={3}, mes_senlcdate={4}, mes_inslcdate={5} where mes_id={6};";
            else
                _sSQL = "update " + TableName + " set mes_rms={0}, mes_datetime='{1}', mes_senserial={2}, mes_instserial={3}, mes_senlcdate={4}, mes_inslcdate={5}, mes_op_id={6} where mes_id={7};";

            // Null-handling matches BuildGeneralInsertSQL: a missing value becomes unquoted null.
            if (!CurrentMeasurement.MeasuredPrimeValue.HasValue)
                lParams.Add("null");
            else
                lParams.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));
            // Goes into the quoted '{1}' slot, so no extra quotes are added here.
            lParams.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!CurrentMeasurement.SensorSerial.HasValue)
                lParams.Add("null");
            else
                lParams.Add(CurrentMeasurement.SensorSerial.ToString());
            if (!CurrentMeasurement.InstrumentSerial.HasValue)
                lParams.Add("null");
            else
                lParams.Add(CurrentMeasurement.InstrumentSerial.ToString());
            // MinValue again means "no date" and becomes NULL; real dates carry their own quotes.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                lParams.Add("null");
            else
                lParams.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                lParams.Add("null");
            else
                lParams.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            // Operator must be set for non-SQLite databases; this value fills the mes_op_id slot.
            if (base._Database.DbType != DAShared.DbTypes.SQLite)
                lParams.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            // Added last because the where placeholder has the highest index in both templates.
            lParams.Add(CurrentMeasurement.MeasurementID.ToString());

            _sSQL = String.Format(_sSQL, lParams.ToArray());
            return _sSQL;
        }

        /// <summary>
        /// Replaces the wave-file record for a CategoryID/MeasurementID pair. It stamps the new
        /// file with those ids, deletes every database row for the pair, drops the first matching
        /// cached entry, and then saves the new file. Passing null deletes the rows without saving
        /// anything and returns false. It returns true only when SaveWaveFile reports success.
        /// </summary>
        private bool UpdateWaveFile(int CategoryID, int MeasurementID, WaveFile CurrentWaveFile)
        {
            bool updateResult = false;
            try
            {
                // The ids are copied onto the new file before saving, so the inserted row uses the
                // pair being replaced and not whatever the object held before.
                if (CurrentWaveFile != null)
                {
                    CurrentWaveFile.CategoryID = CategoryID;
                    CurrentWaveFile.MeasurementID = MeasurementID;
                }
                // Find returns the first cached entry for the pair, or null. List.Remove(null)
                // returns false when the list holds no null, so a pair that was never cached needs
                // no special case.
                WaveFile RemoveWaveFile = _WaveFiles.Find(delegate (WaveFile CurFile)
                {
                    return CurFile.CategoryID == CategoryID && CurFile.MeasurementID == MeasurementID;
                });

                // Both ids are ints, so this concatenation yields plain numbers, for example
                // "delete ... where mes_id=5 and node_id=12;".
                _sSQL = "delete from tbl_trans_wavefiles where mes_id=" + MeasurementID + " and node_id=" + CategoryID + ";";
                base.AttachAndExecuteSQL(_sSQL);

                // Runs only after the delete succeeded; if AttachAndExecuteSQL throws, the cache
                // is left as it was.
                _WaveFiles.Remove(RemoveWaveFile);

                // A false result from SaveWaveFile (no blob on a non-SQLite database) leaves the
                // old rows deleted and no new row inserted.
                if (CurrentWaveFile != null)
                    if (this.SaveWaveFile(CurrentWaveFile) == true)
                        updateResult = true;

                return updateResult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Inserts one wave-file row through a parameterised command. SQLite rows get no wave_data
        /// and no compressed column. Elsewhere the blob comes from WaveFileData, or from FlacData
        /// when WaveFileData is null, and compressed records which one was used. On a non-SQLite
        /// database with neither blob set, it returns false before executing anything.
        /// </summary>
        private bool SaveWaveFile(WaveFile CurrentWaveFile)
        {
            if (base._Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = "Insert into tbl_trans_wavefiles (mes_id, wave_name, node_id, sample_rate, noof_samples, bits_persample) values (" + base._Database.FormatParameterName("mes_id") + "," + base._Database.FormatParameterName("wave_name") + "," + base._Database.FormatParameterName("node_id") + "," + base._Database.FormatParameterName("sample_rate") + "," + base._Database.FormatParameterName("noof_samples") + "," + base._Database.FormatParameterName("bits_persample") + ");";
            else
                _sSQL = "Insert into tbl_trans_wavefiles (mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed) values (" + base._Database.FormatParameterName("mes_id") + "," + base._Database.FormatParameterName("wave_data") + "," + base._Database.FormatParameterName("wave_name") + "," + base._Database.FormatParameterName("node_id") + "," + base._Database.FormatParameterName("sample_rate") + "," + base._Database.FormatParameterName("noof_samples") + "," + base._Database.FormatParameterName("bits_persample") + "," + base._Database.FormatParameterName("compressed") + ");";

            // CommandTimeout 0 means the command runs with no time limit.
            IDbCommand IDCommand = _Database.GetCommand();
            IDCommand.CommandText = _sSQL;
            IDCommand.Connection = _Database.GetConnection();
            IDCommand.CommandTimeout = 0;
            base._Database.Attach(IDCommand);

            try
            {
                IDataParameter ID_MeasurementID = _Database.GetParameter();
                ID_MeasurementID.ParameterName = _Database.FormatParameterName("mes_id");
                ID_MeasurementID.Value = CurrentWaveFile.MeasurementID;

                // Stays null on SQLite and is never added to the command there.
                IDataParameter ID_WaveFileData = null;
                if (base._Database.DbType != DAShared.DbTypes.SQLite)
                {
                    ID_WaveFileData = _Database.GetParameter();
                    ID_WaveFileData.ParameterName = _Database.FormatParameterName("wave_data");
                    // WaveFileData takes priority when both buffers are set; FlacData is used only
                    // as the fallback.
                    if (CurrentWaveFile.WaveFileData != null)
                        ID_WaveFileData.Value = CurrentWaveFile.WaveFileData;
                    else if (CurrentWaveFile.FlacData != null)
                        ID_WaveFileData.Value = CurrentWaveFile.FlacData;
                    else
                        return false;
                }

                IDataParameter ID_WaveFileName = _Database.GetParameter();
                ID_WaveFileName.ParameterName = _Database.FormatParameterName("wave_name");
                ID_WaveFileName.Value = CurrentWaveFile.WaveFileName;

                IDataParameter ID_CategoryID = _Database.GetParameter();
                ID_CategoryID.ParameterName = _Database.FormatParameterName("node_id");
                ID_CategoryID.Value = CurrentWaveFile.CategoryID;

                IDataParameter ID_WaveFileSampleRate = _Database.GetParameter();
                ID_WaveFileSampleRate.ParameterName = _Database.FormatParameterName("sample_rate");
                ID_WaveFileSampleRate.Value = CurrentWaveFile.SampleRate;

                IDataParameter ID_WaveFile_NoOfSamples = _Database.GetParameter();
                ID_WaveFile_NoOfSamples.ParameterName = _Database.FormatParameterName("noof_samples");
                ID_WaveFile_NoOfSamples.Value = CurrentWaveFile.NumberOfSamples;

                IDataParameter ID_WaveFile_BitsPerSample = _Database.GetParameter();
                ID_WaveFile_BitsPerSample.ParameterName = _Database.FormatParameterName("bits_persample");
                ID_WaveFile_BitsPerSample.Value = CurrentWaveFile.BitsPerSample;

                // Stays null on SQLite, matching the shorter column list.
                IDataParameter ID_WaveFile_Compressed = null;
                if (base._Database.DbType != DAShared.DbTypes.SQLite)
                {
                    ID_WaveFile_Compressed = _Database.GetParameter();
                    ID_WaveFile_Compressed.ParameterName = _Database.FormatParameterName("compressed");
                    // Uses the same test as the blob choice above: WaveFileData present gives 0,
                    // otherwise (FlacData was stored) gives 1.
                    if (CurrentWaveFile.WaveFileData != null)
                        ID_WaveFile_Compressed.Value = 0;
                    else
                        ID_WaveFile_Compressed.Value = 1;
                }

                // Parameters are added in the same order as the insert's column list. On SQLite,
                // wave_data and compressed are skipped so the list matches its six columns.
                IDCommand.Parameters.Add(ID_MeasurementID);
                if (base._Database.DbType != DAShared.DbTypes.SQLite)
                    IDCommand.Parameters.Add(ID_WaveFileData);
                IDCommand.Parameters.Add(ID_WaveFileName);
                IDCommand.Parameters.Add(ID_CategoryID);
                IDCommand.Parameters.Add(ID_WaveFileSampleRate);
                IDCommand.Parameters.Add(ID_WaveFile_NoOfSamples);
                IDCommand.Parameters.Add(ID_WaveFile_BitsPerSample);
                if (base._Database.DbType != DAShared.DbTypes.SQLite)
                    IDCommand.Parameters.Add(ID_WaveFile_Compressed);

                IDCommand.Prepare();
                // Executes the insert; any provider error here is caught by the outer handler and
                // rethrown.
                IDCommand.ExecuteNonQuery();

                // Only PostgreSQL reads back the generated wave_id and adds the file to the cache.
                // On other database types WaveFileID keeps its previous value and _WaveFiles is
                // not changed.
                if (base._Database.DbType == DAShared.DbTypes.PostGreSQL)
                {
                    IDataReader IDReader = null;
                    try
                    {
                        // Looks up by mes_id and node_id; if several rows share the pair, only the
                        // first returned wave_id is used.
                        _sSQL = String.Format("select wave_id from tbl_trans_wavefiles where mes_id={0} and node_id={1};", CurrentWaveFile.MeasurementID, CurrentWaveFile.CategoryID);
                        IDReader = base.ExecuteReader(_sSQL);
                        if (IDReader.Read() == true)
                            CurrentWaveFile.WaveFileID = Convert.ToInt32(IDReader["wave_id"].ToString());
                        IDReader.Close();
                    }
                    catch (Exception ex)
                    {
                        // A failure while reading the id is logged and not rethrown, so the insert
                        // still counts as a success and the file is still cached below.
                        Log.Instance.LogMsg("SaveWaveFile(WaveFile CurrentWaveFile) " + ex.Message, Log.Level.Error);
                        if (IDReader != null)
                            IDReader.Close();
                    }
                    // Appending and then trimming keeps at most _WaveFileCacheCapacity entries,
                    // removing the oldest first. For example, with capacity 3 and entries A, B, C,
                    // saving D removes A and calls A.Close().
                    if (CurrentWaveFile != null && waveFileCacheIsActive)
                    {
                        _WaveFiles.Add(CurrentWaveFile);
                        if (_WaveFiles.Count > _WaveFileCacheCapacity)
                        {
                            WaveFile w = _WaveFiles[0];
                            _WaveFiles.RemoveAt(0);
                            w.Close();
                        }
                    }
                }
                // True means the insert ran; on PostgreSQL it does not guarantee that WaveFileID
                // was read back.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Public entry point that forwards to SaveFFTWaveFile and passes its result or exception
        /// straight back.
        /// </summary>
        public bool SaveFFT(WaveFile CurrentWaveFile, byte[] fft_data)
        {
            try
            {
                return SaveFFTWaveFile(CurrentWaveFile, fft_data);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Replaces the FFT row for the wave file's MeasurementID/CategoryID pair. It deletes any
        /// existing rows, drops the first matching cached FFTMeasurement from _FFT, and then
        /// inserts fft_data linked through WaveFileID. The parameters are built as NpgsqlParameter
        /// objects, so the command returned by _Database has to accept Npgsql parameters.
        /// </summary>
        private bool SaveFFTWaveFile(WaveFile CurrentWaveFile, byte[] fft_data)
        {

            // CurrentWaveFile must not be null; its ids pick both the cached entry and the rows to
            // delete.
            FFTMeasurement RemoveFFT = _FFT.Find(delegate (FFTMeasurement CurFFT)
            {
                return CurFFT.CategoryID == CurrentWaveFile.CategoryID && CurFFT.MeasurementID == CurrentWaveFile.MeasurementID;
            });

            _sSQL = String.Format("delete from tbl_trans_fft where mes_id={0} and node_id={1};", CurrentWaveFile.MeasurementID, CurrentWaveFile.CategoryID);
            base.AttachAndExecuteSQL(_sSQL);

            // Removing a null result from Find just returns false, so an FFT that was never cached
            // needs no check.
            _FFT.Remove(RemoveFFT);

            _sSQL = "Insert into tbl_trans_fft (mes_id, wave_id, node_id, fft_data) values (" + base._Database.FormatParameterName("mes_id") + "," + base._Database.FormatParameterName("wave_id") + "," + base._Database.FormatParameterName("node_id") + "," + base._Database.FormatParameterName("fft_data") + ");";

            IDbCommand IDCommand = _Database.GetCommand();
            IDCommand.CommandText = _sSQL;
            IDCommand.Connection = _Database.GetConnection();
            // Unlike SaveWaveFile, this method opens the connection itself when it finds it
            // closed.
            if (IDCommand.Connection.State == System.Data.ConnectionState.Closed)
                IDCommand.Connection.Open();
            IDCommand.CommandTimeout = 0;
            base._Database.Attach(IDCommand);

            try
            {
                NpgsqlParameter ID_MeasurementID = new NpgsqlParameter(_Database.FormatParameterName("mes_id"), CurrentWaveFile.MeasurementID);
                // WaveFileID is whatever SaveWaveFile read back or GetWaveFile loaded, so the wave
                // file should be saved or loaded before its FFT is stored.
                NpgsqlParameter ID_WaveFileID = new NpgsqlParameter(_Database.FormatParameterName("wave_id"), CurrentWaveFile.WaveFileID);
                NpgsqlParameter ID_CategoryID = new NpgsqlParameter(_Database.FormatParameterName("node_id"), CurrentWaveFile.CategoryID);
                NpgsqlParameter ID_FFTData = new NpgsqlParameter(_Database.FormatParameterName("fft_data"), fft_data);

                IDCommand.Parameters.Add(ID_MeasurementID);
                IDCommand.Parameters.Add(ID_WaveFileID);
                IDCommand.Parameters.Add(ID_CategoryID);
                IDCommand.Parameters.Add(ID_FFTData);
                IDCommand.Prepare();
                // Any failure here is rethrown; the old FFT row has already been deleted by then.
                IDCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the wave file for a MeasurementID/CategoryID pair, taken from the cache when
        /// possible and otherwise from tbl_trans_wavefiles. It returns null when no row exists.
        /// With RetrieveWaveFileData false, only the descriptive columns are read and the blob is
        /// left out.
        /// </summary>
        public WaveFile GetWaveFile(int MeasurementID, int CategoryID, bool RetrieveWaveFileData)
        {
            IDataReader IDReader = null;
            WaveFile CurrentWaveFile = null;

            try
            {
                //check cache first to see if we already have his WaveFile
                bool inCacheAndComplete = true;
                // Cases when the cache is active: a miss queries the database, and a hit with a
                // null WaveFileStream also queries it when the data was requested. A hit without
                // data requested is returned as it stands, even if it has no stream. When the
                // cache is off, every call queries the database.
                if (waveFileCacheIsActive == true)
                {
                    CurrentWaveFile = _WaveFiles.Find(delegate (WaveFile CurFile)
                    {
                        return CurFile.CategoryID == CategoryID && CurFile.MeasurementID == MeasurementID;
                    });

                    // if result is not found in the cache, then we got to retrieve it from the database for first time
                    if (CurrentWaveFile == null)
                    {
                        inCacheAndComplete = false;
                    }
                    // else if result is found in the cache, but doesn't have wave data, and we want the wave data, then after getting
                    // the rest of the information associated with the wave file, we need to get the wave data
                    else if (CurrentWaveFile.WaveFileStream == null && RetrieveWaveFileData == true)
                    {
                        inCacheAndComplete = false;
                    }
                }
                else
                {
                    inCacheAndComplete = false;
                }
                
                if (inCacheAndComplete == false)
                {
                    // The two queries differ only in the wave_data column, so a metadata-only read
                    // avoids transferring the blob.
                    if (RetrieveWaveFileData == true)
                        _sSQL = "select wave_id, mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed from tbl_trans_wavefiles where mes_id={0} and node_id={1};";
                    else
                        _sSQL = "select wave_id, mes_id, wave_name, node_id, sample_rate, noof_samples, bits_persample, compressed from tbl_trans_wavefiles where mes_id={0} and node_id={1};";
                    _sSQL = String.Format(_sSQL, MeasurementID, CategoryID);
                    try
                    {
                        IDReader = ExecuteReader(_sSQL);
                        if (IDReader.Read() == true)
                        {
                            // wave_data must be non-null for the byte[] cast. The constructor
                            // receives bits_persample, sample_rate, node_id and the compressed
                            // flag read as a boolean.
                            if (RetrieveWaveFileData == true)
                                CurrentWaveFile = new WaveFile((byte[])IDReader["wave_data"], Convert.ToInt32(IDReader["bits_persample"].ToString()), Convert.ToInt32(IDReader["sample_rate"].ToString()), Convert.ToInt32(IDReader["node_id"].ToString()), Convert.ToBoolean(IDReader["compressed"]));
                            else
                                CurrentWaveFile = new WaveFile();
                            // These fields are set after construction on both branches, so the
                            // metadata-only object ends up with the same descriptive values as the
                            // full one.
                            CurrentWaveFile.WaveFileID = Convert.ToInt32(IDReader["wave_id"].ToString());
                            CurrentWaveFile.MeasurementID = Convert.ToInt32(IDReader["mes_id"].ToString());
                            CurrentWaveFile.WaveFileName = IDReader["wave_name"].ToString();
                            CurrentWaveFile.SampleRate = Convert.ToInt32(IDReader["sample_rate"].ToString());
                            CurrentWaveFile.NumberOfSamples = Convert.ToInt32(IDReader["noof_samples"].ToString());
                            CurrentWaveFile.BitsPerSample = Convert.ToInt32(IDReader["bits_persample"].ToString());
                            CurrentWaveFile.CategoryID = Convert.ToInt32(IDReader["node_id"].ToString());
                        }
                        // Closed here after the single row is read; the finally blocks close it
                        // again if an exception skipped this line.
                        IDReader.Close();
                    }
                    catch (Exception e)
                    {
                        // Rethrown to the outer catch, which wraps it in a GARRALIAException.
                        throw e;
                    }
                    finally
                    {
                        if (IDReader != null)
                            IDReader.Close();
                    }

                    //do not cache wavedatafiles unless we've actually retrieved the wavedata
                    if (RetrieveWaveFileData == true && CurrentWaveFile != null && waveFileCacheIsActive == true)
                    {
                        // Metadata-only results are not cached, so a later request for the data
                        // still reaches the database.
                        _WaveFiles.Add(CurrentWaveFile);
                        if (_WaveFiles.Count > _WaveFileCacheCapacity)
                        {
                            // When the list goes over capacity, the oldest entry at index 0 is
                            // dropped from the cache.
                            WaveFile w = _WaveFiles[0];
                            _WaveFiles.RemoveAt(0);
                        }
                    }
                }

                // Null when neither the cache nor the query produced a file.
                return CurrentWaveFile;
            }
            catch (Exception e)
            {
                // Only e.Message is carried into GARRALIAException, together with the class and
                // method names.
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "GetWaveFile(int MeasurementID, int CategoryID, bool RetrieveWaveFileData)");
            }
            finally
            {
                // Covers exceptions raised before or after the inner reader block.
                if (IDReader != null)
                    IDReader.Close();
            }
        }

        /// <summary>
        /// Convenience overload that always asks for the wave data as well.
        /// </summary>
        public WaveFile GetWaveFile(int MeasurementID, int CategoryID)
        {
            try
            {
                return GetWaveFile(MeasurementID, CategoryID, true);
            }
            catch (Exception e)
            {
                // An exception from the inner overload is already a GARRALIAException, so its
                // message is wrapped a second time under this overload's signature.
                throw new GARRALIAException(e.Message, "MeasurementDataAccess", "GetWaveFile(int MeasurementID, int CategoryID)");
            }
        }
    }
}
