/*
 * Reads and writes dynamic measurement records by composing SQL text and mapping result rows onto
 * measurement objects. The ultrasound reader fetches one row per named parameter value for a
 * category, ordered so that rows of one reading point sit together. It folds each run of those
 * rows into a single ExtendedMeasurement. The accelerometer methods insert, update and fetch one
 * row of tbl_tran_measur_acceleroextended, and each has an SQLite variant that sets mes_id
 * explicitly and leaves out the operator column. Saving and loading call the wave-file helpers
 * after the main row is written or read, and fetching can also pull sensor and operator objects
 * through their business-logic classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Exceptions;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        #region "methods: public - Ultrawave [reading340]"

        /// <summary>
        /// Returns an empty list when categoryId is null or the query finds no rows. Otherwise it
        /// returns one ExtendedMeasurement per distinct readingpointofmeasuredynamic in the
        /// category, in query order.
        /// </summary>
        public List<ExtendedMeasurement> GetUltrasoundExtendedMeasurementsFrom340(int? categoryId, List<DynamicReading340Result> dynamicReading340ResultList)
        {
            StringBuilder sqlStringBuilder = new StringBuilder();
            // Declared outside the try so the finally block can close the reader if the query or
            // any conversion throws.
            IDataReader dr = null;
            List<ExtendedMeasurement> MeasurementList = new List<ExtendedMeasurement>();
            // Holds the reading-point id of the measurement being assembled. A change in this id
            // between consecutive rows closes the current measurement and starts a new one.
            int? tmpReadingPointOfMeasureDynamicId = null;
            ExtendedMeasurement NewMeasurement = null;

            try
            {
                // A null category yields an empty list without touching the database.
                if (!categoryId.HasValue) return MeasurementList;
                
                // Each result row is one named parameter value (B.name, A.valuedouble) joined with
                // its reading's date and its waveform length. Ordering by
                // readingpointofmeasuredynamic keeps all rows of one reading point adjacent, which
                // the grouping loop depends on; within the filtered category the first sort key is
                // constant. The category id is converted to int before it is spliced into the
                // text.
                sqlStringBuilder.Append(
                    @"select A.pointofmeasuredynamic, A.readingpointofmeasuredynamic, A.sensorserialnumber, A.valuedouble, A.deviceserialnumber, A.sensorlastcalibdate, A.devicelastcalibdate, B.name, C.readingdatetime, D.timelength
                             from readingpointofmeasuredynparam A, pointofmeasuredynparam B, readingasset C, readingwaveform D
                             where	A.pointofmeasuredynparam = B.id and
	                                A.readingasset = C.id and
	                                A.readingpointofmeasuredynamic = D.readingpointofmeasuredynamic and
                                    A.pointofmeasuredynamic = " + Convert.ToInt32(categoryId).ToString() + @"
                             order by A.pointofmeasuredynamic, A.readingpointofmeasuredynamic, A.id");
                
                // The same reader serves both the first-row step and the loop, and is closed at
                // the end or in finally.
                dr = ExecuteReader(sqlStringBuilder.ToString());
                
                // The first row is consumed separately so the loop always has a current
                // measurement to compare against and later to add. With no rows the method returns
                // the empty list here.
                if (dr.Read())
                {
                    // получили тестовую запись
                    NewMeasurement = new ExtendedMeasurement();
                    // Values are read through ToString and then converted. A database null reads
                    // as an empty string, which is why the optional fields below are tested
                    // against string.Empty first.
                    tmpReadingPointOfMeasureDynamicId = Convert.ToInt32(dr["readingpointofmeasuredynamic"].ToString());
                    NewMeasurement.CategoryID = categoryId;
                    NewMeasurement.IsManuallyEntered = false;
                    // Only four parameter names are mapped, compared in lower case: rms to
                    // MeasuredPrimeValue, max rms to MeasuredPeakValue, peak to RealPeakValue and
                    // sensivity to Sensitivity. Rows with any other name still belong to the group
                    // but set nothing. A repeated name within one group overwrites the earlier
                    // value.
                    if (dr["name"].ToString().ToLower() == "rms")
                        NewMeasurement.MeasuredPrimeValue = Convert.ToDouble(dr["valuedouble"].ToString());
                    else if (dr["name"].ToString().ToLower() == "max rms")
                        NewMeasurement.MeasuredPeakValue = Convert.ToDouble(dr["valuedouble"].ToString());
                    else if (dr["name"].ToString().ToLower() == "peak")
                        NewMeasurement.RealPeakValue = Convert.ToDouble(dr["valuedouble"].ToString());
                    else if (dr["name"].ToString().ToLower() == "sensivity")
                        NewMeasurement.Sensitivity = Convert.ToDouble(dr["valuedouble"].ToString());

                    // Date, serials, calibration dates and record time are taken from the first
                    // row of each group only. Later rows of the same group contribute just their
                    // parameter value.
                    NewMeasurement.MeasuredDateTime = Convert.ToDateTime(dr["readingdatetime"].ToString());

                    if (dr["sensorserialnumber"].ToString() != string.Empty)
                        NewMeasurement.SensorSerial = Convert.ToInt32(dr["sensorserialnumber"].ToString());

                    if (dr["deviceserialnumber"].ToString() != string.Empty)
                        NewMeasurement.InstrumentSerial = Convert.ToInt32(dr["deviceserialnumber"].ToString());

                    if (dr["sensorlastcalibdate"].ToString() != string.Empty)
                        NewMeasurement.SensorLCDateTime = Convert.ToDateTime(dr["sensorlastcalibdate"].ToString());

                    if (dr["devicelastcalibdate"].ToString() != string.Empty)
                        NewMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dr["devicelastcalibdate"].ToString());

                    if (dr["timelength"].ToString() != string.Empty)
                        NewMeasurement.RecordTime = Convert.ToInt32(dr["timelength"].ToString());
                }
                else
                {
                    // возвращаем пустой список - тестовых записей нет
                    return MeasurementList;
                }

                // собираем остальные записи
                while (dr.Read())
                {
                    // Example: rows with reading points 5, 5, 7 and names rms, peak, rms give two
                    // measurements. The first gets MeasuredPrimeValue and RealPeakValue from point
                    // 5. The second gets MeasuredPrimeValue from point 7 and is added after the
                    // loop.
                    int tmpCurrentReadingPointOfMeasureDynamicId = Convert.ToInt32(dr["readingpointofmeasuredynamic"].ToString());

                    // если еще одно измерении той же категории
                    if (tmpCurrentReadingPointOfMeasureDynamicId == tmpReadingPointOfMeasureDynamicId)
                    {
                        // Same reading point as the previous row, so only this row's parameter
                        // value is merged into the measurement already open.
                        if (dr["name"].ToString().ToLower() == "rms")
                            NewMeasurement.MeasuredPrimeValue = Convert.ToDouble(dr["valuedouble"].ToString());
                        else if (dr["name"].ToString().ToLower() == "max rms")
                            NewMeasurement.MeasuredPeakValue = Convert.ToDouble(dr["valuedouble"].ToString());
                        else if (dr["name"].ToString().ToLower() == "peak")
                            NewMeasurement.RealPeakValue = Convert.ToDouble(dr["valuedouble"].ToString());
                        else if (dr["name"].ToString().ToLower() == "sensivity")
                            NewMeasurement.Sensitivity = Convert.ToDouble(dr["valuedouble"].ToString());
                    }
                    else
                    {
                        // новое измерение - записываем старое, создаем новое
                        Log.Instance.LogMsg("ultrasound extended measurement data read from DB B- " +
                                            _Database.DbType.ToString() + " Info - " + NewMeasurement.ToString(),
                                            Log.Level.Verbose);
                        // записываем результат старого измерения
                        MeasurementList.Add(NewMeasurement);
                        // создаем новое
                        NewMeasurement = new ExtendedMeasurement();
                        // CategoryID here comes from the row rather than from the categoryId
                        // argument; the where clause makes them equal.
                        NewMeasurement.CategoryID = Convert.ToInt32(dr["pointofmeasuredynamic"].ToString());
                        NewMeasurement.IsManuallyEntered = false;
                        NewMeasurement.MeasuredDateTime = Convert.ToDateTime(dr["readingdatetime"].ToString());

                        if (dr["sensorserialnumber"].ToString() != string.Empty)
                            NewMeasurement.SensorSerial = Convert.ToInt32(dr["sensorserialnumber"].ToString());

                        if (dr["deviceserialnumber"].ToString() != string.Empty)
                            NewMeasurement.InstrumentSerial = Convert.ToInt32(dr["deviceserialnumber"].ToString());

                        if (dr["sensorlastcalibdate"].ToString() != string.Empty)
                            NewMeasurement.SensorLCDateTime = Convert.ToDateTime(dr["sensorlastcalibdate"].ToString());

                        if (dr["devicelastcalibdate"].ToString() != string.Empty)
                            NewMeasurement.InstrumentLCDateTime = Convert.ToDateTime(dr["devicelastcalibdate"].ToString());

                        if (dr["timelength"].ToString() != string.Empty)
                            NewMeasurement.RecordTime = Convert.ToInt32(dr["timelength"].ToString());
                    }

                    // Updated after every row, so the comparison is always against the immediately
                    // preceding row.
                    tmpReadingPointOfMeasureDynamicId = tmpCurrentReadingPointOfMeasureDynamicId;
                } // end while record

                    // don't forget to include last record
                Log.Instance.LogMsg("ultrasound extended measurement data read from DB C- " +
                                    _Database.DbType.ToString() + " Info - " + NewMeasurement.ToString(),
                                    Log.Level.Verbose);
                // The last measurement is never added inside the loop, because no later row with a
                // different id closes it. Adding it here cannot add null, since the first-row
                // branch guaranteed NewMeasurement is set.
                MeasurementList.Add(NewMeasurement);
                    
                // The finally block closes the reader again and also covers paths where an
                // exception skips this line.
                dr.Close();
                    
                return MeasurementList;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException carrying only the original message text.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess",
                                       "GetUltrasoundExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)");
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    dr = null;
                }
            }
        }

        /// <summary>
        /// Wraps the single CategoryID in a one-element string array and delegates to the array
        /// overload. It passes true for the first three flags and false for the fourth, together
        /// with the filter text. Exceptions are rethrown from here.
        /// </summary>
        public List<ExtendedMeasurement> GetUltrasoundExtendedMeasurements(int CategoryID, string FilterConditions)
        {
            try
            {
                List<string> CategoryListArr = new List<string>();
                CategoryListArr.Add(CategoryID.ToString());
                return GetUltrasoundExtendedMeasurements(CategoryListArr.ToArray(), true, true, true, false, FilterConditions);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region "methods: public - Accelerometer - dynamic [not in use]"
        
        /// <summary>
        /// Inserts one accelerometer measurement, saves its attached wave file if there is one, and
        /// returns the new id, or null when the id query yields no row. CurrentMeasurement.Sensor
        /// must be set, and off SQLite CurrentMeasurement.Operator too, because both are
        /// dereferenced while building parameters.
        /// </summary>
        private int? SaveAcceleroDynamicMeasurement(AcceleroDynamicMeasurement CurrentMeasurement)
        {
            #region "Save Data"
            List<string> ParameterArr = new List<string>();
            // On SQLite the insert supplies mes_id from MeasurementID and omits mes_op_id. On
            // other databases the id is left to the database and the operator id is written. Both
            // templates have 18 placeholders, {0} to {17}.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL = @"insert into tbl_tran_measur_acceleroextended (mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_recordtime, mes_speed) values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8},{9},'{10}',{11},{12},{13},{14},{15},{16},{17});";
            else
                _sSQL = @"insert into tbl_tran_measur_acceleroextended (node_id, mes_flag, mes_softid, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_op_id, mes_recordtime, mes_speed) values ({0},{1},'{2}',{3},{4},{5},{6},{7},{8},'{9}',{10},{11},{12},{13},{14},{15},{16},{17});";


            // ParameterArr must follow the chosen template's order exactly. The SQLite-only mes_id
            // at the front and the non-SQLite operator id after AverageRPM shift every later
            // index, so both templates line up only because these two conditional adds sit where
            // they are.
            if (_Database.DbType == DAShared.DbTypes.SQLite) ParameterArr.Add(CurrentMeasurement.MeasurementID.ToString());
            ParameterArr.Add(CurrentMeasurement.CategoryID.ToString());
            ParameterArr.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            // Single quotes are doubled because the soft id lands inside quotes in the template. A
            // null soft id becomes a null array entry, which string.Format renders as an empty
            // string, so the column gets '' rather than SQL null.
            ParameterArr.Add(CurrentMeasurement.Sensor.SoftID == null ? null : CurrentMeasurement.Sensor.SoftID.Replace("'", "''"));
            // Each missing optional value is written as the bare word null, so the templates leave
            // these placeholders unquoted. Doubles are formatted with BLShared.NumberFormatInfo_P,
            // integers with the default ToString.
            if (!CurrentMeasurement.MeasuredPrimeValue.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));
            if (!CurrentMeasurement.RealPeakValue.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));
            if (!CurrentMeasurement.Sensitivity.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.NumberFormatInfo_P));
            if (!CurrentMeasurement.LPFilterFrequency.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            if (!CurrentMeasurement.ResonantFrequency.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.ResonantFrequency.ToString());
            if (!CurrentMeasurement.MixerFrequency.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.MixerFrequency.ToString());
            // MeasuredDateTime is always written. Its quotes come from the template, unlike the
            // calibration dates below.
            ParameterArr.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!CurrentMeasurement.SensorSerial.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.SensorSerial.ToString());
            if (!CurrentMeasurement.InstrumentSerial.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.InstrumentSerial.ToString());
            // DateTime.MinValue means no calibration date and is stored as null. Real dates carry
            // their own quotes, because the placeholder must stay unquoted to accept null.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (!CurrentMeasurement.AverageRPM.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.AverageRPM.ToString());
            // The operator id is added only off SQLite, matching mes_op_id's position between
            // mes_avgrpm and mes_recordtime in that template.
            if (_Database.DbType != DAShared.DbTypes.SQLite) ParameterArr.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            if (!CurrentMeasurement.RecordTime.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.RecordTime.ToString());
            if (!CurrentMeasurement.Speed.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.Speed.Value.ToString(BLShared.NumberFormatInfo_P));

            _sSQL = string.Format(_sSQL, ParameterArr.ToArray());
            // The text returned by LastInsertID is appended so the same command returns the new
            // row's id as the first column of the reader's first row.
            _sSQL += _Database.LastInsertID("");

            IDataReader dr = null;
            int? MeasurementID = null;
            try
            {
                // must use attachedandexecutereader because of dataaccess.closeconnection
                dr = AttachAndExecuteReader(_sSQL);
                // If the reader yields no row, MeasurementID stays null and the wave-file step
                // below is skipped.
                if (dr.Read()) MeasurementID = Convert.ToInt32(dr[0].ToString());
                dr.Close();
                #endregion

                #region "Save Related Data"

                // The wave file is stamped with the measurement's category and the new id before
                // saving, so it refers to the row just inserted.
                if (MeasurementID.HasValue && CurrentMeasurement.AttachedWaveFile != null)
                {
                    CurrentMeasurement.AttachedWaveFile.CategoryID = CurrentMeasurement.CategoryID;
                    CurrentMeasurement.AttachedWaveFile.MeasurementID = MeasurementID;

                    SaveWaveFile(CurrentMeasurement.AttachedWaveFile);
                }

                // update to data has been successful
                #endregion

                return MeasurementID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    dr = null;
                }
            }
        }

        /// <summary>
        /// Rewrites the measured values of the existing row identified by MeasurementID, then
        /// updates its wave file. Returns true when both steps finish and throws on failure.
        /// node_id, mes_flag and mes_softid are not touched by this statement.
        /// </summary>
        private bool UpdateAcceleroDynamicMeasurement(AcceleroDynamicMeasurement CurrentMeasurement)
        {
            #region "Save Data"
            List<string> ParameterArr = new List<string>();
            // The SQLite template has 15 placeholders with mes_id at {14}. The other adds
            // mes_op_id at {12}, which pushes the id to {15}.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
                _sSQL =
                    @"update tbl_tran_measur_acceleroextended set mes_rms={0}, mes_realpeak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_recordtime={12}, mes_speed={13} where mes_id={14};";
            else
                _sSQL =
                    @"update tbl_tran_measur_acceleroextended set mes_rms={0}, mes_realpeak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_op_id={12}, mes_recordtime={13}, mes_speed={14} where mes_id={15};";
            if (!CurrentMeasurement.MeasuredPrimeValue.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));
            if (!CurrentMeasurement.RealPeakValue.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));
            if (!CurrentMeasurement.Sensitivity.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.NumberFormatInfo_P));
            if (!CurrentMeasurement.LPFilterFrequency.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.LPFilterFrequency.ToString());
            if (!CurrentMeasurement.ResonantFrequency.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.ResonantFrequency.ToString());
            if (!CurrentMeasurement.MixerFrequency.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.MixerFrequency.ToString());
            ParameterArr.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!CurrentMeasurement.SensorSerial.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.SensorSerial.ToString());
            if (!CurrentMeasurement.InstrumentSerial.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.InstrumentSerial.ToString());
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add("'" + CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add("'" + CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            if (!CurrentMeasurement.AverageRPM.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.AverageRPM.ToString());
            // Same positional rule as the insert: the operator id goes in only off SQLite, right
            // after AverageRPM.
            if (_Database.DbType != DAShared.DbTypes.SQLite) ParameterArr.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            if (!CurrentMeasurement.RecordTime.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.RecordTime.ToString());
            if (!CurrentMeasurement.Speed.HasValue)
                ParameterArr.Add("null");
            else
                ParameterArr.Add(CurrentMeasurement.Speed.Value.ToString(BLShared.NumberFormatInfo_P));
            // Added last so it fills the where mes_id placeholder in either template.
            ParameterArr.Add(CurrentMeasurement.MeasurementID.ToString());
            _sSQL = string.Format(_sSQL, ParameterArr.ToArray());

            try
            {
                AttachAndExecuteSQL(_sSQL);
                #endregion

                #region "Save Related Data"
                // Called whether or not a wave file is attached; AttachedWaveFile is passed as is,
                // with category first and measurement id second.
                UpdateWaveFile(Convert.ToInt32(CurrentMeasurement.CategoryID),
                                Convert.ToInt32(CurrentMeasurement.MeasurementID), CurrentMeasurement.AttachedWaveFile);

                // update to data has been successful
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads one row by mes_id into an AcceleroDynamicMeasurement, or returns null when no row
        /// matches. The three flags decide whether the sensor, operator and wave file are fetched
        /// too. The operator is never loaded on SQLite, because mes_op_id is selected only off
        /// SQLite.
        /// </summary>
        public AcceleroDynamicMeasurement GetAcceleroDynamicMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile)
        {
            SensorBusinessLogic SBL = new SensorBusinessLogic();
            OperatorBusinessLogic OBL = new OperatorBusinessLogic();

            IDataReader dr = null;
            AcceleroDynamicMeasurement CurrentMeasurement = null;
            string sSensorSoftID = string.Empty;
            int? iOperatorID = null;
            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_realpeak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_recordtime, mes_speed ";
            // Optional columns join the select list only when requested. The later reads of
            // mes_softid and mes_op_id are guarded by the same conditions, so no unselected column
            // is asked for.
            if (LoadSensor) _sSQL += ", mes_softid";
            if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite) _sSQL += ", mes_op_id";
            _sSQL += " from tbl_tran_measur_acceleroextended where mes_id={0};";
            _sSQL = string.Format(_sSQL, MeasurementID);
            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                {
                    CurrentMeasurement = new AcceleroDynamicMeasurement();
                    CurrentMeasurement.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                    CurrentMeasurement.CategoryID = Convert.ToInt32(dr["node_id"].ToString());
                    // The flag is parsed as boolean text on SQLite and as an integer elsewhere,
                    // where any nonzero value means true.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                        CurrentMeasurement.IsManuallyEntered = Convert.ToBoolean(dr["mes_flag"].ToString());
                    else
                        CurrentMeasurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(dr["mes_flag"].ToString()));
                    if (LoadSensor) sSensorSoftID = dr["mes_softid"].ToString();
                    // Empty text means a database null, so the property keeps its default instead
                    // of failing conversion; the same check guards each optional column below.
                    if (dr["mes_rms"].ToString() != string.Empty)
                        CurrentMeasurement.MeasuredPrimeValue = Convert.ToDouble(dr["mes_rms"].ToString());
                    if (dr["mes_realpeak"].ToString() != string.Empty)
                        CurrentMeasurement.RealPeakValue =
                            Convert.ToDouble(dr["mes_realpeak"].ToString());
                    if (dr["mes_sensivity"].ToString() != string.Empty)
                        CurrentMeasurement.Sensitivity = Convert.ToDouble(dr["mes_sensivity"].ToString());
                    if (dr["mes_filter"].ToString() != string.Empty)
                        CurrentMeasurement.LPFilterFrequency =
                            Convert.ToInt32(dr["mes_filter"].ToString());
                    if (dr["mes_resonant"].ToString() != string.Empty)
                        CurrentMeasurement.ResonantFrequency =
                            Convert.ToInt32(dr["mes_resonant"].ToString());
                    if (dr["mes_mixer"].ToString() != string.Empty)
                        CurrentMeasurement.MixerFrequency =
                            Convert.ToInt32(dr["mes_mixer"].ToString());
                    // mes_datetime has no empty check and is always converted.
                    CurrentMeasurement.MeasuredDateTime =
                        Convert.ToDateTime(dr["mes_datetime"].ToString());
                    if (dr["mes_senserial"].ToString() != string.Empty)
                        CurrentMeasurement.SensorSerial = Convert.ToInt32(dr["mes_senserial"].ToString());
                    if (dr["mes_instserial"].ToString() != string.Empty)
                        CurrentMeasurement.InstrumentSerial = Convert.ToInt32(dr["mes_instserial"].ToString());
                    if (dr["mes_senlcdate"].ToString() != string.Empty)
                        CurrentMeasurement.SensorLCDateTime =
                            Convert.ToDateTime(dr["mes_senlcdate"].ToString());
                    if (dr["mes_inslcdate"].ToString() != string.Empty)
                        CurrentMeasurement.InstrumentLCDateTime =
                            Convert.ToDateTime(dr["mes_inslcdate"].ToString());
                    if (dr["mes_avgrpm"].ToString() != string.Empty)
                        CurrentMeasurement.AverageRPM = Convert.ToInt32(dr["mes_avgrpm"].ToString());
                    if (dr["mes_recordtime"].ToString() != string.Empty)
                        CurrentMeasurement.RecordTime = Convert.ToInt32(dr["mes_recordtime"].ToString());
                    if (dr["mes_speed"].ToString() != string.Empty)
                        CurrentMeasurement.Speed = Convert.ToDouble(dr["mes_speed"].ToString());
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite && dr["mes_op_id"].ToString() != string.Empty)
                        iOperatorID = Convert.ToInt32(dr["mes_op_id"].ToString());
                }
                // The reader is closed before the related lookups, so the helper calls below run
                // without this method's reader open.
                dr.Close();

                if (CurrentMeasurement != null)
                {
                    // iOperatorID has a value only when the operator column was selected and filled.
                    if (LoadOperator && iOperatorID.HasValue) CurrentMeasurement.Operator = OBL.RetrieveOperator(Convert.ToInt32(iOperatorID));
                    // The sensor lookup uses the soft id string exactly as read, which may be
                    // empty.
                    if (LoadSensor) CurrentMeasurement.Sensor = SBL.RetrieveSensor(sSensorSoftID);
                    // GetWaveFile takes the measurement id first and the category id second, the
                    // reverse of UpdateWaveFile's argument order.
                    if (LoadWaveFile)
                        CurrentMeasurement.AttachedWaveFile = GetWaveFile(
                            Convert.ToInt32(CurrentMeasurement.MeasurementID),
                            Convert.ToInt32(CurrentMeasurement.CategoryID));
                }
                return CurrentMeasurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                    dr = null;
                }
            }
        }

        /// <summary>
        /// Loads the measurement together with its sensor, operator and wave file by passing true
        /// for all three flags.
        /// </summary>
        public AcceleroDynamicMeasurement GetAcceleroDynamicMeasurement(int MeasurementID)
        {
            try
            {
                return GetAcceleroDynamicMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
