/*
 * Reads accelerometer measurements for a node subtree and holds a cache shared by every
 * MeasurementDataAccess instance. The single query method builds one recursive SQL statement, runs
 * it through the inherited _Database command and connection, and loads the whole result into a
 * DataTable before handing back its rows. The rows are fully materialised, so callers can use them
 * after the reader has been closed. The cache fields are static and sized from one capacity value,
 * so wave files and FFT results are shared across the whole process rather than kept per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using UltraWave_Suite.Database;
using System.Text;

namespace UltraWave_Suite.Measurement
{
    public partial class MeasurementDataAccess : DataAccess
    {
        /// <summary>
        /// Returns the accelerometer rows of every equipment node (node_key 2) under ParentID, in
        /// tree order. The list is empty when no such rows exist.
        /// </summary>
        public List<DataRow> GetAllAcceleroStaticReadingsNeededForAlarmLevel(int ParentID)
        {
            StringBuilder sb = new StringBuilder();
            IDataReader Reader = null;
            List<DataRow> MeasurementsList;

            try
            {
                // loads the subtree below the requested node and, for equipment nodes (node_key == 2), the first, the most recent and the previous accelerometer measurement
                sb.Append("WITH RECURSIVE tree(node_id, node_name, node_parentid, node_key, node_order, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS ( " +
                            "SELECT P.node_id, P.node_name, P.node_parentid, P.node_key, P.node_order " +
                                    ", 1 path_level " +
                                    ", '' || P.node_name path_nodename " +
                                    ", ARRAY['' || P.node_name] path_nodenames " +
                                    ", ARRAY[P.node_id] path_nodeids " +
                                    ", lpad('' || P.node_id, 10, '0')|| '.' || lpad('' || P.node_order,5, '0') path_order " +
                                    ", P.node_id root_nodeid " +
                                "FROM tbl_mast_nodes P " +
                                "WHERE(p.node_id = " + ParentID + ") " +
                                "UNION ALL " +
                                "SELECT C.node_id, C.node_name, C.node_parentid, C.node_key, C.node_order " +
                                    ", T.path_level + 1 path_level " +
                                    ", T.path_nodename || '/' || C.node_name path_nodename " +
                                    ", array_append(T.path_nodenames, C.node_name::text) path_nodenames " +
                                    ", T.path_nodeids || C.node_id path_nodeids " +
                                    ", T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order " +
                                    ", T.path_nodeids[1] root_nodeid " +
                                "FROM tree T, tbl_mast_nodes C " +
                                "WHERE T.node_id = C.node_parentid " +
                                "AND C.active = true " +
                                "AND true " +
                                ") " +
                                "(SELECT A.*, case when A.mes_rms <> 0 then A.mes_realpeak / A.mes_rms else null end as \"CrestFactorAcceleration\" " +
                                "FROM tree " +
                                "JOIN tbl_tran_measur_accelerobasic A on tree.node_id = A.node_id " +
                                "where   tree.node_key = 2 AND " +
                                        "(A.mes_datetime = (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_accelerobasic Max where Max.node_id = A.node_id) " +
                                        " OR " +
                                         "A.mes_datetime = (select min(Min.mes_datetime) MinDate from tbl_tran_measur_accelerobasic Min where Min.node_id = A.node_id) " +
                                        " OR " +
                                         "A.mes_id = (select B.mes_id " +
                                                     "from   tbl_tran_measur_accelerobasic B " +
                                                     "where  B.mes_datetime < (select max(Max.mes_datetime) MaxDate from tbl_tran_measur_accelerobasic Max where Max.node_id = A.node_id) AND " +
                                                            "B.node_id = A.node_id " +
                                                     "order by B.mes_datetime desc " +
                                                     "limit 1)) " +
	                            "ORDER BY path_order);");

                IDbCommand Command = _Database.GetCommand();

                Command.CommandText = sb.ToString();
                Command.Connection = _Database.GetConnection();

                _Database.OpenConnection();

                Reader = Command.ExecuteReader();

                DataTable Readings = new DataTable();
                // DataTable.Load reads every row, so the reader can be closed and the rows still
                // used afterwards.
                Readings.Load(Reader);

                MeasurementsList = Readings.AsEnumerable().ToList();

                Reader.Close();

                return MeasurementsList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // close the data reader
                if (Reader != null)
                {
                    // The finally block also runs after an exception, so the reader is closed on
                    // the failure path as well.
                    Reader.Close();
                }
            }

        }
        #region Classwide Waveand FFT Cache

        /// <summary>
        /// The capacity only pre-sizes both lists below and does not cap their growth.
        /// </summary>
        private static int _WaveFileCacheCapacity = 10;

        /// <summary>
        /// Because these fields are static, all threads and instances see the same lists.
        /// </summary>
        private static List<WaveFile> _WaveFiles = new List<WaveFile>
            (_WaveFileCacheCapacity);

        private static List<FFTMeasurement> _FFT = new List<FFTMeasurement>(_WaveFileCacheCapacity);

        private static bool waveFileCacheIsActive = true; // can set to false for debug

        #endregion

        #region Save

        #endregion

        #region Delete

        #endregion
    }
}
