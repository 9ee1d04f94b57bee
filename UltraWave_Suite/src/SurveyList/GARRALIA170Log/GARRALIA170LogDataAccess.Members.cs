/*
 * Keeps a per-device record of uploaded survey lists in two tables: one row per list, keyed by
 * instrument serial, and one row per point holding its upload name, position and node.
 * SaveLogRecords replaces a device's record inside a transaction. GetUploadedSurveys rebuilds the
 * lists from a joined query, and GetUploadNodeID maps a route and point name reported by the
 * device back to a node.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.SurveyList.GARRALIA170Log
{
    public partial class GARRALIA170LogDataAccess
    {
        /// <summary>
        /// Records what a device now holds: its earlier upload records are replaced by these
        /// lists, each point numbered in list order. One transaction covers the whole record.
        /// </summary>
        public bool SaveLogRecords(List<SurveyList> Lists, int InstrumentSerial)
        {
            // BeginTransaction reports whether this call opened the transaction; when the call
            // joins an outer transaction, commit and rollback are left to the caller.
            bool OwnTransaction = _Database.BeginTransaction();
            try
            {
                // Earlier list rows for this device are deleted first, so saving the same lists
                // twice leaves only one set of list rows.
                ExecuteParamSQL("delete from tbl_mast_upload_survey170 where inst_serial={0};", InstrumentSerial);
                foreach (SurveyList List in Lists)
                {
                    // The new upload_id links each point row to its list.
                    int? UploadID = InsertParamSQL("insert into tbl_mast_upload_survey170 (survey_id, survey_name, inst_serial) values ({0},{1},{2});",
                        List.SurverListID, List.SurverListName, InstrumentSerial);
                    // item_id counts from 1 in list order, so the third point of a list is stored
                    // as 3.
                    for (int i = 0; i < List.SurveyListItems.Count; i++)
                        ExecuteParamSQL("insert into tbl_mast_upload_survey170items (upload_id, item_id, item_uploadname, node_id) values ({0},{1},{2},{3});",
                            UploadID, i + 1, List.SurveyListItems[i].TreeNodeName, List.SurveyListItems[i].TreeNodeID);
                }
                if (OwnTransaction)
                    _Database.CommitTransaction();
                return true;
            }
            catch
            {
                // Rethrowing after the rollback leaves no partial record and passes the error up
                // to the caller.
                if (OwnTransaction)
                    _Database.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// The node of the point a device reports by route and point name, or null.
        /// </summary>
        public int? GetUploadNodeID(int InstrumentSerial, string RouteName, string PointName)
        {
            // Only the names in the query are trimmed, with null becoming empty, so a reported
            // name with surrounding spaces matches the stored name without them. With several
            // matches, the lowest upload_item_id wins.
            object NodeID = ExecuteParamScalar("select i.node_id from tbl_mast_upload_survey170 u join tbl_mast_upload_survey170items i on i.upload_id=u.upload_id " +
                "where u.inst_serial={0} and u.survey_name={1} and i.item_uploadname={2} order by i.upload_item_id limit 1;",
                InstrumentSerial, (RouteName ?? string.Empty).Trim(), (PointName ?? string.Empty).Trim());
            // No matching row gives null.
            return NodeID == null ? (int?)null : Convert.ToInt32(NodeID);
        }

        /// <summary>
        /// The lists last uploaded to a device, with their points as uploaded.
        /// </summary>
        public List<SurveyList> GetUploadedSurveys(int InstrumentSerial)
        {
            List<SurveyList> Lists = new List<SurveyList>();
            // Rows arrive sorted by upload and item, so the dictionary finds each row's list while
            // Lists keeps the upload order.
            Dictionary<int, SurveyList> Uploads = new Dictionary<int, SurveyList>();
            // The left join yields one row with null item columns for a list that has no points.
            IDataReader Rdr = ExecuteParamReader("select u.upload_id, u.survey_id, u.survey_name, i.item_id, i.item_uploadname, i.node_id " +
                "from tbl_mast_upload_survey170 u left join tbl_mast_upload_survey170items i on i.upload_id=u.upload_id " +
                "where u.inst_serial={0} order by u.upload_id, i.item_id;", InstrumentSerial);
            try
            {
                while (Rdr.Read())
                {
                    int UploadID = Convert.ToInt32(Rdr["upload_id"]);
                    SurveyList List;
                    if (!Uploads.TryGetValue(UploadID, out List))
                    {
                        List = new SurveyList();
                        List.SurverListID = DbInt(Rdr["survey_id"]);
                        List.SurverListName = Rdr["survey_name"].ToString();
                        Uploads.Add(UploadID, List);
                        Lists.Add(List);
                    }
                    // Such a row creates the list but adds no point, so empty lists are still
                    // returned.
                    if (DbInt(Rdr["item_id"]) != null)
                    {
                        SurveyListItem Item = new SurveyListItem();
                        Item.SureveyListID = List.SurverListID;
                        Item.ListItemOrder = DbInt(Rdr["item_id"]);
                        Item.TreeNodeName = Rdr["item_uploadname"].ToString();
                        Item.TreeNodeID = DbInt(Rdr["node_id"]);
                        List.SurveyListItems.Add(Item);
                    }
                }
            }
            finally
            {
                Rdr.Close();
            }
            return Lists;
        }

        public bool IsLogRecordExistsWithDevice(int InstrumentSerial)
        {
            // Any row for the serial gives true.
            return ExecuteParamScalar("select upload_id from tbl_mast_upload_survey170 where inst_serial={0} limit 1;", InstrumentSerial) != null;
        }
    }
}
