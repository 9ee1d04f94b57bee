/*
 * Loads category nodes and their category details from the node database. GetCategoryDetail reads
 * one tbl_mast_categorydetail row and picks its column list from the database type plus either the
 * device database version (SQLite) or BLShared.CurrentVersion (other databases), then attaches the
 * sensor found by soft_id. The GetSubCategories overloads first collect the child category nodes
 * of a parent, close that reader, and only then call GetCategoryDetail once per node.
 * GetAllCategories resolves the starting node with GetNode and either returns it alone or hands
 * off to FillCategories. Every query is built into the shared _sSQL field, which each call
 * overwrites just before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        /// <summary>
        /// Returns the first tbl_mast_categorydetail row whose node_id equals CategoryID, or null
        /// when there is no such row. Optional columns that come back NULL turn into empty strings
        /// through ToString (DBNull gives String.Empty), and those properties keep their defaults.
        /// </summary>
        private CategoryDetail GetCategoryDetail(int CategoryID)
        {
            IDataReader dr = null;
            CategoryDetail actualcategory_detail = null;
            var sensor_dal = new SensorBusinessLogic();
            string soft_id = string.Empty;

            // The SQLite column set grows with the device database version. Below 7 only the four
            // base columns are selected. From 7 to 9, emissivity, filter, mixer, recordtime and
            // samplerate are added. From 10 on, sensivity and volume are added as well. When
            // DbInformationFromDeviceDB is null, the lifted comparison null < 7 is false, so the
            // widest query is chosen.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                if (BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 7)
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id from tbl_mast_categorydetail where node_id={CategoryID};";
                }
                else if (BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 10)
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate from tbl_mast_categorydetail where node_id={CategoryID};";
                }
                else
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate, sensivity, volume from tbl_mast_categorydetail where node_id={CategoryID};";
                }
            } else {
                // For non-SQLite databases, versions before p48 have a single filter/mixer pair.
                // From p48 the pair is split into mk1 and mk2 columns. From p52 sensivity and
                // volume are added. Any change here must be mirrored in the read branches below,
                // or a column lookup will ask for a name the query did not select.
                if (BLShared.CurrentVersion < BLShared.ProgramVersions.p48)
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate from tbl_mast_categorydetail where node_id={CategoryID};";
                }
                else if (BLShared.CurrentVersion < BLShared.ProgramVersions.p52)
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate from tbl_mast_categorydetail where node_id={CategoryID};";
                }
                else
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate, sensivity, volume from tbl_mast_categorydetail where node_id={CategoryID};";
                }
            }

            try
            {
                dr = ExecuteReader(_sSQL, true);
                // Only the first matching row is used; any further rows for the same node_id are
                // ignored.
                if (dr.Read())
                {
                    actualcategory_detail = new CategoryDetail();
                    actualcategory_detail.CategoryID = CategoryID;
                    actualcategory_detail.DetailID = Convert.ToInt32(dr["det_id"].ToString());
                    // intervel_type is only read when cat_intervel is present. If cat_intervel has
                    // a value but intervel_type is NULL, Convert.ToInt32("") throws a
                    // FormatException, which the catch below logs and rethrows.
                    if (dr["cat_intervel"].ToString() != string.Empty)
                    {
                        actualcategory_detail.CategoryIntervel = Convert.ToInt32(dr["cat_intervel"].ToString());
                        actualcategory_detail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(dr["intervel_type"].ToString());
                    }
                    // soft_id is copied into a local because the sensor lookup happens after the
                    // reader has been closed.
                    soft_id = dr["soft_id"].ToString();

                    // An empty soft_id is only logged. The method carries on, and RetrieveSensor
                    // is still called with the empty string.
                    if (dr["soft_id"].ToString() == string.Empty)
                    {
                        Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: No soft_id for node " + CategoryID.ToString(), Log.Level.Error);
                    }

                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        // This negated test is true for version 7 or later and also when the
                        // version is unknown (null). That matches exactly the queries that select
                        // emissivity through samplerate, so these column reads never target a
                        // column missing from the result.
                        if (!(BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 7))
                        {
                            if (dr["emissivity"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Emissivity = Convert.ToDouble(dr["emissivity"].ToString());
                            }

                            // The device database has a single filter column. The connected device
                            // type decides where it goes: Filter_mk1 for GARRALIA270_mk1, or Filter_mk2
                            // for GARRALIA270_mk2 and GARRALIA340. For any other device type the value is
                            // not stored.
                            if (dr["filter"].ToString() != string.Empty)
                            {
                                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                                {
                                    actualcategory_detail.Filter_mk1 = Convert.ToInt32(dr["filter"].ToString());
                                }
                                else if ((BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2) || (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340))
                                {
                                    actualcategory_detail.Filter_mk2 = Convert.ToInt32(dr["filter"].ToString());
                                }
                            }

                            // Mixer uses the same device-type routing as filter, so both values
                            // from one row end up in the same mk slot.
                            if (dr["mixer"].ToString() != string.Empty)
                            {
                                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                                {
                                    actualcategory_detail.Mixer_mk1 = Convert.ToInt32(dr["mixer"].ToString());
                                }
                                else if ((BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2) || (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340))
                                {
                                    actualcategory_detail.Mixer_mk2 = Convert.ToInt32(dr["mixer"].ToString());
                                }
                            }

                            if (dr["recordtime"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Recordtime = Convert.ToInt32(dr["recordtime"].ToString());
                            }
                            if (dr["samplerate"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Samplerate = Convert.ToInt32(dr["samplerate"].ToString());
                            }
                        }
                        // True for version 10 or later or an unknown version, which are the only
                        // cases where the query includes sensivity and volume.
                        if (!(BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 10))
                        {
                            if (dr["sensivity"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Sensivity = Convert.ToInt32(dr["sensivity"].ToString());
                            }
                            if (dr["volume"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Volume = Convert.ToInt32(dr["volume"].ToString());
                            }
                        }

                    }
                    else
                    {
                        // Every non-SQLite query selects emissivity, recordtime and samplerate, so
                        // only the filter/mixer pair and sensivity/volume depend on the version.
                        if (dr["emissivity"].ToString() != string.Empty)
                        {
                            actualcategory_detail.Emissivity = Convert.ToDouble(dr["emissivity"].ToString());
                        }

                        // Before p48 the single filter and mixer values always go into the mk1
                        // slots. The connected device type is not consulted here, unlike the
                        // SQLite path.
                        if (BLShared.CurrentVersion < BLShared.ProgramVersions.p48)
                        {
                            if (dr["filter"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Filter_mk1 = Convert.ToInt32(dr["filter"].ToString());
                            }

                            if (dr["mixer"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Mixer_mk1 = Convert.ToInt32(dr["mixer"].ToString());
                            }
                        }
                        else
                        {
                            // From p48 on, the four split columns map directly to their mk1 and
                            // mk2 properties.
                            if (dr["filter_mk1"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Filter_mk1 = Convert.ToInt32(dr["filter_mk1"].ToString());
                            }

                            if (dr["mixer_mk1"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Mixer_mk1 = Convert.ToInt32(dr["mixer_mk1"].ToString());
                            }

                            if (dr["filter_mk2"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Filter_mk2 = Convert.ToInt32(dr["filter_mk2"].ToString());
                            }

                            if (dr["mixer_mk2"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Mixer_mk2 = Convert.ToInt32(dr["mixer_mk2"].ToString());
                            }
                        }

                        if (dr["recordtime"].ToString() != string.Empty)
                        {
                            actualcategory_detail.Recordtime = Convert.ToInt32(dr["recordtime"].ToString());
                        }
                        if (dr["samplerate"].ToString() != string.Empty)
                        {
                            actualcategory_detail.Samplerate = Convert.ToInt32(dr["samplerate"].ToString());
                        }
                        // This matches the p52 threshold of the query, the only one that selects
                        // sensivity and volume.
                        if (BLShared.CurrentVersion >= BLShared.ProgramVersions.p52)
                        {
                            if (dr["sensivity"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Sensivity = Convert.ToInt32(dr["sensivity"].ToString());
                            }
                            if (dr["volume"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Volume = Convert.ToInt32(dr["volume"].ToString());
                            }
                        }
                    }
                }
                // Closing here means the reader is no longer open during the sensor lookup. The
                // finally block calls Close again on this same reader.
                dr.Close();

                if (actualcategory_detail != null)
                {
                    // The sensor is attached only when a row was found. A missing row returns null
                    // without any sensor lookup.
                    actualcategory_detail.CategorySensor = sensor_dal.RetrieveSensor(soft_id);
                }
                return actualcategory_detail;
            }
            catch (Npgsql.NpgsqlException sq)
            {
                Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + sq.Message, Log.Level.Error);
                throw sq;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + ex.Message, Log.Level.Error);
                throw ex;
            }
            finally
            {
                // Runs on the success path and the failure path alike, so the reader is never left
                // open by this method.
                if (dr != null)
                {
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// On SQLite this ignores AllCategoryDetails and queries the device database with the same
        /// version-based column sets as the single-argument overload. On any other database it only
        /// searches the preloaded list and returns the first entry whose CategoryID matches, or
        /// null.
        /// </summary>
        private CategoryDetail GetCategoryDetail(int CategoryID, List<CategoryDetail> AllCategoryDetails)
        {
            IDataReader dr = null;
            CategoryDetail actualcategory_detail = null;
            var sensor_dal = new SensorBusinessLogic();
            string soft_id = string.Empty;

            // This method has only a SQLite query path; every other database type falls through to
            // the list lookup at the end.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                if (BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 7)
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id from tbl_mast_categorydetail where node_id={CategoryID};";
                }
                else if (BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 10)
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate from tbl_mast_categorydetail where node_id={CategoryID};";
                }
                else
                {
                    _sSQL = $@"select det_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate, sensivity, volume from tbl_mast_categorydetail where node_id={CategoryID};";
                }

                try
                {
                    // Only the first row for this node_id is read, as in the single-argument
                    // overload.
                    dr = ExecuteReader(_sSQL, true);

                    if (dr.Read())
                    {
                        actualcategory_detail = new CategoryDetail();
                        actualcategory_detail.CategoryID = CategoryID;
                        actualcategory_detail.DetailID = Convert.ToInt32(dr["det_id"].ToString());
                        // As in the other overload, a present cat_intervel with a NULL
                        // intervel_type makes the conversion throw. The error is then logged and
                        // rethrown.
                        if (dr["cat_intervel"].ToString() != string.Empty)
                        {
                            actualcategory_detail.CategoryIntervel = Convert.ToInt32(dr["cat_intervel"].ToString());
                            actualcategory_detail.IntervelType = (NodeBusinessLogic.CategoryIntervels)Convert.ToInt32(dr["intervel_type"].ToString());
                        }
                        soft_id = dr["soft_id"].ToString();

                        if (dr["soft_id"].ToString() == string.Empty)
                        {
                            Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: No soft_id for node " + CategoryID.ToString(), Log.Level.Error);
                        }

                        // True for version 7 or later or an unknown version, which matches the
                        // queries that select the extra columns.
                        if (!(BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 7))
                        {
                            if (dr["emissivity"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Emissivity = Convert.ToDouble(dr["emissivity"].ToString());
                            }

                            // A single filter column is routed to Filter_mk1 for GARRALIA270_mk1
                            // and to Filter_mk2 for GARRALIA270_mk2 or GARRALIA340. For any other
                            // device type it is dropped.
                            if (dr["filter"].ToString() != string.Empty)
                            {
                                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                                {
                                    actualcategory_detail.Filter_mk1 = Convert.ToInt32(dr["filter"].ToString());
                                }
                                else if ((BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2) || (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340))
                                {
                                    actualcategory_detail.Filter_mk2 = Convert.ToInt32(dr["filter"].ToString());
                                }
                            }

                            if (dr["mixer"].ToString() != string.Empty)
                            {
                                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                                {
                                    actualcategory_detail.Mixer_mk1 = Convert.ToInt32(dr["mixer"].ToString());
                                }
                                else if ((BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2) || (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340))
                                {
                                    actualcategory_detail.Mixer_mk2 = Convert.ToInt32(dr["mixer"].ToString());
                                }
                            }

                            if (dr["recordtime"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Recordtime = Convert.ToInt32(dr["recordtime"].ToString());
                            }
                            if (dr["samplerate"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Samplerate = Convert.ToInt32(dr["samplerate"].ToString());
                            }
                        }
                        // Only version 10 or later (or an unknown version) selects sensivity and
                        // volume.
                        if (!(BLShared.DbInformationFromDeviceDB?.DatabaseVersion < 10))
                        {
                            if (dr["sensivity"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Sensivity = Convert.ToInt32(dr["sensivity"].ToString());
                            }
                            if (dr["volume"].ToString() != string.Empty)
                            {
                                actualcategory_detail.Volume = Convert.ToInt32(dr["volume"].ToString());
                            }
                        }
                    }
                    // The reader is closed before RetrieveSensor runs, and the finally block
                    // closes it again.
                    dr.Close();

                    if (actualcategory_detail != null)
                    {
                        actualcategory_detail.CategorySensor = sensor_dal.RetrieveSensor(soft_id);
                    }
                    return actualcategory_detail;
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID) exception: " + ex.Message, Log.Level.Error);
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }

            // Used for every non-SQLite database. List.Find returns null when no entry matches,
            // and a null AllCategoryDetails throws, which is logged and rethrown.
            try
            {
                return AllCategoryDetails.Find(c => (c.CategoryID == CategoryID));
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("CategoryDetail GetCategoryDetail(int CategoryID, List<DataRow> AllCategoryDetails) exception: " + ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the direct children of Parent_ID that are category nodes, ordered by node_order,
        /// each with its CategoryDetail filled. Nodes are collected first and details loaded
        /// afterwards, so the listing reader is already closed when each detail query opens its own
        /// reader and overwrites _sSQL.
        /// </summary>
        public List<MeasurementNode> GetSubCategories(int Parent_ID)
        {
            IDataReader dr = null;
            List<MeasurementNode> nodeslist = new List<MeasurementNode>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {

                // GetHashCode on an int-based enum returns its numeric value, so node_key is
                // compared against the integer of TreeNodeTypes.Category.
                _sSQL = $@"select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={Parent_ID} and node_key={NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode()} order by node_order;";
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        MeasurementNode node = new MeasurementNode();
                        node.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        node.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dr["node_name_170"].ToString();
                        }

                        node.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                        nodeslist.Add(node);
                    }
                    dr.Close();

                    // Each detail comes from the single-argument GetCategoryDetail. A node without
                    // a detail row gets a null CategoryDetail.
                    for (int i = 0; i < nodeslist.Count; i++)
                    {
                        nodeslist[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(nodeslist[i].NodeID));
                        // The C- marker in this verbose log identifies the SQLite path; the facade
                        // path below logs with D-.
                        Log.Instance.LogMsg("measurement node read from DB C- " + _Database.DbType.ToString() + "\n\rInfo - " + nodeslist[i].ToString(), Log.Level.Verbose);
                    }
                    return nodeslist;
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
                    }
                }
            }
            try
            {
                // On other databases the children come from the persistence facade, queried with a
                // MeasurementNode template carrying only ParentID and ordered by node_order. Each
                // returned object is cast to MeasurementNode, so an element of any other type
                // throws InvalidCastException.
                List<object> models = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode { ParentID = Parent_ID }, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), MeasurementNode.className);

                for (int i = 0; i < models.Count; i++)
                {
                    ((MeasurementNode)models[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)models[i]).NodeID));
                    Log.Instance.LogMsg("measurement node read from DB D- " + _Database.DbType.ToString() + "\n\rInfo - " + ((MeasurementNode)models[i]).ToString(), Log.Level.Verbose);
                    // The node is added only after its detail has been set, so the returned list
                    // never holds a node whose detail has not been loaded yet.
                    nodeslist.Add((MeasurementNode)models[i]);
                }
                return nodeslist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Produces the same list as the public GetSubCategories(int), through the same SQLite and
        /// facade paths, but without the per-node verbose logging.
        /// </summary>
        private List<MeasurementNode> GetSubCategories(int Parent_ID, bool WithAlarmLevel)
        {
            IDataReader dr = null;
            List<MeasurementNode> nodeslist = new List<MeasurementNode>();
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = $@"select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={Parent_ID} and node_key={NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode()} order by node_order;";

                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        MeasurementNode node = new MeasurementNode();
                        node.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        node.NodeName = dr["node_name"].ToString();

                        if (_Database.DbType != DAShared.DbTypes.SQLite)
                        {
                            node.NodeName170 = dr["node_name_170"].ToString();
                        }

                        node.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                        nodeslist.Add(node);
                    }
                    dr.Close();

                    for (int i = 0; i < nodeslist.Count; i++)
                    {
                        // Details are loaded after the listing reader is closed, as in the public
                        // overload.
                        nodeslist[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(nodeslist[i].NodeID));
                    }
                    return nodeslist;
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
                    }
                }
            }
            try
            {
                // Same facade query as the public overload: a ParentID template ordered by
                // node_order.
                List<object> models = Persistency.DAL.PersistenceFacade.GetInstance.Get(new MeasurementNode { ParentID = Parent_ID }, new Persistency.Model.Filters.OrderFilter(Persistency.Model.Filters.OrderBy.node_order), MeasurementNode.className);

                for (int i = 0; i < models.Count; i++)
                {
                    ((MeasurementNode)models[i]).CategoryDetail = GetCategoryDetail(Convert.ToInt32(((MeasurementNode)models[i]).NodeID));
                    nodeslist.Add((MeasurementNode)models[i]);
                }
                return nodeslist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the child categories of ParentID whose category detail has a soft_id in SoftIDs,
        /// ordered by node_order, with details filled in. This overload uses SQL for every database
        /// type.
        /// </summary>
        private List<MeasurementNode> GetSubCategories(int ParentID, List<string> SoftIDs, bool WithAlarms)
        {
            IDataReader dr = null;
            List<MeasurementNode> nodeslist = new List<MeasurementNode>();
            // Each ID has its single quotes doubled and null becomes an empty string, and the IDs
            // are joined with ','. For example, A1 and O'B give A1','O''B, which the query wraps
            // in outer quotes as 'A1','O''B'. An empty list yields '', which matches only an empty
            // soft_id. A null SoftIDs throws here, before any query runs.
            string softids_escaped = string.Join("','", SoftIDs.ConvertAll(s => (s ?? string.Empty).Replace("'", "''")).ToArray());
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Joining tbl_mast_nodes to tbl_mast_categorydetail on node_id lets the soft_id
                // filter apply to the node list.
                _sSQL = $@"select a.node_id, a.node_name, a.node_parentid, a.node_order from tbl_mast_nodes a,tbl_mast_categorydetail b where a.node_id=b.node_id and a.node_parentid={ParentID} and a.node_key={NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode()} and b.soft_id in ({"'" + softids_escaped + "'"}) order by node_order;";
            }
            else
            {
                // On non-SQLite databases only nodes with active=true qualify, and node_name_170
                // is also selected.
                _sSQL = $@"select a.node_id, a.node_name, a.node_name_170, a.node_parentid, a.node_order from tbl_mast_nodes a,tbl_mast_categorydetail b where a.active=true and a.node_id=b.node_id and a.node_parentid={ParentID} and a.node_key={NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode()} and b.soft_id in ({"'" + softids_escaped + "'"}) order by node_order;";
            }

            try
            {
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    MeasurementNode node = new MeasurementNode();
                    node.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                    node.NodeName = dr["node_name"].ToString();

                    // node_name_170 is read only for non-SQLite, the only query that selects it.
                    if (_Database.DbType != DAShared.DbTypes.SQLite)
                    {
                        node.NodeName170 = dr["node_name_170"].ToString();
                    }

                    node.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                    node.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                    nodeslist.Add(node);
                }
                dr.Close();

                for (int i = 0; i < nodeslist.Count; i++)
                {
                    // Each detail is reloaded through the single-argument GetCategoryDetail. The
                    // soft_id filter above therefore decides which nodes are returned, but not
                    // what their details contain.
                    nodeslist[i].CategoryDetail = GetCategoryDetail(Convert.ToInt32(nodeslist[i].NodeID));
                }
                return nodeslist;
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
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the parent does not exist. If the parent is itself a
        /// category, it is returned alone. Otherwise FillCategories collects the categories beneath
        /// it.
        /// </summary>
        public List<MeasurementNode> GetAllCategories(int ParentID)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            NodeBase parentnode = GetNode(ParentID, false, false, false, true);
            if (parentnode != null)
            {
                if (parentnode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    // The as cast yields null if the node is not a MeasurementNode, and that null
                    // would then be added to the list.
                    categories.Add(parentnode as MeasurementNode);
                }
                else
                {
                    FillCategories(parentnode, categories);
                }
            }
            return categories;
        }

        /// <summary>
        /// Same as GetAllCategories(int), except that WithAlarmLevel is passed both to the last
        /// GetNode argument and to FillCategories instead of a fixed true.
        /// </summary>
        public List<MeasurementNode> GetAllCategories(int ParentID, bool WithAlarmLevel)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            NodeBase parentnode = GetNode(ParentID, false, false, false, WithAlarmLevel);
            if (parentnode != null)
            {
                if (parentnode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    categories.Add(parentnode as MeasurementNode);
                }
                else
                {
                    FillCategories(parentnode, categories, WithAlarmLevel);
                }
            }
            return categories;
        }

        /// <summary>
        /// When the starting node is itself a category, it is included only if its sensor's SoftID
        /// appears in SoftIDs. Otherwise FillCategories applies the same SoftIDs filter beneath it.
        /// </summary>
        public List<MeasurementNode> GetAllCategories(int ParentID, List<string> SoftIDs, bool WithAlarmLevel)
        {
            List<MeasurementNode> categories = new List<MeasurementNode>();
            NodeBase parentnode = GetNode(ParentID, false, false, false, WithAlarmLevel);
            if (parentnode != null)
            {
                if (parentnode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    // IndexOf uses ordinal, case-sensitive string equality. A null CategoryDetail
                    // or CategorySensor throws NullReferenceException here.
                    if (SoftIDs.IndexOf((parentnode as MeasurementNode).CategoryDetail.CategorySensor.SoftID) >= 0)
                    {
                        categories.Add(parentnode as MeasurementNode);
                    }
                }
                else
                {
                    FillCategories(parentnode, categories, SoftIDs, WithAlarmLevel);
                }
            }
            return categories;
        }

        /// <summary>
        /// Any failure is rethrown as GARRALIAException carrying only the message, so callers do not see
        /// the original exception type.
        /// </summary>
        public NodeBase GetNode(int NodeID)
        {
            try
            {
                // Delegates to the five-argument overload with every flag set to true.
                return GetNode(NodeID, true, true, true, true);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeDataAccess", "GetNode(int NodeID)");
            }
        }
    }
}
