/*
 * Loads accelerometer dynamic measurement rows, and inserts, updates and loads basic humidity
 * measurement rows, by composing SQL text and mapping each result row onto a measurement object.
 * The list queries choose their column list from the store type and the device database version.
 * They limit rows to the given category ids through JoinMeasurementCategoryIDs, then append either
 * the caller's filter text or a date ordering. The single-id overloads delegate to these queries
 * with every related item loaded. The humidity insert and update fill a value list in placeholder
 * order and format it into the shared _sSQL field, and the single-row read looks up sensor and
 * operator through their business logic classes once its reader is closed. Failures reach callers
 * as exceptions, not as return codes.
 */
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Accelero Dynamic

        /// <summary>
        /// Builds one query over the accelerometer measurement table for all given category ids,
        /// optionally joining sensor, sensor type, wave file and operator tables, and maps each row
        /// to an AcceleroDynamicMeasurement. Each Load flag is tested twice, once when adding
        /// columns and joins and once when mapping, and the objects built from the row rely on the
        /// columns that flag added. LoadWaveFileData matters only when LoadWaveFile is also set,
        /// because wave_data is added inside that branch.
        /// </summary>
        public List<AcceleroDynamicMeasurement> GetAcceleroDynamicMeasurements(string[] CategoryIDs, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterConditions)
        {
            StringBuilder sSQL = new StringBuilder();
            IDataReader dr = null;
            List<AcceleroDynamicMeasurement> lstMeasurements = new List<AcceleroDynamicMeasurement>();

            try
            {
                // An empty id array returns an empty list before any query is built or any
                // connection is opened.
                if (CategoryIDs.Length == 0)
                    return lstMeasurements;

                sSQL.Append("select m.mes_id, m.node_id, m.mes_flag, m.mes_rms, m.mes_sensivity, m.mes_filter, m.mes_resonant, m.mes_mixer, m.mes_datetime, m.mes_senserial, m.mes_instserial, m.mes_senlcdate, m.mes_inslcdate, m.mes_avgrpm");
                // The peak and speed columns follow the schema. A SQLite device database below
                // version 7 has only mes_peak, and below version 8 it has mes_recordtime and
                // mes_realpeak. Every other case, including non-SQLite stores and a null
                // DbInformationFromDeviceDB, selects mes_recordtime, mes_speed and mes_realpeak.
                // For example, SQLite version 7 fails the first test and passes the second. The
                // row mapping repeats this exact test, so the two must change together.
                if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7)
                    sSQL.Append(", m.mes_peak ");
                else if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 8)
                    sSQL.Append(", m.mes_recordtime, m.mes_realpeak ");
                else
                    sSQL.Append(", m.mes_recordtime, m.mes_speed, m.mes_realpeak ");

                if (LoadSensor)
                {
                    // Sensor and sensor type columns that the Sensor built from the same row reads
                    // further down.
                    sSQL.Append(", t.st_key, s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four");
                }
                if (LoadWaveFile)
                {
                    sSQL.Append(" , w.wave_id, w.wave_name, w.sample_rate, w.noof_samples, w.bits_persample, w.compressed ");
                    if (LoadWaveFileData)
                    {
                        sSQL.Append(", w.wave_data ");
                    }
                }
                if (LoadOperator)
                {
                    sSQL.Append(" , o.op_id, o.op_name, o.op_active ");
                }

                sSQL.Append(" from tbl_tran_measur_acceleroextended m ");

                if (LoadSensor)
                {
                    // Left outer joins keep measurements that have no matching sensor, wave file
                    // or operator; the joined columns of such rows come back NULL.
                    sSQL.Append(" left outer join tbl_mast_sensors s on m.mes_softid = s.soft_id\r\n                                  left outer join tbl_mast_sensortypes t on t.st_id = s.st_id");
                }

                if (LoadWaveFile)
                {
                    // A wave file belongs to a measurement only when both node_id and mes_id
                    // match.
                    sSQL.Append(" left outer join tbl_trans_wavefiles w on w.node_id = m.node_id and w.mes_id = m.mes_id ");
                }
                if (LoadOperator)
                {
                    sSQL.Append(" left outer join tbl_mast_operators o on o.op_id = m.mes_op_id");
                }

                // Ids go through JoinMeasurementCategoryIDs, so only integer text reaches the IN
                // list.
                sSQL.Append(" where m.node_id in (" + JoinMeasurementCategoryIDs(CategoryIDs) + ")");

                // FilterConditions is appended verbatim right after the IN clause, so it must be
                // SQL that fits there, such as an extra "and" condition or an order by. When it is
                // given, the default mes_datetime ordering is left out and only the caller's text
                // sets the order.
                if (FilterConditions != string.Empty)
                {
                    sSQL.Append(" ");
                    sSQL.Append(FilterConditions);
                    sSQL.Append(";");
                }
                else
                {
                    sSQL.Append(" order by m.mes_datetime;");
                }

                // The connection is opened before ExecuteReader runs the text.
                _Database.OpenConnection();
                dr = ExecuteReader(sSQL.ToString());

                while (dr.Read())
                {
                    AcceleroDynamicMeasurement m = new AcceleroDynamicMeasurement();

                    // Each value is read through ToString; a NULL column holds DBNull, whose text
                    // is empty, so the empty checks below leave a property at its default instead
                    // of passing empty text to Convert.
                    m.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                    m.CategoryID = Convert.ToInt32(dr["node_id"].ToString());
                    // SQLite returns the flag as text that Convert.ToBoolean parses as "True" or
                    // "False"; other stores return a number, which is converted to int first, so
                    // any non-zero value becomes true.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        m.IsManuallyEntered = Convert.ToBoolean(dr["mes_flag"].ToString());
                    else
                        m.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(dr["mes_flag"].ToString()));
                    if (dr["mes_rms"].ToString() != string.Empty)
                        m.MeasuredPrimeValue = Convert.ToDouble(dr["mes_rms"].ToString());
                    if (dr["mes_sensivity"].ToString() != string.Empty)
                        m.Sensitivity = Convert.ToDouble(dr["mes_sensivity"].ToString());
                    if (dr["mes_filter"].ToString() != string.Empty)
                        m.LPFilterFrequency = Convert.ToInt32(dr["mes_filter"].ToString());
                    if (dr["mes_resonant"].ToString() != string.Empty)
                        m.ResonantFrequency = Convert.ToInt32(dr["mes_resonant"].ToString());
                    if (dr["mes_mixer"].ToString() != string.Empty)
                        m.MixerFrequency = Convert.ToInt32(dr["mes_mixer"].ToString());

                    // mes_datetime has no empty check, so a NULL date makes Convert.ToDateTime
                    // throw and ends the whole read through the catch below.
                    m.MeasuredDateTime = Convert.ToDateTime(dr["mes_datetime"].ToString());
                    if (dr["mes_senserial"].ToString() != string.Empty)
                        m.SensorSerial = Convert.ToInt32(dr["mes_senserial"].ToString());
                    if (dr["mes_instserial"].ToString() != string.Empty)
                        m.InstrumentSerial = Convert.ToInt32(dr["mes_instserial"].ToString());
                    if (dr["mes_senlcdate"].ToString() != string.Empty)
                        m.SensorLCDateTime = Convert.ToDateTime(dr["mes_senlcdate"].ToString());
                    if (dr["mes_inslcdate"].ToString() != string.Empty)
                        m.InstrumentLCDateTime = Convert.ToDateTime(dr["mes_inslcdate"].ToString());

                    if (dr["mes_avgrpm"].ToString() != string.Empty)
                        m.AverageRPM = Convert.ToInt32(dr["mes_avgrpm"].ToString());

                    // Same version test as the select list, so each branch reads only columns its
                    // branch selected; the oldest schema fills RealPeakValue from mes_peak and
                    // leaves RecordTime and Speed unset.
                    if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7)
                    {
                        if (dr["mes_peak"].ToString() != string.Empty)
                            m.RealPeakValue = Convert.ToDouble(dr["mes_peak"].ToString());
                    }
                    else if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 8)
                    {
                        if (dr["mes_realpeak"].ToString() != string.Empty)
                            m.RealPeakValue = Convert.ToDouble(dr["mes_realpeak"].ToString());

                        if (dr["mes_recordtime"].ToString() != string.Empty)
                            m.RecordTime = Convert.ToInt32(dr["mes_recordtime"].ToString());
                    }
                    else
                    {
                        if (dr["mes_realpeak"].ToString() != string.Empty)
                            m.RealPeakValue = Convert.ToDouble(dr["mes_realpeak"].ToString());

                        if (dr["mes_recordtime"].ToString() != string.Empty)
                            m.RecordTime = Convert.ToInt32(dr["mes_recordtime"].ToString());

                        if (dr["mes_speed"].ToString() != string.Empty)
                            m.Speed = Convert.ToDouble(dr["mes_speed"].ToString());
                    }

                    if (LoadSensor)
                    {
                        // Sensor and Operator are built from the current row, which carries the
                        // joined columns selected above.
                        m.Sensor = new UltraWave_Suite.Sensor.Sensor(dr);
                    }
                    if (LoadOperator)
                    {
                        m.Operator = new UltraWave_Suite.Operator.Operator(dr);
                    }

                    // wave_id is NULL when the left join found no wave file, and AttachedWaveFile
                    // then stays unset.
                    if (LoadWaveFile && dr["wave_id"] != System.DBNull.Value)
                    {
                        m.AttachedWaveFile = new WaveFile(dr);
                    }

                    // Every mapped row is logged at verbose level with the store type and the
                    // measurement's text.
                    Log.Instance.LogMsg("ultrasound extended measurement data read from DB D- " + _Database.DbType.ToString() + " Info - " + m.ToString(), Log.Level.Verbose);
                    lstMeasurements.Add(m);
                }
                // The reader is closed here on success, and the finally block closes it when
                // reading or mapping throws.
                dr.Close();

                return lstMeasurements;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException carrying only the message. The method
                // label string is fixed text.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetUltrasoundExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)");
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Parses each id as an integer with the invariant culture and prints it back the same way,
        /// then joins the results with commas. For example {"7", "+05", " 12 "} gives "7,5,12".
        /// Text that is not an integer makes int.Parse throw, and the caller's catch then handles
        /// it.
        /// </summary>
        private static string JoinMeasurementCategoryIDs(string[] CategoryIDs)
        {
            List<string> lIDs = new List<string>();
            foreach (string sID in CategoryIDs)
                lIDs.Add(int.Parse(sID, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
            return string.Join(",", lIDs);
        }

        /// <summary>
        /// Single-category form: wraps the id in a one-element array and loads sensor, operator,
        /// wave file and wave data with the caller's filter.
        /// </summary>
        public List<AcceleroDynamicMeasurement> GetAcceleroDynamicMeasurements(int CategoryID, string FilterConditions)
        {
            try
            {
                List<string> lCategoryIDs = new List<string>();
                lCategoryIDs.Add(CategoryID.ToString());

                return GetAcceleroDynamicMeasurements(lCategoryIDs.ToArray(), true, true, true, true, FilterConditions);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Humidity

        /// <summary>
        /// Inserts one humidity row and returns the id that the LastInsertID query reads back, or
        /// null when that query yields no row. On SQLite the caller's MeasurementID is written as
        /// mes_id and no operator is stored. Elsewhere the database assigns mes_id and the operator
        /// id is written. Values are added to lVals in the exact order of the chosen template's
        /// placeholders, so a new column needs its Add at the matching position.
        /// </summary>
        private int? SaveHumidityMeasurement(HumidityMeasurement CurrentMeasurement)
        {
            List<string> lVals = new List<string>();

            // The SQLite template puts mes_id at {0}, which shifts every later value by one
            // placeholder; both templates take eleven values.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "insert into tbl_tran_measur_humiditybasic (mes_id, node_id, mes_flag, mes_softid, mes_dry, mes_relativehumidity, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate) values ({0},{1},{2},'{3}',{4},{5},'{6}',{7},{8},{9},{10});";
                lVals.Add(CurrentMeasurement.MeasurementID.ToString());
            }
            else
            {
                _sSQL = "insert into tbl_tran_measur_humiditybasic (node_id, mes_flag, mes_softid, mes_dry, mes_relativehumidity, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_op_id) values ({0},{1},'{2}',{3},{4},'{5}',{6},{7},{8},{9},{10});";
            }

            lVals.Add(CurrentMeasurement.CategoryID.ToString());
            // Convert.ToInt32 turns the flag into 1 or 0.
            lVals.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // Single quotes in the soft id are doubled because the template wraps this value in
            // quotes; a null SoftID is formatted by String.Format as empty text, giving ''.
            lVals.Add(CurrentMeasurement.Sensor.SoftID == null ? null : CurrentMeasurement.Sensor.SoftID.Replace("'", "''"));

            // A missing value becomes the SQL literal null; a present one is formatted with
            // BLShared.NumberFormatInfo_P rather than the thread's current culture.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));

            if (CurrentMeasurement.MeasuredRelativeHumidityValue == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.MeasuredRelativeHumidityValue.Value.ToString(BLShared.NumberFormatInfo_P));


            // The template adds the quotes around this value itself; fractions of a second are
            // dropped by the format.
            lVals.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.SensorSerial.ToString());

            if (CurrentMeasurement.InstrumentSerial == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.InstrumentSerial.ToString());

            // DateTime.MinValue stands for an unset date and is stored as null; other dates carry
            // their own quotes here, because the template leaves these placeholders unquoted.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                lVals.Add("null");
            else
                lVals.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                lVals.Add("null");
            else
                lVals.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            // The operator id fills the last placeholder, which only the non-SQLite template has.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
                lVals.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            // _sSQL is a field that the other humidity methods also overwrite, so its text holds
            // only for the current call.
            _sSQL = String.Format(_sSQL, lVals.ToArray());

            // The appended statement makes the first column of the reader the inserted id.
            _sSQL += _Database.LastInsertID("");

            IDataReader dr = null;
            int? nMeasurementID = null;

            try
            {
                // Only the first row of the reader is read, and its first column is converted
                // through its text.
                dr = AttachAndExecuteReader(_sSQL);
                if (dr.Read())
                    nMeasurementID = Convert.ToInt32(dr[0].ToString());

                dr.Close();

                return nMeasurementID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Rewrites the value, date, serial and operator columns of an existing humidity row chosen
        /// by MeasurementID; node_id, mes_flag and mes_softid stay as they were. It returns true on
        /// success and never returns false, because any failure leaves as an exception. mes_id
        /// always fills the last placeholder: {7} on SQLite and {8} elsewhere, after the operator
        /// id.
        /// </summary>
        private bool UpdateHumidityMeasurement(HumidityMeasurement CurrentMeasurement)
        {
            List<string> lVals = new List<string>();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_tran_measur_humiditybasic set mes_dry={0}, mes_relativehumidity={1}, mes_datetime='{2}', mes_senserial={3}, mes_instserial={4}, mes_senlcdate={5}, mes_inslcdate={6} where mes_id={7};";
            }
            else
            {
                _sSQL = "update tbl_tran_measur_humiditybasic set mes_dry={0}, mes_relativehumidity={1}, mes_datetime='{2}', mes_senserial={3}, mes_instserial={4}, mes_senlcdate={5}, mes_inslcdate={6}, mes_op_id={7} where mes_id={8};";
            }

            // Values are formatted by the same rules as the insert: the literal null for missing
            // values, the shared number format, and self-quoted dates.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));

            if (CurrentMeasurement.MeasuredRelativeHumidityValue == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.MeasuredRelativeHumidityValue.Value.ToString(BLShared.NumberFormatInfo_P));


            lVals.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.SensorSerial.ToString());

            if (CurrentMeasurement.InstrumentSerial == null)
                lVals.Add("null");
            else
                lVals.Add(CurrentMeasurement.InstrumentSerial.ToString());

            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                lVals.Add("null");
            else
                lVals.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                lVals.Add("null");
            else
                lVals.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");

            if (_Database.DbType != DAShared.DbTypes.SQLite)
                lVals.Add(CurrentMeasurement.Operator.OperatorID.ToString());

            // MeasurementID fills the where clause, so it must name an existing row; if it matches
            // none, no row changes and true is still returned.
            lVals.Add(CurrentMeasurement.MeasurementID.ToString());

            _sSQL = String.Format(_sSQL, lVals.ToArray());

            try
            {
                AttachAndExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads one humidity row by id and returns null when none matches. Optional columns are
        /// selected only when needed, and every read of them is guarded by the same condition as
        /// its select. Sensor and operator are then fetched by soft id and operator id through
        /// their business logic classes, not through joins.
        /// </summary>
        private HumidityMeasurement GetHumidityMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel)
        {
            SensorBusinessLogic sbl = new SensorBusinessLogic();
            OperatorBusinessLogic obl = new OperatorBusinessLogic();
            IDataReader dr = null;
            HumidityMeasurement objMeasurement = null;
            string sSoftID = string.Empty;
            int? nOpID = null;

            _sSQL = "select mes_id, node_id, mes_flag, mes_dry, mes_relativehumidity, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate";
            if (LoadSensor)
                _sSQL += ", mes_softid";
            // On SQLite mes_op_id is never selected, so nOpID stays null and no operator is loaded
            // even when LoadOperator is true.
            if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                _sSQL += ", mes_op_id";
            _sSQL += " from tbl_tran_measur_humiditybasic where mes_id={0};";

            // MeasurementID is an int, so the formatted where clause always holds a plain number.
            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {
                dr = ExecuteReader(_sSQL);
                // Only the first row is used, since the query filters on a single mes_id.
                if (dr.Read())
                {
                    objMeasurement = new HumidityMeasurement();
                    objMeasurement.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                    objMeasurement.CategoryID = Convert.ToInt32(dr["node_id"].ToString());
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        objMeasurement.IsManuallyEntered = Convert.ToBoolean(dr["mes_flag"].ToString());
                    else
                        objMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(dr["mes_flag"].ToString()));
                    if (LoadSensor)
                        sSoftID = dr["mes_softid"].ToString();
                    if (dr["mes_dry"].ToString() != string.Empty)
                        objMeasurement.MeasuredPrimeValue = Convert.ToDouble(dr["mes_dry"].ToString());
                    if (dr["mes_relativehumidity"].ToString() != string.Empty)
                        objMeasurement.MeasuredRelativeHumidityValue = Convert.ToDouble(dr["mes_relativehumidity"].ToString());

                    objMeasurement.MeasuredDateTime = Convert.ToDateTime(dr["mes_datetime"].ToString());
                    if (dr["mes_senserial"].ToString() != string.Empty)
                        objMeasurement.SensorSerial = Convert.ToInt32(dr["mes_senserial"].ToString());
                    if (dr["mes_instserial"].ToString() != string.Empty)
                        objMeasurement.InstrumentSerial = Convert.ToInt32(dr["mes_instserial"].ToString());
                    if (dr["mes_senlcdate"].ToString() != string.Empty)
                        objMeasurement.SensorLCDateTime = Convert.ToDateTime(dr["mes_senlcdate"].ToString());
                    if (dr["mes_inslcdate"].ToString() != string.Empty)
                        objMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dr["mes_inslcdate"].ToString());
                    // When operators are requested, a NULL or absent mes_op_id leaves nOpID unset.
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite && dr["mes_op_id"].ToString() != string.Empty)
                        nOpID = Convert.ToInt32(dr["mes_op_id"].ToString());
                }
                dr.Close();


                // These lookups run after the reader is closed, so they never overlap with it, and
                // they are skipped when no row was found.
                if (objMeasurement != null)
                {
                    if (LoadOperator && nOpID != null)
                        objMeasurement.Operator = obl.RetrieveOperator(Convert.ToInt32(nOpID));
                    if (LoadSensor)
                        objMeasurement.Sensor = sbl.RetrieveSensor(sSoftID);
                }
                return objMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Loads the measurement with sensor, operator and LoadAlarmLevel all set to true.
        /// </summary>
        public HumidityMeasurement GetHumidityMeasurement(int MeasurementID)
        {
            try
            {
                return GetHumidityMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same flow as the accelerometer list query, over the humidity table and with no wave
        /// files: columns by schema version, optional sensor and operator joins, the IN list, then
        /// the caller's filter or date ordering. An empty id array returns an empty list before any
        /// query is built.
        /// </summary>
        public List<HumidityMeasurement> GetHumidityMeasurements(string[] CategoryIDs, bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel, string FilterConditions)
        {
            StringBuilder sSQL = new StringBuilder();
            IDataReader dr = null;
            List<HumidityMeasurement> lstMeasurements = new List<HumidityMeasurement>();

            try
            {
                if (CategoryIDs.Length == 0)
                    return lstMeasurements;

                sSQL.Append("select m.mes_id, m.node_id, m.mes_flag, m.mes_datetime, m.mes_senserial, m.mes_instserial, m.mes_senlcdate, m.mes_inslcdate");
                // SQLite device databases below version 7 keep the dry and relative humidity
                // values in mes_rms and mes_peak; the mapping below applies the same test and
                // reads them into the same two properties.
                if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7)
                    sSQL.Append(", m.mes_rms, m.mes_peak");
                else
                    sSQL.Append(", m.mes_dry, m.mes_relativehumidity");
                if (LoadSensor)
                {
                    sSQL.Append(", t.st_key, s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four");
                }
                if (LoadOperator)
                {
                    sSQL.Append(" , o.op_id, o.op_name, o.op_active ");
                }
                sSQL.Append(" from tbl_tran_measur_humiditybasic m ");

                if (LoadSensor)
                {
                    sSQL.Append(" left outer join tbl_mast_sensors s on m.mes_softid = s.soft_id\r\n                                  left outer join tbl_mast_sensortypes t on t.st_id = s.st_id");
                }
                if (LoadOperator)
                {
                    sSQL.Append(" left outer join tbl_mast_operators o on o.op_id = m.mes_op_id");
                }

                sSQL.Append(" where m.node_id in (" + JoinMeasurementCategoryIDs(CategoryIDs) + ")");

                if (FilterConditions != string.Empty)
                {
                    sSQL.Append(" ");
                    sSQL.Append(FilterConditions);
                    sSQL.Append(";");
                }
                else
                {
                    sSQL.Append(" order by m.mes_datetime;");
                }

                // The command is built here from _Database's command and connection, and the
                // connection is opened before the command executes.
                IDbCommand dbCommand = _Database.GetCommand();
                dbCommand.CommandText = sSQL.ToString();
                dbCommand.Connection = _Database.GetConnection();

                _Database.OpenConnection();
                dr = dbCommand.ExecuteReader();

                while (dr.Read())
                {
                    HumidityMeasurement hm = new HumidityMeasurement();

                    hm.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                    hm.CategoryID = Convert.ToInt32(dr["node_id"].ToString());
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        hm.IsManuallyEntered = Convert.ToBoolean(dr["mes_flag"].ToString());
                    else
                        hm.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(dr["mes_flag"].ToString()));

                    // For example, on the oldest schema mes_rms fills MeasuredPrimeValue and
                    // mes_peak fills MeasuredRelativeHumidityValue; newer schemas and other stores
                    // read mes_dry and mes_relativehumidity.
                    if (_Database.DbType == DAShared.DbTypes.SQLite && BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7)
                    {
                        if (dr["mes_rms"].ToString() != string.Empty)
                            hm.MeasuredPrimeValue = Convert.ToDouble(dr["mes_rms"].ToString());
                        if (dr["mes_peak"].ToString() != string.Empty)
                            hm.MeasuredRelativeHumidityValue = Convert.ToDouble(dr["mes_peak"].ToString());
                    }
                    else
                    {
                        if (dr["mes_dry"].ToString() != string.Empty)
                            hm.MeasuredPrimeValue = Convert.ToDouble(dr["mes_dry"].ToString());
                        if (dr["mes_relativehumidity"].ToString() != string.Empty)
                            hm.MeasuredRelativeHumidityValue = Convert.ToDouble(dr["mes_relativehumidity"].ToString());
                    }

                    hm.MeasuredDateTime = Convert.ToDateTime(dr["mes_datetime"].ToString());
                    if (dr["mes_senserial"].ToString() != string.Empty)
                        hm.SensorSerial = Convert.ToInt32(dr["mes_senserial"].ToString());
                    if (dr["mes_instserial"].ToString() != string.Empty)
                        hm.InstrumentSerial = Convert.ToInt32(dr["mes_instserial"].ToString());
                    if (dr["mes_senlcdate"].ToString() != string.Empty)
                        hm.SensorLCDateTime = Convert.ToDateTime(dr["mes_senlcdate"].ToString());
                    if (dr["mes_inslcdate"].ToString() != string.Empty)
                        hm.InstrumentLCDateTime = Convert.ToDateTime(dr["mes_inslcdate"].ToString());

                    // Sensor and Operator are built from the joined columns of the current row.
                    if (LoadSensor)
                    {
                        hm.Sensor = new UltraWave_Suite.Sensor.Sensor(dr);
                    }
                    if (LoadOperator)
                    {
                        hm.Operator = new UltraWave_Suite.Operator.Operator(dr);
                    }

                    Log.Instance.LogMsg("Humidity measurement data read from DB - " + _Database.DbType.ToString() + " Info - " + hm.ToString(), Log.Level.Verbose);

                    lstMeasurements.Add(hm);
                }
                dr.Close();

                return lstMeasurements;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Single-category form with every related item loaded and an empty filter, so rows come
        /// back in mes_datetime order.
        /// </summary>
        public List<HumidityMeasurement> GetHumidityMeasurements(int CategoryID)
        {
            try
            {
                List<string> lCategoryIDs = new List<string>();
                lCategoryIDs.Add(CategoryID.ToString());

                return GetHumidityMeasurements(lCategoryIDs.ToArray(), true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
