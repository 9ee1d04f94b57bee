/*
 * Writes and reads measurement rows in the per-sensor tables. Temperature, RPM and mass flow rows
 * go through the shared general insert and update builders. Acoustic extended rows are written and
 * read with an explicit column list and carry an attached wave file. The basic tables are read
 * generically, probing which columns exist. The values of single alarm trigger fields are read per
 * category or per reading. Statements use "{n}" placeholders that are filled in order from the
 * value array passed alongside. Caller-supplied filter tails are appended to the SQL as given.
 * Every loader fills its rows from an open reader, closes it, then looks up sensor and operator
 * per row from ids kept in parallel lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using FieldsOnTrigger = UltraWave_Suite.Alarm.AlarmBusinessLogic.FieldsOnTrigger;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess
    {
        #region Temperature, RPM and mass flow

        /// <summary>
        /// These three tables share the general column set, so their rows are written with the
        /// general insert and update; temperature adds its emissivity.
        /// </summary>
        private int? SaveGeneralMeasurement(string TableName, MeasurementBase CurrentMeasurement)
        {
            // Declared outside the try so the finally block can close it; it stays null if
            // AttachAndExecuteReader throws, which the null check below allows for.
            IDataReader Rdr = null;
            try
            {
                // The insert is run as a reader so it can hand back the new row's id in the first
                // column of its first row; with no row the result stays null.
                Rdr = AttachAndExecuteReader(BuildGeneralInsertSQL(TableName, CurrentMeasurement));
                int? MeasurementID = null;
                // The id is read through its string form, so a returned 42 (of any numeric type)
                // becomes the int 42.
                if (Rdr.Read())
                    MeasurementID = Convert.ToInt32(Rdr[0].ToString());
                return MeasurementID;
            }
            finally
            {
                if (Rdr != null)
                    Rdr.Close();
            }
        }

        /// <summary>
        /// RPM and mass flow rows differ only in table name; all of their columns come from the
        /// general builders.
        /// </summary>
        private int? SaveRPMBasicMeasurement(RPMMeasurement CurrentMeasurement)
        {
            return SaveGeneralMeasurement("tbl_tran_measur_rpmbasic", CurrentMeasurement);
        }

        private int? SaveMassFlowBasicMeasurement(MFLMeasurement CurrentMeasurement)
        {
            return SaveGeneralMeasurement("tbl_tran_measur_massflowbasic", CurrentMeasurement);
        }

        private int? SaveTemperatureMeasurement(TemperatureMeasurement CurrentMeasurement)
        {
            // Emissivity goes in by a second statement keyed on the new id, only when the insert
            // returned an id and the reading has an emissivity; otherwise the column keeps
            // whatever the insert left.
            int? MeasurementID = SaveGeneralMeasurement("tbl_tran_measur_tempbasic", CurrentMeasurement);
            if (MeasurementID != null && CurrentMeasurement.Emissivity != null)
                ExecuteParamSQL("update tbl_tran_measur_tempbasic set mes_emissivity={0} where mes_id={1};", CurrentMeasurement.Emissivity, MeasurementID);
            return MeasurementID;
        }

        /// <summary>
        /// The result is whatever AttachAndExecuteSQL reports for the general update.
        /// </summary>
        private bool UpdateRPMBasicMeasurement(RPMMeasurement CurrentMeasurement)
        {
            return AttachAndExecuteSQL(BuildGeneralUpdateSQL("tbl_tran_measur_rpmbasic", CurrentMeasurement));
        }

        private bool UpdateMassFlowBasicMeasurement(MFLMeasurement CurrentMeasurement)
        {
            return AttachAndExecuteSQL(BuildGeneralUpdateSQL("tbl_tran_measur_massflowbasic", CurrentMeasurement));
        }

        private bool UpdateTemperatureMeasurement(TemperatureMeasurement CurrentMeasurement)
        {
            AttachAndExecuteSQL(BuildGeneralUpdateSQL("tbl_tran_measur_tempbasic", CurrentMeasurement));
            // Same second step as on insert, keyed on the reading's own MeasurementID; a null
            // emissivity leaves the stored value as it was.
            if (CurrentMeasurement.Emissivity != null)
                ExecuteParamSQL("update tbl_tran_measur_tempbasic set mes_emissivity={0} where mes_id={1};", CurrentMeasurement.Emissivity, CurrentMeasurement.MeasurementID);
            return true;
        }

        #endregion

        #region Acoustic extended

        /// <summary>
        /// Inserts the reading and its wave file. The device database takes the caller's mes_id and
        /// has no operator column; a server generates mes_id and stores the operator.
        /// </summary>
        private int? SaveAcousticExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            // SQLite marks the device database, which decides what the last insert column is and
            // what value fills it.
            bool Device = _Database.DbType == DAShared.DbTypes.SQLite;
            // The order here must match the placeholders {0} to {12} below. The manual flag is
            // stored as 0 or 1, a null SoftID as an empty string, and dates through DbDateValue.
            // The last value is the caller's mes_id on a device and the operator id on a server.
            List<object> Values = new List<object> { CurrentMeasurement.CategoryID, Convert.ToInt32(CurrentMeasurement.IsManuallyEntered),
                CurrentMeasurement.Sensor.SoftID ?? string.Empty, CurrentMeasurement.MeasuredPrimeValue, CurrentMeasurement.MeasuredPeakValue,
                CurrentMeasurement.Sensitivity, DbDateValue(CurrentMeasurement.MeasuredDateTime), CurrentMeasurement.SensorSerial,
                CurrentMeasurement.InstrumentSerial, DbDateValue(CurrentMeasurement.SensorLCDateTime), DbDateValue(CurrentMeasurement.InstrumentLCDateTime),
                CurrentMeasurement.AverageRPM, Device ? CurrentMeasurement.MeasurementID : CurrentMeasurement.Operator.OperatorID };

            // The result of InsertParamSQL is taken as the reading's id; null means nothing was
            // saved, and the wave file is then skipped.
            int? MeasurementID = InsertParamSQL("insert into tbl_tran_measur_acousticextended (node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, " +
                "mes_datetime, mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm, " + (Device ? "mes_id" : "mes_op_id") +
                ") values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12});", Values.ToArray());

            // The wave file is written only once the reading has an id. Its CategoryID and
            // MeasurementID are overwritten first, so it always points at this row whatever it
            // held before.
            if (MeasurementID != null && CurrentMeasurement.AttachedWaveFile != null)
            {
                CurrentMeasurement.AttachedWaveFile.CategoryID = CurrentMeasurement.CategoryID;
                CurrentMeasurement.AttachedWaveFile.MeasurementID = MeasurementID;
                SaveWaveFile(CurrentMeasurement.AttachedWaveFile);
            }
            return MeasurementID;
        }

        /// <summary>
        /// Updates values and dates by mes_id and replaces the wave file; node, flag and sensor stay.
        /// </summary>
        private bool UpdateAcousticExtendedMeasurement(ExtendedMeasurement CurrentMeasurement)
        {
            // On the device database there is no operator column, so neither the extra value nor
            // the extra set clause is added.
            bool Device = _Database.DbType == DAShared.DbTypes.SQLite;
            // {0} is mes_id, used only in the where clause; {1} to {9} follow the set list in
            // order, and a server appends the operator id as {10}.
            List<object> Values = new List<object> { CurrentMeasurement.MeasurementID, CurrentMeasurement.MeasuredPrimeValue,
                CurrentMeasurement.MeasuredPeakValue, CurrentMeasurement.Sensitivity, DbDateValue(CurrentMeasurement.MeasuredDateTime),
                CurrentMeasurement.SensorSerial, CurrentMeasurement.InstrumentSerial, DbDateValue(CurrentMeasurement.SensorLCDateTime),
                DbDateValue(CurrentMeasurement.InstrumentLCDateTime), CurrentMeasurement.AverageRPM };
            if (!Device)
                Values.Add(CurrentMeasurement.Operator.OperatorID);
            ExecuteParamSQL("update tbl_tran_measur_acousticextended set mes_rms={1}, mes_peak={2}, mes_sensivity={3}, mes_datetime={4}, " +
                "mes_senserial={5}, mes_instserial={6}, mes_senlcdate={7}, mes_inslcdate={8}, mes_avgrpm={9}" + (Device ? "" : ", mes_op_id={10}") +
                " where mes_id={0};", Values.ToArray());
            // The wave file is passed on as attached, for UpdateWaveFile to replace what is stored
            // for this category and reading.
            UpdateWaveFile(Convert.ToInt32(CurrentMeasurement.CategoryID), Convert.ToInt32(CurrentMeasurement.MeasurementID), CurrentMeasurement.AttachedWaveFile);
            return true;
        }

        /// <summary>
        /// Readings of the given categories, oldest first unless FilterConditions, the caller's
        /// SQL tail (conditions starting with "and", then an order by), says otherwise.
        /// </summary>
        public List<ExtendedMeasurement> GetAcousticExtendedMeasurements(string[] CategoryIDs, bool LoadSensor, bool LoadOperator,
            bool LoadWaveFile, bool LoadWaveFileData, string FilterConditions)
        {
            List<ExtendedMeasurement> Measurements = new List<ExtendedMeasurement>();
            // An empty category list gives an empty list without touching the database.
            if (CategoryIDs.Length == 0)
                return Measurements;

            // One placeholder per category, e.g. ["3","7"] gives values {3,7} and "node_id in
            // ({0},{1})". int.Parse throws on an id that is not a whole number.
            object[] IDs = new object[CategoryIDs.Length];
            string[] Places = new string[CategoryIDs.Length];
            for (int i = 0; i < IDs.Length; i++)
            {
                IDs[i] = int.Parse(CategoryIDs[i]);
                Places[i] = "{" + i + "}";
            }
            // With no tail the rows come oldest first.
            if (string.IsNullOrEmpty(FilterConditions))
                FilterConditions = "order by mes_datetime";

            return GetAcousticExtended("node_id in (" + string.Join(",", Places) + ") " + FilterConditions, IDs,
                LoadSensor, LoadOperator, LoadWaveFile, LoadWaveFileData);
        }

        /// <summary>
        /// Loads sensor, operator and wave file, but not the wave file's data.
        /// </summary>
        public List<ExtendedMeasurement> GetAcousticExtendedMeasurements(int CategoryID, string FilterConditions)
        {
            return GetAcousticExtendedMeasurements(new string[] { CategoryID.ToString() }, true, true, true, false, FilterConditions);
        }

        public ExtendedMeasurement GetAcousticExtendedMeasurement(int MeasurementID, bool LoadSensor, bool LoadOperator, bool LoadWaveFile)
        {
            // A lookup by id also loads the wave file's data; with no matching row the result is
            // null.
            List<ExtendedMeasurement> Found = GetAcousticExtended("mes_id={0};", new object[] { MeasurementID }, LoadSensor, LoadOperator, LoadWaveFile, true);
            return Found.Count > 0 ? Found[0] : null;
        }

        public ExtendedMeasurement GetAcousticExtendedMeasurement(int MeasurementID)
        {
            return GetAcousticExtendedMeasurement(MeasurementID, true, true, true);
        }

        /// <summary>
        /// Rows are read first and the reader closed; sensor, operator and wave file are then
        /// looked up per row, as the other loaders do.
        /// </summary>
        private List<ExtendedMeasurement> GetAcousticExtended(string Where, object[] Values, bool LoadSensor, bool LoadOperator,
            bool LoadWaveFile, bool LoadWaveFileData)
        {
            // Only a server table has mes_op_id, so it is selected only there.
            bool Device = _Database.DbType == DAShared.DbTypes.SQLite;
            List<ExtendedMeasurement> Measurements = new List<ExtendedMeasurement>();
            List<string> SoftIDs = new List<string>();
            List<int?> OperatorIDs = new List<int?>();

            // Where is appended after "where" as given, and Values fill its placeholders.
            IDataReader Rdr = ExecuteParamReader("select mes_id, node_id, mes_flag, mes_softid, mes_rms, mes_peak, mes_sensivity, mes_datetime, " +
                "mes_senserial, mes_instserial, mes_senlcdate, mes_inslcdate, mes_avgrpm" + (Device ? "" : ", mes_op_id") +
                " from tbl_tran_measur_acousticextended where " + Where, Values);
            try
            {
                while (Rdr.Read())
                {
                    ExtendedMeasurement Measurement = new ExtendedMeasurement();
                    Measurement.MeasurementID = DbInt(Rdr["mes_id"]);
                    Measurement.CategoryID = DbInt(Rdr["node_id"]);
                    Measurement.IsManuallyEntered = DbFlag(Rdr["mes_flag"]);
                    Measurement.MeasuredPrimeValue = DbDouble(Rdr["mes_rms"]);
                    Measurement.MeasuredPeakValue = DbDouble(Rdr["mes_peak"]);
                    Measurement.Sensitivity = DbDouble(Rdr["mes_sensivity"]);
                    Measurement.MeasuredDateTime = DbDate(Rdr["mes_datetime"]);
                    Measurement.SensorSerial = DbInt(Rdr["mes_senserial"]);
                    Measurement.InstrumentSerial = DbInt(Rdr["mes_instserial"]);
                    Measurement.SensorLCDateTime = DbDate(Rdr["mes_senlcdate"]);
                    Measurement.InstrumentLCDateTime = DbDate(Rdr["mes_inslcdate"]);
                    Measurement.AverageRPM = DbInt(Rdr["mes_avgrpm"]);
                    Measurements.Add(Measurement);
                    // SoftID and operator id are kept by row index, so entry i of each list
                    // belongs to Measurements[i] once the reader is closed.
                    SoftIDs.Add(Rdr["mes_softid"].ToString());
                    OperatorIDs.Add(Device ? null : DbInt(Rdr["mes_op_id"]));
                }
            }
            finally
            {
                // The reader is closed before any sensor, operator or wave file lookup starts
                // below.
                Rdr.Close();
            }

            SensorBusinessLogic SensorBL = new SensorBusinessLogic();
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();
            for (int i = 0; i < Measurements.Count; i++)
            {
                if (LoadSensor)
                    Measurements[i].Sensor = SensorBL.RetrieveSensor(SoftIDs[i]);
                // Device rows carry a null operator id, so their Operator is left unset even when
                // LoadOperator is true.
                if (LoadOperator && OperatorIDs[i] != null)
                    Measurements[i].Operator = OperatorBL.RetrieveOperator(OperatorIDs[i].Value);
                // The wave file is looked up by the reading's id and category, with or without its
                // data as LoadWaveFileData says.
                if (LoadWaveFile)
                    Measurements[i].AttachedWaveFile = GetWaveFile(Measurements[i].MeasurementID.Value, Measurements[i].CategoryID.Value, LoadWaveFileData);
            }
            return Measurements;
        }

        #endregion

        #region Basic readings

        /// <summary>
        /// Readings of one of the basic tables (ultrasound, acoustic or accelerometer) for the
        /// given categories, filtered and ordered by FilterConditions, the caller's SQL tail. Every
        /// column of the row is read when the table has it, so older tables read as far as they
        /// go.
        /// </summary>
        public List<T> GetBasicMeasurements<T>(string TableName, string[] CategoryIDs, string FilterConditions) where T : MeasurementBase, new()
        {
            List<T> Measurements = new List<T>();
            // Null or empty category lists give an empty list without a query.
            if (CategoryIDs == null || CategoryIDs.Length == 0)
                return Measurements;

            object[] IDs = new object[CategoryIDs.Length];
            string[] Places = new string[CategoryIDs.Length];
            for (int i = 0; i < IDs.Length; i++)
            {
                IDs[i] = int.Parse(CategoryIDs[i]);
                Places[i] = "{" + i + "}";
            }
            if (string.IsNullOrEmpty(FilterConditions))
                FilterConditions = "order by mes_datetime";

            List<string> SoftIDs = new List<string>();
            List<int?> OperatorIDs = new List<int?>();
            // "select *" returns whatever columns this table has, which the name set below
            // records.
            IDataReader Rdr = ExecuteParamReader("select * from " + TableName + " where node_id in (" + string.Join(",", Places) + ") " + FilterConditions, IDs);
            try
            {
                // Column names are lower-cased, so Col must be asked with lower-case names. Col
                // returns null for a column the table lacks, and that null is what the Db helpers
                // then convert.
                HashSet<string> Has = new HashSet<string>();
                for (int i = 0; i < Rdr.FieldCount; i++)
                    Has.Add(Rdr.GetName(i).ToLower());
                Func<string, object> Col = Name => Has.Contains(Name) ? Rdr[Name] : null;

                while (Rdr.Read())
                {
                    T Measurement = new T();
                    // These columns are read directly, so every basic table must have them; the
                    // rest go through Col and may be absent.
                    Measurement.MeasurementID = DbInt(Rdr["mes_id"]);
                    Measurement.CategoryID = DbInt(Rdr["node_id"]);
                    Measurement.IsManuallyEntered = DbFlag(Rdr["mes_flag"]);
                    Measurement.MeasuredPrimeValue = DbDouble(Rdr["mes_rms"]);
                    Measurement.Sensitivity = DbDouble(Col("mes_sensivity"));
                    Measurement.MeasuredDateTime = DbDate(Rdr["mes_datetime"]);
                    Measurement.SensorSerial = DbInt(Col("mes_senserial"));
                    Measurement.InstrumentSerial = DbInt(Col("mes_instserial"));
                    Measurement.SensorLCDateTime = DbDate(Col("mes_senlcdate"));
                    Measurement.InstrumentLCDateTime = DbDate(Col("mes_inslcdate"));

                    // Each cast is tested on its own, so the fields of whichever reading class T
                    // is get filled from the same row.
                    BasicMeasurement Basic = Measurement as BasicMeasurement;
                    if (Basic != null)
                    {
                        Basic.MeasuredPeakValue = DbDouble(Col("mes_peak"));
                        Basic.RealPeakValue = DbDouble(Col("mes_realpeak"));
                        Basic.LPFilterFrequency = DbInt(Col("mes_filter"));
                        Basic.ResonantFrequency = DbInt(Col("mes_resonant"));
                        Basic.MixerFrequency = DbInt(Col("mes_mixer"));
                        Basic.RecordTime = DbInt(Col("mes_recordtime"));
                        Basic.Samplerate = DbInt(Col("mes_samplerate"));
                        Basic.NbGreaseShot = DbDouble(Col("mes_nb_grease_shot"));
                        Basic.LubeAlarmStatus = DbInt(Col("mes_lube_alarm_status"));
                        // Grease and grease gun are resolved only when the row holds an id;
                        // otherwise the properties are not set.
                        int? GreaseID = DbInt(Col("mes_grease_id"));
                        int? GreaseGunID = DbInt(Col("mes_greasegun_id"));
                        if (GreaseID.HasValue)
                            Basic.Grease = Grease.GreaseBusinessLogic.FindGrease(GreaseID.Value);
                        if (GreaseGunID.HasValue)
                            Basic.GreaseGun = GreaseGun.GreaseGunBusinessLogic.FindGreaseGun(GreaseGunID.Value);
                    }
                    AcceleroStaticMeasurement Accelero = Measurement as AcceleroStaticMeasurement;
                    if (Accelero != null)
                    {
                        Accelero.Sensitivity = DbDouble(Col("mes_sensivity"));
                        Accelero.RealPeakValue = DbDouble(Col("mes_realpeak"));
                        Accelero.Speed = DbDouble(Col("mes_speed"));
                        Accelero.LPFilterFrequency = DbInt(Col("mes_filter"));
                        Accelero.ResonantFrequency = DbInt(Col("mes_resonant"));
                        Accelero.MixerFrequency = DbInt(Col("mes_mixer"));
                        Accelero.RecordTime = DbInt(Col("mes_recordtime"));
                        Accelero.Samplerate = DbInt(Col("mes_samplerate"));
                    }
                    Measurements.Add(Measurement);
                    SoftIDs.Add(Rdr["mes_softid"].ToString());
                    // Read through Col because not every basic table has an operator column; a
                    // missing column leaves the operator id null.
                    OperatorIDs.Add(DbInt(Col("mes_op_id")));
                }
            }
            finally
            {
                Rdr.Close();
            }

            SensorBusinessLogic SensorBL = new SensorBusinessLogic();
            OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();
            for (int i = 0; i < Measurements.Count; i++)
            {
                // Unlike GetAcousticExtended, the sensor is always looked up here, from the SoftID
                // stored with the row.
                Measurements[i].Sensor = SensorBL.RetrieveSensor(SoftIDs[i]);
                if (OperatorIDs[i] != null)
                    Measurements[i].Operator = OperatorBL.RetrieveOperator(OperatorIDs[i].Value);
            }
            return Measurements;
        }

        #endregion

        #region Values of one alarm field

        /// <summary>
        /// One reading's value of an alarm trigger field.
        /// </summary>
        public class FieldReading
        {
            /// <summary>
            /// Id of the reading the value came from.
            /// </summary>
            public int MeasurementID;
            /// <summary>
            /// When the reading was taken, read from mes_datetime.
            /// </summary>
            public DateTime MeasuredDateTime;
            /// <summary>
            /// The field's value; readings without one never get a FieldReading.
            /// </summary>
            public double Value;
        }

        /// <summary>
        /// The values a trigger field takes in the readings of one category, oldest first. Readings
        /// without the value are left out, as are fields the category's table does not hold.
        /// </summary>
        public List<FieldReading> GetFieldReadings(int CategoryID, FieldsOnTrigger Field, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // Ordered by date, then by id for readings taken at the same time, so callers that
            // take the first or last entries see a fixed order.
            return GetFieldReadings("node_id={0} order by mes_datetime, mes_id;", CategoryID, Field, CurrentType);
        }

        /// <summary>
        /// The value of a trigger field in one reading, or null.
        /// </summary>
        public double? GetFieldValue(int MeasurementID, FieldsOnTrigger Field, SensorBusinessLogic.SensorGroups CurrentType)
        {
            // The first matching row wins; no row, or a row without the value, gives null.
            List<FieldReading> Found = GetFieldReadings("mes_id={0};", MeasurementID, Field, CurrentType);
            return Found.Count > 0 ? Found[0].Value : (double?)null;
        }

        private List<FieldReading> GetFieldReadings(string Where, int ID, FieldsOnTrigger Field, SensorBusinessLogic.SensorGroups CurrentType)
        {
            List<FieldReading> Readings = new List<FieldReading>();
            // An empty table name means the group has no readings table, and the result is an
            // empty list.
            string Table = GetTableName(CurrentType);
            bool Humidity = CurrentType == SensorBusinessLogic.SensorGroups.Humidity_Temperature;
            bool Vibration = CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic || CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended;
            string Columns;
            // Chooses the column(s) for the field by table kind. E.g. USMaxRMS reads mes_peak, but
            // nothing on humidity or vibration tables; RMSSpeed reads mes_speed only on vibration
            // tables; GreaseQty never reads anything; any other field reads mes_dry on humidity
            // tables and mes_rms elsewhere.
            switch (Field)
            {
                case FieldsOnTrigger.Dry: Columns = Humidity ? "mes_dry" : null; break;
                case FieldsOnTrigger.RelativeHumidity: Columns = Humidity ? "mes_relativehumidity" : null; break;
                case FieldsOnTrigger.USMaxRMS: Columns = Humidity || Vibration ? null : "mes_peak"; break;
                case FieldsOnTrigger.USPeak:
                case FieldsOnTrigger.PeakAcceleration: Columns = "mes_realpeak"; break;
                case FieldsOnTrigger.RMSSpeed: Columns = Vibration ? "mes_speed" : null; break;
                case FieldsOnTrigger.USCrestFactor:
                case FieldsOnTrigger.CrestFactorAcceleration: Columns = "mes_rms, mes_realpeak"; break;
                case FieldsOnTrigger.GreaseQty: Columns = null; break;
                default: Columns = Humidity ? "mes_dry" : "mes_rms"; break;
            }
            // A field the table does not hold gives an empty list rather than a query on a missing
            // column.
            if (Table == string.Empty || Columns == null)
                return Readings;

            // The single ID fills the {0} in Where; the field column or columns come third, after
            // mes_id and mes_datetime.
            IDataReader Rdr = ExecuteParamReader("select mes_id, mes_datetime, " + Columns + " from " + Table + " where " + Where, ID);
            try
            {
                while (Rdr.Read())
                {
                    double? Value;
                    // A comma means the two crest factor columns were selected. Otherwise the
                    // value is the third column, the single field column.
                    if (Columns.Contains(","))
                    {
                        // The crest factor is worked out by the reading classes from RMS and peak.
                        if (Vibration)
                            Value = new AcceleroStaticMeasurement { MeasuredPrimeValue = DbDouble(Rdr["mes_rms"]), RealPeakValue = DbDouble(Rdr["mes_realpeak"]) }.CrestFactor;
                        else
                            Value = new BasicMeasurement { MeasuredPrimeValue = DbDouble(Rdr["mes_rms"]), RealPeakValue = DbDouble(Rdr["mes_realpeak"]) }.CrestFactor;
                    }
                    else
                        Value = DbDouble(Rdr[2]);

                    // A reading whose value is null is left out, so the list can be shorter than
                    // the number of rows read.
                    if (Value.HasValue)
                        Readings.Add(new FieldReading { MeasurementID = DbInt(Rdr["mes_id"]).Value, MeasuredDateTime = DbDate(Rdr["mes_datetime"]), Value = Value.Value });
                }
            }
            finally
            {
                Rdr.Close();
            }
            return Readings;
        }

        #endregion
    }
}
