#region Using Directives

using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Device;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Operator;



#endregion Using Directives

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess: DataAccess
    {
        #region :: Ultrasound Extended Measurement Methods ::

        /// <summary>
        /// Save the ultrasound extended measurement record
        /// </summary>
        /// <param name="CurrentMeasurement">Measurement that just been taken</param>
        /// <returns>The inserted measurement ID</returns>
        private int? SaveUltrasoundExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            // Save the measurement
            List<string> MeasurementList = new List<string>();
            
            
           // The two insert templates differ in shape. On SQLite, mes_id is supplied by the caller
           // at {0} and mes_op_id is left out; otherwise the database assigns mes_id and mes_op_id
           // sits at {15}. Both layouts use 18 placeholders, so the list built below must hold 18
           // entries in exactly this column order, because string.Format throws FormatException
           // when an index has no argument.
           if(this._Database.DbType== DAShared.DbTypes.SQLite )
            {
                // Only the soft ID and the measure date are quoted in the template. The
                // calibration dates are left unquoted so that a bare null can go in; their quotes
                // are added with the value further down.
                _sSQL = "insert into tbl_tran_measur_ultraextended " +
                        "(mes_id, node_id, mes_flag, mes_softid, mes_rms, " +
                        "mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, " +
                        "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_realpeak, mes_recordtime) " +
                        "values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8},{9},'{10}',{11},{12},{13},{14},{15},{16},{17});";

            }
           else
            {
             // Without mes_id the positions shift down by one, so here the soft ID is '{2}' and
             // the measure date is '{9}'. The operator ID lands at {15}, between the average RPM
             // and the real peak.
             _sSQL = "insert into tbl_tran_measur_ultraextended " +
                       "(node_id, mes_flag, mes_softid, mes_rms, " +
                       "mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, " +
                       "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, mes_op_id, mes_realpeak, mes_recordtime) " +
                       "values ({0},{1},'{2}',{3},{4},{5},{6},{7},{8},'{9}',{10},{11},{12},{13},{14},{15},{16},{17});"; 


            }


            // The measurement's own ID is added only for SQLite, which makes it entry 0 (mes_id)
            // there. Elsewhere the category ID becomes entry 0 and the list still ends at 18
            // entries.
            if(this._Database.DbType == DAShared.DbTypes.SQLite)
            {
                MeasurementList.Add(CurrentMeasurement.MeasurementID.ToString());
            }
           


            MeasurementList.Add(CurrentMeasurement.CategoryID.ToString());
           
                // The boolean is stored as an integer, so true becomes "1" and false becomes "0".
                MeasurementList.Add(Convert.ToInt32(CurrentMeasurement.IsManuallyEntered).ToString());
            

            // A null soft ID becomes an empty string. Single quotes are doubled so the value stays
            // inside its '...' literal; for example, A'1 is written as A''1.
            MeasurementList.Add((CurrentMeasurement.Sensor.SoftID ?? string.Empty).Replace("'", "''"));
            
            // A null value becomes the unquoted word null, so the column receives SQL NULL rather
            // than text. A present value is formatted with the shared provider from BLShared
            // instead of the thread's current culture, so the written digits do not vary with
            // regional settings.
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));
            
            if (CurrentMeasurement.MeasuredPeakValue == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));

                        
            if (CurrentMeasurement.Sensitivity == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.NumberFormatInfo_P));


            // The three frequency fields follow the same null rule but use plain ToString with no
            // format provider.
            if (CurrentMeasurement.LPFilterFrequency == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.LPFilterFrequency.ToString());


            if (CurrentMeasurement.ResonantFrequency == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.ResonantFrequency.ToString());


            if (CurrentMeasurement.MixerFrequency == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.MixerFrequency.ToString());

         
            // The measure date is always written and never null. It uses a fixed year-first,
            // 24-hour pattern, and its surrounding quotes come from the template.
            MeasurementList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.SensorSerial.ToString());

            if (CurrentMeasurement.InstrumentSerial == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.InstrumentSerial.ToString());

            // DateTime.MinValue counts as "no sensor calibration date" and is stored as NULL. Any
            // other value is wrapped in quotes here because this placeholder is unquoted in the
            // template.
            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                MeasurementList.Add("null");
            else
            {
                MeasurementList.Add("'" +
                    CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }

            // The instrument calibration date follows the same MinValue-to-NULL rule as the sensor
            // date.
            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                MeasurementList.Add("null");
            else
            {
                MeasurementList.Add("'" +
                    CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }

            if (CurrentMeasurement.AverageRPM == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.AverageRPM.ToString());

            // The operator ID is added only when the database is not SQLite, matching the
            // mes_op_id column that exists only in that template. This step expects
            // CurrentMeasurement.Operator to be set.
            if (_Database.DbType != DAShared.DbTypes.SQLite)
            {
                MeasurementList.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            }

            // The real peak and record time are the last two columns in both layouts, so they fill
            // {16} and {17} regardless of database type.
            if (CurrentMeasurement.RealPeakValue == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));

            if (CurrentMeasurement.RecordTime == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.RecordTime.ToString());

            // This fills all placeholders in one pass. The values are inserted exactly as prepared
            // above, including the literal word null.
            this._sSQL = string.Format(_sSQL, MeasurementList.ToArray());

            //Get the ID if the inserted data
            _sSQL = _sSQL + this._Database.LastInsertID("");

            IDataReader Rdr = null;
            int? MeasurementID = null;
            try
            {
                // The insert and the appended ID query run as one batch. The new ID is expected as
                // the first column of the first returned row.
                Rdr = AttachAndExecuteReader(_sSQL);

                //Get the inserted ID
                if (Rdr.Read())
                {
                    // If no row comes back, MeasurementID stays null. In that case no wave file is
                    // saved and the method returns null.
                    MeasurementID = Convert.ToInt32(Rdr[0].ToString());
                }

                // The reader is closed before SaveWaveFile runs, so the wave file statement is not
                // issued while this reader is still open. The finally block calls Close again on
                // every path.
                Rdr.Close();

                //Insert the wave file if we need to
                if (MeasurementID != null)
                {
                    if (CurrentMeasurement.AttachedWaveFile != null)
                    {
                        // The wave file is tagged with both the category and the new measurement
                        // ID. The list query joins wave files on exactly this pair (node_id and
                        // mes_id).
                        CurrentMeasurement.AttachedWaveFile.CategoryID = CurrentMeasurement.CategoryID;
                        CurrentMeasurement.AttachedWaveFile.MeasurementID = MeasurementID;
                        SaveWaveFile(CurrentMeasurement.AttachedWaveFile);
                    }
                }

                // The ID is returned from inside try, so the finally block still closes the reader
                // before control leaves.
                return MeasurementID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //Close the reader
                if (Rdr != null)
                {
                    Rdr.Close();
                }
            }
        }

        /// <summary>
        /// Update the measurement that we already have
        /// </summary>
        /// <param name="CurrentMeasurement">Measurement record</param>
        /// <returns>Trie if update success, false others</returns>
        private bool UpdateUltrasoundExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            List<string> MeasurementList = new List<string>();

            // The update never touches node_id, mes_flag or mes_softid. On SQLite the template has
            // 15 placeholders with mes_id at {14}; otherwise it has 16, with mes_op_id at {12} and
            // mes_id at {15}.
            if(_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // As in the insert, the measure date is quoted in the template while the
                // calibration dates arrive already quoted or as a bare null.
                this._sSQL = "update tbl_tran_measur_ultraextended " +
                    "set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_realpeak={12}, mes_recordtime={13} where mes_id={14};";

           }
            else
            {
                this._sSQL = "update tbl_tran_measur_ultraextended " +
                    "set mes_rms={0}, mes_peak={1}, mes_sensivity={2}, mes_filter={3}, mes_resonant={4}, mes_mixer={5}, mes_datetime='{6}', mes_senserial={7}, mes_instserial={8}, mes_senlcdate={9}, mes_inslcdate={10}, mes_avgrpm={11}, mes_op_id={12}, mes_realpeak={13}, mes_recordtime={14} where mes_id={15};";
           
            }

            //For Update measurement we need to have this
            if (CurrentMeasurement.MeasuredPrimeValue == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.MeasuredPrimeValue.Value.ToString(BLShared.NumberFormatInfo_P));

            if (CurrentMeasurement.MeasuredPeakValue == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.MeasuredPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));

            if (CurrentMeasurement.Sensitivity == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.Sensitivity.Value.ToString(BLShared.NumberFormatInfo_P));


            if (CurrentMeasurement.LPFilterFrequency == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.LPFilterFrequency.ToString());


            if (CurrentMeasurement.ResonantFrequency == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.ResonantFrequency.ToString());


            if (CurrentMeasurement.MixerFrequency == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.MixerFrequency.ToString());

            // The value formatting from here to the record time is the same as in the insert, so a
            // given measurement produces identical text in both statements.
            MeasurementList.Add(CurrentMeasurement.MeasuredDateTime.ToString("yyyy-MM-dd HH:mm:ss"));

            if (CurrentMeasurement.SensorSerial == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.SensorSerial.ToString());

            if (CurrentMeasurement.InstrumentSerial == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.InstrumentSerial.ToString());

            if (CurrentMeasurement.SensorLCDateTime == DateTime.MinValue)
                MeasurementList.Add("null");
            else
            {
                MeasurementList.Add("'" +
                    CurrentMeasurement.SensorLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }

            if (CurrentMeasurement.InstrumentLCDateTime == DateTime.MinValue)
                MeasurementList.Add("null");
            else
            {
                MeasurementList.Add("'" +
                    CurrentMeasurement.InstrumentLCDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
            }

            if (CurrentMeasurement.AverageRPM == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.AverageRPM.ToString());

            if (_Database.DbType != DAShared.DbTypes.SQLite)
            {
                // Outside SQLite the operator ID becomes entry 12, which shifts the real peak,
                // record time and ID to 13, 14 and 15.
                MeasurementList.Add(CurrentMeasurement.Operator.OperatorID.ToString());
            }

            if (CurrentMeasurement.RealPeakValue == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.RealPeakValue.Value.ToString(BLShared.NumberFormatInfo_P));

            if (CurrentMeasurement.RecordTime == null)
                MeasurementList.Add("null");
            else
                MeasurementList.Add(CurrentMeasurement.RecordTime.ToString());

            // The ID is added last so that it fills the where-clause placeholder: {14} on SQLite
            // and {15} otherwise.
            MeasurementList.Add(CurrentMeasurement.MeasurementID.ToString());
            
            this._sSQL = string.Format(_sSQL, MeasurementList.ToArray());
            try
            {
                // The wave file step runs only after the update statement returns without an
                // exception. It receives the category, the ID and the attached file, which may be
                // null.
                AttachAndExecuteSQL(_sSQL);
                //Insert the wave file if we need to                
                UpdateWaveFile(Convert.ToInt32(CurrentMeasurement.CategoryID), Convert.ToInt32(CurrentMeasurement.MeasurementID), CurrentMeasurement.AttachedWaveFile);

                // Success is always reported as true. Any failure reaches the caller as an
                // exception, so this method never returns false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the Ultrasound extended measurement from database
        /// </summary>
        /// <param name="MeasurementID">Measurement ID you want to return</param>
        /// <param name="LoadSensor">Should the method load the sensor information? Yes = true, No = false</param>
        /// <param name="LoadOperator">Should the method load the operator information? Yes = true, No = false</param>
        /// <param name="LoadWaveFile">Should the method load the wave file information? Yes = true, No = false (This will not load the wave data, we do that later)</param>
        /// <returns>Measurement</returns>
        public ExtendedMeasurement GetUltrasoundExtendedMeasurement(int MeasurementID,
                                                    bool LoadSensor, bool LoadOperator, bool LoadWaveFile)
        {
            // Both business-logic objects are created up front but used only after the reader is
            // closed, when the operator and sensor are looked up.
            SensorBusinessLogic SensorBL = new SensorBusinessLogic();
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();

            IDataReader Rdr = null;
            ExtendedMeasurement Measurement = null;

            // The sensor soft ID and the operator ID are held here during the read, so that their
            // lookups can run after the reader is closed.
            string SensorID = string.Empty;
            int? OperatorID = null;

            // This base column list is always selected. Optional columns are appended after it
            // according to the version check and the load flags.
            _sSQL = "select mes_id, node_id, mes_flag, mes_rms, mes_peak, mes_sensivity, mes_filter, mes_resonant, mes_mixer, mes_datetime, " +
                    "mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm ";

            //Device databases older than version 7 have no realpeak / recordtime
            bool IsOldDeviceDatabase = _Database.DbType == DAShared.DbTypes.SQLite
                                       && BLShared.DbInformationFromDeviceDB != null
                                       && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7;

            // The real peak and record time are selected only when this is not a SQLite device
            // database older than version 7. The same flag guards the reads below, because asking
            // the reader for a column that was not selected would fail.
            if (!IsOldDeviceDatabase)
                _sSQL = this._sSQL + ", mes_realpeak, mes_recordtime ";

            // The soft ID is selected only when a sensor is requested, since it is used only for
            // the later sensor lookup.
            if (LoadSensor)
                _sSQL = this._sSQL + ", mes_softid";

            // The operator column is requested only outside SQLite, matching the insert, which
            // writes mes_op_id only there.
            if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite)
                _sSQL = this._sSQL + ", mes_op_id";

            _sSQL = this._sSQL + " from tbl_tran_measur_ultraextended where mes_id={0};";
            // MeasurementID is an int, so it goes into the where clause directly, with no quoting
            // needed.
            _sSQL = string.Format(_sSQL, MeasurementID);

            try
            {
                //Execute the command
                Rdr = ExecuteReader(this._sSQL);

                //Read the data
                if (Rdr.Read())
                {
                    //Create measurement object
                    Measurement = new ExtendedMeasurement();
                    Measurement.MeasurementID = Convert.ToInt32(Rdr["mes_id"].ToString());
                    Measurement.CategoryID = Convert.ToInt32(Rdr["node_id"].ToString());
                    // On SQLite the flag is parsed as text. Convert.ToBoolean on a string accepts
                    // only "True" or "False" in any case, so this relies on the column reading
                    // back that way. Elsewhere the 0 or 1 written by the insert goes through an
                    // integer, and any non-zero value gives true.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        Measurement.IsManuallyEntered = Convert.ToBoolean(Rdr["mes_flag"].ToString());
                    }
                    else
                    {
                        Measurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(Rdr["mes_flag"].ToString()));
                    }

                    //Get Sensor ID
                    if (LoadSensor)
                        SensorID = Rdr["mes_softid"].ToString();

                    //Get Prime value
                    if (Rdr["mes_rms"].ToString() != string.Empty)
                        Measurement.MeasuredPrimeValue = Convert.ToDouble(Rdr["mes_rms"].ToString());


                    //Get Peak value
                    if (Rdr["mes_peak"].ToString() != string.Empty)
                        Measurement.MeasuredPeakValue = Convert.ToDouble(Rdr["mes_peak"].ToString());

                    //Get Sensitivity
                    if (Rdr["mes_sensivity"].ToString() != string.Empty)
                        Measurement.Sensitivity = Convert.ToDouble(Rdr["mes_sensivity"].ToString());

                    //Get LPFilter in Hz
                    if (Rdr["mes_filter"].ToString() != string.Empty)
                        Measurement.LPFilterFrequency = Convert.ToInt32(Rdr["mes_filter"].ToString());

                    //Get Resonant frequency in Hz
                    if (Rdr["mes_resonant"].ToString() != string.Empty)
                        Measurement.ResonantFrequency = Convert.ToInt32(Rdr["mes_resonant"].ToString());

                    //Get High Pass Mixer in Hz
                    if (Rdr["mes_mixer"].ToString() != string.Empty)
                        Measurement.MixerFrequency = Convert.ToInt32(Rdr["mes_mixer"].ToString());

                    //Get Measure DateTime
                    Measurement.MeasuredDateTime = Convert.ToDateTime(Rdr["mes_datetime"].ToString());

                    //Get Sensor Serial Number
                    if (Rdr["mes_senserial"].ToString() != string.Empty)
                        Measurement.SensorSerial = Convert.ToInt32(Rdr["mes_senserial"].ToString());

                    //Get Instrument Serial Number
                    if (Rdr["mes_instserial"].ToString() != string.Empty)
                        Measurement.InstrumentSerial = Convert.ToInt32(Rdr["mes_instserial"].ToString());

                    //Get Sensor Last Calibration
                    if (Rdr["mes_senlcdate"].ToString() != string.Empty)
                        Measurement.SensorLCDateTime = Convert.ToDateTime(Rdr["mes_senlcdate"].ToString());

                    //Get Instrument Last Calibration
                    if (Rdr["mes_inslcdate"].ToString() != string.Empty)
                        Measurement.InstrumentLCDateTime = Convert.ToDateTime(Rdr["mes_inslcdate"].ToString());

                    //Get RPM value
                    if (Rdr["mes_avgrpm"].ToString() != string.Empty)
                        Measurement.AverageRPM = Convert.ToInt32(Rdr["mes_avgrpm"].ToString());

                    // A NULL column reads as an empty string through ToString, so the property
                    // keeps its default. On old device databases these two values are never read.
                    if (!IsOldDeviceDatabase && Rdr["mes_realpeak"].ToString() != string.Empty)
                        Measurement.RealPeakValue = Convert.ToDouble(Rdr["mes_realpeak"].ToString());
                    if (!IsOldDeviceDatabase && Rdr["mes_recordtime"].ToString() != string.Empty)
                        Measurement.RecordTime = Convert.ToInt32(Rdr["mes_recordtime"].ToString());
                    //Get Operator ID
                    if (LoadOperator && _Database.DbType != DAShared.DbTypes.SQLite && Rdr["mes_op_id"].ToString() != string.Empty)
                        OperatorID = Convert.ToInt32(Rdr["mes_op_id"].ToString()); ;
                } //Read

                //Close the reader
                Rdr.Close();

                //Get the detail of the measurement if exists
                if (Measurement != null)
                {
                    //Get the operator
                    if (LoadOperator && OperatorID != null)
                        Measurement.Operator = OperatorBL.RetrieveOperator((int)OperatorID);
                    //Get the sensor
                    if (LoadSensor)
                        Measurement.Sensor = SensorBL.RetrieveSensor(SensorID);
                    //Load Wave File
                    if (LoadWaveFile)
                        Measurement.AttachedWaveFile = GetWaveFile((int)Measurement.MeasurementID, (int)Measurement.CategoryID);
                }
                // The result is null when no row has this mes_id; in that case no sensor, operator
                // or wave file lookup is made.
                return Measurement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //Close the reader
                if (Rdr != null)
                {
                    // The reader may already be closed by the normal path. This Close covers the
                    // case where an exception was thrown before that point.
                    Rdr.Close();
                }
            }
        }

        /// <summary>
        /// Get the Ultrasoiund Extended Measurement from database
        /// </summary>
        /// <param name="MeasurementID">Measurement ID you want to return</param>
        /// <returns>Measurement</returns>
        public ExtendedMeasurement GetUltrasoundExtendedMeasurement(int MeasurementID)
        {
            // This overload loads the sensor, the operator and the wave file information, all
            // three set to true.
            try
            {
                //Call the return with parameters
                return GetUltrasoundExtendedMeasurement(MeasurementID, true, true, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the distinct for point of measure dynamic ids from the ReadingPointOfMeasureDynamic table
        /// </summary>
        /// <returns>the list of point of measure dynamic ids</returns>
        public List<int> GetPointOfMeasureDynamicIdsFromReadingPointOfMeasureDynamic340()
        {
            // The connection is opened on this object's database, but the command is built
            // directly instead of going through the ExecuteReader helper used by the measurement
            // reads.
            StringBuilder sbuilder = new StringBuilder();
            IDataReader rdr = null;
            List<int> listOfIds = new List<int>();

            try
            {
                 // The embedded line break and spaces count as whitespace in SQL. DISTINCT
                 // collapses repeated IDs, so each ID appears once in the result.
                 string sqlGetDistinctPointOfMeasureDynamicIdsFrom340 = "select distinct pointofmeasuredynamic\r\n                         from readingpointofmeasuredynamic;";


                sbuilder.Append(sqlGetDistinctPointOfMeasureDynamicIdsFrom340);

                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sbuilder.ToString();
                cmd.Connection = this._Database.GetConnection();

                // The connection is opened after it is attached to the command, because the
                // command needs an open connection before ExecuteReader is called.
                this._Database.OpenConnection();

                // Instantiating the DataReader
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    // Each value is converted through its string form. A NULL row would give an
                    // empty string, and Convert.ToInt32 of an empty string throws a
                    // FormatException, which the catch block wraps.
                    int pm_id =  Convert.ToInt32(rdr["pointofmeasuredynamic"].ToString());
                    listOfIds.Add(pm_id);
                }

                rdr.Close();

                // The IDs come back in whatever order the database returns them. An empty table
                // gives an empty list, not null.
                return listOfIds;

            }
            catch (Exception ex)
            {
                // Only the message text of the original exception is carried over, together with
                // the class name and the method name.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetPointOfMeasureDynamicIdsFromReadingPointOfMeasureDynamic340");
            }
            finally
            {
                //Close the reader
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
        } // end  GetPointOfMeasureDynamicIdsFromReadingPointOfMeasureDynamic340()

        /// <summary>
        /// Gets the distinct for point of measure static ids from the ReadingPointOfMeasureStatic table
        /// </summary>
        /// <returns>the list of point of measure static ids</returns>
        public List<int> GetPointOfMeasureStaticIdsFromReadingPointOfMeasureStatic340()
        {
            StringBuilder sbuilder = new StringBuilder();
            IDataReader rdr = null;
            List<int> listOfIds = new List<int>();

            try
            {
                // This mirrors the dynamic version, reading the static IDs from
                // readingpointofmeasurestatic with the same conversion, ordering and error
                // handling.
                string sqlGetDistinctPointOfMeasureStaticIdsFrom340 = "select distinct pointofmeasurestatic\r\n                         from readingpointofmeasurestatic;";

                sbuilder.Append(sqlGetDistinctPointOfMeasureStaticIdsFrom340);

                IDbCommand cmd = this._Database.GetCommand();

                cmd.CommandText = sbuilder.ToString();
                cmd.Connection = this._Database.GetConnection();

                this._Database.OpenConnection();

                // Instantiating the DataReader
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    // Here too, a NULL value would fail the integer conversion and end up wrapped
                    // by the catch block below.
                    int pm_id = Convert.ToInt32(rdr["pointofmeasurestatic"].ToString());
                    listOfIds.Add(pm_id);
                }

                rdr.Close();

                return listOfIds;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetPointOfMeasureStaticIdsFromReadingPointOfMeasureStatic340");
            }
            finally
            {
                //Close the reader
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
        } // end  GetPointOfMeasureStaticIdsFromReadingPointOfMeasureStatic340



        /// <summary>
        /// Get the ultrasound extended measurements
        /// </summary>
        /// <param name="CategoryIDs">Category ID array you want to return</param>
        /// <param name="LoadSensor">Should the method load the sensor information? Yes = true, No = false</param>
        /// <param name="LoadOperator">Should the method load the operator information? Yes = true, No = false</param>
        /// <param name="LoadWaveFile">Should the method load the wave file information? Yes = true, No = false (This will not load the wave data, we do that later)</param>
        /// <param name="LoadWaveFileData">Should I load the wave file_data data</param>
        /// <param name="FilterConditions">If include then it must be a string started in "where" then the rest of the filter</param>
        /// <returns>List of measurement or null</returns>
        public List<ExtendedMeasurement> GetUltrasoundExtendedMeasurements(string[] CategoryIDs,
                                                    bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterConditions)
        {
            // Unlike the single read, sensor, operator and wave file details come from joined
            // columns in the same row, so each measurement needs no extra query.
            StringBuilder sbuilder = new StringBuilder();
            IDataReader rdr = null;
            List<ExtendedMeasurement> ExtendedMeasurements = new List<ExtendedMeasurement>();

            try
            {
                // SQL Statement - Get the measurement
                if (CategoryIDs.Length == 0)
                    return ExtendedMeasurements;

                // The same base columns as the single read are selected here, prefixed with the
                // measurement table alias m.
                sbuilder.Append("select m.mes_id, m.node_id, m.mes_flag, m.mes_rms, m.mes_peak, m.mes_sensivity, m.mes_filter, m.mes_resonant, m.mes_mixer, m.mes_datetime, " +
                    "m.mes_senserial, m.mes_instserial, m.mes_senlcdate, m.mes_inslcdate, m.mes_avgrpm ");

                //Device databases older than version 7 have no realpeak / recordtime
                bool IsOldDeviceDatabase = _Database.DbType == DAShared.DbTypes.SQLite
                                           && BLShared.DbInformationFromDeviceDB != null
                                           && BLShared.DbInformationFromDeviceDB.DatabaseVersion < 7;

                // The same version rule as the single read decides whether the real peak and
                // record time columns are selected.
                if (!IsOldDeviceDatabase)
                {
                    sbuilder.Append(", m.mes_realpeak, m.mes_recordtime ");
                }


                // The sensor, operator and wave file objects are later constructed from the
                // current reader row. The joined columns selected here are therefore what those
                // constructors have to work with.
                if (LoadSensor)
                    sbuilder.Append(", t.st_key, s.sen_id, s.st_id, s.sen_name, s.soft_id, s.hard_id, s.para_one, s.para_two, s.para_three, s.para_four");

                if (LoadOperator)
                    sbuilder.Append(" , o.op_id, o.op_name, o.op_active ");

                //Wave file
                if (LoadWaveFile)
                {
                    // The wave data column is added only when both LoadWaveFile and
                    // LoadWaveFileData are true. LoadWaveFileData has no effect on its own.
                    sbuilder.Append(" , w.wave_id, w.wave_name, w.sample_rate, w.noof_samples, w.bits_persample, w.compressed ");


                    if (LoadWaveFileData)
                        sbuilder.Append(", w.wave_data ");
                }

                #region ::From..join
                sbuilder.Append(" from tbl_tran_measur_ultraextended m ");

                // Left outer joins keep every measurement even when no matching sensor, type,
                // operator or wave row exists. The joined columns are simply NULL in that case.
                if (LoadSensor)
                    sbuilder.Append(" left outer join tbl_mast_sensors s on m.mes_softid = s.soft_id\r\n" +
                                  "                                  left outer join tbl_mast_sensortypes t on t.st_id = s.st_id");

                // The operator join links on m.mes_op_id, the column that the insert fills only
                // outside SQLite.
                if (LoadOperator)
                    sbuilder.Append(" left outer join tbl_mast_operators o on o.op_id = m.mes_op_id");

                //Load Wave File
                if (LoadWaveFile)
                    sbuilder.Append(" left outer join tbl_trans_wavefiles w on w.node_id = m.node_id and w.mes_id = m.mes_id ");
                #endregion

                // The category IDs are joined with commas and inserted as given; for example,
                // {"3","7"} yields m.node_id in (3,7). An empty array returns earlier, before this
                // point, so "in ()" is never produced.
                sbuilder.Append(" where m.node_id in (" + string.Join(",", CategoryIDs) + ")");

                // A non-empty filter is appended directly after the category condition, ends the
                // statement with a semicolon, and replaces the default ordering. A null filter
                // also passes this check, but it appends nothing and leaves the result unordered.
                if (FilterConditions != string.Empty)
                {
                    sbuilder.Append(" ");
                    sbuilder.Append(FilterConditions);
                    sbuilder.Append(";");
                }
                else
                {
                    // With an empty filter, rows are returned in order of measurement date and
                    // time.
                    sbuilder.Append(" order by m.mes_datetime;");
                }

                DateTime CurrentDateTime = DateTime.Now;
                //Execute the command
                rdr = ExecuteReader(sbuilder.ToString());

                //Read the data
                while (rdr.Read())
                {
                    //Create measurement object
                    var Measurement = new ExtendedMeasurement();
                    Measurement.MeasurementID = Convert.ToInt32(rdr["mes_id"].ToString());
                    Measurement.CategoryID = Convert.ToInt32(rdr["node_id"].ToString());
                    // The flag is parsed the same way as in the single read: as text on SQLite,
                    // and through an integer elsewhere.
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        Measurement.IsManuallyEntered = Convert.ToBoolean(rdr["mes_flag"].ToString());
                    }
                    else
                    {
                        Measurement.IsManuallyEntered = Convert.ToBoolean(Convert.ToInt32(rdr["mes_flag"].ToString()));
                    }
                    
                    //Get Prime value
                    if (rdr["mes_rms"].ToString() != string.Empty)
                        Measurement.MeasuredPrimeValue = Convert.ToDouble(rdr["mes_rms"].ToString());       
                    //Get Peak value
                    if (rdr["mes_peak"].ToString() != string.Empty)
                        Measurement.MeasuredPeakValue = Convert.ToDouble(rdr["mes_peak"].ToString());
                    //Get Sensitivity
                    if (rdr["mes_sensivity"].ToString() != string.Empty)
                        Measurement.Sensitivity = Convert.ToDouble(rdr["mes_sensivity"].ToString());
                    //Get LPFilter in Hz
                    if (rdr["mes_filter"].ToString() != string.Empty)
                        Measurement.LPFilterFrequency = Convert.ToInt32(rdr["mes_filter"].ToString());
                    //Get Resonant frequency in Hz
                    if (rdr["mes_resonant"].ToString() != string.Empty)
                        Measurement.ResonantFrequency = Convert.ToInt32(rdr["mes_resonant"].ToString());
                    //Get High Pass Mixer in Hz
                    if (rdr["mes_mixer"].ToString() != string.Empty)
                        Measurement.MixerFrequency = Convert.ToInt32(rdr["mes_mixer"].ToString());
                    //Get Measure DateTime
                    Measurement.MeasuredDateTime = Convert.ToDateTime(rdr["mes_datetime"].ToString());
                    //Get Sensor Serial Number
                    if (rdr["mes_senserial"].ToString() != string.Empty)
                        Measurement.SensorSerial = Convert.ToInt32(rdr["mes_senserial"].ToString());
                    //Get Instrument Serial Number
                    if (rdr["mes_instserial"].ToString() != string.Empty)
                        Measurement.InstrumentSerial = Convert.ToInt32(rdr["mes_instserial"].ToString());
                    //Get Sensor Last Calibration
                    if (rdr["mes_senlcdate"].ToString() != string.Empty)
                        Measurement.SensorLCDateTime = Convert.ToDateTime(rdr["mes_senlcdate"].ToString());
                    //Get Instrument Last Calibration
                    if (rdr["mes_inslcdate"].ToString() != string.Empty)
                        Measurement.InstrumentLCDateTime = Convert.ToDateTime(rdr["mes_inslcdate"].ToString());
                    //Get RPM value
                    if (rdr["mes_avgrpm"].ToString() != string.Empty)
                        Measurement.AverageRPM = Convert.ToInt32(rdr["mes_avgrpm"].ToString());

                    // version number update
                    if (_Database.DbType == DAShared.DbTypes.PostGreSQL
                        || (_Database.DbType == DAShared.DbTypes.SQLite && (BLShared.DbInformationFromDeviceDB == null || BLShared.DbInformationFromDeviceDB.DatabaseVersion >= 7)))
                    {
                        // The real peak and record time are read only on PostgreSQL, or on SQLite
                        // when the device version is unknown or at least 7. For example, a version
                        // 6 device database leaves RealPeakValue and RecordTime unset.
                        if (rdr["mes_realpeak"].ToString() != string.Empty)
                            Measurement.RealPeakValue = Convert.ToDouble(rdr["mes_realpeak"].ToString());
                        if (rdr["mes_recordtime"].ToString() != string.Empty)
                            Measurement.RecordTime = Convert.ToInt32(rdr["mes_recordtime"].ToString());
                    }

                   //Get the sensor value
                    if (LoadSensor)
                        Measurement.Sensor = new Sensor.Sensor(rdr);  

                   //Get the operator value
                    if (LoadOperator)
                        Measurement.Operator = new Operator.Operator(rdr);

                    //Wave file
                    if (LoadWaveFile)
                    {
                        //Wave ID = null, mean that the wave file doesn't included
                        if (rdr["wave_id"] != DBNull.Value)
                            Measurement.AttachedWaveFile = new WaveFile(rdr);
                    }

                    //Add the measurement to the list
                    ExtendedMeasurements.Add(Measurement);
                }

                //Send the list

                rdr.Close();
                DateTime CurrentDateTime2 = DateTime.Now;
                // The list holds one measurement per returned row, in query order. It is empty
                // rather than null when nothing matches.
                return ExtendedMeasurements;

            }

            catch (Exception ex)
            {
                // The wrapped exception carries only the original message, plus fixed text naming
                // the class and the method signature.
                throw new GARRALIAException(ex.Message, "MeasurementDataAccess", "GetUltrasoundExtendedMeasurements(int CategoryID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile, bool LoadWaveFileData, string FilterCondition)");
            }
            finally
            {
                //Close the reader
                if (rdr != null)
                {
                    rdr.Close();
                }
                
            }
        }

        #endregion
    }
}
