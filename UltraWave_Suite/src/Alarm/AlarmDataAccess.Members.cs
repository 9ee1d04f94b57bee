/*
 * Reads and writes alarm definitions: levels joined to their colours and icons, alarm headers with
 * absolute, safe and relative mode rows, links from alarms to categories, and measurement
 * references with the trigger field's value. SaveAlarm and UpdateAlarm run SaveModes inside a
 * transaction from BeginTransaction and commit or roll back only when that call returned true.
 * GetAlarm and the reference methods read each query fully through Rows and close it before the
 * next lookup (levels, sensors, field values) runs. Query text uses {0}-style placeholders filled
 * from the trailing arguments of the Execute and Insert helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Views.Alarm;

namespace UltraWave_Suite.Alarm
{
    public partial class AlarmDataAccess
    {
        #region Alarm levels

        /// <summary>
        /// The levels with their colour and the colour's icon, by al_id.
        /// </summary>
        public List<AlarmLevel> GetAlarmLevels()
        {
            // Tail is appended after the joins, so it must begin with where or order by and end
            // the statement.
            return GetAlarmLevels("order by l.al_id;");
        }

        public AlarmLevel GetAlarmLevel(int LevelID)
        {
            List<AlarmLevel> Found = GetAlarmLevels("where l.al_id={0};", LevelID);
            // This returns the first match or null; because colours use an inner join, a level
            // whose colour row is missing also gives null.
            return Found.Count > 0 ? Found[0] : null;
        }

        private List<AlarmLevel> GetAlarmLevels(string Tail, params object[] Values)
        {
            List<AlarmLevel> Levels = new List<AlarmLevel>();
            // Icons are joined by colour name (ai_key against al_color), not by colour id; the
            // left join keeps levels that have no icon.
            IDataReader Rdr = ExecuteParamReader("select l.al_id, l.al_name, c.al_id as color_id, c.al_color, i.ai_data " +
                "from tbl_mast_alarmlevels l join tbl_mast_alarmcolors c on l.al_color=c.al_id " +
                "left join tbl_mast_alarmicons i on i.ai_key=c.al_color " + Tail, Values);
            try
            {
                while (Rdr.Read())
                {
                    AlarmLevel Level = new AlarmLevel();
                    Level.LevelID = DbInt(Rdr["al_id"]);
                    Level.LevelName = Rdr["al_name"].ToString();
                    Level.LevelColor = new AlarmColor();
                    Level.LevelColor.ColorID = DbInt(Rdr["color_id"]);
                    Level.LevelColor.ColorName = Rdr["al_color"].ToString();
                    // A missing icon arrives as DBNull rather than byte[], so ColorIcon is left
                    // unset.
                    if (Rdr["ai_data"] is byte[])
                        Level.LevelColor.ColorIcon = new SysImage((byte[])Rdr["ai_data"]);
                    Levels.Add(Level);
                }
            }
            finally
            {
                Rdr.Close();
            }
            return Levels;
        }

        #endregion

        #region Alarms

        /// <summary>
        /// Stores the header and every mode of the alarm in one transaction and returns the new
        /// ah_id. A duplicate name breaks uq_alarmname and throws.
        /// </summary>
        public int? SaveAlarm(Alarm CurrentAlarm)
        {
            // OwnTransaction gates the commit and the rollback below: when BeginTransaction
            // returns false, neither happens in this method.
            bool OwnTransaction = _Database.BeginTransaction();
            try
            {
                // AlarmSensor must be set: a null sensor throws here, and the catch rolls back and
                // rethrows. The placeholders take the name, the trigger field as an int, and the
                // soft id.
                int? AlarmID = InsertParamSQL("insert into tbl_mast_alarmheader (ah_name, trigger_on, soft_id) values ({0},{1},{2});",
                    CurrentAlarm.AlarmName, (int)CurrentAlarm.TriggerField, CurrentAlarm.AlarmSensor.SoftID);
                // Modes are inserted under the new ah_id before the commit, so when this call owns
                // the transaction a failing mode row also discards the header.
                SaveModes(Convert.ToInt32(AlarmID), CurrentAlarm);
                if (OwnTransaction)
                    _Database.CommitTransaction();
                // The id is written onto the alarm only once every insert has succeeded; on
                // failure the object keeps its old AlarmID.
                CurrentAlarm.AlarmID = AlarmID;
                return AlarmID;
            }
            catch
            {
                if (OwnTransaction)
                    _Database.RollBackTransaction();
                // The exception propagates past AlarmBusinessLogic.SaveAlarm and
                // SaveAndRetrieveAlarm instead of becoming a null id.
                throw;
            }
        }

        /// <summary>
        /// Rewrites the header and replaces all mode rows of the alarm; its attachments stay.
        /// </summary>
        public bool UpdateAlarm(Alarm CurrentAlarm)
        {
            bool OwnTransaction = _Database.BeginTransaction();
            try
            {
                int AlarmID = Convert.ToInt32(CurrentAlarm.AlarmID);
                // {0} is the alarm id even though it is the first argument and appears last in the
                // SQL; {1} to {3} are the name, the trigger and the soft id. The old absolute,
                // safe and relative rows are deleted in the same batch, before SaveModes inserts
                // fresh ones.
                ExecuteParamSQL("update tbl_mast_alarmheader set ah_name={1}, trigger_on={2}, soft_id={3} where ah_id={0};" +
                    "delete from tbl_mast_absolutealarm where ah_id={0};delete from tbl_mast_safealarm where ah_id={0};" +
                    "delete from tbl_mast_relativealarm where ah_id={0};",
                    AlarmID, CurrentAlarm.AlarmName, (int)CurrentAlarm.TriggerField, CurrentAlarm.AlarmSensor.SoftID);
                // Mode rows are recreated, so every mode and level id on the alarm changes with
                // each update; tbl_mast_alarminnode is not touched.
                SaveModes(AlarmID, CurrentAlarm);
                if (OwnTransaction)
                    _Database.CommitTransaction();
                return true;
            }
            catch
            {
                if (OwnTransaction)
                    _Database.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Inserts rows for each mode that is not null and writes every generated id back onto its
        /// object; a mode left null gets no rows.
        /// </summary>
        private void SaveModes(int AlarmID, Alarm CurrentAlarm)
        {
            if (CurrentAlarm.AbsoluteModeAlarm != null)
            {
                // AbsoluteAlarmLevel must be set on each level; ValidOn is stored as its enum
                // number (One 0 through All 3) and cast back by GetAlarm.
                foreach (AbsoluteLevel Level in CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels)
                    Level.AbsoluteLevelID = InsertParamSQL("insert into tbl_mast_absolutealarm (ah_id, level_id, th_value, valid_on) values ({0},{1},{2},{3});",
                        AlarmID, Level.AbsoluteAlarmLevel.LevelID, Level.ThresholdValue, (int)Level.ValidOn);
            }
            if (CurrentAlarm.SafeModeAlarm != null)
            {
                SafeModeAlarm Safe = CurrentAlarm.SafeModeAlarm;
                // Null limits are stored as 0 and the include flags as 1 or 0; e.g. no lower limit
                // with IncludeLowerLimit false stores lower_limit 0 and has_lowlimit 0.
                Safe.SafeModeID = InsertParamSQL("insert into tbl_mast_safealarm (ah_id, lower_limit, upper_limit, has_lowlimit, has_uplimit) values ({0},{1},{2},{3},{4});",
                    AlarmID, Safe.LowerLimit ?? 0, Safe.UpperLimit ?? 0, Convert.ToInt32(Safe.IncludeLowerLimit), Convert.ToInt32(Safe.IncludeUpperLimit));
            }
            if (CurrentAlarm.RelativeModeAlarm != null)
            {
                RelativeModeAlarm Relative = CurrentAlarm.RelativeModeAlarm;
                // is_refvalue holds the RelativeModes number (ReferenceValue 0 through
                // AvgLast2Days 3), not a flag; refval_id is null when there is no reference.
                Relative.RelativeModeID = InsertParamSQL("insert into tbl_mast_relativealarm (ah_id, is_refvalue, refval_id) values ({0},{1},{2});",
                    AlarmID, (int)Relative.Mode, Relative.Reference == null ? null : Relative.Reference.ReferenceID);
                // Levels are keyed by the relative row's det_id, so that row must be inserted
                // first, as it is above.
                foreach (RelativeLevel Level in Relative.RelativeLevels)
                    Level.RelativeLevelID = InsertParamSQL("insert into tbl_mast_relativelevels (det_id, rl_type, warning_value, danger_value) values ({0},{1},{2},{3});",
                        Relative.RelativeModeID, (int)Level.LevelType, Level.WarningDifference, Level.DangerDifference);
            }
        }

        /// <summary>
        /// The alarm with its sensor and modes, or null when the id is unknown.
        /// </summary>
        public Alarm GetAlarm(int AlarmID)
        {
            Alarm CurrentAlarm = null;
            string SoftID = null;
            IDataReader Rdr = ExecuteParamReader("select ah_id, ah_name, trigger_on, soft_id from tbl_mast_alarmheader where ah_id={0};", AlarmID);
            try
            {
                // Only the first header row is read, and the reader is closed before the sensor
                // and mode lookups run.
                if (Rdr.Read())
                {
                    CurrentAlarm = new Alarm();
                    CurrentAlarm.AlarmID = DbInt(Rdr["ah_id"]);
                    CurrentAlarm.AlarmName = Rdr["ah_name"].ToString();
                    CurrentAlarm.TriggerField = (AlarmBusinessLogic.FieldsOnTrigger)Convert.ToInt32(Rdr["trigger_on"]);
                    SoftID = Rdr["soft_id"].ToString();
                }
            }
            finally
            {
                Rdr.Close();
            }
            if (CurrentAlarm == null)
                return null;

            CurrentAlarm.AlarmSensor = new SensorBusinessLogic().RetrieveSensor(SoftID);

            // Absolute levels come back sorted by level_id, not in the order they were saved.
            List<object[]> Found = Rows("select det_id, level_id, th_value, valid_on from tbl_mast_absolutealarm where ah_id={0} order by level_id;", AlarmID);
            if (Found.Count > 0)
            {
                CurrentAlarm.AbsoluteModeAlarm = new AbsoluteModeAlarm();
                foreach (object[] Row in Found)
                {
                    AbsoluteLevel Level = new AbsoluteLevel();
                    Level.AbsoluteLevelID = DbInt(Row[0]);
                    // GetAlarmLevel opens its own reader, which works because Rows has already
                    // closed this one.
                    Level.AbsoluteAlarmLevel = GetAlarmLevel(Convert.ToInt32(Row[1]));
                    Level.ThresholdValue = DbDouble(Row[2]);
                    Level.ValidOn = (AlarmBusinessLogic.ValidOn)Convert.ToInt32(Row[3]);
                    CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Add(Level);
                }
            }

            // Only the first safe row is used; limits read back as stored, so a disabled limit
            // returns as 0 with its flag false.
            Found = Rows("select det_id, lower_limit, upper_limit, has_lowlimit, has_uplimit from tbl_mast_safealarm where ah_id={0};", AlarmID);
            if (Found.Count > 0)
            {
                CurrentAlarm.SafeModeAlarm = new SafeModeAlarm();
                CurrentAlarm.SafeModeAlarm.SafeModeID = DbInt(Found[0][0]);
                CurrentAlarm.SafeModeAlarm.LowerLimit = DbDouble(Found[0][1]);
                CurrentAlarm.SafeModeAlarm.UpperLimit = DbDouble(Found[0][2]);
                CurrentAlarm.SafeModeAlarm.IncludeLowerLimit = DbFlag(Found[0][3]);
                CurrentAlarm.SafeModeAlarm.IncludeUpperLimit = DbFlag(Found[0][4]);
            }

            Found = Rows("select det_id, is_refvalue, refval_id from tbl_mast_relativealarm where ah_id={0};", AlarmID);
            if (Found.Count > 0)
            {
                RelativeModeAlarm Relative = new RelativeModeAlarm();
                Relative.RelativeModeID = DbInt(Found[0][0]);
                Relative.Mode = (AlarmBusinessLogic.RelativeModes)Convert.ToInt32(Found[0][1]);
                // When refval_id is null, no reference is loaded, and RelativeReference then
                // yields null for ReferenceValue mode.
                int? ReferenceID = DbInt(Found[0][2]);
                if (ReferenceID.HasValue)
                    Relative.Reference = GetAlarmReference(CurrentAlarm.TriggerField, ReferenceID.Value);
                foreach (object[] Row in Rows("select rl_id, rl_type, warning_value, danger_value from tbl_mast_relativelevels where det_id={0} order by rl_id;", Relative.RelativeModeID))
                {
                    // The level type goes into the constructor; either difference may be null, and
                    // Evaluate treats a null difference as never reached.
                    RelativeLevel Level = new RelativeLevel((AlarmBusinessLogic.RelativeLevelTypes)Convert.ToInt32(Row[1]));
                    Level.RelativeLevelID = DbInt(Row[0]);
                    Level.WarningDifference = DbDouble(Row[2]);
                    Level.DangerDifference = DbDouble(Row[3]);
                    Relative.RelativeLevels.Add(Level);
                }
                CurrentAlarm.RelativeModeAlarm = Relative;
            }
            return CurrentAlarm;
        }

        /// <summary>
        /// All rows of a query, read before the next query runs on the same connection.
        /// </summary>
        private List<object[]> Rows(string Sql, params object[] Values)
        {
            List<object[]> Result = new List<object[]>();
            IDataReader Rdr = ExecuteParamReader(Sql, Values);
            try
            {
                while (Rdr.Read())
                {
                    // There is one slot per column; GetValues fills them in select order and
                    // leaves SQL nulls as DBNull.Value.
                    object[] Row = new object[Rdr.FieldCount];
                    Rdr.GetValues(Row);
                    Result.Add(Row);
                }
            }
            finally
            {
                Rdr.Close();
            }
            return Result;
        }

        /// <summary>
        /// The alarms attached to a category, in the order they were attached.
        /// </summary>
        public List<Alarm> GetAlarmsByCategoryID(int CategoryID)
        {
            List<Alarm> Alarms = new List<Alarm>();
            // Attachment order comes from an_id, and each alarm then costs its own set of GetAlarm
            // queries.
            foreach (object[] Row in Rows("select ah_id from tbl_mast_alarminnode where node_id={0} order by an_id;", CategoryID))
                Alarms.Add(GetAlarm(Convert.ToInt32(Row[0])));
            return Alarms;
        }

        /// <summary>
        /// Links the alarm to the category; a link that already exists is kept as it is.
        /// </summary>
        public bool AttachAlarm(int CategoryID, int AlarmID)
        {
            // The arguments are the alarm and then the category, the reverse of the method's
            // parameters; the not-exists check makes a repeated attach a no-op, and true is
            // returned whenever no exception occurs.
            ExecuteParamSQL("insert into tbl_mast_alarminnode (ah_id, node_id) select {0},{1} " +
                "where not exists (select 1 from tbl_mast_alarminnode where ah_id={0} and node_id={1});", AlarmID, CategoryID);
            return true;
        }

        /// <summary>
        /// True when the alarm is linked to at least one category.
        /// </summary>
        public bool IsAttached(int AlarmID)
        {
            // Only whether a row comes back matters, not its an_id; limit 1 stops at the first
            // link.
            return ExecuteParamScalar("select an_id from tbl_mast_alarminnode where ah_id={0} limit 1;", AlarmID) != null;
        }

        #endregion

        #region References

        /// <summary>
        /// A measurement marked as reference, with the value of the trigger field in that
        /// measurement.
        /// </summary>
        public AlarmReference GetAlarmReference(AlarmBusinessLogic.FieldsOnTrigger TriggerField, int ReferenceID)
        {
            // Reading the row through Rows closes it before the sensor and field-value lookups
            // below.
            List<object[]> Found = Rows("select ref_id, mes_id, node_id, soft_id from tbl_mast_mesreference where ref_id={0};", ReferenceID);
            if (Found.Count == 0)
                return null;

            AlarmReference Reference = new AlarmReference();
            Reference.ReferenceID = DbInt(Found[0][0]);
            Reference.MeasurementID = DbInt(Found[0][1]);
            Reference.NodeID = DbInt(Found[0][2]);
            Reference.Sensor = new SensorBusinessLogic().RetrieveSensor(Found[0][3].ToString());
            // Without a known sensor the value is not fetched and ReferenceValue stays unset,
            // which GetAlarmReferenceViews turns into empty text.
            if (Reference.Sensor != null)
                Reference.ReferenceValue = new MeasurementDataAccess().GetFieldValue(Reference.MeasurementID.Value, TriggerField, Reference.Sensor.SensorGroupType);
            return Reference;
        }

        /// <summary>
        /// The references of one sensor for the reference picker: the category path and the
        /// trigger field's value as text in the current culture, empty when the reading lacks it.
        /// </summary>
        public List<AlarmReferenceView> GetAlarmReferenceViews(AlarmBusinessLogic.FieldsOnTrigger TriggerField, string SoftID)
        {
            List<AlarmReferenceView> Views = new List<AlarmReferenceView>();
            NodeBusinessLogic NodeBL = new NodeBusinessLogic();
            // Rows are sorted by category and then by measurement, and each reference is reloaded
            // in full by GetAlarmReference.
            foreach (object[] Row in Rows("select ref_id from tbl_mast_mesreference where soft_id={0} order by node_id, mes_id;", SoftID))
            {
                AlarmReference Reference = GetAlarmReference(TriggerField, Convert.ToInt32(Row[0]));
                AlarmReferenceView View = new AlarmReferenceView();
                View.ReferenceID = Reference.ReferenceID;
                View.CategoryPath = NodeBL.RetrieveNodeFullPath(Convert.ToInt32(Reference.NodeID), true);
                // The text follows the current culture: 1234.5 shows as "1234,5" under a culture
                // with a comma decimal separator.
                View.ReferenceValue = Reference.ReferenceValue.HasValue ? Reference.ReferenceValue.Value.ToString(BLShared.CurrentCulture) : string.Empty;
                Views.Add(View);
            }
            return Views;
        }

        #endregion
    }
}
