/*
 * Reads and writes measurement data for a tree of nodes. It checks whether a node has rows in the
 * table for a sensor group, loads the newest wave file of a node, and stores, lists, checks and
 * deletes the rows in tbl_mast_mesreference that mark a measurement as a reference for a node.
 * Most statements are built as SQL text with the numeric ids and the escaped soft id written in,
 * held in the _sSQL field that each method overwrites, and run through the inherited
 * ExecuteReader, AttachAndExecuteReader or ExecuteSQL helpers. CompressExistingWaveFiles goes
 * through every uncompressed row of tbl_trans_wavefiles, compresses each one and writes it back
 * through UpdateWaveFile, reporting progress to a BackgroundWorker. Six alarm-level readers run
 * one recursive PostgreSQL query over tbl_mast_nodes below a parent node, each against its own
 * measurement table, and return the earliest, latest and previous-to-latest readings of the
 * matching nodes as DataRows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Transactions;
using System.ComponentModel;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Returns true when at least one row for the node exists in the table that GetTableName
        /// picks for CurrentType. CategoryID is matched against node_id, and a node with no rows
        /// gives false.
        /// </summary>
        public bool IsMeasurementAvailable(int CategoryID, UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader dr = null;
            bool result = false;

            // Only node_id is selected because the method needs to know that a row exists, not
            // what it holds.
            _sSQL = "select node_id from " + GetTableName(CurrentType) + " where node_id=" + CategoryID + ";";

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                    result = true;

                dr.Close();

                return result;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object to the caller without logging or wrapping
                // it.
                throw ex;
            }
            finally
            {
                // The reader is closed above on the normal path. This block closes it again, so it
                // is also released when ExecuteReader or Read throws.
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Finds the newest measurement of a node by mes_datetime and loads its wave file through
        /// GetWaveFile. Example: mes_id 5 at 10:00 and mes_id 9 at 11:00 lead to GetWaveFile(9,
        /// node id).
        /// </summary>
        public WaveFile GetLastMeasurementWaveFile(int CategoryID, UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups CurrentType)
        {
            IDataReader dr = null;
            int? measureid = null;
            int? nodeid = null;

            string tablename = string.Empty;
            tablename = GetTableName(CurrentType);

            // Sorting by mes_datetime descending with limit 1 keeps only the newest row. If
            // several rows share the newest timestamp, the database decides which of them comes
            // first.
            _sSQL = "select mes_id, node_id from " + tablename + " where node_id=" + CategoryID + " order by mes_datetime desc limit 1;";

            try
            {
                dr = ExecuteReader(_sSQL);
                // When Read finds no row, both ids stay null.
                if (dr.Read())
                {
                    nodeid       = Convert.ToInt32(dr["node_id"].ToString());
                    measureid = Convert.ToInt32(dr["mes_id"].ToString());
                }

                dr.Close();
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

            // This runs after the reader is closed. Convert.ToInt32 on a null int? (boxed as null)
            // returns 0, so a node without measurements still calls GetWaveFile(0, 0) rather than
            // returning null here.
            return GetWaveFile(Convert.ToInt32(measureid), Convert.ToInt32(nodeid));
        }

        /// <summary>
        /// Stores a measurement as reference for a node and returns the new reference id.
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="MeasurementID"></param>
        /// <param name="SoftID"></param>
        /// <returns></returns>
        public int? AttachAndSaveMeasurementReference(int CategoryID, int MeasurementID, string SoftID)
        {
            IDataReader dr = null;
            int? returnID = null;

            // A null SoftID is stored as an empty string. Each single quote is doubled so the
            // value stays inside its SQL literal: a'b becomes 'a''b'. The two ids are ints and are
            // written in as plain digits.
            _sSQL = "insert into tbl_mast_mesreference (mes_id, node_id, soft_id) values (" + MeasurementID + "," + CategoryID + ",'" + (SoftID ?? string.Empty).Replace("'", "''") + "');";
            // Appends the database's last-insert-id statement, so one batch both inserts the row
            // and returns the new key.
            _sSQL += _Database.LastInsertID("");

            try
            {
                // The insert and the id query go to the database together as one batch.
                dr = AttachAndExecuteReader(_sSQL);

                // The new id is read by position, as the first column of the first row, because
                // its column name is not set here. If the batch returns no row, returnID stays
                // null and null is returned.
                if (dr.Read())
                    returnID = Convert.ToInt32(dr[0].ToString());
                
                dr.Close();

                return returnID;
            }
            catch(Exception ex)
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
        /// Lists every reference row stored for a node. There is no ORDER BY, so the rows come in
        /// the database's order. A node without references gives an empty list, never null.
        /// </summary>
        public List<MeasureRef> GetReferencedMeasures(int CategoryID)
        {
            IDataReader dr = null;

            List<MeasureRef> result = new List<MeasureRef>();

            _sSQL = string.Format(   "select ref_id, mes_id, node_id, soft_id " + 
                                     "from tbl_mast_mesreference where node_id={0};",  
                                     CategoryID);

            try
            {
                dr = ExecuteReader(_sSQL);

                while(dr.Read())
                {
                    MeasureRef REF = new MeasureRef();
                    // Each integer column goes through ToString and then Convert.ToInt32. A NULL
                    // would arrive as an empty string and throw FormatException, which the catch
                    // rethrows.
                    REF.RefId = Convert.ToInt32(dr["ref_id"].ToString());
                    REF.MeasureNodeId = Convert.ToInt32(dr["node_id"].ToString());
                    REF.MeasureId = Convert.ToInt32(dr["mes_id"].ToString());
                    // A NULL soft_id becomes an empty string, because DBNull.ToString returns
                    // empty.
                    REF.SoftId = dr["soft_id"].ToString();

                    result.Add(REF);
                }

                dr.Close();

                return result;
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
        /// True if at least one reference row ties this measurement to this node. It runs the same
        /// query as GetMeasurementReferenceIDs but only checks for a first row.
        /// </summary>
        public bool GetMeasurementIsReference(int CategoryID, int MeasurementID)
        {
            IDataReader dr = null;
            bool result = false;

            _sSQL = string.Format("select ref_id from tbl_mast_mesreference where node_id={0} and mes_id={1};", CategoryID, MeasurementID);

            try
            {
                dr = ExecuteReader(_sSQL);
                if (dr.Read())
                    result = true;

                dr.Close();

                return result;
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
        /// Returns the ref_id of every reference row for the node and measurement pair, as strings.
        /// Several rows for the same pair give several entries, and no rows give an empty list.
        /// </summary>
        public List<string> GetMeasurementReferenceIDs(int CategoryID, int MeasurementID)
        {
            IDataReader dr = null;
            List<string> result = new List<string>();

            _sSQL = string.Format("select ref_id from tbl_mast_mesreference where node_id={0} and mes_id={1};", CategoryID, MeasurementID);

            try
            {
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    string REFID = dr["ref_id"].ToString();
                    result.Add(REFID);
                }

                dr.Close();

                return result;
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
        /// Removes every reference row for the node and measurement pair in one statement. It
        /// returns true whenever ExecuteSQL does not throw, even when no row matched, so the result
        /// does not show whether anything was deleted.
        /// </summary>
        public bool DeleteMeasurementReference(int CategoryID, int MeasurementID)
        {
            _sSQL = string.Format("delete from tbl_mast_mesreference where node_id={0} and mes_id={1};", CategoryID, MeasurementID);

            try
            {
                ExecuteSQL(_sSQL);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Compresses stored recordings flagged compressed=0, one at a time, and reports progress
        /// through bg. bg must have WorkerReportsProgress enabled, because
        /// BackgroundWorker.ReportProgress throws otherwise. Any failure stops the loop and is
        /// rethrown as GARRALIAException, carrying the full text of the original exception.
        /// </summary>
        public void CompressExistingWaveFiles(BackgroundWorker bg)
        {
            IDataReader dr = null;

            try
            {
                // All ids are collected and the reader is closed before the loop starts, because
                // the loop reuses dr for one query per id.
                List<string> IDs = new List<string>();
                // Sorting by wave_id makes the run process files in ascending id order.
                _sSQL = "select wave_id from tbl_trans_wavefiles where compressed=0 order by wave_id;";
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    string result = dr["wave_id"].ToString();
                    IDs.Add(result);
                }
                dr.Close();

                // Unit is each file's share of the 0 to 100 progress range. Example: 4 files give
                // Unit 25 and reports of 0, 25, 50 and 75; 3 files give 33.33 and reports of 0, 33
                // and 67. The loop never reports 100. With no files, the double division gives
                // infinity without throwing, and the loop body never runs.
                double Unit = 100.0 / Convert.ToDouble(IDs.Count);

                for (int i = 0; i < IDs.Count; i++)
                {
                    // Progress is reported before each file is processed, so the value reflects
                    // the files already finished.
                    bg.ReportProgress(Convert.ToInt32(Math.Round(Unit * i)));

                    byte[] waveFile = null;
                    WaveFile wavFile = null;

                    _sSQL = "select wave_id, mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample,compressed from tbl_trans_wavefiles where wave_id={0};";
                    // {0} is filled with the id string taken from the first query.
                    _sSQL = string.Format(_sSQL, IDs[i]);
                    dr = ExecuteReader(_sSQL);
                    if (dr.Read())
                    {
                        // The as byte[] cast leaves waveFile null when wave_data is NULL or not
                        // binary. Such a row is then neither compressed nor updated.
                        waveFile = dr["wave_data"] as byte[];
                        if (waveFile != null)
                        {
                            // Sample rate, bits per sample, node id and the compressed flag go
                            // into the constructor. Sample rate and bits per sample are assigned
                            // again below, together with the ids, the name and the sample count.
                            wavFile = new WaveFile(waveFile, Convert.ToInt32(dr["bits_persample"].ToString()), Convert.ToInt32(dr["sample_rate"].ToString()), Convert.ToInt32(dr["node_id"].ToString()), Convert.ToBoolean(dr["compressed"]));
                            wavFile.WaveFileID = Convert.ToInt32(dr["wave_id"].ToString());
                            wavFile.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                            wavFile.WaveFileName = dr["wave_name"].ToString();
                            wavFile.SampleRate = Convert.ToInt32(dr["sample_rate"].ToString());
                            wavFile.NumberOfSamples = Convert.ToInt32(dr["noof_samples"].ToString());
                            wavFile.BitsPerSample = Convert.ToInt32(dr["bits_persample"].ToString());
                            // Compress runs while the reader is still open. Whether it produced
                            // output is checked through FlacData after the reader is closed.
                            wavFile.Compress();
                        }
                    }
                    dr.Close();

                    // Only a file whose compression produced FlacData is written back. Any other
                    // row is not updated by this method, keeps compressed=0 and is selected again
                    // by the next run.
                    if (wavFile != null && wavFile.FlacData != null)
                    {
                        // CategoryID and MeasurementID are nullable, and .Value throws
                        // InvalidOperationException if either has no value. The catch turns that
                        // into GARRALIAException, which ends the whole run.
                        UpdateWaveFile(wavFile.CategoryID.Value,
                                       wavFile.MeasurementID.Value,
                                       wavFile);
                        // The wave file is closed only after its update has succeeded.
                        wavFile.Close();
                    }

                    // References to the raw bytes and the WaveFile are dropped and a full
                    // collection is forced after every file, so each file's buffers can be
                    // reclaimed before the next file is loaded.
                    wavFile = null;
                    waveFile = null;
                    GC.Collect();
                }
                // _WaveFiles is emptied here after a complete run and also in the catch, so the
                // field is cleared whether the loop finishes or stops.
                _WaveFiles.Clear();
            }
            catch (Exception ex)
            {
                _WaveFiles.Clear();
                throw new GARRALIAException(ex.ToString(), "MeasurementDataAccess", "CompressExistingWaveFiles()");
            }
        }

        /// <summary>
        /// IMPORTANT: This Function used for db_Alarm computing
        /// All US readings is needed to compute the Alarm and/or NoGo level readings
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public List<DataRow> GetAllUSStaticReadingsNeededForAlarmLevel(int ParentID)
        {
            // For each tree node with node_key 2, the query keeps the tbl_tran_measur_ultrabasic
            // rows whose mes_datetime equals that node's earliest or latest time, plus the one row
            // that is newest strictly before the latest. Example: readings at 08:00, 09:00, 10:00
            // and 11:00 give the 08:00, 10:00 and 11:00 rows. A single reading passes both the min
            // and max tests but appears once, and all rows tied on the latest time match.
            // USCrestFactor is added as mes_realpeak minus mes_rms.
            StringBuilder SQL = new StringBuilder();
            IDataReader drTrans = null;

            try
            {
                // The recursive CTE starts at node ParentID and, level by level, adds each child
                // whose node_parentid is already in the tree and whose active flag is true. The
                // start node is included even if inactive, while an inactive child is dropped
                // together with its whole subtree. path_order chains zero-padded values: root 42
                // with node_order 3 gives 0000000042.00003, and its child with node_order 7 gives
                // 0000000042.00003.00007. Sorting this text therefore lists the tree depth first,
                // with siblings ordered by node_order.
                SQL.Append(
                    "WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS (\r\n" +
                    "\t                        SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order\r\n" +
                    "\t                            , 1 path_level\r\n" +
                    "\t                            , '' || P.node_name path_nodename\r\n" +
                    "\t                            , ARRAY['' || P.node_name] path_nodenames\r\n" +
                    "\t                            , ARRAY[P.node_id] path_nodeids\r\n" +
                    "\t                            , lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order\r\n" +
                    "\t                            , P.node_id root_nodeid\r\n" +
                    "\t                        FROM tbl_mast_nodes P\r\n" +
                    "                            WHERE(p.node_id = " + ParentID.ToString() + ")\r\n" +
                    "                            UNION ALL\r\n" +
                    "                            SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order\r\n" +
                    "                                , T.path_level + 1 path_level\r\n" +
                    "                                , T.path_nodename || '/' || C.node_name path_nodename\r\n" +
                    "                                , array_append(T.path_nodenames, C.node_name::text) path_nodenames\r\n" +
                    "                                , T.path_nodeids || C.node_id path_nodeids\r\n" +
                    "                                , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order\r\n" +
                    "                                , T.path_nodeids[1] root_nodeid\r\n" +
                    "                            FROM tree T, tbl_mast_nodes C\r\n" +
                    "                            WHERE T.node_id = C.node_parentid\r\n" +
                    "                            AND C.active = true\r\n" +
                    "                            AND true\r\n" +
                    "                            )\r\n" +
                    "                            (SELECT A.*, (A.mes_realpeak - A.mes_rms) as \"USCrestFactor\" \r\n" +
                    "                            FROM tree\r\n" +
                    "                            JOIN tbl_tran_measur_ultrabasic A on tree.node_id = A.node_id\r\n" +
                    "                            where   tree.node_key = 2 AND\r\n" +
                    "                                    (A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_ultrabasic Max where Max.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_ultrabasic Min where Min.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_id = (select B.mes_id\r\n" +
                    "                                                 from    tbl_tran_measur_ultrabasic B\r\n" +
                    "                                                 where   B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_ultrabasic Max where Max.node_id = A.node_id) AND\r\n" +
                    "                                                         B.node_id = A.node_id\r\n" +
                    "                                                 order by B.mes_datetime desc\r\n" +
                    "                                                 limit 1))\r\n" +
                    "\t                        ORDER BY path_order);"
                    );

                // The command is built directly from _Database instead of the ExecuteReader
                // helper, and the connection is opened here before the query runs.
                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                drTrans = cmd.ExecuteReader();
                
                DataTable dt = new DataTable();

                // Load reads every row into the table and takes its columns from the result: all
                // columns of A plus USCrestFactor.
                dt.Load(drTrans);

                // This query is an identity select. It only turns the table's rows into a list,
                // keeping the path_order sequence in which Load added them.
                System.Data.EnumerableRowCollection<DataRow> query = from order in dt.AsEnumerable()
                                                                      select order;
                // The returned DataRows still belong to dt, so callers can read their columns by
                // name after the method returns.
                List<DataRow> resultList = query.ToList<DataRow>();

                drTrans.Close();

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader is also closed here when the query or Load throws.
                if (drTrans != null)
                    drTrans.Close();
            }
        }

        /// <summary>
        /// IMPORTANT: This Function used for db_Alarm computing
        /// All Acoustic readings is needed to compute the Alarm and/or NoGo level readings
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public List<DataRow> GetAllAcousticStaticReadingsNeededForAlarmLevel(int ParentID)
        {
            // Same tree walk and row selection as GetAllUSStaticReadingsNeededForAlarmLevel, run
            // against tbl_tran_measur_acousticbasic. It returns the columns of A only, with no
            // computed column.
            StringBuilder SQL = new StringBuilder();
            IDataReader drTrans = null;

            try
            {
                // The subquery on B finds the previous reading by sorting the node's earlier rows
                // newest first and keeping one. If a node has only one distinct timestamp, it
                // returns no row and adds nothing beyond the min and max matches.
                SQL.Append(
                    "WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS (\r\n" +
                    "\t                        SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order\r\n" +
                    "\t                            , 1 path_level\r\n" +
                    "\t                            , '' || P.node_name path_nodename\r\n" +
                    "\t                            , ARRAY['' || P.node_name] path_nodenames\r\n" +
                    "\t                            , ARRAY[P.node_id] path_nodeids\r\n" +
                    "\t                            , lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order\r\n" +
                    "\t                            , P.node_id root_nodeid\r\n" +
                    "\t                        FROM tbl_mast_nodes P\r\n" +
                    "                            WHERE(p.node_id = " + ParentID.ToString() + ")\r\n" +
                    "                            UNION ALL\r\n" +
                    "                            SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order\r\n" +
                    "                                , T.path_level + 1 path_level\r\n" +
                    "                                , T.path_nodename || '/' || C.node_name path_nodename\r\n" +
                    "                                , array_append(T.path_nodenames, C.node_name::text) path_nodenames\r\n" +
                    "                                , T.path_nodeids || C.node_id path_nodeids\r\n" +
                    "                                , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order\r\n" +
                    "                                , T.path_nodeids[1] root_nodeid\r\n" +
                    "                            FROM tree T, tbl_mast_nodes C\r\n" +
                    "                            WHERE T.node_id = C.node_parentid\r\n" +
                    "                            AND C.active = true\r\n" +
                    "                            AND true\r\n" +
                    "                            )\r\n" +
                    "                            (SELECT A.*\r\n" +
                    "                            FROM tree\r\n" +
                    "                            JOIN tbl_tran_measur_acousticbasic A on tree.node_id = A.node_id\r\n" +
                    "                            where   tree.node_key = 2 AND\r\n" +
                    "                                    (A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_acousticbasic Max where Max.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_acousticbasic Min where Min.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_id = (select B.mes_id\r\n" +
                    "                                                 from   tbl_tran_measur_acousticbasic B\r\n" +
                    "                                                 where  B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_acousticbasic Max where Max.node_id = A.node_id) AND\r\n" +
                    "                                                        B.node_id = A.node_id\r\n" +
                    "                                                 order by B.mes_datetime desc\r\n" +
                    "                                                 limit 1))\r\n" +
                    "\t                        ORDER BY path_order);"
                );

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                drTrans = cmd.ExecuteReader();

                DataTable dt = new DataTable();

                // When no node_key 2 node under ParentID has readings, the table loads no rows and
                // an empty list is returned.
                dt.Load(drTrans);

                System.Data.EnumerableRowCollection<DataRow> query = from order in dt.AsEnumerable()
                                                                      select order;
                List<DataRow> resultList = query.ToList<DataRow>();

                drTrans.Close();

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (drTrans != null)
                    drTrans.Close();
            }

        }

        /// <summary>
        /// IMPORTANT: This Function used for db_Alarm computing
        /// All RPM readings is needed to compute the Alarm and/or NoGo level readings
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public List<DataRow> GetAllRPMReadingsNeededForAlarmLevel(int ParentID)
        {
            // Same query shape against tbl_tran_measur_rpmbasic. When ParentID matches no row in
            // tbl_mast_nodes, the anchor returns nothing, and so does the whole query.
            StringBuilder SQL = new StringBuilder();
            IDataReader drTrans = null;

            try
            {
                // The ORDER BY inside the parentheses sorts by path_order from the CTE, so a
                // node's rows come after those of its ancestors and stay next to each other.
                SQL.Append(
                    "WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS (\r\n" +
                    "\t                        SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order\r\n" +
                    "\t                            , 1 path_level\r\n" +
                    "\t                            , '' || P.node_name path_nodename\r\n" +
                    "\t                            , ARRAY['' || P.node_name] path_nodenames\r\n" +
                    "\t                            , ARRAY[P.node_id] path_nodeids\r\n" +
                    "\t                            , lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order\r\n" +
                    "\t                            , P.node_id root_nodeid\r\n" +
                    "\t                        FROM tbl_mast_nodes P\r\n" +
                    "                            WHERE(p.node_id = " + ParentID.ToString() + ")\r\n" +
                    "                            UNION ALL\r\n" +
                    "                            SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order\r\n" +
                    "                                , T.path_level + 1 path_level\r\n" +
                    "                                , T.path_nodename || '/' || C.node_name path_nodename\r\n" +
                    "                                , array_append(T.path_nodenames, C.node_name::text) path_nodenames\r\n" +
                    "                                , T.path_nodeids || C.node_id path_nodeids\r\n" +
                    "                                , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order\r\n" +
                    "                                , T.path_nodeids[1] root_nodeid\r\n" +
                    "                            FROM tree T, tbl_mast_nodes C\r\n" +
                    "                            WHERE T.node_id = C.node_parentid\r\n" +
                    "                            AND C.active = true\r\n" +
                    "                            AND true\r\n" +
                    "                            )\r\n" +
                    "                            (SELECT A.*\r\n" +
                    "                            FROM tree\r\n" +
                    "                            JOIN tbl_tran_measur_rpmbasic A on tree.node_id = A.node_id\r\n" +
                    "                            where   tree.node_key = 2 AND\r\n" +
                    "                                    (A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_rpmbasic Max where Max.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_rpmbasic Min where Min.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_id = (select B.mes_id\r\n" +
                    "                                                 from   tbl_tran_measur_rpmbasic B\r\n" +
                    "                                                 where  B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_rpmbasic Max where Max.node_id = A.node_id) AND\r\n" +
                    "                                                        B.node_id = A.node_id\r\n" +
                    "                                                 order by B.mes_datetime desc\r\n" +
                    "                                                 limit 1))\r\n" +
                    "\t                        ORDER BY path_order);"
                );

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                drTrans = cmd.ExecuteReader();

                DataTable dt = new DataTable();

                dt.Load(drTrans);

                System.Data.EnumerableRowCollection<DataRow> query = from order in dt.AsEnumerable()
                                                                      select order;
                // The order of the up to three rows of one node is not fixed, because they share
                // the same path_order.
                List<DataRow> resultList = query.ToList<DataRow>();

                drTrans.Close();

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (drTrans != null)
                    drTrans.Close();
            }
        }

        /// <summary>
        /// IMPORTANT: This Function used for db_Alarm computing
        /// All Temp readings is needed to compute the Alarm and/or NoGo level readings
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public List<DataRow> GetAllTempReadingsNeededForAlarmLevel(int ParentID)
        {
            // Same as the other alarm-level readers, run against tbl_tran_measur_tempbasic.
            StringBuilder SQL = new StringBuilder();
            IDataReader drTrans = null;

            try
            {
                // path_level is 1 at ParentID and grows by one per level. path_nodename joins the
                // names with '/', for example Plant/Pump/Bearing. root_nodeid equals ParentID on
                // every tree row, because it is copied from the first entry of path_nodeids.
                SQL.Append(
                    "WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS (\r\n" +
                    "\t                        SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order\r\n" +
                    "\t                            , 1 path_level\r\n" +
                    "\t                            , '' || P.node_name path_nodename\r\n" +
                    "\t                            , ARRAY['' || P.node_name] path_nodenames\r\n" +
                    "\t                            , ARRAY[P.node_id] path_nodeids\r\n" +
                    "\t                            , lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order\r\n" +
                    "\t                            , P.node_id root_nodeid\r\n" +
                    "\t                        FROM tbl_mast_nodes P\r\n" +
                    "                            WHERE(p.node_id = " + ParentID.ToString() + ")\r\n" +
                    "                            UNION ALL\r\n" +
                    "                            SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order\r\n" +
                    "                                , T.path_level + 1 path_level\r\n" +
                    "                                , T.path_nodename || '/' || C.node_name path_nodename\r\n" +
                    "                                , array_append(T.path_nodenames, C.node_name::text) path_nodenames\r\n" +
                    "                                , T.path_nodeids || C.node_id path_nodeids\r\n" +
                    "                                , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order\r\n" +
                    "                                , T.path_nodeids[1] root_nodeid\r\n" +
                    "                            FROM tree T, tbl_mast_nodes C\r\n" +
                    "                            WHERE T.node_id = C.node_parentid\r\n" +
                    "                            AND C.active = true\r\n" +
                    "                            AND true\r\n" +
                    "                            )\r\n" +
                    "                            (SELECT A.*\r\n" +
                    "                            FROM tree\r\n" +
                    "                            JOIN tbl_tran_measur_tempbasic A on tree.node_id = A.node_id\r\n" +
                    "                            where   tree.node_key = 2 AND\r\n" +
                    "                                    (A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_tempbasic Max where Max.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_tempbasic Min where Min.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_id = (select B.mes_id\r\n" +
                    "                                                 from   tbl_tran_measur_tempbasic B\r\n" +
                    "                                                 where  B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_tempbasic Max where Max.node_id = A.node_id) AND\r\n" +
                    "                                                        B.node_id = A.node_id\r\n" +
                    "                                                order by B.mes_datetime desc\r\n" +
                    "                                                limit 1))\r\n" +
                    "\t                        ORDER BY path_order);"
                );

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                drTrans = cmd.ExecuteReader();

                DataTable dt = new DataTable();

                dt.Load(drTrans);

                System.Data.EnumerableRowCollection<DataRow> query = from order in dt.AsEnumerable()
                                                                      select order;
                List<DataRow> resultList = query.ToList<DataRow>();

                drTrans.Close();

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (drTrans != null)
                    drTrans.Close();
            }
        }

        /// <summary>
        /// IMPORTANT: This Function used for db_Alarm computing
        /// All MassFlow readings is needed to compute the Alarm and/or NoGo level readings
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public List<DataRow> GetAllMFLReadingsNeededForAlarmLevel(int ParentID)
        {
            // Same as the other alarm-level readers, run against tbl_tran_measur_massflowbasic.
            StringBuilder SQL = new StringBuilder();
            IDataReader drTrans = null;

            try
            {
                // The min and max subqueries are evaluated for each A row over all readings of
                // that node in the table. The earliest and latest times therefore cover the node's
                // whole history, not a filtered part of it.
                SQL.Append(
                    "WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS (\r\n" +
                    "\t                        SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order\r\n" +
                    "\t                            , 1 path_level\r\n" +
                    "\t                            , '' || P.node_name path_nodename\r\n" +
                    "\t                            , ARRAY['' || P.node_name] path_nodenames\r\n" +
                    "\t                            , ARRAY[P.node_id] path_nodeids\r\n" +
                    "\t                            , lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order\r\n" +
                    "\t                            , P.node_id root_nodeid\r\n" +
                    "\t                        FROM tbl_mast_nodes P\r\n" +
                    "                            WHERE(p.node_id = " + ParentID.ToString() + ")\r\n" +
                    "                            UNION ALL\r\n" +
                    "                            SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order\r\n" +
                    "                                , T.path_level + 1 path_level\r\n" +
                    "                                , T.path_nodename || '/' || C.node_name path_nodename\r\n" +
                    "                                , array_append(T.path_nodenames, C.node_name::text) path_nodenames\r\n" +
                    "                                , T.path_nodeids || C.node_id path_nodeids\r\n" +
                    "                                , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order\r\n" +
                    "                                , T.path_nodeids[1] root_nodeid\r\n" +
                    "                            FROM tree T, tbl_mast_nodes C\r\n" +
                    "                            WHERE T.node_id = C.node_parentid\r\n" +
                    "                            AND C.active = true\r\n" +
                    "                            AND true\r\n" +
                    "                            )\r\n" +
                    "                            (SELECT A.*\r\n" +
                    "                            FROM tree\r\n" +
                    "                            JOIN tbl_tran_measur_massflowbasic A on tree.node_id = A.node_id\r\n" +
                    "                            where   tree.node_key = 2 AND\r\n" +
                    "                                    (A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_massflowbasic Max where Max.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_massflowbasic Min where Min.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_id = (select B.mes_id\r\n" +
                    "                                                 from   tbl_tran_measur_massflowbasic B\r\n" +
                    "                                                 where  B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_massflowbasic Max where Max.node_id = A.node_id) AND\r\n" +
                    "                                                        B.node_id = A.node_id\r\n" +
                    "                                                 order by B.mes_datetime desc\r\n" +
                    "                                                 limit 1))\r\n" +
                    "\t                        ORDER BY path_order);"
                );

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                drTrans = cmd.ExecuteReader();

                DataTable dt = new DataTable();

                dt.Load(drTrans);

                System.Data.EnumerableRowCollection<DataRow> query = from order in dt.AsEnumerable()
                                                                      select order;
                List<DataRow> resultList = query.ToList<DataRow>();

                drTrans.Close();

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (drTrans != null)
                    drTrans.Close();
            }
        }

        /// <summary>
        /// IMPORTANT: This Function used for db_Alarm computing
        /// All Humidity readings is needed to compute the Alarm and/or NoGo level readings
        /// </summary>
        /// <param name="ParentID"></param>
        /// <returns></returns>
        public List<DataRow> GetAllHumidityReadingsNeededForAlarmLevel(int ParentID)
        {
            // Same tree walk from ParentID, node_key 2 filter and earliest, latest and
            // previous-to-latest row selection as the other alarm-level readers, run against
            // tbl_tran_measur_humiditybasic.
            StringBuilder SQL = new StringBuilder();
            IDataReader drTrans = null;

            try
            {
                // A database error while the query runs reaches the catch and is rethrown. The
                // finally block still closes the reader if it was created.
                SQL.Append(
                    "WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS (\r\n" +
                    "\t                        SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order\r\n" +
                    "\t                            , 1 path_level\r\n" +
                    "\t                            , '' || P.node_name path_nodename\r\n" +
                    "\t                            , ARRAY['' || P.node_name] path_nodenames\r\n" +
                    "\t                            , ARRAY[P.node_id] path_nodeids\r\n" +
                    "\t                            , lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order\r\n" +
                    "\t                            , P.node_id root_nodeid\r\n" +
                    "\t                        FROM tbl_mast_nodes P\r\n" +
                    "                            WHERE(p.node_id = " + ParentID.ToString() + ")\r\n" +
                    "                            UNION ALL\r\n" +
                    "                            SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order\r\n" +
                    "                                , T.path_level + 1 path_level\r\n" +
                    "                                , T.path_nodename || '/' || C.node_name path_nodename\r\n" +
                    "                                , array_append(T.path_nodenames, C.node_name::text) path_nodenames\r\n" +
                    "                                , T.path_nodeids || C.node_id path_nodeids\r\n" +
                    "                                , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order\r\n" +
                    "                                , T.path_nodeids[1] root_nodeid\r\n" +
                    "                            FROM tree T, tbl_mast_nodes C\r\n" +
                    "                            WHERE T.node_id = C.node_parentid\r\n" +
                    "                            AND C.active = true\r\n" +
                    "                            AND true\r\n" +
                    "                            )\r\n" +
                    "                            (SELECT A.*\r\n" +
                    "                            FROM tree\r\n" +
                    "                            JOIN tbl_tran_measur_humiditybasic A on tree.node_id = A.node_id\r\n" +
                    "                            where   tree.node_key = 2 AND\r\n" +
                    "                                    (A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_humiditybasic Max where Max.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_humiditybasic Min where Min.node_id = A.node_id)  OR\r\n" +
                    "                                     A.mes_id = (select B.mes_id\r\n" +
                    "                                                 from   tbl_tran_measur_humiditybasic B\r\n" +
                    "                                                 where  B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_humiditybasic Max where Max.node_id = A.node_id) AND\r\n" +
                    "                                                        B.node_id = A.node_id\r\n" +
                    "                                                 order by B.mes_datetime desc\r\n" +
                    "                                        limit 1))\r\n" +
                    "\t                        ORDER BY path_order);"
                );

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                drTrans = cmd.ExecuteReader();

                DataTable dt = new DataTable();

                // Load consumes the reader to its end, so the Close that follows only releases it.
                dt.Load(drTrans);

                System.Data.EnumerableRowCollection<DataRow> query = from order in dt.AsEnumerable()
                                                                      select order;
                List<DataRow> resultList = query.ToList<DataRow>();

                drTrans.Close();

                return resultList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (drTrans != null)
                    drTrans.Close();
            }
        }

    }
}
