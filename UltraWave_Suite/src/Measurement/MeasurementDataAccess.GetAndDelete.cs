/*
 * Reads, writes, moves and deletes measurement rows by building SQL text and running it through
 * inherited helpers such as ExecuteSQL, ExecuteNonQuery, AttachAndExecuteSQL and ExecuteReader, or
 * directly on a command and connection taken from _Database. Single-statement methods build their
 * text in the shared _sSQL field, so that field holds whichever statement was built last.
 * GetMeasurement and GetBasicDetailsOfMeasurement pick a per-type loader by sensor group. The
 * single-ID and single-category overloads forward to the fuller loaders with every flag set. The
 * three list loaders share one query shape and row mapping, and every ID list passes through
 * JoinNumericIDs before it is spliced into an IN clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Public Methods

        /// <summary>
        /// To update the node Id for selected measurements
        /// </summary>
        /// <param name="NewParentID">The new parent ID</param>
        /// <param name="OldParentID">The old parent ID</param>
        /// <param name="MeasureIDs">Collection of measurement ID</param>
        /// <param name="CurrentType">The sensor type of the Parent</param>
        /// <returns>If successfully Updated then True; else False</returns>
        public bool UpdateMeasurementParent(int NewParentID, int OldParentID, List<string> MeasureIDs, SensorBusinessLogic.SensorGroups CurrentType)
        {
            try
            {
                // The same node_id change is applied to four tables: the type's measurement table,
                // wave files, cursor positions and measurement references. Each update filters on
                // both the old node and the ID list, so rows under another node are left alone.
                // JoinNumericIDs keeps only entries that parse as integers, for example
                // {"5","x","7"} gives "in (5,7)".
                _sSQL = "update " + GetTableName(CurrentType) + " set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + JoinNumericIDs(MeasureIDs) + ");";
                _sSQL += "update tbl_trans_wavefiles set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + JoinNumericIDs(MeasureIDs) + ");";
                _sSQL += "update tbl_mast_cursorpossitions set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + JoinNumericIDs(MeasureIDs) + ");";
                _sSQL += "update tbl_mast_mesreference set node_id=" + NewParentID + " where node_id=" + OldParentID + " and mes_id in (" + JoinNumericIDs(MeasureIDs) + ");";
                // All four statements go to ExecuteSQL as one semicolon-separated string. True is
                // returned whenever no exception is raised, whether or not any rows matched.
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception ex)
            {
                // Only the inner message is carried into the wrapping exception, together with the
                // class name and a method label.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "UpdateMeasurementParent(int ParentID, List<string> MeasureIDs)");
            }
        }

        /// <summary>
        /// Inserts Last measurement into DB.
        /// </summary>
        /// <param name="_LastMeasures">Last measurement to save.</param>
        public void SaveDeviceLastMeasurement(List<MeasurementBase> _LastMeasures)
        {
            try
            {
                // Each measurement gets its own insert into tbl_tran_lastmeasurement, built and
                // executed inside the loop before the next item is read. An empty list therefore
                // runs no statement.
                for (int i = 0; i < _LastMeasures.Count; i++)
                {
                    // The order of _sData fixes the placeholder order: {0} CategoryID, which is
                    // stored as node_id, {1} soft ID, {2} timestamp and {3} prime value, then
                    // type-specific values at {4} and {5}.
                    List<string> _sData = new List<string>();
                    MeasurementBase _m = _LastMeasures[i];
                    _sData.Add(_m.CategoryID.ToString());
                    // Single quotes are doubled so the value stays inside the quoted '{1}'
                    // literal, so A'B becomes A''B. A null SoftID reaches string.Format as null,
                    // which formats as an empty string, giving ''.
                    _sData.Add(_m.Sensor.SoftID == null ? null : _m.Sensor.SoftID.Replace("'", "''"));
                    // A fixed 24-hour pattern is used so the stored text does not depend on the
                    // current culture's date format.
                    _sData.Add(_m.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    // A missing value is written as the bare word null; because {3} is not quoted,
                    // the column receives SQL NULL. Present values are formatted with
                    // BLShared.NumberFormatInfo_P.
                    if (!_m.MeasuredPrimeValue.HasValue)
                        _sData.Add("null");
                    else
                        _sData.Add(_m.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));

                    // RPM and mass flow rows fill only the four common columns, so _sData ends
                    // with four entries.
                    if (_m.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.RPM
                        || _m.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.MassFlow)
                        _sSQL = "insert into tbl_tran_lastmeasurement (node_id, mes_softid, mes_datetime, mes_rms) values ({0},'{1}','{2}',{3});";
                    else if (_m.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                    {
                        // The item is read as a TemperatureMeasurement to reach Emissivity, which
                        // fills {4} and the mes_emissivity column.
                        TemperatureMeasurement tMes = _LastMeasures[i] as TemperatureMeasurement;
                        _sSQL = "insert into tbl_tran_lastmeasurement (node_id, mes_softid, mes_datetime, mes_rms, mes_emissivity) values ({0},'{1}','{2}',{3},{4});";
                        if(!tMes.Emissivity.HasValue)
                            _sData.Add("null");
                        else
                            _sData.Add(tMes.Emissivity.Value.ToString(BLShared.NumberFormatInfo_P));
                    }
                    else if (_m.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                    {
                        // The item is read as a HumidityMeasurement, and its relative humidity
                        // fills {4} and mes_relativehumidity.
                        HumidityMeasurement hMes = _LastMeasures[i] as HumidityMeasurement;
                        _sSQL = "insert into tbl_tran_lastmeasurement (node_id, mes_softid, mes_datetime, mes_rms, mes_relativehumidity) values ({0},'{1}','{2}',{3},{4});";
                        if (!hMes.MeasuredRelativeHumidityValue.HasValue)
                            _sData.Add("null");
                        else
                            _sData.Add(hMes.MeasuredRelativeHumidityValue.Value.ToString(BLShared.NumberFormatInfo_P));
                    }
                    else if (_m.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic
                        || _m.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroStaticMeasurement microMes = _LastMeasures[i] as AcceleroStaticMeasurement;
                        // Both accelerometer groups reuse the mes_peak and mes_maxrms columns:
                        // RealPeakValue goes to mes_peak at {4} and Speed goes to mes_maxrms at
                        // {5}.
                        _sSQL = "insert into tbl_tran_lastmeasurement (node_id, mes_softid, mes_datetime, mes_rms, mes_peak, mes_maxrms) values ({0},'{1}','{2}',{3},{4},{5});";
                        if (!microMes.RealPeakValue.HasValue)
                            _sData.Add("null");
                        else
                            _sData.Add(microMes.RealPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));
                        if (!microMes.Speed.HasValue)
                            _sData.Add("null");
                        else
                            _sData.Add(microMes.Speed.Value.ToString(BLShared.NumberFormatInfo_P));
                    }
                    else
                    {
                        // Every remaining group is handled as a BasicMeasurement, with
                        // MeasuredPeakValue stored in mes_peak and RealPeakValue stored in
                        // mes_maxrms.
                        BasicMeasurement bMes = _LastMeasures[i] as BasicMeasurement;
                        _sSQL = "insert into tbl_tran_lastmeasurement (node_id, mes_softid, mes_datetime, mes_rms, mes_peak, mes_maxrms) values ({0},'{1}','{2}',{3},{4},{5});";
                        if (!bMes.MeasuredPeakValue.HasValue)
                            _sData.Add("null");
                        else
                            _sData.Add(bMes.MeasuredPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));
                        if (!bMes.RealPeakValue.HasValue)
                            _sData.Add("null");
                        else
                            _sData.Add(bMes.RealPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));
                    }

                    // Each branch supplies exactly as many arguments as its template has
                    // placeholders: four, five, five, six or six. Adding a column means adding
                    // both a placeholder and a matching _sData entry.
                    _sSQL = string.Format(_sSQL, _sData.ToArray());

                    // This runs per row, so rows inserted before a failing item were already sent
                    // to ExecuteNonQuery when the exception is wrapped.
                    ExecuteNonQuery(_sSQL, true); // Update DB here
                }
            }
            catch (Exception ex)
            {
                // The label "DeviceDataAccess" is passed as given, not this class's name.
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "SaveDeviceLastMeasurement(List<MeasurementBase> _LastMeasures)");
            }
        }

        /// <summary>
        /// Removes only the type-table row with this mes_id, with no node filter. Wave files,
        /// cursor positions and references are not touched; DeleteWaveFile handles wave files
        /// separately. True means no exception was raised.
        /// </summary>
        public bool DeleteMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            _sSQL = String.Format("delete from " + GetTableName(CurrentType) + " where mes_id={0};", MeasurementID);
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

        public bool DeleteWaveFile(int MeasurementID, int NodeID)
        {
            // Both mes_id and node_id must match, so wave files of the same measurement under
            // another node stay.
            _sSQL = String.Format(@"delete from tbl_trans_wavefiles where mes_id={0} and node_id={1};", MeasurementID, NodeID);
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
        /// Returns the stored timestamp of the first matching row, or DateTime.MinValue when no row
        /// has this mes_id.
        /// </summary>
        public DateTime GetMeasurementDateTime(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader _dr = null;
            DateTime _oDateTime = DateTime.MinValue;
            _sSQL = "select mes_datetime from " + GetTableName(CurrentType) + " where mes_id=" + MeasurementID.ToString();
            try
            {
                _dr = ExecuteReader(_sSQL);
                if (_dr.Read())
                    _oDateTime = Convert.ToDateTime(_dr["mes_datetime"].ToString());
                _dr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block closes the reader on the error path as well; on success it is
                // closed a second time after the close inside the try.
                if (_dr != null)
                    _dr.Close();
            }
            return _oDateTime;
        }

        public MeasurementBase GetMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // The full loaders are used here. Any group without a case, such as
            // Accelerometer_Basic, returns null instead of throwing.
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return GetUltrasoundExtendedMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return GetAcousticExtendedMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.RPM:
                    return GetRPMMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return GetTemperatureMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return GetMFLMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return GetHumidityMeasurement(MeasurementID);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return GetAcceleroDynamicMeasurement(MeasurementID);
                default:
                    return null;
            }
        }

        public MeasurementBase GetBasicDetailsOfMeasurement(int MeasurementID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Dispatches the same groups as GetMeasurement but passes false for the three boolean
            // arguments that the single-argument overloads below set to true. Unlisted groups
            // return null.
            switch (CurrentType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
                    return GetUltrasoundExtendedMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
                    return GetAcousticExtendedMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.RPM:
                    return GetRPMMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    return GetTemperatureMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    return GetMFLMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return GetHumidityMeasurement(MeasurementID, false, false, false);
                case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return GetAcceleroDynamicMeasurement(MeasurementID, false, false, false);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the mes_id of the newest row for the node, ordered by mes_datetime, or null when
        /// the node has none. If two rows share the newest timestamp, the one the database returns
        /// first wins.
        /// </summary>
        public int? GetLastMeasurementId(int CategoryID, SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader _dr = null;
            int? _iMeasurementID = null;
            string _sTableName = string.Empty;
            _sTableName = GetTableName(CurrentType);
            // CategoryID is compared with node_id. The limit clause keeps the result to one row.
            _sSQL = "select mes_id from " + _sTableName + " where node_id=" + CategoryID + " order by mes_datetime desc limit 1;";
            try
            {
                _dr = ExecuteReader(_sSQL);
                if (_dr.Read())
                    _iMeasurementID = Convert.ToInt32(_dr["mes_id"].ToString());
                if (_dr != null)
                    _dr.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                    _dr.Close();
            }
            return _iMeasurementID;
        }

        public RPMMeasurement GetRPMMeasurement(int MeasurementID)
        {
            try
            {
                // Forwards with all three flags true, which is also the shape GetMeasurement
                // relies on.
                return GetRPMMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public MFLMeasurement GetMFLMeasurement(int MeasurementID)
        {
            try
            {
                // Same forwarding as the RPM overload, for mass flow.
                return GetMFLMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public TemperatureMeasurement GetTemperatureMeasurement(int MeasurementID)
        {
            try
            {
                // Same forwarding as the RPM overload, for temperature.
                return GetTemperatureMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds one select over tbl_tran_measur_rpmbasic for all given nodes and maps each row to
        /// an RPMMeasurement, in database order. An empty CategoryIDs array returns an empty list
        /// without touching the database.
        /// </summary>
        public List<RPMMeasurement> GetRPMMeasurements(string[] CategoryIDs,
            bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel, string FilterConditions)
        {
            StringBuilder _oQuery = new StringBuilder();
            IDataReader _dr = null;
            try
            {
                List<RPMMeasurement> _oMeasurements = new List<RPMMeasurement>();
                if (CategoryIDs.Length == 0)
                    return _oMeasurements;

                // These base columns are read for every row below, so removing one here breaks the
                // mapping loop.
                _oQuery.Append("select m.mes_id, m.node_id, m.mes_flag, m.mes_rms, m.mes_datetime, m.mes_senserial, m.mes_instserial, m.mes_senlcdate, m.mes_inslcdate");
                // The sensor columns must come before the from clause and match what the Sensor
                // constructor reads from the row.
                if (LoadSensor)
                    _oQuery.Append(", t.st_key, s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four");
                if (LoadOperator)
                    _oQuery.Append(" , o.op_id, o.op_name, o.op_active ");
                _oQuery.Append(" from tbl_tran_measur_rpmbasic m ");
                // Left outer joins keep measurements with no matching sensor or operator; their
                // joined columns come back as DBNull.
                if (LoadSensor)
                    _oQuery.Append(" left outer join tbl_mast_sensors s on m.mes_softid = s.soft_id\r\n                                  left outer join tbl_mast_sensortypes t on t.st_id = s.st_id");
                if (LoadOperator)
                    _oQuery.Append(" left outer join tbl_mast_operators o on o.op_id = m.mes_op_id");
                // If no entry parses as an integer, the IN list is empty.
                _oQuery.Append(" where m.node_id in (" + JoinNumericIDs(CategoryIDs) + ")");
                // FilterConditions is appended verbatim after the where clause and replaces the
                // default ordering, so it must be valid SQL continuing a where clause. For
                // example, "and m.mes_flag=1" gives "where m.node_id in (3) and m.mes_flag=1;". A
                // null value is not equal to string.Empty; StringBuilder appends nothing for it,
                // so the query ends unordered.
                if (FilterConditions != string.Empty)
                {
                    _oQuery.Append(" ");
                    _oQuery.Append(FilterConditions);
                    _oQuery.Append(";");
                }
                else
                    _oQuery.Append(" order by m.mes_datetime;");
                // The command runs directly on _Database's connection rather than through
                // ExecuteReader. Only the reader is closed by this method.
                IDbCommand _oCommand = _Database.GetCommand();
                _oCommand.CommandText = _oQuery.ToString();
                _oCommand.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                _dr = _oCommand.ExecuteReader();
                while (_dr.Read())
                {
                    // mes_flag is parsed as boolean text on SQLite, and on other databases
                    // converted to an integer first, so 0 is false and any other number is true.
                    RPMMeasurement _oMeasurement = new RPMMeasurement()
                    {
                        MeasurementID = Convert.ToInt32(_dr["mes_id"].ToString()),
                        CategoryID = Convert.ToInt32(_dr["node_id"].ToString()),
                        IsManuallyEntered = _Database.DbType == DAShared.DbTypes.SQLite ? Convert.ToBoolean(_dr["mes_flag"].ToString()) : Convert.ToBoolean(Convert.ToInt32(_dr["mes_flag"].ToString()))
                    };
                    // DBNull renders as an empty string, so each empty check leaves the nullable
                    // property unset instead of failing to convert.
                    if (_dr["mes_rms"].ToString() != string.Empty)
                        _oMeasurement.MeasuredPrimeValue = Convert.ToDouble(_dr["mes_rms"].ToString());
                    _oMeasurement.MeasuredDateTime = Convert.ToDateTime(_dr["mes_datetime"].ToString());
                    if (_dr["mes_senserial"].ToString() != string.Empty)
                        _oMeasurement.SensorSerial = Convert.ToInt32(_dr["mes_senserial"].ToString());
                    if (_dr["mes_instserial"].ToString() != string.Empty)
                        _oMeasurement.InstrumentSerial = Convert.ToInt32(_dr["mes_instserial"].ToString());
                    if (_dr["mes_senlcdate"].ToString() != string.Empty)
                        _oMeasurement.SensorLCDateTime = Convert.ToDateTime(_dr["mes_senlcdate"].ToString());
                    if (_dr["mes_inslcdate"].ToString() != string.Empty)
                        _oMeasurement.InstrumentLCDateTime = Convert.ToDateTime(_dr["mes_inslcdate"].ToString());
                    // Sensor and Operator are built from the same reader row, so they depend on
                    // the joined columns selected above.
                    if (LoadSensor)
                        _oMeasurement.Sensor = new Sensor.Sensor(_dr);
                    if (LoadOperator)
                        _oMeasurement.Operator = new Operator.Operator(_dr);
                    // One verbose log line is written per mapped row.
                    Log.Instance.LogMsg("RPM measurement data read from DB - " + _Database.DbType + " Info - " + _oMeasurement, Log.Level.Verbose);
                    _oMeasurements.Add(_oMeasurement);
                }
                _dr.Close();
                return _oMeasurements;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                    _dr.Close();
            }
        }

        /// <summary>
        /// Same query shape and row mapping as GetRPMMeasurements but over
        /// tbl_tran_measur_massflowbasic. Here the result list is created before the try.
        /// </summary>
        public List<MFLMeasurement> GetMFLMeasurements(string[] CategoryIDs,
            bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel, string FilterConditions)
        {
            StringBuilder _oQuery = new StringBuilder();
            IDataReader _dr = null;
            List<MFLMeasurement> _oMeasurements = new List<MFLMeasurement>();
            try
            {
                if (CategoryIDs.Length == 0)
                    return _oMeasurements;

                _oQuery.Append("select m.mes_id, m.node_id, m.mes_flag, m.mes_rms, m.mes_datetime, m.mes_senserial, m.mes_instserial, m.mes_senlcdate, m.mes_inslcdate");
                if (LoadSensor)
                    _oQuery.Append(", t.st_key, s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four");
                if (LoadOperator)
                    _oQuery.Append(" , o.op_id, o.op_name, o.op_active ");
                // Only the table name differs from the RPM query; joins, filter handling and
                // ordering are identical.
                _oQuery.Append(" from tbl_tran_measur_massflowbasic m ");
                if (LoadSensor)
                    _oQuery.Append(" left outer join tbl_mast_sensors s on m.mes_softid = s.soft_id\r\n                                  left outer join tbl_mast_sensortypes t on t.st_id = s.st_id");
                if (LoadOperator)
                    _oQuery.Append(" left outer join tbl_mast_operators o on o.op_id = m.mes_op_id");
                _oQuery.Append(" where m.node_id in (" + JoinNumericIDs(CategoryIDs) + ")");
                if (FilterConditions != string.Empty)
                {
                    _oQuery.Append(" ");
                    _oQuery.Append(FilterConditions);
                    _oQuery.Append(";");
                }
                else
                    _oQuery.Append(" order by m.mes_datetime;");
                IDbCommand _oCommand = _Database.GetCommand();
                _oCommand.CommandText = _oQuery.ToString();
                _oCommand.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                _dr = _oCommand.ExecuteReader();
                while (_dr.Read())
                {
                    // mes_flag handling is the same as in the RPM loader: boolean text on SQLite,
                    // an integer converted to boolean otherwise.
                    MFLMeasurement _oMeasurement = new MFLMeasurement()
                    {
                        MeasurementID = Convert.ToInt32(_dr["mes_id"].ToString()),
                        CategoryID = Convert.ToInt32(_dr["node_id"].ToString()),
                        IsManuallyEntered = _Database.DbType == DAShared.DbTypes.SQLite ? Convert.ToBoolean(_dr["mes_flag"].ToString()) : Convert.ToBoolean(Convert.ToInt32(_dr["mes_flag"].ToString()))
                    };
                    if (_dr["mes_rms"].ToString() != string.Empty)
                        _oMeasurement.MeasuredPrimeValue = Convert.ToDouble(_dr["mes_rms"].ToString());
                    _oMeasurement.MeasuredDateTime = Convert.ToDateTime(_dr["mes_datetime"].ToString());
                    if (_dr["mes_senserial"].ToString() != string.Empty)
                        _oMeasurement.SensorSerial = Convert.ToInt32(_dr["mes_senserial"].ToString());
                    if (_dr["mes_instserial"].ToString() != string.Empty)
                        _oMeasurement.InstrumentSerial = Convert.ToInt32(_dr["mes_instserial"].ToString());
                    if (_dr["mes_senlcdate"].ToString() != string.Empty)
                        _oMeasurement.SensorLCDateTime = Convert.ToDateTime(_dr["mes_senlcdate"].ToString());
                    if (_dr["mes_inslcdate"].ToString() != string.Empty)
                        _oMeasurement.InstrumentLCDateTime = Convert.ToDateTime(_dr["mes_inslcdate"].ToString());
                    if (LoadSensor)
                        _oMeasurement.Sensor = new Sensor.Sensor(_dr);
                    if (LoadOperator)
                        _oMeasurement.Operator = new Operator.Operator(_dr);
                    Log.Instance.LogMsg("MFL measurement data read from DB - " + _Database.DbType + " Info - " + _oMeasurement, Log.Level.Verbose);
                    _oMeasurements.Add(_oMeasurement);
                }
                _dr.Close();
                return _oMeasurements;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                    _dr.Close();
            }
        }

        /// <summary>
        /// Same pattern as the RPM loader over tbl_tran_measur_tempbasic, with an optional
        /// emissivity column.
        /// </summary>
        public List<TemperatureMeasurement> GetTemperatureMeasurements(string[] CategoryIDs,
            bool LoadSensor, bool LoadOperator, bool LoadAlarmLevel, string FilterConditions)
        {
            StringBuilder _oQuery = new StringBuilder();
            IDataReader _dr = null;
            List<TemperatureMeasurement> _oMeasurements = new List<TemperatureMeasurement>();
            try
            {
                if (CategoryIDs.Length == 0)
                    return _oMeasurements;

                // mes_emissivity is selected unless the database is SQLite with a known
                // DatabaseVersion below 7. When DbInformationFromDeviceDB is null, the column is
                // selected.
                _oQuery.Append("select m.mes_id, m.node_id, m.mes_flag, m.mes_rms, m.mes_datetime, m.mes_senserial, m.mes_instserial, m.mes_senlcdate, m.mes_inslcdate");
                // To avoid exception from second time onwards -> Because field is added in above version
                if (!(_Database.DbType == DAShared.DbTypes.SQLite &&
                    BLShared.DbInformationFromDeviceDB != null && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7))
                    _oQuery.Append(", m.mes_emissivity");
                if (LoadSensor)
                    _oQuery.Append(", t.st_key, s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four");
                if (LoadOperator)
                    _oQuery.Append(" , o.op_id, o.op_name, o.op_active ");
                _oQuery.Append(" from tbl_tran_measur_tempbasic m ");
                if (LoadSensor)
                    _oQuery.Append(" left outer join tbl_mast_sensors s on m.mes_softid = s.soft_id\r\n                                  left outer join tbl_mast_sensortypes t on t.st_id = s.st_id");
                if (LoadOperator)
                    _oQuery.Append(" left outer join tbl_mast_operators o on o.op_id = m.mes_op_id");
                _oQuery.Append(" where m.node_id in (" + JoinNumericIDs(CategoryIDs) + ")");
                if (FilterConditions != string.Empty)
                {
                    _oQuery.Append(" ");
                    _oQuery.Append(FilterConditions);
                    _oQuery.Append(";");
                }
                else
                    _oQuery.Append(" order by m.mes_datetime;");
                IDbCommand _oCommand = _Database.GetCommand();
                _oCommand.CommandText = _oQuery.ToString();
                _oCommand.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                _dr = _oCommand.ExecuteReader();
                while (_dr.Read())
                {
                    // mes_flag handling matches the other loaders.
                    TemperatureMeasurement _oMeasurement = new TemperatureMeasurement()
                    {
                        MeasurementID = Convert.ToInt32(_dr["mes_id"].ToString()),
                        CategoryID = Convert.ToInt32(_dr["node_id"].ToString()),
                        IsManuallyEntered = _Database.DbType == DAShared.DbTypes.SQLite ? Convert.ToBoolean(_dr["mes_flag"].ToString()) : Convert.ToBoolean(Convert.ToInt32(_dr["mes_flag"].ToString()))
                    };
                    if (_dr["mes_rms"].ToString() != string.Empty)
                        _oMeasurement.MeasuredPrimeValue = Convert.ToDouble(_dr["mes_rms"].ToString());
                    _oMeasurement.MeasuredDateTime = Convert.ToDateTime(_dr["mes_datetime"].ToString());
                    if (_dr["mes_senserial"].ToString() != string.Empty)
                        _oMeasurement.SensorSerial = Convert.ToInt32(_dr["mes_senserial"].ToString());
                    if (_dr["mes_instserial"].ToString() != string.Empty)
                        _oMeasurement.InstrumentSerial = Convert.ToInt32(_dr["mes_instserial"].ToString());
                    if (_dr["mes_senlcdate"].ToString() != string.Empty)
                        _oMeasurement.SensorLCDateTime = Convert.ToDateTime(_dr["mes_senlcdate"].ToString());
                    if (_dr["mes_inslcdate"].ToString() != string.Empty)
                        _oMeasurement.InstrumentLCDateTime = Convert.ToDateTime(_dr["mes_inslcdate"].ToString());
                    // The read condition must stay in step with the select condition. On SQLite
                    // both use the same version test, and PostgreSQL always reads the column. Any
                    // other database type selects the column but does not read it.
                    if (_Database.DbType == DAShared.DbTypes.PostGreSQL ||
                        // To avoid exception from second time onwards -> Because field is added in above version.
                       (_Database.DbType == DAShared.DbTypes.SQLite && (BLShared.DbInformationFromDeviceDB == null || BLShared.DbInformationFromDeviceDB.DatabaseVersion >= 7)))
                    {
                        // An empty emissivity value leaves Emissivity unset, the same rule as the
                        // other nullable columns.
                        if (_dr["mes_emissivity"].ToString() != string.Empty)
                            _oMeasurement.Emissivity = Convert.ToDouble(_dr["mes_emissivity"].ToString());
                    }
                    if (LoadSensor)
                        _oMeasurement.Sensor = new Sensor.Sensor(_dr);
                    if (LoadOperator)
                        _oMeasurement.Operator = new Operator.Operator(_dr);
                    Log.Instance.LogMsg("Temperature measurement data read from DB - " + _Database.DbType + " Info - " + _oMeasurement, Log.Level.Verbose);
                    _oMeasurements.Add(_oMeasurement);
                }
                _dr.Close();
                return _oMeasurements;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dr != null)
                    _dr.Close();
            }
        }

        /// <summary>
        /// Wraps the single node ID in an array and calls the full loader with all flags true and
        /// no filter, so rows come back ordered by mes_datetime.
        /// </summary>
        public List<RPMMeasurement> GetRPMMeasurements(int CategoryID)
        {
            try
            {
                List<string> _oCategories = new List<string>();
                _oCategories.Add(CategoryID.ToString());
                return GetRPMMeasurements(_oCategories.ToArray(), true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same single-node wrapper as GetRPMMeasurements(int), for mass flow.
        /// </summary>
        public List<MFLMeasurement> GetMFLMeasurements(int CategoryID)
        {
            try
            {
                List<string> _oCategories = new List<string>();
                _oCategories.Add(CategoryID.ToString());
                return GetMFLMeasurements(_oCategories.ToArray(), true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same single-node wrapper as GetRPMMeasurements(int), for temperature.
        /// </summary>
        public List<TemperatureMeasurement> GetTemperatureMeasurements(int CategoryID)
        {
            try
            {
                List<string> _oCategories = new List<string>();
                _oCategories.Add(CategoryID.ToString());
                return GetTemperatureMeasurements(_oCategories.ToArray(), true, true, true, string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Joins the given IDs with commas, keeping only whole numbers.
        /// </summary>
        private static string JoinNumericIDs(IEnumerable<string> IDs)
        {
            // Each ID is parsed and written back out, so " 12" becomes "12" while "abc", "1.5" and
            // null are dropped. For example {"3"," 4","x"} gives "3,4", and an input with no valid
            // IDs gives an empty string.
            List<string> _oIDs = new List<string>();
            foreach (string _sID in IDs)
            {
                int _iID;
                if (int.TryParse(_sID, out _iID))
                    _oIDs.Add(_iID.ToString());
            }
            return string.Join(",", _oIDs.ToArray());
        }

        #endregion
    }
}
