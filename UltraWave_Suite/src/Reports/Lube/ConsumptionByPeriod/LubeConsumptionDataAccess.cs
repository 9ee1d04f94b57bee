/*
 * Runs one PostgreSQL query that totals the grease dispensed per grease type under a set of root
 * nodes, and turns each result row into a LubeConsumption. A recursive CTE first walks from the
 * given roots down through active child nodes. The outer query keeps measurement nodes with
 * node_key 2 and the fixed category soft_id, then joins their tbl_tran_measur_ultrabasic rows to
 * grease gun and grease records. Shot count is multiplied by the gun's amount per half stroke. The
 * command and connection come from the inherited _Database.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.Reports.Lube.ConsumptionByPeriod
{
    public class LubeConsumptionDataAccess : DataAccess
    {
        /// <summary>
        /// Returns one entry per grease type, with the quantity already converted by
        /// MeasurementBusinessLogic.ConvertGreaseValue, or an empty list when no rows match.
        /// RootIds is placed inside array[...] and must be a comma-separated id list such as
        /// "12,15".
        /// </summary>
        public List<LubeConsumption> GetOverallLubeConsumptionByPeriodPerLubeType(string FilterConditions, string RootIds)
        {
            StringBuilder queryStringBuilder = new StringBuilder();
            IDataReader dataReader = null;
            List<LubeConsumption> LubeConsumptions = new List<LubeConsumption>();
            try
            {
                #region SQL
                //Hir calculeren we de totale consumptie per lubetype tijdens de gekozen periode
                queryStringBuilder.Append(@"WITH RECURSIVE tree(node_id, node_name, node_name_170, node_parentid, node_key, node_order, uid, active, path_level, path_nodename, path_nodenames, path_nodeids, path_order, root_nodeid) AS(
                        SELECT P.node_id, P.node_name, P.node_name_170, P.node_parentid, P.node_key, P.node_order, P.uid, P.active
                            , 1 path_level
                            , '' || P.node_name path_nodename
                            , ARRAY['' || P.node_name] path_nodenames
                            , ARRAY[P.node_id] path_nodeids
                            , lpad('' || P.node_id, 10, '0') || '.' || lpad('' || P.node_order, 5, '0') path_order
                            , P.node_id root_nodeid
                        FROM tbl_mast_nodes P
                        WHERE(p.node_id = any(array[" + RootIds + @"]))
                      UNION ALL
                        SELECT C.node_id, C.node_name, C.node_name_170, C.node_parentid, C.node_key, C.node_order, C.uid, C.active
                            , T.path_level + 1 path_level
                            , T.path_nodename || '/' || C.node_name path_nodename
                            , array_append(T.path_nodenames, C.node_name::text) path_nodenames
                            , T.path_nodeids || C.node_id path_nodeids
                            , T.path_order || '.' || lpad('' || C.node_order, 5, '0') path_order
                            , T.path_nodeids[1] root_nodeid
                        FROM tree T, tbl_mast_nodes C
                        WHERE T.node_id = C.node_parentid
                        AND C.active = true
                        AND true
                      )
                    SELECT SUM(A.mes_nb_grease_shot * C.amount_of_grease_half_stroke), B.grease_type
                    FROM tree, tbl_tran_measur_ultrabasic A, tbl_mast_grease B, tbl_mast_greasegun C
                    where tree.node_key = 2 AND tree.node_id  in (select node_id from tbl_mast_categorydetail where soft_id like '0x0222') 
                    and A.mes_greasegun_id = C.greasegun_id
                    and A.node_id = tree.node_id
                    and B.grease_id = A.mes_grease_id
                    and A.mes_nb_grease_shot is not null");

                // FilterConditions is appended after "A.mes_nb_grease_shot is not null" and before
                // the GROUP BY, so it must read as a continuation of that WHERE clause. A null
                // value also passes this test, but StringBuilder appends nothing for it.
                if (FilterConditions != string.Empty)
                {
                    queryStringBuilder.Append(" ");
                    queryStringBuilder.Append(FilterConditions);
                }
                // Grouping only by grease_type sums across every matching measurement node, so the
                // same grease read at different points merges into one row. With no ORDER BY, the
                // row order is left to the database.
                queryStringBuilder.Append(@" group by B.grease_type; ");
                #endregion

                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = queryStringBuilder.ToString();
                cmd.Connection = _Database.GetConnection();
                // The connection is assigned to the command first and opened just before
                // ExecuteReader, which needs an open connection.
                this._Database.OpenConnection();
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    LubeConsumption LubeConsumption = new LubeConsumption();
                    LubeConsumption.LubeType = dataReader["grease_type"].ToString();
                    // PostgreSQL names the unaliased SUM column "sum", and its value goes through
                    // its text form into a double; for example, 40 shots at 1.5 per half stroke
                    // gives 60 before conversion.
                    LubeConsumption.LubeQty = Convert.ToDouble(dataReader["sum"].ToString());

                    //Set LubeQty here from Gram to the expected unit
                    LubeConsumption.LubeQty = MeasurementBusinessLogic.ConvertGreaseValue(LubeConsumption.LubeQty, false);
                    
                    LubeConsumptions.Add(LubeConsumption);
                }
                dataReader.Close();
                return LubeConsumptions;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // Runs also when the query or a conversion throws; dataReader is still null if
                // ExecuteReader was never reached.
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
        }
    }
}
